/*
 * Notification that keeps a raw response text, such as the whole ^STIN match produced by
 * StinParser.
 */
namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public class StinNotificationObject : NotificationObject
    {
        public string ResponseText { get; private set; }

        public StinNotificationObject(string responseText)
        {
            ResponseText = responseText;
        }
    }
}

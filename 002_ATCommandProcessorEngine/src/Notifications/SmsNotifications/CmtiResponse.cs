namespace ATCommandProcessorEngine.Notifications.SmsNotifications
{
    /// <summary>
    /// A new message stored at MessageIndex of MemoryStorage
    /// </summary>
    public class CmtiResponse : NotificationObject
    {
        public string MemoryStorage { get; set; }

        public int MessageIndex { get; set; }
    }
}

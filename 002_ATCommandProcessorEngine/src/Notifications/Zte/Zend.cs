/*
 * Carries no data; its type alone tells handlers that a +ZEND line arrived.
 */
namespace ATCommandProcessorEngine.Notifications.Zte
{
    public class Zend : NotificationObject
    {
    }
}

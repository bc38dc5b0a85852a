namespace ATCommandProcessorEngine.Notifications
{
    /// <summary>
    /// Base of every notification the modem sends on its own
    /// </summary>
    public abstract class NotificationObject
    {
    }
}

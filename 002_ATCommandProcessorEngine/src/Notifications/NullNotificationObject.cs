namespace ATCommandProcessorEngine.Notifications
{
    /// <summary>
    /// A notification that is taken out of the received text and not reported
    /// </summary>
    public sealed class NullNotificationObject : NotificationObject
    {
    }
}

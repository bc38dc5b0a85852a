namespace ATCommandProcessorEngine.Notifications.SmsNotifications
{
    /// <summary>
    /// A new status report stored at MessageIndex of MemoryStorage
    /// </summary>
    public class CdsiResponse : NotificationObject
    {
        public string MemoryStorage { get; set; }

        public int MessageIndex { get; set; }
    }
}

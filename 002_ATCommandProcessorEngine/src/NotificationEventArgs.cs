using System;
using ATCommandProcessorEngine.Notifications;

namespace ATCommandProcessorEngine
{
    /// <summary>
    /// Carries a notification received from the modem
    /// </summary>
    public class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs(NotificationObject notification)
        {
            Notification = notification;
        }

        public NotificationObject Notification { get; private set; }
    }
}

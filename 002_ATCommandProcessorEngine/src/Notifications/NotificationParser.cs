using System.Collections.Generic;

namespace ATCommandProcessorEngine.Notifications
{
    /// <summary>
    /// Runs a family of notification parsers over the received text
    /// </summary>
    public abstract class NotificationParser
    {
        private List<NotificationCommandParser> commandParsers;

        protected abstract List<NotificationCommandParser> LoadCommandParsers();

        /// <summary>
        /// Takes the notifications out of the received text
        /// </summary>
        /// <returns>The notifications to report, or null when there are no parsers</returns>
        public List<NotificationObject> ParseNotificationObjects(ref string receivedText)
        {
            if (commandParsers == null)
            {
                commandParsers = LoadCommandParsers();
                if (commandParsers == null)
                {
                    return null;
                }
            }

            var notifications = new List<NotificationObject>();
            foreach (NotificationCommandParser parser in commandParsers)
            {
                foreach (NotificationObject notification in parser.ParseNotifications(ref receivedText))
                {
                    if (!(notification is NullNotificationObject))
                    {
                        notifications.Add(notification);
                    }
                }
            }

            return notifications;
        }
    }
}

using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.Notifications
{
    /// <summary>
    /// Finds one kind of notification in the received text by its regular expression
    /// </summary>
    public abstract class NotificationCommandParser
    {
        private readonly Regex notificationRegex;

        protected NotificationCommandParser(string regularExpression)
        {
            notificationRegex = new Regex(regularExpression, RegexOptions.Compiled);
        }

        /// <summary>
        /// Takes each match out of the received text and returns the notifications made of them
        /// </summary>
        public List<NotificationObject> ParseNotifications(ref string receivedText)
        {
            var notifications = new List<NotificationObject>();
            receivedText = notificationRegex.Replace(receivedText, match =>
            {
                NotificationObject notification = ParseInternal(match);
                if (notification != null)
                {
                    notifications.Add(notification);
                }

                return string.Empty;
            });

            return notifications;
        }

        protected abstract NotificationObject ParseInternal(Match responseMatch);
    }
}

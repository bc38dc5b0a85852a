/*
 * Notification parser for SMS events, built from a CmtiResponseParser and a CdsiResponseParser in
 * that order.
 */
using System.Collections.Generic;

namespace ATCommandProcessorEngine.Notifications.SmsNotifications
{
    class SmsNotificationParser : NotificationParser
    {
        protected override List<NotificationCommandParser> LoadCommandParsers()
        {
            return new List<NotificationCommandParser> { new CmtiResponseParser(), new CdsiResponseParser() };
        }
    }
}

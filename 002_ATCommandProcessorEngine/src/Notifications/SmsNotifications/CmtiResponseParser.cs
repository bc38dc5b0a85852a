/*
 * Turns a +CMTI: new-message notification into a CmtiResponse holding the storage name, without
 * its quotes, and the index.
 */
using System;
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.Notifications.SmsNotifications
{
    public class CmtiResponseParser : NotificationCommandParser
    {
        public CmtiResponseParser()
            : base(@"\+CMTI:\s+""(?<mem>[^""]+)"",(?<index>[0-9]+)")
        { }

        protected override NotificationObject ParseInternal(Match responseMatch)
        {
            // A failed match gives a NullNotificationObject.
            if (responseMatch.Success && responseMatch.Groups.Count == 3)
            {
                return new CmtiResponse
                {
                    MemoryStorage = responseMatch.Groups["mem"].Value,
                    MessageIndex = Convert.ToInt32(responseMatch.Groups["index"].Value)
                };

            }
            return new NullNotificationObject();
        }
    }
}

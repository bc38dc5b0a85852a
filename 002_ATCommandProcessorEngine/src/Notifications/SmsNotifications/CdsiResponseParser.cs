/*
 * Turns a +CDSI: notification into a CdsiResponse holding the storage name, without its quotes,
 * and the numeric report index.
 */
using System;
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.Notifications.SmsNotifications
{
    public class CdsiResponseParser : NotificationCommandParser
    {
        public CdsiResponseParser()
            : base(@"\+CDSI:\s+""(?<mem>[^""]+)"",(?<index>[0-9]+)")
        { }

        protected override NotificationObject ParseInternal(Match responseMatch)
        {
            // The three groups are the whole match plus mem and index. Any other outcome returns a
            // NullNotificationObject rather than null.
            if (responseMatch.Success && responseMatch.Groups.Count == 3)
            {
                return new CdsiResponse
                {
                    MemoryStorage = responseMatch.Groups["mem"].Value,
                    MessageIndex = Convert.ToInt32(responseMatch.Groups["index"].Value)
                };

            }
            return new NullNotificationObject();
        }
    }
}

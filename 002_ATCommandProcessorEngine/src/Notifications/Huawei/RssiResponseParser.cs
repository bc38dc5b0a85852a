/*
 * Parses a ^RSSI notification carrying one or two decimal digits into an RssiResponse.
 */
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public class RssiResponseParser : NotificationCommandParser
    {
        public RssiResponseParser()
            : base(@"\r\n\^RSSI:\s?(\d{1,2})\r\n")
        {
        }

        protected override NotificationObject ParseInternal(Match responseMatch)
        {
            NotificationObject response = null;
            // The pattern has one group, so Count is 2; the value, 0 to 99 by the regex, is passed
            // on unchanged.
            if (responseMatch.Groups.Count == 2)
            {
                int signalStrength = int.Parse(responseMatch.Groups[1].Value);
                response = new RssiResponse(signalStrength);
            }

            return response;
        }
    }
}

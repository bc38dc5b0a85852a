/*
 * Converts a ^SIMST: notification into a SimStResponse by casting its one- to three-digit code to
 * SimStateType.
 */
using ATCommandProcessorEngine.Notifications.Huawei;
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public class SimStResponseParser : NotificationCommandParser
    {
        public SimStResponseParser()
            : base(@"\r\n\^SIMST:\s{0,1}(\d{1,3})")
        { }

        protected override NotificationObject ParseInternal(Match responseMatch)
        {
            NotificationObject response = null;
            // The two groups are the whole match and the digit group. Otherwise the method returns
            // null, unlike the message parsers, which return a NullNotificationObject.
            if (responseMatch.Groups.Count == 2)
            {
                int simStatus = int.Parse(responseMatch.Groups[1].Value);
                response = new SimStResponse((SimStateType)simStatus);
            }
            return response;
        }
    }
}

/*
 * Recognises ^STIN lines of three numbers with one to three digits each, framed by CRLF, and wraps
 * the whole matched text, line breaks included, in a StinNotificationObject.
 */
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public class StinParser : NotificationCommandParser
    {
        public StinParser()
            : base(@"\r\n\^STIN:\d{1,3},\d{1,3},\d{1,3}\r\n")
        {
        }

        protected override NotificationObject ParseInternal(Match responseMatch)
        {
            return new StinNotificationObject(responseMatch.Value);
        }
    }
}

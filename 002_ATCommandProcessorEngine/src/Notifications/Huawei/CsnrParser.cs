/*
 * Recognises ^CSNR lines carrying two negative numbers of up to three digits and turns a match
 * into a NullNotificationObject, keeping no values.
 */
using System.Text.RegularExpressions;
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public class CsnrParser : NotificationCommandParser
    {
        public CsnrParser()
            : base(@"\r\n\^CSNR:-[0-9]{1,3}\,-[0-9]{1,3}\r\n")
        {
        }

        protected override NotificationObject ParseInternal(Match responseMatch)
        {
            return new NullNotificationObject();
        }
    }
}

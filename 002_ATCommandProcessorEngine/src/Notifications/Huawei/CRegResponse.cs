/*
 * CRegParser recognises a +CREG: line carrying one digit from 0 to 2, framed by CRLF. It wraps
 * each match in a CRegResponse, which stores the whole matched text, line breaks included, as
 * cRegBody.
 */
namespace ATCommandProcessorEngine.Notifications.Huawei
{
    using System.Text.RegularExpressions;
    using ATCommandProcessorEngine.Common;

    public class CRegResponse : NotificationObject
    {
        private string cRegBody;
        private int currentState;

        public CRegResponse(Match responseMatch)
        {
            cRegBody = responseMatch.Value;
        }
    }

    public class CRegParser : NotificationCommandParser
    {
        public CRegParser()
            : base(@"\r\n\+CREG:\s?(?<n>[0-2])\r\n")
        {
        }

        protected override NotificationObject ParseInternal(Match responseMatch)
        {
            return new CRegResponse(responseMatch);
        }
    }
}

/*
 * Recognises a +ZEND line framed by CRLF and returns a fresh, data-free Zend for each match.
 */
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.Notifications.Zte
{
    public class ZendParser : NotificationCommandParser
    {
        public ZendParser()
            : base(@"\r\n\+ZEND\r\n")
        { }

        protected override NotificationObject ParseInternal(Match responseMatch)
        {
            return new Zend();
        }
    }
}

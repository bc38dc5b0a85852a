/*
 * Supplies the six notification parsers for a Huawei modem. NotificationParser loads this list
 * once and runs it in order over the received text.
 */
using System.Collections.Generic;

namespace ATCommandProcessorEngine.Notifications.Huawei
{
    /// <summary>
    /// The notifications of a Huawei modem
    /// </summary>
    public class HuaweiNotificationParser : NotificationParser
    {
        protected override List<NotificationCommandParser> LoadCommandParsers()
        {
            // Order matters because each parser removes its own matches from the text before the
            // next parser sees it.
            return new List<NotificationCommandParser>
                {
                    new RssiResponseParser(),
                    new SimStResponseParser(),
                    new DsflowResponseParser(),
                    new CsnrParser(),
                    new StinParser(),
                    new CRegParser()
                };
        }
    }
}

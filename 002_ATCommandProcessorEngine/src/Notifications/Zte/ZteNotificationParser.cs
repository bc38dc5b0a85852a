using System.Collections.Generic;

namespace ATCommandProcessorEngine.Notifications.Zte
{
    /// <summary>
    /// The notifications of a ZTE modem
    /// </summary>
    public class ZteNotificationParser : NotificationParser
    {
        protected override List<NotificationCommandParser> LoadCommandParsers()
        {
            return new List<NotificationCommandParser> { new ZendParser() };
        }
    }
}

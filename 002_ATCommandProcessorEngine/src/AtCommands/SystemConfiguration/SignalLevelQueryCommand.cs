/*
 * Sends AT+CSQ and parses the reply into a SignalLevelResponse using a regex.
 */
namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class SignalLevelQueryCommand : RegexParsedCommand<SignalLevelResponse>
    {
        /// <summary>
        /// rssi may be 0 to 99 with no leading zero, and ber must be exactly 99, so any other ber
        /// value fails to match.
        /// </summary>
        public SignalLevelQueryCommand()
            : base("AT+CSQ", @"\r\n\+CSQ:\s?(?<rssi>([0-9]|[1-9][0-9])),(?<ber>99)\r\n")
        { }

        public override AtCommandResponse ParseResponse(string response)
        {
            return base.ParseResponse(response);
        }

    }
}

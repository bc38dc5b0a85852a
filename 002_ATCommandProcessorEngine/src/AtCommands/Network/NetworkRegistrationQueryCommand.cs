/*
 * Sends AT+CREG? and captures n (0–2) and stat (0–5), plus an optional lac of four hex digits and
 * ci of four to eight, each optionally quoted.
 */
namespace ATCommandProcessorEngine.AtCommands.Network
{
    public class NetworkRegistrationQueryCommand : RegexParsedCommand<NetworkRegistrationResponse>
    {
        private const string CommandFormat = "AT+CREG?";
        private const string RegularExpression =
            @"\r\n\+CREG:\s?(?<n>[0-2]),(?<stat>[0-5])(,""?(?<lac>[A-F0-9a-f]{4})""?,""?(?<ci>[A-F0-9a-f]{4,8})""?)?";

        public NetworkRegistrationQueryCommand()
            : base(CommandFormat, RegularExpression)
        {
        }
    }
}

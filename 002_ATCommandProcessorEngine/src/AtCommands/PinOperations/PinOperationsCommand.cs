/*
 * Builds one of three AT+CPIN requests, chosen by constructor: a status query with no arguments, a
 * PIN entry with one, or a PUK plus new PIN with two. Only the query passes a pattern, which
 * captures SimStatus. SIM PIN2 and SIM PUK2 come before SIM PIN and SIM PUK in the pattern, so the
 * longer names win.
 */
using System;
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.PinOperations
{
    public class PinOperationsCommand : RegexParsedCommand<PinOperationsResponse>
    {
        private const string PinStatusQueryFormat = "AT+CPIN?";
        private const string PinAuthenticationFormat = "AT+CPIN=\"{0}\"";
        private const string PinChangeFormat = "AT+CPIN=\"{0}\",\"{1}\"";
        private const string CpinCommandRegex = @"\+CPIN: (?<SimStatus>READY|SIM PIN2|SIM PUK2|SIM PIN|SIM PUK)";

        public PinOperationsCommand() :
            base(PinStatusQueryFormat, CpinCommandRegex)
        {
        }

        public PinOperationsCommand(string pin)
            : base(String.Format(PinAuthenticationFormat, pin))
        {
        }

        public PinOperationsCommand(string puk, string newpin)
            : base(String.Format(PinChangeFormat, puk, newpin))
        {
        }
    }
}

/*
 * Result of sending a stored message: the messageindex regex group, read as a number, fills
 * MessageIndex, while the string constructor records an error instead.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public class SendStoredSmsResponse : AtCommandResponse
    {
        [RegexBinding(GroupName = "messageindex", ParserType = ParseTypes.Numeric)]
        public int MessageIndex { get; set; }

        public SendStoredSmsResponse() { }

        public SendStoredSmsResponse(string errorMessage)
            : base(errorMessage)
        { }
    }
}

/*
 * Sets the SMS format by sending AT+CMGF with the enum's integer value, Pdu by default. Format is
 * filled only by the second constructor, and changing it later leaves the command text unchanged.
 */
namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public class SmsMessageFormatSetCommand : RegexParsedCommand<CommonOkResponse>
    {
        private const string CommandFormat = "AT+CMGF={0}";

        public ShortMessageFormat Format { get; set; }

        public SmsMessageFormatSetCommand()
            : base(string.Format(CommandFormat, (int)ShortMessageFormat.Pdu))
        {
        }

        public SmsMessageFormatSetCommand(ShortMessageFormat format)
            : base(string.Format(CommandFormat, (int)format))
        {
            Format = format;
        }
    }
}

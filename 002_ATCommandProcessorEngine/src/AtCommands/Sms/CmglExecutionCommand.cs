/*
 * Lists stored messages with AT+CMGL, either unfiltered or filtered by the integer value of an
 * SmsStatus, and captures the text after the first +CMGL: as smsitems. Both constructors set
 * ShouldNotRetry.
 */
namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public class CmglExecutionCommand : RegexParsedCommand<CgmlExecutionResponse>
    {
        private const string CommandFormat = "AT+CMGL";
        private const string CommandFormatWithStatus = "AT+CMGL={0}";
        private const string RegularExpression = @"\r\n\+CMGL:\s?(?<smsitems>[\s\S]*\r\n)OK\r\n";
        public SmsStatus SmsItemStatus { get; set; }

        public CmglExecutionCommand()
            : base(CommandFormat, RegularExpression)
        {
            ShouldNotRetry = true;
        }

        public CmglExecutionCommand(SmsStatus status)
            : base(string.Format(CommandFormatWithStatus, (int)status), RegularExpression)
        {
            ShouldNotRetry = true;
        }
    }
}

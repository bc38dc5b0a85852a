/*
 * Command for AT+CNMI, the standard new-message indication setting, sent with the given
 * SmsNotificationMode; its reply is a CommonOkResponse.
 */
namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public class CnmiCommand : RegexParsedCommand<CommonOkResponse>
    {
        private const string CommandFormat = "AT+CNMI={0}";

        public CnmiCommand(SmsNotificationMode mode) : base(string.Format(CommandFormat, (int)mode))
        {
        }
    }
}

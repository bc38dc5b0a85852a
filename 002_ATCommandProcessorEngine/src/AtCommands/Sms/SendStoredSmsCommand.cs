/*
 * Sends a stored message by index, so index 3 gives AT+CMSS=3, and captures the number after
 * +CMSS: in the reply.
 */
namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public class SendStoredSmsCommand : SmsCommandBase<SendStoredSmsResponse>
    {
        #region Fields
        private const string CommandParsingRegex = @"\r\n\+CMSS:\s?(?<messageindex>[0-9]+)";
        #endregion

        #region Constructors
        public SendStoredSmsCommand(int targetMessageIndex)
            : base(string.Format("AT+CMSS={0}", targetMessageIndex), CommandParsingRegex)
        {
        }
        #endregion
    }
}

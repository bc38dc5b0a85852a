/*
 * Sends a PDU string as the command text and captures messageindex from the +CMGS reply.
 * WaitTimeout is 8000, or 16000 for PDUs longer than 350 characters, and setting it has no effect.
 */
namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public class CmgsContinueCommand : RegexParsedCommand<CmgwResponse>
    {
        private int internalTimeout = 8000;

        public override int WaitTimeout
        {
            get
            {
                return internalTimeout;
            }
            set
            {
            }
        }

        public CmgsContinueCommand(string pduString)
            : base(pduString, @"\+CMGS:\s{0,1}(?<messageindex>[0-9]+)")
        {
            if (pduString.Length > 350)
            {
                this.internalTimeout = 16000;
            }
        }
    }
}

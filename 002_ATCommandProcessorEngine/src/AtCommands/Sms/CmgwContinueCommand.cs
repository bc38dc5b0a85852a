/*
 * Sends a PDU string as the command text and reads the storage index from the +CMGW: reply.
 */
namespace ATCommandProcessorEngine.AtCommands.Sms {
    public class CmgwContinueCommand : RegexParsedCommand<CmgwResponse> {
        public CmgwContinueCommand(string pduString)
            : base(pduString, @"[^AT]\+CMGW:\s?(?<messageindex>[0-9]+)") {
            }
    }
}

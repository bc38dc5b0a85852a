/*
 * Sends AT+CFUN with the mode's integer value, written after "=" and a space, and turns any match
 * into a CommonOkResponse.
 */
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class AtCfunSet : AtCommand
    {
        public AtCfunSet(OperationModeResponse.OperationModes operationMode)
            : base(string.Format("AT+CFUN= {0}", (int)operationMode), typeof(CommonOkResponse))
        {
        }

        protected override AtCommandResponse ParseExpectedSuccesfullResponse(Match match)
        {
            return new CommonOkResponse();
        }
    }
}

/*
 * Writes a system configuration whose command text comes from ToCommandRequest on the given
 * response; any match becomes a CommonOkResponse.
 */
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class AtSysCfgSet : AtCommand
    {
        public AtSysCfgSet(AtSysCfgResponse currentResponse)
            : base(currentResponse.ToCommandRequest(), typeof (CommonOkResponse))
        {
        }

        protected override AtCommandResponse ParseExpectedSuccesfullResponse(Match match)
        {
            return new CommonOkResponse();
        }
    }
}

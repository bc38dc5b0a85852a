/*
 * Sends ATE0 with a shared compiled pattern of ".*", which matches any text, even empty, and turns
 * any match into a CommonOkResponse.
 */
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class Ate0Command : AtCommand
    {
        private static readonly Regex AteRegex = new Regex(".*", RegexOptions.Compiled);


        public Ate0Command()
            : base("ATE0", typeof(CommonOkResponse))
        {
            PossibleResponseRegularExpression = AteRegex;
        }

        protected override AtCommandResponse ParseExpectedSuccesfullResponse(Match match)
        {
            return new CommonOkResponse();
        }
    }
}

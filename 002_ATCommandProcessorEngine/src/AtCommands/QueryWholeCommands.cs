/*
 * Sends AT+CLAC with null as the second base argument; its parse override returns null for any
 * match.
 */
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.AtCommands
{
    public class QueryWholeCommands : AtCommand
    {
        public QueryWholeCommands()
            : base("AT+CLAC", null)
        {
        }

        protected override AtCommandResponse ParseExpectedSuccesfullResponse(Match match)
        {
            return null;
        }
    }
}

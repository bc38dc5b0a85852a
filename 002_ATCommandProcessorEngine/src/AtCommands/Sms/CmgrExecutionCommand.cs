/*
 * Reads one stored message with AT+CMGR and, after the base parse, stamps the requested index onto
 * the parsed item.
 */
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public class CmgrExecutionCommand : RegexParsedCommand<CmgrExecutionResponse>
    {
        private const string CommandFormat = "AT+CMGR={0}";

        private const string RegularExpression = @"\r\n\+CMGR:\s?(?<smsitem>[\s\S]*\r\n)OK\r\n";

        public int Index { get; set; }

        public CmgrExecutionCommand(int index)
            : base(string.Format(CommandFormat, index), RegularExpression)
        {
            Index = index;
        }

        protected override AtCommandResponse ParseExpectedSuccesfullResponse(Match match)
        {
            // The cast expects the base to return a CmgrExecutionResponse whose Item is set; Index
            // is the slot number that was formatted into the command.
            var response = (CmgrExecutionResponse) base.ParseExpectedSuccesfullResponse(match);
            response.Item.Index = Index;
            return response;
        }
    }
}

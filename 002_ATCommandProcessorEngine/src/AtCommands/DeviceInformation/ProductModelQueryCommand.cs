/*
 * Sends AT+CGMM and captures as model the one line between the leading CRLF and the blank line
 * followed by OK.
 */
namespace ATCommandProcessorEngine.AtCommands.DeviceInformation
{
    public class ProductModelQueryCommand : RegexParsedCommand<ProductModelQueryResponse>
    {
        private const string CommandFormat = "AT+CGMM";
        private const string RegularExpression = "\r\n(?<model>[^\r]*)\r\n\r\nOK\r\n";

        public ProductModelQueryCommand()
            : base(CommandFormat, RegularExpression)
        {
        }
    }
}

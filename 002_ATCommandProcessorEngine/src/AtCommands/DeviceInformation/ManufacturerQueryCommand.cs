/*
 * Sends AT+CGMI. The manufacturer group takes one reply line free of CR, plus and caret
 * characters, and that line must be followed by a blank line and OK.
 */
namespace ATCommandProcessorEngine.AtCommands.DeviceInformation
{
    public class ManufacturerQueryCommand : RegexParsedCommand<ManufacturerQueryResponse>
    {
        private const string CommandFormat = "AT+CGMI";
        //  AT+CGMI
        //  <MMI>
        //  OK
        // For Example
        // AT+CGMI
        //  huawei
        //  OK 
        private const string RegularExpression = @"\r\n(?<manufacturer>[^\r+^]*)\r\n\r\nOK\r\n";
        public ManufacturerQueryCommand() : base(CommandFormat, RegularExpression) { }
    }
}

/*
 * Sends AT+ZPAS? and captures two quoted fields, with their quotes, as network and srv_domain.
 */
namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration 
{
    public class ZPasCommand : RegexParsedCommand<ZPasResponse> 
    {
        public ZPasCommand() : base("AT+ZPAS?", @"\+ZPAS:\s?(?<network>""[^""]*""),(?<srv_domain>""[^""]*"")") { }
    }
}

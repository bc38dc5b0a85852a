/*
 * Sends AT+ZSNT? and captures three single digits, each from 0 to 2; ParseResponse only delegates
 * to the base.
 */
namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class ZSntReadCommand : RegexParsedCommand<ZSntResponse>
    {
        public ZSntReadCommand()
            : base("AT+ZSNT?", @"\+ZSNT:\s?(?<cm_mode>[0-2]),(?<net_sel_mode>[0-2]),(?<pref_acq>[0-2])")
        {
        }

        public override AtCommandResponse ParseResponse(string response)
        {
            return base.ParseResponse(response);
        }
    }
}

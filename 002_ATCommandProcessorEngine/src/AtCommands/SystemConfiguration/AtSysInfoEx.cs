/*
 * Sends AT^SYSINFOEX and captures service status, domain, roaming flag and a SIM state limited to
 * 0–4, 240 or 255.
 */
namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration 
{
    public class AtSysInfoEx : RegexParsedCommand<AtSysInfoResponseEx>
    {
        public AtSysInfoEx() : base("AT^SYSINFOEX", @"\r\n\^SYSINFOEX:(?<srv_status>[0-4]),(?<srv_domain>[0-4]),(?<roam_status>[0-1]),(?<sim_state>([0-4]|255|240)),(?<reserved>[^,]*)") { }
    }
}

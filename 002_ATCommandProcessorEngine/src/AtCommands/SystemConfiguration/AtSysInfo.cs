/*
 * Issues AT^SYSINFO and captures seven comma-separated status fields, each limited by the regex,
 * for example sim_state 0 to 4 or 255.
 */
namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class AtSysInfo : RegexParsedCommand<AtSysInfoResponse>
    {
        public AtSysInfo()
            : base(
                "AT^SYSINFO",
                @"\^SYSINFO:(?<srv_status>[0-4]),(?<srv_domain>[0-4]),(?<roam_status>[0-1]),(?<sys_mode>[0-6]),(?<sim_state>([0-4]|255)),(?<reserved>[^,]*),(?<sys_submode>[0-7])\r\n")
        {
        }
    }
}

/*
 * Sends AT^SYSCFG? and captures mode (2, 13, 14 or 16), acqorder, band text, roam and srv_domain.
 */
namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class AtSysCfgRead : RegexParsedCommand<AtSysCfgResponse>
    {
        public AtSysCfgRead()
            : base(
            "AT^SYSCFG?",
            @"\^SYSCFG:(?<mode>(2|13|14|16)),(?<acqorder>[0-3]),(?<band>[^,]*),(?<roam>[0-2]),(?<srv_domain>[0-4])\r\n"
            )
        { }
    }
}

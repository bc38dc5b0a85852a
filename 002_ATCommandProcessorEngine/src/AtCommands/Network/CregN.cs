/*
 * Reporting modes numbered 0 to 2, with -1 meaning Unassigned.
 */
namespace ATCommandProcessorEngine.AtCommands.Network
{
    public enum CregN
    {
        Unassigned = -1,
        DisableProactiveReporting = 0,
        EnableProactiveReporting = 1,
        EnableProactiveReportingWithLacAndCi = 2
    }
}

/*
 * Adds no members to AtSysInfoResponse and serves as the result type of AtSysInfoEx.
 */
namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class AtSysInfoResponseEx : AtSysInfoResponse
    {
        public AtSysInfoResponseEx() { }
        public AtSysInfoResponseEx(string errorString) : base(errorString) {}
    }
}

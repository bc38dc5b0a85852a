/*
 * String constants for the PDP type text used with APN operations.
 */
namespace ATCommandProcessorEngine.AtCommands.ApnOperations
{
    public static class PdpType
    {
        public const string Ip = "IP";

        public const string Ppp = "PPP";
    }
}

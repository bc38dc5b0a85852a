/*
 * Result of an operation-mode query: the operationMode group binds to OperationModes, whose codes
 * skip 2 and 3. The parameterless constructor starts at Unassigned (-1), so an unbound value is
 * distinguishable from Lpm (0). The error constructor leaves the default of 0.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class OperationModeResponse : AtCommandResponse
    {
        public enum OperationModes : int
        {
            Unassigned = -1,
            Lpm = 0,
            Online = 1,
            Offline = 4,
            OfflineFtm = 5,
            ResetMs = 6,
            RfOff = 7
        }

        public OperationModeResponse()
        {
            OperationMode = OperationModes.Unassigned;
        }

        public OperationModeResponse(string errorString)
            : base(errorString)
        { }

        [RegexBinding(GroupName = "operationMode")]
        public OperationModes OperationMode { get; set; }
    }
}

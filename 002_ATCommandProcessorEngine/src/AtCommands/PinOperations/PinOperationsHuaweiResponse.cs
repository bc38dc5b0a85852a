/*
 * Extends RemainingPinPukTimes with PIN2 and PUK2 retry counts read as numbers, plus a SIM status
 * parsed into SimStatusType, each named by a regex group. The string constructor passes an error
 * through instead.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.PinOperations
{
    public class PinOperationsHuaweiResponse : RemainingPinPukTimes
    {
        [RegexBinding(GroupName = "RemainingPin2", ParserType = ParseTypes.Numeric)]
        public int RemainingPin2Trial { get; set; }

        [RegexBinding(GroupName = "RemainingPuk2", ParserType = ParseTypes.Numeric)]
        public int RemainingPuk2Trial { get; set; }

        [RegexBinding(GroupName = "SimStatus", ParserType = ParseTypes.SimStatusType)]
        public SimStatusType SimStatus { get; set; }

        public PinOperationsHuaweiResponse()
        {
        }

        public PinOperationsHuaweiResponse(string errorString)
            : base(errorString)
        {
        }

    }
}

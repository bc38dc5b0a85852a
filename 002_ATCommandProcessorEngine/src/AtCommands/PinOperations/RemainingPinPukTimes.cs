/*
 * Holds the remaining PIN and PUK attempts, each parsed as a number from its named group.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.PinOperations
{
    public class RemainingPinPukTimes : AtCommandResponse
    {
        #region Properties
        /// <summary>
        /// Numeric trims and parses the group, so " 3" becomes 3. Non-numeric text throws
        /// FormatException, and a missing group leaves 0.
        /// </summary>
        [RegexBinding(GroupName = "RemainingPin", ParserType = ParseTypes.Numeric)]
        public int RemainingPinTrial { get; set; }

        [RegexBinding(GroupName = "RemainingPuk", ParserType = ParseTypes.Numeric)]
        public int RemainingPukTrial { get; set; }
        #endregion

        #region Constructors
        public RemainingPinPukTimes()
        {
        }

        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        public RemainingPinPukTimes(string errorMessage)
            : base(errorMessage)
        {
        }
        #endregion
    }
}

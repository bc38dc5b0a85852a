/*
 * Holds the SIM status reply, converting the "SimStatus" group through
 * Utilities.ParseStringToSimStatus, or the modem's error text when built with the message.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.PinOperations
{
    public class PinOperationsResponse : AtCommandResponse
    {
        #region Properties
        [RegexBinding(GroupName = "SimStatus", ParserType = ParseTypes.SimStatusType)]
        public SimStatusType SimStatus { get; set; }
        #endregion

        #region Constructors
        public PinOperationsResponse()
        {
            // A matched reply whose SimStatus group did not take part keeps Unassigned, because
            // ParseExpectedSuccesfullResponse only sets properties whose group matched.
            SimStatus = SimStatusType.Unassigned;
        }

        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        public PinOperationsResponse(string errorMessage)
            : base(errorMessage)
        {
        }
        #endregion
    }
}

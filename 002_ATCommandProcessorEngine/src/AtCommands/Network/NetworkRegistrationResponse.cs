/*
 * Holds a network registration reply: the reporting mode and state come from the "n" and "stat"
 * groups, while the location area code and cell id stay as matched text.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.Network
{
    public class NetworkRegistrationResponse : AtCommandResponse
    {
        #region Properties
        /// <summary>
        /// No ParserType is given here, so the attribute's default decides how "n" and "stat" are
        /// converted.
        /// </summary>
        [RegexBinding(GroupName = "n")]
        public CregN ReportingMode { get; set; }

        [RegexBinding(GroupName = "stat")]
        public NetworkRegistrationState RegistrationState { get; set; }

        [RegexBinding(GroupName = "lac", ParserType = ParseTypes.String)]
        public string LocationAreaCode { get; set; }

        /// <summary>
        /// A reply whose "ci" group does not match leaves CellId null.
        /// </summary>
        [RegexBinding(GroupName = "ci", ParserType = ParseTypes.String)]
        public string CellId { get; set; }
        #endregion

        #region Constructors
        public NetworkRegistrationResponse()
        {
        }

        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        public NetworkRegistrationResponse(string errorMessage)
            : base(errorMessage)
        {
        }
        #endregion
    }
}

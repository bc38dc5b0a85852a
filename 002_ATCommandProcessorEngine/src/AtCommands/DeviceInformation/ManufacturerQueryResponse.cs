/*
 * Holds the reply to a manufacturer query; RegexParsedCommand creates it through the parameterless
 * constructor and copies the "manufacturer" group into Manufacturer.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.DeviceInformation
{
    public class ManufacturerQueryResponse : AtCommandResponse
    {
        #region Properties
        /// <summary>
        /// The String parser type keeps the group text exactly as matched, without trimming.
        /// </summary>
        [RegexBinding(GroupName = "manufacturer", ParserType = ParseTypes.String)]
        public string Manufacturer { get; set; }
        #endregion

        #region Constructors
        public ManufacturerQueryResponse()
        {
        }

        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        public ManufacturerQueryResponse(string errorMessage)
            : base(errorMessage)
        {
        }
        #endregion
    }
}

/*
 * Holds the reply to a product model query; the "model" group is copied into Model, and error
 * replies use the message constructor.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.DeviceInformation
{
    public class ProductModelQueryResponse : AtCommandResponse
    {
        #region Properties
        /// <summary>
        /// The String parser type stores the matched text unchanged, spaces included.
        /// </summary>
        [RegexBinding(GroupName = "model", ParserType = ParseTypes.String)]
        public string Model { get; set; }
        #endregion

        #region Constructors
        public ProductModelQueryResponse()
        {
        }

        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        public ProductModelQueryResponse(string errorMessage)
            : base(errorMessage)
        {
        }
        #endregion
    }
}

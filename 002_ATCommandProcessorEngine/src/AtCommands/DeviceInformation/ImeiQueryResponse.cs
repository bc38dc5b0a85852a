using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.DeviceInformation
{
    public class ImeiQueryResponse : AtCommandResponse
    {
        #region Properties
        [RegexBinding(GroupName = "imei", ParserType = ParseTypes.String)]
        public string Imei {
            get; set;
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        /// <param name="errorMessage">Error message from the response. Valid to give to indicate response is not healty</param>
        public ImeiQueryResponse(string errorMessage)
            : base(errorMessage)
        {

        }

        public ImeiQueryResponse()
        {

        }
        #endregion
    }
}

using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public class CmgwResponse : AtCommandResponse
    {
        #region Properties
        [RegexBinding(GroupName = "messageindex", ParserType = ParseTypes.Numeric)]
        public int MessageIndex { get; set; }
        #endregion

        #region Constructors
        public CmgwResponse()
        {
        }

        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        public CmgwResponse(string errorMessage)
            : base(errorMessage)
        {
        }
        #endregion
    }
}

/*
 * Holds the reply to an IMSI query, with Imsi filled from the "imsi" group, or the modem's error
 * text when built with the message.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.DeviceInformation
{
    public class ImsiQueryResponse : AtCommandResponse
    {
        #region Properties
        /// <summary>
        /// ParseTypes.String reaches the default case of ParseGroup, so the group text is stored
        /// unchanged.
        /// </summary>
        [RegexBinding(GroupName = "imsi", ParserType = ParseTypes.String)]
        public string Imsi { get; set; }
        #endregion

        #region Constructors
        public ImsiQueryResponse()
        {
        }

        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        public ImsiQueryResponse(string errorMessage)
            : base(errorMessage)
        {
        }
        #endregion
    }
}

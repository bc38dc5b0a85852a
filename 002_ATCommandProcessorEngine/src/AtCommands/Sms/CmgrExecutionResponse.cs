/*
 * Holds the reply to reading one stored SMS; the "smsitem" group is parsed into Item, or the
 * modem's error text is kept.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public class CmgrExecutionResponse : AtCommandResponse
    {
        #region Properties
        /// <summary>
        /// CmgrResponse hands the group text to SmsItem.ParseModemSmsItemResponse with the flag
        /// false.
        /// </summary>
        [RegexBinding(GroupName = "smsitem", ParserType = ParseTypes.CmgrResponse)]
        public SmsItem Item { get; set; }
        #endregion

        #region Constructors
        public CmgrExecutionResponse()
        {
        }

        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        public CmgrExecutionResponse(string errorMessage)
            : base(errorMessage)
        {
        }
        #endregion
    }
}

/*
 * Holds a signal quality reply, with Rssi and BitErrorRate parsed as numbers from the "rssi" and
 * "ber" groups, or the modem's error text when built with the message.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class SignalLevelResponse : AtCommandResponse
    {
        #region Properties
        /// <summary>
        /// A group of "21" sets Rssi to 21; surrounding spaces are trimmed first.
        /// </summary>
        [RegexBinding(GroupName = "rssi", ParserType = ParseTypes.Numeric)]
        public int Rssi { get; set; }

        [RegexBinding(GroupName = "ber", ParserType = ParseTypes.Numeric)]
        public int BitErrorRate { get; set; }
        #endregion

        #region Constructors
        public SignalLevelResponse()
        {
        }

        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        public SignalLevelResponse(string errorMessage)
            : base(errorMessage)
        {
        }
        #endregion
    }
}

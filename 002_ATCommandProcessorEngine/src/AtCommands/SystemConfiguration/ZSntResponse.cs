/*
 * Holds the three numeric settings of a ZSNT reply, each taken from its own named group, or the
 * modem's error text when built with the message.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class ZSntResponse : AtCommandResponse
    {
        #region Properties
        /// <summary>
        /// Numeric parsing trims the group and uses int.Parse, so "2" gives 2 and a group that did
        /// not match leaves 0.
        /// </summary>
        [RegexBinding(GroupName = "cm_mode", ParserType = ParseTypes.Numeric)]
        public int CmMode { get; set; }

        [RegexBinding(GroupName = "net_sel_mode", ParserType = ParseTypes.Numeric)]
        public int NetSelMode { get; set; }

        [RegexBinding(GroupName = "pref_acq", ParserType = ParseTypes.Numeric)]
        public int PrefAcq { get; set; }
        #endregion

        #region Constructors
        public ZSntResponse()
        {
        }

        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        public ZSntResponse(string errorMessage)
            : base(errorMessage)
        {
        }
        #endregion
    }
}

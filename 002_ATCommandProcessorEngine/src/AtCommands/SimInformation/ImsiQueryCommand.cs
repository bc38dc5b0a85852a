/*
 * Queries the SIM's IMSI with AT+CIMI and binds the imsi group into an ImsiQueryResponse.
 */
using ATCommandProcessorEngine.AtCommands.DeviceInformation;

namespace ATCommandProcessorEngine.AtCommands.SimInformation
{
    public class ImsiQueryCommand : RegexParsedCommand<ImsiQueryResponse>
    {
        #region Fields
        private const string CommandFormat = "AT+CIMI";
        /// <summary>
        /// Anchored at both ends, so any text before the first CRLF or after the final OK line
        /// makes the match fail.
        /// </summary>
        private const string RegularExpression = @"^\r\n(?<imsi>[0-9]+[^\r]*)\r\n\r\nOK\r\n$";
        #endregion

        #region Constructors
        public ImsiQueryCommand()
            : base(CommandFormat, RegularExpression)
        {
            RetryCount = 4;
        }
        #endregion
    }
}

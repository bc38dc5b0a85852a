/*
 * Sends AT+COPS? and builds a NetworkRegistrationStatusResponse by hand from the match. The
 * selection mode is required, while format, operator and access technology are read only when the
 * optional tail is present. The wait time is given in seconds and reported in milliseconds.
 */
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.AtCommands.OperatorOperations
{
    public class NetworkRegistrationStatusCommand : AtCommand
    {
        private const string CommandFormat = "AT+COPS?";
        /// <summary>
        /// Operator names are quoted and may hold any character but the quote, such as +COPS:
        /// 0,0,"ABC 1",2.
        /// </summary>
        private const string RegularExpression = @"\+COPS:\s(?<mode>[0-3])(?<formatAndOperator>,(?<format>[0-2]),(\""(?<oper>[^\""]*)\"")(,(?<act>[0-9]+))?)?";

        public NetworkRegistrationStatusCommand()
            : this(4)
        {
        }

        public NetworkRegistrationStatusCommand(int timeoutInSeconds)
            : base(CommandFormat, typeof(NetworkRegistrationStatusResponse), RegularExpression)
        {
            base.WaitTimeout = timeoutInSeconds * 1000;
        }

        /// <summary>
        /// Starts as the constructor's seconds times 1000, so the default of 4 yields 4000; an
        /// assigned value replaces it.
        /// </summary>
        public override int WaitTimeout {
            get {
                return base.WaitTimeout;
            }
            set {
                base.WaitTimeout = value;
            }
        }

        protected override AtCommandResponse ParseExpectedSuccesfullResponse(Match match)
        {
            var netResponse = new NetworkRegistrationStatusResponse();
            
            // mode tag
            var modeTag = match.Groups["mode"];
            if (modeTag.Success) {
                netResponse.Mode = (NetworkSelectionMode)(int.Parse(modeTag.Value));
            } else {
                // Without a mode, the parse yields null rather than a partial response.
                return null;
            }

            // Format and operator is optional so we check for it
            var opTag = match.Groups["formatAndOperator"];
            if (opTag.Success)
            {
                netResponse.Format = (OperatorIdentifierFormat)(int.Parse(match.Groups["format"].Value));
                netResponse.Operator = match.Groups["oper"].Value;
                var accessTechnologyTag = match.Groups["act"];
                if (accessTechnologyTag.Success)
                {
                    netResponse.NetworkAccess = (NetworkAccessType)(int.Parse(accessTechnologyTag.Value));
                }
            }
            return netResponse;
        }
    }
}

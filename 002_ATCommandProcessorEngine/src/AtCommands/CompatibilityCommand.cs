using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.AtCommands
{
    /// <summary>
    /// A raw text command: any reply completes it, the "> " prompt included, and stays in ResponseText
    /// </summary>
    public class CompatibilityCommand : AtCommand
    {
        private static readonly Regex AnyResponseRegex = new Regex(@"\S", RegexOptions.Compiled);

        public CompatibilityCommand(string atCommandToExecute)
            : base(atCommandToExecute, typeof(CommonOkResponse))
        {
            PossibleResponseRegularExpression = AnyResponseRegex;
        }

        public CompatibilityCommand(string atCommandToExecute, int timeout)
            : this(atCommandToExecute)
        {
            WaitTimeout = timeout;
        }

        protected override AtCommandResponse ParseExpectedSuccesfullResponse(Match match)
        {
            return new CommonOkResponse();
        }
    }
}

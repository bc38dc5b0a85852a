namespace ATCommandProcessorEngine.AtCommands
{
    /// <summary>
    /// A command whose reply is OK
    /// </summary>
    public class AtOkCommand : RegexParsedCommand<CommonOkResponse>
    {
        public AtOkCommand(string atCommandToExecute)
            : base(atCommandToExecute)
        {
        }
    }
}

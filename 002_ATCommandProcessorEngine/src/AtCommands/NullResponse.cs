namespace ATCommandProcessorEngine.AtCommands
{
    /// <summary>
    /// A reply that was not recognised
    /// </summary>
    public sealed class NullResponse : AtCommandResponse
    {
    }
}

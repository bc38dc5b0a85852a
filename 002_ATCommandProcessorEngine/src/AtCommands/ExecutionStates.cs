namespace ATCommandProcessorEngine.AtCommands
{
    public enum ExecutionStates
    {
        /// <summary>
        /// Command is just created but not serviced yet
        /// </summary>
        Initial,
        /// <summary>
        /// Command is being executed
        /// </summary>
        Executing,
        /// <summary>
        /// Command is completed
        /// </summary>
        Executed
    }
}

/*
 * SIM lock operations: 0 unblock, 1 lock, 2 query state.
 */
namespace ATCommandProcessorEngine.AtCommands.PinOperations
{
    public enum SimLockOperationMode
    {
        Unblock = 0,
        Lock = 1,
        QueryState = 2
    }
}

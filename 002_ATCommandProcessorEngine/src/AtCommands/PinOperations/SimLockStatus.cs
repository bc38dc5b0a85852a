/*
 * SIM lock state: 0 off, 1 on, -1 unassigned.
 */
namespace ATCommandProcessorEngine.AtCommands.PinOperations
{
    public enum SimLockStatus
    {
        Unassigned = -1,
        UnActivated = 0,
        Activated = 1
    }
}

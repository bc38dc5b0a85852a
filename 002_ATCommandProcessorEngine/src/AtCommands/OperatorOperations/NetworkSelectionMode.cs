/*
 * Operator selection modes numbered 0 to 4, with -1 meaning Unassigned.
 */
namespace ATCommandProcessorEngine.AtCommands.OperatorOperations
{
    public enum NetworkSelectionMode
    {
        Unassigned = -1,
        Automatic = 0,
        Manual = 1,
        DeregisterFromNetwork = 2,
        SetOnly = 3,
        AutomaticManual = 4
    }
}

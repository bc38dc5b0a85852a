/*
 * Operator availability states 0 to 3, with -1 meaning Unassigned.
 */
namespace ATCommandProcessorEngine.AtCommands.OperatorOperations
{
    public enum OperatorStatusType
    {
        Unassigned = -1,
        Unknown = 0,
        Available = 1,
        Current = 2,
        Forbidden = 3
    }
}

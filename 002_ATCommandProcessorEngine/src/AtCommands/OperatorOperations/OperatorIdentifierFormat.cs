/*
 * Operator name formats: long, short or numeric, -1 when unassigned.
 */
namespace ATCommandProcessorEngine.AtCommands.OperatorOperations
{
    public enum OperatorIdentifierFormat
    {
        Unassigned = -1,
        LongAlphaNumeric = 0,
        ShortAlphaNumeric = 1,
        Numeric = 2
    }
}

/*
 * Radio access technologies numbered 0 to 6, with -1 meaning Unassigned.
 */
namespace ATCommandProcessorEngine.AtCommands.OperatorOperations
{
    public enum NetworkAccessType
    {
        Unassigned = -1,
        Gsm = 0,
        CompactGsm = 1,
        Utran = 2,
        GsmWithEgprs = 3,
        UtranWithHspda = 4,
        UtranWithHsupa = 5,
        UtranWithHspdaHsupa = 6,
    }
}

/*
 * Values sent as the second AT+CMGD parameter; -1 marks the index-only form.
 */
namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public enum DeleteSmsFlag
    {
        Unassigned = -1,
        DeleteMessageSpecifiedByIndex = 0,
        DeleteReceivedReadMessages = 1,
        DeleteReceivedReadStoredSentMessages = 2,
        DeleteReceievedReadStoredUnsentStoredSent = 3,
        DeleteAllMessages = 4
    }
}

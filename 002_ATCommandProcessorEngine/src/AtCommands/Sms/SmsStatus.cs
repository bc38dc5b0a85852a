namespace ATCommandProcessorEngine.AtCommands.Sms
{
    /// <summary>

    /// Lists the values available to recieve from a message list request
    /// </summary>
    public enum SmsStatus
    {
        Unassigned = -1,
        UnRead = 0,
        Read = 1,
        Unsent = 2,
        Sent = 3,
        AnyMessage = 4
    }
}

namespace ATCommandProcessorEngine.AtCommands.Sms
{
    /// <summary>
    /// Possible arguments for memory space parameter in 
    /// Set Preferred Message Storage area as described by GSM07.05 specification
    /// </summary>
    public enum StorageAreas
    {
        SimCardMessageStorageArea = 1,
        GsmGprsModemOrPhone = 2,
        AllStorageAreas = 3,
        BroadCastMessageStorageArea = 4,
        StatusReportMessagesStorageArea = 5,
        TerminalAdapterMessageStorageArea = 6
    }
}

/*
 * Two-letter storage area codes, kept as strings because they are written straight into command
 * text, unlike the numbered StorageAreas enum.
 */
namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public static class StorageAreaType
    {
        public const string SimCardMessageStorageArea = "SM";
        public const string GsmGprsModemOrPhone = "ME";
        public const string AllStorageAreas = "MT";
        public const string BroadCastMessageStorageArea = "BM";
        public const string StatusReportMessagesStorageArea = "SR";
        public const string TerminalAdapterMessagesStorageArea = "TA";
    }
}

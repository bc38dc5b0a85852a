/*
 * Carries one ^DSFLOWRPT report: elapsed time, current and maximum upload and download speeds, and
 * 64-bit sent and received byte totals.
 */
namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public class DsflowReportResponse : NotificationObject
    {
        public uint ElapsedTimeInSeconds { get; set; }
        public uint UploadSpeed { get; set; }
        public uint DownloadSpeed { get; set; }
        public ulong ReceivedBytes { get; set; }
        public ulong SentBytes { get; set; }
        public uint MaximumUploadSpeed { get; set; }
        public uint MaximumDownloadSpeed { get; set; }
    }
}

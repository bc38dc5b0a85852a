/*
 * Parses a ^DSFLOWRPT notification into a DsflowReportResponse. The regex captures seven fields of
 * uppercase hex: five of 8 digits read as uint and two of 16 digits read as ulong.
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public class DsflowResponseParser : NotificationCommandParser
    {
        /// <summary>
        /// The fixed widths keep each value in range for its type: 8 hex digits fit a uint and 16
        /// fit a ulong, so the parses cannot overflow.
        /// </summary>
        public DsflowResponseParser()
            : base(@"\r\n\^DSFLOWRPT:([0-9A-F]{8}),([0-9A-F]{8}),([0-9A-F]{8}),([0-9A-F]{16}),([0-9A-F]{16}),([0-9A-F]{8}),([0-9A-F]{8})\r\n")
        {
        }

        protected override NotificationObject ParseInternal(Match responseMatch)
        {
            NotificationObject response = null;

            // The pattern has seven groups, so Count is 8 for the whole match plus its groups.
            if (responseMatch.Groups.Count == 8)
            {
                // Values are hex, so 0000003C gives 60 seconds.
                uint elapsedTime = uint.Parse(responseMatch.Groups[1].Value, NumberStyles.AllowHexSpecifier);
                uint uploadSpeed = uint.Parse(responseMatch.Groups[2].Value, NumberStyles.AllowHexSpecifier);
                uint downloadSpeed = uint.Parse(responseMatch.Groups[3].Value, NumberStyles.AllowHexSpecifier);

                // The fourth field is taken as sent bytes and the fifth as received bytes.
                ulong sentBytes = ulong.Parse(responseMatch.Groups[4].Value, NumberStyles.AllowHexSpecifier);
                ulong receivedBytes = ulong.Parse(responseMatch.Groups[5].Value, NumberStyles.AllowHexSpecifier);

                uint maxUpload = uint.Parse(responseMatch.Groups[6].Value, NumberStyles.AllowHexSpecifier);
                uint maxDownload = uint.Parse(responseMatch.Groups[7].Value, NumberStyles.AllowHexSpecifier);

                response = new DsflowReportResponse()
                               {
                                   ElapsedTimeInSeconds = elapsedTime,
                                   UploadSpeed = uploadSpeed,
                                   DownloadSpeed = downloadSpeed,
                                   ReceivedBytes = receivedBytes,
                                   SentBytes = sentBytes,
                                   MaximumUploadSpeed = maxUpload,
                                   MaximumDownloadSpeed = maxDownload,
                               };
            }

            return response;
        }
    }
}

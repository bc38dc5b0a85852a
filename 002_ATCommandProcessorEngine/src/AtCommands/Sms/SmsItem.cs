/*
 * Holds one SMS read from the modem in PDU form and builds it from the text of a modem listing
 * entry. The parse splits on commas for the header fields and on CRLF to separate the length from
 * the PDU.
 */
namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public class SmsItem
    {
        public string SourceStore { get; set; }
        public int Index { get; set; }
        public SmsStatus Status { get; set; }
        public string Reserved { get; set; }
        public int Length { get; set; }
        public string Pdu { get; set; }

        public SmsItem()
        {
        }

        public SmsItem(int index, SmsStatus status, string reserved, int length, string pdu)
        {
            Index = index;
            Status = status;
            Reserved = reserved;
            Length = length;
            Pdu = pdu;
        }

        /// <summary>
        /// With containsIndex the trimmed text must look like index,status,reserved,length then
        /// CRLF then the PDU; "2,1,,24\r\npdu" gives Index 2, Status 1, an empty Reserved and
        /// Length 24. Malformed text throws from int.Parse or the array indexing.
        /// </summary>
        public static SmsItem ParseModemSmsItemResponse(string response, bool containsIndex)
        {
            SmsItem smsItem = null;
            string trimmedResponse = response.Trim();
            if (containsIndex)
            {
                string[] items = trimmedResponse.Split(',');
                int index = int.Parse(items[0]);
                int status = int.Parse(items[1]);
                string reserved = items[2];

                // Only the text between the first and second CRLF is kept as the PDU.
                string[] remainingItems = items[3].Split(new[] {"\r\n"}, System.StringSplitOptions.None);
                int length = int.Parse(remainingItems[0]);
                string pdu = remainingItems[1];
                smsItem = new SmsItem(index, (SmsStatus) status, reserved, length, pdu);
            }
            else
            {
                string[] items = trimmedResponse.Split(',');
                int status;
                // Unlike the other numeric fields, a non-numeric status falls back to 0 instead of
                // throwing.
                status = int.TryParse(items[0], out status) ? status : 0;
                string reserved = items[1];

                string[] remainingItems = items[2].Split(new[] { "\r\n" }, System.StringSplitOptions.None);
                int length = int.Parse(remainingItems[0]);
                string pdu = remainingItems[1];
                // Index -1 marks an item whose text carried no index.
                smsItem = new SmsItem(-1, (SmsStatus)status, reserved, length, pdu);
            }

            return smsItem;
        }
    }
}

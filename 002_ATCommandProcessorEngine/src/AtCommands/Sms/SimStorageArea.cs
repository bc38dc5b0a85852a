/*
 * Plain holder for one message storage area's name, used count and total count; the three-value
 * constructor takes used before total.
 */
namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public class SimStorageArea
    {
        public string StorageArea { get; set; }
        public int Used { get; set; }
        public int Total { get; set; }

        public SimStorageArea()
        { }
        
        public SimStorageArea(string storageArea, int used, int total)
        {
            StorageArea = storageArea;
            Total = total;
            Used = used;
        }
    }
}

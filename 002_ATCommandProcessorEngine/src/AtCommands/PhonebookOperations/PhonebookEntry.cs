/*
 * Data holder for one phonebook record: its storage index, number, number type, text and encoding,
 * all freely settable.
 */
namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public class PhonebookEntry
    {
        #region Properties
        public int IndexOnTheStorageArea { get; set; }
        public string Number { get; set; }
        public PhonebookNumberType NumberType { get; set; }
        public string Text { get; set; }

        public PhonebookEntryEncoding Encoding { get; set; }

        #endregion
    }
}

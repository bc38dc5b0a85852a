/*
 * Result of a phonebook memory query. The storage group arrives as text, while used and total are
 * read as numbers; for example, StorageInUse of 10 and TotalStorageSize of 250 leave 240 free
 * slots. The string constructor records an error instead.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public class PhoneBookMemoryQueryResponse : AtCommandResponse
    {
        public PhoneBookMemoryQueryResponse(string error)
            : base(error)
        { }

        public PhoneBookMemoryQueryResponse()
        { }

        [RegexBinding(GroupName = "total", ParserType = ParseTypes.Numeric)]
        public int TotalStorageSize { get; set; }

        [RegexBinding(GroupName = "used", ParserType = ParseTypes.Numeric)]
        public int StorageInUse { get; set; }

        [RegexBinding(GroupName = "storage", ParserType = ParseTypes.String)]
        public string StorageLocation { get; set; }
    }
}

/*
 * Holds the three fields of the phonebook range reply. StorageRange is bound as raw text, so any
 * parentheses or dash stay in it, while the maximum number and name lengths are bound as numbers.
 * The string constructor records an error instead.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public class QueryPhonebookRangeResponse : AtCommandResponse
    {
        [RegexBinding(GroupName = "StorageRange", ParserType = ParseTypes.String)]
        public string StorageRange { get; set; }

        [RegexBinding(GroupName = "MaxNumberLength", ParserType = ParseTypes.Numeric)]
        public int MaximumNumberLength { get; set; }

        [RegexBinding(GroupName = "MaxNameLength", ParserType = ParseTypes.Numeric)]
        public int MaximumNameLength { get; set; }

        public QueryPhonebookRangeResponse()
        { }

        public QueryPhonebookRangeResponse(string error)
            : base(error)
        {}
    }
}

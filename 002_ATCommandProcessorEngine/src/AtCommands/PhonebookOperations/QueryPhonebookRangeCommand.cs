/*
 * Queries with AT+CPBR=?; for example, for +CPBR: (1-250),40,14 the StorageRange is "(1-250)" and
 * the two lengths are 40 and 14.
 */
namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public class QueryPhonebookRangeCommand : RegexParsedCommand<QueryPhonebookRangeResponse>
    {
        private const string AtCommandToExecute = "AT+CPBR=?";

        private const string RegularExpression = 
            @"\r\n\+CPBR:\s?(?<StorageRange>[^,]*),(?<MaxNumberLength>\d*),(?<MaxNameLength>\d*)\r\n\r\nOK";

        public QueryPhonebookRangeCommand()
            : base(AtCommandToExecute, RegularExpression)
        { }
    }
}

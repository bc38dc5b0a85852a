/*
 * Reads one phonebook entry or a range with AT+CPBR, for example AT+CPBR=5,5 for index 5, and
 * parses the reply with a ZtePhonebookEntryParser.
 */
using ATCommandProcessorEngine.AtCommands.PhonebookOperations.Parser;

namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public class ZtePhonebookReaderCommand : PhonebookEntryReaderBase
    {
        #region Fields
        private const string Command = "+CPBR";
        #endregion

        #region Constructor
        public ZtePhonebookReaderCommand(int index)
            : base(Command, index)
        {
        }

        public ZtePhonebookReaderCommand(int startIndex, int endIndex)
            : base(Command, startIndex, endIndex)
        {
        }
        #endregion

        #region Properties
        protected override IPhonebookResponseParser EntryParser
        {
            // A new parser is built on every access.
            get { return new ZtePhonebookEntryParser(); }
        }
        #endregion
    }
}

/*
 * Phonebook reader that sends the ^CPBR command for one index or an index range and parses the
 * reply with its own entry parser.
 */
using ATCommandProcessorEngine.AtCommands.PhonebookOperations.Parser;

namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public class HuaweiPhonebookReaderCommand : PhonebookEntryReaderBase
    {
        private const string Command = "^CPBR";

        public HuaweiPhonebookReaderCommand(int index)
            : base(Command, index)
        { }

        public HuaweiPhonebookReaderCommand(int startIndex, int endIndex)
            : base(Command, startIndex, endIndex)
        { }

        /// <summary>
        /// Each read of this property returns a new parser instance.
        /// </summary>
        protected override IPhonebookResponseParser EntryParser
        {
            get { return new HuaweiPhonebookEntryParser(); }
        }
    }
}

/*
 * Base for commands that read a range of phonebook entries. It formats the AT read request from a
 * command string and an index range, and builds a matching response regex from the same string.
 * When the response matches, the whole response text is handed to the parser that the subclass
 * supplies. The resulting list is wrapped in a PhonebookEntryReaderResponse. The wait timeout is
 * fixed at 20 seconds.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ATCommandProcessorEngine.AtCommands.PhonebookOperations.Parser;

namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public abstract class PhonebookEntryReaderBase : AtCommand
    {
        #region Fields
        /// <summary>
        /// With "+CPBR", start 1 and end 10 this gives AT+CPBR=1,10.
        /// </summary>
        private const string AtCommandToExecute = @"AT{0}={1},{2}";
        /// <summary>
        /// {0} receives the command string, so "+CPBR" gives \+CPBR: with the plus escaped by the
        /// leading backslash.
        /// </summary>
        private const string RegularExpression = @"\{0}:\s?(?<index>\d*),\s?(?<phonenumber>.*),\s?(?<numbertype>129|145),\s?(?<text>[^\r]*)";

        #endregion

        #region Properties
        protected string CommandString { get; private set; }

        public int StartIndex { get; private set; }
        public int EndIndex { get; private set; }

        protected abstract IPhonebookResponseParser EntryParser { get; }
        #endregion

        #region Constructor
        protected PhonebookEntryReaderBase(string commandString, int startIndex, int endIndex)
            : base(string.Format(AtCommandToExecute, commandString, startIndex, endIndex), typeof(PhonebookEntryReaderResponse), string.Format(RegularExpression, commandString))
        {
            CommandString = commandString;
            StartIndex = startIndex;
            EndIndex = endIndex;
            _timeoutInSeconds = 20;
            SleepTime = 1000;
        }

        /// <summary>
        /// Reads a single entry by using the same index for start and end, so index 7 gives
        /// AT+CPBR=7,7.
        /// </summary>
        protected PhonebookEntryReaderBase(string commandString, int index) : this(commandString, index, index)
        {
            _timeoutInSeconds = 20;
            SleepTime = 1000;
        }
        #endregion

        #region Fields
        /// <summary>
        /// Readonly, so only the constructors change it; both set it to 20, replacing the initial
        /// 1.
        /// </summary>
        private readonly int _timeoutInSeconds = 1;
        #endregion

        #region Overrides
        /// <summary>
        /// The getter ignores the setter: it always returns _timeoutInSeconds times 1000, which is
        /// 20000 ms after either constructor.
        /// </summary>
        public override int WaitTimeout
        {
            get
            {
                return _timeoutInSeconds * 1000;
            }
            set
            {
                base.WaitTimeout = value;
            }
        }

        protected override AtCommandResponse ParseExpectedSuccesfullResponse(Match match)
        {
            if (match != null && match.Success)
            {
                // Parses the whole ResponseText, so every entry in the reply is returned, not only
                // the text the regex matched.
                List<PhonebookEntry> entryList = EntryParser.ParseWholeResponse(ResponseText);
                return new PhonebookEntryReaderResponse(entryList);
            }

            return null;
        }
        #endregion
    }
}

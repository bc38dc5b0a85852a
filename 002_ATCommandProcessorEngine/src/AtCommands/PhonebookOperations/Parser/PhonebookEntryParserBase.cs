/*
 * Turns a multi-line phonebook read reply into PhonebookEntry objects. The whole reply is split
 * into lines, and only lines starting with the query prefix supplied by the subclass are kept.
 * Each kept line is handed to the subclass's ParseSingleItem.
 */
using System.Collections.Generic;

namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations.Parser
{
    public abstract class PhonebookEntryParserBase : IPhonebookResponseParser
    {
        public string CommandUsedToQueryEntries { get; private set; }

        protected PhonebookEntryParserBase(string commandUsedToQueryEntries)
        {
            CommandUsedToQueryEntries = commandUsedToQueryEntries;
        }

        public List<PhonebookEntry> ParseWholeResponse(string wholeResponse)
        {
            var phonebookEntries = new List<PhonebookEntry>();

            // Removing empty entries drops the empty strings that consecutive CRLF pairs would
            // otherwise produce.
            var splittedResponse = wholeResponse.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);

            foreach (var singleItemLine in splittedResponse)
            {
                if (!singleItemLine.StartsWith(CommandUsedToQueryEntries, System.StringComparison.OrdinalIgnoreCase))
                {
                    // Only parse response lines from CPBR
                    continue;
                }

                PhonebookEntry entry = ParseSingleItem(singleItemLine);
                // A null from ParseSingleItem means the line could not be parsed; it is skipped,
                // so malformed lines shorten the list rather than fail the whole parse.
                if (entry != null) 
                {
                    phonebookEntries.Add(entry);
                }
            }

            return phonebookEntries;
        }

        public abstract PhonebookEntry ParseSingleItem(string phonebookEntryLine);
    }
}

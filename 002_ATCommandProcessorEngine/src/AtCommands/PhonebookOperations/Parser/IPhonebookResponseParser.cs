/*
 * Parses phonebook replies, either one entry line or a whole response.
 */
using System.Collections.Generic;

namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations.Parser
{
    public interface IPhonebookResponseParser
    {
        PhonebookEntry ParseSingleItem(string itemLine);

        List<PhonebookEntry> ParseWholeResponse(string wholeResponse);
    }
}

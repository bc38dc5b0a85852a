/*
 * Result of a phonebook read: either the entries read, or an error with a flag for a missing
 * entry.
 */
using System;
using System.Collections.Generic;

namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public class PhonebookEntryReaderResponse : AtCommandResponse
    {
        public List<PhonebookEntry> EntryList { get; private set; }

        public bool IsEntryNotFound { get; private set; }

        public PhonebookEntryReaderResponse(List<PhonebookEntry> entries)
        {
            EntryList = entries;
        }

        /// <summary>
        /// errorString must not be null, because ToLowerInvariant is called on it.
        /// </summary>
        public PhonebookEntryReaderResponse(string errorString)
        {
            ErrorString = errorString;
            IsOk = false;
            var lowered = errorString.ToLowerInvariant();

            // Lowercasing first makes the match ignore case, so "Not Found" and "NOT FOUND" also
            // set the flag.
            if (lowered.Contains("not found"))
                IsEntryNotFound = true;
        }
    }
}

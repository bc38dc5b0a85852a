/*
 * Turns one +CPBR phonebook line into a PhonebookEntry, using a compiled regex that captures
 * index, number, type and text. The number and text have their surrounding quotes trimmed, and the
 * entry is tagged with PhonebookEntryEncoding.ZteEncoded. A line that does not match and a line
 * that fails to parse both yield null.
 */
using System;
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations.Parser
{
    public class ZtePhonebookEntryParser : PhonebookEntryParserBase
    {
        #region Fields
        /// <summary>
        /// Type accepts only 129 or 145. For +CPBR: 3,"123",129,"Ann" the groups are Index 3,
        /// PhoneNumber "123" and Text "Ann", still quoted.
        /// </summary>
        private static readonly Regex SingleItemRegex = new Regex(@"\+CPBR:\s?(?<Index>\d{0,5}),\s?(?<PhoneNumber>.*),\s?(?<Type>129|145),\s?(?<Text>.*)", RegexOptions.Compiled);
        #endregion

        #region Constructor
        /// <summary>
        /// Hands the +CPBR: prefix to the base class.
        /// </summary>
        public ZtePhonebookEntryParser()
            : base("+CPBR:")
        {
        }
        #endregion

        #region Overrides
        public override PhonebookEntry ParseSingleItem(string phonebookEntryLine)
        {
            try
            {
                PhonebookEntry entry = null;

                Match match = SingleItemRegex.Match(phonebookEntryLine);
                Group indexGroup = match.Groups["Index"];

                Group phoneGroup = match.Groups["PhoneNumber"];
                Group typeGroup = match.Groups["Type"];
                Group textGroup = match.Groups["Text"];

                // A named group is returned even when the line does not match, so Success is what
                // decides; a non-matching line leaves entry null.
                if (indexGroup != null && indexGroup.Success && phoneGroup != null && phoneGroup.Success && typeGroup != null && typeGroup.Success && textGroup != null && textGroup.Success)
                {
                    string phoneNumber = phoneGroup.Value.Trim('"');
                    // The regex limits the type to 129 or 145, so this parse cannot fail; the
                    // number is cast directly to PhonebookNumberType.
                    int phoneType = int.Parse(typeGroup.Value);

                    // The index may match zero digits; an empty index makes int.Parse throw, which
                    // ends in the catch block.
                    int indexValue = int.Parse(indexGroup.Value);

                    string text = textGroup.Value.Trim('"');

                    entry = new PhonebookEntry
                                {
                                    NumberType = (PhonebookNumberType) phoneType,
                                    IndexOnTheStorageArea = indexValue,
                                    Number = phoneNumber,
                                    Text = text,
                                    Encoding = PhonebookEntryEncoding.ZteEncoded
                                };
                }

                return entry;
            }
            catch (Exception ex)
            {

                // Any exception is logged and returned as null, the same result as a non-matching
                // line, so callers cannot tell the two apart.
                LoggerContext.Instance.LogException("Error Parsing Phonebook Entry", ex);
                return null;
            }
        }
        #endregion
    }
}

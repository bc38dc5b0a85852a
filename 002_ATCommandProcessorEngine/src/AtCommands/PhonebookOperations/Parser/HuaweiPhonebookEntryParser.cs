/*
 * Parses one ^CPBR: line into a PhonebookEntry using a regex that captures index, number, type,
 * text and encoding. A line that fails to match, or whose digits cannot be parsed, yields null,
 * which PhonebookEntryParserBase drops. Exceptions are logged rather than thrown.
 */
using System;
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations.Parser 
{
    public class HuaweiPhonebookEntryParser : PhonebookEntryParserBase 
    {
        /// <summary>
        /// Text is greedy and may contain commas, because the match backtracks to the last comma
        /// followed by 0 or 1. For example, for ^CPBR: 1,"123",129,"A,B",1, Text becomes "A,B" with
        /// its quotes.
        /// </summary>
        private static readonly Regex SingleItemRegex = new Regex(
            @"\^CPBR:\s?(?<Index>\d{0,5}),(?<PhoneNumber>[^,]*),(?<Type>\d{0,4}),(?<Text>.*),(?<Encoding>0|1)",
            RegexOptions.Compiled);

        public HuaweiPhonebookEntryParser() : base("^CPBR:") { }

        public override PhonebookEntry ParseSingleItem(string phonebookEntryLine)
        {
            PhonebookEntry phonebookEntry = null;
            try
            {
                var matchSingleItemLine = SingleItemRegex.Match(phonebookEntryLine);

                var indexGroup = matchSingleItemLine.Groups["Index"];
                var phoneGroup = matchSingleItemLine.Groups["PhoneNumber"];
                var typeGroup = matchSingleItemLine.Groups["Type"];
                var textGroup = matchSingleItemLine.Groups["Text"];
                var encodingGroup = matchSingleItemLine.Groups["Encoding"];

                // Every group must succeed; an unmatched line leaves all groups unsuccessful, so
                // the entry stays null.
                if (indexGroup != null && indexGroup.Success &&
                    phoneGroup != null && phoneGroup.Success &&
                    typeGroup != null && typeGroup.Success &&
                    textGroup != null && textGroup.Success &&
                    encodingGroup != null && encodingGroup.Success)
                {
                    // Index and Type allow zero digits, so an empty field reaches int.Parse,
                    // throws, and is caught below.
                    int itemIndex = int.Parse(indexGroup.Value);
                    // Quotes are trimmed only from the ends of the number and the text; inner
                    // quotes stay.
                    string number = phoneGroup.Value.Trim('\"');
                    int encodingValue = int.Parse(encodingGroup.Value);
                    string text = textGroup.Value.Trim('\"');
                    int numberTypeInt = int.Parse(typeGroup.Value);

                    phonebookEntry = new PhonebookEntry
                        {
                            NumberType = (PhonebookNumberType) numberTypeInt,
                            IndexOnTheStorageArea = itemIndex,
                            Number = number,
                            Text = text,
                            Encoding = (PhonebookEntryEncoding) encodingValue
                        };
                }
            }
            catch (Exception ex)
            {
                LoggerContext.Instance.LogException("Error Parsing Phonebook Entry", ex);
            }

            return phonebookEntry;
        }
    }
}

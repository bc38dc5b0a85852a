/*
 * Builds phonebook write commands from an index, number, number type, text and, optionally, an
 * encoding. All of these are formatted into one AT command string at construction and kept as
 * read-only properties. Subclasses pass the command name. The index-only constructor instead emits
 * AT+CPBW with just the index and leaves the other properties unset. Every variant expects a
 * CommonOkResponse.
 */
using System;
using System.Linq;
using System.Text;
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations 
{
    public abstract class PhonebookEntryWriterBase : RegexParsedCommand<CommonOkResponse> 
    {
        private const string AtCommandToExecute = "AT{0}={1},\"{2}\",{3},\"{4}\"";

        private const string AtCommandWith5Parameters = "AT{0}={1},\"{2}\",{3},\"{4}\",{5}";

        public int Index { get; private set; }

        public string Number { get; private set; }

        public PhonebookNumberType NumberType { get; private set; }

        public string Text { get; private set; }

        public PhonebookEntryEncoding Encoding { get; private set; }

        /// <summary>
        /// Prefers the modem's verdict: once ResponseText is non-empty, the result is true only if
        /// that reply contains "text string too long", in any letter case. Before any reply, it
        /// falls back to a local length check of more than 14 characters, so a 15-character Text
        /// yields true.
        /// </summary>
        public bool IsTextTooLong
        {
            get
            {
                if (!string.IsNullOrEmpty(ResponseText))
                {
                    var lowerCase = ResponseText.ToLowerInvariant();
                    return lowerCase.Contains("text string too long");
                }

                return !string.IsNullOrEmpty(Text) && Text.Length > 14;
            }
        }

        /// <summary>
        /// Number and text are wrapped in quotes, while type and encoding are sent as integers,
        /// giving the form AT&lt;command&gt;=index,"number",type,"text",encoding.
        /// </summary>
        protected PhonebookEntryWriterBase(string command, int index, string number, PhonebookNumberType numberType, string text, PhonebookEntryEncoding encoding)
            : base(string.Format(AtCommandWith5Parameters, command, index, number, (int)numberType, text, (int)encoding)) 
        {
            InitializeMembers(index, number, numberType, text, encoding);
        }

        protected PhonebookEntryWriterBase(string command, int index, string number, PhonebookNumberType numberType, string text)
            : base(string.Format(AtCommandToExecute, command, index, number, (int)numberType, text)) 
        {
            // The four-argument form sends no encoding, but the Encoding property still records a
            // fixed default value.
            InitializeMembers(index, number, numberType, text, PhonebookEntryEncoding.ZteEncoded);
        }

        protected PhonebookEntryWriterBase(int index)
            : base(string.Format("AT+CPBW={0}", index)) 
        {
            Index = index;
        }

        private void InitializeMembers(int index, string number, PhonebookNumberType numberType, string text, PhonebookEntryEncoding encoding) 
        {
            Index = index;
            Number = number;
            NumberType = numberType;
            Text = text;
            Encoding = encoding;
        }
    }
}

/*
 * Sends AT+CPBS? and captures the quoted two-letter storage name, then optional used and total
 * counts.
 */
namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public class PhoneBookMemoryQueryCommand : RegexParsedCommand<PhoneBookMemoryQueryResponse>
    {
        public PhoneBookMemoryQueryCommand()
            : base(
                "AT+CPBS?",
                @"\r\n\+CPBS: (?<storage>""[A-Z]{2}"")(?:,(?<used>[0-9]+)){0,1}(?:,(?<total>[0-9]+)){0,1}\r\n")
        {

        }
    }
}

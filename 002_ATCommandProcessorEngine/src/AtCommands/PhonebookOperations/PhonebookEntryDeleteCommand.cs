/*
 * Deletes an entry by sending AT+CPBW with only the index, through the base index-only
 * constructor.
 */
namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public class PhonebookEntryDeleteCommand : PhonebookEntryWriterBase
    {
        public PhonebookEntryDeleteCommand(int index) : base(index)
        { }
    }
}

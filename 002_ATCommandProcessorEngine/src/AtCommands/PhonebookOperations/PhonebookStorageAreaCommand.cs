/*
 * Selects a phonebook storage area by sending AT+CPBS with the given name in quotes, typed to
 * CommonOkResponse; StorageArea keeps the name.
 */
namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public class PhonebookStorageAreaCommand : RegexParsedCommand<CommonOkResponse>
    {
        private const string CommandFormat = "AT+CPBS=\"{0}\"";
        public string StorageArea { get; private set; }

        public PhonebookStorageAreaCommand(string storageArea)
            : base(string.Format(CommandFormat, storageArea))
        {
            this.StorageArea = storageArea;
        }
    }
}

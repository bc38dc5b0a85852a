/*
 * Phonebook number types: 129 for non-international and 145 for international numbers.
 */
namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public enum PhonebookNumberType
    {
        None = 0,
        NonInternational = 129,
        InternationalCall = 145
    }
}

/*
 * Writes an entry with ^CPBW and always sends the encoding as a fifth parameter, giving
 * AT^CPBW=index,"number",type,"text",encoding.
 */
namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public class HuaweiPhonebookWriterCommand : PhonebookEntryWriterBase 
    {
        public HuaweiPhonebookWriterCommand(int index, string number, PhonebookNumberType numberType, string text, PhonebookEntryEncoding encoding)
            : base("^CPBW", index, number, numberType, text, encoding)
        {}
    }
}

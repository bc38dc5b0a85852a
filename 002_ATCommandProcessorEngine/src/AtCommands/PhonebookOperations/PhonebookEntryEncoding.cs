/***
  This enumeration specifies the available options for the encoding type used 
  in the at command AT+CSCS
  Specification belongs to GSM 07.07 standard
 */
namespace ATCommandProcessorEngine.AtCommands.PhonebookOperations
{
    public enum PhonebookEntryEncoding
    {
        NotAssigned = -1,
        Gsm07 = 0,
        Raw = 1,
        ZteEncoded = 2
    }
}

/***
 * AT+CMGF Specification
 * Sets the message format to 0 if sending messages as PDU and 1 if text
 */
namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public enum ShortMessageFormat
    {
        Unassigned = -1,
        Pdu = 0,
        Text = 1
    }
}

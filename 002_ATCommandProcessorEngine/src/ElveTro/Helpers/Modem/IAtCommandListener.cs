/*
 * Declares a one-method contract for receiving a command as a string.
 */
namespace ElveTro.Helpers.Modem
{
    public interface IAtCommandListener
    {
        void ReceivedCommand(string command);
    }
}

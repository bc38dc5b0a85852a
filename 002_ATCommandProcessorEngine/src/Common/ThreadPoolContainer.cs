using ATCommandProcessorEngine.Common;
using ElveTro.Helpers.Modem;

namespace ATCommandProcessorEngine.Common
{
    /// <summary>
    /// Thread container which is used for executing handlers in a seperate worker thread
    /// </summary>
    internal class ThreadPoolContainer
    {
        public ThreadPoolContainer(ModemResponseEventArgs response, IAtCommandListener[] commandListeners)
        {
            Response = response;
            CommandListeners = commandListeners;
        }

        public ModemResponseEventArgs Response { get; private set; }

        public IAtCommandListener[] CommandListeners { get; private set; }
    }
}

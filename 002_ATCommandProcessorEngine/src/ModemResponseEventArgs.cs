using System;

namespace ATCommandProcessorEngine
{
    /// <summary>
    /// Carries the text received from the modem
    /// </summary>
    public class ModemResponseEventArgs : EventArgs
    {
        public ModemResponseEventArgs(string modemResponse)
        {
            ModemResponse = modemResponse;
        }

        public string ModemResponse { get; private set; }
    }
}

using System;

namespace ATCommandProcessorEngine
{
    /// <summary>
    /// Carries a reply that no command recognised
    /// </summary>
    public class UnknownResponseEventArgs : EventArgs
    {
        public UnknownResponseEventArgs(string response)
        {
            Response = response;
        }

        public string Response { get; private set; }
    }
}

namespace ATCommandProcessorEngine.AtCommands
{
    /// <summary>
    /// Base of every parsed reply; an error reply carries the modem's text in ErrorString
    /// </summary>
    public class AtCommandResponse
    {
        #region Properties
        public bool IsOk { get; protected set; }

        public string ErrorString { get; protected set; }
        #endregion

        #region Constructors
        public AtCommandResponse()
        {
            IsOk = true;
        }

        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        public AtCommandResponse(string errorString)
        {
            IsOk = false;
            ErrorString = errorString;
        }
        #endregion

        /// <summary>
        /// The command that sets what this response holds
        /// </summary>
        public virtual string ToCommandRequest()
        {
            return string.Empty;
        }
    }
}

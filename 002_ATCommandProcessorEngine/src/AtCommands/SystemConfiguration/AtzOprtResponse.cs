namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class AtzOprtResponse : AtCommandResponse
    {
        #region Enums
        /// <summary>
        /// The operating modes of AT+ZOPRT
        /// </summary>
        public enum DevicePowerMode
        {
            Online = 5,
            Offline = 6
        }
        #endregion

        #region Constructors
        public AtzOprtResponse()
        {
        }

        /// <summary>
        /// Creates a response carrying the error message from the modem
        /// </summary>
        public AtzOprtResponse(string errorMessage)
            : base(errorMessage)
        {
        }
        #endregion
    }
}

namespace ATCommandProcessorEngine.AtCommands.PinOperations
{
    public class ChangePinResponse : AtCommandResponse
    {
        #region Constructors
        public ChangePinResponse()
        {

        }


        /// <summary>
        /// This constructor can only be used to assign success or error response
        /// </summary>
        /// <param name="errorString">zero or non-zero value to indicate the response status</param>
        public ChangePinResponse(string errorString)
            : base(errorString)
        {
        }
        #endregion
    }
}

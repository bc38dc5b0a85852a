/*
 * Response type with no fields of its own, for replies that carry no data.
 */
namespace ATCommandProcessorEngine.AtCommands
{
    public class EmptyCommandResponse : AtCommandResponse
    {
        #region Constructors
        public EmptyCommandResponse()
        {
            
        }
        #endregion
    }
}

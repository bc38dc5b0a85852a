/*
 * CommonOkResponse adds no data and serves commands whose only outcome is OK or an error.
 */
namespace ATCommandProcessorEngine.AtCommands 
{
    public class CommonOkResponse : AtCommandResponse 
    {
        public CommonOkResponse() 
        {}

        public CommonOkResponse(string errorMessage) : base(errorMessage) 
        {}
    }
}

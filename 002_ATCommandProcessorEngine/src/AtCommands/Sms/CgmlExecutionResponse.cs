/*
 * Response whose SmsItems list is bound, through RegexBindingAttribute, to the smsitems group
 * using the CgmlResponse parser type; the error constructor forwards its message.
 */
using System.Collections.Generic;
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public class CgmlExecutionResponse : AtCommandResponse
    {
        [RegexBinding(GroupName = "smsitems", ParserType = ParseTypes.CgmlResponse)]
        public List<SmsItem> SmsItems { get; set; }

        public CgmlExecutionResponse()
        {
            
        }

        public CgmlExecutionResponse(string errorMessage)
            :base(errorMessage)
        {
        }
    }
}

/*
 * Builds AT+ZOPRT= followed by the power mode's number and expects OK.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class AtzOprtSet : RegexParsedCommand<CommonOkResponse>
    {
        public AtzOprtSet(AtzOprtResponse.DevicePowerMode powerMode)
            : base("AT+ZOPRT=" + (int)powerMode)
        {
        }
    }
}

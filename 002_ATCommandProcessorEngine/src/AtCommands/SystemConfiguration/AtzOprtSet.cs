/*
 * Builds AT+ZOPRT= followed by the power mode's enum name, as produced by string concatenation,
 * and expects OK.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class AtzOprtSet : RegexParsedCommand<CommonOkResponse>
    {
        public AtzOprtSet(AtzOprtResponse.DevicePowerMode powerMode)
            : base("AT+ZOPRT=" + powerMode)
        {
        }
    }
}

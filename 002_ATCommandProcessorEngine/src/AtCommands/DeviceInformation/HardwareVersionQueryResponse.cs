/*
 * Result of a hardware version query: the hwver regex group is copied as a string into
 * HardwareVersion, while the string constructor carries an error message instead.
 */
using System;
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.DeviceInformation
{
    public sealed class HardwareVersionQueryResponse : AtCommandResponse
    {
        [RegexBinding(GroupName = "hwver", ParserType = ParseTypes.String)]
        public string HardwareVersion { get; set; }

        public HardwareVersionQueryResponse(string errorMessage)
            : base(errorMessage)
        {}

        public HardwareVersionQueryResponse()
        { }
    }
}

/*
 * Sends AT^HWVER and captures the text after ^HWVER: up to the carriage return as hwver.
 */
namespace ATCommandProcessorEngine.AtCommands.DeviceInformation
{
    public class HardwareVersionQueryCommand : RegexParsedCommand<HardwareVersionQueryResponse>
    {
        public HardwareVersionQueryCommand()
            : base("AT^HWVER", @"\^HWVER:(?<hwver>[^\r]*)\r\n")
        {
        }
    }
}

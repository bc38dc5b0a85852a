using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.SimInformation
{
    /// <summary>
    /// This type implements the AT^ICCID? command
    /// </summary>
    public class E182EIccidQueryCommand : RegexParsedCommand<E182EIccidQueryResponse>
    {
        private const string RegularExpression = "^\\r\\n\\^ICCID:\\s?\"?(?<iccid>\\w{20})\"?\\r\\n\\r\\nOK\\r\\n$"; 
        private const string CommandFormat = "AT^ICCID?"; 

        /// <summary>
        /// Default c'tor.
        /// </summary>
        public E182EIccidQueryCommand()
            : base(CommandFormat, RegularExpression)
        {
        }
    }
    /// <summary>
    /// This type implements the IccidQueryCommand command
    /// </summary>
    public class IccidQueryCommand : RegexParsedCommand<IccidQueryResponse>
    {
        private const string RegularExpression = "^\\r\\n\\+CRSM:\\s?144,0,\"?(?<iccid>\\w{20})\"?\\r\\n\\r\\nOK\\r\\n$"; 
        private const string CommandFormat = "AT+CRSM=176,12258,0,0,10"; 

        /// <summary>
        /// Default c'tor.
        /// </summary>
        public IccidQueryCommand()
            : base(CommandFormat, RegularExpression)
        {
        }
    }
}

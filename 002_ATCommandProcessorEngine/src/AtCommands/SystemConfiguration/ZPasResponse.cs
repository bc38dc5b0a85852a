/*
 * Reply holder whose two text fields come from the "network" and "srv_domain" regex groups through
 * RegexBinding attributes.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class ZPasResponse : AtCommandResponse
    {
        public ZPasResponse()
        { }

        public ZPasResponse(string errorString)
            : base(errorString)
        { }

        /// <summary>
        /// The GroupName here must match the group name used in the parsing regex.
        /// </summary>
        [RegexBinding(ParserType = ParseTypes.StringWithoutQuotes, GroupName = "network")]
        public string NetworkType { get; set; }

        [RegexBinding(ParserType = ParseTypes.StringWithoutQuotes, GroupName = "srv_domain")]
        public string ServerDomain { get; set; }
    }
}

/*
 * Holds the ^SYSCFG settings (network mode, acquisition order, band, roaming and service domain),
 * which are filled from named regex groups. ToCommandRequest turns them back into a set command.
 * Each enum has a NoChange member, which is written out as its number like any other value.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class AtSysCfgResponse : AtCommandResponse
    {
        #region Enums
        /// <summary>
        /// Member values are not contiguous: 0, 2, 13, 14 and 16.
        /// </summary>
        public enum NetworkMode
        {
            None = 0,
            AutomaticSearch = 2,
            GsmOnly = 13,
            WcdmaOnly = 14,
            NoChange = 16
        }

        public enum AccessSequenceOrder
        {
            AutomaticSearch = 0,
            GsmWcdma = 1,
            WcdmaGsm = 2,
            NoChange = 3
        }

        public enum RoamingSupport
        {
            NotSupported = 0,
            RoamingSupported = 1,
            NoChange = 2
        }

        public enum DomainSettings
        {
            CsOnly = 0,
            PsOnly = 1,
            CsPs = 2,
            Any = 3,
            NoChange = 4
        }

        #endregion
        #region Properties
        [RegexBinding(GroupName = "mode")]
        public NetworkMode Mode { get; set; }

        [RegexBinding(GroupName = "acqorder")]
        public AccessSequenceOrder SequenceOrder { get; set; }

        /// <summary>
        /// Kept as the raw string, so it is written back exactly as it was read.
        /// </summary>
        [RegexBinding(GroupName = "band", ParserType = ParseTypes.String)]
        public string Band { get; set; }

        [RegexBinding(GroupName = "roam")]
        public RoamingSupport Roam { get; set; }

        [RegexBinding(GroupName = "srv_domain")]
        public DomainSettings DomainSetting { get; set; }
        #endregion



        #region Default Constructor
        public AtSysCfgResponse()
        {   
        }
        #endregion

        #region Constructor With Parameter
        public AtSysCfgResponse(string errorString)
            :base(errorString)
        {            
        }
        #endregion
        
        #region Overrides
        /// <summary>
        /// Writes the enums as integers and Band as it stands; Mode GsmOnly, order GsmWcdma, band
        /// X, RoamingSupported and CsPs give AT^SYSCFG=13,1,X,1,2.
        /// </summary>
        public override string ToCommandRequest()
        {
            return string.Format("AT^SYSCFG={0},{1},{2},{3},{4}", (int)Mode, (int)SequenceOrder, Band, (int)Roam,
                                 (int)DomainSetting);
        }
        #endregion

    }
}

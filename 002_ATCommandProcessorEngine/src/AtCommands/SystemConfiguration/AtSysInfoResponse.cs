/*
 * Defines the typed result of a system-information query. Five enums give names to the numeric
 * codes the modem reports. Properties with RegexBinding attributes name the regex groups whose
 * values they receive. AtSysInfoResponseEx and the AtSysInfoEx command build on this type. The
 * error-string constructor is for failed replies, and the parameterless one is for successful
 * parses.
 */
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    public class AtSysInfoResponse : AtCommandResponse
    {
        /// <summary>
        /// The codes are not contiguous: 0 to 4 are ordinary states, while 240 and 255 sit apart,
        /// so a range check on 0–4 alone would reject valid values.
        /// </summary>
        public enum SimState : int
        {
            InvalidSimCardOrPinCodeLock = 0,
            ValidSim = 1,
            SimInvalidInCs = 2,
            SimInvalidInPs = 3,
            SimInvalidInCsPs = 4,
            RomSim = 240,
            NonSimCard = 255
        }

        public enum SrvStatus : int
        {
            NoService = 0,
            RestrictedService = 1,
            ValidService = 2,
            RestrictedRegionalService = 3,
            PowerSavingAndDeepSleepState = 4
        }

        public enum SystemMode : int
        {
            NoService = 0,
            Amps = 1,
            Cdma = 2,
            Gsmgprs = 3,
            Hdr = 4,
            Wcdma = 5,
            Gps = 6
        }

        public enum SystemServiceDomain : int
        {
            NoService = 0,
            OnlyCs = 1,
            OnlyPs = 2,
            CsPs = 3,
            Searching = 4
        }

        public enum SystemSubMode : int
        {
            // ReSharper disable once InconsistentNaming
            NoService = 0,
            Gsm = 1,
            Gprs = 2,
            Edge = 3,
            Wcdma = 4,
            Hspda = 5,
            Hsupa = 6,
            Hspdahsupda = 7
        }

        public AtSysInfoResponse(string errorString) : base(errorString)
        {
        }

        public AtSysInfoResponse()
        {
        }

        [RegexBinding(GroupName = "srv_status")]
        public SrvStatus ModemStatus { get; set; }

        [RegexBinding(GroupName = "srv_domain")]
        public SystemServiceDomain SystemService { get; set; }

        [RegexBinding(GroupName = "roam_status")]
        public bool IsRoaming { get; set; }

        [RegexBinding(GroupName = "sys_mode")]
        public SystemMode Mode { get; set; }

        [RegexBinding(GroupName = "sys_submode")]
        public SystemSubMode SubMode { get; set; }

        [RegexBinding(GroupName = "sim_state")]
        public SimState SimStatus { get; set; }
    }
}

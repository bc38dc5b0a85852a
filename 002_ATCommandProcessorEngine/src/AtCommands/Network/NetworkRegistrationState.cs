/*
 * Two enums for network registration: how registration changes are reported unsolicited, and the
 * registration state itself.
 */
namespace ATCommandProcessorEngine.AtCommands.Network
{
    /// <summary>
    /// Network Registration reporting mode
    /// </summary>
    public enum NetworkRegistrationReportingMode
    {
        /// <summary>
        /// Values 0 to 2 pick the report level; 2 also adds location information.
        /// </summary>
        DisableNetworkRegistrationUnsolicited = 0,
        EnableNetworkRegistrationUnsolicited = 1,
        EnableNetworkRegistrationAndLocationInformationUnsolicited = 2
    }

    public enum NetworkRegistrationState
    {
        /// <summary>
        /// Unassigned is -1 so it cannot be confused with state 0.
        /// </summary>
        Unassigned = -1,
        NotRegisteredMsNotSearchingForNewOperators = 0,
        LocalNetworkIsRegistered = 1,
        NotRegisteredMsSerachingForNewOperators = 2,
        RegistrationRejected = 3,
        UnknownReasons = 4,
        RoamingNetworkIsRegistered = 5
    }
}

/*
 * Holds the selection mode, operator format, operator name, operator status and access type from a
 * registration status reply. The parameterless constructor sets every enum to Unassigned and
 * Operator to an empty string. The error constructor passes its message to the base and sets none
 * of these, so Operator stays null.
 */
namespace ATCommandProcessorEngine.AtCommands.OperatorOperations
{
    public class NetworkRegistrationStatusResponse : AtCommandResponse
    {
        public NetworkSelectionMode Mode { get; set; }
        public OperatorIdentifierFormat Format { get; set; }
        public string Operator { get; set; }
        public OperatorStatusType OperatorStatus { get; set; }
        public NetworkAccessType NetworkAccess { get; set; }

        public NetworkRegistrationStatusResponse()
        {
            Mode = NetworkSelectionMode.Unassigned;
            Format = OperatorIdentifierFormat.Unassigned;
            Operator = string.Empty;
            OperatorStatus = OperatorStatusType.Unassigned;
            NetworkAccess = NetworkAccessType.Unassigned;
        }

        public NetworkRegistrationStatusResponse(string errorMessage)
            : base(errorMessage)
        {
        }
    }
}

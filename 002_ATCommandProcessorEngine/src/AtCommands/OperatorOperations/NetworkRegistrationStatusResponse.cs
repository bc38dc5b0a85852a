namespace ATCommandProcessorEngine.AtCommands.OperatorOperations
{
    public class NetworkRegistrationStatusResponse : AtCommandResponse
    {
        public NetworkSelectionMode Mode { get; set; }
        public OperatorIdentifierFormat Format { get; set; }
        public string Operator { get; set; }
        public OperatorStatusType OperatorStatus { get; set; }

        public NetworkRegistrationStatusResponse()
        {
            Mode = NetworkSelectionMode.Unassigned;
            Format = OperatorIdentifierFormat.Unassigned;
            Operator = string.Empty;
            OperatorStatus = OperatorStatusType.Unassigned;
        }

        public NetworkRegistrationStatusResponse(string errorMessage)
            : base(errorMessage)
        {
        }
    }
}

namespace ATCommandProcessorEngine.AtCommands.PinOperations
{
    /// <summary>
    /// Holds the state value of the SIM Card
    /// </summary>
    public enum SimStatusType
    {
        Unassigned = -1,
        Ready = 0,
        PinRequired = 1,
        PukRequired = 2,
        Pin2Required = 3,
        Puk2Required = 4,
        Busy = 5,
        Failure = 6,
        IncorrectPassword = 7,
    }
}

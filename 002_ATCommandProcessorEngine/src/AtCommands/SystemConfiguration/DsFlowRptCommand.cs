namespace ATCommandProcessorEngine.AtCommands.SystemConfiguration
{
    /// <summary>
    /// This command is used for disabling data flow report.
    /// </summary>
    public class DsFlowRptCommand : AtOkCommand
    {
        /// <summary>
        ///  This command is used for disabling data flow report.
        /// </summary>
        public DsFlowRptCommand()
            : base("AT^DSFLOWRPT=0")
        { }
    }
}

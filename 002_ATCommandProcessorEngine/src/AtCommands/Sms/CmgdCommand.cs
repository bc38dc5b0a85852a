/*
 * Builds an AT+CMGD delete command, either for one message index or for a bulk delete flag, and
 * checks the reply against the common OK pattern.
 */
namespace ATCommandProcessorEngine.AtCommands.Sms
{
    /// <summary>
    /// Command object class definition for CMGD (Delete single message) at command
    /// </summary>
    public class CmgdCommand : RegexParsedCommand<CommonOkResponse>
    {
        private const string CommandFormat = "AT+CMGD={0}";
        private const string CommandFormatWithFlag = "AT+CMGD={0},{1}";

        public CmgdCommand(int messageIndexToBeDeleted) 
												: base(string.Format(CommandFormat, messageIndexToBeDeleted))
        {
            // Both constructors expect the same common OK reply.
            PossibleResponseRegularExpression = CommonOkResponseRegex;
						MessageIndexToBeDeleted = messageIndexToBeDeleted;
						DeleteFlag = DeleteSmsFlag.Unassigned;
        }

				/// <summary>
				/// The index is always sent as 0 here, so DeleteAllMessages gives AT+CMGD=0,4.
				/// </summary>
				public CmgdCommand(DeleteSmsFlag deleteFlag)
					: base(string.Format(CommandFormatWithFlag, 0, (int) deleteFlag))
				{
					PossibleResponseRegularExpression = CommonOkResponseRegex;
					MessageIndexToBeDeleted = 0;
					DeleteFlag = deleteFlag;
				}

        public int MessageIndexToBeDeleted { get; private set; }

    	public DeleteSmsFlag DeleteFlag { get; set; }
    }
}

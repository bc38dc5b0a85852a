/***
 * AT+CNMI Command Parameters
 */ 

namespace ATCommandProcessorEngine.AtCommands.Sms
{
    /// <summary>
    /// Notification modes 0 to 2, with -1 meaning Unassigned.
    /// </summary>
    public enum SmsNotificationMode
    {
        Unassigned = -1,
        SendMessageIndexOnly = 0,
        SendMessageDirectly = 1,
        ReportNotificationAndState = 2
    }
}

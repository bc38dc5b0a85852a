/*
 * SIM card states, with -1 meaning Unassigned.
 */
namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public enum SimStateType
    {
        Unassigned = -1,
        InvalidUsimOrPinCodeLocked = 0,
        ValidUsimCardState = 1,
        USimInvalidInCaseOfCs = 2,
        USimInvalidInCaseOfPs = 3,
        USimInvalidInCaseOfCsPs = 4,
        /// <summary>
        /// 255, not 5, marks a card that is not present.
        /// </summary>
        USimCardIsNotExistent = 255
    }
}

/*
 * Notification carrying the SIM state decoded by SimStResponseParser, set once in the constructor.
 */
namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public class SimStResponse : NotificationObject
    {
        public SimStateType SimState { get; private set; }

        public SimStResponse(SimStateType simState)
        {
            SimState = simState;
        }
    }
}

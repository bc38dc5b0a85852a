/*
 * Signal strength levels from 0 for none up to 5.
 */
namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public enum SignalLevel
    {
        NoSignal = 0,
        VeryPoor = 1,
        Poor = 2,
        Fair = 3,
        Good = 4,
        VeryGood = 5
    }
}

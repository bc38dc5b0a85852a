/*
 * Service states 0 to 4, with -1 meaning Unassigned.
 */
namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public enum ServerStateType
    {
        Unassigned = -1,
        NoService = 0,
        RestrictedService = 1,
        ValidService = 2,
        RestrictedRegionalService = 3,
        PowerSavingAndDeepSleepState = 4
    }
}

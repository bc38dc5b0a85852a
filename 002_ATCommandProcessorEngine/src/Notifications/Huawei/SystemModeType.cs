/*
 * System modes 0 to 6, with -1 meaning Unassigned.
 */
namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public enum SystemModeType
    {
        Unassigned = -1,
        NoService = 0,
        Amps = 1,
        Cdma = 2,
        GsmGprs = 3,
        Hdr = 4,
        Wcdma = 5,
        Gps = 6
    }
}

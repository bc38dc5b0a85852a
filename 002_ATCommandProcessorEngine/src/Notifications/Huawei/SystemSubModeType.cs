/*
 * System sub-modes 0 to 7, with -1 meaning Unassigned.
 */
namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public enum SystemSubModeType
    {
        Unassigned = -1,
        NoService = 0,
        Gsm = 1,
        Gprs = 2,
        Edge = 3,
        Wcdma = 4,
        Hsdpa = 5,
        Hsupa = 6,
        HsdpaHsupa = 7,
    }
}

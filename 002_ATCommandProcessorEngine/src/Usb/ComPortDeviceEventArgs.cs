/*
 * Enums for port attach and detach events and for the two modem kinds, plus the change handler
 * signature.
 */
namespace ATCommandProcessorEngine.Usb
{
    public enum ComPortEventType
    {
        Attached,
        Detached
    }

    public enum ModemType
    {
        HUAWEI,
        ZTE
    }

    public delegate void ComPortDeviceChanged(object sender,ComPortDeviceChangedEventArgs e);
}

/*
 * Event data naming a serial port, whether it was attached or detached, and its modem type, all
 * set once in the constructor and read-only outside it.
 */
using System;

namespace ATCommandProcessorEngine.Usb
{
    /// <summary>
    /// Tells which modem's port was attached or detached
    /// </summary>
    public class ComPortDeviceChangedEventArgs : EventArgs
    {
        public ComPortDeviceChangedEventArgs(string portName, ComPortEventType eventType, ModemType modem)
        {
            PortName = portName;
            EventType = eventType;
            Modem = modem;
        }

        public string PortName { get; private set; }

        public ComPortEventType EventType { get; private set; }

        public ModemType Modem { get; private set; }
    }
}

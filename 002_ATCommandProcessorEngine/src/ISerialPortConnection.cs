using System;
using ATCommandProcessorEngine.AtCommands;

namespace ATCommandProcessorEngine
{
    public interface ISerialPortConnection
    {
        /// <summary>
        /// Whether the serial port is in use or not
        /// </summary>
        bool IsOpen { get; }

        void Close();

        void Open();

        /// <summary>
        /// Reads the command from serial port
        /// </summary>
        string ReadCommand();

        /// <summary>
        /// Reads the command from serial port specifying a timeout value
        /// </summary>
        string ReadCommand(int timeout);

        /// <summary>
        /// Event fires anytime a notification is received from the modem
        /// </summary>
        event EventHandler<NotificationEventArgs> NotificationArrived;

        /// <summary>
        /// Event fires anytime a non-notification message is received from the modem
        /// </summary>
        event EventHandler<ModemResponseEventArgs> ModemResponseArrived;

        /// <summary>
        /// Sends a command to the serial port
        /// </summary>
        /// <param name="atCommandToExecute">The at command object containing information about to be sent command</param>
        void WriteCommand(AtCommand atCommandToExecute);
    }
}

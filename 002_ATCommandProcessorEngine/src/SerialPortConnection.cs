/*
 * Wraps a SerialPort to send AT commands to a modem and return its replies. WriteCommand resets a
 * shared ManualResetEvent and writes the command. The port's DataReceived handler drains all
 * waiting bytes into one string, lets each notification parser strip and raise unsolicited
 * notifications, raises ModemResponseArrived, and then signals the event. ReadCommand waits on
 * that event and returns the last received text or "TIMEOUT". The received text and the current
 * command are fields shared by the writing thread and the port's event thread, with reads
 * serialized by a lock. Open and Close also reach into the port's non-public stream through
 * reflection to suppress its finalizer and close its handle.
 */
using System;
using System.IO;
using System.Text;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ATCommandProcessorEngine.AtCommands;
using ATCommandProcessorEngine.Notifications;
using ATCommandProcessorEngine.Notifications.Huawei;
using ATCommandProcessorEngine.Notifications.SmsNotifications;
using ATCommandProcessorEngine.Notifications.Zte;

namespace ATCommandProcessorEngine
{
    /// <summary>
    /// Default Implementation of ISerialPortConnection
    /// </summary>
    public sealed class SerialPortConnection : ISerialPortConnection, IDisposable
    {
        #region Fields
        /// <summary>
        /// Returned by ReadCommand when the wait elapses; callers compare against this string to
        /// tell a timeout from a reply.
        /// </summary>
        private const string TimeoutExceeded = "TIMEOUT";

        private SerialPort modemPort = null;
        /// <summary>
        /// Reset by WriteCommand and set when data arrives, on a read error, on write failure, on
        /// Close and on Dispose; ReadCommand blocks on it.
        /// </summary>
        private ManualResetEvent commandProcessWaitHandle;
        /// <summary>
        /// Text of the latest DataReceived pass, passed by reference to the notification parsers,
        /// so it holds only what they left; each pass overwrites it.
        /// </summary>
        private string receivedCommand;
        private readonly List<NotificationParser> notificationParsers;
        /// <summary>
        /// Assigned only after a successful write and read on the event thread for its SleepTime;
        /// it keeps its value until the next write.
        /// </summary>
        private AtCommand currentAtCommand;
        #endregion

//______________________________________________________________________________________________________________________________________________________________________
        #region Private Methods
        /// <summary>
        /// Security precaution for disposables and handles
        /// </summary>
        private void CloseInternalHandle()
        {
            // Looks up the port's non-public internalSerialStream field and its _handle field and
            // closes that SafeHandle; if either field is not found, nothing is done.
            try
            {
                if (modemPort != null)
                {
                    FieldInfo internalStreamField = modemPort.GetType().GetField("internalSerialStream", BindingFlags.Instance | BindingFlags.NonPublic);

                    if (internalStreamField != null)
                    {
                        object serialPortValue = internalStreamField.GetValue(modemPort);

                        if (serialPortValue != null)
                        {
                            FieldInfo handleField = serialPortValue.GetType().GetField("_handle", BindingFlags.Instance | BindingFlags.NonPublic);

                            if (handleField != null)
                            {
                                SafeHandle currentHandle = (SafeHandle)handleField.GetValue(serialPortValue);

                                // Skips a handle that is already closed or invalid, so running
                                // this after modemPort.Close has released it does nothing.
                                if (!currentHandle.IsClosed && !currentHandle.IsInvalid)
                                {
                                    currentHandle.Close();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A failed lookup or cast is logged and swallowed so Close can still drop the port
                // reference.
                LoggerContext.Instance.LogException(@"Exception During Handle Close", exception);
            }
        }

        /// <summary>
        /// Unsubscribes first so no new read pass starts during teardown, then wakes any waiter,
        /// closes the port and its handle, and drops the reference. A second call finds modemPort
        /// null and ends in the logged outer catch.
        /// </summary>
        public void Close()
        {
            try
            {
                modemPort.DataReceived -= ModemPortDataReceived;

                // Release the waiting wait handle if it waits for command response it will throw exception
                try
                {
                    // A waiter released this way gets whatever receivedCommand last held, not
                    // TIMEOUT.
                    commandProcessWaitHandle.Set();
                }
                catch (Exception exception)
                {
                    // Set throws if the event was already closed; that is logged and closing
                    // continues.
                    LoggerContext.Instance.LogException("Exception During Serial Port Closing", exception);
                }

                // Close the serial port to be sure about everything is closed
                modemPort.Close();

                // Close internal handle do security precaution
                CloseInternalHandle();

                // Set the refence to null
                modemPort = null;
            }
            catch (Exception ex)
            {
                LoggerContext.Instance.LogException("Exception occurred during port closing", ex);
            }
        }

        /// <summary>
        /// Opens only a closed port, then suppresses the internal stream's finalizer; after Close,
        /// modemPort is null, so this throws.
        /// </summary>
        public void Open()
        {
            if (!modemPort.IsOpen)
            {
                modemPort.Open();
                SupressFinalizeOnInternalStream();
            }
        }

        /// <summary>
        /// Supress the Garbage Collection on Finalize for internal port in order to allow fluent flow on Close (Unmanaged Calling)
        /// </summary>
        private void SupressFinalizeOnInternalStream()
        {
            FieldInfo internalStreamField = modemPort.GetType().GetField("internalSerialStream", BindingFlags.Instance | BindingFlags.NonPublic);

            if (internalStreamField != null)
            {
                object serialPortValue = internalStreamField.GetValue(modemPort);
                if (serialPortValue != null)
                {
                    // After this the GC no longer runs the internal stream object's own finalizer.
                    GC.SuppressFinalize(serialPortValue);
                }
            }
        }

        /// <summary>
        /// Appends CRLF and encodes as ASCII. With a null command or a closed port nothing is
        /// written and the event keeps its state, so a following ReadCommand may return the
        /// previous reply.
        /// </summary>
        public void WriteCommand(AtCommand atCommandToExecute)
        {
            if (atCommandToExecute != null)
            {
                byte[] toWriteData = Encoding.ASCII.GetBytes(atCommandToExecute.AtCommandToExecute + "\r\n");
                if (modemPort != null && modemPort.IsOpen)
                {
                    try
                    {
                        // Reset happens before the write so a reply arriving as soon as the bytes
                        // go out cannot be wiped by a later reset.
                        commandProcessWaitHandle.Reset();
                        modemPort.Write(toWriteData, 0, toWriteData.Length);
                        // Recorded only after the write, so data arriving during the write is read
                        // with the previous command's SleepTime.
                        currentAtCommand = atCommandToExecute;
                    }
                    catch
                    {
                        // Releases any waiting reader, then rethrows the write error to the
                        // caller.
                        commandProcessWaitHandle.Set(); // Incase if a exception is thrown unblock the sender process to prevent freezing or dissower
                        throw;
                    }
                }
            }
        }

        public string ReadCommand()
        {
            // A timeout of -1 waits without limit for the next signal.
            return ReadCommand(-1);
        }

        /// <summary>
        /// Serializes DataReceived callbacks so two passes never drain the port at the same time.
        /// </summary>
        private readonly object modemReadLock = new object();
        /// <summary>
        /// The parsers are copied into a list and run in the order given for every received chunk;
        /// the event starts unsignaled, so ReadCommand blocks until data or a timeout.
        /// </summary>
        internal SerialPortConnection(SerialPort modemPort, params NotificationParser[] currentParsers)
        {
            if (modemPort == null)
            {
                throw new ArgumentNullException("modemPort");
            }


            notificationParsers = new List<NotificationParser>(currentParsers);
            commandProcessWaitHandle = new ManualResetEvent(false);
            this.modemPort = modemPort;
            this.modemPort.DataReceived += ModemPortDataReceived;
        }

        private void ModemPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            lock (modemReadLock)
                ReadModemData();
        }

        private void ReadModemData()
        {
            try
            {
                // Reading BytesToRead here happens before the port check, so on a closed or null
                // port it throws into the catch below, which sets the event.
                using (MemoryStream bufferStream = new MemoryStream(modemPort.BytesToRead))
                {
                    if (!CheckModemPort())
                    {
                        return;
                    }

                    int bufferLength;
                    // Reads while bytes are waiting and sleeps for the current command's SleepTime
                    // after each read, so a reply that arrives in several bursts is gathered into
                    // one string; with the phonebook commands' 1000 ms, each burst adds a second
                    // before the next check.
                    while ((bufferLength = modemPort.BytesToRead) > 0)
                    {
                        byte[] readBuffer = new byte[bufferLength];

                        if (!CheckModemPort())
                        {
                            return; // Prevent to null Ref during exiting while loop on disposing
                        }

                        // Read From serial port 
                        int byteReadLength = modemPort.Read(readBuffer, 0, bufferLength);
                        bufferStream.Write(readBuffer, 0, byteReadLength);

                        AtCommand currentCommand = currentAtCommand;
                        if (currentCommand != null && currentCommand.SleepTime > 0)
                        {
                            Thread.Sleep(currentCommand.SleepTime);
                        }
                    }

                    // Encoding.ASCII turns any byte above 127 into '?'.
                    receivedCommand = bufferStream.Length > 0 ? Encoding.ASCII.GetString(bufferStream.ToArray()) : string.Empty;

                    // Order matters: the notification parsers strip their text from
                    // receivedCommand before the response event sees it, and the waiter is
                    // released last.
                    if (!string.IsNullOrEmpty(receivedCommand))
                    {
                        ParseNotifications();
                        OnModemResponseArrived(receivedCommand);
                        // Text that is only whitespace, such as a bare CRLF or what is left after
                        // the parsers, is still raised as a response but does not release
                        // ReadCommand.
                        if (!receivedCommand.Trim().Equals(string.Empty))
                        {
                            commandProcessWaitHandle.Set();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerContext.Instance.LogException("Exception during message receiving", ex);
                // Any read error, including the port closing mid-loop, releases the waiter, which
                // then gets whatever receivedCommand holds.
                commandProcessWaitHandle.Set(); // Release the waiting threads
            }
        }

        private bool CheckModemPort()
        {
            return modemPort != null && modemPort.IsOpen;
        }

        /// <summary>
        /// Each parser gets receivedCommand by reference in turn, so a later parser sees the text
        /// left by earlier ones. All notifications are collected first and raised afterwards, each
        /// in its own try, so one failing handler does not stop the rest.
        /// </summary>
        private void ParseNotifications()
        {
            List<NotificationObject> notificationResponses = new List<NotificationObject>();

            notificationParsers.ForEach(currentParser =>
            {
                List<NotificationObject> objects = currentParser.ParseNotificationObjects(ref receivedCommand);
                if (objects != null)
                {
                    notificationResponses.AddRange(objects);
                }
            });

            if (notificationResponses.Count > 0)
            {
                {
                    foreach (NotificationObject notificationObject in notificationResponses)
                    {
                        try
                        {
                            OnNotificationArrived(notificationObject);
                        }
                        catch (Exception ex)
                        {
                            LoggerContext.Instance.LogException("Exception during Notification Processing", ex);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Closes the serial port connection and releases internal resource
        /// </summary>
        public void Dispose()
        {
            // Close nulls modemPort when it completes, so the port is disposed here only if Close
            // failed before that point.
            Close();

            if (modemPort != null)
            {
                modemPort.Dispose();
                modemPort = null;
            }

            if (commandProcessWaitHandle != null)
            {
                // Set before closing so a thread blocked in ReadCommand wakes up; after this,
                // ReadCommand throws because the event is null.
                commandProcessWaitHandle.Set();
                commandProcessWaitHandle.Close();
                commandProcessWaitHandle = null;
            }
        }

        /// <summary>
        /// Runs SerialPortFixer on the port name, then builds a port at 921600 baud, 8 data bits,
        /// no parity and one stop bit, with Huawei, ZTE and SMS notification parsers in that order;
        /// the port is not opened here, so Open must follow.
        /// </summary>
        public static SerialPortConnection CreateConnection(string comPort)
        {
            SerialPortFixer.Execute(comPort);
            var serialPort = new System.IO.Ports.SerialPort(comPort, 921600, Parity.None, 8, StopBits.One);
            return new SerialPortConnection(serialPort, new HuaweiNotificationParser(), new ZteNotificationParser(), new SmsNotificationParser());
        }

        /// <summary>
        /// The event is manual-reset and only WriteCommand resets it, so once it is set, every
        /// later call returns at once with the same text until the next write.
        /// </summary>
        public string ReadCommand(int timeout)
        {
            if (commandProcessWaitHandle.WaitOne(timeout, false))
            {
                return receivedCommand;
            }

            return TimeoutExceeded;
        }

//______________________________________________________________________________________________________________________________________________________________________
        #region Events

        public event EventHandler<NotificationEventArgs> NotificationArrived;

        public event EventHandler<ModemResponseEventArgs> ModemResponseArrived;
        #endregion

//______________________________________________________________________________________________________________________________________________________________________
        #region Event Invokers
        private void OnNotificationArrived(NotificationObject currentObject)
        {
            // A null notification throws, which ParseNotifications catches and logs.
            if (currentObject == null)
                throw new ArgumentNullException("currentObject");

            // Copies the delegate so an unsubscribe on another thread between the check and the
            // call cannot leave it null.
            var handler = NotificationArrived;
            if (handler != null)
                handler(this, new NotificationEventArgs(currentObject));
        }

        private void OnModemResponseArrived(string modemResponse)
        {
            var handler = ModemResponseArrived;
            if (handler != null)
                handler(this, new ModemResponseEventArgs(modemResponse));
        }
        #endregion

        public bool IsOpen
        {
            // False after Close, because the reference is dropped.
            get { return modemPort != null && modemPort.IsOpen; }
        }
    }
}

/*
 * Clears the abort-on-error bit of a serial port by opening the port directly through the Win32
 * file API, reading its device control block and writing it back with only that bit changed.
 * Execute returns at once on systems other than Windows. Otherwise it checks the handle and file
 * type, clears any pending communication error, then gets and sets the comm state. Every failure
 * goes through ThrowLastError, which turns the last Win32 error into an IOException. The using
 * block closes the handle on every path. The port is opened with share mode 0, so on Windows this
 * fails while another handle holds the port and must run before the port is opened for use.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace ATCommandProcessorEngine
{
    /// <summary>
    /// Clears the abort-on-error flag of a Windows serial port, which otherwise stops every read
    /// and write after a line error until the error is cleared. Other systems have no such flag.
    /// </summary>
    public sealed class SerialPortFixer
    {
        #region Constants
        private const int GenericRead = unchecked((int)0x80000000);
        private const int GenericWrite = 0x40000000;
        private const int OpenExisting = 3;
        private const int FileFlagOverlapped = 0x40000000;
        private const int FileTypeChar = 0x0002;
        private const int FormatMessageFromSystem = 0x00001000;
        private const int FormatMessageIgnoreInserts = 0x00000200;
        /// <summary>
        /// Bit 14 of the DCB bitfield word is fAbortOnError in the Win32 DCB layout. Bits 0 to 13
        /// hold other flags, such as binary mode, parity checking and flow control, and this code
        /// leaves them unchanged.
        /// </summary>
        private const uint AbortOnErrorFlag = 1u << 14;
        #endregion

        #region Structures
        /// <summary>
        /// The field order and sizes follow the Win32 DCB with sequential layout, so GetCommState
        /// and SetCommState can fill and read it in place. Reordering or resizing a field would
        /// shift every later field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Dcb
        {
            public uint DcbLength;
            public uint BaudRate;
            public uint Flags;
            public ushort Reserved;
            public ushort XonLim;
            public ushort XoffLim;
            public byte ByteSize;
            public byte Parity;
            public byte StopBits;
            public byte XonChar;
            public byte XoffChar;
            public byte ErrorChar;
            public byte EofChar;
            public byte EvtChar;
            public ushort Reserved1;
        }

        /// <summary>
        /// This mirrors the Win32 COMSTAT, with its bitfield packed into Flags. Here it only
        /// receives the output of ClearCommError and is never read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Comstat
        {
            public uint Flags;
            public uint InQueue;
            public uint OutQueue;
        }
        #endregion

        public static void Execute(string portName)
        {
            if (!OperatingSystem.IsWindows())
            {
                return;
            }

            // The \\.\ device-namespace prefix lets names past COM9, such as COM10, open as well
            // as short ones.
            using (SafeFileHandle handle = NativeMethods.CreateFile(@"\\.\" + portName, GenericRead | GenericWrite, 0, IntPtr.Zero, OpenExisting, FileFlagOverlapped, IntPtr.Zero))
            {
                if (handle.IsInvalid)
                {
                    ThrowLastError();
                }

                // A name that opens a disk file or pipe is rejected here, before any comm call is
                // made on it.
                if (NativeMethods.GetFileType(handle) != FileTypeChar)
                {
                    throw new ArgumentException("Not a serial port: " + portName, "portName");
                }

                int errors = 0;
                var comstat = new Comstat();
                var dcb = new Dcb();
                // ClearCommError runs first, so an error already latched on the port does not
                // block the state change. Because of the short-circuit, GetCommState is not called
                // when the clear fails.
                if (!NativeMethods.ClearCommError(handle, ref errors, ref comstat) || !NativeMethods.GetCommState(handle, ref dcb))
                {
                    ThrowLastError();
                }

                // Only the abort bit is cleared. Baud rate, framing and every other flag are
                // written back exactly as they were read.
                dcb.Flags &= ~AbortOnErrorFlag;
                if (!NativeMethods.SetCommState(handle, ref dcb))
                {
                    ThrowLastError();
                }
            }
        }

        private static void ThrowLastError()
        {
            // The error code is read before any further native call, which could overwrite it.
            int errorCode = Marshal.GetLastWin32Error();
            var message = new StringBuilder(512);
            // No arguments are supplied, so inserts are ignored. The return value is not checked:
            // when the system has no text for the code, the exception message is empty but still
            // carries errorCode.
            NativeMethods.FormatMessage(FormatMessageFromSystem | FormatMessageIgnoreInserts, new HandleRef(null, IntPtr.Zero), errorCode, 0, message, message.Capacity, IntPtr.Zero);
            throw new IOException(message.ToString().Trim(), errorCode);
        }
    }
}

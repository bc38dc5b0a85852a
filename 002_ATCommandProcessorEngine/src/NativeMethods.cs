/*
 * Win32 kernel32 imports for serial port work: opening a port as a file, checking its file type,
 * reading and writing its DCB settings, and clearing communication errors. The Dcb and Comstat
 * structs come from SerialPortFixer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace ATCommandProcessorEngine
{
    /// <summary>
    /// Skips the runtime security stack walk on each call into these native functions.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static class NativeMethods
    {
        // Returns the human readable description for an error
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int FormatMessage(int dwFlags, HandleRef lpSource, int dwMessageId, 
            int dwLanguageId, StringBuilder lpBuffer, int nSize, IntPtr arguments);

        /// <summary>
        /// Fills the Dcb struct with the port's current settings and returns false on failure;
        /// SetLastError lets the caller read the Win32 error code.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool GetCommState(SafeFileHandle hFile, ref SerialPortFixer.Dcb lpDcb);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool SetCommState(SafeFileHandle hFile, ref SerialPortFixer.Dcb lpDcb);

        /// <summary>
        /// Clears the port's error state, returning the error flags through lpErrors and the port
        /// status through lpStat.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool ClearCommError(SafeFileHandle hFile, ref int lpErrors, ref SerialPortFixer.Comstat lpStat);

        /// <summary>
        /// Returns a SafeFileHandle, so the handle is released when that object is disposed.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern SafeFileHandle CreateFile(string lpFileName, int dwDesiredAccess,
            int dwShareMode, IntPtr securityAttrs, int dwCreationDisposition,
            int dwFlagsAndAttributes, IntPtr hTemplateFile);

        /// <summary>
        /// Reports what kind of device the handle refers to.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern int GetFileType(SafeFileHandle hFile);
    }
}

// Plain stand-in for a 3G USB modem's AT port: the few libc calls it needs for its pseudo-terminal.
using System.Runtime.InteropServices;

namespace ModemStub;

internal static class Native
{
    public const int O_RDWR = 2, O_NOCTTY = 0x100, TCSANOW = 0;
    public const short POLLIN = 1, POLLHUP = 0x10;

    [StructLayout(LayoutKind.Sequential)]
    public struct PollFd { public int Fd; public short Events; public short REvents; }

    [DllImport("libc")] public static extern int posix_openpt(int flags);
    [DllImport("libc")] public static extern int grantpt(int fd);
    [DllImport("libc")] public static extern int unlockpt(int fd);
    [DllImport("libc")] public static extern IntPtr ptsname(int fd);
    [DllImport("libc", SetLastError = true)] public static extern int open(string path, int flags);
    [DllImport("libc")] public static extern int close(int fd);
    [DllImport("libc")] public static extern nint read(int fd, byte[] buf, nint count);
    [DllImport("libc")] public static extern nint write(int fd, byte[] buf, nint count);
    [DllImport("libc")] public static extern int poll([In, Out] PollFd[] fds, nuint n, int timeout);
    // struct termios is 60 bytes on glibc; a larger buffer is harmless.
    [DllImport("libc")] public static extern int tcgetattr(int fd, byte[] termios);
    [DllImport("libc")] public static extern int tcsetattr(int fd, int when, byte[] termios);
    [DllImport("libc")] public static extern void cfmakeraw(byte[] termios);

    public static int Errno => Marshal.GetLastPInvokeError();

    // The revents of a poll on one descriptor (0 on timeout).
    public static short Poll(int fd, short events, int timeoutMs)
    {
        var fds = new[] { new PollFd { Fd = fd, Events = events } };
        return poll(fds, 1, timeoutMs) > 0 ? fds[0].REvents : (short)0;
    }
}

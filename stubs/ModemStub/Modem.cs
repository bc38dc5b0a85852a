// Plain stand-in for a 3G USB modem's AT port (answers like a Huawei or ZTE USB stick would).
// It opens a pseudo-terminal, links the given path to its slave side (/dev/pts/N) and answers
// the AT commands written there. Tests can host it in their own process.
using System.Text;

namespace ModemStub;

public sealed class Modem : IDisposable
{
    private readonly ModemState state;
    private readonly object writeLock = new object();
    private readonly List<string> received = new List<string>();
    private readonly StringBuilder input = new StringBuilder();
    private int master = -1;
    private Thread reader;
    private volatile bool stopping;

    // settingsPath null: modem.settings next to the program if there is one, else built-in defaults.
    public Modem(string linkPath, string settingsPath = null) : this(linkPath, ModemState.LoadSettings(settingsPath)) { }

    // Keys missing from the dictionary take their defaults.
    public Modem(string linkPath, IDictionary<string, string> settings)
    {
        LinkPath = Path.GetFullPath(linkPath);
        state = new ModemState(settings);
    }

    public string LinkPath { get; }

    // The slave side, e.g. /dev/pts/3; null until Start().
    public string PtsPath { get; private set; }

    // Commands starting with this text (case-insensitive) get no reply at all; null or "" for none.
    public string Mute { get; set; }

    // Commands starting with this text (case-insensitive) are refused with ERROR; null or "" for none.
    public string Fail { get; set; }

    // Delay between receiving a command and writing its reply, as a device's.
    private const int ReplyDelayMs = 8;

    // Every command line received (trimmed, without CR/LF) and every PDU sent after a "> " prompt.
    public IReadOnlyList<string> ReceivedCommands { get { lock (received) return received.ToArray(); } }

    // Raised on the reader thread for each entry added to ReceivedCommands.
    public event Action<string> CommandReceived;

    public void Start()
    {
        if (master >= 0) throw new InvalidOperationException("Started already");
        int fd = Native.posix_openpt(Native.O_RDWR | Native.O_NOCTTY);
        if (fd < 0 || Native.grantpt(fd) != 0 || Native.unlockpt(fd) != 0) throw new IOException("Cannot create a pseudo-terminal");
        master = fd;
        PtsPath = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Native.ptsname(fd));

        // Raw mode on the slave (no echo, no CR/LF translation); it lasts while the master is open.
        int slave = Native.open(PtsPath, Native.O_RDWR | Native.O_NOCTTY);
        if (slave < 0) throw new IOException("Cannot open " + PtsPath + ", errno " + Native.Errno);
        var termios = new byte[256];
        Native.tcgetattr(slave, termios);
        Native.cfmakeraw(termios);
        Native.tcsetattr(slave, Native.TCSANOW, termios);
        Native.close(slave);

        var link = new FileInfo(LinkPath);
        if (link.LinkTarget != null) link.Delete();
        else if (link.Exists) throw new IOException(LinkPath + " exists and is not a symbolic link");
        File.CreateSymbolicLink(LinkPath, PtsPath);

        reader = new Thread(ReadLoop) { IsBackground = true, Name = "ModemStub reader" };
        reader.Start();
    }

    // Sends "\r\n<line>\r\n"; "sms <pdu-hex>" stores an unread message in SM and sends +CMTI instead.
    // Dropped (the message still stored) while nobody has the port open.
    public void SendUnsolicited(string line)
    {
        string text;
        lock (state) text = state.Unsolicited(line);
        if (text != null) Write(text);
    }

    public void Dispose()
    {
        stopping = true;
        reader?.Join(1000);
        lock (writeLock) { if (master >= 0) Native.close(master); master = -1; }
        if (PtsPath != null && new FileInfo(LinkPath).LinkTarget == PtsPath) File.Delete(LinkPath);
    }

    private void ReadLoop()
    {
        var buffer = new byte[4096];
        while (!stopping)
        {
            short events = Native.Poll(master, Native.POLLIN, 100);
            if (events == 0 || stopping) continue;
            nint n = (events & Native.POLLIN) != 0 ? Native.read(master, buffer, buffer.Length) : -1;
            for (int i = 0; i < n; i++) Feed(buffer[i]);
            if (n > 0) continue;
            // EIO / hang-up: nobody holds the port open. Forget any half line, retry in a moment.
            input.Clear();
            lock (state) state.AwaitingPdu = null;
            Thread.Sleep(20);
        }
    }

    // Commands end with CR (LF ignored); after the "> " prompt a PDU ends with Ctrl-Z, ESC cancels it.
    private void Feed(byte b)
    {
        bool pdu;
        lock (state) pdu = state.AwaitingPdu != null;
        if (pdu && (b == 0x1A || b == 0x1B) || !pdu && b == '\r')
        {
            string text = input.ToString();
            input.Clear();
            if (pdu || text.Trim().Length > 0) Handle(pdu ? text : text.Trim(), pdu, b == 0x1B);
        }
        else if (b != '\r' && b != '\n' && input.Length < 4096) input.Append((char)b);
    }

    private void Handle(string text, bool pdu, bool cancel)
    {
        if (!cancel)
        {
            lock (received) received.Add(text);
            try { CommandReceived?.Invoke(text); } catch (Exception e) { Console.Error.WriteLine(e); }
        }
        string mute = Mute;
        if (!pdu && !string.IsNullOrEmpty(mute) && text.StartsWith(mute, StringComparison.OrdinalIgnoreCase)) return;
        string fail = Fail;
        bool refuse = !pdu && !string.IsNullOrEmpty(fail) && text.StartsWith(fail, StringComparison.OrdinalIgnoreCase);

        string reply;
        lock (state)
        {
            reply = state.Echo ? text + (pdu ? "" : "\r") : "";
            try { reply += refuse ? ModemState.Error : cancel ? state.CancelPdu() : pdu ? state.Pdu(text) : state.Execute(text); }
            catch (Exception e) { Console.Error.WriteLine(e); reply += ModemState.Error; }
        }
        Thread.Sleep(ReplyDelayMs);
        Write(reply);
    }

    // One write() per reply or unsolicited line, never interleaved.
    private void Write(string text)
    {
        lock (writeLock)
        {
            if (master < 0 || (Native.Poll(master, 0, 0) & Native.POLLHUP) != 0) return; // port closed
            byte[] bytes = Encoding.Latin1.GetBytes(text);
            if (Native.write(master, bytes, bytes.Length) != bytes.Length) Console.Error.WriteLine("Short write to the port");
        }
    }
}

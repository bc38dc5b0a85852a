// Plain stand-in for a 3G USB modem's AT port (a Huawei or ZTE USB stick), for trying the
// AT command engine without hardware.
//
//   dotnet run -- /tmp/ttyModem [path/to/modem.settings]
//
// Prints the link it made, answers AT commands written to it, and sends each line typed on
// standard input to the port as an unsolicited result ("sms <pdu-hex>" stores a received message
// and sends +CMTI). Runs until Ctrl-C or SIGTERM.
using System.Runtime.InteropServices;

namespace ModemStub;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 1 || args.Length > 2)
        {
            Console.Error.WriteLine("usage: ModemStub <link-path> [settings-file]");
            return 2;
        }

        using var modem = args.Length == 2 ? new Modem(args[0], args[1]) : new Modem(args[0]);
        modem.CommandReceived += command => Console.Error.WriteLine("<< " + command);
        modem.Start();
        Console.WriteLine($"Modem stand-in on {modem.LinkPath} -> {modem.PtsPath}");

        using var stop = new ManualResetEventSlim();
        Action<PosixSignalContext> onSignal = context => { context.Cancel = true; stop.Set(); };
        using var sigint = PosixSignalRegistration.Create(PosixSignal.SIGINT, onSignal);
        using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, onSignal);

        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try { modem.SendUnsolicited(line); }
                catch (Exception e) when (e is ArgumentException || e is InvalidOperationException) { Console.Error.WriteLine(e.Message); }
            }
        }) { IsBackground = true }.Start();

        stop.Wait();
        return 0;
    }
}

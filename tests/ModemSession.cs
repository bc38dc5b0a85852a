/*
 * Ties one test to its own modem connection. The constructor starts a Modem on a fresh temp link
 * path with key=value settings, opens a serial connection on it and starts the processor, and
 * Dispose stops them in reverse order. Run, Reply and Ok queue a command and block until it is
 * released. They fail the test after 30 seconds, on a response of the wrong type, or on a response
 * that is not OK.
 */
using ATCommandProcessorEngine;
using ATCommandProcessorEngine.AtCommands;
using ModemStub;
using Xunit;

namespace Tests
{
    // The engine joined as its example joins it: SerialPortConnection.CreateConnection on the
    // stand-in modem's pseudo-terminal, and an AtCommandProcessor started on it.
    sealed class ModemSession : IDisposable
    {
        public readonly Modem Modem;
        public readonly SerialPortConnection Connection;
        public readonly AtCommandProcessor Processor;

        public ModemSession(params string[] settings)
        {
            var link = Path.Combine(Path.GetTempPath(), "ttyModem-" + Guid.NewGuid().ToString("N"));
            // Each setting is split at its first "=", so "roaming=1" gives key roaming and value
            // 1. A setting without "=" or a repeated key throws.
            Modem = new Modem(link, settings.Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]));
            Modem.Start();
            Connection = SerialPortConnection.CreateConnection(link);
            Processor = new AtCommandProcessor(Connection);
            Processor.StartProcessor();
        }

        public T Run<T>(T command) where T : AtCommand
        {
            return Wait(Processor.ProcessCommand(command));
        }

        public static T Wait<T>(T command) where T : AtCommand
        {
            Assert.True(command.WaitForExecution(30000), command.AtCommandToExecute + " was not released");
            return command;
        }

        public TResponse Reply<TResponse>(AtCommand command) where TResponse : AtCommandResponse
        {
            return Assert.IsType<TResponse>(Run(command).Response);
        }

        public void Ok(AtCommand command)
        {
            var response = Run(command).Response;
            Assert.True(response != null && response.IsOk, command.AtCommandToExecute + " -> " + command.ResponseText);
        }

        public static void Eventually(Func<bool> condition)
        {
            // Polls every 20 ms for up to 10 seconds, then checks once more so that a success at
            // the deadline still passes.
            var until = DateTime.UtcNow.AddSeconds(10);
            while (!condition() && DateTime.UtcNow < until) Thread.Sleep(20);
            Assert.True(condition());
        }

        public void Dispose()
        {
            Processor.StopProcessor();
            Connection.Dispose();
            Modem.Dispose();
        }
    }
}

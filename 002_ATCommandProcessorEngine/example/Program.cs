/*
 * Connects to the port named by the single argument, wraps the connection in an AtCommandProcessor
 * and prints every notification it raises. It then sends six queries one at a time, waiting up to
 * 30 seconds for each and printing its command text with the parsed reply. After that it keeps
 * listening until Enter is pressed, stops the processor, and leaving the using block disposes the
 * connection.
 */
using System;
using System.Reflection;
using System.Text;
using ATCommandProcessorEngine;
using ATCommandProcessorEngine.AtCommands;
using ATCommandProcessorEngine.AtCommands.DeviceInformation;
using ATCommandProcessorEngine.AtCommands.OperatorOperations;
using ATCommandProcessorEngine.AtCommands.PinOperations;
using ATCommandProcessorEngine.AtCommands.SimInformation;
using ATCommandProcessorEngine.AtCommands.SystemConfiguration;

namespace ATCommandProcessorEngine.Example
{
    /// <summary>
    /// Opens the modem's port, prints its notifications and the parsed replies of a few queries
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Anything other than exactly one argument prints the usage line and exits with code
            // 2.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: ATCommandProcessorEngine.Example <port>   e.g. /tmp/ttyModem or COM3");
                return 2;
            }

            using (SerialPortConnection connection = SerialPortConnection.CreateConnection(args[0]))
            {
                var processor = new AtCommandProcessor(connection);
                // The handler is attached before StartProcessor, so it is in place once the
                // processor starts.
                processor.NotificationArrived += (sender, e) => Console.WriteLine("Notification: " + Describe(e.Notification));
                processor.StartProcessor();

                AtCommand[] queries =
                    {
                        new ManufacturerQueryCommand(), new ProductModelQueryCommand(), new ImsiQueryCommand(),
                        new SignalLevelQueryCommand(), new NetworkRegistrationStatusCommand(), new PinOperationsCommand()
                    };
                foreach (AtCommand query in queries)
                {
                    processor.ProcessCommand(query);
                    // Whether or not the wait succeeds, the reply is printed next. A command not
                    // parsed in time still has a null Response, which Describe shows as "no
                    // reply". An error reply appears with IsOk=False and its ErrorString.
                    query.WaitForExecution(30000);
                    Console.WriteLine("{0} -> {1}", query.AtCommandToExecute, Describe(query.Response));
                }

                Console.WriteLine("Listening for notifications; press Enter to stop.");
                Console.ReadLine();
                processor.StopProcessor();
            }

            return 0;
        }

        /// <summary>
        /// Builds the type name followed by " Name=value" for each public property read by
        /// reflection, or "no reply" for null.
        /// </summary>
        private static string Describe(object value)
        {
            if (value == null)
            {
                return "no reply";
            }

            var text = new StringBuilder(value.GetType().Name);
            foreach (PropertyInfo property in value.GetType().GetProperties())
            {
                text.AppendFormat(" {0}={1}", property.Name, property.GetValue(value, null));
            }

            return text.ToString();
        }
    }
}

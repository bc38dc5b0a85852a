using System;
using System.Collections.Generic;
using System.Threading;

namespace ATCommandProcessorEngine.AtCommands
{
    /// <summary>
    /// A batch of commands sent together
    /// </summary>
    public class AtCommandContainer
    {
        public AtCommandContainer(AtCommand[] commandsToSend)
        {
            if (commandsToSend == null) throw new ArgumentNullException("commandsToSend");

            CommandsToSend = commandsToSend;
        }

        public AtCommand[] CommandsToSend { get; private set; }

        /// <summary>
        /// Waits until every command of the batch is done
        /// </summary>
        /// <param name="millisecondsTimeout">The time to wait, 0 or less for no limit</param>
        /// <returns>true when all of them are done</returns>
        public bool WaitAll(int millisecondsTimeout)
        {
            var events = new List<ManualResetEvent>(CommandsToSend.Length);
            foreach (AtCommand command in CommandsToSend)
            {
                events.Add(command.ExecutedEvent);
            }

            return ThreadingHelper.WaitAll(events, millisecondsTimeout);
        }
    }
}

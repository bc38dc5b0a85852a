/*
 * Sends AT commands to a modem connection one at a time from a single background thread, and
 * passes unsolicited modem output on to listeners. Callers enqueue commands through
 * ProcessCommand, ProcessCommands or SendCommand, which hand back the same command object; the
 * processor thread dequeues it, writes it, reads and retries until it is parsed or its retries run
 * out, then releases it. Separately, raw responses from the connection are split into lines on a
 * thread-pool thread and given to registered listeners. Notifications are forwarded to
 * NotificationArrived subscribers, filtered by NotificationFilterAttribute. Nothing is queued
 * until StartProcessor has run.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Text;
using ATCommandProcessorEngine.AtCommands;
using ATCommandProcessorEngine.AtCommands.SystemConfiguration;
using ATCommandProcessorEngine.Common;
using ATCommandProcessorEngine.Notifications;
using ElveTro.Helpers.Modem;

namespace ATCommandProcessorEngine
{
    public sealed class AtCommandProcessor
    {
        /// <summary>
        /// Response text that ProcessQueue treats as a read timeout; any other text counts as a
        /// real reply.
        /// </summary>
        private const string Timeout = "TIMEOUT";
        private readonly ISerialPortConnection connection;
        /// <summary>
        /// Filled by ProcessCommand and ProcessCommands and drained only by ProcessQueue on the
        /// processor thread.
        /// </summary>
        private readonly ThreadSafeQueue<AtCommand> commandQueue;
        /// <summary>
        /// Lets only one thread-pool work item split and dispatch a response at a time, so
        /// listeners never run concurrently for two responses.
        /// </summary>
        private readonly object listenerDispatchLock = new object();
        private Thread processorThread;
        private Thread unknownResponseParserThread;
        /// <summary>
        /// Guarded by locking the list itself; dispatch works on an array copy taken under that
        /// lock, so adding or removing listeners doesn't disturb a delivery already in progress.
        /// </summary>
        private readonly List<IAtCommandListener> commandListeners;
        /// <summary>
        /// Volatile so that the loop in ProcessQueue sees the false written by StopProcessor on
        /// another thread and exits.
        /// </summary>
        private volatile bool isStarted;

        public bool IsStarted
        {
            get { return this.isStarted; }
        }

        public event EventHandler<UnknownResponseEventArgs> UnknownResponseReceived;

        /// <summary>
        /// This is the key for locking the lock mechanism when starting the processors.
        /// </summary>
        private readonly object startLock = new object();


        /// <summary>
        /// Subscribes to the connection's events at once, so responses and notifications are
        /// handled even before StartProcessor; a null connection throws NullReferenceException
        /// here.
        /// </summary>
        public AtCommandProcessor(ISerialPortConnection connection)
        {
            this.connection = connection;
            this.connection.ModemResponseArrived += ConnectionModemResponseArrived;
            this.connection.NotificationArrived += ConnectionNotificationArrived;
            this.commandQueue = new ThreadSafeQueue<AtCommand>();
            this.commandListeners = new List<IAtCommandListener>();
        }

        public event EventHandler<NotificationEventArgs> NotificationArrived;

        void ConnectionNotificationArrived(object sender, NotificationEventArgs e)
        {
            if(NotificationArrived != null)
            {

                // Delivery runs on a thread-pool thread, so slow subscribers don't hold up the
                // connection; the event is read again inside because subscribers may change before
                // the work item runs.
                ThreadPool.QueueUserWorkItem(delegate(object container)
                    {
                        try
                        {
                            var ev = this.NotificationArrived;
                            var arg = container as NotificationEventArgs;
                            if(arg != null && ev != null)
                            {
                                var destinations = ev.GetInvocationList();

                                foreach (var handler in destinations)
                                {
                                    // A handler whose method has exactly one
                                    // NotificationFilterAttribute is called only when
                                    // CheckTargetType accepts the notification's runtime type; a
                                    // handler with none or several is called for every
                                    // notification.
                                    var attrs = handler.Method.GetCustomAttributes(
                                        typeof(Notifications.NotificationFilterAttribute), true);

                                    if (attrs.Length == 1)
                                    {
                                        var filter = attrs[0] as Notifications.NotificationFilterAttribute;
                                        if (filter != null && filter.CheckTargetType(arg.Notification.GetType()))
                                        {
                                            handler.DynamicInvoke(this, arg);
                                        }
                                    }
                                    else
                                    {
                                        handler.DynamicInvoke(this, arg);
                                    }
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            // A throwing handler is logged here and stops delivery of this
                            // notification to the handlers after it.
                            LoggerContext.Instance.LogException("Exception during ConnectionNotification", exception);
                        }
                    }, e);
            }
        }

        void ConnectionModemResponseArrived(object sender, ModemResponseEventArgs e)
        {
            IAtCommandListener[] handlerArray = null;
            lock (this.commandListeners)
            {
                // Snapshot taken under the lock, so AddListener, RemoveListener and StopProcessor
                // cannot change the set used for this response.
                handlerArray = this.commandListeners.ToArray();
            }

            var container = new ThreadPoolContainer(e, handlerArray);

            ThreadPool.QueueUserWorkItem(delegate(object containerParam)
            {
                try
                {
                    lock (this.listenerDispatchLock)
                    {
                        var cont = (ThreadPoolContainer)containerParam;

                        String response = cont.Response.ModemResponse;

                        var characters = response.ToCharArray();

                        var stringBuilder = new StringBuilder(response.Length);
                        for (int i = 0; i < characters.Length; i++)
                        {
                            char character = characters[i];

                            // Lines end at '\r' or '>'. The '>' prompt is kept as its own line,
                            // and the '\r' starts the next buffer. Example: "\r\nOK\r\n" yields
                            // one line, "OK". Text after the last '\r' or '>' is never delivered.
                            if (character == '>' || character == '\r')
                            {
                                if (character == '>') stringBuilder.Append(character);
                                string line = stringBuilder.ToString().Trim(new[] { '\r', '\n', ' ' });
                                stringBuilder = new StringBuilder(characters.Length - i + 2);

                                // Empty lines, lines starting with "at+" in any case, and the
                                // exact text "ATE0" are not delivered.
                                if (line.Length > 0 && !line.ToLower().StartsWith("at+") && line.CompareTo("ATE0") != 0)
                                {
                                    foreach (var h in cont.CommandListeners)
                                    {
                                        // Each listener's exception is logged separately, so the
                                        // other listeners still get the line.
                                        try
                                        {
                                            h.ReceivedCommand(line);
                                        }
                                        catch (Exception exception)
                                        {
                                            LoggerContext.Instance.LogException("Exception during At Command Parsing",exception);
                                        }

                                    }
                                }
                            }
                            if (character != '>') stringBuilder.Append(character);
                        }
                    }
                }
                catch (Exception exception)
                {
                    LoggerContext.Instance.LogException("Exception during At Command Parsing General Looping", exception);
                }
            }, container);
        }

        /// <summary>
        /// Starts the thread that processes the command queue.
        /// </summary>
        public void StartProcessor()
        {
            // A second call while started does nothing. If Open throws, isStarted stays false.
            lock (this.startLock)
            {
                if (!this.isStarted)
                {
                    this.connection.Open();
                    // Set before the two setup commands are queued, because ProcessCommand returns
                    // without queuing while the processor isn't started.
                    this.isStarted = true;

                    this.ProcessCommand<Ate0Command>(new Ate0Command());
                    this.ProcessCommand<DsFlowRptCommand>(new DsFlowRptCommand());

                    this.processorThread = new Thread(this.ProcessQueue)
                    {
                        Name = "ATCommandProcessorThread"
                    };
                    this.processorThread.Start();
                }
            }
        }

        /// <summary>
        /// Counts read attempts, not commands: one command with three reads adds three. It is
        /// written only by the processor thread.
        /// </summary>
        public int DequeueCount { get; private set; }

        /// <summary>
        /// Process the queue as long as the processor is running.
        /// </summary>
        private void ProcessQueue()
        {
            while (this.isStarted)
            {
                AtCommand dequeueItem = null;
                try
                {
                    // A null result just goes round the loop again while isStarted holds.
                    if ((dequeueItem = this.commandQueue.Dequeue()) != null)
                    {
                        dequeueItem.LogAtCommand();
                        this.connection.WriteCommand(dequeueItem);
                        // The command is written once and then read up to RetryCount times. With
                        // RetryCount 3 and every read timing out, it is written four times (once
                        // at first, once after each timeout) and read three times.
                        while (!dequeueItem.IsResponseParsed && dequeueItem.RetryCount > 0)
                        {
                            dequeueItem.RetryCount--;
                            var response = this.connection.ReadCommand(dequeueItem.WaitTimeout);
                            ++DequeueCount;
                            var parsed = dequeueItem.ParseResponse(response);
                            // With ShouldNotRetry set, reads still go on while retries remain, but
                            // the command is never written again.
                            if (!dequeueItem.ShouldNotRetry)
                            {
                                if (response != Timeout)
                                {
                                    // A real reply that parses to null or to NullResponse counts
                                    // as unparsed, and the command is sent again.
                                    if (parsed == null || parsed.GetType() == typeof(NullResponse))
                                    {
                                        connection.WriteCommand(dequeueItem);
                                        continue;
                                    }
                                }

                                if (response == Timeout)
                                {
                                    connection.WriteCommand(dequeueItem);
                                }
                            }
                        }
                        // Reached whether or not a response was parsed, as long as nothing threw.
                        dequeueItem.CheckRelease();
                    }
                }
                catch (Exception e)
                {
                    LoggerContext.Instance.LogException("Exception occurred during queue processing", e);

                    if (dequeueItem != null)
                    {
                        // The exception is recorded on the command and the command is released;
                        // the loop then moves on to the next queued command.
                        dequeueItem.OccurredExceptionDuringProcessing = e;
                        dequeueItem.Release();
                    }
                }
            }

            // Runs on the processor thread once it leaves the loop, passing the same release
            // callback to UnlockQueue that StopProcessor uses.
            this.commandQueue.UnlockQueue(delegate(AtCommand f)
            {
                f.Release();
                return;
            });
        }

        public void StopProcessor()
        {
            lock (this.startLock)
            {
                if (this.isStarted)
                {
                    // The connection is closed before isStarted is cleared. This method returns
                    // without waiting for the processor thread to finish.
                    this.connection.Close();
                    this.isStarted = false;
                    this.commandQueue.UnlockQueue(delegate(AtCommand f)
                    {
                        f.Release();
                        return;
                    });

                    // Listeners are dropped, so after a restart they have to be added again.
                    lock (this.commandListeners)
                    {
                        this.commandListeners.Clear();
                    }
                }
            }
        }

        public T ProcessCommand<T>() where T : AtCommand
        {
            // T needs a public parameterless constructor, or Activator throws at run time; the
            // generic constraint doesn't enforce this.
            return this.ProcessCommand<T>(Activator.CreateInstance<T>());
        }

        public T ProcessCommand<T>(T targetCommand) where T : AtCommand
        {
            // The cast always succeeds, because the non-generic overload returns the very object
            // it was given.
            return (T)this.ProcessCommand((AtCommand)targetCommand);
        }

        public void ProcessCommands(AtCommandContainer container)
        {
            if (container == null) throw new ArgumentNullException("container");

            this.ProcessCommands(container.CommandsToSend);
        }

        public AtCommandContainer SendCommandTimes(string commandToSend, int times)
        {
            // A times of 0 gives an empty array, so null is returned; a negative value throws from
            // the List capacity.
            var list = new List<string>(times);
            for(int i = 0; i < times; i++)
            {
                list.Add(commandToSend);
            }

            return this.SendCommand(list.ToArray());
        }

        public AtCommand SendCommand(string commandToSend)
        {
            return this.ProcessCommand<CompatibilityCommand>(new CompatibilityCommand(commandToSend));
        }

        public AtCommand SendCommand(string commandToSend, int timeout)
        {
            return this.ProcessCommand<CompatibilityCommand>(new CompatibilityCommand(commandToSend, timeout));
        }

        public AtCommandContainer SendCommand(string[] commandsToSend)
        {
            // A null or empty array queues nothing and returns null. Otherwise the container is
            // returned even if the processor isn't started and nothing was queued.
            if(commandsToSend != null && commandsToSend.Length > 0)
            {
                CompatibilityCommand[] newCommand = new CompatibilityCommand[commandsToSend.Length];
                for(int i = 0; i < commandsToSend.Length; i++)
                {
                    newCommand[i] = new CompatibilityCommand(commandsToSend[i]);
                }

                var container = new AtCommandContainer(newCommand);
                this.ProcessCommands(container);

                return container;
            }

            return null;
        }

        public void RemoveListener(IAtCommandListener listener)
        {
            lock (this.commandListeners)
            {
                this.commandListeners.Remove(listener);
            }
        }

        public void AddListener(IAtCommandListener listener)
        {
            lock(this.commandListeners)
            {
                this.commandListeners.Add(listener);
            }
        }

        public AtCommand[] ProcessCommands(AtCommand[] targetCommands)
        {
            if (targetCommands == null) throw new ArgumentNullException("targetCommands");
            // When not started, the commands come back unqueued. Unlike the single-command path,
            // this path doesn't stamp SchedulingTime.
            if (!this.isStarted) return targetCommands;

            this.commandQueue.EnqueueMultiple(targetCommands);

            return targetCommands;
        }

        public AtCommand ProcessCommand(AtCommand targetCommand)
        {
            if (targetCommand == null) throw new ArgumentNullException("targetCommand", "TargetCommand cannot be null");

            // When not started, the command is returned without being queued, so it never gets a
            // response.
            if (!this.isStarted) return targetCommand;

            // Stamped in UTC at the moment it is queued.
            targetCommand.SchedulingTime = DateTime.UtcNow;
            this.commandQueue.Enqueue(targetCommand);

            return targetCommand;
        }
    }
}

using System;
using System.Text.RegularExpressions;
using System.Threading;

namespace ATCommandProcessorEngine.AtCommands
{
    /// <summary>
    /// Base of every AT command: the text sent to the modem, the expression its reply is matched
    /// against and the parsed response, with a wait handle released once the command is done.
    /// </summary>
    public abstract class AtCommand
    {
        #region Fields
        private const string Timeout = "TIMEOUT";

        /// <summary>
        /// Matches a reply that ends with OK
        /// </summary>
        protected static readonly Regex CommonOkResponseRegex = new Regex(@"\r\nOK\r\n", RegexOptions.Compiled);

        private static readonly Regex ErrorResponseRegex = new Regex(@"^(?<error>\+CM[ES] ERROR:[^\r\n]*|ERROR)\r?$", RegexOptions.Compiled | RegexOptions.Multiline);

        private readonly Type responseType;
        private readonly ManualResetEvent executedEvent = new ManualResetEvent(false);
        private int waitTimeout = 5000;
        #endregion

        #region Constructors
        protected AtCommand(string atCommandToExecute, Type responseType)
            : this(atCommandToExecute, responseType, null)
        {
        }

        protected AtCommand(string atCommandToExecute, Type responseType, string regularExpression)
        {
            AtCommandToExecute = atCommandToExecute;
            this.responseType = responseType;
            PossibleResponseRegularExpression = regularExpression == null ? CommonOkResponseRegex : new Regex(regularExpression);
            RetryCount = 3;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The text written to the modem
        /// </summary>
        public string AtCommandToExecute { get; protected set; }

        /// <summary>
        /// How long to wait for a reply, in milliseconds
        /// </summary>
        public virtual int WaitTimeout
        {
            get { return waitTimeout; }
            set { waitTimeout = value; }
        }

        /// <summary>
        /// How many replies are still awaited before the command is given up
        /// </summary>
        public int RetryCount { get; set; }

        /// <summary>
        /// When set, a reply that does not match does not send the command again
        /// </summary>
        public bool ShouldNotRetry { get; set; }

        public bool IsResponseParsed { get; private set; }

        /// <summary>
        /// Milliseconds to wait between reads of one reply
        /// </summary>
        public int SleepTime { get; set; }

        public DateTime SchedulingTime { get; set; }

        public Exception OccurredExceptionDuringProcessing { get; set; }

        /// <summary>
        /// The reply text the last parse saw
        /// </summary>
        public string ResponseText { get; private set; }

        /// <summary>
        /// The parsed response, null until a reply is parsed
        /// </summary>
        public AtCommandResponse Response { get; private set; }

        /// <summary>
        /// Set once the command is done, parsed or given up
        /// </summary>
        public ManualResetEvent ExecutedEvent
        {
            get { return executedEvent; }
        }

        protected Regex PossibleResponseRegularExpression { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Waits until the command is done
        /// </summary>
        /// <param name="millisecondsTimeout">The time to wait, -1 for no limit</param>
        /// <returns>true when the command is done</returns>
        public bool WaitForExecution(int millisecondsTimeout)
        {
            return executedEvent.WaitOne(millisecondsTimeout);
        }

        /// <summary>
        /// Parses the modem's reply; an unrecognised reply gives a NullResponse
        /// </summary>
        public virtual AtCommandResponse ParseResponse(string response)
        {
            ResponseText = response;
            if (response == null || response == Timeout)
            {
                return new NullResponse();
            }

            Match errorMatch = ErrorResponseRegex.Match(response);
            if (errorMatch.Success)
            {
                Response = (AtCommandResponse)Activator.CreateInstance(responseType ?? typeof(CommonOkResponse), errorMatch.Groups["error"].Value);
                IsResponseParsed = true;
                return Response;
            }

            Match match = PossibleResponseRegularExpression.Match(response);
            if (match.Success)
            {
                AtCommandResponse parsed = ParseExpectedSuccesfullResponse(match);
                if (parsed != null)
                {
                    Response = parsed;
                    IsResponseParsed = true;
                    return parsed;
                }
            }

            return new NullResponse();
        }

        protected abstract AtCommandResponse ParseExpectedSuccesfullResponse(Match match);

        public void LogAtCommand()
        {
            LoggerContext.Instance.WriteLogDated("Sending {0}", AtCommandToExecute);
        }

        /// <summary>
        /// Releases the command once it is parsed or out of retries
        /// </summary>
        public void CheckRelease()
        {
            if (IsResponseParsed || RetryCount <= 0)
            {
                Release();
            }
        }

        /// <summary>
        /// Marks the command done and wakes whoever waits for it
        /// </summary>
        public void Release()
        {
            executedEvent.Set();
        }
        #endregion
    }
}

/*
 * Times a block of code: the stopwatch starts when the object is built and stops on Dispose, which
 * then hands it to an optional handler. It is meant for a using block, where the handler reads the
 * elapsed time.
 */
using System;
using System.Diagnostics;

namespace ATCommandProcessorEngine
{
    /// <summary>
    /// Wrapper class for performing Timing operations on the System
    /// </summary>
    public sealed class TimerWrapper : IDisposable
    {
        #region Fields

        private readonly Stopwatch stopwatch;
        private readonly Action<Stopwatch> stopHandler;

        #endregion

        public TimerWrapper()
        {
            stopwatch = new Stopwatch();
            stopwatch.Start();
        }

        /// <summary>
        /// stopHandler may be null, and then Dispose only stops the stopwatch.
        /// </summary>
        public TimerWrapper(Action<Stopwatch> stopHandler)
            : this()
        {
            this.stopHandler = stopHandler;
        }

        /// <summary>
        /// A second Dispose calls the handler again with the same elapsed time, since the stopwatch
        /// is already stopped.
        /// </summary>
        public void Dispose()
        {
            stopwatch.Stop();
            if (stopHandler != null)
            {
                stopHandler(stopwatch);
            }
        }
    }
}

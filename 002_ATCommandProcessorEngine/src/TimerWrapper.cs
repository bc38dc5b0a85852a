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

        private readonly Stopwatch tempWatch;
        private readonly Action<Stopwatch> stopHandler;

        #endregion

        public TimerWrapper()
        {
            tempWatch = new Stopwatch();
            tempWatch.Start();
        }

        public TimerWrapper(Action<Stopwatch> stopHandler)
            : this()
        {
            this.stopHandler = stopHandler;
        }

        public void Dispose()
        {
            tempWatch.Stop();
            if (stopHandler != null)
            {
                stopHandler(tempWatch);
            }
        }
    }
}

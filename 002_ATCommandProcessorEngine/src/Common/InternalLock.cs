using System;
using System.Threading;

namespace ATCommandProcessorEngine.Common
{
    /// <summary>
    /// Holds a monitor lock on the given object until disposed
    /// </summary>
    public class InternalLock : IDisposable
    {
        private readonly object targetObject;

        public InternalLock(object targetObject)
        {
            this.targetObject = targetObject;
            Monitor.Enter(this.targetObject);
        }

        public void Dispose()
        {
            Monitor.PulseAll(targetObject);
            Monitor.Exit(targetObject);
        }
    }
}

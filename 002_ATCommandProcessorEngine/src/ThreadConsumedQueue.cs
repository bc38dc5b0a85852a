using System;
using System.Threading;
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine
{
    /// <summary>
    /// A thread-safe based queue, with auto processing designed
    /// </summary>
    /// <typeparam name="T">The type of the element which will be enqued</typeparam>
    public class ThreadConsumedQueue<T> : IDisposable
        where T : class
    {
        #region Fields

        private ThreadSafeQueue<T> internalQueue;
        private readonly object startStopLock = new object();
        private Thread queueConsumer;
        private Action<T> processorFunction;
        private volatile bool isStarted;

        #endregion

        /// <summary>
        /// Constructs a new Thread-Safe, thread-consumed queue
        /// </summary>
        /// <param name="processorFunction">The function to be executed for each element on the queue on a seperate thread</param>
        public ThreadConsumedQueue(Action<T> processorFunction)
        {
            if (processorFunction == null) throw new ArgumentNullException("processorFunction");

            this.processorFunction = processorFunction;
            internalQueue = new ThreadSafeQueue<T>();
        }

        /// <summary>
        /// Clears the all of the content of this queue
        /// </summary>
        public void Clear()
        {
            OperateWithLocking(f => f.Clear());
        }

        /// <summary>
        /// Staret the Que to be consumed and processed by a seperate thread
        /// </summary>
        public void StartProcessing()
        {
            lock (startStopLock)
            {
                if (isStarted)
                {
                    InternalStop();
                }
                internalQueue = new ThreadSafeQueue<T>();
                isStarted = true;
                queueConsumer = new Thread(ProcessQueue) {Name = "Thread Consumed Queue Processor"};
                queueConsumer.Start();
            }
        }

        private void InternalStop()
        {
            if (isStarted)
            {
                if (queueConsumer != null && queueConsumer.IsAlive)
                {
                    internalQueue.UnlockQueue();

                    if (!queueConsumer.Join(2000))
                    {
                        try
                        {
                            queueConsumer.Abort();
                        }
                        catch (Exception exc)
                        {
                            LoggerContext.Instance.LogException("Exception during queue ending", exc);
                        }
                    }
                    internalQueue.Dispose();
                }
                isStarted = false;
            }
        }

        /// <summary>
        /// Stops the processing of the queue
        /// </summary>
        public void StopProcessing()
        {
            lock (startStopLock)
            {
                InternalStop();
            }
        }


        /// <summary>
        /// Enqueues an element to be processed by the queue
        /// </summary>
        /// <param name="targetElement"></param>
        public void Enqueue(T targetElement)
        {
            OperateWithLocking(f => f.Enqueue(targetElement));
        }

        /// <summary>
        /// Enqueues an array of element to be processed by the queue
        /// </summary>
        /// <param name="targetElements">the array to be enqueued</param>
        public void Enqueue(T[] targetElements)
        {
            OperateWithLocking(f => f.EnqueueMultiple(targetElements));
        }

        private void ProcessQueue()
        {
            T target;
            while ((target = internalQueue.Dequeue()) != null)
            {
                try
                {
                    processorFunction(target);
                }
                catch (Exception exc)
                {
                    LoggerContext.Instance.LogException("Processing Of Object Failed", exc);
                }
            }
        }

        private void OperateWithLocking(Action<ThreadSafeQueue<T>> targetAction)
        {
            ThreadSafeQueue<T> queue;
            lock (startStopLock)
            {
                queue = internalQueue;
                if (isStarted && queue != null)
                {
                    targetAction(queue);
                }
            }
        }

        #region IDisposable Impl

        private void Dispose(bool isDisposing)
        {
            StopProcessing();
            processorFunction = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ThreadConsumedQueue()
        {
            Dispose(false);
        }
        #endregion
    }
}

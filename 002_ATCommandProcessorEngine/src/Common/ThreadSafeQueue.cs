using System;
using System.Collections.Generic;
using System.Threading;

namespace ATCommandProcessorEngine.Common
{
    /// <summary>
    /// A thread safe Queue with Dequeue blocking and Enqueue signalling functionality
    /// </summary>
    /// <typeparam name="T">The type of object</typeparam>
    public class ThreadSafeQueue<T> : IDisposable
    {
        private readonly Queue<T> internalQueue;
        private ManualResetEvent queueSignalizer;
        private readonly object syncLock = new object();

        /// <summary>
        /// Initialized the Thread safe queue
        /// </summary>
        public ThreadSafeQueue()
        {
            queueSignalizer = new ManualResetEvent(false);
            internalQueue = new Queue<T>();
        }

        /// <summary>
        /// Clears all of the content in the queue
        /// </summary>
        public void Clear()
        {
            lock (syncLock)
            {
                internalQueue.Clear();
                queueSignalizer.Reset();
            }
        }

        /// <summary>
        /// Thread-safe enqueue operation
        /// </summary>
        /// <param name="targetElement">The element to be enqueued.</param>
        public void Enqueue(T targetElement)
        {
            lock (syncLock)
            {
                internalQueue.Enqueue(targetElement);
                queueSignalizer.Set(); 
            }
        }

        /// <summary>
        /// Thread safe enqueues a list array of items
        /// </summary>
        /// <param name="targetElements">The items to be enqueued.</param>
        public void EnqueueMultiple(T[] targetElements)
        {
            lock (syncLock)
            {
                foreach (T t in targetElements)
                {
                    internalQueue.Enqueue(t);
                }
                queueSignalizer.Set();
            }
        }

        /// <summary>
        /// Gets the count of the elements in the queue
        /// </summary>
        public int Count
        {
            get
            {
                int result;
                lock (syncLock)
                {
                    result = internalQueue.Count;
                }
                return result;
            }
        }

        /// <summary>
        /// Thread-safe, blocking dequeue operation
        /// </summary>
        /// <returns>Returns the element on the top of the queue just like a normal queue</returns>
        public T Dequeue()
        {
            T result = default (T);
            int targetCount;
            queueSignalizer.WaitOne();
            lock (syncLock)
            {
                targetCount = internalQueue.Count;
                if (targetCount > 0)
                {
                    result = internalQueue.Dequeue();
                    if (targetCount - 1 == 0)
                    {
                        queueSignalizer.Reset();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Unlocks the queue
        /// </summary>
        public void UnlockQueue()
        {
            lock (syncLock)
            {
                internalQueue.Clear();
                queueSignalizer.Set();
            }
        }

        /// <summary>
        /// Unlocks the queue and diques all queue items using the handler specified
        /// </summary>
        /// <param name="dequeuHandler">The action to be invoked for each item</param>
        public void UnlockQueue(Action<T> dequeuHandler)
        {
            if (dequeuHandler == null) throw new ArgumentNullException("dequeuHandler");

            lock (syncLock)
            {
                T item;
                while (internalQueue.Count > 0)
                {
                    item = internalQueue.Dequeue();
                    dequeuHandler(item);
                }
                queueSignalizer.Set();
            }
        }

        #region IDisposable Impl

        protected void Dispose(bool dispose)
        {
            if (dispose)
            {
                var tempEvent = queueSignalizer;
                if(tempEvent != null)
                {
                    tempEvent.Close();
                    queueSignalizer = null;
                }
            }
        }

        /// <summary>
        /// Disposes the native resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ThreadSafeQueue()
        {
            Dispose(false);
        }

        #endregion
    }
}

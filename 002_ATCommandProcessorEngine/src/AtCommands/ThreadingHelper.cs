/*
 * Waits until every handle in a list is signaled, and avoids WaitHandle.WaitAll on STA threads,
 * where it does not support multiple handles.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;

namespace ATCommandProcessorEngine.AtCommands
{
    public static class ThreadingHelper
    {
        public static bool WaitAll(List<ManualResetEvent> eventList, int millisecondsTimeout)
        {
            // Converts the events to WaitHandle so both overloads share one implementation.
            List<WaitHandle> handleList = eventList.ConvertAll(ev => ev as WaitHandle);

            return WaitAll(handleList, millisecondsTimeout);
        }

        public static bool WaitAll(List<WaitHandle> waitHandles, int millisecondsTimeout)
        {
            bool result = true;

            // On an STA thread the handles are waited on one by one, each with the full timeout,
            // so three handles at 1000 ms can take up to 3000 ms; the result is true only if every
            // wait succeeded.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (WaitHandle waitHandle in waitHandles)
                {
                    result &= waitHandle.WaitOne(millisecondsTimeout, false);
                }
            }
            else if (millisecondsTimeout >= 0)
            {
                result = WaitHandle.WaitAll(waitHandles.ToArray(), millisecondsTimeout, false);
            }
            else
            {
                // A negative timeout uses the overload that waits without limit.
                result = WaitHandle.WaitAll(waitHandles.ToArray());
            }

            return result;
        }
    }
}

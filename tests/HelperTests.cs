/*
 * Checks the engine's helper pieces one by one: edit distance and similarity, ordered difference,
 * SIM status text, regex group checks, attribute lookup, the blocking and thread-driven queues,
 * and the timer and lock wrappers. The concurrency tests use short Join timeouts, sleeps and
 * ModemSession.Eventually, so a Join that returns false within its limit shows a thread is still
 * blocked.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using ATCommandProcessorEngine;
using ATCommandProcessorEngine.AtCommands.PinOperations;
using ATCommandProcessorEngine.Common;
using Xunit;

namespace Tests
{
    public class HelperTests
    {
        [Fact]
        public void SimilarityFollowsTheLevenshteinDistance()
        {
            Assert.Equal(3, Utilities.GetLevensteinDistance("kitten", "sitting"));
            Assert.Equal(0, Utilities.GetLevensteinDistance("same", "same"));
            Assert.Equal(4, Utilities.GetLevensteinDistance("", "four"));
            // Similarity is one minus the distance over the longer length: kitten to sitting is 3
            // edits over 7 characters, about 0.571, compared to 6 decimal places.
            Assert.Equal(1 - 3.0 / 7, "kitten".GetSimilarity("sitting"), 6);
            Assert.Equal(1, "a".GetSimilarity("a"));
            Assert.Throws<ArgumentNullException>(() => Utilities.GetSimilarity(null, "a"));
        }

        [Fact]
        public void ExceptKeepsTheOrderAndLeavesOutTheListed()
        {
            // Repeated values that are kept all survive in their order, so this is not a set
            // operation.
            Assert.Equal(new[] { 1, 3, 1 }, Utilities.Except(new[] { 1, 2, 3, 1 }, new List<int> { 2 }));
            Assert.Equal(new[] { 1, 2 }, Utilities.Except(new[] { 1, 2 }, new List<int>()));
            Assert.Throws<ArgumentNullException>(() => Utilities.Except(new[] { 1 }, null));
        }

        [Theory]
        [InlineData("READY", SimStatusType.Ready)]
        [InlineData(" SIM PIN2 ", SimStatusType.Pin2Required)]
        [InlineData("sim puk2", SimStatusType.Puk2Required)]
        [InlineData("SIM PIN", SimStatusType.PinRequired)]
        [InlineData("SIM PUK", SimStatusType.PukRequired)]
        [InlineData("PH-NET PIN", SimStatusType.Unassigned)]
        public void SimStatusTextIsParsed(string text, SimStatusType expected)
        {
            Assert.Equal(expected, Utilities.ParseStringToSimStatus(text));
        }

        [Fact]
        public void GroupsMatchOnlyWhenEveryRequiredGroupSucceeded()
        {
            // Group 2 is optional and fails here, so the default check, which needs every group to
            // succeed, gives false.
            var partial = Regex.Match("a", "(a)(b)?");
            Assert.False(Utilities.CheckGroupsMatch(partial));
            Assert.True(Utilities.CheckGroupsMatch(Regex.Match("ab", "(a)(b)")));
            // The flags cover groups 0 to 2, with the whole match first. A false flag lets that
            // group fail, and an array of the wrong length throws.
            Assert.True(Utilities.CheckGroupsMatch(partial, new[] { true, true, false }));
            Assert.False(Utilities.CheckGroupsMatch(partial, new[] { true, true, true }));
            Assert.Throws<Exception>(() => Utilities.CheckGroupsMatch(partial, new[] { true }));
        }

        /// <summary>
        /// The property exists only to carry an attribute for the lookup test.
        /// </summary>
        [RegexBinding(GroupName = "none")]
        public int Bound { get; set; }

        [Fact]
        public void CustomAttributesAreFoundOnTypesAndMembers()
        {
            Assert.NotNull(Utilities.GetCustomAttribute<SerializableAttribute>(typeof(CommandProcessorConnectionClosedException)));
            Assert.Null(Utilities.GetCustomAttribute<SerializableAttribute>(typeof(HelperTests)));
            Assert.Equal("none", Utilities.GetCustomAttribute<RegexBindingAttribute>(GetType().GetProperty("Bound")).GroupName);
        }

        [Fact]
        public void ThreadSafeQueueBlocksUntilEnqueuedAndHandsTheRestToUnlock()
        {
            using var queue = new ThreadSafeQueue<string>();
            string dequeued = null;
            var consumer = new Thread(() => dequeued = queue.Dequeue());
            consumer.Start();
            // Join returning false after 100 ms shows that Dequeue blocks on an empty queue.
            Assert.False(consumer.Join(100));
            queue.Enqueue("first");
            Assert.True(consumer.Join(1000));
            Assert.Equal("first", dequeued);

            queue.EnqueueMultiple(new[] { "a", "b" });
            Assert.Equal(2, queue.Count);
            var released = new List<string>();
            // UnlockQueue hands the waiting items to the callback in order and empties the queue,
            // after which Dequeue returns null instead of blocking.
            queue.UnlockQueue(released.Add);
            Assert.Equal(new[] { "a", "b" }, released);
            Assert.Null(queue.Dequeue());

            queue.Enqueue("cleared");
            // After Clear, Dequeue blocks again even though the queue was unlocked before, until
            // UnlockQueue releases it.
            queue.Clear();
            var waiting = new Thread(() => queue.Dequeue());
            waiting.Start();
            Assert.False(waiting.Join(100));
            queue.UnlockQueue();
            Assert.True(waiting.Join(1000));
        }

        [Fact]
        public void ThreadConsumedQueueProcessesItemsOnItsThreadUntilStopped()
        {
            var processed = new List<string>();
            using var queue = new ThreadConsumedQueue<string>(item => { lock (processed) processed.Add(item + Thread.CurrentThread.Name); });
            // An item enqueued before StartProcessing is not processed, since the count below
            // reaches only 3.
            queue.Enqueue("ignored before start");
            queue.StartProcessing();
            queue.Enqueue("one");
            queue.Enqueue(new[] { "two", "three" });
            ModemSession.Eventually(() => { lock (processed) return processed.Count == 3; });
            // The handler appends the thread name, which shows that items run on the queue's own
            // named thread.
            Assert.Equal("oneThread Consumed Queue Processor", processed[0]);

            queue.StopProcessing();
            // Items enqueued after StopProcessing are not processed, and a later StartProcessing
            // resumes work.
            queue.Enqueue("after stop");
            Thread.Sleep(100);
            Assert.Equal(3, processed.Count);

            queue.StartProcessing();
            queue.Enqueue("again");
            ModemSession.Eventually(() => { lock (processed) return processed.Count == 4; });
        }

        [Fact]
        public void TimerWrapperHandsOnTheStoppedWatch()
        {
            Stopwatch watch = null;
            using (new TimerWrapper(w => watch = w))
            {
                Thread.Sleep(20);
            }

            // The callback receives the watch already stopped when the wrapper is disposed, and
            // the 15 ms bound leaves margin below the 20 ms sleep.
            Assert.False(watch.IsRunning);
            Assert.True(watch.ElapsedMilliseconds >= 15);
        }

        [Fact]
        public void InternalLockHoldsTheMonitorUntilDisposed()
        {
            var target = new object();
            using (new InternalLock(target))
            {
                // The probe uses another thread because Monitor is reentrant, so a try from the
                // holding thread would succeed.
                Assert.False(EnterFromAnotherThread(target));
            }

            Assert.True(EnterFromAnotherThread(target));

            using var held = new ManualResetEventSlim();
            // A second thread holds the monitor for 100 ms. InternalLock then waits for it, and
            // inside the using the monitor belongs to this thread.
            var holder = new Thread(() => { lock (target) { held.Set(); Thread.Sleep(100); } });
            holder.Start();
            held.Wait();
            using (new InternalLock(target))
            {
                Assert.True(Monitor.IsEntered(target));
            }
        }

        static bool EnterFromAnotherThread(object target)
        {
            bool entered = false;
            // The probe exits at once when it gets in, so it never leaves the monitor held.
            var thread = new Thread(() => { entered = Monitor.TryEnter(target); if (entered) Monitor.Exit(target); });
            thread.Start();
            thread.Join();
            return entered;
        }
    }
}

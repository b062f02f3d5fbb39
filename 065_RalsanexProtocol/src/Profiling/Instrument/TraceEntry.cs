/*
 * Records profiling events in the shared TraceLog. ScopedTrace appends an "IN" entry and returns
 * it; disposing that entry appends an "OUT" entry with the same Id, SubId and statuses, so a using
 * block brackets a scope, while Checkpoint appends a single "CHK" entry. Nothing is stored unless
 * TraceLog.Instance.Enabled is true, and every static overload except the four-argument Checkpoint
 * also needs its category enabled in TraceCategoryLoader. Appending and timestamping share one
 * static lock.
 */
using System;
using System.Threading;

namespace Ralsanex.Protocol.Profiling.Instrument
{
    public class TraceEntry : IDisposable
    {
        /// <summary>
        /// Public and writable: Dispose reads Id, SubId, Status1 and Status2 at that moment, so
        /// changes made inside the scope appear in the "OUT" entry.
        /// </summary>
        public string Id;
        public string SubId;
        public string Flag;
        public int Status1;
        public int Status2;

        /// <summary>
        /// Set to the constructing thread's managed id; an "OUT" entry gets the id of the thread
        /// that calls Dispose.
        /// </summary>
        public int ThreadId;
        public uint Timestamp;

        private TraceEntry() : this(String.Empty, String.Empty, String.Empty, 0, 0) { }
        /// <summary>
        /// Leaves every field at its default, with ThreadId 0; only NotRunningTraceEntry calls it.
        /// </summary>
        private TraceEntry(bool running) { }
        private TraceEntry(TraceEntry copy) : this(copy.Id, copy.SubId, copy.Flag, copy.Status1, copy.Status2) { }
        private TraceEntry(string theId, string theSubId, string theFlag, int theStatus1, int theStatus2) 
        {
            this.Id = theId;
            this.SubId = theSubId;
            this.Flag = theFlag;
            this.Status1 = theStatus1;
            this.Status2 = theStatus2;
            this.ThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        #region 'Static' Trace Entries
        static object s_syncRoot = new object();

        /// <summary>
        /// One shared instance is returned for every disabled trace; its empty Dispose means
        /// sharing it adds nothing to the log.
        /// </summary>
        static NotRunningTraceEntry s_notRunningTraceEntry = new NotRunningTraceEntry();
        public class NotRunningTraceEntry : TraceEntry
        {
            public NotRunningTraceEntry() : base(false) { }
            public override void Dispose() { }
        }

        public static TraceEntry ScopedTrace(string theId, string theSubId)
        {
            return ScopedTrace(theId, theSubId, TraceCategory.NotCategorized);
        }

        public static TraceEntry ScopedTrace(string theId, string theSubId, TraceCategory category)
        {
            if (TraceCategoryLoader.IsCategoryEnabled(category) == true)
            {
                return InternalAddTrace(theId, theSubId, "IN", 0, 0);
            }
            return s_notRunningTraceEntry;
        }

        public static TraceEntry ScopedTrace(string theId, string theSubId, int theStatus1, int theStatus2)
        {
            return ScopedTrace(theId, theSubId, theStatus1, theStatus2, TraceCategory.NotCategorized);
        }

        public static TraceEntry ScopedTrace(string theId, string theSubId, int theStatus1, int theStatus2, TraceCategory category)
        {
            if (TraceCategoryLoader.IsCategoryEnabled(category) == true)
            {
                return InternalAddTrace(theId, theSubId, "IN", theStatus1, theStatus2);
            }
            return s_notRunningTraceEntry;
        }

        public static void Checkpoint(string theId, string theSubId)
        {
            Checkpoint(theId, theSubId, TraceCategory.NotCategorized);
        }

        public static void Checkpoint(string theId, string theSubId, TraceCategory category)
        {
            if (TraceCategoryLoader.IsCategoryEnabled(category) == true)
            {
                InternalAddTrace(theId, theSubId, "CHK", 0, 0);
            }
        }

        /// <summary>
        /// Unlike the other overloads, this one is gated only by TraceLog.Enabled, not by any
        /// category.
        /// </summary>
        public static void Checkpoint(string theId, string theSubId, int theStatus1, int theStatus2)
        {
            InternalAddTrace(theId, theSubId, "CHK", theStatus1, theStatus2);
        }

        public static void Checkpoint(string theId, string theSubId, int theStatus1, int theStatus2, TraceCategory category)
        {
            if (TraceCategoryLoader.IsCategoryEnabled(category) == true)
            {
                InternalAddTrace(theId, theSubId, "CHK", theStatus1, theStatus2);
            }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Appends the closing "OUT" entry without a category check; the category was already
        /// checked when the "IN" entry was made.
        /// </summary>
        public virtual void Dispose()
        {
            InternalAddTrace(this.Id, this.SubId, "OUT", this.Status1, this.Status2);
        }
        #endregion

        private static TraceEntry InternalAddTrace(string theId, string theSubId, string theFlag, int theStatus1, int theStatus2)
        {
            TraceEntry retVal = null;
            // With the log disabled this returns null, so ScopedTrace can hand back null; a using
            // statement skips Dispose on null.
            if (TraceLog.Instance.Enabled == true)
            {
                retVal = new TraceEntry(theId, theSubId, theFlag, theStatus1, theStatus2);
                StampAndAddToLog(retVal);
            }
            return retVal;
        }

        private static void StampAndAddToLog(TraceEntry entry)
        {
            lock (s_syncRoot)
            {
                // The entry is a reference, so the stamp set below shows up in the logged entry.
                // Since both steps share the lock, list order follows counter order, apart from
                // the uint wrap.
                TraceLog.Instance.AddEntry(entry);

                ulong tempStamp = 0;
                NativePerformanceFunctions.QueryPerformanceCounter(out tempStamp);
                // Converts counter ticks to microseconds. For example, 20,000,000 ticks at 10 MHz
                // is 2,000,000 µs. The uint cast then wraps values above
                // 4,294,967,295, which is about 71.6 minutes.
                double timestampTemp = (tempStamp * 1000000.0) / (double)TraceLog.Instance.Frequency;
                entry.Timestamp = (uint)(ulong)timestampTemp;
            }
        }
    }
}

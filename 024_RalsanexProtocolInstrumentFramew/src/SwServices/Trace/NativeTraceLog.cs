/*
 * Records a shared, in-memory sequence of trace events with microsecond timestamps from the
 * Windows performance counter. Entries are written only while TraceLog.Instance is enabled, and
 * ScopedTrace and the category-taking Checkpoint overloads also require the category to be enabled
 * in TraceCategoryLoader. ScopedTrace writes an "IN" entry and returns it, so that disposing it
 * writes the matching "OUT" entry; Checkpoint writes a single "CHK" entry. Each entry is appended
 * and stamped under a lock. TraceLog holds the entries in insertion order, caches the counter
 * frequency, and renders entries as text for the console command or a file.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Framework.SwServices.Trace
{

    /// <summary>
    /// Windows performance-counter calls; the counter and the frequency are returned as unsigned
    /// 64-bit values.
    /// </summary>
    public class NativePerformanceFunctions
    {
        [DllImport("Kernel32.dll", PreserveSig = true)]
        public static extern bool QueryPerformanceCounter
                (out ulong lpPerformanceCount);

        [DllImport("Kernel32.dll", PreserveSig = true)]
        public static extern bool QueryPerformanceFrequency
                (out ulong lpFrequency);
    }

    public class TraceEntry : IDisposable
    {
        /// <summary>
        /// Shared by all threads, so appending to TraceLog's list and stamping the entry happen one
        /// thread at a time.
        /// </summary>
        private static readonly object s_syncRoot = new object();

        public String Id;

        public String SubId;

        public String Flag;

        public int Status1;

        public int Status2;

        public int ThreadId;

        /// <summary>
        /// Microseconds from the performance counter, truncated to 32 bits; it is set after the
        /// entry is already in the log.
        /// </summary>
        public UInt32 Timestamp;

        /// <summary>
        /// Returned whenever the category is disabled. Its empty Dispose means a using block around
        /// it records no "OUT" entry.
        /// </summary>
        private static readonly NotRunningTraceEntry s_notRunningTraceEntry = new NotRunningTraceEntry();

        public class NotRunningTraceEntry : TraceEntry
        {
            public NotRunningTraceEntry() : base(false)
            {
            }

            public override void Dispose()
            {
            }
        }

        //Default constructor for TraceEntry serializer
        private TraceEntry()
            : this(String.Empty, String.Empty, String.Empty, 0, 0)
        {
        }

        /// <summary>
        /// Leaves every field at its default; it is used only to build the not-running entry.
        /// </summary>
        private TraceEntry(bool running)
        {
        }

        private TraceEntry(TraceEntry copy)
            : this(copy.Id, copy.SubId, copy.Flag, copy.Status1, copy.Status2)
        {
        }

        private TraceEntry(String theId, String theSubId, String theFlag, int theStatus1, int theStatus2)
        {
            Id = theId;
            SubId = theSubId;
            Flag = theFlag;
            Status1 = theStatus1;
            Status2 = theStatus2;
            // Captures the thread that creates the entry, so an "OUT" entry records the thread
            // that disposes the scope.
            ThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
        }

        public static TraceEntry ScopedTrace(String theId, String theSubId)
        {
            return ScopedTrace(theId, theSubId, TraceCategory.NotCategorized);
        }

        public static TraceEntry ScopedTrace(String theId, String theSubId, TraceCategory category)
        {
            if (TraceCategoryLoader.IsCategoryEnabled(category))
            {
                // Returns null when TraceLog is disabled; a using statement over null skips
                // Dispose, so no "OUT" entry follows.
                return InternalAddTrace(theId, theSubId, "IN", 0, 0);
            }
            return s_notRunningTraceEntry;
        }

        public static TraceEntry ScopedTrace(String theId, String theSubId, int theStatus1, int theStatus2)
        {
            return ScopedTrace(theId, theSubId, theStatus1, theStatus2, TraceCategory.NotCategorized);
        }

        public static TraceEntry ScopedTrace(String theId, String theSubId, int theStatus1, int theStatus2, TraceCategory category)
        {
            if (TraceCategoryLoader.IsCategoryEnabled(category))
            {
                return InternalAddTrace(theId, theSubId, "IN", theStatus1, theStatus2);
            }
            return s_notRunningTraceEntry;
        }

        public static void Checkpoint(String theId, String theSubId)
        {
            Checkpoint(theId, theSubId, TraceCategory.NotCategorized);
        }

        public static void Checkpoint(String theId, String theSubId, TraceCategory category)
        {
            if (TraceCategoryLoader.IsCategoryEnabled(category))
            {
                InternalAddTrace(theId, theSubId, "CHK", 0, 0);
            }
        }

        public static void Checkpoint(String theId, String theSubId, int theStatus1, int theStatus2)
        {
            InternalAddTrace(theId, theSubId, "CHK", theStatus1, theStatus2);
        }

        public static void Checkpoint(String theId, String theSubId, int theStatus1, int theStatus2, TraceCategory category)
        {
            if (TraceCategoryLoader.IsCategoryEnabled(category))
            {
                InternalAddTrace(theId, theSubId, "CHK", theStatus1, theStatus2);
            }
        }

        public virtual void Dispose()
        {
            // Writes a new "OUT" entry that carries this entry's ids and status values; this entry
            // itself is not changed.
            InternalAddTrace(Id, SubId, "OUT", Status1, Status2);
        }

        private static TraceEntry InternalAddTrace(string theId, string theSubId, string theFlag, int theStatus1, int theStatus2)
        {
            TraceEntry te = null;

            if (TraceLog.Instance.Enabled)
            {
                te = new TraceEntry(theId, theSubId, theFlag, theStatus1, theStatus2);
                StampAndAddToLog(te);
            }

            return te;
        }

        private static void StampAndAddToLog(TraceEntry entry)
        {
            ulong perfTimerValue;
            double ticks;

            lock (s_syncRoot)
            {
                TraceLog.Instance.AddEntry(entry);

                NativePerformanceFunctions.QueryPerformanceCounter(out perfTimerValue);
                // Converts counter ticks to microseconds: with a 10,000,000 Hz frequency, a
                // counter of 25,000,000 gives 2,500,000.
                ticks = perfTimerValue * 1000000.0 / TraceLog.Instance.Frequency;

                // In the default unchecked context only the low 32 bits are kept, so the stamp
                // wraps after 2^32 microseconds, about 71.6 minutes.
                entry.Timestamp = (UInt32) (ulong) ticks;
            }
        }
    }

    public class TraceLog
    {
        private bool isEnabled;
        private ulong frequency;

        public bool Enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public ulong Frequency
        {
            get
            {
                // Zero marks the frequency as not yet fetched; after the first successful query,
                // the cached value is returned.
                if (frequency == 0)
                {
                    NativePerformanceFunctions.QueryPerformanceFrequency(out frequency);
                }

                return frequency;
            }
        }

        public int LogEntryCount
        {
            get { return traceEntries.Count; }
        }

        public void Clear()
        {
            traceEntries.Clear();
        }

        public void AddEntry(TraceEntry entry)
        {
            traceEntries.Add(entry);
        }

        public void DumpToFile()
        {
            // The file is overwritten each time because append is false, and an empty log leaves
            // an empty file.
            string entries = traceEntries.Count > 0 ? GetLogEntries(traceEntries.Count, "\r\n") : string.Empty;
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"/QUICK_PERF_TRACE_RESULTS.log", false))
            {
                sw.Write(entries);
                sw.Flush();
            }
        }

        public string GetLogEntries(int numberOfItems, string newLineCharSequence)
        {
            // Zero or more than the stored count throws; DumpToFile skips this call for an empty log.
            if (numberOfItems == 0 || numberOfItems > traceEntries.Count)
            {
                throw new ArgumentOutOfRangeException("numberOfItems");
            }

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            // Walks from index 0, so a request for n items returns the n oldest entries. Each
            // entry takes two lines, for example "Id - Sub - IN", then the status, thread and
            // timestamp values as eight-digit hex.
            for (int idx = 0; idx < numberOfItems; idx++)
            {
                TraceEntry curEntry = traceEntries[idx];
                
                result.Append(string.Format("{0} - {1} - {2}{3}", 
                    curEntry.Id,
                    curEntry.SubId,
                    curEntry.Flag,
                    newLineCharSequence));
                
                result.Append(string.Format("    0x{0:X8} - 0x{1:X8} - 0x{2:X8} TS: 0x{3:X8}{4}", 
                    curEntry.Status1,
                    curEntry.Status2,
                    curEntry.ThreadId,
                    curEntry.Timestamp,
                    newLineCharSequence));
            }

            return result.ToString();
        }

        private readonly List<TraceEntry> traceEntries = new List<TraceEntry>();

        public TraceLog()
        {

        }

        /// <summary>
        /// The single log shared by TraceEntry, TraceLogCommand and the file dump.
        /// </summary>
        public static TraceLog Instance = new TraceLog();
    }
}

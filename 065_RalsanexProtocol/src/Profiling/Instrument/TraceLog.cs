/*
 * Holds the process-wide list of trace entries that TraceEntry appends to, plus the on/off switch
 * and the cached counter frequency used to turn ticks into microseconds. GetLogEntries renders the
 * oldest entries as text, and DumpToFile writes the whole list to a fixed file.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Profiling.Instrument
{
    public class TraceLog
    {
        public static TraceLog Instance = new TraceLog();

        private List<TraceEntry> traceEntries = new List<TraceEntry>();
	    /// <summary>
	    /// Off by default, so InternalAddTrace stores nothing until Enabled is set.
	    /// </summary>
	    private bool isEnabled = false;
        private ulong frequency = 0;

        public bool Enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public ulong Frequency
        {
            get
            {
                // Zero means not yet queried; the first read asks the OS and caches the rate.
                if (frequency == 0) NativePerformanceFunctions.QueryPerformanceFrequency(out frequency);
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
            string entries = traceEntries.Count > 0 ? this.GetLogEntries(traceEntries.Count, "\r\n") : string.Empty;
            // Opens with append false, so each dump replaces the file's earlier contents.
            using (StreamWriter sw = new StreamWriter("/QUICK_PERF_TRACE_RESULTS.log", false))
            {
                sw.Write(entries);
                sw.Flush();
            }
        }

        public string GetLogEntries(int numberOfItems, string newLineCharSequence)
        {
            // Passing 0 throws, so DumpToFile skips this call for an empty log. A negative count gets past this
            // check and produces empty output.
            if ((numberOfItems == 0) || (numberOfItems > traceEntries.Count))
            {
                throw new System.ArgumentOutOfRangeException("numberOfItems");
            }

            StringBuilder stringBuilderTemp = new StringBuilder();
            // Takes entries from index 0, so a count of N gives the N oldest, not the latest.
            for (int itemIndex = 0; itemIndex < numberOfItems; itemIndex++)
            {
                TraceEntry entry = traceEntries[itemIndex];
                stringBuilderTemp.Append(string.Format("{0} - {1} - {2}{3}", entry.Id, entry.SubId, entry.Flag, newLineCharSequence));
                // Two lines per entry; for Status1 255, Status2 -1, ThreadId 10 and Timestamp 4096
                // the second line is "    0x000000FF - 0xFFFFFFFF - 0x0000000A TS: 0x00001000".
                stringBuilderTemp.Append(string.Format("    0x{0:X8} - 0x{1:X8} - 0x{2:X8} TS: 0x{3:X8}{4}", entry.Status1, entry.Status2, entry.ThreadId, entry.Timestamp, newLineCharSequence));
            }
            return stringBuilderTemp.ToString();
        }
    }
}

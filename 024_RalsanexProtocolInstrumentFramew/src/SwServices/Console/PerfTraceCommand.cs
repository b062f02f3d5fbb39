/*
 * Collects named timing results in a shared table and serves them as the "ptrace" console command.
 * PerfTrace calls AddEntry with each measured duration and the thread's kernel and user time,
 * which either creates a PerfTimerResultItem for the name or adds to the existing one. Execute
 * reads the subcommand in args[1] and then toggles IsEnabled, clears the table, or renders it as
 * semicolon-separated text, either whole or filtered by average, count or total. Adding, clearing
 * and listing entries lock syncRoot because results can arrive from several threads.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Ralsanex.Protocol.Instrument.Framework.SwServices.Trace;


namespace Ralsanex.Protocol.Instrument.Framework.SwServices.Console
{
    /// <summary>
    /// Expose an interface to the PerfTrace mechanism for ConsoleCommand class
    /// </summary>
    public class PerfTraceCommand : ConsoleCommand
    {
        /// <summary>
        /// Created at type initialization. PerfTrace reads IsEnabled from this instance, so the
        /// enable and disable subcommands decide whether new PerfTrace objects measure anything.
        /// </summary>
        private static readonly PerfTraceCommand s_instance = new PerfTraceCommand("ptrace");

        /// <summary>
        /// Keyed by trace message; each key has exactly one result item, which accumulates every
        /// reported call.
        /// </summary>
        private readonly Dictionary<string, PerfTimerResultItem> m_traceTable;
        /// <summary>
        /// Starts true. PerfTrace reads it only when an instance is constructed, so toggling it
        /// does not affect traces that are already running.
        /// </summary>
        private bool m_isEnabled;

        private Object syncRoot = new Object();

        /// <summary>
        /// Constructor.
        /// </summary>
        public PerfTraceCommand(string commandName)
            : base(commandName)
        {
            m_traceTable = new Dictionary<string, PerfTimerResultItem>();
            m_isEnabled = true;
        }

        /// <summary>
        /// Singleton design pattern.
        /// </summary>
        public static PerfTraceCommand Instance
        {
            get
            {
                return s_instance;
            }
        }

        /// <summary>
        /// Returns Help string for the PerTrace.
        /// </summary>
        public string HelpString
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append("Show performance trace.\r\n");
                sb.Append("ptrace avg <avg>     - stats on PerfTrace with average more than <avg>.\r\n");
                sb.Append("ptrace cnt <cnt>     - stats on PerfTrace with count more than <cnt>.\r\n");
                sb.Append("ptrace tot <tot>     - stats on PerfTrace with total time more than <tot>.\r\n");
                sb.Append("ptrace all           - display all stats.\r\n");
                sb.Append("ptrace allx          - display all stats, Excel-friendly format.\r\n");
                sb.Append("ptrace clear         - clear stats.\r\n");
                sb.Append("ptrace enable        - enable PerfTrace.\r\n");
                sb.Append("ptrace disable       - disable PerfTrace.\r\n");
                sb.Append("ptrace [h]elp        - Show the help.\r\n");

                return sb.ToString();
            }
        }

        public bool IsEnabled
        {
            get
            {
                return m_isEnabled;
            }
        }

        /// <summary>
        /// Commend execution.
        /// </summary>
        public override string Execute(string[] args)
        {
            // The subcommand is read from args[1]. With no second argument, or with one that
            // matches nothing below, the help text is returned.
            if (args.Length > 1)
            {
                if (args[1].Trim() == "help" || args[1].Trim() == "h")
                {
                    return HelpString;
                }

                if (args[1].Trim() == "avg")
                {
                    return GetAverageStatistics(args);
                }
                if (args[1].Trim() == "cnt")
                {
                    return GetCountStatistics(args);
                }
                if (args[1].Trim() == "tot")
                {
                    return GetTotalStatistics(args);
                }
                if (args[1].Trim() == "enable")
                {
                    m_isEnabled = true;
                    return "The console was enabled \r\n";
                }
                if (args[1].Trim() == "disable")
                {
                    m_isEnabled = false;
                    return "The console was disable \r\n";
                }

                // Both "all" and "allx" produce the same semicolon-separated table from ToString.
                if (args[1] == "all" || args[1] == "allx")
                {
                    return ToString();
                }

                // Clear empties the table under the lock and leaves the enabled state unchanged.
                if (args[1] == "clear")
                {

                    Clear();
                    return "The output buffer was cleared\r\n";
                }

                return HelpString;
            }

            return HelpString;
        }

        /// <summary>
        /// Adds a new entry to the PerfTrace.
        /// </summary>
        public void AddEntry(string itemName, double newTiming,
            long kernelTime, long userTime)
        {
            // Creating the item and adding the result happen under one lock, so two threads
            // reporting a new name cannot both try to Add it.
            lock (syncRoot)
            {
                if (!m_traceTable.ContainsKey(itemName))
                {
                    m_traceTable.Add(itemName, new PerfTimerResultItem(itemName));
                }

                // Synchronized; callers on different threads write into the same dictionary.
                m_traceTable[itemName].AddResult(newTiming, kernelTime, userTime);
            }
        }

        /// <summary>
        /// Clears all the PerfTrace results.
        /// </summary>
        public void Clear()
        {
            lock (syncRoot)
                m_traceTable.Clear();
        }

        /// <summary>
        /// Prints all the results to a string.
        /// </summary>
        public override string ToString()
        {
            // The columns are name, count, total seconds, kernel and user time, max seconds and
            // average seconds. Timings print with up to six decimals; for example, 0.1234567
            // prints as 0.123457.
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\nName;Cnt;tot;totKernel;totUser;max;avg;\r\n");

            lock (syncRoot)
            foreach (var kvp in m_traceTable)
            {
                sb.Append(kvp.Value.Name);
                sb.Append(";");
                sb.Append(kvp.Value.Count);
                sb.Append(";");
                sb.Append(kvp.Value.TotalTime.ToString("##0.######"));
                sb.Append(";");
                
                // Thread times arrive as GetThreadTimes differences in 100-nanosecond units, so
                // integer division by 10 prints microseconds; for example, 15437 becomes 1543.
                var kernelTime = kvp.Value.TotalKernelTime / 10;
                sb.Append(kernelTime.ToString());
                sb.Append(";");

                var userTime = kvp.Value.TotalUserTime / 10;
                sb.Append(userTime.ToString());
                sb.Append(";");

                sb.Append(kvp.Value.MaxTime.ToString("##0.######"));
                sb.Append(";");
                sb.Append(kvp.Value.AverageTime.ToString("##0.######"));
                sb.Append(";\r\n");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets the results with the Average more then the specified value.
        /// </summary>
        public string GetAverageStatistics(string[] args)
        {
            // The threshold comes only from a third argument, as in "ptrace avg 0.01". A missing,
            // extra or unparsable value leaves it at 0, which lists every entry with a positive
            // average.
            double limit = 0;
            if (args.Length == 3)
            {
                try
                {
                    limit = double.Parse(args[2].Trim());
                }
                catch (Exception)
                {
                    limit = 0;
                }
            }

            StringBuilder sb = new StringBuilder();

            sb.Append("\r\nNumber of entries ");
            sb.Append(m_traceTable.Count.ToString());
            sb.Append("\r\n");

            double avg;
            lock (syncRoot)
            foreach (var kvp in m_traceTable)
            {
                // Recomputed from total and count rather than read from AverageTime. Count is at
                // least 1 because AddEntry always adds a result right after creating an item. For
                // example, a total of 0.5 s over 4 calls gives 0.125, which is listed only when
                // the limit is below it.
                avg = kvp.Value.TotalTime / kvp.Value.Count;
                if (avg > limit)
                {
                    sb.Append(kvp.Value.Name);
                    sb.Append(";");
                    // The average is appended with default double formatting, unlike the
                    // six-decimal max beside it.
                    sb.Append(avg);
                    sb.Append(";");
                    sb.Append(kvp.Value.MaxTime.ToString("##0.######"));
                    sb.Append(";");
                    sb.Append("\r\n");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets the results with the Count more then the specified value.
        /// </summary>
        public string GetCountStatistics(string[] args)
        {
            // Same threshold parsing as the average filter but as an integer, so "ptrace cnt 2.5"
            // fails to parse and falls back to 0.
            int limit = 0;
            if (args.Length == 3)
            {
                try
                {
                    limit = int.Parse(args[2].Trim());
                }
                catch (Exception)
                {
                    limit = 0;
                }
            }

            StringBuilder sb = new StringBuilder();

            sb.Append("\r\nNumber of entries ");
            sb.Append(m_traceTable.Count.ToString());
            sb.Append("\r\n");

            lock (syncRoot)
            foreach (var kvp in m_traceTable)
            {
                // Strictly greater: with a limit of 10, an item called exactly 10 times is not
                // listed.
                if (kvp.Value.Count > limit)
                {
                    sb.Append(kvp.Value.Name);
                    sb.Append(";");
                    sb.Append(kvp.Value.Count);
                    sb.Append(";");
                    sb.Append("\r\n");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets the results with the Total time more then the specified value.
        /// </summary>
        public string GetTotalStatistics(string[] args)
        {
            // An integer threshold is compared against total time in seconds, so "ptrace tot 1"
            // lists items whose accumulated duration exceeds one second.
            int limit = 0;
            if (args.Length == 3)
            {
                try
                {
                    limit = int.Parse(args[2].Trim());
                }
                catch (Exception)
                {
                    limit = 0;
                }
            }

            StringBuilder sb = new StringBuilder();

            sb.Append("\r\nNumber of entries ");
            sb.Append(m_traceTable.Count.ToString());
            sb.Append("\r\n");

            lock (syncRoot)
            foreach (var kvp in m_traceTable)
            {
                if (kvp.Value.TotalTime > limit)
                {
                    sb.Append(kvp.Value.Name);
                    sb.Append(";");
                    sb.Append(kvp.Value.TotalTime);
                    sb.Append(";");
                    sb.Append("\r\n");
                }
            }

            return sb.ToString();
        }
    }
}

/*
 * Collects named timing results in a dictionary and reports them through the "ptrace" console
 * command. AddEntry creates or updates the per-name PerfTimerResultItem, and Execute picks a
 * report, a clear, or an enable/disable toggle from the second argument. All reads and writes of
 * the table lock syncRoot, so timings can be added from other threads while a report is being
 * built. The enabled flag is only stored and exposed through IsEnabled; AddEntry does not check
 * it, so callers decide whether to record.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ralsanex.Protocol.Profiling.Instrument
{
    /// <summary>
    /// Implement the "ptrace" command on the Protocol consol.
    /// </summary>
    public class PerfTraceCommand : ConsoleCommand
    {
        #region Static properties

        /// <summary>
        /// Created with the command name "ptrace" when the type is initialised; the constructor is
        /// public, so any other instance has its own separate table.
        /// </summary>
        private static PerfTraceCommand s_instance = new PerfTraceCommand("ptrace");

        /// <summary>
        /// Gets the only instance of the PerfTraceCommand.
        /// </summary>
        public static PerfTraceCommand Instance
        {
            get { return PerfTraceCommand.s_instance; }
        }
        #endregion

        #region Variables.

        /// <summary>
        /// Entries are keyed by item name; every access to them takes a lock on syncRoot.
        /// </summary>
        private Dictionary<string, PerfTimerResultItem> m_traceTable;
        /// <summary>
        /// Private lock object shared by AddEntry, Clear and all report methods.
        /// </summary>
        private object syncRoot = new object();

        /// <summary>
        /// Changed only by the "enable" and "disable" subcommands.
        /// </summary>
        private bool m_isEnabled;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandName">Console command.</param>
        public PerfTraceCommand(string commandName)
            : base(commandName)
        {
            this.m_traceTable = new Dictionary<string, PerfTimerResultItem>();

            // Tracing starts enabled.
            this.m_isEnabled = true;
        }
        #endregion

        #region Properties.

        /// <summary>
        /// Gets the holder of the help string.
        /// </summary>
        public string HelpString
        {
            get
            {
                // The text is rebuilt on every read, with CRLF line endings to match the other
                // console output.
                StringBuilder strBuilder = new StringBuilder();

                strBuilder.Append("Show performance trace.\r\n");
                strBuilder.Append("ptrace avg <avg>     - stats on PerfTrace with average more than <avg>.\r\n");
                strBuilder.Append("ptrace cnt <cnt>     - stats on PerfTrace with count more than <cnt>.\r\n");
                strBuilder.Append("ptrace tot <tot>     - stats on PerfTrace with total time more than <tot>.\r\n");
                strBuilder.Append("ptrace all           - display all stats.\r\n");
                strBuilder.Append("ptrace allx          - display all stats, Excel-friendly format.\r\n");
                strBuilder.Append("ptrace clear         - clear stats.\r\n");
                strBuilder.Append("ptrace enable        - enable PerfTrace.\r\n");
                strBuilder.Append("ptrace disable       - disable PerfTrace.\r\n");
                strBuilder.Append("ptrace [h]elp        - Show the help.\r\n");
                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// Gets if the PerfTrace is enable or not.
        /// </summary>
        public bool IsEnabled
        {
            get { return this.m_isEnabled; }
        }
        #endregion

        #region Methods.

        /// <summary>
        /// Execute the ptrace command.
        /// </summary>
        /// <param name="args"> Input parameters array. </param>
        /// <returns> Output result string. </returns>
        public override string Execute(string[] args)
        {
            // args[0] holds the command name itself, so an array such as {"ptrace"} has no
            // subcommand and gets the help text.
            if (args.Length <= 1)
            {
                return this.HelpString;
            }
            else if ((args[1].Trim() == "help") || (args[1].Trim() == "h"))
            {
                return this.HelpString;
            }
            else if ((args[1].Trim() == "avg"))
            {
                // The whole array is passed on; the report methods read their threshold from
                // args[2].
                return GetAverageStatistics(args);
            }
            else if ((args[1].Trim() == "cnt"))
            {
                return GetCountStatistics(args);
            }
            else if ((args[1].Trim() == "tot"))
            {
                return GetTotalStatistics(args);
            }
            else if ((args[1].Trim() == "enable"))
            {
                m_isEnabled = true;
                return "The console was enabled \r\n";
            }
            else if ((args[1].Trim() == "disable"))
            {
                m_isEnabled = false;
                return "The console was disable \r\n";
            }
            else if ((args[1] == "all") || (args[1] == "allx"))
            {
                // Unlike the other subcommands, "all" and "allx" are compared without Trim, and
                // both produce the same semicolon-separated table from ToString.
                return this.ToString();
            }
            else if ((args[1] == "clear"))
            {
                // Removes every item, so counts, totals and maxima all restart from zero.
                this.Clear();
                return "The output buffer was cleared\r\n";
            }
            else
                return HelpString;

        }

        /// <summary>
        /// This method add an entry to the trace list.
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="newTiming"></param>
        /// <param name="kernelTime"></param>
        /// <param name="userTime"></param>
        public void AddEntry(string itemName, double newTiming, long kernelTime, long userTime)
        {
            lock (syncRoot)
            {
                // The check and the Add run under the same lock, so two threads adding the same
                // new name cannot both reach Add, which would throw on the duplicate key.
                if (!m_traceTable.ContainsKey(itemName))
                {
                    m_traceTable.Add(itemName, new PerfTimerResultItem(itemName));
                }

                m_traceTable[itemName].AddResult(newTiming, kernelTime, userTime);
            }
        }

        /// <summary>
        /// Clear the buffer for the next trace.
        /// </summary>
        public void Clear()
        {
            lock (syncRoot)
                m_traceTable.Clear();
        }

        /// <summary>
        /// This method return the trace.
        /// </summary>
        /// <returns> Output result string. </returns>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();

            // Header column order must match the order in which each row is appended below.
            strBuilder.Append("\r\nName;Cnt;tot;totKernel;totUser;max;avg;\r\n");
            // Held for the whole loop so AddEntry or Clear cannot change the dictionary during
            // enumeration, which would make the enumerator throw.
            lock (syncRoot)
            foreach (KeyValuePair<string, PerfTimerResultItem> kv in m_traceTable)
            {
                strBuilder.Append(kv.Value.Name);
                strBuilder.Append(";");
                strBuilder.Append(kv.Value.Count);
                strBuilder.Append(";");
                // "##0.######" prints at least one integer digit and up to six decimals, dropping
                // trailing zeros: 1.5 gives "1.5" and 0.1234567 gives "0.123457".
                strBuilder.Append(kv.Value.TotalTime.ToString("##0.######"));
                strBuilder.Append(";");
                // Integer division truncates: a total of 12345 prints as 1234.
                long kernelTime = kv.Value.TotalKernelTime / 10;
                strBuilder.Append(kernelTime.ToString());
                strBuilder.Append(";");
                long userTime = kv.Value.TotalUserTime / 10;
                strBuilder.Append(userTime.ToString());
                strBuilder.Append(";");
                strBuilder.Append(kv.Value.MaxTime.ToString("##0.######"));
                strBuilder.Append(";");
                strBuilder.Append(kv.Value.AverageTime.ToString("##0.######"));
                strBuilder.Append(";");
                strBuilder.Append("\r\n");
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Get statistics with average greater than a minimum.
        /// </summary>
        /// <param name="args">Average in ms.</param>
        /// <returns>result</returns>
        public string GetAverageStatistics(string[] args)
        {
            // The threshold stays 0 when it is missing or fails to parse, and it is read only when
            // exactly three arguments are given, so "ptrace avg 5 x" uses 0.
            double avg = 0;
            if (args.Length == 3)
            {
                try
                {
                    // double.Parse follows the current culture's decimal separator.
                    avg = double.Parse(args[2].Trim());
                }
                catch (Exception)
                {
                    avg = 0;
                }
            }
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("\r\nNumber of entries ");
            strBuilder.Append(m_traceTable.Count.ToString());
            strBuilder.Append("\r\n");

            lock (syncRoot)
            foreach (KeyValuePair<string, PerfTimerResultItem> kv in m_traceTable)
            {
                double myavg;
                // The average is recomputed from TotalTime and Count rather than read from
                // AverageTime: a total of 10 over 4 results gives 2.5. It is then appended with
                // the default double format, not the six-decimal pattern.
                myavg = (double)kv.Value.TotalTime / kv.Value.Count;


                // Strictly greater, so an entry whose average equals the threshold is left out.
                if (myavg > avg)
                {
                    strBuilder.Append(kv.Value.Name);
                    strBuilder.Append(";");
                    strBuilder.Append(myavg);
                    strBuilder.Append(";");
                    strBuilder.Append(kv.Value.MaxTime.ToString("##0.######"));
                    strBuilder.Append(";");
                    strBuilder.Append("\r\n");
                }
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Get statistics with count greater than a minimum.
        /// </summary>
        /// <param name="args">Number of entries.</param>
        /// <returns>result</returns>
        public string GetCountStatistics(string[] args)
        {
            int count = 0;
            if (args.Length == 3)
            {
                try
                {
                    // int.Parse rejects "5.5", which makes the threshold fall back to 0 and lists
                    // every entry.
                    count = int.Parse(args[2].Trim());
                }
                catch (Exception)
                {
                    count = 0;
                }
            }
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("\r\nNumber of entries ");
            strBuilder.Append(m_traceTable.Count.ToString());
            strBuilder.Append("\r\n");

            lock (syncRoot)
            foreach (KeyValuePair<string, PerfTimerResultItem> kv in m_traceTable)
            {
                // Strict comparison: "ptrace cnt 3" lists entries recorded four or more times.
                if (kv.Value.Count > count)
                {
                    strBuilder.Append(kv.Value.Name);
                    strBuilder.Append(";");
                    strBuilder.Append(kv.Value.Count);
                    strBuilder.Append(";");
                    strBuilder.Append("\r\n");
                }
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Get statistics with total greater than a minimum.
        /// </summary>
        /// <param name="args">Total in ms.</param>
        /// <returns>result</returns>
        public string GetTotalStatistics(string[] args)
        {
            int total = 0;
            if (args.Length == 3)
            {
                try
                {
                    // The total threshold is parsed as an int even though TotalTime is compared as
                    // is, so "tot 2.5" falls back to 0.
                    total = int.Parse(args[2].Trim());
                }
                catch (Exception)
                {
                    total = 0;
                }
            }
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("\r\nNumber of entries ");
            strBuilder.Append(m_traceTable.Count.ToString());
            strBuilder.Append("\r\n");

            lock (syncRoot)
            foreach (KeyValuePair<string, PerfTimerResultItem> kv in m_traceTable)
            {
                // An entry with a total exactly equal to the threshold is not listed.
                if (kv.Value.TotalTime > total)
                {
                    strBuilder.Append(kv.Value.Name);
                    strBuilder.Append(";");
                    strBuilder.Append(kv.Value.TotalTime);
                    strBuilder.Append("\r\n");
                    strBuilder.Append(";");
                }
            }

            return strBuilder.ToString();
        }

        #endregion
    }
}

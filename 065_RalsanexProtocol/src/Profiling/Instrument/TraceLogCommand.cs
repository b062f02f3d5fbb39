/*
 * Console command that drives the shared TraceLog. Execute reads the subcommand from args[1] and
 * enables, disables, reports, clears or dumps entries, then returns the text to print. Every
 * constructor call sets TraceLog to enabled, so creating the static instance behind Instance turns
 * tracing on. Clearing and dumping are refused while tracing is enabled, so a dump needs a prior
 * "tracelog disable".
 */
using System;
using System.Text;

namespace Ralsanex.Protocol.Profiling.Instrument
{
    /// <summary>
    /// Console command to handle tracelog and tracelog commands
    /// </summary>
    public class TraceLogCommand : ConsoleCommand
    {
        /// <summary>
        /// Created no later than the first read of Instance, and its construction enables TraceLog.
        /// </summary>
        private static TraceLogCommand s_instance = new TraceLogCommand("tracelog");


        /// <summary>
        /// Constructor for Trace Log Command
        /// </summary>
        /// <param name="commandName"> The name of the command</param>
        public TraceLogCommand(string commandName)
            : base(commandName)
        {
            TraceLog.Instance.Enabled = true;
        }


        #region Methods and Properties

        /// <summary>
        /// Returns s_instance, the shared TraceLogCommand instance
        /// </summary>
        public static TraceLogCommand Instance
        {
            get
            {
                return s_instance;
            }
        }

        /// <summary>
        /// Gets help string for tracelog command
        /// </summary>
        public string HelpString
        {
            get
            {
                System.Text.StringBuilder text = new System.Text.StringBuilder();
                text.Append("tracelog enable                     - enable logging\r\n");
                text.Append("tracelog disable                    - disable logging\r\n");
                text.Append("tracelog status                     - current tracelog status\r\n");
                text.Append("tracelog clear                      - clears all accumulated entries\r\n");
                text.Append("tracelog all                        - lists all entries\r\n");
                text.Append("tracelog <number>                   - lists last N entries\r\n");
                return text.ToString();
            }
        }

        /// <summary>
        /// Reads TraceLog's flag directly, so it reflects changes made by other code as well as by
        /// this command.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return TraceLog.Instance.Enabled;
            }
        }

        /// <summary>
        /// Executes the command
        /// </summary>
        /// <param name="args">string array of arguments</param>
        /// <returns>string containing contents of the tracelog</returns>
        public override string Execute(string[] args)
        {
            string strReturn = "";

            // A missing subcommand, or "help" or "h", falls through to HelpString. Comparisons are
            // case-sensitive after trimming, so "Enable" is parsed as a number and reported as
            // wrong parameters.
            if (args.Length > 1 &&
                (args[1].Trim() != "help" &&
                args[1].Trim() != "h"))
            {

                if (args[1].Trim() == "enable")
                {
                    TraceLog.Instance.Enabled = true;
                    return "tracelog is now enabled. The SUI trace log is not limited in size\r\n";
                }
                else if (args[1].Trim() == "disable")
                {
                    TraceLog.Instance.Enabled = false;
                    return "tracelog is now disabled\r\n";
                }
                else if (args[1].Trim() == "status")
                {
                    string status = TraceLog.Instance.Enabled ? "Enabled" : "Disabled";
                    string entries = "";
                    // The entry count appears only while tracing is enabled; a disabled log prints
                    // just its status word.
                    if (TraceLog.Instance.Enabled)
                    {
                        entries = string.Format("({0} log entries)", TraceLog.Instance.LogEntryCount);
                    }
                    return string.Format("  Tracelog status: {0} {1}\r\n", status, entries);
                }
                else if ( args[1].Trim() == "clear" )
                {
                    // Clearing is blocked while tracing is enabled, so entries are discarded only
                    // after an explicit disable.
                    if ( TraceLog.Instance.Enabled)
                    {
                        return " ### Tracelog is enabled, cannot clear trace (use tracelog disable) ###\r\n";
                    }
                    TraceLog.Instance.Clear();
                    return "  Tracelog has been cleared \r\n";
                }
                else if (args[1].Trim() == "all")
                {
                    if ( TraceLog.Instance.Enabled)
                    {
                        return " ### Tracelog is enabled, cannot dump trace (use tracelog disable) ###\r\n";
                    }
                    if ( TraceLog.Instance.LogEntryCount == 0 )
                    {
                        return "  Tracelog is empty \r\n";
                    }
                    // All entries are requested by passing the current LogEntryCount as the count,
                    // with "\r\n" as the second argument.
                    return TraceLog.Instance.GetLogEntries(Convert.ToInt32(TraceLog.Instance.LogEntryCount), "\r\n");
                }
                else
                {
                    uint count = 0;
                    try
                    {
                        // UInt32.Parse rejects negative, non-numeric and oversized text. Zero, or
                        // a count above LogEntryCount, is forced into the same catch, so with 5
                        // entries both "tracelog 7" and "tracelog 0" print wrong parameters.
                        count = UInt32.Parse(args[1]);
                        if (!(count != 0 && count <= TraceLog.Instance.LogEntryCount))
                        {
                            throw new ArgumentException();
                        }
                    }
                    catch (Exception)
                    {
                        return " ### Wrong parameters ###\r\n";
                    }
                    // The range check runs before the enabled check. While tracing is on, an
                    // out-of-range number reports wrong parameters, and only a valid number
                    // reports that dumping is blocked.
                    if (TraceLog.Instance.Enabled)
                    {
                        return " ### Tracelog is enabled, cannot dump trace (use tracelog disable) ###\r\n";
                    }
                    if (TraceLog.Instance.LogEntryCount == 0)
                    {
                        return "  Tracelog is empty \r\n";
                    }
                    // With 5 entries and tracing disabled, "tracelog 3" passes 3 to GetLogEntries.
                    return TraceLog.Instance.GetLogEntries(Convert.ToInt32(count), "\r\n");
                }
            }
            return HelpString;
        }


        #endregion
    }
}

/*
 * Exposes the shared TraceLog as the "tracelog" console command. Execute reads the subcommand from
 * args[1] and turns logging on or off, reports status, clears the log, or prints entries. Clearing
 * and dumping are refused while logging is enabled, so the log has to be disabled first. A numeric
 * argument prints that many entries and is checked against the current entry count before anything
 * else.
 */
using System;
using System.Text;

using Ralsanex.Protocol.Instrument.Framework.SwServices.Trace;


namespace Ralsanex.Protocol.Instrument.Framework.SwServices.Console
{
    public class TraceLogCommand : ConsoleCommand
    {
        /// <summary>
        /// Building this singleton runs the constructor, which switches TraceLog on, so logging
        /// becomes enabled as soon as this type is initialized.
        /// </summary>
        private static readonly TraceLogCommand s_instance = new TraceLogCommand("tracelog");

        public TraceLogCommand(string commandName)
            : base(commandName)
        {
            TraceLog.Instance.Enabled = true;
        }

        public static TraceLogCommand Instance
        {
            get
            {
                return s_instance;
            }
        }

        public string HelpString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("tracelog enable                     - enable logging\r\n");
                sb.Append("tracelog disable                    - disable logging\r\n");
                sb.Append("tracelog status                     - current tracelog status\r\n");
                sb.Append("tracelog clear                      - clears all accumulated entries\r\n");
                sb.Append("tracelog all                        - lists all entries\r\n");
                sb.Append("tracelog <number>                   - lists last N entries\r\n");
                return sb.ToString();
            }
        }

        public bool IsEnabled
        {
            get
            {
                return TraceLog.Instance.Enabled;
            }
        }

        public override string Execute(string[] args)
        {
            if (args.Length > 1)
            {
                if (args[1].Trim() == "help" || args[1].Trim() == "h")
                {
                    return HelpString;
                }

                if (args[1].Trim() == "enable")
                {
                    TraceLog.Instance.Enabled = true;
                    return "tracelog is now enabled. The SUI trace log is not limited in size\r\n";
                }

                if (args[1].Trim() == "disable")
                {
                    TraceLog.Instance.Enabled = false;
                    return "tracelog is now disabled\r\n";
                }

                if (args[1].Trim() == "status")
                {
                    // The entry count is shown only while logging is enabled, for example "
                    // Tracelog status: Enabled (42 log entries)"; when disabled, the second
                    // placeholder is empty.
                    string status = TraceLog.Instance.Enabled ? "Enabled" : "Disabled";
                    string enabledText = string.Empty;
                    if (TraceLog.Instance.Enabled)
                    {
                        enabledText = string.Format("({0} log entries)", TraceLog.Instance.LogEntryCount);
                    }

                    return string.Format("  Tracelog status: {0} {1}\r\n", status, enabledText);
                }

                if (args[1].Trim() == "clear")
                {
                    // The enabled check comes first, so an enabled log is never cleared, even when
                    // it is empty.
                    if (TraceLog.Instance.Enabled)
                    {
                        return " ### Tracelog is enabled, cannot clear trace (use tracelog disable) ###\r\n";
                    }
                    else
                    {
                        TraceLog.Instance.Clear();
                        return "  Tracelog has been cleared \r\n";
                    }
                }

                if (args[1].Trim() == "all")
                {
                    if (TraceLog.Instance.Enabled)
                    {
                        return " ### Tracelog is enabled, cannot dump trace (use tracelog disable) ###\r\n";
                    }
                    else
                    {
                        // GetLogEntries throws for zero items, so an empty log is answered here
                        // before LogEntryCount entries are requested.
                        if (TraceLog.Instance.LogEntryCount == 0)
                        {
                            return "  Tracelog is empty \r\n";
                        }
                        else
                        {
                            return TraceLog.Instance.GetLogEntries(Convert.ToInt32(TraceLog.Instance.LogEntryCount), "\r\n");
                        }
                    }
                }

                // Any text that is not one of the words above is tried as a count. With 50 stored
                // entries, "tracelog 20" passes, while "tracelog 0", "tracelog 80", or a negative
                // or non-numeric value all throw and are reported as wrong parameters.
                uint numberOfEntries;
                try
                {
                    numberOfEntries = uint.Parse(args[1]);
                    if (numberOfEntries == 0 || numberOfEntries > TraceLog.Instance.LogEntryCount)
                    {
                        throw new ArgumentException();
                    }
                }
                catch (Exception)
                {
                    return " ### Wrong parameters ###\r\n";
                }

                // The range check runs before the enabled check, so an out-of-range count reports
                // wrong parameters even while logging is on.
                if (TraceLog.Instance.Enabled)
                {
                    return " ### Tracelog is enabled, cannot dump trace (use tracelog disable) ###\r\n";
                }
                else
                {
                    if (TraceLog.Instance.LogEntryCount == 0)
                    {
                        return "  Tracelog is empty \r\n";
                    }
                    else
                    {
                        // Prints numberOfEntries entries through GetLogEntries, which walks the
                        // list from its first stored entry.
                        return TraceLog.Instance.GetLogEntries(Convert.ToInt32(numberOfEntries), "\r\n");
                    }
                }
            }

            return HelpString;
        }
    }
}

namespace Ralsanex.Protocol.Profiling.Instrument
{
    using System;
    using System.Text;
    using Ralsanex.Protocol.Instrument.Interop;
    using System.Collections;

    /// <summary>
    /// Console command that keeps written strings in memory and returns them on request.
    /// </summary>
    public class ConsoleOutput : ConsoleCommand
    {
        #region Fields

        #region private

        private ArrayList m_traceBuffer;
        private bool m_enabled;
        private object syncRoot = new object();

        #endregion // private

        #endregion // Fields

        #region Methods

        #region constructor

        public ConsoleOutput(string commandName) : base(commandName)
        {
            m_traceBuffer = new ArrayList();
            m_enabled = true;
        }
        #endregion // constructor

        #region Private

        private string HelpString
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("Shows the string that were written to the console with ConsoleOutput.\r\n");
                sb.Append(Name);
                sb.Append(" [all]: Show all the entries to the console display.\r\n");
                sb.Append(Name);
                sb.Append(" clear: Clear the entries written in the console output buffer.\r\n");
                sb.Append(Name);
                sb.Append(" enable: Activate the console output.\r\n");
                sb.Append(Name);
                sb.Append(" disable: Deactivate the console output.\r\n");
                sb.Append(Name);
                sb.Append(" help: Show the help for this command.\r\n");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets or Sets a value indicating if the console output is enabled or not
        /// </summary>
        private bool Enabled
        {
            get { return m_enabled; }
            // Disabling also clears the buffer, so text written before the switch is lost.
            set
            {
                m_enabled = value;

                if (!m_enabled)
                {
                    Clear();
                }
            }
        }
        #endregion // Private

        /// <summary>
        /// Executes the command by interpreting the arguments and return an appropriate string value.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public override string Execute(string[] args)
        {
            if (args.Length > 1)
            {
                // Only "help" is trimmed; the other words must match exactly, and an unknown word
                // shows the help text.
                if (args[1].Trim() == "help")
                {
                    return HelpString;
                }

                if (args[1] == "all")
                {
                    return GetTraceBuffer();
                }

                if (args[1] == "enable")
                {
                    Enabled = true;
                    return "The output console was enabled \r\n";
                }

                if (args[1] == "disable")
                {
                    Enabled = false;
                    return "The output console was disabled\r\n";
                }

                if (args[1] == "clear")
                {
                    Clear();
                    return "The output buffer was cleared\r\n";
                }

                return this.HelpString;
            }
            else
            {
                return GetTraceBuffer();
            }
        }

        /// <summary>
        /// Write the output string to the console buffer if and only if the console output is enabled 
        /// by the "enable" command.
        /// </summary>
        /// <param name="output"></param>
        public void Write(string output)
        {
            // The enabled flag is read outside the lock, so a write racing with "disable" may
            // still land in the buffer.
            if (m_enabled)
            {
                lock (syncRoot)
                {
                    m_traceBuffer.Add(output);
                }
            }
        }

        /// <summary>
        /// Write the output string to the console buffer followed by a new line if and only if the console output 
        /// is enabled by the "enable" command.
        /// </summary>
        /// <param name="output"></param>
        public void WriteLine(string output)
        {
            Write(output + "\r\n");
        }

        public void Clear()
        {
            lock (syncRoot)
            {
                m_traceBuffer.Clear();
            }
        }

        /// <summary>
        /// Returns the trace buffer as a string.
        /// </summary>
        /// <returns>A trace buffer as a string.</returns>
        private string GetTraceBuffer()
        {
            StringBuilder sb = new StringBuilder();

            string traceString;

            // The lock keeps concurrent Write and Clear calls from changing the list while it is
            // being read.
            lock (syncRoot)
            {
                foreach (object message in m_traceBuffer)
                {
                    traceString = (string)message;
                    sb.Append(traceString);
                }
            }

            return sb.ToString();
        }
        #endregion // Methods
    }
}

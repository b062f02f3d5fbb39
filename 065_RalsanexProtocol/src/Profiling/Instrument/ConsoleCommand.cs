using System;

namespace Ralsanex.Protocol.Profiling.Instrument
{
    /// <summary>
    /// Base class for console commands
    /// </summary>
    public abstract class ConsoleCommand : System.MarshalByRefObject
    {
        private string m_name;
        private ConsoleCommand m_subCommand = null;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">The name of the command</param>
        public ConsoleCommand(string name)
        {
            m_name = name;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Executes the commands
        /// </summary>
        /// <param name="args">Console command arguments</param>
        /// <returns>string contained the result of the command to print</returns>
        public virtual string Execute(string[] args)
        {
            // By default a command prints nothing; subclasses override to produce output.
            return "";
        }

        #endregion 

        #region Properties

        /// <summary>
        /// Name of command
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// Optional nested command. Execute in this class never reads it.
        /// </summary>
        public ConsoleCommand SubCommand
        {
            get { return m_subCommand; }
            set { m_subCommand = value; }
        }
        #endregion
    }
}

/*
 * Base for named console commands that may carry a chained sub-command. The default Execute
 * returns an empty string, and MarshalByRefObject lets instances be used by reference across
 * application domains.
 */
using System;

namespace Ralsanex.Protocol.Instrument.Framework.SwServices.Console
{
    public abstract class ConsoleCommand : MarshalByRefObject
    {
        private readonly string m_name;
        private ConsoleCommand m_subCommand;

        internal ConsoleCommand(string name)
        {
            m_name = name;
        }

        public virtual string Execute(string[] args)
        {
            return "";
        }

        public string Name
        {
            get { return m_name; }
        }

        public ConsoleCommand SubCommand
        {
            get { return m_subCommand; }
            set { m_subCommand = value; }
        }
    }
}

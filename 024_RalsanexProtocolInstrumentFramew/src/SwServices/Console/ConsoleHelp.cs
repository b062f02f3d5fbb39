/*
 * Console command that answers with every name added to it, one per line, each ending in CR LF;
 * the arguments given to Execute are not read.
 */
using System;
using System.Collections;
using System.Text;

namespace Ralsanex.Protocol.Instrument.Framework.SwServices.Console
{
    /// <summary>
    /// Provide a command to list all publicly supported commands for a ConsoleHandler
    /// </summary>
    public class ConsoleHelp : ConsoleCommand
    {
        readonly ArrayList m_commandNameList;
        
        public ConsoleHelp(string commandName) : base(commandName)
        {
            m_commandNameList = new ArrayList();
        }

        public ConsoleHelp() : base("help") 
        {
            m_commandNameList = new ArrayList();
        }
        
        /// <summary>
        /// Names are kept in the order added, and a duplicate is stored again.
        /// </summary>
        public void AddCommand(string command)
        {
            m_commandNameList.Add(command);
        }

        /// <summary>
        /// Returns an empty string when no names have been added.
        /// </summary>
        public override string Execute(string[] args)
        {
            StringBuilder buf = new StringBuilder();
            foreach(string command in m_commandNameList)
            {
                buf.Append(command);
                buf.Append("\r\n");
            }
            return buf.ToString();
        }
    }
}

using System;
using System.Collections;
using Ralsanex.Protocol.Instrument.Def.Interop;

namespace Ralsanex.Protocol.Instrument.Framework.SwServices.Console
{
    /// <summary>
    /// Provide support of the console capability of the framework. 
    /// </summary>
    public class DebugConsole : IComConsoleCommandReceiver, IDisposable
    {
        /// <summary>
        /// Accepts an untyped object that must be an IComConsole, or the cast throws.
        /// </summary>
        internal DebugConsole(object comConsoleObject, ProtocolInstrumentCommand instrumentCommand) :
            this((IComConsole)comConsoleObject, instrumentCommand)
        { }

        private readonly IComConsole comConsoleObject;

        internal DebugConsole(IComConsole comConsoleObject, ProtocolInstrumentCommand instrumentCommand)
        {
            this.comConsoleObject = comConsoleObject;
            // Subscribes during construction; Dispose undoes this.
            this.comConsoleObject.SubscribeToConsole(this);

            this.m_instrumentCommand = instrumentCommand;

            m_commandTable = new Hashtable();
            InitializeInstrumentCommands();
        }

        /// <summary>
        /// Register all the command and subcommand supported by the instrument
        /// </summary>
        private void InitializeInstrumentCommands()
        {
            // Help is registered first, so it is in place before the other commands are added to
            // it.
            m_consoleHelp = new ConsoleHelp("help");
            RegisterCommand(m_consoleHelp, m_consoleHelp.Name);

            RegisterCommand(PerfTraceCommand.Instance, PerfTraceCommand.Instance.Name);
            RegisterCommand(TraceLogCommand.Instance, TraceLogCommand.Instance.Name);
            // If a command shares a name with an earlier one, it becomes that command's SubCommand
            // instead of a new entry.
            RegisterCommand(this.m_instrumentCommand, this.m_instrumentCommand.Name);
        }

        /// <summary>
        /// Callback of the Console Update in the sui server. The client sent a command to the instrument for the server
        /// to process. The commands can be parsed in depth using the ArgumentList or SubCommand if needed.
        /// 
        /// This method will gather the result from all command and subcommand and compose a result that is then
        /// sent back to the client.
        /// </summary>
        /// <param name="command">Command in a string format</param>
        public void OnConsoleCmd(string command)
        {            
            // Splits on single spaces, so double spaces produce empty tokens. The whole array,
            // command name included, goes to Execute.
            string[] splitCmd = command.Split(new char[]{' '});

            if(splitCmd.Length >= 1)
            {                
                string token = splitCmd[0].Trim();
                
                // Only leading whitespace is tested on the raw token; lookup uses the trimmed one.
                if(splitCmd[0] != "")
                {
                    if(m_commandTable.Contains(token))
                    {                        
                        string outputString = ((ConsoleCommand)m_commandTable[token]).Execute(splitCmd);
                        
                        if(((ConsoleCommand)m_commandTable[token]).SubCommand != null)  //if command has a subcommand
                        {                            
                            outputString += ((ConsoleCommand)m_commandTable[token]).SubCommand.Execute(splitCmd);
                        }
                        
                        // Long replies are sent in 8192-character chunks without eol, then an
                        // empty message with eol ends the reply. For 20000 characters the chunks
                        // are 8192, 8192 and 3616.
                        if(outputString.Length > 8192)
                        {
                            int offset = 0;
                            int cmdSize = 8192;                        

                            do
                            {
                                string cmd = outputString.Substring(offset, cmdSize);
                                comConsoleObject.SendConsoleMessage(cmd, false);
                                offset += cmdSize;

                                int remainingSize = outputString.Length - offset;                            
                                // The final chunk shrinks to what remains; when exactly zero
                                // remain the loop ends.
                                if(remainingSize < 8192)
                                {
                                    cmdSize = remainingSize;
                                }                            
                            }while(offset < outputString.Length && cmdSize > 0);

                            comConsoleObject.SendConsoleMessage(string.Empty, true);
                        }
                        else
                        {
                            comConsoleObject.SendConsoleMessage(outputString, true);
                        }
                    }
                    else
                    {
                        comConsoleObject.SendConsoleMessage("Error: Unrecognized command", true);
                        comConsoleObject.SendConsoleMessage("Supported command list:", true);
                        comConsoleObject.SendConsoleMessage(m_consoleHelp.Execute(splitCmd), true);
                    }
                }
            }            
            // The prompt is always sent, even after an empty or unknown command.
            comConsoleObject.SendConsoleMessage("sui>", false);
        }

        /// <summary>
        /// Register command as a ConsoleCommand or a SubCommand if a command of that name already exist. 
        /// </summary>
        /// <param name="newCommand"></param>
        /// <param name="name"></param>
        private void RegisterCommand(ConsoleCommand newCommand, string name)
        {            
            if(m_commandTable.Contains(name))
            {
                ((ConsoleCommand)m_commandTable[name]).SubCommand = newCommand;
            }
            else
            {
                m_consoleHelp.AddCommand(name);
                m_commandTable.Add(name, newCommand);
            }            
        }

        /// <summary>
        /// Callback from instrument to sui
        /// </summary>
        /// <param name="consoleOutputString">final command output string to display</param>
        /// <param name="eol">is this last part of the string or is this a continuation</param>
        public void SendConsoleMessage(string consoleOutputString, bool eol)
        {
            comConsoleObject.SendConsoleMessage(consoleOutputString, eol);
        }

        private readonly Hashtable m_commandTable = null;//key = commandString, value = commandObject
        private ConsoleHelp m_consoleHelp = null;
        private readonly ProtocolInstrumentCommand m_instrumentCommand;

        #region IDisposable Members

        public void Dispose()
        {
            comConsoleObject.UnsubscribeFromConsole();
        }

        #endregion
    }
}

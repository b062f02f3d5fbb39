using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The shell commands registered by ID; running an unknown ID is an error.
    /// </summary>
    public class ShellCommandManager : IShellCommandManager
    {
        private readonly Dictionary<string, KeyValuePair<IAvsControlID, Ralsanex.Kernos.Framework.Core.Action>> m_commands =
            new Dictionary<string, KeyValuePair<IAvsControlID, Ralsanex.Kernos.Framework.Core.Action>>();

        public ShellCommandManager(IWorkContext workContext)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
        }

        public void RegisterShellCommand(IAvsControlID identifier, Ralsanex.Kernos.Framework.Core.Action command)
        {
            Guard.ThrowIfParamNull(identifier, "identifier");
            Guard.ThrowIfParamNull(command, "command");
            m_commands[identifier.ID] = new KeyValuePair<IAvsControlID, Ralsanex.Kernos.Framework.Core.Action>(identifier, command);
        }

        public ReadOnlyCollection<IAvsControlID> GetAvailableShellCommands()
        {
            List<IAvsControlID> ids = new List<IAvsControlID>();
            foreach (KeyValuePair<IAvsControlID, Ralsanex.Kernos.Framework.Core.Action> entry in m_commands.Values)
            {
                ids.Add(entry.Key);
            }
            return ids.AsReadOnly();
        }

        public void Execute(IAvsControlID identifier)
        {
            Guard.ThrowIfParamNull(identifier, "identifier");
            KeyValuePair<IAvsControlID, Ralsanex.Kernos.Framework.Core.Action> entry;
            Guard.ThrowIfFalse(m_commands.TryGetValue(identifier.ID, out entry),
                new ArgumentException(string.Format("No shell command '{0}' is registered.", identifier.ID), "identifier"));
            entry.Value.Execute();
        }

        public void Dispose()
        {
            m_commands.Clear();
        }
    }
}

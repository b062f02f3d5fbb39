using System;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Shell commands that automation can run by ID.
    /// </summary>
    public interface IShellCommandManager : IAvsShellCommandDatabase, IAvsShellCommand, IDisposable
    {
        void RegisterShellCommand(IAvsControlID identifier, Ralsanex.Kernos.Framework.Core.Action command);
    }
}

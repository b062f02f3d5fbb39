using System.Collections.ObjectModel;

namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represent a shell command datatabase object that return all
    /// registered shell command
    /// </summary>
    public interface IAvsShellCommandDatabase
    {
        /// <summary>
        /// Returns the list of available ShellCommand
        /// </summary>
        /// <returns>List of available shell command</returns>
        ReadOnlyCollection<IAvsControlID> GetAvailableShellCommands();
    }
}

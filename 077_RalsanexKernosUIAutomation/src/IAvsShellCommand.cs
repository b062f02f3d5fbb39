namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represents the ShellCommand object interface
    /// </summary>
    public interface IAvsShellCommand
    {
        /// <summary>
        /// Execute the shell command identified by the specified parameter
        /// </summary>
        /// <param name="identifier">The shell command idenfier to execute</param>
        void Execute(IAvsControlID identifier);
    }
}

using System;

namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represents the AutoViewShell configuration interface
    /// </summary>
    public interface IAvsConfiguration
    {
        /// <summary>
        /// Gets a Boolean value that indicate wether the AutoViewShell is enabled or not
        /// </summary>
        bool Enabled
        {
            // Scripts should check this before relying on any control registration or routing.
            get;
        }

        /// <summary>
        /// Gets the delay value for Navigation timeout
        /// </summary>
        int NavigationTimeoutValue
        {
            // The time allowed for a navigation step before it times out.
            get;
        }
    }
}

using System;

namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represents a LedButton control.
    /// </summary>
    public interface IAvsLedButton
    {
        /// <summary>
        /// Not an IAvsControl, so it has no ControlID and cannot be registered by identifier.
        /// </summary>
        string Text
        {
            get;
        }

        /// <summary>
        /// Gets a Boolean value that indicate the state of the LedButton
        /// </summary>
        bool State
        {
            get;
        }

        /// <summary>
        /// Clicking toggles State.
        /// </summary>
        void Click();
    }
}

using System.Collections.Generic;

namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represents an AutoViewShell Control Browser
    /// </summary>
    public interface IAvsControlBrowser : IEnumerable<KeyValuePair<IAvsControlID, IAvsControl>>
    {
        /// <summary>
        /// Gets the controls count
        /// </summary>
        int Count
        {
            // The number of registered controls, one per identifier.
            get;
        }

        /// <summary>
        /// Gets a control with the specified identifier.
        /// </summary>
        /// <param name="id">The control identifier.</param>
        /// <returns>The corresponding control.</returns>
        IAvsControl GetControl(IAvsControlID id);

        /// <summary>
        /// Returns of list of all control
        /// </summary>
        /// <returns>A list of all controls</returns>
        IAvsControl[] GetControlList();

        /// <summary>
        /// Reflects registration progress; controls are usable in RegisteredControlsAvailable.
        /// </summary>
        AvsControlBrowserState State
        {
            get;
        }

        /// <summary>
        /// Raised when State changes; the new value is in the event arguments.
        /// </summary>
        event System.EventHandler<AvsStateEventArgs> StateChanged;
    }
}

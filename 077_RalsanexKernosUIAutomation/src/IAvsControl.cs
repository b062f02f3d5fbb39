using System;

namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represent a AutoViewShell standard control (Button, CheckBox, RadioButton, etc ...)
    /// </summary>
    public interface IAvsControl
    {
        /// <summary>
        /// Gets or sets the control identifier
        /// </summary>
        IAvsControlID ControlID
        {
            // This identifier is the key under which the control is found by a browser.
            get; set;
        }

        /// <summary>
        /// Gets a Boolean value that indicate wether the control is enabled or not
        /// </summary>
        bool Enabled
        {
            // Scripts should check Enabled and Visible before operating the control.
            get; 
        }

        /// <summary>
        /// Gets a Boolean value that indicate wether the control is visible or not
        /// </summary>
        bool Visible
        {
            get;
        }

        /// <summary>
        /// Produce a flash visual to indicate the control in the view
        /// </summary>
        void Flash();
    }
}

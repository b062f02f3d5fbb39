using System;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Interface representing a control that can be checked
    /// </summary>
    public interface ICheckableControl
    {
        /// <summary>
        /// Gets or sets value indicating whether control is checked
        /// </summary>
        bool Checked { get; set; }

        /// <summary>
        /// Fires when Checked value has changed
        /// </summary>
        event EventHandler CheckedChanged;

        /// <summary>
        /// Fires when the Checked value has commited
        /// from being a result of user-interaction with control
        /// </summary>
        event EventHandler CheckedChangeCommitted;
    }
}

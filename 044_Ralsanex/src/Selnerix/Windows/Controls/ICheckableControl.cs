using System;
namespace Ralsanex.Selnerix.Windows.Controls
{
    /// <summary>
    /// A control with a checked state that raises two events: one for each change and one when the
    /// change is committed.
    /// </summary>
    public interface ICheckableControl
    {
        /// <summary>
        /// Sets a value indicating whether the control has been checked.
        /// </summary>
        /// <value>
        /// True if the control has been checked; otherwise, false.
        /// </value>
        bool Checked { get; set; }

        /// <summary>
        /// Fires the CheckedChangeCommitted event.
        /// </summary>
        /// <param name="sender">The control that fired the event.</param>
        /// <param name="e">An EventArgs containing the event data.</param>
        event EventHandler CheckedChangeCommitted;

        /// <summary>
        /// Fires the CheckedChanged event.
        /// </summary>
        /// <param name="sender">The control that fired the event.</param>
        /// <param name="e">An EventArgs containing the event data.</param>
        event EventHandler CheckedChanged;
    }
}

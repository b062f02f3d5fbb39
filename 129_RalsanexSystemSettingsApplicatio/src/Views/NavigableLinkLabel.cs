using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.SystemSettingsApplication.Views
{
    /// <summary>
    /// Link label that can be reached by keyboard navigation and, while in edit mode, turns Enter
    /// into a link click.
    /// </summary>
    public class NavigableLinkLabel : LinkLabel, IEditableControl
    {
        // Event raised when a link is clicked.
        public event LinkLabelLinkClickedEventHandler LinkAreaClicked;

        // Navigable control makes sure the label gets the focus when using the keyboard.
        private NavigableControl navigableControl;

        // Flag: true if the labl is edited, false otherwise.
        private bool editing = false;

        // Event raised when edition is off.
        public event EventHandler EndEditMode;

        /// <summary>
        /// Creates a label which is aware of its keyboard navigation capability.
        /// </summary>
        public NavigableLinkLabel()
        {
            navigableControl = new NavigableControl(this, this, null, null, null);
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>
        /// Raises the LinkAreaClicked event.
        /// </summary>
        protected virtual void OnLinkAreaClicked(LinkLabelLinkClickedEventArgs e)
        {
            if (LinkAreaClicked != null)
            {
                LinkAreaClicked(this, e);
            }
        }

        /// <summary>
        /// Canceles edition, Sets the flag to false.
        /// </summary>
        public void CancelEdition()
        {
            editing = false;
        }

        /// <summary>
        /// Sets the flag to true on KeyDown events and moves the focus for keyboard navigation.
        /// </summary>
        public bool EnterEditModeOnKeyDown()
        {
            // Sends two Tab key presses to move focus on after entering edit mode; returning false
            // tells the caller the key down was not consumed.
            editing = true;
            SendKeys.Send("{TAB}");
            SendKeys.Send("{TAB}");
            return false;
        }

        /// <summary>
        /// Does not enter edit mode on KeyUp events.
        /// </summary>
        public bool EnterEditModeOnKeyUp()
        {
            return false;
        }

        /// <summary>
        /// Set up the edition observer.
        /// </summary>
        public void SetEditionObserver(IEditionObserver editionObserver)
        {
        }

        /// <summary>
        /// Process the enter key.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Enter and Escape are only intercepted while editing; otherwise the base dialog key
            // handling applies.
            if (editing)
            {
                // See if we hit the escape or enter key.
                if (keyData == Keys.Enter || keyData == Keys.Escape)
                {
                    // If it is an enter key, simulate clicking the link.
                    if (keyData == Keys.Enter)
                        OnLinkAreaClicked(null);

                    // End edit mode.
                    OnEndEditMode();

                    // The key was processed.
                    return true;
                }
            }

            // The key wasn't processed.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Ends edition.
        /// </summary>
        private void OnEndEditMode()
        {
            // The flag is cleared before focus moves, so focus handlers see edit mode already
            // ended.
            editing = false;

            // Set focus back to the first activable zone.
            Control activableZone = GetActivableZone(this.Parent);
            if (activableZone != null)
                activableZone.Focus();

            // Raise the event.
            if (EndEditMode != null)
            {
                EndEditMode(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the activable zone where the control is.
        /// </summary>
        protected Control GetActivableZone(Control control)
        {
            // Walks up the parent chain and returns the nearest container implementing
            // IActivableZone, or null when there is none.
            if (control == null)
                return null;

            if (control is IActivableZone)
                return control;

            if (control.Parent != null)
                return GetActivableZone(control.Parent);

            return null;
        }

    }
}

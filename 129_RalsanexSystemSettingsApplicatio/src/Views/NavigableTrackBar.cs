/*
 * Puts a trackbar into an edit mode and takes it out again with Return or Escape. Edit mode starts
 * on focus when an edition observer is set, on mouse release, or through EnterEditModeOnKeyDown.
 * While editing, a real Up or Down press is swallowed and the opposite arrow is sent with
 * SendKeys. Two flags let that sent arrow and one release reach the trackbar without being swapped
 * back. Ending edit mode focuses the nearest ancestor that implements IActivableZone and then
 * raises EndEditMode.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.SystemSettingsApplication.Views
{
    public class NavigableTrackBar : TrackBar, IEditableControl
    {
        private NavigableControl navigableControl;
        private bool editing = false;
        private IEditionObserver m_editionObserver = null;

        /// <summary>
        /// Set after a press is swapped, so the next Up or Down key down passes to the trackbar
        /// unchanged and clears the flag.
        /// </summary>
        bool upDownKeyDownOverride;
        /// <summary>
        /// Set together with the key-down flag, so the next Up or Down release is swallowed.
        /// </summary>
        bool upDownKeyUpOverride;

        public NavigableTrackBar()
            : base()
        {
            navigableControl = new NavigableControl(this, this, null, null, null);
            SetStyle(ControlStyles.Selectable, true);
        }

        public void CancelEdition()
        {
            // Leaves edit mode without moving focus or raising EndEditMode, unlike OnEndEditMode.
            this.editing = false;
        }

        public event EventHandler EndEditMode;
        
        public bool EnterEditModeOnKeyDown()
        {
            // Clears both flags so the first arrow press in this session is swapped, and returns
            // false in every case.
            editing = true;
            upDownKeyDownOverride = false;
            upDownKeyUpOverride = false;
            return false;
        }

        public bool EnterEditModeOnKeyUp()
        {
            return false;
        }

        public void SetEditionObserver(IEditionObserver editionObserver)
        {
            this.m_editionObserver = editionObserver;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Only the first focus of a session notifies the observer; without an observer, focus
            // alone does not enter edit mode.
            if (!this.editing && this.m_editionObserver != null)
            {
                m_editionObserver.NotifyEnterEditMode(this);
                this.editing = true;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.editing)
            {
                base.OnMouseUp(e);
            }
            else
            {
                // Enter edit mode when mouse click on a non editing control
                editing = true;
                // Resets the flags so state left over from an earlier session cannot stop the
                // first arrow press from being swapped.
                upDownKeyDownOverride = false;
                upDownKeyUpOverride = false;

                base.OnMouseUp(e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.editing)
            {
                // Example: pressing Up sets both flags, marks the key handled, and sends {DOWN};
                // that Down arrives with the flag set, falls to the else branch, clears it and
                // reaches the trackbar.
                if (e.KeyCode == Keys.Up && !upDownKeyDownOverride)
                {
                    upDownKeyDownOverride = true;
                    upDownKeyUpOverride = true;
                    e.Handled = true;
                    System.Windows.Forms.SendKeys.Send("{DOWN}");
                }
                else if (e.KeyCode == Keys.Down && !upDownKeyDownOverride)
                {
                    upDownKeyDownOverride = true;
                    upDownKeyUpOverride = true;
                    e.Handled = true;
                    System.Windows.Forms.SendKeys.Send("{UP}");
                }
                else
                {
                    upDownKeyDownOverride = false;
                    base.OnKeyDown(e);
                }
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (this.editing)
            {
                // The first arrow release after a swap is swallowed and clears the flag; later
                // releases go to the trackbar.
                if (e.KeyCode == Keys.Up && upDownKeyUpOverride)
                {
                    upDownKeyUpOverride = false;
                    e.Handled = true;                    
                }
                else if (e.KeyCode == Keys.Down && upDownKeyUpOverride)
                {
                    upDownKeyUpOverride = false;
                    e.Handled = true;                    
                }
                else
                {
                    upDownKeyUpOverride = false;
                    base.OnKeyUp(e);
                }
            }
            else
            {
                base.OnKeyUp(e);
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (this.editing)
            {
                // Returning true consumes Return and Escape only in edit mode; otherwise they take
                // the base path.
                if (keyData == Keys.Return || keyData == Keys.Escape)
                {
                    this.OnEndEditMode();
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        private void OnEndEditMode()
        {
            this.editing = false;
            Control activableZone = GetActivableZone(Parent);
            if (activableZone != null)
            {
                activableZone.Focus();
            }
            if (this.EndEditMode != null)
            {
                EndEditMode(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Walks up the parent chain recursively and returns the first IActivableZone, or null if
        /// there is none. OnEndEditMode starts from Parent, so the trackbar itself is never
        /// returned.
        /// </summary>
        protected Control GetActivableZone(Control control)
        {
            if (control == null)
            {
                return null;
            }
            if (control is IActivableZone)
            {
                return control;
            }
            else
            {
                if (control.Parent != null)
                {
                    return GetActivableZone(control.Parent);
                }
                else
                {
                    return null;
                }
            }
        }
    }
}

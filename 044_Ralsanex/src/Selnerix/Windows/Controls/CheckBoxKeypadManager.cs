/*
 * Lets a check box be toggled through a keypad-style edit cycle: the space key-down and key-up are
 * replayed on the wrapped control, and EndEditMode is raised on release. Each constructor runs
 * InitializeComponent and then SetManagers with itself as the first argument, so any new
 * constructor has to keep that pair of calls.
 */
using System;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.Windows.Controls
{
        public class CheckBoxKeypadManager : NavigableControl, IEditableControl
        {
            #region Designer Members
            private System.ComponentModel.IContainer components;

            /// <summary>
            /// Disposes the designer container only on explicit disposal; on the finalizer path
            /// (disposing false) no managed member is touched before the call passes to the base.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
            }
            #endregion

            public CheckBoxKeypadManager()
            {
                InitializeComponent();
                SetManagers(this, null, null, null);
            }

            public CheckBoxKeypadManager(System.ComponentModel.IContainer container)
            {
                // Registers with the supplied container first, so the container disposes this
                // component along with its others; a null container throws here.
                container.Add(this);
                InitializeComponent();
                SetManagers(this, null, null, null);
            }

            public CheckBoxKeypadManager(Control control)
                : base(control)
            {
                InitializeComponent();
                SetManagers(this, null, null, null);
            }

            public CheckBoxKeypadManager(Control control, ISelectionPainter selectionPainter)
                : base(control)
            {
                InitializeComponent();
                SetManagers(this, selectionPainter, null, null);
            }

            public void CancelEdition() { }

            /// <summary>
            /// Forwards only the space key-down and returns true, which leaves the control in edit
            /// mode until the matching key-up arrives.
            /// </summary>
            public bool EnterEditModeOnKeyDown()
            {
                Mouse.SendSpaceKeyDown(Control);
                return true;
            }

            public bool EnterEditModeOnKeyUp()
            {
                // Click the CheckBox when the space bar is release
            	Mouse.SendSpaceKeyUp(Control);
                // Raised only after the key-up has been sent; returning false then reports that
                // edit mode is over.
                OnEndEditMode();
                return false;
            }

            public void SetEditionObserver(IEditionObserver editionObserver)
            {
            }

            /// <summary>
            /// Backing delegate for the explicit EndEditMode accessors; it stays null while no
            /// handler is attached.
            /// </summary>
            private EventHandler m_endEditModeEvent;

            public event EventHandler EndEditMode
            {
                add
                {
                    this.m_endEditModeEvent += value;
                }
                remove
                {
                    this.m_endEditModeEvent -= value;
                }
            }

            protected void OnEndEditMode()
            {
                // Skips the call when there are no subscribers.
                if (m_endEditModeEvent != null)
                {
                    m_endEditModeEvent(this, EventArgs.Empty);

                }
            }
        }
}

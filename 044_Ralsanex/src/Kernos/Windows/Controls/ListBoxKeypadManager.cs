using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// An editable-control adapter for a list box. It acts as its own IEditableControl. Enter or
    /// Escape leaves edit mode and hands focus back to the enclosing zone.
    /// </summary>
    public class ListBoxKeypadManager : NavigableControl, IEditableControl
    {
        private System.ComponentModel.IContainer components;


        public ListBoxKeypadManager(Control control)
            : base()
        {
            InitializeComponent();
            
            // SetManagers runs before Control is assigned, and it replaces all the managers. The
            // base default constructor leaves the NavigationStopCriteria at its default value.
            SetManagers(this, null, null, null);
            Control = control;
        }

        public ListBoxKeypadManager()
        {
            InitializeComponent();
            SetManagers(this, null, null, null);
        }

        #region Constructors

        public ListBoxKeypadManager(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
            SetManagers(this, null, null, null);
        }
        #endregion


        #region IEditableControl Members

        #region Private Data Members

        private IEditionObserver m_editionObserver;
        private Control m_registeredControl;
        private bool m_editing;
        #endregion

        #region Protected functions

        /// <summary>
        /// Called when the control has changed
        /// </summary>
        /// <remarks>
        /// Called before the control is effectively changed. If you need to test the control property in an inheritor,
        /// use it's private value.
        /// </remarks>
        protected override void OnControlChanged()
        {
            // The base setter calls this after m_control has been updated, so Control is already
            // the new control and m_registeredControl is still the old one.
            if (m_registeredControl != null && Control != m_registeredControl)
            {
                m_registeredControl.GotFocus -= new EventHandler(Control_GotFocus);
            }

            if (Control != null)
            {
                // This runs even when the control has not changed since the last call, so GotFocus
                // can be subscribed more than once.
                Control.GotFocus += new EventHandler(Control_GotFocus);
                m_registeredControl = Control;
            }

            base.OnControlChanged();
        }

        #endregion

        #region IEditableControl Members


        public void CancelEdition()
        {
            m_editing = false;
        }

        public bool EnterEditModeOnKeyDown() 
        {
            // The KeyDown handler is removed before it is added, so entering edit mode repeatedly
            // leaves a single handler. Returning false reports that the
            // key was not consumed.
            Control.KeyDown -= new KeyEventHandler(control_KeyDown);
            Control.KeyDown += new KeyEventHandler(control_KeyDown);
            m_editing = true;
            return false;
        }

        public bool EnterEditModeOnKeyUp() 
        {
            return false;
        }

        public void SetEditionObserver(IEditionObserver editionObserver)
        {
            m_editionObserver = editionObserver;
        }

        #endregion

        #region Events
        public event EventHandler EndEditMode;
        protected void OnEndEditMode()
        {
            m_editing = false;
            if (EndEditMode != null)
            {
                EndEditMode(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Event handlers
        void Control_GotFocus(object sender, EventArgs e)
        {
            // Focus only reports entering edit mode while not already editing, so refocusing
            // during an edit does not notify the observer again.
            if (!m_editing && m_editionObserver != null)
            {
                m_editionObserver.NotifyEnterEditMode(Control);
            }
        }

        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                // The edit flag is cleared and EndEditMode is raised before focus moves, so the
                // zone receives focus with the edit already finished.
                OnEndEditMode();

                // Give back the focus to the zone
                IActivableZone zone = GetActivableZone(Control);
                // The zone is assumed to be a Control. If it is not, the as-cast gives null and
                // Focus throws.
                if (zone != null)
                {
                    (zone as Control).Focus();
                }
            }
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Returns the parent that implements IActivatableZone
        /// </summary>
        /// <param name="control">The control</param>
        private IActivableZone GetActivableZone(Control control)
        {
            // This is the same upward search as in the base class, but it does not hook any
            // handlers when the chain ends without a parent.
            if (control == null)
                return null;

            // Dont rely on the current control: it will be tested later in this function
            if ((object)control != (object)Control)
            {
                IActivableZone zone = control as IActivableZone;
                if (zone != null && zone.ZoneNavigationEnabled)
                    return zone;
            }

            // Get the parent
            if (control.Parent != null)
                return GetActivableZone(control.Parent);

            return null;
        }
        #endregion

        #endregion


        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            // 
            // ListBoxKeypadManager
            // 
            components = new System.ComponentModel.Container();
        }
    }
}

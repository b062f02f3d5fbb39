using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// The <see cref="ApplicationWorkspaceForm"/> enhance the functionality of a <b>WorkspaceForm</b> to take into account:
    /// <list type="bullet">
    /// <item><description> Items wrapping.</description></item>
    /// <item><description> Application-wide form events.</description></item>
    /// <item><description> Keypad navigation support.</description></item>
    /// </list>
    /// </summary>
    public class ApplicationWorkspaceForm : NavigableWorkspaceForm, IApplicationWorkspaceForm
    {
        #region -- Fields

        private Size m_workspaceViewSize;
        private bool m_supportKeypadNavigation;
        private bool m_loaded;

        #endregion -- Fields

        #region -- Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationWorkspaceForm"/> class.
        /// </summary>
        public ApplicationWorkspaceForm()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationWorkspaceForm"/> class.
        /// </summary>
        /// <param name="workContext">The work context interface provide access to global objects.</param>
        /// <param name="workspaceBuilder">The workspace builder used to build the <see cref="IWorkspaceRoot"/>.</param>
        public ApplicationWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
            : this(workContext, workspaceBuilder, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationWorkspaceForm"/> class.
        /// </summary>
        /// <param name="workContext">The work context interface provide access to global objects.</param>
        /// <param name="workspaceBuilder">The workspace builder used to build the <see cref="IWorkspaceRoot"/>.</param>
        /// <param name="supportKeypadNavigation">Indicates if the keypad navigation should be supported.</param>
        public ApplicationWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder, bool supportKeypadNavigation)
            : base(workContext, workspaceBuilder)
        {
            m_supportKeypadNavigation = supportKeypadNavigation;
            ShowInTaskbar = false;
        }

        #endregion -- Constructors

        #region -- Methods

        /// <summary>
        /// Wraps the workspace controls in view items so that the controls can be
        /// manipulated by the framework using the framework types.
        /// </summary>
        /// <param name="factory">The factory to be used to create the wrapper objects.</param>
        public void WrapControlsInViewItems(IApplicationUIFactory factory)
        {
            OnWrapControlsInViewItems(factory);
        }

        /// <summary>
        /// Unwrap the controls that were wrapped in <see cref="IViewItem"/> in WrapControlsInViewItems
        /// </summary>
        public void UnwrapControlsFromViewItems()
        {
            OnUnwrapControlsFromViewItems();
        }

        /// <summary>
        /// Occurs when the application form is being hidden.
        /// </summary>
        public event EventHandler AppFormHiding;

        /// <summary>
        /// Occurs when the application form is about to close.
        /// </summary>
        public event EventHandler AppFormClosing;

        /// <summary>
        /// Occurs when the application form is being shown.
        /// </summary>
        public event EventHandler AppFormShowing;

        /// <summary>
        /// Occurs when the application form is destroy.
        /// </summary>
        public event EventHandler AppFormDestroying;

        /// <summary>
        /// Occurs when the application form is closed.
        /// </summary>
        public event EventHandler AppFormClosed;


        #endregion -- Methods

        #region -- Overrides on Form (Event Handling)
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected sealed override void OnLoad(EventArgs e)
        {
            OnAppFormLoad(e);
            base.OnLoad(e);

            if (!m_supportKeypadNavigation && !DesignMode)
            {
                this.navigableControls.ZoneNavigationEnabled = false;
                this.WorkspaceRoot.ZoneActivationManager.Enabled = false;
                this.navigableControls.ZoneActivationManager = null;
            }

            m_loaded = true;
            OnAppFormLoadCompleted();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Closing"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
        protected sealed override void OnClosing(CancelEventArgs e)
        {
            OnAppFormClosing(e);
            FireAppFormClosingEvent();
            base.OnClosing(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Closed"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected sealed override void OnClosed(EventArgs e)
        {
            OnAppFormClosed(e);
            FireAppFormClosedEvent();
            base.OnClosed(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.VisibleChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (m_loaded)
            {
                if (Visible)
                {
                    ShowWorkspaceForm();
                    OnAppFormShowing(e);
                }
                else
                {
                    HideWorkspaceForm();
                    OnAppFormHiding(e);
                }
            }

            if (m_loaded)
            {
                if (Visible)
                {
                    FireAppFormShowingEvent();
                }
                else
                {
                    FireAppFormHidingEvent();
                }
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                FireAppFormDestroyingEvent();
            }
            base.Dispose(disposing);
        }

        #endregion -- Overrides on Form (Event Handling)

        #region -- Protected Methods

        /// <summary>
        /// When this method is overridden, wrap the workspace controls in view items so that the controls can be
        /// manipulated by the framework using the framework types.
        /// </summary>
        /// <param name="factory">The factory to be used to create the wrapper objects.</param>
        protected virtual void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
        }

        /// <summary>
        /// Unwrap the controls that were wrapped in <see cref="IViewItem"/> in WrapControlsInViewItems
        /// </summary>
        protected virtual void OnUnwrapControlsFromViewItems()
        {
        }

        /// <summary>
        /// Called when the application form load event is fired.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnAppFormLoad(EventArgs e)
        {
        }

        /// <summary>
        /// Called when the application form load has completed.
        /// </summary>
        protected virtual void OnAppFormLoadCompleted()
        {
        }

        /// <summary>
        /// Called when the application form closing event is fired.
        /// </summary>
        /// <param name="e">A <see cref="CancelEventArgs"/> that contains the event data.</param>
        protected virtual void OnAppFormClosing(CancelEventArgs e)
        {
        }

        /// <summary>
        /// Called when the application form closed event is fired.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnAppFormClosed(EventArgs e)
        {
        }

        /// <summary>
        /// Called when the application form is being shown.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnAppFormShowing(EventArgs e)
        {
        }

        /// <summary>
        /// Called when the application form is being hidden.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnAppFormHiding(EventArgs e)
        {
        }

        #endregion -- Protected Methods

        #region -- Private Methods

        private void FireAppFormClosingEvent()
        {
            if (AppFormClosing != null)
            {
                AppFormClosing(this, EventArgs.Empty);
            }
        }

        private void FireAppFormShowingEvent()
        {
            if (AppFormShowing != null)
            {
                AppFormShowing(this, EventArgs.Empty);
            }
        }

        private void FireAppFormHidingEvent()
        {
            if (AppFormHiding != null)
            {
                AppFormHiding(this, EventArgs.Empty);
            }
        }

        private void FireAppFormDestroyingEvent()
        {
            if (AppFormDestroying != null)
            {
                AppFormDestroying(this, EventArgs.Empty);
            }
        }

        private void FireAppFormClosedEvent()
        {
            if (AppFormClosed != null)
            {
                AppFormClosed(this, EventArgs.Empty);
            }
        }
        #endregion -- Private Methods

        #region -- Virtual Properties

        /// <summary>
        /// Sets the size of the workspace view.
        /// </summary>
        /// <value>The size of the workspace view.</value>
        public virtual Size WorkspaceViewSize
        {
            internal get
            {
                return m_workspaceViewSize;
            }
            set
            {
                m_workspaceViewSize = value;
                ClientSize = new Size(value.Width, value.Height);
                if (Visible)
                {
                    ChangeWorkspaceViewBounds(new Rectangle(0, 0, WorkspaceViewSize.Width, WorkspaceViewSize.Height));
                }
            }
        }

        #endregion -- Virtual Properties

        #region -- InitializeComponent

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // ApplicationWorkspaceForm
            //
            this.ClientSize = new System.Drawing.Size(495, 355);
            this.ControlBox = false;
            this.Name = "ApplicationWorkspaceForm";
            this.ResumeLayout(false);
        }

        #endregion -- InitializeComponent

        #region -- IApplicationWorkspaceForm implementation

        IWorkspaceRoot IApplicationWorkspaceForm.WorkspaceRoot
        {
            get { return WorkspaceRoot; }
        }

        #endregion -- IApplicationWorkspaceForm implementation

        #region -- IApplicationFormEvents

        DialogResult IApplicationFormEvents.ShowDialog()
        {
            return ShowDialog();
        }

        void IApplicationFormEvents.Show()
        {
            Show();
        }

        void IApplicationFormEvents.Hide()
        {
            Hide();
        }

        void IApplicationFormEvents.Close()
        {
            Close();
        }

        #endregion

        #region IInvokable (Testing Improvement)

        IAsyncResult IInvokable.BeginInvoke(Delegate e)
        {
            return BeginInvoke(e);
        }

        object IInvokable.Invoke(Delegate e)
        {
            return Invoke(e);
        }

        #endregion IInvokable (Testing Improvement)
     }
}

/*
 * A workspace form that turns WinForms lifecycle overrides into virtual hooks for subclasses and
 * AppForm* events for outside listeners. In each override the subclass hook runs first, then the
 * base Form method, then the public event. The field m_loaded is true from load until close, and
 * only then do visibility changes reach hooks or events. The field m_showingRaisedOnLoad stops
 * AppFormShowing from firing twice, once in OnLoad and again on the next visibility change.
 * Explicit interface members forward show, hide, close and invoke calls to the base Form.
 */
namespace Ralsanex.Protocol.Application.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public class ErrorInjectionApplicationWorkspaceForm : WorkspaceForm, IErrorInjectionApplicationWorkspaceForm
    {
        /// <summary>
        /// Holds the last value given to WorkspaceViewSize; the setter also copies it into
        /// ClientSize.
        /// </summary>
        private Size m_workspaceViewSize;
        /// <summary>
        /// Set in OnLoad and cleared in OnClosed. OnVisibleChanged ignores changes while this is
        /// false.
        /// </summary>
        private bool m_loaded;
        /// <summary>
        /// True only between OnLoad and the next OnVisibleChanged, which checks it and then clears
        /// it.
        /// </summary>
        private bool m_showingRaisedOnLoad;
        #region Construction and Initialisation
        /// <summary>
        /// Use this constructor if
        /// this workspace form will need to render
        /// any pods.
        /// </summary>
        public ErrorInjectionApplicationWorkspaceForm()
        { 
        }
        /// <summary>
        /// Passes the work context and builder to the base WorkspaceForm. The parameterless
        /// constructor does not call this one.
        /// </summary>
        public ErrorInjectionApplicationWorkspaceForm(IWorkContext workContext, ErrorInjectionDeckWorkspaceBuilder workspaceBuilder)
            : base(workContext, workspaceBuilder)
        {

        }
        #endregion

        /// <summary>
        /// Public entry point that forwards to the virtual hook, so subclasses can wrap their
        /// controls in view items made by the factory.
        /// </summary>
        public void WrapControlsInViewItems(IApplicationUIFactory factory)
        {
            OnWrapControlsInViewItems(factory);
        }

        public void UnwrapControlsFromViewItems()
        {
            OnUnwrapControlsFromViewItems();
        }

        #region Events
        #region AppFormHidingEvent
        /// <summary>
        /// AppFormHidingEvent
        /// </summary>
        public event EventHandler AppFormHiding;
        #endregion
        #region AppFormClosingEvent
        /// <summary>
        /// AppFormClosingEvent
        /// </summary>
        public event EventHandler AppFormClosing;
        #endregion
        #region AppFormShowingEvent
        /// <summary>
        /// AppFormShowingEvent
        /// </summary>
        public event EventHandler AppFormShowing;
        #endregion
        #region AppFormDestroyingEvent
        /// <summary>
        /// AppFormDestroyingEvent
        /// </summary>
        public event EventHandler AppFormDestroying;
        #endregion
        #region AppFormClosedEvent
        /// <summary>
        /// AppFormClosedEvent
        /// </summary>
        public event EventHandler AppFormClosed;
        #endregion
        #endregion
        #region Events overrides
        #region OnLoad
        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e">e</param>
        protected sealed override void OnLoad(EventArgs e)
        {
            // Runs the subclass hook and fires Showing before setting the flags, then lets
            // base.OnLoad raise the standard Load event last.
            OnAppFormLoad(e);
            FireAppFormShowingEvent();
            m_showingRaisedOnLoad = true;
            m_loaded = true;
            base.OnLoad(e);
        }
        #endregion
        #region OnClosing
        /// <summary>
        /// OnClosing
        /// </summary>
        /// <param name="e">e</param>
        protected sealed override void OnClosing(CancelEventArgs e)
        {
            // The hook runs before base.OnClosing and can set e.Cancel there. AppFormClosing fires
            // after the base call whether or not e.Cancel was set.
            OnAppFormClosing(e);
            base.OnClosing(e);
            FireAppFormClosingEvent();
        }
        #endregion
        #region OnClosed
        /// <summary>
        /// OnClosed
        /// </summary>
        /// <param name="e">e</param>
        protected sealed override void OnClosed(EventArgs e)
        {
            // Clearing m_loaded after base.OnClosed means any later visibility change calls no
            // hook and fires no event.
            OnAppFormClosed(e);
            base.OnClosed(e);
            // Reset the load flag.
            m_loaded = false;
            FireAppFormClosedEvent();
        }
        #endregion
        #region OnVisibleChanged
        /// <summary>
        /// OnVisibleChanged
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            // Subclass hooks run before base.OnVisibleChanged raises VisibleChanged; the public
            // events fire only after it.
            if (m_loaded == true)
            {
                // Visibility has changed and we are maintaining are load state.
                if (Visible == true)
                {
                    // We are now visible.
                    OnAppFormShowing(e);
                }
                else
                {
                    // We are now invisible
                    OnAppFormHiding(e);
                }
            }
            base.OnVisibleChanged(e);
            if (m_loaded == true)
            {
                // Visibility is changed and we are still loaded.
                if (Visible == true)
                {
                    // Skips the event on the first visibility change after load, because OnLoad
                    // has already fired Showing. The OnAppFormShowing hook above still ran for
                    // that change.
                    if (m_showingRaisedOnLoad == false)
                    {
                        FireAppFormShowingEvent();
                    }
                }
                else
                {
                    // Hiding fires on every change to invisible while loaded; it has no
                    // suppression flag.
                    FireAppFormHidingEvent();
                }
            }
            // Cleared on every call, so only the first visibility change after load is suppressed.
            m_showingRaisedOnLoad = false;
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            // AppFormDestroying fires only on the disposing path, and before base.Dispose releases
            // anything.
            if (disposing == true)
            {
                // We are being deconstructed.
                FireAppFormDestroyingEvent();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
        #region Events overrides to be handled from sub class
        /// <summary>
        /// Default does nothing; subclasses override it to create view items over their controls.
        /// </summary>
        protected virtual void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        { 
        
        }
        /// <summary>
        /// Default does nothing; the counterpart to OnWrapControlsInViewItems.
        /// </summary>
        protected virtual void OnUnwrapControlsFromViewItems()
        {
        }
        /// <summary>
        /// OnAppFormLoad
        /// </summary>
        /// <param name="e">e</param>
        protected virtual void OnAppFormLoad(EventArgs e)
        {
            // This hook and the other OnAppForm* hooks below do nothing by default, so overriding
            // any of them is optional.
            return;
        }
        /// <summary>
        /// OnAppFormClosing
        /// </summary>
        /// <param name="e">e</param>
        protected virtual void OnAppFormClosing(CancelEventArgs e)
        {
            return;
        }
        /// <summary>
        /// OnAppFormClosed
        /// </summary>
        /// <param name="e">e</param>
        protected virtual void OnAppFormClosed(EventArgs e)
        {
            return;
        }
        /// <summary>
        /// OnAppFormShowing
        /// </summary>
        /// <param name="e">e</param>
        protected virtual void OnAppFormShowing(EventArgs e)
        {
            return;
        }
        /// <summary>
        /// OnAppFormHiding
        /// </summary>
        /// <param name="e">e</param>
        protected virtual void OnAppFormHiding(EventArgs e)
        {
            return;
        }
        #endregion
        #region Firing of events
        /// <summary>
        /// FireAppFormClosingEvent
        /// Fire the event
        /// * check for no subscribers.
        /// * check for 1 or more subscribers.
        /// </summary>
        private void FireAppFormClosingEvent()
        {
            // With no subscribers the event field is null and nothing happens; otherwise every
            // subscriber is called with this form as the sender.
            if (this.AppFormClosing != null)
            {
                this.AppFormClosing(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// FireAppFormShowingEvent
        /// </summary>
        private void FireAppFormShowingEvent()
        {
            if (this.AppFormShowing != null)
            {
                this.AppFormShowing(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// FireAppFormDestroyingEvent
        /// </summary>
        private void FireAppFormDestroyingEvent()
        {
            if (this.AppFormDestroying != null)
            {
                this.AppFormDestroying(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// FireAppFormClosedEvent
        /// Fire the event
        /// * check for no subscribers.
        /// * check for 1 or more subscribers.
        /// </summary>
        private void FireAppFormClosedEvent()
        {
            if (this.AppFormClosed != null)
            {
                this.AppFormClosed(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// FireAppFormHidingEvent
        /// Fire the event
        /// * check for no subscribers.
        /// * check for 1 or more subscribers.
        /// </summary>
        private void FireAppFormHidingEvent()
        {
            if (this.AppFormHiding != null)
            {
                this.AppFormHiding(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// The getter is internal, so code outside the assembly can only set this property.
        /// </summary>
        public virtual Size WorkspaceViewSize
        {
            internal get
            {
                return m_workspaceViewSize;
            }
            set 
            {
                m_workspaceViewSize = value;
                // Setting the size resizes the form's client area. The outer size then grows by
                // the border and caption.
                base.ClientSize = new Size(value.Width, value.Height);
            }
        }

        #region IApplicationWorkspaceForm methods
        /// <summary>
        /// Explicit interface implementations such as this one pass straight to the WorkspaceForm
        /// or Form member of the same name.
        /// </summary>
        IWorkspaceRoot IApplicationWorkspaceForm.WorkspaceRoot
        {
            get
            {
                return base.WorkspaceRoot;
            }
        }
        #endregion
        #region IApplicationFormEvents Members
        System.Windows.Forms.DialogResult IApplicationFormEvents.ShowDialog()
        {
            return base.ShowDialog();
        }
        void IApplicationFormEvents.Show()
        {
            base.Show();
        }
        void IApplicationFormEvents.Hide()
        {
            base.Hide();
        }
        void IApplicationFormEvents.Close()
        {
            base.Close();
        }
        #endregion
        #region IInvokable Members
        /// <summary>
        /// Control.BeginInvoke queues the delegate on the thread that owns the form's handle and
        /// returns without waiting. Invoke below waits and returns the delegate's result.
        /// </summary>
        IAsyncResult IInvokable.BeginInvoke(Delegate e)
        {
            return base.BeginInvoke(e);
        }
        object IInvokable.Invoke(Delegate e)
        {
            return base.Invoke(e);
        }
        #endregion
    }
}

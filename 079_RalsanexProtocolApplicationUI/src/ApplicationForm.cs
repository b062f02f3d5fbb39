/*
 * Connects the lifecycle of a WinForms form to the application framework. The sealed OnLoad,
 * OnClosing and OnClosed overrides each call a protected virtual hook for subclasses first, then
 * raise the matching public AppForm event, and only then run the base Form logic. OnVisibleChanged
 * reports showing and hiding only while m_loaded is true, which OnLoad sets and OnClosed clears.
 * Subclasses register child application controls for view-item wrapping. Wrapping handles the form
 * before its children, and unwrapping handles the children before the form, so teardown mirrors
 * setup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    public class ApplicationForm : Form, IApplicationForm
    {
        /// <summary>
        /// False until OnLoad has run its hook and false again once OnClosed starts, and
        /// OnVisibleChanged checks it before sending any showing or hiding notification.
        /// </summary>
        private bool m_loaded = false;

        /// <summary>
        /// Holds the children added by RegisterApplicationControl, and wrapping and unwrapping
        /// visit them in the order they were registered.
        /// </summary>
        private readonly List<IApplicationControl> m_listOfChildAppControls = new List<IApplicationControl>();

        public ApplicationForm()
        { }

        // IApplicationForm implementation

        DialogResult IApplicationFormEvents.ShowDialog()
        {
            // These explicit interface members forward to the matching Form methods, so code that
            // holds only the framework interface can still drive the form.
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

        IAsyncResult IInvokable.BeginInvoke(Delegate method)
        {
            // Control.BeginInvoke and Control.Invoke run the delegate on the thread that owns the
            // form's handle, so background code can update the UI safely.
            return BeginInvoke(method);
        }

        object IInvokable.Invoke(Delegate method)
        {
            return Invoke(method);
        }

        protected override sealed void OnClosed(EventArgs e)
        {
            OnAppFormClosed(e);

            // Cleared before AppFormClosed subscribers run, so a visibility change they cause
            // produces no showing or hiding notification.
            m_loaded = false;

            FireAppFormClosedEvent();
            base.OnClosed(e);
        }

        protected override sealed void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            OnAppFormClosing(e);

            // Raised whatever value OnAppFormClosing left in e.Cancel, because the event carries
            // only EventArgs.Empty.
            FireAppFormClosingEvent();
            base.OnClosing(e);
        }

        protected override sealed void OnLoad(EventArgs e)
        {
            OnAppFormLoad(e);

            // Set after the subclass hook, so a Show or Hide done inside OnAppFormLoad does not
            // raise showing or hiding notifications.
            m_loaded = true;

            base.OnLoad(e);      
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (m_loaded)
            {
                if (Visible)
                {
                    OnAppFormShowing(e);
                }
                else
                {
                    OnAppFormHiding(e);
                }
            }

            // For each visibility change the hook runs before the event. For example, hiding a
            // loaded form calls OnAppFormHiding and then raises AppFormHiding.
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

        void IApplicationViewItemContainer<IApplicationUIFactory>.WrapControlsInViewItems(IApplicationUIFactory factory)
        {
            OnWrapControlsInViewItems(factory);

            // Each registered child must also implement
            // IApplicationViewItemContainer<IApplicationUIFactory>, otherwise this cast throws
            // InvalidCastException.
            foreach (IApplicationControl appControl in m_listOfChildAppControls)
            {
                ((IApplicationViewItemContainer<IApplicationUIFactory>)appControl).WrapControlsInViewItems(factory);
            }
        }

        void IApplicationViewItemContainer<IApplicationUIFactory>.UnwrapControlsFromViewItems()
        {
            foreach (IApplicationControl appControl in m_listOfChildAppControls)
            {
                ((IApplicationViewItemContainer<IApplicationUIFactory>)appControl).UnwrapControlsFromViewItems();
            }

            // The form's own unwrap hook runs last, after every child has released its view items.
            OnUnwrapControlsFromViewItems();
        }

        protected override void Dispose(bool disposing)
        {
            // AppFormDestroying is raised only on an explicit Dispose, not on finalization, and it
            // is raised before the base form releases its resources.
            if (disposing)
            {
                FireAppFormDestroyingEvent();
            }

            base.Dispose(disposing);
        }

        protected void RegisterApplicationControl(IApplicationControl control)
        {
            Guard.ThrowIfParamNull(control, "control");

            // Duplicates are not checked, so a control registered twice is wrapped and unwrapped
            // twice.
            m_listOfChildAppControls.Add(control);
        }

        #region event

        // events
        public event EventHandler AppFormShowing;
        public event EventHandler AppFormHiding;
        public event EventHandler AppFormClosing;
        public event EventHandler AppFormDestroying;
        public event EventHandler AppFormClosed;

        /// <summary>
        /// Each Fire helper raises its event only when there is a subscriber, with this form as
        /// sender and EventArgs.Empty as argument.
        /// </summary>
        private void FireAppFormClosingEvent()
        {
            if (AppFormClosing != null)
            {
                AppFormClosing(this, EventArgs.Empty);
            }
        }

        private void FireAppFormHidingEvent()
        {
            if (AppFormHiding != null)
            {
                AppFormHiding(this, EventArgs.Empty);
            }
        }

        private void FireAppFormShowingEvent()
        {
            if (AppFormShowing != null)
            {
                AppFormShowing(this, EventArgs.Empty);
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

        #endregion

        // Protected virtual methods
        protected virtual void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        { }

        protected virtual void OnUnwrapControlsFromViewItems()
        { }

        protected virtual void OnAppFormClosing(System.ComponentModel.CancelEventArgs e)
        { }

        protected virtual void OnAppFormLoad(EventArgs e)
        { }

        protected virtual void OnAppFormClosed(EventArgs e)
        { }

        protected virtual void OnAppFormShowing(EventArgs e)
        { }

        protected virtual void OnAppFormHiding(EventArgs e)
        { }
    }
}

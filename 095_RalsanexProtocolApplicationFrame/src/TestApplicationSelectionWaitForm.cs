/*
 * A topmost wait box, owned by a parent form and titled "Accessing Test Application..". It exposes
 * itself through the application form interfaces. Every IInvokable call (InvokeRequired,
 * BeginInvoke and Invoke) goes to the parent form, so callers on other threads run their work on
 * the parent's UI thread. WinForms lifecycle overrides turn load, closing, closed and explicit
 * disposal into the AppForm events. AppFormHiding discards its handlers, and the view-item
 * wrapping members do nothing.
 */
using System;
using System.Windows.Forms;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.Framework
{
	[CoverageExcludeAttribute]
	internal sealed class TestApplicationSelectionWaitForm : WaitMessageBoxForm, ITestApplicationSelectionWaitForm
	{
		#region Member Variables
		
		/// <summary>
		/// Set once in the constructor after the null check. It is both the owner of this form and
		/// the control whose thread every invoke uses.
		/// </summary>
		private readonly Form m_parentForm;

		#endregion

		#region Constructors

		public TestApplicationSelectionWaitForm(Form parentForm)
		{
			Guard.ThrowIfParamNull(parentForm, "parentForm");

			m_parentForm = parentForm;

			Text = "Accessing Test Application..";
			TopMost = true;
			// As the parent's owned form, the wait box stays in front of the parent and is
			// minimized and closed along with it.
			Owner = m_parentForm;
		}
		#endregion

		#region IInvokable Members
		/// <summary>
		/// Answers for the parent's thread, which matches BeginInvoke and Invoke below, since they
		/// also marshal to the parent.
		/// </summary>
		bool IInvokable.InvokeRequired
		{
			get
			{
				return m_parentForm.InvokeRequired;
			}
		}

		IAsyncResult IInvokable.BeginInvoke(Delegate method, params object[] args)
		{
			return m_parentForm.BeginInvoke(method, args);
		}

		IAsyncResult IInvokable.BeginInvoke(Delegate method)
		{
			return m_parentForm.BeginInvoke(method);
		}
		#endregion

		#region IApplicationFormEvents & IApplicationViewItemContainer<IApplicationUIFactory> Members

		public event EventHandler AppFormShowing;

		/// <summary>
		/// The add and remove accessors are empty, so AppFormHiding handlers are dropped and never
		/// called, even when Hide runs.
		/// </summary>
		event System.EventHandler IApplicationFormEvents.AppFormHiding
		{
			add
			{
			}
			remove
			{
			}
		}

		public event EventHandler AppFormClosing;

		public event EventHandler AppFormDestroying;

		public event EventHandler AppFormClosed;

		#endregion

		#region IApplicationViewItemContainer<IApplicationUIFactory> Members

		/// <summary>
		/// No view items are created for this form, and the factory argument is ignored.
		/// </summary>
		void IApplicationViewItemContainer<IApplicationUIFactory>.WrapControlsInViewItems(IApplicationUIFactory factory)
		{
		}

		void IApplicationViewItemContainer<IApplicationUIFactory>.UnwrapControlsFromViewItems()
		{
			// Do nothing
		}

		#endregion

		#region Event Firing and Handler

		/// <summary>
		/// AppFormDestroying fires only on an explicit Dispose (disposing is true) and before the
		/// base releases the form. The finalizer path raises nothing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only handle the disposing event.
				FireAppFormDestroyingEvent();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// AppFormClosing fires after the base raises Closing, and it fires whether or not a
		/// Closing handler set e.Cancel.
		/// </summary>
		protected sealed override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);

			FireAppFormClosingEvent();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);

			FireAppFormClosedEvent();
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate parameter", Justification = "OnLoad is a standard event handler that allows for a null object.")]
		protected sealed override void OnLoad(EventArgs e)
		{
			// Firing before base.OnLoad lets AppFormShowing subscribers run ahead of any Load
			// event handlers.
			FireAppFormShowingEvent();
			
			base.OnLoad(e);
		}

		/// <summary>
		/// Each Fire method checks for null because an event with no subscribers has no delegate to
		/// call.
		/// </summary>
		private void FireAppFormClosingEvent()
		{
			// Fire Event
			if (AppFormClosing != null)
			{
				AppFormClosing(this, EventArgs.Empty);
			}
		}

		private void FireAppFormShowingEvent()
		{
			// Fire Event
			if (AppFormShowing != null)
			{
				AppFormShowing(this, EventArgs.Empty);
			}
		}

		private void FireAppFormDestroyingEvent()
		{
			// Fire Event
			if (AppFormDestroying != null)
			{
				AppFormDestroying(this, EventArgs.Empty);
			}
		}

		private void FireAppFormClosedEvent()
		{
			// Fire Event
			if (AppFormClosed != null)
			{
				AppFormClosed(this, EventArgs.Empty);
			}
		}
		#endregion

		#region ITestApplicationSelectionWaitForm Members

		bool ITestApplicationSelectionWaitForm.Visible
		{
			get { return Visible; }
		}

		#endregion

		#region IApplicationFormEvents Members

		/// <summary>
		/// Returns only when the form is closed, so the caller's thread waits for the whole modal
		/// show.
		/// </summary>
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
			// Once shown (test application switch), this form is an open form; Mono's ShowDialog then
			// disables it with the other open forms and ignores Close on a disabled form.
			Enabled = true;
			Close();
		}

		#endregion

		#region IInvokable Members


		/// <summary>
		/// Like BeginInvoke, this synchronous Invoke runs on the parent form's UI thread.
		/// </summary>
		object IInvokable.Invoke(Delegate b)
		{
			return m_parentForm.Invoke(b);
		}

		/// <summary>
		/// Blocks the caller until the parent's UI thread has run the delegate, then returns the
		/// delegate's result.
		/// </summary>
		object IInvokable.Invoke(Delegate method, params object[] args)
		{
			return m_parentForm.Invoke(method, args);
		}

		#endregion
	}
}

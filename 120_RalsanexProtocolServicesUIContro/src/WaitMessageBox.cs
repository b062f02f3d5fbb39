using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Services.UI.Controls
{
	/// <summary>
	/// Displays a message box but does not wait for its response
	/// </summary>
	/// <remarks>The default construtor performs async operations.</remarks>
	[Obsolete("")]
	public class WaitMessageBox : IDisposable
	{
		private const int WM_NULL = 0;

		private const int MAX_HEIGHT = 100;

		private static readonly int MaxMessageWidth = Screen.PrimaryScreen.Bounds.Width - 60;

		private readonly bool m_performAsycOperation;

		private string m_message;
		private ManualResetEvent m_waitForFormCreation;
		private WaitMessageBoxForm m_waitMsgBoxDlg;
		private Form m_owner;

		#region PInvoke functions

		[DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
		private static extern bool IsWindowEnabled(IntPtr hWnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
		private static extern bool EnableWindow(IntPtr hWnd, bool enable);

		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

		#endregion

		public WaitMessageBox(string message)
			: this(message, true)
		{

		}

		public WaitMessageBox(string message, bool performAsycOperation)
		{
			m_performAsycOperation = performAsycOperation;
			m_waitForFormCreation = new ManualResetEvent(false);
			// A doubled ampersand becomes a single one, so the text shows a literal '&' wherever a
			// mnemonic prefix would otherwise be read.
			m_message = message.Replace("&&", "&");
		}

		public string Text
		{
			get
			{
				return m_message;
			}

			set
			{
				if (value == null)
					return;

				m_message = value.Replace("&&", "&");

				WaitMessageBoxForm dlg = m_waitMsgBoxDlg;
				if (dlg == null)
					return;

				try
				{
					// Ensure this form is visible.
					ManualResetEvent waitForFormCreation = m_waitForFormCreation;
					if (waitForFormCreation != null)
						waitForFormCreation.WaitOne();

					dlg.Invoke(new MethodInvoker(delegate() { dlg.Text = m_message; }));
				}
				catch (System.Exception)
				{
					// This is expected if the dialog was closed in the meantime
				}
			}
		}

		protected ManualResetEvent WaitForFormCreation
		{
			get
			{
				return m_waitForFormCreation;
			}
		}

		protected WaitMessageBoxForm WaitMsgBoxDlg
		{
			get
			{
				return m_waitMsgBoxDlg;
			}

			set
			{
				m_waitMsgBoxDlg = value;
			}
		}

		public virtual void Dispose()
		{
			StopWait();
		}

		protected virtual void CreateForm()
		{
			m_waitMsgBoxDlg = new WaitMessageBoxForm(m_message);

			// Compute size hint based on message length and attempt to fit
			// to the given size
			Graphics gDrawingSurface = m_waitMsgBoxDlg.CreateGraphics();
			// Number of lines of message that fit in MAX_HEIGHT, less one for margin. For example,
			// a 13-pixel line height gives 100 / 13 - 1 = 6 lines.
			int possibleLineCount = (MAX_HEIGHT / (int)gDrawingSurface.MeasureString("W", m_waitMsgBoxDlg.Font).Height) - 1;

			// May rewrap m_message in place, so the text shown afterwards can differ from the text
			// passed in.
			SizeF sizeFRequired = GraphicHelper.MeasureAndFormatString(gDrawingSurface, ref m_message, m_waitMsgBoxDlg.Font, MaxMessageWidth, possibleLineCount);
			gDrawingSurface.Dispose();

			// Grows the client area only when the measured text exceeds it, adding a 30-pixel
			// margin. It never shrinks below the form's default size.
			int formWidth = sizeFRequired.Width > m_waitMsgBoxDlg.ClientSize.Width ? (int)sizeFRequired.Width + 30 : m_waitMsgBoxDlg.ClientSize.Width;
			int formHeight = sizeFRequired.Height > m_waitMsgBoxDlg.ClientSize.Height ? (int)sizeFRequired.Height + 30 : m_waitMsgBoxDlg.ClientSize.Height;

			m_waitMsgBoxDlg.ClientSize = new Size(formWidth, formHeight);
			m_waitMsgBoxDlg.Text = m_message;

			m_waitMsgBoxDlg.Load += new EventHandler(mWaitMsgBoxDlgLoad);

			// Blocks this worker thread for as long as the dialog is open. The calling thread is
			// released by the Load handler instead.
			m_waitMsgBoxDlg.ShowDialog();

			m_waitMsgBoxDlg.Load -= new EventHandler(mWaitMsgBoxDlgLoad);
			m_waitMsgBoxDlg.Dispose();

			m_waitMsgBoxDlg = null;
		}

		protected void mWaitMsgBoxDlgLoad(object sender, EventArgs e)
		{
			if (m_waitForFormCreation != null)
				m_waitForFormCreation.Set();
		}

		private static bool s_mWaitMessageOpen = false;

		private bool m_isScoped;

		public static WaitMessageBox ScopeWait(string message)
		{
			return ScopeWait(message, null);
		}

		public static WaitMessageBox ScopeWait(string message, Form ownerForm)
		{
			// Only one scoped wait box can be open at a time. A nested call gets null back, so
			// callers must handle a null result before disposing it. The flag is not synchronised,
			// so it assumes calls come from one thread.
			if (s_mWaitMessageOpen == true)
				return null;

			s_mWaitMessageOpen = true;

			WaitMessageBox waitMessageBox = new WaitMessageBox(message);
			waitMessageBox.m_isScoped = true;
			waitMessageBox.StartWait(ownerForm);
			return waitMessageBox;
		}

		public static WaitMessageBox ScopeWait(string message, Form ownerForm, bool performAsycOperation)
		{
			if (s_mWaitMessageOpen == true)
				return null;

			s_mWaitMessageOpen = true;

			WaitMessageBox waitMessageBox = new WaitMessageBox(message, performAsycOperation);
			waitMessageBox.m_isScoped = true;
			waitMessageBox.StartWait(ownerForm);
			return waitMessageBox;
		}

		public void StartWait()
		{
			// Process any messages before displaying the wait message
			ProcessMessages();

			// First disable the owner form
			DisableOwnerForm();

			if (m_waitForFormCreation == null)
				m_waitForFormCreation = new ManualResetEvent(false);

			// Create the dialog
			Thread thread = new Thread(new ThreadStart(CreateForm));
			// The dialog runs its own message loop on a separate thread, so the caller's thread
			// stays free to do the work.
			thread.Start();

			// Returns only after the dialog has loaded. This lets Text and StopWait rely on
			// m_waitMsgBoxDlg being set.
			m_waitForFormCreation.WaitOne();
		}

		public void StartWait(Form ownerForm)
		{
			m_owner = ownerForm;

			StartWait();
		}

		public void StopWait()
		{
			ProcessMessages();

			try
			{
				CloseWaitMessageBox();
			}
			finally
			{
				// Runs even if closing throws, so the static flag and the owner window are never
				// left locked.
				if (m_isScoped)
				{
					s_mWaitMessageOpen = false;
					m_isScoped = false;
				}
				EnableOwnerForm();
			}
		}

		private void EnableOwnerForm()
		{
			if (m_owner == null)
				return;

			MethodInvoker miEnableOwner = delegate()
			{
				// Handle and Activate must run on the owner's UI thread, which is why this is
				// marshalled with Invoke when needed.
				if (!IsWindowEnabled(m_owner.Handle))
					EnableWindow(m_owner.Handle, true);

				ProcessMessages();
				m_owner.Cursor = Cursors.Default;
				m_owner.Activate();
			};

			if (m_owner.InvokeRequired)
				m_owner.Invoke(miEnableOwner);
			else
				miEnableOwner();
		}

		private void DisableOwnerForm()
		{
			if (m_owner == null)
				return;

			MethodInvoker miDisableOwner = delegate()
			{
				m_owner.Cursor = Cursors.WaitCursor;

				if (IsWindowEnabled(m_owner.Handle))
					EnableWindow(m_owner.Handle, false);
			};

			if (m_owner.InvokeRequired)
				m_owner.Invoke(miDisableOwner);
			else
				miDisableOwner();
		}

		private void CloseWaitMessageBox()
		{
			// If the form to be closed is null, return straight away
			if (m_waitMsgBoxDlg == null)
				return;

			// Ensure that the form has had a chance to recieve the message to close.
			// Otherwise our SendMessage will stall in the close circumstance
			if (m_waitForFormCreation != null)
			{
				// Blocks until the dialog's Load has fired, so its handle exists before
				// BeginInvoke targets it. The event is then dropped, so a later Text set or
				// StopWait does not wait on it again.
				m_waitForFormCreation.WaitOne();
				m_waitForFormCreation.Reset();
				ManualResetEvent waitForFormCreation = m_waitForFormCreation;
				m_waitForFormCreation = null;
				waitForFormCreation.Close();
			}

			try
			{
				if (m_waitMsgBoxDlg != null)
				{
					// Through intergration testing we have found that attempting to close the dialog in the event that the
					// dialog is still in the act of creating itself can cause a deadlock. To counteract this fact we have modified
					// the close code to perform a BeginInvoke to wait for the dialog to finish creating itself. Once created we then
					// close the dialog. This allows for a deadlock free creation, message, close sequence.
					m_waitMsgBoxDlg.BeginInvoke(new MethodInvoker(SendMessageToWaitMsgDialog));
					// Setting DialogResult on the modal dialog ends ShowDialog on the dialog
					// thread, which then unhooks Load, disposes the form and sets the field back
					// to null.
					m_waitMsgBoxDlg.DialogResult = DialogResult.Cancel;
					// Yields the time slice so the dialog thread can run the queued call and
					// close.
					Thread.Sleep(0);
				}
			}
			catch (System.Exception)
			{
				// This is expected if the dialog was disposed of before the call to Close
			}
		}

		private void SendMessageToWaitMsgDialog()
		{
			// Without this try/catch it is possible for the IsDisposed call to have succeeded and then
			// for the dialog to be Disposed before the call to SendMessage made, which will throw an exception
			try
			{
				// ENSURE that this dialog is not null or disposed before sending this message
				if (!(m_waitMsgBoxDlg == null || m_waitMsgBoxDlg.Handle == IntPtr.Zero))
				{
					// A no-op message pushed synchronously through the dialog's queue. It returns
					// only once the dialog thread is pumping messages.
					SendMessage(m_waitMsgBoxDlg.Handle, WM_NULL, 0, 0);
				}
			}
			catch (System.Exception)
			{
				// This is expected if the dialog was disposed of before the call to Close
			}
		}

		private void ProcessMessages()
		{
			// Message pumping happens only in async mode. Application.DoEvents can re-enter event
			// handlers on the calling thread.
			if (m_performAsycOperation)
				System.Windows.Forms.Application.DoEvents();
		}
	}
}

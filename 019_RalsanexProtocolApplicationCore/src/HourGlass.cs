/*
 * Scopes the application-wide wait cursor: constructing an HourGlass turns it on and Dispose turns
 * it off. Because Enabled is static over Application.UseWaitCursor, nested instances share one
 * flag, so disposing any of them clears the cursor for all.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.Core
{
	public sealed class HourGlass : IDisposable
	{
		private sealed class NativeMethods
		{
			[DllImport("user32.dll", EntryPoint = "SendMessage")]
			public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
		}

		public HourGlass()
		{
			Enabled = true;
		}

		~HourGlass()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// Only an explicit Dispose clears the cursor; the finalizer path changes nothing.
			if (disposing)
			{
				Enabled = false;
			}
		}

		public static bool Enabled
		{
			get
			{
				return System.Windows.Forms.Application.UseWaitCursor;
			}
			set
			{
				// Returns early when the value is unchanged, so no message is sent; otherwise the
				// send goes to the active form, through Invoke on its thread when called from
				// another.
				if (value == System.Windows.Forms.Application.UseWaitCursor) return;

				System.Windows.Forms.Application.UseWaitCursor = value;

				//send message to update cursor
				Form f = Form.ActiveForm;
				if (f != null)
				{
					if (f.InvokeRequired)
					{
						f.Invoke(new Action(() => { NativeMethods.SendMessage(f.Handle, 0x0020, f.Handle, (IntPtr)1); }));
					}
					else
					{
						NativeMethods.SendMessage(f.Handle, 0x0020, f.Handle, (IntPtr)1);
					}
				}
			}
		}
	}
}

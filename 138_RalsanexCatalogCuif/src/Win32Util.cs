using System.Windows.Forms;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// Brings the shell's windows to the front.
	/// </summary>
	internal static class Win32Util
	{
		/// <summary>
		/// Shows a form, restored if minimized, in front of the others and active.
		/// </summary>
		internal static void ShowCurrentWindow(Form form)
		{
			if (form == null)
			{
				return;
			}
			if (form.WindowState == FormWindowState.Minimized)
			{
				form.WindowState = FormWindowState.Normal;
			}
			form.Show();
			form.BringToFront();
			form.Activate();
		}

		/// <summary>
		/// Puts a message box above all other windows, then lets it behave as a normal window.
		/// </summary>
		internal static void BringMessageBoxToTop(Form form)
		{
			form.TopMost = true;
			ShowCurrentWindow(form);
			form.TopMost = false;
		}
	}
}

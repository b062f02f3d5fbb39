using System.Windows.Forms;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// Tells whether a modal dialog stands over the main form, and warns the user that it must be closed first.
	/// </summary>
	internal static class ModalDialogUtil
	{
		/// <summary>
		/// A main form that cannot take input while it is shown has a modal dialog open over it.
		/// </summary>
		internal static bool IsModalDialogOpened(Form mainForm)
		{
			if (mainForm == null || !mainForm.Visible)
			{
				return false;
			}
			foreach (Form form in Application.OpenForms)
			{
				if (form != mainForm && form.Modal && form.Visible)
				{
					return true;
				}
			}
			return false;
		}

		internal static void DisplayModalOpenedWarning()
		{
			System.Windows.Forms.MessageBox.Show("Close the open dialog box first.", Application.ProductName,
				System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
		}
	}
}

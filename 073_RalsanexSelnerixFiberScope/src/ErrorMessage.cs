using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.FiberScope
{
	/// <summary>
	/// Tells the user that an image file could not be opened.
	/// </summary>
	internal class ErrorMessage : Form
	{
		public ErrorMessage()
		{
			Label message = new Label();
			message.Text = Properties.Resources.MessageOpenFileError;
			message.SetBounds(12, 12, 296, 48);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(118, 68, 84, 28);
			Controls.Add(message);
			Controls.Add(ok);
			AcceptButton = ok;
			ClientSize = new Size(320, 108);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ControlBox = false;
		}
	}
}

using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.FiberScope
{
	/// <summary>
	/// Shows the application's name and version.
	/// </summary>
	internal class AboutForm : Form
	{
		public AboutForm(string title)
		{
			Text = title;
			Label about = new Label();
			about.Text = title + "\n" + Properties.Resources.AboutVersion + " " + Assembly.GetExecutingAssembly().GetName().Version;
			about.SetBounds(12, 12, 296, 48);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(118, 68, 84, 28);
			Controls.Add(about);
			Controls.Add(ok);
			AcceptButton = ok;
			ClientSize = new Size(320, 108);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
		}
	}
}

using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// A message shown without buttons over its owner while a long operation runs; CloseDialog takes it away.
	/// </summary>
	public class ApplicationMessageBox : Form
	{
		private Label m_lblMessage;

		public ApplicationMessageBox()
		{
			m_lblMessage = new Label();
			m_lblMessage.Dock = DockStyle.Fill;
			m_lblMessage.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(m_lblMessage);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Size = new Size(360, 140);
		}

		public void Show(IWin32Window owner, string message, string title)
		{
			m_lblMessage.Text = message;
			Text = title;
			base.Show(owner);
			Refresh();
		}

		public void CloseDialog()
		{
			Close();
			Dispose();
		}
	}
}

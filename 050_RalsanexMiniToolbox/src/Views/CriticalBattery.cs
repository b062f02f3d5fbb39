using System;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.MiniToolbox.Views
{
	/// <summary>
	/// Warning shown on top of every window when the battery reaches its critical level; the user
	/// closes it with OK.
	/// </summary>
	public class CriticalBattery : Form
	{
		private readonly IWorkContext workContext;

		public CriticalBattery(IWorkContext workContext)
		{
			this.workContext = workContext;
			Text = "Critical battery";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ControlBox = false;
			ShowInTaskbar = false;
			TopMost = true;
			ClientSize = new Size(360, 130);

			Label labelMessage = new Label();
			labelMessage.Text = "The battery is critically low. Connect the unit to AC power, or save your work and turn the unit off.";
			labelMessage.Location = new Point(12, 12);
			labelMessage.Size = new Size(336, 70);

			Button btnOK = new Button();
			btnOK.Text = Properties.Resources.SystemInfoButtonOKText;
			btnOK.Location = new Point(270, 92);
			btnOK.Size = new Size(78, 28);
			btnOK.Click += delegate { Close(); };

			Controls.Add(labelMessage);
			Controls.Add(btnOK);
			AcceptButton = btnOK;
		}
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.MiniShell
{
  /// <summary>
  /// Warning shown on top of every window when the battery reaches its critical level. The user
  /// closes it with OK; the shell closes it itself on resume.
  /// </summary>
  public class CriticalBattery : Form
  {
    private readonly Label labelMessage;
    private readonly System.Windows.Forms.Button btnOK;

    public CriticalBattery()
    {
      Text = "Critical battery";
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterScreen;
      ControlBox = false;
      ShowInTaskbar = false;
      TopMost = true;
      ClientSize = new Size(360, 130);

      labelMessage = new Label();
      labelMessage.Text = "The battery is critically low. Connect the unit to AC power, or save your work and turn the unit off.";
      labelMessage.Location = new Point(12, 12);
      labelMessage.Size = new Size(336, 70);

      btnOK = new System.Windows.Forms.Button();
      btnOK.Text = Properties.Resources.SystemInfoButtonOKText;
      btnOK.Location = new Point(270, 92);
      btnOK.Size = new Size(78, 28);
      btnOK.Click += new EventHandler(btnOK_Click);

      Controls.Add(labelMessage);
      Controls.Add(btnOK);
      AcceptButton = btnOK;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      Close();
    }
  }
}

using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    /// <summary>
    /// Chooses the Dorlerex Exchange workspace the user works in, among those of the signed-in user.
    /// </summary>
    internal sealed class ChangeWorkspace : Form
    {
        private readonly ListBox lstWorkspaces = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        internal ChangeWorkspace(LoginUser user)
        {
            Text = Resources.ChangeWorkspace;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 260);
            if (user?.WorkSpaces != null)
            {
                lstWorkspaces.Items.AddRange(user.WorkSpaces.Cast<object>().ToArray());
                lstWorkspaces.SelectedItem = user.WorkSpaces.FirstOrDefault(workspace => workspace.WorkspaceId == user.WorkspaceId);
            }
            lstWorkspaces.Format += (sender, e) => e.Value = ((Workspace)e.ListItem).FullDisplayName ?? ((Workspace)e.ListItem).DisplayName;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var btnCancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = Resources.OK, DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(lstWorkspaces);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        internal Workspace SelectedWorkSpace => lstWorkspaces.SelectedItem as Workspace;
    }
}

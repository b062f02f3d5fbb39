using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.Properties;
using Localization = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// Asks for the name of a new folder under the report-template path.
    /// </summary>
    internal sealed class NewFolderDialog : Form
    {
        private readonly TextBox txtFolderName = new TextBox { Width = 260 };

        internal NewFolderDialog()
        {
            Text = Localization.New_folder;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var btnOk = new Button { Text = Resources.OK, DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnOk, btnCancel });
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
            layout.Controls.AddRange(new Control[] { txtFolderName, buttons });
            Controls.Add(layout);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>The folder name typed.</summary>
        internal string FolderNameValue => txtFolderName.Text.Trim();
    }
}

using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// TestFlow sign-in with several accounts: the user picks the account (tenant) to sign in to.
    /// </summary>
    internal sealed class TestFlowLogin : Form
    {
        private readonly ComboBox cmbAccounts = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        private readonly Label lblUser = new Label { AutoSize = true };
        private List<Tenant> tenants = new List<Tenant>();

        internal TestFlowLogin()
        {
            Text = Resources.TestFlow_LoginText;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
            var btnOk = new Button { Text = Resources.OK, DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnOk, btnCancel });
            layout.Controls.AddRange(new Control[] { lblUser, cmbAccounts, buttons });
            Controls.Add(layout);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private string selectedAccountName;

        /// <summary>The account (tenant value) chosen, or the one a silent sign-in set.</summary>
        internal string SelectedAccountName
        {
            get => selectedAccountName ?? tenants.ElementAtOrDefault(cmbAccounts.SelectedIndex)?.Value ?? string.Empty;
            set => selectedAccountName = value;
        }

        internal void SetInitialData(string userName, string password)
        {
            lblUser.Text = userName;
        }

        internal void FillAccount(List<Tenant> accounts)
        {
            tenants = accounts ?? new List<Tenant>();
            cmbAccounts.Items.Clear();
            cmbAccounts.Items.AddRange(tenants.Select(tenant => (object)tenant.Display).ToArray());
            if (cmbAccounts.Items.Count > 0)
            {
                cmbAccounts.SelectedIndex = 0;
            }
        }
    }
}

using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// The project properties: general (title, author, company, customer, showing the template name), the
    /// auto-refresh folder (read again after the interval of idleness) and the cloud vault sign-in. It opens on
    /// the tab asked (a tab past the last opens the last, the cloud vault). OK writes the values into the
    /// project's general properties; the project is then modified.
    /// </summary>
    internal sealed class GeneralProperties : Form
    {
        private readonly GeneralProjectProperties properties;
        private readonly TextBox txtTitle = new TextBox { Width = 260 };
        private readonly TextBox txtAuthor = new TextBox { Width = 260 };
        private readonly TextBox txtCompany = new TextBox { Width = 260 };
        private readonly TextBox txtCustomer = new TextBox { Width = 260 };
        private readonly CheckBox chkDisplayTemplateName = new CheckBox { AutoSize = true };
        private readonly CheckBox chkAutoRefresh = new CheckBox { AutoSize = true };
        private readonly TextBox txtAutoRefreshPath = new TextBox { Width = 230 };
        private readonly NumericUpDown numAutoRefreshMinutes = new NumericUpDown { Minimum = 1, Maximum = 1440, Value = 1 };
        private readonly TextBox txtEcUrl = new TextBox { Width = 260 };
        private readonly TextBox txtEcUserName = new TextBox { Width = 260 };
        private readonly TextBox txtEcPassword = new TextBox { Width = 260, UseSystemPasswordChar = true };
        private readonly CheckBox chkEcRemember = new CheckBox { AutoSize = true };

        internal GeneralProperties(int visibleTabIndex)
        {
            properties = (GeneralProjectProperties)FastReporterHaServices.CreateInstance().GetService<IGeneralProjectProperties>();
            Text = Resources.ProjectProperties;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(440, 300);

            chkDisplayTemplateName.Text = Resources.DisplayProjectTemplateFilename;
            chkAutoRefresh.Text = Resources.AutoRefresh;
            chkEcRemember.Text = Resources.RememberCredentials;
            var btnBrowse = new Button { Text = "...", Width = 26 };
            btnBrowse.Click += (sender, e) =>
            {
                using (var dialog = new FolderBrowserDialog { SelectedPath = txtAutoRefreshPath.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        txtAutoRefreshPath.Text = dialog.SelectedPath;
                    }
                }
            };

            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(NewPage(Resources.General,
                Row(Resources.Title, txtTitle), Row(Resources.Author, txtAuthor), Row(Resources.Company, txtCompany),
                Row(Resources.Customer, txtCustomer), Row(string.Empty, chkDisplayTemplateName)));
            tabs.TabPages.Add(NewPage(Resources.AutoRefresh,
                Row(string.Empty, chkAutoRefresh), Row(Resources.Folder, txtAutoRefreshPath, btnBrowse), Row(Resources.Minutes, numAutoRefreshMinutes)));
            tabs.TabPages.Add(NewPage(Resources.CloudVault,
                Row(Resources.Url, txtEcUrl), Row(Resources.UserName, txtEcUserName), Row(Resources.Password, txtEcPassword), Row(string.Empty, chkEcRemember)));
            tabs.SelectedIndex = Math.Max(0, Math.Min(visibleTabIndex, tabs.TabCount - 1));

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var btnCancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = Resources.OK, DialogResult = DialogResult.OK };
            btnOk.Click += btnOk_Click;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(tabs);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            LoadValues();
        }

        private void LoadValues()
        {
            txtTitle.Text = properties.Title;
            txtAuthor.Text = properties.Author;
            txtCompany.Text = properties.Company;
            txtCustomer.Text = properties.Customer;
            chkDisplayTemplateName.Checked = properties.DisplayProjectTemplateFilenameSelectedValue;
            chkAutoRefresh.Checked = properties.AutoRefreshSelectedValue;
            txtAutoRefreshPath.Text = properties.AutoRefreshPathSelectedValue;
            numAutoRefreshMinutes.Value = int.TryParse(properties.AutoRefreshDurationSelectedValue, out int minutes) && minutes >= 1 && minutes <= 1440 ? minutes : 1;
            txtEcUrl.Text = properties.EcUrlSelectedValue;
            txtEcUserName.Text = properties.EcUsernameSelectedValue;
            chkEcRemember.Checked = properties.EcRememberCredentialsSelectedValue;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            bool autoRefreshChanged = properties.AutoRefreshSelectedValue != chkAutoRefresh.Checked
                                      || properties.AutoRefreshPathSelectedValue != txtAutoRefreshPath.Text
                                      || properties.AutoRefreshDurationSelectedValue != numAutoRefreshMinutes.Value.ToString();
            properties.Title = txtTitle.Text;
            properties.Author = txtAuthor.Text;
            properties.Company = txtCompany.Text;
            properties.Customer = txtCustomer.Text;
            properties.DisplayProjectTemplateFilenameSelectedValue = chkDisplayTemplateName.Checked;
            properties.AutoRefreshSelectedValue = chkAutoRefresh.Checked;
            properties.AutoRefreshPathSelectedValue = txtAutoRefreshPath.Text;
            properties.AutoRefreshDurationSelectedValue = numAutoRefreshMinutes.Value.ToString();
            properties.EcUrlSelectedValue = txtEcUrl.Text;
            properties.EcUsernameSelectedValue = txtEcUserName.Text;
            properties.EcRememberCredentialsSelectedValue = chkEcRemember.Checked;
            if (!string.IsNullOrEmpty(txtEcPassword.Text))
            {
                properties.EcPasswordSelectedValue = CipherUtility.Encrypt<TripleDESCryptoServiceProvider>(txtEcPassword.Text, "password", "salt");
            }
            ProjectHandler.IsProjectModified = true;
            if (autoRefreshChanged)
            {
                FastReporterHaServices.CreateInstance().GetService<ApplicationSetting>().OnAutoRefreshPathChanged(
                    new AutoRefreshEventArgs { IsPathChanged = true, Interval = (int)numAutoRefreshMinutes.Value * 60000 });
            }
        }

        private static TabPage NewPage(string text, params Control[] rows)
        {
            var page = new TabPage(text);
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            layout.Controls.AddRange(rows);
            page.Controls.Add(layout);
            return page;
        }

        private static Control Row(string caption, params Control[] controls)
        {
            var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            row.Controls.Add(new Label { Text = caption, Width = 100, TextAlign = ContentAlignment.MiddleLeft });
            row.Controls.AddRange(controls);
            return row;
        }
    }
}

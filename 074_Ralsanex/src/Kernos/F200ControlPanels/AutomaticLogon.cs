using System;
using System.Windows.Forms;

namespace Ralsanex.Kernos.F200ControlPanels
{
    /// <summary>
    /// Panel turning the automatic logon of Windows on or off: the Winlogon values AutoAdminLogon,
    /// DefaultUserName and DefaultPassword, read and written through <see cref="RegistryInfo"/>.
    /// </summary>
    public class AutomaticLogon : System.Windows.Forms.Form
    {
        // The limits of a Windows account: user names of 1 to 20 characters without these
        // characters, passwords of up to 127 characters.
        private const int UsernameMinLength = 0;
        private const int UsernameMaxLength = 20;
        private const int PasswordMaxLength = 127;
        private static readonly char[] UsernameInvalidCharacters = "\"/\\[]:;|=,+*?<>".ToCharArray();

        private System.ComponentModel.IContainer components;
        private RadioButton rdoEnable;
        private RadioButton rdoDisable;
        private Label lblUsername;
        private TextBox txtUsername;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        private bool writable;

        /// <summary>
        /// Create the instance of the Automatic logon panel.
        /// </summary>
        public AutomaticLogon()
        {
            InitializeComponent();

            // Program finds a running copy by this caption.
            this.Text = Ralsanex.Kernos.F200ControlPanels.Properties.Resources.AutoLogonWindowText;
            this.rdoEnable.Text = Ralsanex.Kernos.F200ControlPanels.Properties.Resources.EnableAutoLogon;
            this.rdoDisable.Text = Ralsanex.Kernos.F200ControlPanels.Properties.Resources.DisableAutoLogon;
            this.lblUsername.Text = Ralsanex.Kernos.F200ControlPanels.Properties.Resources.MS_UsernameCaption;
            this.lblPassword.Text = Ralsanex.Kernos.F200ControlPanels.Properties.Resources.MS_PasswordCaption;

            string userName;
            string password;
            int autoAdminLogon;
            RegistryInfo.Instance.GetRegistryValues(out userName, out password, out autoAdminLogon);
            txtUsername.Text = userName;
            txtPassword.Text = password;
            rdoEnable.Checked = autoAdminLogon == 1;
            rdoDisable.Checked = autoAdminLogon != 1;
            rdoEnable_CheckedChanged(this, EventArgs.Empty);
            writable = RegistryInfo.Instance.IsWritable();
            RegistryInfo.Instance.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutomaticLogon));
            this.rdoEnable = new RadioButton();
            this.rdoDisable = new RadioButton();
            this.lblUsername = new Label();
            this.txtUsername = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            resources.ApplyResources(this.rdoEnable, "rdoEnable");
            this.rdoEnable.Name = "rdoEnable";
            this.rdoEnable.CheckedChanged += new EventHandler(this.rdoEnable_CheckedChanged);
            resources.ApplyResources(this.rdoDisable, "rdoDisable");
            this.rdoDisable.Name = "rdoDisable";
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.rdoEnable);
            this.Controls.Add(this.rdoDisable);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutomaticLogon";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.AutomaticLogon_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A limited user may look at the values but not change them.
        /// </summary>
        private void AutomaticLogon_Load(object sender, EventArgs e)
        {
            if (!writable)
            {
                MessageBox.Show(this, Properties.Resources.MS_LimitedAccountText, Properties.Resources.MS_LimitedAccountCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void rdoEnable_CheckedChanged(object sender, EventArgs e)
        {
            txtUsername.Enabled = rdoEnable.Checked;
            txtPassword.Enabled = rdoEnable.Checked;
        }

        /// <summary>
        /// Returns the message of the first rule the user name or password breaks, or null.
        /// </summary>
        private string CheckAccount(string userName, string password)
        {
            if (userName.Length <= UsernameMinLength)
            {
                return string.Format(Properties.Resources.MS_UsernameMinLengh, UsernameMinLength);
            }
            if (userName.Length > UsernameMaxLength)
            {
                return string.Format(Properties.Resources.MS_UsernameMaxLengh, UsernameMaxLength);
            }
            // One invalid character is named; several give the whole list, its last two joined by "and".
            string found = new string(Array.FindAll(UsernameInvalidCharacters, c => userName.IndexOf(c) >= 0));
            if (found.Length == 1)
            {
                return string.Format(Properties.Resources.MS_UsernameSpecialCharacter, found);
            }
            if (found.Length > 1)
            {
                string list = string.Join(" ", Array.ConvertAll(UsernameInvalidCharacters, c => c.ToString()), 0, UsernameInvalidCharacters.Length - 1);
                return string.Format(Properties.Resources.MS_UsernameSpecialCharacters, list + " " + Properties.Resources.MS_And + " " + UsernameInvalidCharacters[UsernameInvalidCharacters.Length - 1]);
            }
            if (password.Length > PasswordMaxLength)
            {
                return string.Format(Properties.Resources.MS_PasswordMaxLenth, PasswordMaxLength);
            }
            return null;
        }

        /// <summary>
        /// Enabling writes the user name, the password and AutoAdminLogon "1"; disabling keeps the user
        /// name, clears the password and writes "0", after telling that logging on will then ask for
        /// an administrator. Nothing is written for a limited user.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rdoEnable.Checked)
            {
                string message = CheckAccount(txtUsername.Text, txtPassword.Text);
                if (message != null)
                {
                    MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (writable)
                {
                    RegistryInfo.Instance.SetRegistryValues(txtUsername.Text, txtPassword.Text, "1");
                }
            }
            else
            {
                MessageBox.Show(this, Properties.Resources.MS_DisableAutoLogon, Properties.Resources.MS_DiableAutoLogonCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (writable)
                {
                    RegistryInfo.Instance.SetRegistryValues(txtUsername.Text, string.Empty, "0");
                }
            }
            RegistryInfo.Instance.Dispose();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.ElvoNix.Services;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    /// <summary>
    /// The EC sign-in panel the host's login dialog holds: server address, user name, password and "remember me".
    /// Login signs in through AuthenticationService; a session token marks the user signed in (ECInformation raises
    /// EcLoggedIn), any other reply is shown with the server's or the connection's message.
    /// </summary>
    public class ECLogin : UserControl
    {
        public TextBox txtUrl;
        public TextBox txtUserName;
        public TextBox txtPassword;
        public CheckBox chkBoxRememberMe;
        public Button btnLogin;
        public Button btnCancel;
        private Label lblUrl;
        private Label lblUserName;
        private Label lblPassword;

        /// <summary>Raised when the user name changes, so the host can fill a remembered password.</summary>
        public event EventHandler EcTextChanged;

        /// <summary>Raised when Login is clicked, before the sign-in is sent.</summary>
        public event EventHandler EcLoginButtonClicked;

        public ECLogin()
        {
            InitializeComponent();
        }

        /// <summary>The window that owns the messages of this panel.</summary>
        public Form SetMainForm { private get; set; }

        /// <summary>True once a sign-in of this panel has been granted.</summary>
        public bool AllowECProjectOperation { get; private set; }

        public bool ShowCancelButton
        {
            get { return btnCancel.Visible; }
            set { btnCancel.Visible = value; }
        }

        public bool RememberCredentials
        {
            get { return chkBoxRememberMe.Checked; }
            set { chkBoxRememberMe.Checked = value; }
        }

        public string Url
        {
            get { return txtUrl.Text; }
            set { txtUrl.Text = value ?? string.Empty; }
        }

        public string UserName
        {
            get { return txtUserName.Text; }
            set { txtUserName.Text = value ?? string.Empty; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// A project kept on the server is opened by the user it was saved by: the user name stays as the host set it.
        /// </summary>
        public void ECProjectRelatedChanges()
        {
            txtUserName.Enabled = false;
        }

        /// <summary>
        /// Signs in with the panel's values. A reply with a session token signs the user in and is returned with
        /// true; otherwise the reply (its Text says why) is returned with false and nobody is signed in.
        /// </summary>
        public bool Login(out ResponseInfo response)
        {
            response = new AuthenticationService().Login(UserName, Password, false, Url.TrimEnd('/'));
            ECInformation ecInformation = ECInformation.GetInstance();
            if (string.IsNullOrEmpty(ecInformation.AuthenticationToken))
            {
                return false;
            }
            ecInformation.RememberCredentials = RememberCredentials;
            AllowECProjectOperation = true;
            ecInformation.OnEcLoggedIn(UserName);
            return true;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            EcLoginButtonClicked?.Invoke(this, e);
            Cursor = Cursors.WaitCursor;
            ResponseInfo response;
            bool granted;
            try
            {
                granted = Login(out response);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            if (!granted)
            {
                MessageBox.Show(SetMainForm ?? FindForm(), response.Text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Credentials_TextChanged(object sender, EventArgs e)
        {
            bool complete = txtUrl.Text.Length > 0 && txtUserName.Text.Length > 0;
            txtPassword.Enabled = complete;
            btnLogin.Enabled = complete;
            if (sender == txtUserName)
            {
                EcTextChanged?.Invoke(this, e);
            }
        }

        private void InitializeComponent()
        {
            lblUrl = new Label { Text = "Server URL", AutoSize = true, Location = new Point(10, 14) };
            txtUrl = new TextBox { Location = new Point(110, 10), Width = 270, Name = "txtUrl" };
            lblUserName = new Label { Text = "User name", AutoSize = true, Location = new Point(10, 46) };
            txtUserName = new TextBox { Location = new Point(110, 42), Width = 270, Name = "txtUserName" };
            lblPassword = new Label { Text = "Password", AutoSize = true, Location = new Point(10, 78) };
            txtPassword = new TextBox { Location = new Point(110, 74), Width = 270, UseSystemPasswordChar = true, Name = "txtPassword" };
            chkBoxRememberMe = new CheckBox { Text = "Remember me", AutoSize = true, Location = new Point(110, 104), Name = "chkBoxRememberMe" };
            btnLogin = new Button { Text = "Login", Location = new Point(220, 134), Size = new Size(75, 26), Name = "btnLogin" };
            btnCancel = new Button { Text = "Cancel", Location = new Point(305, 134), Size = new Size(75, 26), Name = "btnCancel", Visible = false };
            txtUrl.TextChanged += Credentials_TextChanged;
            txtUserName.TextChanged += Credentials_TextChanged;
            btnLogin.Click += btnLogin_Click;
            Controls.AddRange(new Control[] { lblUrl, txtUrl, lblUserName, txtUserName, lblPassword, txtPassword, chkBoxRememberMe, btnLogin, btnCancel });
            Name = "ECLogin";
            Size = new Size(390, 170);
        }
    }
}

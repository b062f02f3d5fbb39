/*
 * Hosts an ECLogin control inside a form, pre-fills its URL, user name and password from the
 * project's general properties or from application settings, and closes itself when the shared
 * ECInformation instance raises EcLoggedIn or Cancel is clicked. The constructor builds the
 * control and subscribes to that singleton, and Dispose removes the subscription. Load chooses
 * where credentials come from, and the login button passes the entered values to
 * ECUtilities.SaveElvoNixData. While Remember me is checked, each text change looks up the typed
 * user name in CustomUserSettings and fills in the decrypted password. Callers must set
 * IsECProjectOperation before the form is first shown, because Load reads it.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Services;
using Ralsanex.FastReporter.ElvoNix.UI;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.JobManager;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UI.ElvoNix;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    internal sealed class ECLoginForm : BaseForm
    {
        /// <summary>
        /// Supplies every input and button on the form; created in the constructor and docked into
        /// panel1.
        /// </summary>
        private readonly ECLogin loginControl;

        /// <summary>
        /// Reloaded once in the constructor; its Credentials map, keyed by user name and holding
        /// encrypted passwords, is read on each text change.
        /// </summary>
        private readonly CustomUserSettings userSetting;

        private IContainer components;

        private Panel panel1;

        private PictureBox pictureBox1;

        public ECLoginForm()
        {
            InitializeComponent();

            loginControl = new ECLogin();
            loginControl.Dock = DockStyle.Top;
            loginControl.SetMainForm = FastReporterHaServices.CreateInstance().GetService<MainForm>();
            panel1.Controls.Add(loginControl);

            // ECInformation is a process-wide instance, so this handler stays attached until
            // Dispose removes it.
            ECInformation.GetInstance().EcLoggedIn += ECLoginForm_EcLoggedIn;

            loginControl.btnCancel.Click += btnCancel_Click;
            userSetting = new CustomUserSettings();
            userSetting.Reload();

            DpiSettings dpiSettings = new DpiSettings();
            dpiSettings.GetControlSettings(this);
            dpiSettings.SetControlSettings(this);
        }

        private void ECLoginForm_EcLoggedIn(object sender, System.EventArgs e)
        {
            // Avoids calling Close if the event arrives after the form has been disposed.
            if (!IsDisposed)
                Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e) => Close();

        internal bool IsECProjectOperation { get; set; }

        internal bool AllowECProjectOperation => loginControl.AllowECProjectOperation;

        private void ECLoginForm_Load(object sender, EventArgs e)
        {
            var projectGeneralPropertiesService = FastReporterHaServices.CreateInstance().GetService<IGeneralProjectProperties>();
            // The password box and login button start disabled whatever values are filled in
            // below.
            loginControl.txtPassword.Enabled = false;
            loginControl.btnLogin.Enabled = false;
            loginControl.EcTextChanged += ECLoginForm_EcTextChanged;
            loginControl.EcLoginButtonClicked += loginControl_EcLoginButtonClicked;
            loginControl.ShowCancelButton = true;
            // Project values are applied first, and the branches below may overwrite any of them.
            loginControl.RememberCredentials = projectGeneralPropertiesService.EcRememberCredentialsSelectedValue;
            loginControl.Url = projectGeneralPropertiesService.EcUrlSelectedValue;
            loginControl.UserName = projectGeneralPropertiesService.EcUsernameSelectedValue;

            // A non-empty project user name makes the project properties the source; otherwise
            // application Settings are used.
            if (!string.IsNullOrEmpty(projectGeneralPropertiesService.EcUsernameSelectedValue))
            {
                if (loginControl.RememberCredentials)
                {
                    loginControl.UserName = projectGeneralPropertiesService.EcUsernameSelectedValue;

                    // The stored password is encrypted, and CipherUtility decrypts it with
                    // TripleDES before it is shown.
                    string decryptpassword = global::CipherUtility.Decrypt<TripleDESCryptoServiceProvider>(projectGeneralPropertiesService.EcPasswordSelectedValue, "password", "salt");
                    loginControl.Password = decryptpassword;
                }
                else
                {
                    // With remembering off, the project defaults replace the user name set above.
                    loginControl.UserName = projectGeneralPropertiesService.EcUsernameDefaultValue;
                    loginControl.Password = projectGeneralPropertiesService.EcPasswordDefaultValue;
                }
            }
            else
            {
                if (Settings.Default.RememberCredentials)
                {
                    // This path also replaces the URL taken from the project properties.
                    loginControl.Url = Settings.Default.URL;
                    loginControl.UserName = Settings.Default.Username;
                    string decryptpassword = global::CipherUtility.Decrypt<TripleDESCryptoServiceProvider>(Settings.Default.Password, "password", "salt");
                    loginControl.Password = decryptpassword;
                    loginControl.RememberCredentials = Settings.Default.RememberCredentials;
                }
                else
                {
                    loginControl.UserName = string.Empty;
                    loginControl.Password = string.Empty;
                }
            }

            // Runs after both branches, so an EC project operation always starts with an empty
            // password.
            if (IsECProjectOperation)
            {
                loginControl.Password = string.Empty;
            }
            // Pressing Enter triggers the login button.
            AcceptButton = loginControl.btnLogin;
        }

        private void loginControl_EcLoginButtonClicked(object sender, EventArgs e)
        {
            // Saves the control's current values, including the remember flag, at the moment login
            // is clicked.
            ECUtilities.SaveElvoNixData(loginControl.RememberCredentials, loginControl.Url, loginControl.UserName, loginControl.Password);
        }

        #region RememberCheckBoxBehaviour

        private void ECLoginForm_EcTextChanged(object sender, System.EventArgs e)
        {
            if (loginControl.chkBoxRememberMe.Checked)
            {
                // Needs an exact key match. If the typed name is not stored, the password box
                // keeps its current text.
                if (userSetting.Credentials.TryGetValue(loginControl.UserName, out string epassword))
                {
                    loginControl.txtPassword.Text = global::CipherUtility.Decrypt<TripleDESCryptoServiceProvider>(epassword, "password", "salt");
                }
            }
        }

        #endregion RememberCheckBoxBehaviour

        internal void ECProjectRelatedChanges()
        {
            loginControl.UserName = Settings.Default.Username;
            loginControl.ECProjectRelatedChanges();
        }

        /// <summary>
        /// Unsubscribes from the singleton before disposing components, so a later EcLoggedIn does
        /// not reach this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ECInformation.GetInstance().EcLoggedIn -= ECLoginForm_EcLoggedIn;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it also attaches Load, so ECLoginForm_Load runs when the form is first
        /// shown.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ECLoginForm));
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();

            panel1.Location = new Point(7, 47);
            panel1.Margin = new Padding(4);
            panel1.Name = "panel1";
            panel1.Size = new Size(396, 188);
            panel1.TabIndex = 0;

            pictureBox1.Image = Resources.LogoStripForEC;
            pictureBox1.Location = new Point(260, 13);
            pictureBox1.Margin = new Padding(4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(143, 33);
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = false;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(408, 238);
            Controls.Add(pictureBox1);
            Controls.Add(panel1);
            Margin = new Padding(5);
            Name = "ECLoginForm";
            Load += ECLoginForm_Load;
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
    }
}

/*
 * A login dialog that collects a user name and password, signs the user in, and reports the
 * outcome through DialogResult and lblErrorMessage rather than return values. The Login button
 * first saves or clears the remembered credentials, then checks connectivity and a maintenance
 * notice, and passes the encrypted password to LoginProcess. LoginProcess validates the input,
 * fetches the user's tenants, and picks an account, asking through a TestFlowLogin dialog only
 * when there are several and the user is logged out. It then registers a session on the server.
 * The settings flags TestFlow_IsLogIn and TestFlow_IsLogOut are both read and written along the
 * way, so earlier steps steer later ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.Classes;
using System.Diagnostics;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.UI.TestFlow;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Classes;

namespace Ralsanex.FastReporter.HostApplication
{
    internal partial class IamLogin : BaseForm
    {
        private readonly string server = Settings.Default.TestFlow_ServerUrl;

        /// <summary>
        /// Held as a field so the catch block in LoginProcess can close and dispose it if an
        /// exception is thrown after it was created.
        /// </summary>
        ActivityBar activityBar;

        private int _accountCount = 0;
        /// <summary>
        /// Number of tenants from the last GetTenants call that returned a list. It stays 0 until
        /// then, and TrialDialogFr3 reads it after this dialog returns OK.
        /// </summary>
        internal int AccountCount { get => _accountCount; set => _accountCount = value; }

        private CallerScreen _callerScreen;

        /// <summary>
        /// Decides whether session registration runs inside the activity bar's Shown handler
        /// (Login) or directly on the calling thread.
        /// </summary>
        internal CallerScreen CallerScreen { get => _callerScreen; set => _callerScreen = value; }

        internal IamLogin(CallerScreen callerScreen)
        {
            InitializeComponent();
            CallerScreen = callerScreen;
            // Cleared so that an empty label means "no error". btnLogin_Click and TrialDialogFr3
            // test it for emptiness after a login attempt.
            lblErrorMessage.Text = string.Empty;

            // The DPI is stored in DpiSetter.CurrentDpi before any of the sizing calls below run.
            using (var graphics = this.CreateGraphics()) { DpiSetter.CurrentDpi = (int)graphics.DpiX; }
            DpiSetter.SetSize(this);
            DpiSetter.SetSize(groupBox1);
            DpiSetter.SetSizeAndLocation(lblUserName);
            DpiSetter.SetSizeAndLocation(lblPassword);
            DpiSetter.SetSizeAndLocation(lblErrorMessage);
            DpiSetter.SetSizeAndLocation(chkRememberMe);
            DpiSetter.SetSizeAndLocation(lnkPassword);
            DpiSetter.SetSizeAndLocation(lnkRegisterTestFlow);
            DpiSetter.SetSizeAndLocation(txtPassword);
            DpiSetter.SetSizeAndLocation(txtUsername);
            DpiSetter.SetSizeAndLocation(btnCancel);
            DpiSetter.SetSizeAndLocation(btnLogin);
        }

        /// <summary>
        /// Fills in saved credentials only when remember-me was stored; the stored password is kept
        /// encrypted and is decrypted here. Callers invoke it after construction and before
        /// ShowDialog.
        /// </summary>
        internal void SetInitialData()
        {
            if (Settings.Default.TestFlow_RememberMe)
            {
                chkRememberMe.Checked = true;
                txtUsername.Text = Settings.Default.TFUI;
                txtPassword.Text = CommonMethods.Decrypt(Settings.Default.TFP);
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The remember-me choice is written before the login attempt, so it is kept even when
            // the login fails.
            if (chkRememberMe.Checked)
            {
                Settings.Default.TestFlow_RememberMe = true;
                Settings.Default.TFUI = txtUsername.Text;
                Settings.Default.TFP = CommonMethods.Encrypt(txtPassword.Text);
            }
            else
            {
                Settings.Default.TestFlow_RememberMe = false;
                Settings.Default.TFUI = string.Empty;
                Settings.Default.TFP = string.Empty;
            }
            // In DORLEREX_Exchange_Mode both the internet check and the maintenance check are
            // skipped.
            if (Settings.Default.DORLEREX_Exchange_Mode || Utilities.IsInternetConnectionAvailable())
            {
      
                TestFlowNotificationService tfns = new TestFlowNotificationService();
                // When the service reports maintenance, the dialog closes with OK without logging
                // in, after a message that depends on whether the user is logged out.
                if (!Settings.Default.DORLEREX_Exchange_Mode && TestFlowNotificationService.DisplayTestFlowUnderMaintenanceMessage())
                {
                    MessageBox.Show(Settings.Default.TestFlow_IsLogOut ? Resources.Message_Basic_Mode : Resources.Message_OffLine_Mode, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = DialogResult.OK;
                    return;
                }


                // The password is encrypted before the call, and that encrypted value is what
                // LoginProcess validates and stores in TFP.
                LoginProcess(txtUsername.Text, CommonMethods.Encrypt(txtPassword.Text));

                // LoginProcess reports failures only by setting lblErrorMessage, so a non-empty
                // label here means the attempt failed.
                if (!string.IsNullOrEmpty(lblErrorMessage.Text))
                {
                    MessageBox.Show(this,lblErrorMessage.Text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else
            {
                // Offline while still logged in from before: the dialog closes with OK so the
                // existing session state is reused. Offline and logged out: an error is shown and
                // the dialog stays open.
                if (!Settings.Default.TestFlow_IsLogOut)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    lblErrorMessage.Text = Resources.NoInternetMessage;
                    MessageBox.Show(Resources.NoInternetMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Runs the full sign-in on the UI thread and signals the outcome by setting this form's
        /// DialogResult, closing it, or filling lblErrorMessage. A non-empty errorMessage2 from
        /// GetTenants takes precedence, and a null list with no error means invalid credentials.
        /// </summary>
        internal void LoginProcess(string userName, string password)
        {
            try
            {
                if (!ValidateError(userName, password, out string errorMessage))
                {
                    lblErrorMessage.Text = errorMessage;
                    return;
                }

                // User name and password are stored in settings as passed in, before the tenant
                // request, whatever its outcome.
                Settings.Default.TFUI = userName;
                Settings.Default.TFP = password;
                List<Tenant> tenantList = CommonMethods.GetTenants(userName, password, out string errorMessage2);

                if (string.IsNullOrEmpty(errorMessage2))
                {
                    if (tenantList != null)
                    {
                        AccountCount = tenantList.Count;
                        if (AccountCount == 0)
                        {
                            lblErrorMessage.Text = Resources.Message_No_organizations__registered_for__this_user;
                            return;
                        }
                        else
                        {
                            lblErrorMessage.Text = string.Empty;
                            var dlgTFLogin = new TestFlowLogin();
                            dlgTFLogin.SetInitialData(userName, password);

                            // With several tenants, a logged-out user picks one in the dialog.
                            // Otherwise the last-used account from settings is authenticated when
                            // online, or accepted as is when offline.
                            if (tenantList.Count > 1)
                            {
                                dlgTFLogin.FillAccount(tenantList);
                                if (Settings.Default.TestFlow_IsLogOut)
                                {
                                    dlgTFLogin.DialogResult = dlgTFLogin.ShowDialog(this);
                                }
                                else if (Utilities.IsInternetConnectionAvailable())
                                {
                                    dlgTFLogin.SelectedAccountName = TestFlowLoginManager.UserAccountAuthentication(userName, password, Settings.Default.TestFlow_LastAccountUsed, Settings.Default.TestFlow_SelectedAccountName);
                                    dlgTFLogin.DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    dlgTFLogin.DialogResult = DialogResult.OK;
                                }
                            }
                            else
                            {
                                if (Utilities.IsInternetConnectionAvailable())
                                {
                                    // With exactly one tenant, that tenant's Value and Display are
                                    // passed as the account, for example tenantList[0] = {Value
                                    // "a1", Display "Main"}.
                                    dlgTFLogin.SelectedAccountName = TestFlowLoginManager.UserAccountAuthentication(userName, password, tenantList[0].Value, tenantList[0].Display);
                                    dlgTFLogin.DialogResult = DialogResult.OK;
                                }
                                else if(!Settings.Default.TestFlow_IsLogOut)
                                {
                                    dlgTFLogin.DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    // dlgTFLogin.DialogResult is left unset here, so the
                                    // registration block below is skipped.
                                    lblErrorMessage.Text = Resources.NoInternetMessage;
                                }
                            }

                            if (dlgTFLogin.DialogResult == DialogResult.OK)
                            {
                                // Register testfLow session.
                                if (TestFlowConnectionUtility.CheckIfTestFlowServerIsAvailable(true, Settings.Default.TestFlow_IsLogIn))
                                {
                                    activityBar = new ActivityBar(Resources.LoginIsInProgress) { StartPosition = StartPosition, Owner = this };
                                    // For the Login caller, registration runs in the Shown handler
                                    // so the modal activity bar is on screen while the work
                                    // happens. progressBar is a local copy captured by the lambda.
                                    if (CallerScreen == CallerScreen.Login)
                                    {
                                        ActivityBar progressBar = activityBar;
                                        activityBar.Shown += (object s, EventArgs e) =>
                                        {
                                            if (TestFlowLoginManager.RegisterSessionOnServer(dlgTFLogin.SelectedAccountName,progressBar))
                                            {
                                                this.DialogResult = DialogResult.OK;
                                            }

                                        };
                                        activityBar.ShowDialog();
                                    }
                                    else
                                    {
                                        if (TestFlowLoginManager.RegisterSessionOnServer(dlgTFLogin.SelectedAccountName, activityBar))
                                        {
                                            this.DialogResult = DialogResult.OK;
                                        }
                                    }
                                }

                                // TestFlow_IsLogIn decides the outcome, and it is checked even
                                // when the server check above failed. When false, the user is
                                // logged out, the last account is cleared and this form is shown
                                // again; otherwise this form is closed and disposed.
                                if (Settings.Default.TestFlow_IsLogIn == false)
                                {
                                    MessageBox.Show(Resources.TestFlow_UnauthorizeUser, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                    TestFlowLoginServices.ExecuteIamLogOut();
                                    Settings.Default.TestFlow_IsLogOut = true;
                                    Settings.Default.TestFlow_LastAccountUsed = string.Empty;
                                    this.Show();
                                }
                                else
                                {
                                    this.Close();
                                    this.Dispose();
                                }
                            }
                            // Reached only when the tenant list is non-empty; the account dialog
                            // is disposed whether or not registration ran.
                            dlgTFLogin.Dispose();
                        }
                    }
                    else
                    {
                        lblErrorMessage.Text = Resources.TestFlow_InvalidUserNamePassword;
                    }
                }
                else
                {
                    lblErrorMessage.Text = errorMessage2;
                }
            }
            catch (Exception ex)
            {
                // Every branch marks the user logged out. Errors whose message contains "401" map
                // to the unauthorized text; for an AggregateException only the inner exception's
                // message is tested for it.
                activityBar?.Close();
                activityBar?.Dispose();
                if (ex is AggregateException)
                {
                    if (ex.InnerException != null && ex.InnerException.Message.Contains("401"))
                    {
                        lblErrorMessage.Text = Resources.TestFlow_UnauthorizeUser;
                        Settings.Default.TestFlow_IsLogIn = false;
                        Settings.Default.TestFlow_IsLogOut = true;
                    }
                    else
                    {
                        lblErrorMessage.Text = Resources.TestFlow_GeneralError;
                        Settings.Default.TestFlow_IsLogIn = false;
                        Settings.Default.TestFlow_IsLogOut = true;
                    }
                }
                else if (ex.Message.Contains("401"))
                {
                    lblErrorMessage.Text = Resources.TestFlow_UnauthorizeUser;
                    Settings.Default.TestFlow_IsLogIn = false;
                    Settings.Default.TestFlow_IsLogOut = true;
                }
                else
                {
                    lblErrorMessage.Text = Resources.TestFlow_GeneralError;
                    Settings.Default.TestFlow_IsLogIn = false;
                    Settings.Default.TestFlow_IsLogOut = true;
                }
            }
        }


        /// <summary>
        /// Checks emptiness only, user name first: when both are empty, only the user-name message
        /// is returned.
        /// </summary>
        private static bool ValidateError(string userName, string password, out string errMsg)
        {
            bool status = true;
            errMsg = string.Empty;

            if (string.IsNullOrEmpty(userName))
            {
                errMsg = Resources.TestFlow_EnterUserName;
                status = false;
            }
            else if (string.IsNullOrEmpty(password))
            {
                errMsg = Resources.TestFlow_EnterPassword;
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Clears the label so TrialDialogFr3 sees no error text; the designer also gives this
        /// button DialogResult Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            lblErrorMessage.Text = string.Empty;
            this.Close();
        }

        /// <summary>
        /// Opens the configured password URL through Process.Start; exceptions from it are not
        /// caught here.
        /// </summary>
        private void lnkPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnkPassword.LinkVisited = true;
            Process.Start(Settings.Default.TestFlow_PasswordURL);
        }

        private void lnkRegisterTestFlow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same as the password link, using the registration URL from settings.
            lnkRegisterTestFlow.LinkVisited = true;
            Process.Start(Settings.Default.TestFlow_RegisterURL);
        }

    }
}

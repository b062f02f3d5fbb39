/*
 * A startup trial dialog that lets the user continue by signing in, start a trial, or open the
 * sign-up and purchase pages. Continue runs an IamLogin dialog and copies its AccountCount on
 * success. Start Trial clears the login flag and closes. FormClosing treats
 * buttonStartTrial.DialogResult as a marker for the trial path, and blocks closing while
 * DialogResult is No, so the dialog stays open after a failed or cancelled login.
 */
using System;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using System.Diagnostics;
using System.Drawing;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication
{
    internal partial class TrialDialogFr3 : BaseForm
    {
        private bool IsContinue { get; set; }

        private int _accountCount = 0;
        internal int AccountCount { get => _accountCount; set => _accountCount = value; }

        internal TrialDialogFr3()
        {
            InitializeComponent();
            this.pictureBox1.Image = FastReporterHaServices.CreateInstance().GetService<FeatureController>().AboutFormLogoImage;
            this.Text = Application.ProductName;
            this.Icon = FastReporterHaServices.CreateInstance().GetService<FeatureController>().ApplicationIcon;
            this.Load += TrialDialog_Load;
            // Overrides the designer's OK, because FormClosing reads OK on this button as "Start
            // Trial was clicked".
            this.buttonStartTrial.DialogResult = DialogResult.None;
            this.lblFRDescription.Text = Resources.LaunchScreenDescriptiontext;

            // Places the link 3 pixels to the right of label1; for example, label1 at X=10 with
            // width 200 gives X=213.
            this.lblTestFlowPage.Location = GetTestFlowLabelLocation();
        }

        Point GetTestFlowLabelLocation()
        {
            return new Point(label1.Location.X + label1.Width + 3,this.lblTestFlowPage.Location.Y);
        }

        private void TrialDialog_Load(object sender, EventArgs e)
        {
            // Toggling TopMost brings the form to the front at load without leaving it always on
            // top.
            this.TopMost = true;
            this.SetDpi(this);
            this.TopMost = false;
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            LoginContinue();
        }
        private void LoginContinue()
        {
            // The checkbox value is stored and saved at once, before the login dialog opens.
            Properties.Settings.Default.DisplayStartupTrialWarning = this.checkBoxDontDisplayMessageAgain.Checked;
            Properties.Settings.Default.Save();
            this.IsContinue = true;

            IamLogin dlg = new IamLogin(ContractLayer.Enums.CallerScreen.Login);
            dlg.SetInitialData();
            dlg.CallerScreen = ContractLayer.Enums.CallerScreen.Login;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                this.DialogResult = DialogResult.OK;

                // AccountCount and the login date are recorded only when a connection is
                // available; the dialog closes either way.
                if (Utilities.IsInternetConnectionAvailable())
                {
                    AccountCount = dlg.AccountCount;
                    Properties.Settings.Default.TestFlow_IsLogOut = false;
                    Properties.Settings.Default.TestFlow_LastLoginTime = DateTime.Now.Date;
                }
                this.Close();
                this.Dispose();
            }
            else if (!string.IsNullOrEmpty(dlg.lblErrorMessage.Text) && !dlg.lblErrorMessage.Text.ToLower().Equals("Cancelled".ToLower()))
            {
                MessageBox.Show(dlg.lblErrorMessage.Text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.No;
            }
            else
                this.DialogResult = DialogResult.No;
        }

        private void buttonStartTrial_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.TestFlow_IsLogIn=false;
            // Set before Close so FormClosing takes its else branch and resets DialogResult to
            // None.
            this.buttonStartTrial.DialogResult = DialogResult.OK;
            this.DialogResult = DialogResult.None;
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// DialogResult Cancel is turned into Abort and allowed to close, No blocks the close, and
        /// None closes. Other values fall through the switch, so the close proceeds.
        /// </summary>
        private void TrialDialogFR3_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.buttonStartTrial.DialogResult != DialogResult.OK)
            {
                switch (this.DialogResult)
                {
                    case DialogResult.Cancel:
                        e.Cancel = false;
                        this.DialogResult = DialogResult.Abort;
                        break;

                    case DialogResult.No:
                        e.Cancel = true;
                        break;

                    case DialogResult.None:
                        e.Cancel = false;
                        break;
                }
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void lblTestFlowPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any exception from opening the purchase URL is swallowed, so the dialog stays
                // usable.
                Process.Start(Properties.Settings.Default.TestFlow_PurchaseLicenseURL);
            }
            catch (Exception) { }
        }

        private void btnSignUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from opening the registration URL is swallowed, so the dialog
                // stays usable.
                Process.Start(Properties.Settings.Default.TestFlow_RegisterURL);
            }
            catch (Exception) { }
        }
    }
}

/*
 * Shows a trial-state message with optional login and register actions, taking its state from the
 * main window's ribbon. Both the constructor and the login click call GetLoginButton, which also
 * stores the header shortcut's lowercased text and tag in HeaderButtonText and WebUrlString as a
 * side effect. Clicking login either opens that tag as a web address or closes the dialog and
 * raises the ribbon login button's click. Both link labels share one handler that opens
 * RegisterUrlLink.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox
{
    internal sealed partial class FrTrialMessageDialog : BaseForm
    {
        private string HeaderButtonText { get; set; }
        private string WebUrlString { get; set; }
        private string RegisterUrlLink { get; }

        internal FrTrialMessageDialog(string messageTest, bool displayRegisterLink, string registerLink)
        {
            InitializeComponent();
            lblMsgLine.Text = messageTest;
            RegisterUrlLink = registerLink;

            var button = GetLoginButton();
            // The match ignores case. The button shows when no ribbon login button is found or
            // when it still reads the login text, hides when it reads the logout text, and
            // otherwise keeps its designer visibility.
            if (button == null || button.Text.ToLower().Equals(Resources.LoginText.ToLower()))
            {
                btnLoginTestFlow.Visible = true;
            }
            else if (button.Text.ToLower().Equals(Resources.LogoutButton.ToLower()))
            {
                btnLoginTestFlow.Visible = false;
            }

            lnkRegisterTestFlow.Visible = displayRegisterLink;

            // The register link is hidden in this case, but the basic-versus-full link uses the
            // same handler, so that link opens this replacement address.
            if (!displayRegisterLink && messageTest.Equals(Resources.MsgBox_TrialPeriod_Not_Started))
            {
                RegisterUrlLink = Resources.MsgBox_TrialPeriod_Not_Started_URL;
            }
            DpiSetter.SetSizeAndLocation(btnLoginTestFlow);
            DpiSetter.SetSizeAndLocation(pictureBox1);
            DpiSetter.SetSizeAndLocation(btnOk);
            DpiSetter.SetSizeAndLocation(lblMsgLine);
        }

        private void BtnLoginTestFlow_Click(object sender, EventArgs e)
        {
            try
            {
                // This call must come first, because it refreshes HeaderButtonText and
                // WebUrlString, which the next check reads.
                var defaultButton = GetLoginButton();
                // If the header text is non-blank, lacks the login word, and a non-blank tag
                // exists, the dialog opens that tag's address instead of using the ribbon button.
                if (!string.IsNullOrWhiteSpace(HeaderButtonText) && !HeaderButtonText.Contains(Resources.LoginText.ToLower()) && !string.IsNullOrWhiteSpace(WebUrlString))
                {
                    Close();
                    Process.Start(WebUrlString);
                    return;
                }

                if (defaultButton == null)
                {
                    return;
                }

                // The dialog closes first, then the ribbon button's own click handlers run.
                Close();
                defaultButton.RaiseClick();
            }
            catch
            {}
        }

        private void LnkRegisterTestFlow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnkRegisterTestFlow.LinkVisited = true;
            System.Diagnostics.Process.Start(RegisterUrlLink);
            Close();
        }

        private ButtonItem GetLoginButton()
        {
            // The method returns null only when no open form is named MainForm. The ribbon and
            // header lookups after this point assume those controls exist.
            var mainApplicationForms = Application.OpenForms["MainForm"];
            if (mainApplicationForms == null)
            {
                return null;
            }

            var ribbonControls = (RibbonControl)mainApplicationForms.Controls["ribbonFastReporter"];
            var headerItems = ribbonControls.RibbonStrip.QuickToolbarItems;
            var loginButtonHeaderShortcut = headerItems["userName"];
            HeaderButtonText = loginButtonHeaderShortcut.Text.ToLower();
            WebUrlString = loginButtonHeaderShortcut.Tag.ToString();

            var testFlowBar = (RibbonBar)(((RibbonPanel)ribbonControls.Controls["ribbonPanelCloudMenu"]).Controls["ribbonBarTestFlowExchange"]);
            var buttonList = testFlowBar.Items;
            foreach (var childItem in buttonList)
            {
                if (childItem is ButtonItem buttonItem && buttonItem.Name == "RibbonButtonTFSLogin")
                {
                    return buttonItem;
                }
            }

            return null;
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.Exchange;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.UI.Register_And_Trial
{
    /// <summary>
    /// The welcome screen of the Dorlerex Exchange edition: sign in to Dorlerex Exchange, sign in to TestFlow, or
    /// go on without signing in (the trial).
    /// </summary>
    internal sealed class WelcomeScreen : Form
    {
        internal WelcomeScreen()
        {
            Text = Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
            layout.Controls.Add(new Label { Text = Resources.WelcomeText, AutoSize = true, MaximumSize = new Size(360, 0) });
            layout.Controls.Add(NewButton(Resources.SignInDorlerexExchange, SignInExchange_Click));
            layout.Controls.Add(NewButton(Resources.SignInTestFlow, SignInTestFlow_Click));
            layout.Controls.Add(NewButton(Resources.ContinueWithoutSignIn, (sender, e) => Close()));
            Controls.Add(layout);
        }

        /// <summary>The TestFlow accounts of the user who signed in here.</summary>
        internal int TestFlowAccountCount { get; private set; }

        private void SignInExchange_Click(object sender, EventArgs e)
        {
            if (DorlerexExchangeLoginManager.PerformDorlerexExchangeLogin().isCompleted)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void SignInTestFlow_Click(object sender, EventArgs e)
        {
            var login = new IamLogin(CallerScreen.Main);
            login.SetInitialData();
            if (login.ShowDialog(this) == DialogResult.OK)
            {
                TestFlowAccountCount = login.AccountCount;
                DialogResult = DialogResult.OK;
            }
        }

        private static Button NewButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, Width = 360, Height = 32 };
            button.Click += click;
            return button;
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.Customization_Wizard.UI;

namespace Ralsanex.FastReporter.HostApplication.Support
{
    /// <summary>
    /// Support > Analytics data: the usage analytics consent, language and distance unit page of the
    /// customization wizard on its own; OK saves the choices in the application settings.
    /// </summary>
    internal sealed class AnalyticsDataForm : Form
    {
        private readonly UsageAnalyticsForm usageAnalytics = new UsageAnalyticsForm(false) { Dock = DockStyle.Fill };

        internal AnalyticsDataForm()
        {
            Text = Properties.Resources.AnalyticsData;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(Math.Max(usageAnalytics.Width, 420), usageAnalytics.Height + 44);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            var btnCancel = new Button { Text = Properties.Resources.Cancel, DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = Properties.Resources.OK, DialogResult = DialogResult.OK };
            btnOk.Click += (sender, e) =>
            {
                usageAnalytics.SaveOptions();
                CustomizationWizardForm.ApplicationSettings.Save();
            };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(usageAnalytics);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}

using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.Core;

namespace NetBlazerForFTB1
{
    /// <summary>
    /// The NetBlazer splash screen shown while the application starts: product, application and version, the step in
    /// progress with its details, and the start-up progress.
    /// </summary>
    internal sealed class SplashScreen : SplashScreenForm
    {
        private readonly Label m_productNameLabel = new Label { Dock = DockStyle.Top, Height = 40, Font = new Font(FontFamily.GenericSansSerif, 18f, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
        private readonly Label m_applicationNameLabel = new Label { Dock = DockStyle.Top, Height = 30, Font = new Font(FontFamily.GenericSansSerif, 14f), TextAlign = ContentAlignment.MiddleCenter };
        private readonly Label m_productVersionLabel = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleCenter };
        private readonly Label m_stepInProgressLabel = new Label { Dock = DockStyle.Bottom, Height = 22 };
        private readonly Label m_stepDetailsLabel = new Label { Dock = DockStyle.Bottom, Height = 22 };
        private readonly ProgressBar m_progressBar = new ProgressBar { Dock = DockStyle.Bottom, Height = 18, Step = 1 };

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 220);
            Padding = new Padding(10);
            Controls.AddRange(new Control[] { m_stepInProgressLabel, m_stepDetailsLabel, m_progressBar, m_productVersionLabel, m_applicationNameLabel, m_productNameLabel });
        }

        public override void EnableProgressBar(bool enable, int nbOfSteps)
        {
            m_progressBar.Visible = enable;
            ResetProgressBar(nbOfSteps);
        }

        public override void UpdateProgressBar()
        {
            m_progressBar.PerformStep();
        }

        public override void UpdateProgressBar(int nbOfSteps)
        {
            m_progressBar.Increment(nbOfSteps);
        }

        public override void UpdateStepDetails(string details)
        {
            m_stepDetailsLabel.Text = details;
        }

        public override void UpdateStepInProgress(string stepDescription)
        {
            m_stepInProgressLabel.Text = stepDescription;
        }

        public override void SetProductName(string productName)
        {
            m_productNameLabel.Text = productName;
            Text = productName;
        }

        public override void SetApplicationName(string applicationName)
        {
            m_applicationNameLabel.Text = applicationName;
        }

        public override void SetProductVersion(string productVersion)
        {
            m_productVersionLabel.Text = productVersion;
        }

        public override void ResetProgressBar(int nbOfSteps)
        {
            m_progressBar.Maximum = nbOfSteps;
            m_progressBar.Value = 0;
        }
    }
}

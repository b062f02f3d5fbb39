using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// The start-up screen: the product's splash image and name, the edition (activated by the USB key or not)
    /// and the progress of the start.
    /// </summary>
    internal sealed class SplashFormProcess : Form
    {
        private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Bottom, Height = 12, Maximum = 100 };

        internal SplashFormProcess(bool isActivationKeyPresent)
        {
            var featureController = FastReporterHaServices.CreateInstance().GetService<FeatureController>();
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(480, 280);
            BackColor = Color.White;
            Controls.Add(new PictureBox
            {
                Dock = DockStyle.Fill,
                Image = featureController?.SplashScreenImage,
                SizeMode = PictureBoxSizeMode.Zoom
            });
            Controls.Add(new Label
            {
                Dock = DockStyle.Bottom,
                Height = 40,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = (featureController?.ProductName ?? Application.ProductName)
                       + (isActivationKeyPresent ? " - " + Properties.Resources.USBActivated : string.Empty)
            });
            Controls.Add(progressBar);
        }

        internal void SplashStart()
        {
            SetProgress(0);
        }

        internal void SetProgress(int percent)
        {
            progressBar.Value = percent;
            Update();
        }

        internal void SplashEnd()
        {
            SetProgress(100);
        }
    }
}

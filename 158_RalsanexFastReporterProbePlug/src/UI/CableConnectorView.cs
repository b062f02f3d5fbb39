using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ProbePlug.Classes;
using Ralsanex.Fip.Models;

namespace Ralsanex.FastReporter.ProbePlug.UI
{
    /// <summary>
    /// The graph area's cable/connector view of an inspection measurement: its end-face image, with the analysis
    /// overlay when the settings show it and the measurement has one. One view serves the plug-in; the ribbon gives it
    /// the focus after the graph is refreshed.
    /// </summary>
    public class CableConnectorView : UserControl
    {
        private static CableConnectorView instance;
        private readonly PictureBox pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.Black };

        private CableConnectorView()
        {
            Controls.Add(pictureBox);
        }

        public static CableConnectorView GetInstance()
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new CableConnectorView();
            }

            return instance;
        }

        /// <summary>The view showing the measurement's image, or null for a measurement that is not a single-fiber inspection.</summary>
        internal static CableConnectorView Show(IMeasurement measurement)
        {
            if (!(measurement?.MeasurementReaderObject is CmaxV2Measure measure))
            {
                return null;
            }

            var view = GetInstance();
            bool overlay = ProbeFileProcessing.ProbePlugSetting.ShowOverlay && measure.HasResultImage();
            view.pictureBox.Image = overlay ? measure.ResultImage : (measure.HasCapturedImage() ? measure.CapturedImage : null);
            return view;
        }
    }
}

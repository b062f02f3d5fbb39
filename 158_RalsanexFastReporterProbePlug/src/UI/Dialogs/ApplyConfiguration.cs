using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ProbePlug.Classes;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Ralsanex.Fip.Models;

namespace Ralsanex.FastReporter.ProbePlug.UI.Dialogs
{
    /// <summary>
    /// The FIP ribbon's apply-configuration dialog: the analysis setups of the FIP configuration files (*.cmax2cfg in the
    /// "Configuration Files\FIP" folder beside the predefined thresholds, where the job validator's correction finds them
    /// too); OK analyses the selected inspection measurements again with the chosen setup (AnalyzeCMax2, whose messages
    /// report the images that cannot be analysed) and marks their files modified.
    /// </summary>
    public class ApplyConfiguration : BaseForm
    {
        private readonly ComboBox comboConfigurations = new ComboBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        private readonly List<AnalysisSetup> setups = new List<AnalysisSetup>();

        public ApplyConfiguration()
        {
            Text = Resources.ConfigurationName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 80);
            comboConfigurations.DropDownStyle = ComboBoxStyle.DropDownList;
            comboConfigurations.SetBounds(12, 12, 296, 21);
            btnOK.Text = Resources.OK;
            btnOK.SetBounds(152, 45, 75, 23);
            btnOK.Click += BtnOK_Click;
            btnCancel.Text = Resources.Cancel;
            btnCancel.SetBounds(233, 45, 75, 23);
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { comboConfigurations, btnOK, btnCancel });
            LoadConfigurations();
        }

        /// <summary>The folder of the FIP configuration files.</summary>
        internal static string ConfigurationFolder =>
            Path.Combine(Directory.GetParent(ServiceRepository.ApplicationSetting.PredefinedThresholdsPath)?.ToString() ?? string.Empty,
                "Configuration Files", "FIP");

        private void LoadConfigurations()
        {
            if (!string.IsNullOrEmpty(ServiceRepository.ApplicationSetting?.PredefinedThresholdsPath) && Directory.Exists(ConfigurationFolder))
            {
                foreach (string path in Directory.GetFiles(ConfigurationFolder, "*.cmax2cfg").OrderBy(p => p))
                {
                    setups.AddRange(ProbeFileProcessing.GetAnalysisSetup(path));
                }
            }

            comboConfigurations.Items.AddRange(setups.Select(s => (object)s.Name).ToArray());
            if (comboConfigurations.Items.Count > 0)
            {
                comboConfigurations.SelectedIndex = 0;
            }

            btnOK.Enabled = comboConfigurations.Items.Count > 0;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            Apply(setups[comboConfigurations.SelectedIndex], ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Analyses each single-fiber inspection measurement again with the setup; a measurement whose analysis fails
        /// keeps the error result AnalyzeCMax2 gives it. The rest of the selection (multi-fiber, FIP-500) is left as it is.
        /// </summary>
        internal static void Apply(AnalysisSetup setup, IEnumerable<IMeasurement> measurements)
        {
            string message = string.Empty;
            var analyzer = new AnalyzeCMax2();
            foreach (IMeasurement measurement in measurements.ToList())
            {
                if (!(measurement.MeasurementReaderObject is CmaxV2Measure measure))
                {
                    continue;
                }

                analyzer.AnalyzeCMax(measure, setup, ref message, measurement.TestFile?.FileName);
                measurement.BuildMeasurementData();
                if (measurement.TestFile != null)
                {
                    measurement.TestFile.IsModified = true;
                }

                if (message == Resources.Cancel)
                {
                    break;
                }
            }

            ServiceRepository.HaViewControllerService?.UpdateGraph(false);
        }
    }
}

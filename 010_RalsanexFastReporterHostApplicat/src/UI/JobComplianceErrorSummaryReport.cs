using System;
using System.IO;
using System.Windows.Forms;
using FastReporter.BL.ReportingService;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.UI
{
    /// <summary>
    /// Lists the compliance errors a job validation template found in the selected files, exports them as the job
    /// compliance report and, where it is given the plug-ins' auto-correction, corrects them.
    /// </summary>
    internal sealed class JobComplianceErrorSummaryReport : Form
    {
        private readonly string templateName;
        private readonly DataGridView grid;
        private ComplianceValidatorResults results;

        /// <param name="autoCorrect">The plug-ins' auto-correction of the results; null leaves Auto correct disabled.</param>
        internal JobComplianceErrorSummaryReport(ComplianceValidatorResults compResult, string templatePath, Func<ComplianceValidatorResults, ComplianceValidatorResults> autoCorrect)
        {
            results = compResult;
            templateName = Path.GetFileNameWithoutExtension(templatePath);
            Text = Application.ProductName + " - " + templateName;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Width = 800;
            Height = 450;
            grid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells, DataSource = compResult
            };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            var btnClose = new Button { Text = Resources.OK, DialogResult = DialogResult.OK };
            var btnAutoCorrect = new Button { Text = Resources.AutoCorrect, AutoSize = true, Enabled = autoCorrect != null };
            var btnExport = new Button { Text = Resources.Export, AutoSize = true };
            btnAutoCorrect.Click += (sender, e) => grid.DataSource = results = autoCorrect(results);
            btnExport.Click += (sender, e) => Export();
            buttons.Controls.AddRange(new Control[] { btnClose, btnAutoCorrect, btnExport });
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = CancelButton = btnClose;
        }

        /// <summary>Writes the job compliance report (the template's name, the date and each error) to the file picked.</summary>
        private void Export()
        {
            using (var dialog = new SaveFileDialog { Filter = Resources.JobComplianceReportFileFilter, FileName = templateName + ".xlsx" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ExportExcelReport.ExportJobComplianceReport(dialog.FileName, new JobComplianceReportClass(templateName, DateTime.Now, results),
                                                                new ActivityBar(Resources.ActivityBarMessage) { Owner = this });
                }
            }
        }
    }
}

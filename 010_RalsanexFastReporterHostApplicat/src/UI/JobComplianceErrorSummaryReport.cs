using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.UI
{
    /// <summary>
    /// Lists the compliance errors a job validation template found in the selected files.
    /// </summary>
    internal sealed class JobComplianceErrorSummaryReport : Form
    {
        internal JobComplianceErrorSummaryReport(ComplianceValidatorResults compResult, string templatePath)
        {
            Text = Application.ProductName + " - " + Path.GetFileNameWithoutExtension(templatePath);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Width = 800;
            Height = 450;
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells, DataSource = compResult
            };
            var btnClose = new Button { Text = Resources.OK, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(grid);
            Controls.Add(btnClose);
            AcceptButton = CancelButton = btnClose;
        }
    }
}

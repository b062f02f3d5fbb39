using System;
using System.Drawing;
using System.Drawing.Printing;
using PrinterSettings = System.Drawing.Printing.PrinterSettings;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using ReportSettings = Ralsanex.FastReporter.HostApplication.ReportingServices.Settings.ReportSettings;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.UI
{
    /// <summary>
    /// Print: the report template and the printer (name, copies, collate, orientation, print to file). OK keeps
    /// the choices in the report settings that the print of the report reads.
    /// </summary>
    internal sealed class PrintForm : Form
    {
        private readonly ReportSettings reportSettings = FastReporterHaServices.CreateInstance().GetService<ReportSettings>();
        private readonly TextBox txtTemplate = new TextBox { Width = 260 };
        private readonly ComboBox cmbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly NumericUpDown numCopies = new NumericUpDown { Minimum = 1, Maximum = 999, Value = 1 };
        private readonly CheckBox chkCollate = new CheckBox { Text = Properties.Resources.Collate, AutoSize = true };
        private readonly CheckBox chkLandscape = new CheckBox { Text = Properties.Resources.Landscape, AutoSize = true };
        private readonly CheckBox chkPrintToFile = new CheckBox { Text = Properties.Resources.PrintToFile, AutoSize = true };

        internal PrintForm()
        {
            Text = Properties.Resources.Print;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                cmbPrinter.Items.Add(printer);
            }
            string current = reportSettings.PrinterSettings.PrinterName ?? new PrinterSettings().PrinterName;
            cmbPrinter.SelectedItem = cmbPrinter.Items.Contains(current) ? current : null;
            if (cmbPrinter.SelectedIndex < 0 && cmbPrinter.Items.Count > 0)
            {
                cmbPrinter.SelectedIndex = 0;
            }
            txtTemplate.Text = reportSettings.TemplateFilePath;
            numCopies.Value = Math.Max(1, Math.Min(999, reportSettings.PrinterSettings.NumberOfCopies));
            chkCollate.Checked = reportSettings.PrinterSettings.IsCollateApply;
            chkLandscape.Checked = reportSettings.PrinterSettings.PageSett?.Landscape ?? false;
            chkPrintToFile.Checked = reportSettings.PrinterSettings.PrintToFile;

            var btnBrowse = new Button { Text = "...", Width = 30 };
            btnBrowse.Click += (sender, e) =>
            {
                using (var dialog = new OpenFileDialog { Filter = "Report templates (*.rpt)|*.rpt", FileName = txtTemplate.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        txtTemplate.Text = dialog.FileName;
                    }
                }
            };
            var btnOk = new Button { Text = Properties.Resources.OK, DialogResult = DialogResult.OK };
            btnOk.Click += btnOk_Click;
            var btnCancel = new Button { Text = Properties.Resources.Cancel, DialogResult = DialogResult.Cancel };

            var layout = new TableLayoutPanel { ColumnCount = 3, AutoSize = true, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = Properties.Resources.Template, AutoSize = true }, 0, 0);
            layout.Controls.Add(txtTemplate, 1, 0);
            layout.Controls.Add(btnBrowse, 2, 0);
            layout.Controls.Add(new Label { Text = Properties.Resources.Printer, AutoSize = true }, 0, 1);
            layout.Controls.Add(cmbPrinter, 1, 1);
            layout.Controls.Add(new Label { Text = Properties.Resources.Copies, AutoSize = true }, 0, 2);
            layout.Controls.Add(numCopies, 1, 2);
            layout.Controls.Add(chkCollate, 1, 3);
            layout.Controls.Add(chkLandscape, 1, 4);
            layout.Controls.Add(chkPrintToFile, 1, 5);
            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnOk, btnCancel });
            layout.Controls.Add(buttons, 1, 6);
            Controls.Add(layout);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            reportSettings.TemplateFilePath = txtTemplate.Text;
            var printer = reportSettings.PrinterSettings;
            printer.PrinterName = cmbPrinter.SelectedItem as string;
            printer.NumberOfCopies = (int)numCopies.Value;
            printer.IsCollateApply = chkCollate.Checked;
            printer.PrintToFile = chkPrintToFile.Checked;
            printer.PageSett = new PageSettings { Landscape = chkLandscape.Checked };
        }
    }
}

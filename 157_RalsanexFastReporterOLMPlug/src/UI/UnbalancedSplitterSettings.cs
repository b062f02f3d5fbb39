namespace Ralsanex.FastReporter.OLMPlug.UI
{
    using System.Windows.Forms;
    using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;

    /// <summary>
    /// The unbalanced splitter settings of the summary page: imports the edited unbalanced splitter definitions of the
    /// first selected measurement from a CSV file, or exports them to one (EditableUnbalancedSplitter does the work).
    /// </summary>
    internal sealed class UnbalancedSplitterSettings : Form
    {
        internal UnbalancedSplitterSettings()
        {
            this.Text = "Unbalanced Splitter";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            var btnImport = new Button { Text = Resources.Title_ImportCsv, AutoSize = true };
            var btnExport = new Button { Text = Resources.Title_ExportCsv, AutoSize = true };
            var btnClose = new Button { Text = "Close", AutoSize = true, DialogResult = DialogResult.Cancel };
            btnImport.Click += (s, e) => EditableUnbalancedSplitter.ImportEditableUnbalancedSplitterCsv();
            btnExport.Click += (s, e) => EditableUnbalancedSplitter.ExportEditableUnbalancedSplitterCsv();
            layout.Controls.AddRange(new Control[] { btnImport, btnExport, btnClose });
            this.Controls.Add(layout);
            this.CancelButton = btnClose;
        }
    }
}

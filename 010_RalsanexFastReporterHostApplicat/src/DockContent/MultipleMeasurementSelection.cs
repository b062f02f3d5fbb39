using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    /// <summary>
    /// Select measurements of the same date, type, identifiers or status as the selected one: OK keeps the
    /// criteria ticked in the settings the selection reads.
    /// </summary>
    internal sealed class MultipleMeasurementSelection : Form
    {
        private readonly CheckBox chkDate = new CheckBox { Text = Resources.SameDate, AutoSize = true, Checked = Settings.Default.SelectSameDate };
        private readonly CheckBox chkType = new CheckBox { Text = Resources.SameType, AutoSize = true, Checked = Settings.Default.SelectSameType };
        private readonly CheckBox chkIdentifiers = new CheckBox { Text = Resources.SameIdentifiers, AutoSize = true, Checked = Settings.Default.SelectSameIdentifiers };
        private readonly CheckBox chkStatus = new CheckBox { Text = Resources.SelectSameStatus, AutoSize = true, Checked = Settings.Default.SelectSameStatus };

        internal MultipleMeasurementSelection()
        {
            Text = Resources.SelectMeasurements;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var btnOk = new Button { Text = Resources.OK, DialogResult = DialogResult.OK };
            btnOk.Click += (sender, e) =>
            {
                Settings.Default.SelectSameDate = chkDate.Checked;
                Settings.Default.SelectSameType = chkType.Checked;
                Settings.Default.SelectSameIdentifiers = chkIdentifiers.Checked;
                Settings.Default.SelectSameStatus = chkStatus.Checked;
            };
            var btnCancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnOk, btnCancel });
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
            layout.Controls.AddRange(new Control[] { chkDate, chkType, chkIdentifiers, chkStatus, buttons });
            Controls.Add(layout);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}

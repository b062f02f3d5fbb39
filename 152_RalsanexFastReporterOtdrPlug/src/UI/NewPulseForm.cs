using System;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    /// Dialog that reads a new pulse for the event matching table of the project properties: a positive value and
    /// its unit (ns, µs, or m for a pulse given as a distance); it closes with OK only when the value parses.
    /// </summary>
    public class NewPulseForm : BaseForm
    {
        private readonly TextBox txtPulse = new TextBox();
        private readonly ComboBox cmbUnit = new ComboBox();

        public NewPulseForm()
        {
            Text = "Pulse";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 80);
            txtPulse.SetBounds(12, 12, 120, 22);
            cmbUnit.SetBounds(140, 12, 88, 22);
            cmbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUnit.Items.AddRange(new object[] { "ns", "µs", "m" });
            cmbUnit.SelectedIndex = 0;
            var btnOk = new Button { Text = "OK", Bounds = new Rectangle(72, 46, 75, 24) };
            var btnCancel = new Button { Text = "Cancel", Bounds = new Rectangle(153, 46, 75, 24), DialogResult = DialogResult.Cancel };
            btnOk.Click += BtnOk_Click;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { txtPulse, cmbUnit, btnOk, btnCancel });
        }

        /// <summary>The pulse value entered.</summary>
        public double NewPulseValue { get; private set; }

        /// <summary>The unit chosen: "ns", "µs" or "m".</summary>
        public string NewPulseUnit { get { return cmbUnit.SelectedItem.ToString(); } }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            double value;
            if (double.TryParse(txtPulse.Text, out value) && value > 0)
            {
                NewPulseValue = value;
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            txtPulse.Clear();
            txtPulse.Focus();
        }
    }
}

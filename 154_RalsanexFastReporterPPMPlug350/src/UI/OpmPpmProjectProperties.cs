using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.PPMPlug350.Properties;

namespace Ralsanex.FastReporter.PPMPlug350.UI
{
    /// <summary>
    /// The PPM settings dialog of the ribbon tab (btnPPMSettings): the unit the power values are shown in, kept in
    /// the DisplayPowerUnit setting that the measurements and result tables read (a DisplayPowerUnitEnum value).
    /// OK stores the choice and, when it changed, refreshes the opened power measurements and the result page.
    /// </summary>
    internal class OpmPpmProjectProperties : BaseForm
    {
        private readonly RadioButton rdbFromMeasurement;
        private readonly RadioButton rdbWatt;
        private readonly RadioButton rdbDbm;

        public OpmPpmProjectProperties()
        {
            Text = Resource.PPMSettings;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 170);

            var grpPowerUnit = new GroupBox { Text = Resource.PowerUnit, Location = new Point(12, 12), Size = new Size(276, 110) };
            rdbFromMeasurement = new RadioButton { Text = Resource.PowerUnitFromMeasurement, Location = new Point(12, 22), AutoSize = true };
            rdbWatt = new RadioButton { Text = Resource.Watt, Location = new Point(12, 50), AutoSize = true };
            rdbDbm = new RadioButton { Text = Resource.dBm, Location = new Point(12, 78), AutoSize = true };
            grpPowerUnit.Controls.AddRange(new Control[] { rdbFromMeasurement, rdbWatt, rdbDbm });

            var btnOk = new Button { Text = Resource.OK, DialogResult = DialogResult.OK, Location = new Point(132, 134), Size = new Size(75, 23) };
            var btnCancel = new Button { Text = Resource.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(213, 134), Size = new Size(75, 23) };
            btnOk.Click += BtnOk_Click;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { grpPowerUnit, btnOk, btnCancel });

            switch ((DisplayPowerUnitEnum)Settings.Default.DisplayPowerUnit)
            {
                case DisplayPowerUnitEnum.Watt:
                    rdbWatt.Checked = true;
                    break;
                case DisplayPowerUnitEnum.dBm:
                    rdbDbm.Checked = true;
                    break;
                default:
                    rdbFromMeasurement.Checked = true;
                    break;
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            var selected = rdbWatt.Checked ? DisplayPowerUnitEnum.Watt
                : rdbDbm.Checked ? DisplayPowerUnitEnum.dBm
                : DisplayPowerUnitEnum.FromMeasurement;
            if (Settings.Default.DisplayPowerUnit == (int)selected)
            {
                return;
            }

            Settings.Default.DisplayPowerUnit = (int)selected;
            Settings.Default.Save();
            OpmPpmFileProcessing.UpdateResultPage();
        }
    }
}

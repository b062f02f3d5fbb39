using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.PPMPlug350.UI.PPMConfigurationControl
{
    using Ralsanex.Ppm.Data;

    /// <summary>
    /// The editor of one user-defined threshold of a PPM350D layer (upstream power, downstream power or downstream
    /// loss): the minimum and maximum limits (dBm for power, dB for loss) and, for power, the wavelength. Written
    /// from its callers in UserDefinedStandardControl: SetData shows a layer's thresholds, SetDefaultThreshold keeps
    /// the standard's values that ResetToDefault restores, IsModified is raised on each edit, StopClosing when a
    /// limit is not valid (minimum above maximum), WavelengthChanged when the wavelength is edited.
    /// </summary>
    public class UserDefinedStandards : UserControl
    {
        private readonly bool isPower;
        private readonly bool isDownstream;
        private readonly NumericUpDown minimum = new NumericUpDown();
        private readonly NumericUpDown maximum = new NumericUpDown();
        private readonly NumericUpDown wavelength = new NumericUpDown();
        private readonly Label title = new Label();
        private Thresholds thresholds;
        private Thresholds defaultThresholds;
        private bool loading;

        public UserDefinedStandards(bool isPower, bool isDownstream)
        {
            this.isPower = isPower;
            this.isDownstream = isDownstream;
            this.title.Text = (isDownstream ? "Downstream " : "Upstream ") + (isPower ? "power (dBm)" : "loss (dB)");
            this.title.AutoSize = true;
            this.title.Location = new Point(3, 3);
            foreach (NumericUpDown box in new[] { this.minimum, this.maximum })
            {
                box.DecimalPlaces = 2;
                box.Increment = 0.1m;
                box.Minimum = -100m;
                box.Maximum = 100m;
                box.Width = 70;
                box.ValueChanged += this.Limit_ValueChanged;
            }

            this.wavelength.Minimum = 0m;
            this.wavelength.Maximum = 2000m;
            this.wavelength.Width = 70;
            this.wavelength.Visible = isPower;
            this.wavelength.ValueChanged += this.Wavelength_ValueChanged;
            this.minimum.Location = new Point(3, 22);
            this.maximum.Location = new Point(80, 22);
            this.wavelength.Location = new Point(157, 22);
            this.Controls.AddRange(new Control[] { this.title, this.minimum, this.maximum, this.wavelength });
            this.Size = new Size(235, 50);
        }

        public event EventHandler IsModified;

        public event EventHandler StopClosing;

        public event EventHandler WavelengthChanged;

        /// <summary>The thresholds being edited (null when the layer has none for this direction).</summary>
        public Thresholds Thresholds
        {
            get
            {
                return this.thresholds;
            }

            set
            {
                this.thresholds = value;
                this.ShowThresholds();
            }
        }

        /// <summary>Shows a layer's thresholds; the editor is enabled when the user-defined standard is chosen.</summary>
        public void SetData(Thresholds layerThresholds, bool enabled, string standardName, bool userDefinedChecked)
        {
            this.Thresholds = layerThresholds;
            if (this.defaultThresholds == null && layerThresholds != null)
            {
                this.defaultThresholds = Copy(layerThresholds);
            }

            this.Enabled = enabled && layerThresholds != null;
        }

        /// <summary>Keeps the standard's thresholds (restored by ResetToDefault) and shows them.</summary>
        public void SetDefaultThreshold(Thresholds layerThresholds, bool enabled)
        {
            this.defaultThresholds = layerThresholds == null ? null : Copy(layerThresholds);
            this.Thresholds = layerThresholds;
            this.Enabled = enabled && layerThresholds != null;
        }

        /// <summary>Restores the standard's limits at the given wavelength (0 keeps the current one).</summary>
        public void ResetToDefault(string standard, int selectedWavelength)
        {
            if (this.thresholds == null)
            {
                return;
            }

            if (this.defaultThresholds != null)
            {
                this.thresholds.Minimum = this.defaultThresholds.Minimum;
                this.thresholds.Maximum = this.defaultThresholds.Maximum;
            }

            if (selectedWavelength > 0)
            {
                this.thresholds.Wavelength = selectedWavelength;
            }

            this.ShowThresholds();
        }

        public void ClearData()
        {
            this.thresholds = null;
            this.defaultThresholds = null;
            this.ShowThresholds();
        }

        private static Thresholds Copy(Thresholds source)
        {
            return new Thresholds { Wavelength = source.Wavelength, Minimum = source.Minimum, Maximum = source.Maximum };
        }

        private static decimal Clamp(NumericUpDown box, double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return box.Minimum;
            }

            decimal d = (decimal)value;
            return Math.Max(box.Minimum, Math.Min(box.Maximum, d));
        }

        private void ShowThresholds()
        {
            this.loading = true;
            try
            {
                if (this.thresholds == null)
                {
                    this.minimum.Value = 0m;
                    this.maximum.Value = 0m;
                    this.wavelength.Value = 0m;
                }
                else
                {
                    this.minimum.Value = Clamp(this.minimum, this.thresholds.Minimum);
                    this.maximum.Value = Clamp(this.maximum, this.thresholds.Maximum);
                    this.wavelength.Value = Clamp(this.wavelength, this.thresholds.Wavelength);
                }
            }
            finally
            {
                this.loading = false;
            }
        }

        private void Limit_ValueChanged(object sender, EventArgs e)
        {
            if (this.loading || this.thresholds == null)
            {
                return;
            }

            this.thresholds.Minimum = (double)this.minimum.Value;
            this.thresholds.Maximum = (double)this.maximum.Value;
            this.IsModified?.Invoke(this, EventArgs.Empty);
            if (this.thresholds.Minimum > this.thresholds.Maximum)
            {
                this.StopClosing?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Wavelength_ValueChanged(object sender, EventArgs e)
        {
            if (this.loading || this.thresholds == null)
            {
                return;
            }

            this.thresholds.Wavelength = (int)this.wavelength.Value;
            this.IsModified?.Invoke(this, EventArgs.Empty);
            this.WavelengthChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

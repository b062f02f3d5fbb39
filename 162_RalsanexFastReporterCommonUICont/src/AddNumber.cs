using System;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// The class allows the user to enter a value - this is used for the new user defined wavelength
    /// It also has the functionality to prevent duplicate wavelengths from being entered
    /// </summary>
    public partial class AddNumber : BaseForm
    {
        private readonly WavelengthDataTable wavelengthDataTable;
        private readonly double minimumWaveLength;
        private readonly double maximumWaveLength;
        private double addedWavelength;
        private string wavelengthEntered = string.Empty;

        /// <summary>
        /// Fields are set before InitializeComponent and InitWavelengthNumericUpdown because the
        /// limits are read while setting up the input; SetDpi runs last, once every control exists.
        /// </summary>
        public AddNumber (WavelengthDataTable dataTable,double minimumWaveLength,double maximumWavelength)
        {
            this.wavelengthDataTable = dataTable;
            this.minimumWaveLength = minimumWaveLength;
            this.maximumWaveLength = maximumWavelength;
            InitializeComponent();
            InitWavelengthNumericUpdown();
            SetDpi(this);
        }
 
        public override void SetDpi(System.Windows.Forms.Form form)
        {
            base.SetDpi(form);
            DpiSetter.SetSizeAndLocation(this.numericUpDownWavelengthRange);
        }
        public double AddedNumber { get; set; }

        /// <summary>
        /// Sets the minimum and maximum limits for the wavelength ranges
        /// The <c>LostFocus</c> event is attached. Once the control loses focus the <c>numericUpDownWavelengthRange_LostFocus</c> handler method is invoked.
        /// </summary>
        private void InitWavelengthNumericUpdown()
        {
            decimal maximum;
            decimal minimum;
            // The double goes to text and back through the current culture both ways. If parsing
            // fails, the out value stays 0.
            decimal.TryParse(maximumWaveLength.ToString(), out maximum);
            decimal.TryParse(minimumWaveLength.ToString(), out minimum);
            this.numericUpDownWavelengthRange.Minimum = minimum;
            this.numericUpDownWavelengthRange.Maximum = maximum;
            // Value must lie within Minimum..Maximum or NumericUpDown throws, so it is set only
            // after both limits.
            this.numericUpDownWavelengthRange.Value = minimum;
            // Clicking OK takes focus from the input, so this handler stores the typed text before
            // btnOk_Click reads it.
            this.numericUpDownWavelengthRange.LostFocus += new EventHandler(this.numericUpDownWavelengthRange_LostFocus);
        }

        /// <summary>
        /// The <c>LostFocus</c> event handler reads the entered value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownWavelengthRange_LostFocus(object sender, EventArgs e)
        {
            // Text is read instead of Value so that raw, unclamped typing reaches the checks in
            // btnOk_Click.
            this.wavelengthEntered = this.numericUpDownWavelengthRange.Text.Trim();
        }

        /// <summary>
        /// The <c>btnOk_Click</c> event handler validates the wavelength (text) entered by the user.
        /// Render error message boxes for invalid user input and return focus to the input
        /// Once the validation is cleared the form provides the calling method with the new wavelength <c>AddedNumber</c>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The text stays empty until LostFocus or Enter stores it, or when the user has
            // cleared the box.
            if (this.wavelengthEntered != string.Empty)
            {
                // double.TryParse accepts the culture's infinity and NaN symbols. NaN would also
                // pass the range test, since every comparison with NaN is false.
                if (!double.TryParse(this.wavelengthEntered, out this.addedWavelength) || 
                    double.IsInfinity(this.addedWavelength) || double.IsNaN(this.addedWavelength))
                {
                    MessageBox.Show(Common.Properties.Resources.InvalidInput,
                            Application.ProductName, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    this.numericUpDownWavelengthRange.Focus();
                    return;
                }
                // Both bounds are inclusive: with limits 1000 and 2000, 2000 is accepted and
                // 2000.5 is rejected.
                if ((addedWavelength < minimumWaveLength ) || (addedWavelength > maximumWaveLength))
                {
                    MessageBox.Show(string.Format(Common.Properties.Resources.NewWavelengthOutofRange_Message,
                            minimumWaveLength.ToString(),maximumWaveLength.ToString()),
                            Application.ProductName, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    this.numericUpDownWavelengthRange.Focus();
                    return;
                }

                // if the wavelength already exists show a message box telling the user that it already exists
                this.addedWavelength = Math.Round(this.addedWavelength, 3);
                // Rounding comes before the duplicate test, so 1310.0004 and 1310.0001 both count
                // as 1310.
                if (!wavelengthDataTable.WavelengthAlreadyExists(this.addedWavelength))
                {
                    // The entry is written to the shared table before the dialog closes. Its label
                    // is the rounded value plus " nm", e.g. "1310.5 nm".
                    wavelengthDataTable.AddWavelength(this.addedWavelength, this.addedWavelength.ToString() + " nm");
                    AddedNumber = this.addedWavelength;
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    MessageBox.Show(Common.Properties.Resources.OtdrWavelengthExist_Message,
                            Application.ProductName, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    this.numericUpDownWavelengthRange.Focus();
                }
            }
            else
            {
                MessageBox.Show(Common.Properties.Resources.NewWavelengthEmpty_Message, 
                    Application.ProductName, MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                this.numericUpDownWavelengthRange.Focus();
            }
        }

        /// <summary>
        /// The <c>KeyDown</c> event handler handles the 'Enter Key' press. Reads the entered value
        /// provided the value is not empty else empty message box error is displayed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownWavelengthRange_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Focus has not left the input yet, so LostFocus has not refreshed the stored
                // text. It is read here instead.
                wavelengthEntered = this.numericUpDownWavelengthRange.Text.Trim();
                if (this.wavelengthEntered != string.Empty)
                {
                    // btnOK is passed as sender so the validation runs exactly as for a click.
                    btnOk_Click(this.btnOK, e);
                }
                else
                {
                    MessageBox.Show(Common.Properties.Resources.NewWavelengthEmpty_Message,
                             Application.ProductName, MessageBoxButtons.OK,
                             MessageBoxIcon.Warning);
                    this.numericUpDownWavelengthRange.Focus();
                }
            }
        }

        /// <summary>
        /// The <c>AddNumber_Shown</c> event handler provides focus to the wavelength text box for ease of use.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addNumber_Shown(object sender, EventArgs e)
        {
            this.numericUpDownWavelengthRange.Focus();
        }
    }
}

/*
 * Dialog that collects two different wavelengths within the ValueRange limits and closes with
 * DialogResult.OK only when both pass. Keystrokes in either text box are filtered to digits,
 * separators and backspace. Enter in either box runs the same validation as the OK button. The
 * caller reads FirstWaveLength and SecondWaveLength after an OK result, and btnOK_Click writes
 * them while it validates.
 */
using System;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Otdr.Properties;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    ///     This class is to get new wave length value from user
    /// </summary>
    public partial class NewWavelengthPairForm : BaseForm
    {
        #region Constructor

        public NewWavelengthPairForm()
        {
            InitializeComponent();
            // The Shown handler repeats this focus call once the form is on screen.
            txtWavelengthOne.Focus();
            SetDpi(this);
        }

        #endregion

        #region variables

        private double firstWaveLength;
        private double secondWaveLength;

        #endregion

        #region Properties

        public double FirstWaveLength
        {
            get { return firstWaveLength; }
            set { firstWaveLength = value; }
        }

        public double SecondWaveLength
        {
            get { return secondWaveLength; }
            set { secondWaveLength = value; }
        }

        #endregion

        #region Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A failed parse leaves firstWaveLength at 0, so empty or malformed text goes through
            // the same range check as a typed 0. The fields are written even when a later check
            // fails.
            double.TryParse(txtWavelengthOne.Text.Trim(), out firstWaveLength);

            //If entered value is not within the allowed range
            if (firstWaveLength < ValueRange.MinimumWavelength || firstWaveLength > ValueRange.MaximumWavelength)
            {
                MessageBox.Show(ServiceRepository.MainFormService, string.Format(Resource.NewPairInvalid_Message,
                            ValueRange.MinimumWavelength.ToString(), ValueRange.MaximumWavelength), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtWavelengthOne.Text = string.Empty;
                txtWavelengthOne.Focus();
                return;
            }

            // Equality is tested before the second range check. A second value equal to a valid
            // first value therefore gets the duplicate message, not the range message.
            double.TryParse(txtWavelengthTwo.Text.Trim(), out secondWaveLength);

            //If the entered two wavelengths are same
            if (firstWaveLength == secondWaveLength)
            {
                MessageBox.Show(ServiceRepository.MainFormService, Resource.NewPairSameWavelength_Message,
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtWavelengthTwo.Text = string.Empty;
                txtWavelengthTwo.Focus();
                return;
            }

            //If entered value is not within the allowed range
            if (secondWaveLength < ValueRange.MinimumWavelength || secondWaveLength > ValueRange.MaximumWavelength)
            {
                MessageBox.Show(ServiceRepository.MainFormService, string.Format(Resource.NewPairInvalid_Message,
                          ValueRange.MinimumWavelength.ToString(), ValueRange.MaximumWavelength), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtWavelengthTwo.Text = string.Empty;
                txtWavelengthTwo.Focus();
                return;
            }

            //if everything is fine, dialog result should be OK, to navigate to main screen to create the pair.
            DialogResult = DialogResult.OK;
        }

        private void NewWavelengthPairForm_Shown(object sender, EventArgs e)
        {
            txtWavelengthOne.Focus();
        }

        private void txtWavelengthOne_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            // Character 8 is backspace. Every other key outside the digits, '.' and ',' is
            // replaced by the null character, so it is not inserted.
            if ((ch < '0' || ch > '9') && (ch != '.' && ch != ',' && ch != 8))
            {
                e.KeyChar = (char)0;
            }
        }

        private void txtWavelengthOne_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Passing btnOK as the sender lets Enter in either text box run the full
                // validation and set DialogResult on success.
                btnOK_Click(btnOK, e);
            }
        }

        #endregion
    }
}

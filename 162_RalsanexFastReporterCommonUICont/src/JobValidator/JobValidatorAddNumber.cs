/*
 * A modal dialog that asks for one number between the given bounds and, once it passes validation,
 * adds it to the wavelength table, stores it in AddedNumber and closes with DialogResult.OK. The
 * typed text is captured into wavelengthEntered when the spinner loses focus or when Enter is
 * pressed, and btnOk_Click parses and checks that captured text rather than the spinner's Value.
 * Clicking OK takes focus from the spinner, so the LostFocus capture has normally run before the
 * click handler reads the field. Escape closes the form without adding anything.
 */
namespace Ralsanex.FastReporter.Common.UI.Controls.JobValidator
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;

    internal sealed partial class JobValidatorAddNumber : BaseForm
    {
        private readonly JobValidatorWavelengthDataTable wavelengthDataTable;
        private readonly double minimumWaveLength;
        private readonly double maximumWaveLength;
        private double addedWavelength;
        /// <summary>
        /// Empty means nothing has been captured yet, and btnOk_Click then shows the empty-input
        /// message instead of parsing.
        /// </summary>
        private string wavelengthEntered = string.Empty;
        public JobValidatorAddNumber(JobValidatorWavelengthDataTable dataTable, double minimumWaveLength, double maximumWavelength, IEnumerable<double> allowedMultipleSelections)
            : base()
        {
            this.wavelengthDataTable = dataTable;
            this.minimumWaveLength = minimumWaveLength;
            this.maximumWaveLength = maximumWavelength;
            this.AllowedAllowedMultipleSelections = allowedMultipleSelections;
            // Must run before InitWavelengthNumericUpDown, because the spinner is created here.
            this.InitializeComponent();
            this.InitWavelengthNumericUpDown();
            SetDpi(this);
        }

        public override void SetDpi(Form form)
        {
            base.SetDpi(form);
            // The spinner is scaled on its own on top of what the base form does.
            DpiSetter.SetSizeAndLocation(this.numericUpDownWavelengthRange);
        }

        public double AddedNumber { get; set; }

        public IEnumerable<double> AllowedAllowedMultipleSelections { get; set; }

        private void InitWavelengthNumericUpDown()
        {
            // The doubles go through current-culture ToString and decimal.TryParse. If parsing
            // fails, the bound stays 0.
            decimal max, min;
            decimal.TryParse(this.maximumWaveLength.ToString(), out max);
            decimal.TryParse(this.minimumWaveLength.ToString(), out min);
            this.numericUpDownWavelengthRange.Minimum = min;
            this.numericUpDownWavelengthRange.Maximum = max;
            // Starting at the lower bound keeps the initial value inside the range, for example
            // 1000 when the range is 1000 to 2000.
            this.numericUpDownWavelengthRange.Value = min;

            this.numericUpDownWavelengthRange.LostFocus += new EventHandler(this.numericUpDownWavelengthRange_LostFocus);
        }

        private void numericUpDownWavelengthRange_LostFocus(object sender, EventArgs e)
        {
            // Captures the trimmed text and keeps at most the decimal separator plus three digits.
            // For example, "1500.12345" gives an index of 4 and an endString of ".12345" (length 6
            // > 4), so ".123" replaces it and the result is "1500.123".
            this.wavelengthEntered = this.numericUpDownWavelengthRange.Text.Trim();
            // The separator comes from the current culture, so "," is searched for under cultures
            // that use a comma.
            char decimal_separator = Convert.ToChar(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            int decimal_index = this.numericUpDownWavelengthRange.Text.IndexOf(decimal_separator);
            if (decimal_index > -1)
            {
                string endString = this.numericUpDownWavelengthRange.Text.Substring(decimal_index);
                if (endString.Length > 4)
                {
                    string newEndString = this.numericUpDownWavelengthRange.Text.Substring(decimal_index, 4);
                    this.wavelengthEntered = this.numericUpDownWavelengthRange.Text.Replace(endString, newEndString);
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.wavelengthEntered != string.Empty)
            {
                // Parsing uses the current culture, matching the separator used for truncation.
                // Infinity and NaN are rejected as invalid input.
                if (!double.TryParse(this.wavelengthEntered, out this.addedWavelength) || double.IsInfinity(this.addedWavelength) || double.IsNaN(this.addedWavelength))
                {
                    MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.InvalidInput, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.numericUpDownWavelengthRange.Focus();
                }
                else if (this.addedWavelength < this.minimumWaveLength || this.addedWavelength > this.maximumWaveLength)
                {
                    MessageBox.Show(string.Format(Ralsanex.FastReporter.Common.Properties.Resources.NewWavelengthOutofRange_Message, this.minimumWaveLength.ToString(), this.maximumWaveLength.ToString()), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.numericUpDownWavelengthRange.Focus();
                }
                else
                {
                    // The value is rounded to 11 decimals before the duplicate check, so the same
                    // rounded number is both compared and stored.
                    this.addedWavelength = Math.Round(this.addedWavelength, 11);
                    if (!this.wavelengthDataTable.WavelengthAlreadyExists(this.addedWavelength))
                    {
                        // The row gets the number and its current-culture text. AddedNumber and
                        // DialogResult are set only after the add succeeds.
                        this.wavelengthDataTable.AddWavelength(this.addedWavelength, this.addedWavelength.ToString(CultureInfo.CurrentCulture));
                        this.AddedNumber = this.addedWavelength;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.OtdrWavelengthExist_Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.numericUpDownWavelengthRange.Focus();
                    }
                }
            }
            else
            {
                MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.NewWavelengthEmpty_Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.numericUpDownWavelengthRange.Focus();
            }
        }

        private void numericUpDownWavelengthRange_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter re-reads the text without the three-decimal truncation done on LostFocus,
                // so extra fraction digits reach the parser unchanged.
                this.wavelengthEntered = this.numericUpDownWavelengthRange.Text.Trim();
                if (this.wavelengthEntered != string.Empty)
                {
                    this.btnOk_Click(this.btnOK, e);
                }
                else
                {
                    MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.NewWavelengthEmpty_Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.numericUpDownWavelengthRange.Focus();
                }
            }
        }

        private void addNumber_Shown(object sender, EventArgs e)
        {
            // Puts the caret in the spinner as soon as the dialog appears.
            this.numericUpDownWavelengthRange.Focus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                // Closing a modal form this way leaves DialogResult as Cancel, so the caller sees
                // no number added.
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

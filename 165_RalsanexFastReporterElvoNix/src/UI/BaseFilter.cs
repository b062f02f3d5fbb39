/*
 * Provides a Windows Forms base control for numeric range filters: validation for minimum, maximum
 * and wavelength inputs, keystroke filtering, unit conversion, tooltip and text-selection helpers,
 * and a test of whether a cell value passes two operator-bound limits. Each validation method
 * keeps the last accepted text in the control's Tag, puts it back when input is rejected and sets
 * Cancel on the validating event. For distance-type parameters, limits given in km are converted
 * to the distance unit held in application settings before comparison. Subclasses supply apply,
 * save, UI-refresh and grid-selection steps and can use CheckForCriteria, which ANDs a lower-limit
 * check with an upper-limit check. SelectAllOnEnter raises a flag that the next SelectAll call
 * consumes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Properties;
using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    /// <summary>
    /// Base class for the filters that restrict records by minimum and maximum values.
    /// </summary>
    public abstract class BaseFilter : UserControl
    {
        /// <summary>
        /// Default limits of ±999.9999 that subclasses can pass as the allowed range to the
        /// validators.
        /// </summary>
        protected const double EC_MIN_VALUE = -999.9999;
        protected const double EC_MAX_VALUE = 999.9999;
        /// <summary>
        /// Used both as the number of decimal places for Math.Round and as the precision in the
        /// "F4" format string of range messages.
        /// </summary>
        private const ushort SIGNIFICANT_DIGIT_VALUE = 4;
        /// <summary>
        /// Set by SelectAllOnEnter and cleared by SelectAll, so text is re-selected only once after
        /// each enter.
        /// </summary>
        private bool txtMinMaxActivated;
        private IContainer components;

        /// <summary>
        /// Initializes the new instance of <see cref="BaseFilter"/>
        /// </summary>
        protected BaseFilter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each concrete filter supplies these four steps; nothing in this class calls them, so
        /// their order is set by the callers.
        /// </summary>
        protected internal abstract void ApplyFilterSetting();
        protected internal abstract void SaveFilterSetting();
        protected internal abstract void UpdateUI();
        protected internal abstract void SelectRecords(C1FlexGrid flexGrid);


        /// <summary>
        /// Converts the value to report settings units
        /// </summary>
        /// <param name="minValuefromCtrl"></param>
        /// <param name="maxvaluefromctrl"></param>
        /// <param name="applicationUnit"></param>
        /// <param name="minimumValue"></param>
        /// <param name="maximumValue"></param>
        /// <param name="previousUnit"></param>
        protected void ConvertValueAccAppUnit(string minValuefromCtrl, string maxvaluefromctrl, Unit applicationUnit,
                                                      ref double minimumValue, ref double maximumValue, string previousUnit)
        {
            // Maps the bracketed unit label to a Unit; a label matching none of the five cases
            // leaves this default-constructed value as the source unit.
            Unit previousUnitSelected = new Unit();
            if (previousUnit == "(km)")
                previousUnitSelected = Unit.km;
            else if (previousUnit == "(m)")
                previousUnitSelected = Unit.m;
            else if (previousUnit == "(mi)")
                previousUnitSelected = Unit.mi;
            else if (previousUnit == "(kft)")
                previousUnitSelected = Unit.kft;
            else if (previousUnit == "(ft)")
                previousUnitSelected = Unit.ft;

            minimumValue = Math.Round(Kernos.Convert.ToUnit(Convert.ToDouble(minValuefromCtrl), previousUnitSelected, applicationUnit), SIGNIFICANT_DIGIT_VALUE);
            maximumValue = Math.Round(Kernos.Convert.ToUnit(Convert.ToDouble(maxvaluefromctrl), previousUnitSelected, applicationUnit), SIGNIFICANT_DIGIT_VALUE);
        }

        /// <summary>
        /// Validates the wavelength combo box values.
        /// </summary>
        /// <param name="cmbWavelength"></param>
        /// <param name="e"></param>
        protected virtual void ValidatingWavelengthValues(ComboBox cmbWavelength, CancelEventArgs e)
        {
            // Only free-typed text is checked; picking an item from the list is accepted as is and
            // recorded in Tag.
            if (cmbWavelength.SelectedItem == null)
            {
                int wavelengthvalue;
                // A failed parse leaves 0, which falls below 600 and is rejected like any other
                // out-of-range value. The range 600 to 2000 is inclusive.
                Int32.TryParse(cmbWavelength.Text, out wavelengthvalue);
                if ((wavelengthvalue < 600) || (wavelengthvalue > 2000))
                {
                    // Restores the last accepted wavelength from Tag, so Tag must have been set
                    // before the first validation.
                    cmbWavelength.Text = cmbWavelength.Tag.ToString();
                    MessageBox.Show(string.Format(Resources.InvalidRange_Message, "Wavelength", 600, 2000),
                                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Setting Cancel on a validating event keeps the focus on the combo box until
                    // a valid value is entered.
                    e.Cancel = true;
                }
                else
                    cmbWavelength.Tag = cmbWavelength.Text;
            }
            else
                cmbWavelength.Tag = cmbWavelength.Text;

        }

        /// <summary>
        /// Validates the maximum value.
        /// </summary>
        /// <param name="txtminimumValue"></param>
        /// <param name="txtmaximumValue"></param>
        /// <param name="e"></param>
        /// <param name="minValue"></param>
        /// <param name="maxECValue"></param>
        /// <param name="parameter"></param>
        /// 
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed.")]
        protected virtual void ValidateMaxvalue(TextBox txtminimumValue, TextBox txtmaximumValue, CancelEventArgs e,
                                                  double minValue, double maxECValue, string parameter)
        {
            // Local copies of the limits, so a unit conversion below does not change the caller's
            // values.
            double EC_MIN_VALUEofDist = minValue;
            double EC_MAX_VALUEofDist = maxECValue;
            string minValuefromCtrl = txtminimumValue.Text;
            string maxvaluefromctrl = txtmaximumValue.Text;
            // A disabled maximum box is never checked and its Tag is left unchanged.
            if (txtmaximumValue.Enabled == true)
            {
                // Only these three distance parameters have km-based limits; any other parameter
                // uses minValue and maxECValue as given.
                if (parameter == "Span Length" || parameter == Properties.Resources.Length || parameter == "Link Length")
                {
                    // Reads the distance unit from the application setting service, then converts
                    // both limits from km to that unit and rounds to four decimals.
                    Unit distanceunit = ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit;
                    EC_MIN_VALUEofDist = Math.Round(Kernos.Convert.ToUnit(minValue, Unit.km, distanceunit), SIGNIFICANT_DIGIT_VALUE);
                    EC_MAX_VALUEofDist = Math.Round(Kernos.Convert.ToUnit(maxECValue, Unit.km, distanceunit), SIGNIFICANT_DIGIT_VALUE);
                }
                double value = new double();
                // Empty or unparsable text falls to the else branch, which restores the previous
                // value and shows the invalid-value message.
                if (!string.IsNullOrEmpty(maxvaluefromctrl) && double.TryParse(maxvaluefromctrl, out value) == true)
                {
                    // The first check is against the allowed range, inclusive at both ends. For
                    // example, with limits -999.9999 and 999.9999 a typed 1200 is rejected here
                    // and the text reverts to Tag.
                    if (value > EC_MAX_VALUEofDist || value < EC_MIN_VALUEofDist)
                    {
                        txtmaximumValue.Text = txtmaximumValue.Tag.ToString();
                        string message;
                        // A zero lower limit is formatted with four decimals so the message shows
                        // 0.0000 rather than 0.
                        if (EC_MIN_VALUEofDist == 0d)
                            message = string.Format(Resources.InvalidRange_Message, Resources.MaximumValue,
                                                    EC_MIN_VALUEofDist.ToString("F" + SIGNIFICANT_DIGIT_VALUE.ToString()), EC_MAX_VALUEofDist);
                        else
                            message = string.Format(Resources.InvalidRange_Message, Resources.MaximumValue, EC_MIN_VALUEofDist, EC_MAX_VALUEofDist);
                        MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                    }
                    else if (txtminimumValue.Enabled && value <= Convert.ToDouble(minValuefromCtrl))
                    {
                        txtmaximumValue.Text = txtmaximumValue.Tag.ToString();
                        MessageBox.Show(string.Format(Resources.InvalidMaximum_Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                    }
                    else
                        txtmaximumValue.Tag = maxvaluefromctrl;
                }
                else
                {
                    txtmaximumValue.Text = txtmaximumValue.Tag.ToString();
                    MessageBox.Show(Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Validates the minimum value.
        /// </summary>
        /// <param name="txtminimumValue"></param>
        /// <param name="txtmaximumValue"></param>
        /// <param name="e"></param>
        /// <param name="minECValue"></param>
        /// <param name="maxValue"></param>
        /// <param name="parameter"></param>
        /// 
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed.")]
        protected virtual void ValidateMinvalue(TextBox txtminimumValue, TextBox txtmaximumValue, CancelEventArgs e,
                                                  double minECValue, double maxValue, string parameter)
        {
            // Mirrors ValidateMaxvalue with the roles of the two boxes swapped; here the
            // parameters themselves are overwritten by the converted limits.
            string minValuefromCtrl = txtminimumValue.Text;
            string maxvaluefromctrl = txtmaximumValue.Text;
            if (txtminimumValue.Enabled == true)
            {
                if (parameter == "Span Length" || parameter == Properties.Resources.Length || parameter == "Link Length")
                {
                    Unit distanceunit = ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit;
                    minECValue = Math.Round(Kernos.Convert.ToUnit(minECValue, Unit.km, distanceunit), SIGNIFICANT_DIGIT_VALUE);
                    maxValue = Math.Round(Kernos.Convert.ToUnit(maxValue, Unit.km, distanceunit), SIGNIFICANT_DIGIT_VALUE);
                }
                double value = new double();
                if (!string.IsNullOrEmpty(minValuefromCtrl) && double.TryParse(minValuefromCtrl, out value) == true)
                {
                    // The allowed range is inclusive at both ends after any km-to-distance-unit
                    // conversion above.
                    if (value < minECValue || value > maxValue)
                    {
                        txtminimumValue.Text = txtminimumValue.Tag.ToString();
                        string message;
                        if (minECValue == 0d)
                            message = string.Format(Resources.InvalidRange_Message, Resources.MinimumValue,
                                                    minECValue.ToString("F" + SIGNIFICANT_DIGIT_VALUE.ToString()), maxValue);
                        else
                            message = string.Format(Resources.InvalidRange_Message, Resources.MinimumValue, minECValue, maxValue);
                        MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                    }
                    else if (txtmaximumValue.Enabled && value >= Convert.ToDouble(maxvaluefromctrl))
                    {
                        txtminimumValue.Text = txtminimumValue.Tag.ToString();
                        MessageBox.Show(string.Format(Resources.InvalidMinimum_Message), Application.ProductName,
                                           MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                    }
                    else
                        txtminimumValue.Tag = minValuefromCtrl;
                }
                else
                {
                    // Empty or unparsable input restores the last accepted minimum.
                    txtminimumValue.Text = txtminimumValue.Tag.ToString();
                    MessageBox.Show(Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                }
            }
        }


        /// <summary>
        /// Validates the key value added through the key board.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ValidateKeyPress(object sender, KeyPressEventArgs e)
        {
            // Convert.ToChar on a string needs exactly one character, so these lines take the
            // culture's decimal separator and negative sign as single characters.
            char decimalvalue = Convert.ToChar(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            char negativevalue = Convert.ToChar(Application.CurrentCulture.NumberFormat.NegativeSign);
            // Control characters such as backspace pass through, along with digits, the decimal
            // separator and the negative sign; every other key is swallowed.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != decimalvalue) && (e.KeyChar != negativevalue))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            TextBox sendertext = sender as TextBox;
            // A second decimal separator is blocked by looking for one already in the text; sender
            // must be a TextBox for this cast to be usable.
            if ((e.KeyChar == decimalvalue) && ((sendertext).Text.IndexOf(decimalvalue) > -1))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Lower-limit test: "≤" passes when the column value is at least minValue, "˂" when it is
        /// strictly above, and the NONE resource text passes any value. An operator matching none
        /// of these returns the incoming parameter unchanged.
        /// </summary>
        private bool GetminparameterValue(double minValue, string operator1, bool parameter, double columnValue)
        {
            if (operator1.ToString() == "≤")
            {
                if (minValue <= columnValue)
                    parameter = true;
            }
            else if (operator1 == "˂")
            {
                if (minValue < columnValue)
                    parameter = true;
            }
            else if (operator1 == System.Convert.ToString(Properties.Resources.NONE))
                parameter = true;
            return parameter;

        }
        /// <summary>
        /// Upper-limit test: "≤" and "˂" bound the value from above, while "=" and "≠" compare it
        /// to maxValue by exact double equality, so 5.00001 does not equal 5. The NONE resource
        /// text passes any value.
        /// </summary>
        private bool GetmaxparameterValue(double maxValue, string operator2, bool parameter, double columnValue)
        {
            if (operator2 == "≤")
            {
                if (maxValue >= columnValue)
                    parameter = true;
            }
            else if (operator2 == "˂")
            {
                if (maxValue > columnValue)
                    parameter = true;
            }
            else if (operator2 == "=")
            {
                if (columnValue.Equals(maxValue))
                    parameter = true;
            }
            else if (operator2 == "≠")
            {
                if (!columnValue.Equals(maxValue))
                    parameter = true;
            }
            else if (operator2 == System.Convert.ToString(Properties.Resources.NONE))
                parameter = true;
            return parameter;
        }

        /// <summary>
        /// Checks for criteria based on the max and min values.
        /// </summary>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        protected bool CheckForCriteria(double minValue, string operator1, string operator2, double maxValue, string value)
        {
            // Both sides parse the same text independently. For example, min 2 with "≤", max 5
            // with "˂" and value "5": the lower test passes (2 ≤ 5) but 5 > 5 is false, so the
            // record fails.
            bool minparamter = CheckMinValue(minValue, operator1, value);
            bool maxparamter = CheckMaxValue(maxValue, operator2, value);
            return (minparamter && maxparamter);
        }
        private bool CheckMinValue(double minValue, string operator1, string measureValue)
        {
            // Starts false, so a null or unparsable measure value always fails the lower check and
            // therefore the whole criteria.
            bool parameter = false;
            double columnValue;
            if (null != measureValue && double.TryParse(measureValue, out columnValue))
            {
                parameter = GetminparameterValue(minValue, operator1, parameter, columnValue);
            }
            return parameter;
        }
        private bool CheckMaxValue(double maxValue, string operator2, string measureValue)
        {
            // As with the lower check, null or non-numeric text leaves the result false.
            bool parameter = false;
            if (null != measureValue)
            {
                var columnValue = double.NaN;
                if (double.TryParse(measureValue, out columnValue))
                {
                    parameter = GetmaxparameterValue(maxValue, operator2, parameter, columnValue);
                }
            }
            return parameter;
        }

        /// <summary>
        /// Selects all the texbox values on the enter key.
        /// </summary>
        /// <param name="txtminimumValue"></param>
        /// <param name="txtmaximumValue"></param>
        protected virtual void SelectAll(TextBox txtminimumValue, TextBox txtmaximumValue)
        {
            // Acts only after SelectAllOnEnter has set the flag, so calling SelectAll on its own
            // does nothing.
            if (txtMinMaxActivated)
            {
                SelectTxtMinMax(txtminimumValue, txtmaximumValue);
                txtMinMaxActivated = false;
            }
        }

        ////To select the text in the textbox control.
        private void SelectTxtMinMax(TextBox txtminimumValue, TextBox txtmaximumValue)
        {
            // Empty boxes are skipped; each non-empty box has its whole text selected.
            if (!string.IsNullOrEmpty(txtminimumValue.Text))
                txtminimumValue.Select(0, txtminimumValue.Text.Length);
            if (!string.IsNullOrEmpty(txtmaximumValue.Text))
                txtmaximumValue.Select(0, txtmaximumValue.Text.Length);
        }

        /// <summary>
        /// Selects all the texbox values on the enter key.
        /// </summary>
        /// <param name="txtminimumValue"></param>
        /// <param name="txtmaximumValue"></param>
        /// <param name="toolTip1"></param>
        protected virtual void SelectAllOnEnter(TextBox txtminimumValue, TextBox txtmaximumValue, ToolTip toolTip1)
        {
            // Text longer than seven characters gets a tooltip showing the full value.
            if (txtminimumValue.Text.Length > 7)
                toolTip1.SetToolTip(txtminimumValue, txtminimumValue.Text);
            if (txtmaximumValue.Text.Length > 7)
                toolTip1.SetToolTip(txtmaximumValue, txtmaximumValue.Text);
            txtminimumValue.SelectAll();
            txtmaximumValue.SelectAll();
            // Arms the one-shot selection that the next SelectAll call carries out.
            txtMinMaxActivated = true;
        }

        protected virtual void SetToolTipOnMaxMOuseHover(TextBox txtmaximumValue, ToolTip toolTip1)
        {
            // RemoveAll clears every tooltip on this ToolTip instance, including one set for the
            // other box, before the hovered box's tooltip is set again.
            toolTip1.RemoveAll();
            if (txtmaximumValue.Text.Length > 7)
                toolTip1.SetToolTip(txtmaximumValue, txtmaximumValue.Text);
        }

        protected virtual void SetToolTipOnMinMOuseHover(TextBox txtminimumValue, ToolTip toolTip1)
        {
            toolTip1.RemoveAll();
            if (txtminimumValue.Text.Length > 7)
                toolTip1.SetToolTip(txtminimumValue, txtminimumValue.Text);
        }
        protected virtual void SetToolTipOnparameters(ComboBox cmbparams, ToolTip toolTip1)
        {
            float length = 0;
            // Measures the displayed text with a Graphics from this control, disposed by the using
            // block, to see whether it is wider than the combo box.
            using (Graphics graphics = CreateGraphics())
            {
                length = graphics.MeasureString(cmbparams.Text, cmbparams.Font).Width;
            }
            if (length > cmbparams.Width)
            {
                // The tooltip is shown only when the text overflows; otherwise the whole ToolTip
                // is deactivated, which also silences any other tooltips it holds.
                toolTip1.Active = true;
                toolTip1.AutomaticDelay = 500;
                toolTip1.InitialDelay = 5;
                toolTip1.SetToolTip(cmbparams, cmbparams.Text);
            }
            else
                toolTip1.Active = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container that Dispose releases, and scales the control by font.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}

/*
 * Lets the user pick a wavelength, one FasTest parameter and up to two bounds, then ticks the
 * matching FasTest rows of a C1FlexGrid. The constructor fills the four combos, and the selection
 * handlers keep each value box editable only while a parameter is chosen and that box's operator
 * is not NONE. Validation, select-all and tooltip work is handed to BaseFilter helpers, passing
 * both value boxes. ApplyFilterSetting and SaveFilterSetting move the control state to and from
 * Settings.Default, storing parameter and wavelength choices as English keys through the two
 * Multilingual helpers. SelectRecords reads the controls and passes them to
 * SelectFasTestMeasurements, which walks the grid rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Extensions;
using Ralsanex.Kernos;
using Convert = System.Convert;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer;
using RalsanexCommon.Out;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ElvoNix.Properties;
namespace Ralsanex.FastReporter.ElvoNix.UI
{
    /// <summary>
    /// Represent FasTest filter.
    /// </summary>
    public partial class FastTestFilter : BaseFilter
    {
        private double ecminhOldValue;
        private double ecmaxhOldValue = 999.9999;
        private bool txtMinMaxActivated;

        /// <summary>
        /// Initializes new instance of FastTest.
        /// </summary>
        public FastTestFilter()
        {
            // InitializeComponent must run first because the fill methods use the combo fields it
            // creates. Each fill method clears its combo first, so the two designer-loaded
            // cmbParameters items are replaced by the list below.
            InitializeComponent();
            FillWavelengthCombo();
            FillParametersCombo();
            FillMinOperatorCombo();
            FillMaxOperatorCombo();
        }

        /// <summary>
        /// The minimum side offers NONE plus two strict or non-strict bounds, while the maximum
        /// side adds equality and inequality. The symbols are stored in settings as they are, since
        /// GetEnglishFromMultilingual passes them through unchanged.
        /// </summary>
        private void FillMinOperatorCombo()
        {
            cmbOperator1.Items.Clear();
            cmbOperator1.Items.Add(Resources.NONE);
            cmbOperator1.Items.Add("≤");
            cmbOperator1.Items.Add("˂");
        }

        private void FillMaxOperatorCombo()
        {
            cmboperator2.Items.Clear();
            cmboperator2.Items.Add(Resources.NONE);
            cmboperator2.Items.Add("≤");
            cmboperator2.Items.Add("˂");
            cmboperator2.Items.Add("=");
            cmboperator2.Items.Add("≠");
        }

        /// <summary>
        /// The entries are plain strings, and SelectFasTestMeasurements matches them against each
        /// result's WAVELENGTH by exact string equality. The combo is not a DropDownList, so the
        /// user can also type a wavelength; cmbWavelength_KeyPress limits that typing to digits.
        /// </summary>
        private void FillWavelengthCombo()
        {
            cmbWavelength.Items.Clear();
            cmbWavelength.Items.Add(Resources.ALL);
            cmbWavelength.Items.Add("850");
            cmbWavelength.Items.Add("1300");
            cmbWavelength.Items.Add("1310");
            cmbWavelength.Items.Add("1490");
            cmbWavelength.Items.Add("1550");
            cmbWavelength.Items.Add("1625");
        }

        /// <summary>
        /// The parameter text is compared against these same Resources strings in the selection
        /// handler and in SelectFasTestMeasurements. Because of that, the item texts and the checks
        /// there must stay in step.
        /// </summary>
        private void FillParametersCombo()
        {
            cmbParameters.Items.Clear();
            cmbParameters.Items.Add(Resources.NONE);
            cmbParameters.Items.Add(Resources.LossAToB);
            cmbParameters.Items.Add(Resources.LossBToA);
            cmbParameters.Items.Add(Resources.LossAverage);
            cmbParameters.Items.Add(Resources.ORLA);
            cmbParameters.Items.Add(Resources.ORLB);
            cmbParameters.Items.Add(Resources.Length);
        }
        /// <summary>
        /// Called on selection change of parameter combo, Enable and Disables the
        /// controls based on selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When a parameter is chosen, both operator combos become usable and each value box is
            // then re-disabled if its operator is NONE. With NONE chosen, only the parameter combo
            // stays enabled.
            if (cmbParameters.SelectedItem.ToString() != Resources.NONE)
            {
                txtminvalue.Enabled = true;
                cmbOperator1.Enabled = true;
                cmbParameters.Enabled = true;
                cmboperator2.Enabled = true;
                txtmaxValue.Enabled = true;
                if (cmbOperator1.SelectedItem.ToString() == Resources.NONE)
                {
                    txtminvalue.Enabled = false;
                }
                if (cmboperator2.SelectedItem.ToString() == Resources.NONE)
                {
                    txtmaxValue.Enabled = false;
                }
            }
            else
            {
                txtminvalue.Enabled = false;
                cmbOperator1.Enabled = false;
                cmbParameters.Enabled = true;
                cmboperator2.Enabled = false;
                txtmaxValue.Enabled = false;
            }
            // Length values are shown in the application's distance unit from the settings
            // service, wrapped in parentheses. Every other parameter is labelled in dB.
            if (cmbParameters.SelectedItem.ToString() == Resources.Length)
            {
                lblUnit.Text = "(" + Convert.ToString(ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit) + ")";

            }
            else
            {
                lblUnit.Text = "(dB)";
            }
        }
        /// <summary>
        /// Called on key press of Minvalue and maxvalue textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtvalue_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ecDecimalSeparator = Convert.ToChar(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            char ecNegativeSign = Convert.ToChar(Application.CurrentCulture.NumberFormat.NegativeSign);
            // Control keys such as Backspace, digits, the decimal separator and the negative sign
            // get through; any other key is swallowed by setting Handled.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != ecDecimalSeparator) && (e.KeyChar != ecNegativeSign))
            {
                e.Handled = true;
            }
            // only allow one decimal point
            if ((e.KeyChar == ecDecimalSeparator) && ((sender as TextBox).Text.IndexOf(ecDecimalSeparator) > -1))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Called on key press of wavelength combo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbWavelength_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys reach the wavelength combo, so a typed wavelength like
            // 1550 is accepted but letters are not.
            if (!char.IsControl(e.KeyChar) && !(char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Called on selection change of operator1 combo, Disable and Enable the value text box
        /// based on selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbOperator1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // NONE means no bound on the minimum side, so its value box is disabled.
            if (cmbOperator1.SelectedItem.ToString() == Resources.NONE)
            {
                txtminvalue.Enabled = false;
            }
            else
            {
                txtminvalue.Enabled = true;
            }
        }
        /// <summary>
        /// Called on selection change of operator2 combo, Disable and Enable the value text box
        /// based on selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmboperator2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule for the maximum side: NONE disables txtmaxValue.
            if (cmboperator2.SelectedItem.ToString() == Resources.NONE)
            {
                txtmaxValue.Enabled = false;
            }
            else
            {
                txtmaxValue.Enabled = true;
            }
        }
        /// <summary>
        /// Processes the data entered in min text box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtminvalue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both boxes and both limits are passed so the base helper can check this value
            // against the other box. The current parameter text is passed along too.
            ValidateMinvalue(txtminvalue, txtmaxValue, e, EC_MIN_VALUE,EC_MAX_VALUE, cmbParameters.SelectedItem.ToString());
        }

        private void txtmaxValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Mirror of the minimum case, with the same arguments handed to the maximum-side
            // helper.
            ValidateMaxvalue(txtminvalue, txtmaxValue, e, EC_MIN_VALUE,EC_MAX_VALUE, cmbParameters.SelectedItem.ToString());
        }

        private void cmbWavelength_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidatingWavelengthValues(cmbWavelength, e);
        }

        private void cmbWavelength_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tag mirrors the selected wavelength text; ApplyFilterSetting fills Tag in the same
            // way when it restores settings.
            cmbWavelength.Tag = cmbWavelength.SelectedItem.ToString();
        }

        private void txtValue_Click(object sender, EventArgs e)
        {
            // Both text boxes share this handler and the one below, and each passes both boxes
            // regardless of sender.
            SelectAll(txtminvalue, txtmaxValue);
        }

        private void txtValue_Enter(object sender, EventArgs e)
        {
            SelectAllOnEnter(txtminvalue, txtmaxValue, toolTip1);
        }

        private void txtminvalue_MouseHover(object sender, EventArgs e)
        {
            SetToolTipOnMinMOuseHover(txtminvalue, toolTip1);
        }

        private void txtmaxValue_MouseHover(object sender, EventArgs e)
        {
            SetToolTipOnMaxMOuseHover(txtmaxValue, toolTip1);
        }

        /// <summary>
        /// Update FastTest GUI in case of length measurements to take care of changed unit in setting.
        /// </summary>
        protected internal override void UpdateUI()
        {
            // The old label text is captured before it is overwritten so the conversion can be
            // given the unit the values were entered in.
            Unit unit = ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit;
            double minvalue = Double.NaN;
            double maxvalue = Double.NaN;
            string tmpLabelValue = lblUnit.Text;
            lblUnit.Text = "(" + Convert.ToString(unit) + ")";
            if (cmbParameters.SelectedItem.ToString() == Resources.Length)
            {
                string min = txtminvalue.Text;
                string max = txtmaxValue.Text;
                // Converted values are written back to the box text, its Tag and the saved setting
                // together, so later validation and the next restore see the new unit.
                ConvertValueAccAppUnit(min, max, unit, ref minvalue, ref maxvalue, tmpLabelValue);
                txtminvalue.Tag = txtminvalue.Text = Settings.Default.FasTestMinvalue = minvalue.ToString();
                txtmaxValue.Tag = txtmaxValue.Text = Settings.Default.FasTestMaxvalue = maxvalue.ToString();
            }
        }

        /// <summary>
        /// Selects the rows of C1FlexGrid based on the filter criteria.
        /// </summary>
        /// <param name="flexGrid">C1FlexGrid to filter records.</param>
        protected internal override void SelectRecords(C1FlexGrid flexGrid)
        {
            // SelectedItem is null when the user typed a wavelength that is not in the list, so
            // the typed Text is used instead.
            string wavelength = string.Empty;
            if (cmbWavelength.SelectedItem != null)
            {
                wavelength = cmbWavelength.SelectedItem.ToString();
            }
            else
            {
                wavelength = cmbWavelength.Text;
            }
            // Both value boxes are parsed even when their operator is NONE, so a disabled box
            // still supplies its last text here.
            SelectFasTestMeasurements(flexGrid, wavelength, Convert.ToDouble(txtminvalue.Text), cmbOperator1.SelectedItem.ToString(), cmbParameters.SelectedItem.ToString(), cmboperator2.SelectedItem.ToString(), Convert.ToDouble(txtmaxValue.Text));

        }

        /// <summary>
        /// Saves the filter
        /// </summary>
        protected internal override void SaveFilterSetting()
        {
            // Same choice between SelectedItem and typed Text as in SelectRecords. Values are
            // stored as English keys: a localized All is saved as "All", while a number like
            // "1550" is stored unchanged.
            if (cmbWavelength.SelectedItem != null)
            {
                Settings.Default.FasTestWavelength = GetEnglishFromMultilingual(cmbWavelength.SelectedItem.ToString());
            }
            else
            {
                Settings.Default.FasTestWavelength = GetEnglishFromMultilingual(cmbWavelength.Text);
            }
            Settings.Default.FasTestMinvalue = txtminvalue.Text;
            Settings.Default.FasTestMaxvalue = txtmaxValue.Text;
            // Text is read here rather than SelectedItem; in a DropDownList combo the two hold the
            // same string.
            Settings.Default.FasTestparameters = GetEnglishFromMultilingual(cmbParameters.Text);
            Settings.Default.FasTestOperator1 = GetEnglishFromMultilingual(cmbOperator1.SelectedItem.ToString());
            Settings.Default.FasTestOperator2 = GetEnglishFromMultilingual(cmboperator2.SelectedItem.ToString());
            // Settings.Default.Save persists all six values in one call.
            Settings.Default.Save();
        }

        private void SelectFasTestMeasurements(C1FlexGrid flexGrid, string wavelength, double minValue, string operator1, string fasTestParameter, string operator2, double maxValue)
        {
            // The loop starts at Rows.Fixed so header rows are skipped.
            for (int rowCounter = flexGrid.Rows.Fixed; rowCounter < flexGrid.Rows.Count; rowCounter++)
            {
                bool passCriteria = false;
                Row row = (Row)flexGrid.Rows[rowCounter];
                // Only rows whose TestType is exactly "FasTesT" are considered. Other rows are
                // left as they are.
                if (row["TestType"].ToString() == "FasTesT")
                {
                    // With All selected the row starts out passing. With All and parameter NONE,
                    // no branch below ever changes it, so every FasTest row is ticked.
                    if (wavelength == Resources.ALL)
                    {
                        passCriteria = true;
                    }
                    // A row with no file list keeps its starting result: it is ticked under All
                    // and left unticked otherwise.
                    List<MeasurementFile> lstMeasFiles = row["FileObjects"] as List<MeasurementFile>;
                    if (lstMeasFiles != null)
                    {
                        foreach (MeasurementFile measFile in lstMeasFiles)
                        {
                            // Every result of every file is examined until one passes.
                            List<FastestResult> lstMeasResult = measFile.fastest_results;
                            if (lstMeasResult != null)
                            {
                                foreach (FastestResult measurment in lstMeasResult)
                                {
                                    // With no parameter chosen, a record whose wavelength equals
                                    // the chosen one passes at once. Otherwise the parameter
                                    // bounds are tested on results at the chosen wavelength, or
                                    // on every result when All is chosen.
                                    if (measurment.WAVELENGTH == wavelength && fasTestParameter == Resources.NONE)
                                    {
                                        passCriteria = true;
                                        break;
                                    }
                                    else if (wavelength == Resources.ALL || measurment.WAVELENGTH == wavelength)
                                    {
                                        // The parameter matches at most one of these branches. The
                                        // first result that passes breaks out, so passCriteria
                                        // ends up true or holds the last failed check. Results
                                        // whose value is null are skipped, so under All a row
                                        // whose results lack that value stays ticked.
                                        if (fasTestParameter == Resources.LossAToB && measurment.LOSS_AB != null)
                                        {
                                            passCriteria = CheckForCriteria(minValue, operator1, operator2, maxValue, measurment.LOSS_AB);
                                            if (passCriteria)
                                                break;

                                        }
                                        if (fasTestParameter == Resources.LossBToA && measurment.LOSS_BA != null)
                                        {
                                            passCriteria = CheckForCriteria(minValue, operator1, operator2, maxValue, measurment.LOSS_BA);
                                            if (passCriteria)
                                                break;
                                        }
                                        if (fasTestParameter == Resources.LossAverage && measurment.AVERAGE_LOSS != null)
                                        {
                                            passCriteria = CheckForCriteria(minValue, operator1, operator2, maxValue, measurment.AVERAGE_LOSS);
                                            if (passCriteria)
                                                break;
                                        }
                                        if (fasTestParameter == Resources.ORLA && measurment.ORL_A != null)
                                        {
                                            passCriteria = CheckForCriteria(minValue, operator1, operator2, maxValue, measurment.ORL_A);
                                            if (passCriteria)
                                                break;
                                        }
                                        if (fasTestParameter == Resources.ORLB && measurment.ORL_B != null)
                                        {
                                            passCriteria = CheckForCriteria(minValue, operator1, operator2, maxValue, measurment.ORL_B);
                                            if (passCriteria)
                                                break;
                                        }
                                        if (fasTestParameter == Resources.Length && measurment.LENGTH != null)
                                        {
                                            double minFromApp, maxFromApp;
                                            // Length bounds are converted from the application
                                            // unit before they are compared with the stored
                                            // LENGTH. The conversion is repeated with the same
                                            // inputs for each result.
                                            MeasurementSelection.GetConvertedValueFromAppUnit(minValue, maxValue, out minFromApp, out maxFromApp, fasTestParameter);
                                            passCriteria = CheckForCriteria(minFromApp, operator1, operator2, maxFromApp, measurment.LENGTH);
                                            if (passCriteria)
                                                break;
                                        }
                                    }
                                }
                            }
                            // Once any result in this file passes, the remaining files of the row
                            // are not examined.
                            if (passCriteria)
                                break;
                        }
                    }
                    if (passCriteria)
                    {
                        // Column 0 is the row's check cell. Rows that fail are never unticked
                        // here, so earlier checks remain.
                        row[0] = true; // check the row in C1Flexgrid.
                    }
                }
            }
        }

        /// <summary>
        /// Applies the saved filter setting.
        /// </summary>
        protected internal override void ApplyFilterSetting()
        {
            // A stored wavelength found in the list is selected. Otherwise it is put in as typed
            // text, which restores a custom wavelength.
            if (cmbWavelength.Items.Contains(GetMultilingualFromEnglish(Settings.Default.FasTestWavelength)))
            {
                cmbWavelength.SelectedItem = GetMultilingualFromEnglish(Settings.Default.FasTestWavelength);
            }
            else
            {
                cmbWavelength.Text = GetMultilingualFromEnglish(Settings.Default.FasTestWavelength);
            }
            // Tag is set from the same restored value, matching what
            // cmbWavelength_SelectedIndexChanged stores.
            cmbWavelength.Tag = GetMultilingualFromEnglish(Settings.Default.FasTestWavelength);
            // The operators are restored before the parameter, so the parameter's selection
            // handler, which reads both operator selections, finds them already set.
            cmbOperator1.SelectedItem = GetMultilingualFromEnglish(Settings.Default.FasTestOperator1);
            cmboperator2.SelectedItem = GetMultilingualFromEnglish(Settings.Default.FasTestOperator2);
            // The chained assignment gives each box's Text and Tag the same saved string.
            txtminvalue.Tag = txtminvalue.Text = Settings.Default.FasTestMinvalue;
            txtmaxValue.Tag = txtmaxValue.Text = Settings.Default.FasTestMaxvalue;
            // These checks only disable a box. Enabling is left to the operator selection
            // handlers, which run when SelectedItem changes.
            if ((string)cmbOperator1.SelectedItem == Resources.NONE)
            {
                txtminvalue.Enabled = false;
            }
            if ((string)cmboperator2.SelectedItem == Resources.NONE)
            {
                txtmaxValue.Enabled = false;
            }
            // In a DropDownList combo, setting Text selects the matching item. That raises
            // cmbParameters_SelectedIndexChanged, which re-applies the enabled states and the unit
            // label.
            cmbParameters.Text = GetMultilingualFromEnglish(Settings.Default.FasTestparameters);

            // The panel is pinned to (0, 4) within its parent.
            this.Location = new Point(0, 4);
        }
        #region Multilingual

        /// <summary>
        /// Turns a stored English key into the current language's resource text. Anything else,
        /// such as "1550" or an operator symbol, is returned unchanged.
        /// </summary>
        private string GetMultilingualFromEnglish(string strValue)
        {
            string convertedValue = strValue;
            switch (strValue)
            {
                case "All":
                    convertedValue = Resources.ALL;
                    break;
                case "None":
                    convertedValue = Resources.NONE;
                    break;
                case "LossAToB":
                    convertedValue = Resources.LossAToB;
                    break;
                case "LossBToA":
                    convertedValue = Resources.LossBToA;
                    break;
                case "LossAverage":
                    convertedValue = Resources.LossAverage;
                    break;
                case "ORLA":
                    convertedValue = Resources.ORLA;
                    break;
                case "ORLB":
                    convertedValue = Resources.ORLB;
                    break;
                case "Length":
                    convertedValue = Resources.Length;
                    break;
            }
            return convertedValue;
        }

        /// <summary>
        /// The reverse of the switch above, done with Equals against each resource in turn. The
        /// first match wins, and an unmatched value is returned as it is.
        /// </summary>
        private string GetEnglishFromMultilingual(string strValue)
        {
            string convertedValue = strValue;
            if (strValue.Equals(Resources.ALL))
            {
                convertedValue = "All";
            }
            else if (strValue.Equals(Resources.NONE))
            {
                convertedValue = "None";
            }
            else if (strValue.Equals(Resources.LossAToB))
            {
                convertedValue = "LossAToB";
            }
            else if (strValue.Equals(Resources.LossBToA))
            {
                convertedValue = "LossBToA";
            }
            else if (strValue.Equals(Resources.LossAverage))
            {
                convertedValue = "LossAverage";
            }
            else if (strValue.Equals(Resources.ORLA))
            {
                convertedValue = "ORLA";
            }
            else if (strValue.Equals(Resources.ORLB))
            {
                convertedValue = "ORLB";
            }
            else if (strValue.Equals(Resources.Length))
            {
                convertedValue = "Length";
            }
            return convertedValue;
        }
        #endregion
    }
}

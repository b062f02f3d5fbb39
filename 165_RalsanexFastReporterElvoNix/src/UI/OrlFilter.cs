using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ElvoNix.Properties;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    internal partial class OrlFilter : BaseFilter
    {
        private double ecminhOldValue;
        /// <summary>
        /// The maximum starts at 999.9999 and the minimum at 0, giving the default range.
        /// </summary>
        private double ecmaxhOldValue = 999.9999;
        private bool txtMinMaxActivated;

        internal OrlFilter()
        {
            InitializeComponent();

            FillWavelengthCombo();
            FillParametersCombo();
            FillMinOperatorCombo();
            FillMaxOperatorCombo();
        }

        /// <summary>
        /// Fills the minimum operator combo.
        /// </summary>
        private void FillMinOperatorCombo()
        {
            cmbOperator1.Items.Clear();
            // NONE must stay at the top of the list. The handlers compare SelectedItem against
            // Resources.NONE to disable the matching value box.
            cmbOperator1.Items.Add(Resources.NONE);
            cmbOperator1.Items.Add("≤");
            cmbOperator1.Items.Add("˂");
        }

        /// <summary>
        /// Fills the maximum operator combo.
        /// </summary>
        private void FillMaxOperatorCombo()
        {
            cmboperator2.Items.Clear();
            // The maximum combo offers more operators than the minimum, adding "=" and "≠".
            // CheckForCriteria receives both operator strings exactly as they are shown here.
            cmboperator2.Items.Add(Resources.NONE);
            //less than or equal to
            cmboperator2.Items.Add("≤");
            //less than
            cmboperator2.Items.Add("˂");
            //Equal To
            cmboperator2.Items.Add("=");
            //Not Equal to
            cmboperator2.Items.Add("≠");
        }

        /// <summary>
        /// Fills the wavelength combo.
        /// </summary>
        private void FillWavelengthCombo()
        {
            cmbWavelength.Items.Clear();
            // The ALL entry is the wildcard that SelectOrlMeasurements tests for.
            cmbWavelength.Items.Add(Resources.ALL);
            cmbWavelength.Items.Add("850");
            cmbWavelength.Items.Add("1300");
            cmbWavelength.Items.Add("1310");
            cmbWavelength.Items.Add("1490");
            cmbWavelength.Items.Add("1550");
            cmbWavelength.Items.Add("1625");
        }

        /// <summary>
        /// Fills the parameters combo.
        /// </summary>
        private void FillParametersCombo()
        {
            cmbParameters.Items.Clear();
            cmbParameters.Items.Add(Resources.NONE);
            cmbParameters.Items.Add(Resources.ORL);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmbParameters_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The enabled state of each text box depends on both this combo and its own operator
            // combo. A NONE operator keeps its value box disabled even while a parameter is
            // chosen.
            if (cmbParameters.SelectedItem.ToString() != Resources.NONE)
            {
                txtminvalue.Enabled = true;
                cmbOperator1.Enabled = true;
                cmbParameters.Enabled = true;
                cmboperator2.Enabled = true;
                txtmaxValue.Enabled = true;

                // This assumes both operator combos already have a selection. With no selection,
                // SelectedItem is null and ToString throws.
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

            lblUnit.Text = "(dB)";
        }

        /// <summary>
        /// Handles the KeyPress event of the txtvalue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void txtvalue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The separator and sign come from the current culture. In a culture with a comma
            // decimal separator, the '.' key is rejected.
            char decimalCharacter = System.Convert.ToChar(System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            char negativeCharacter = System.Convert.ToChar(System.Windows.Forms.Application.CurrentCulture.NumberFormat.NegativeSign);

            // Control characters pass through so that Backspace and clipboard shortcuts keep
            // working. The negative sign may be typed more than once and in any position;
            // validation deals with that later.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != decimalCharacter && e.KeyChar != negativeCharacter)
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == decimalCharacter) && ((sender as TextBox).Text.IndexOf(decimalCharacter) > -1))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the KeyPress event of the cmbWavelength control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void cmbWavelength_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Wavelengths are whole numbers, so only digits and control keys are accepted.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbOperator1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmbOperator1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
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
        /// Handles the Click event of the txtValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txtValue_Click(object sender, System.EventArgs e)
        {
            SelectAll(txtminvalue, txtmaxValue);
        }

        /// <summary>
        /// Handles the Enter event of the txtValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txtValue_Enter(object sender, System.EventArgs e)
        {
            SelectAllOnEnter(txtminvalue, txtmaxValue, this.toolTip1);
        }

        /// <summary>
        /// Handles the MouseHover event of the txtminvalue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txtminvalue_MouseHover(object sender, System.EventArgs e)
        {
            SetToolTipOnMinMOuseHover(txtminvalue, this.toolTip1);
        }

        /// <summary>
        /// Handles the MouseHover event of the txtMaxValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txtmaxValue_MouseHover(object sender, System.EventArgs e)
        {
            this.SetToolTipOnMaxMOuseHover(txtmaxValue, this.toolTip1);
        }

        /// <summary>
        /// Updates the UI.
        /// </summary>
        internal protected override void UpdateUI()
        {
        }

        /// <summary>
        /// Selects the records.
        /// </summary>
        /// <param name="flexGrid">The flex grid.</param>
        internal protected override void SelectRecords(C1FlexGrid flexGrid)
        {
            // An item typed by hand leaves SelectedItem null, so the typed text is used as the
            // wavelength instead.
            string wavelengthCombo = string.Empty;
            if (cmbWavelength.SelectedItem != null)
            {
                wavelengthCombo = cmbWavelength.SelectedItem.ToString();
            }
            else
            {
                wavelengthCombo = cmbWavelength.Text;
            }

            SelectOrlMeasurements(
                flexGrid,
                wavelengthCombo,
                System.Convert.ToDouble(txtminvalue.Text),
                cmbOperator1.SelectedItem.ToString(),
                cmbParameters.SelectedItem.ToString(),
                cmboperator2.SelectedItem.ToString(),
                System.Convert.ToDouble(txtmaxValue.Text)
            );
        }

        /// <summary>
        /// Selects the Optical Return Loss measurements.
        /// </summary>
        /// <param name="flexGrid">The flex grid.</param>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="minValue">The minimum ORL value.</param>
        /// <param name="operator1">The minimum comparison operator.</param>
        /// <param name="fasTestParameter">The fas test parameter.</param>
        /// <param name="operator2">The maximum comparison operator.</param>
        /// <param name="maxValue">The maximum ORL value.</param>
        private void SelectOrlMeasurements(C1FlexGrid flexGrid,
            string wavelength, double minValue, string operator1,
            string fasTestParameter, string operator2, double maxValue)
        {
            for (int rowIndex = flexGrid.Rows.Fixed; rowIndex < flexGrid.Rows.Count; rowIndex++)
            {
                bool found = false;
                Row row = flexGrid.Rows[rowIndex];

                // Only rows whose TestType cell is exactly "ORL" are considered; every other row
                // keeps its current mark, because this loop only sets row[0] to true and never
                // clears it.
                if (row["TestType"].ToString() == "ORL")
                {
                    // With "All" the row is marked even when it has no file objects, because found
                    // is already true before the files are looked at.
                    if (wavelength == Resources.ALL)
                    {
                        found = true;
                    }

                    // The cell holds a list of measurement files. A missing value or a value of
                    // another type gives null here, and then only the "All" case can mark the row.
                    List<MeasurementFile> orlFiles = row["FileObjects"] as List<MeasurementFile>;
                    if (orlFiles != null)
                    {
                        foreach (MeasurementFile file in orlFiles)
                        {
                            foreach (OrlResult orlResult in file.orl_results)
                            {
                                // Results on another wavelength are skipped. A wavelength match
                                // marks the row only when its ORL value also meets the min/max
                                // criteria, if an ORL parameter is chosen.
                                if (wavelength != Resources.ALL && orlResult.WAVELENGTH != wavelength)
                                {
                                    continue;
                                }
                                if (fasTestParameter != Resources.ORL)
                                {
                                    found = true;
                                    break;
                                }
                                if (fasTestParameter == Resources.ORL)
                                {
                                    // found is overwritten here, not OR-ed. For that reason the
                                    // loop has to break on the first true result, or a later
                                    // failing result would reset it to false.
                                    found = CheckForCriteria(minValue, operator1,
                                        operator2, maxValue, orlResult.ORL);
                                    if (found == true)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (found == true)
                            {
                                break;
                            }

                        }
                    }

                    if (found == true)
                    {
                        row[0] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the filter setting.
        /// </summary>
        internal protected override void SaveFilterSetting()
        {
            // Values are stored in English through GetEnglishFromMultilingual, so the saved
            // settings still work after the UI language changes.
            if (cmbWavelength.SelectedItem != null)
            {
                Settings.Default.ORLWavelength = GetEnglishFromMultilingual(cmbWavelength.SelectedItem.ToString());
            }
            else
            {
                Settings.Default.ORLWavelength = GetEnglishFromMultilingual(cmbWavelength.Text);
            }

            Settings.Default.ORLMinvalue = txtminvalue.Text;
            Settings.Default.ORLMaxvalue = txtmaxValue.Text;
            Settings.Default.ORLparameters = GetEnglishFromMultilingual(cmbParameters.Text);
            Settings.Default.ORLOperator1 = GetEnglishFromMultilingual(cmbOperator1.SelectedItem.ToString());
            Settings.Default.ORLOperator2 = GetEnglishFromMultilingual(cmboperator2.SelectedItem.ToString());

            Settings.Default.Save();
        }

        /// <summary>
        /// Apply the filter setting.
        /// </summary>
        internal protected override void ApplyFilterSetting()
        {
            // The stored value is English, but Contains is tested against the raw setting, not the
            // translated one. A saved "All" therefore falls through to the Text branch in
            // non-English cultures, where it is still shown translated.
            if (cmbWavelength.Items.Contains(Settings.Default.ORLWavelength))
            {
                cmbWavelength.SelectedItem = GetMultilingualFromEnglish(Settings.Default.ORLWavelength);
            }
            else
            {
                cmbWavelength.Text = GetMultilingualFromEnglish(Settings.Default.ORLWavelength);
            }

            // Tag keeps the last accepted wavelength, presumably for the Validating handler in the
            // base class. cmbWavelength_SelectedIndexChanged keeps it in step later on.
            cmbWavelength.Tag = GetMultilingualFromEnglish(Settings.Default.ORLWavelength);
            cmbOperator1.SelectedItem = GetMultilingualFromEnglish(Settings.Default.ORLOperator1);
            cmboperator2.SelectedItem = GetMultilingualFromEnglish(Settings.Default.ORLOperator2);
            // Tag holds the restored text as well as Text, so the base validation can revert to
            // it.
            txtminvalue.Tag = txtminvalue.Text = Settings.Default.ORLMinvalue;
            txtmaxValue.Tag = txtmaxValue.Text = Settings.Default.ORLMaxvalue;

            // The settings store English and the combo shows translated text, so the NONE check
            // compares against the translated form. These controls are only disabled here and are
            // never re-enabled.
            if (cmbOperator1.SelectedItem.ToString() == GetMultilingualFromEnglish(Resources.NONE))
            {
                txtminvalue.Enabled = false;
            }
            if (cmboperator2.SelectedItem.ToString() == GetMultilingualFromEnglish(Resources.NONE))
            {
                txtmaxValue.Enabled = false;
            }

            // The parameter is restored last. Setting Text on a DropDownList combo selects the
            // matching item and fires cmbParameters_SelectedIndexChanged, which enables or
            // disables the dependent controls from the operators restored above.
            cmbParameters.Text = GetMultilingualFromEnglish(Settings.Default.ORLparameters);
            // The panel is pinned near the top-left of its host each time settings are applied.
            this.Location = new System.Drawing.Point(0, 4);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmboperator2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmboperator2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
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
        /// Handles the Validating event of the txtminvalue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void txtminvalue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateMinvalue(txtminvalue, txtmaxValue, e, EC_MIN_VALUE, EC_MAX_VALUE, string.Empty);
        }

        /// <summary>
        /// Handles the Validating event of the txtmaxValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void txtmaxValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateMaxvalue(txtminvalue, txtmaxValue, e, EC_MIN_VALUE, EC_MAX_VALUE, string.Empty);
        }

        /// <summary>
        /// Handles the Validating event of the cmbWavelength control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void cmbWavelength_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidatingWavelengthValues(cmbWavelength, e);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbWavelength control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmbWavelength_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This keeps Tag equal to the current choice, so ApplyFilterSetting and the selection
            // agree on the same value.
            cmbWavelength.Tag = cmbWavelength.SelectedItem.ToString();
        }

        /// <summary>
        /// Gets the translated value from English.
        /// </summary>
        /// <param name="strValue">The string value.</param>
        /// <returns></returns>
        private string GetMultilingualFromEnglish(string strValue)
        {
            // Unknown values, such as wavelength numbers and operator symbols, are returned
            // unchanged. Only the three keyword strings are translated, and they must be spelled
            // exactly as in GetEnglishFromMultilingual.
            string strOut = strValue;

            switch (strValue)
            {
                case "All":
                    strOut = Resources.ALL;
                    break;

                case "None":
                    strOut = Resources.NONE;
                    break;

                case "ORL":
                    strOut = Resources.ORL;
                    break;
            }

            return strOut;
        }

        /// <summary>
        /// Gets the englsh value from multilanguage.
        /// </summary>
        /// <param name="strValue">The string value.</param>
        /// <returns></returns>
        private string GetEnglishFromMultilingual(string strValue)
        {
            string strOut = strValue;
            // This throws when strValue is null. Every caller passes control text or the ToString
            // of a selected item.
            if (strValue.Equals(Resources.ALL))
            {
                strOut = "All";
            }
            else if (strValue.Equals(Resources.NONE))
            {
                strOut = "None";
            }
            else if (strValue.Equals(Resources.ORL))
            {
                strOut = "ORL";
            }

            return strOut;
        }
    }
}

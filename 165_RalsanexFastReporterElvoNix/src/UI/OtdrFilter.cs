/*
 * Builds an OTDR filter control and uses it to tick matching rows in a grid. The constructor fills
 * the wavelength, direction, parameter and two operator drop-downs, and the event handlers enable
 * or disable the min/max boxes, restrict typed characters and set the unit label.
 * ApplyFilterSetting loads saved choices from application settings, turning stored English words
 * into resource strings, and SaveFilterSetting writes them back the other way. SelectRecords reads
 * the current choices and passes them to SelectOtdrMeasurements, which walks the grid rows.
 * UpdateUI relabels the unit and, for Span Length, converts both bounds and stores them again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ElvoNix.Classes;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    #region Class OtdrFilter
    internal partial class OtdrFilter : BaseFilter

    {
        private double ecmaxhOldValue = 999.9999;
        private bool txtMinMaxActivated = false;

        #region Class Constructor

        /// <summary>
        /// The combos exist only after InitializeComponent, so filling must come after it. Each
        /// Fill method clears the list first, which also drops the two resource items the designer
        /// put into cmbParameters.
        /// </summary>
        internal OtdrFilter()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            FillWavelengthCombo();
            FillDirectionCombo();
            FillParametersCombo();
            FillMinOperatorCombo();
            FillMaxOperatorCombo();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Index 0 is the NONE resource string. The handlers compare the selected text with NONE to
        /// decide whether the min box is usable.
        /// </summary>
        private void FillMinOperatorCombo()
        {
            this.cmbOperator1.Items.Clear();
            cmbOperator1.Items.Add(Properties.Resources.NONE);
            cmbOperator1.Items.Add("≤");
            cmbOperator1.Items.Add("˂");
        }

        /// <summary>
        /// The max side offers the same two bounds plus "=" and "≠". Those two exist only here, so
        /// equality tests can only go through operator2.
        /// </summary>
        private void FillMaxOperatorCombo()
        {
            this.cmboperator2.Items.Clear();
            cmboperator2.Items.Add(Properties.Resources.NONE);
            cmboperator2.Items.Add("≤");
            cmboperator2.Items.Add("˂");
            cmboperator2.Items.Add("=");
            cmboperator2.Items.Add("≠");
        }

        /// <summary>
        /// These entries are compared as text with each result's WAVE_LENGTH in WaveLengthMatched.
        /// A typed "1550.0" would therefore not match a stored "1550". The combo is not a
        /// DropDownList, so the user may type a value that is not in the list.
        /// </summary>
        private void FillWavelengthCombo()
        {
            this.cmbWavelength.Items.Clear();
            cmbWavelength.Items.Add(Properties.Resources.ALL);
            cmbWavelength.Items.Add("850");
            cmbWavelength.Items.Add("1300");
            cmbWavelength.Items.Add("1310");
            cmbWavelength.Items.Add("1490");
            cmbWavelength.Items.Add("1550");
            cmbWavelength.Items.Add("1625");
        }

        /// <summary>
        /// ALL passes every row. "A-&gt;B and B-&gt;A" accepts rows whose direction is either
        /// single direction, and the other entries must equal the row's direction text exactly.
        /// </summary>
        private void FillDirectionCombo()
        {
            this.cmbDirection.Items.Clear();
            cmbDirection.Items.Add(Properties.Resources.ALL);
            cmbDirection.Items.Add("A->B");
            cmbDirection.Items.Add("B->A");
            cmbDirection.Items.Add("Bidir");
            cmbDirection.Items.Add("A->B and B->A");
        }

        /// <summary>
        /// The order here is only for display. SelectOtdrMeasurements picks its branch by comparing
        /// the text with these same resource strings, so a new entry needs a matching branch there.
        /// </summary>
        private void FillParametersCombo()
        {
            this.cmbParameters.Items.Clear();
            cmbParameters.Items.Add(Properties.Resources.NONE);
            cmbParameters.Items.Add(Properties.Resources.SpanLoss);
            cmbParameters.Items.Add(Properties.Resources.SpanLength);
            cmbParameters.Items.Add(Properties.Resources.SpanORL);
            cmbParameters.Items.Add(Properties.Resources.EventSpliceLoss);
            cmbParameters.Items.Add(Properties.Resources.EventConnectorLoss);
            cmbParameters.Items.Add(Properties.Resources.EventReflectance);
            cmbParameters.Items.Add(Properties.Resources.EventSectionAttenuation);
        }

        #endregion

        #region Events
        private void cmbParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem must be set, or ToString throws. Any real parameter makes the operators
            // and boxes available again.
            if (!cmbParameters.SelectedItem.ToString().Equals(Properties.Resources.NONE))
            {
                this.txtminvalue.Enabled = true;
                this.cmbOperator1.Enabled = true;
                this.cmbParameters.Enabled = true;
                this.cmboperator2.Enabled = true;
                this.txtmaxValue.Enabled = true;

                // A box opens only when both its parameter and its operator are set. If the
                // operator is still NONE, the box stays disabled even though the parameter was
                // just chosen.
                if (cmbOperator1.SelectedItem.ToString().Equals(Properties.Resources.NONE))
                {
                    this.txtminvalue.Enabled = false;
                }
                if (this.cmboperator2.SelectedItem.ToString().Equals(Properties.Resources.NONE))
                {
                    this.txtmaxValue.Enabled = false;
                }
            }
            else
            {
                // With NONE, every value control is switched off except cmbParameters, so the user
                // can still pick a parameter again.
                this.txtminvalue.Enabled = false;
                this.cmbOperator1.Enabled = false;
                this.cmbParameters.Enabled = true;
                this.cmboperator2.Enabled = false;
                this.txtmaxValue.Enabled = false;
            }

            // Only Span Length is a distance, so its label shows the application's distance unit
            // in parentheses. Every other choice, NONE included, shows "(dB)".
            if (cmbParameters.SelectedItem.ToString() == Properties.Resources.SpanLength)
            {
                lblUnit.Text = "(" + Convert.ToString(ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit) + ")";
            }
            else
            {
                lblUnit.Text = "(dB)";
            }

            SetToolTipOnparameters(cmbParameters, toolTip1);
        }

        private void txtvalue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Both characters come from the current culture. Convert.ToChar(string) throws unless
            // the string is exactly one character long.
            char sepDecimal = Convert.ToChar(System.Windows.Forms.Application.CurrentCulture.NumberFormat.
                NumberDecimalSeparator);
            char NegativeSign = Convert.ToChar(System.Windows.Forms.Application.CurrentCulture.NumberFormat.
                NegativeSign);

            // Control keys such as Backspace pass, and so do digits, the decimal separator and the
            // negative sign. In a culture whose separator is ",", typing "." is swallowed by
            // setting Handled.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
                && ((e.KeyChar != sepDecimal) && (e.KeyChar != NegativeSign)))
            {
                e.Handled = true;
            }

            // A second separator is rejected. For example, with "12.5" already in the box, another
            // "." is blocked.
            if (e.KeyChar == sepDecimal && (((TextBox)sender).Text.IndexOf(sepDecimal) > -1))
            {
                e.Handled = true;
            }
        }

        private void cmbWavelength_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Wavelengths are typed as whole digits only, so no separator or sign gets through.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtValue_Click(object sender, EventArgs e)
        {
            // Both boxes share this handler and the next one, and each call passes both boxes
            // whichever one raised the event.
            SelectAll(this.txtminvalue, this.txtmaxValue);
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

        #endregion

        #region Clear/Refresh Controls

        /// <summary>
        /// This function refreshes UI based on units of distance change.
        /// </summary>
        protected internal override void UpdateUI()
        {
            // Despite their names, oldMinMaxValue carries the min box text and newMinMaxValue
            // carries the max box text.
            string newMinMaxValue = string.Empty;
            string oldMinMaxValue = string.Empty;
            Ralsanex.Kernos.Unit distanceUnits = ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().
                DistanceUnit;
            // Both results start as NaN. The converter fills them through ref, and whatever it
            // leaves there is written back as text.
            double numconvertedMinvalue = double.NaN;
            double numconvertedMaxvalue = double.NaN;

            // The previous label is kept before it is overwritten, so the converter receives the
            // unit the current values were entered in.
            string oldlblUnit = lblUnit.Text;
            // The label is set to the distance unit here whichever parameter is selected.
            lblUnit.Text = "(" + Convert.ToString(distanceUnits) + ")";

            // Only Span Length values depend on the distance unit, so the conversion is skipped
            // for every other parameter.
            if (cmbParameters.SelectedItem.ToString() == Properties.Resources.SpanLength)
            {
                oldMinMaxValue = this.txtminvalue.Text;
                newMinMaxValue = this.txtmaxValue.Text;

                ConvertValueAccAppUnit(oldMinMaxValue, newMinMaxValue, distanceUnits, ref numconvertedMinvalue,
                    ref numconvertedMaxvalue, oldlblUnit);

                // Each chained assignment stores the converted value in settings and in the box.
                // Text and Tag end up holding the same string, formatted with the current culture.
                this.txtminvalue.Text = Properties.Settings.Default.OTDRMinvalue = numconvertedMinvalue.ToString();
                this.txtminvalue.Tag = Properties.Settings.Default.OTDRMinvalue = numconvertedMinvalue.ToString();

                this.txtmaxValue.Text = Properties.Settings.Default.OTDRMaxvalue = numconvertedMaxvalue.ToString();
                this.txtmaxValue.Tag = Properties.Settings.Default.OTDRMaxvalue = numconvertedMaxvalue.ToString();

            }
        }
        #endregion

        #region Select Records based on filter
        /// <summary>
        /// calling main select record function for select measurements
        /// </summary>
        /// <param name="flexGrid">flex grid object </param>
        protected internal override void SelectRecords(C1.Win.C1FlexGrid.C1FlexGrid flexGrid)
        {
            string wavelength = string.Empty;
            // The wavelength combo is editable, so a typed value with no matching item is read
            // from Text.
            if (cmbWavelength.SelectedItem != null)
            {
                wavelength = cmbWavelength.SelectedItem.ToString();
            }
            else
            {
                wavelength = cmbWavelength.Text;
            }
            SelectOtdrMeasurements(flexGrid, wavelength,
                                         cmbDirection.SelectedItem.ToString(),
                                         Convert.ToDouble(this.txtminvalue.Text), this.cmbOperator1.SelectedItem.ToString(),
                                         this.cmbParameters.SelectedItem.ToString(), this.cmboperator2.SelectedItem.ToString(),
                                         Convert.ToDouble(this.txtmaxValue.Text));
        }
        #endregion

        #region Save Filter setting

        protected internal override void SaveFilterSetting()
        {
            // A typed wavelength that is not in the list is saved from Text, just as SelectRecords
            // reads it.
            if (cmbWavelength.SelectedItem != null)
            {
                Properties.Settings.Default.OTDRWavelength = GetEnglishFromMultilingual(cmbWavelength.SelectedItem.ToString());
            }
            else
            {
                Properties.Settings.Default.OTDRWavelength = GetEnglishFromMultilingual(cmbWavelength.Text);
            }
            // Only ALL, NONE and the three span names are translated to English. Every other
            // value, such as "A->B" or "≤", is saved as displayed.
            Properties.Settings.Default.OTDRDirection = GetEnglishFromMultilingual(cmbDirection.SelectedItem.ToString());
            Properties.Settings.Default.OTDRMinvalue = txtminvalue.Text;
            Properties.Settings.Default.OTDRMaxvalue = txtmaxValue.Text;
            // The parameter is read from Text, not SelectedItem. The event parameter names are not
            // translated and are stored in the current display language.
            Properties.Settings.Default.OTDRparameters = GetEnglishFromMultilingual(cmbParameters.Text);
            Properties.Settings.Default.OTDROperator1 = GetEnglishFromMultilingual(cmbOperator1.SelectedItem.ToString());
            Properties.Settings.Default.OTDROperator2 = GetEnglishFromMultilingual(cmboperator2.SelectedItem.ToString());

            // Save persists the settings, so ApplyFilterSetting can restore them in a later
            // session.
            Properties.Settings.Default.Save();
        }

        #endregion

        #region Apply filter setting
        /// <summary>
        /// This function is responsible for all filter UI
        /// </summary>
        protected internal override void ApplyFilterSetting()
        {
            // The stored value is English, so Contains finds list entries such as "1550" directly.
            // Other values go to Text after translation.
            if (this.cmbWavelength.Items.Contains(Properties.Settings.Default.OTDRWavelength))
            {
                this.cmbWavelength.SelectedItem = GetMultilingualFromEnglish
                    (Properties.Settings.Default.OTDRWavelength);
            }
            else
            {
                this.cmbWavelength.Text = GetMultilingualFromEnglish(Properties.Settings.Default.OTDRWavelength);
            }
            // Tag keeps the translated wavelength, and cmbWavelength_SelectedIndexChanged
            // overwrites it on every later selection.
            this.cmbWavelength.Tag = GetMultilingualFromEnglish(Properties.Settings.Default.OTDRWavelength);
            this.cmbDirection.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.Default.OTDRDirection);
            this.cmbOperator1.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.Default.OTDROperator1);
            this.cmboperator2.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.Default.OTDROperator2);
            // Text and Tag both start from the saved bound string. That string is the one
            // SaveFilterSetting or UpdateUI wrote.
            this.txtminvalue.Tag = this.txtminvalue.Text = Properties.Settings.Default.OTDRMinvalue;
            this.txtmaxValue.Tag = this.txtmaxValue.Text = Properties.Settings.Default.OTDRMaxvalue;

            if (cmbOperator1.SelectedItem == Properties.Resources.NONE)
            {
                this.txtminvalue.Enabled = false;
            }
            if (cmboperator2.SelectedItem == Properties.Resources.NONE)
            {
                this.txtmaxValue.Enabled = false;
            }

            // The parameter is restored after both operators. If this selects an item,
            // cmbParameters_SelectedIndexChanged runs and reads both operator selections, which
            // would throw if they were still empty.
            this.cmbParameters.Text = GetMultilingualFromEnglish(Properties.Settings.Default.OTDRparameters);

            // The control is pinned near the top-left of its parent each time settings are
            // applied.
            this.Location = new System.Drawing.Point(0, 4);
        }

        #endregion

        private void cmbOperator1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing NONE disables the min box, and any other operator enables it. The text in
            // the box is kept either way.
            if (cmbOperator1.SelectedItem.ToString() == Properties.Resources.NONE)
            {
                this.txtminvalue.Enabled = false;
                return;
            }

            this.txtminvalue.Enabled = true;
        }

        private void cmboperator2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is the max-side twin of the handler above and acts only on txtmaxValue.
            if (cmboperator2.SelectedItem.ToString() == Properties.Resources.NONE)
            {
                this.txtmaxValue.Enabled = false;
                return;
            }

            this.txtmaxValue.Enabled = true;
        }

        #region method to select records by filter for otdr

        /// <summary>
        /// This function is responsible to select records by applying filter 
        /// for OTDR test measurements
        /// </summary>
        /// <param name="flexGrid">flex grid object</param>
        /// <param name="wavelength">850, 1300, 1310, 1490, 1550, 1625 or All</param>
        /// <param name="direction">A->B, B->A, Bidir or A->B and B->A</param>
        /// <param name="otdrParameter">Span Loss, Span Length, Span ORL, Event Splice Loss,
        ///                             Event Connector Loss, Event Reflectance, Event Section Attenuation</param>
        /// <param name="operator1">None, ≤ or ˂</param>
        /// <param name="operator2">None, ≤, ˂, = or ≠</param>
        /// <param name="minValue">numeric value</param>
        /// <param name="maxValue">numeric value</param>
        private void SelectOtdrMeasurements(C1.Win.C1FlexGrid.C1FlexGrid flexGrid, string wavelength, string direction,
                                            double minValue, string operator1, string otdrParameter,
                                            string operator2, double maxValue)
        {
            // Fetching data from flex grid and comparing on the basis of parameters passed ine parameters given above . 
            for (int i = flexGrid.Rows.Fixed; i < flexGrid.Rows.Count; i++)
            {
                
                // A row is ticked only when this flag and isValid are both true after all checks.
                bool lbParameterMatched = false;
                // The loop starts at Rows.Fixed, so header rows are never tested or marked.
                C1.Win.C1FlexGrid.Row curRow = flexGrid.Rows[i];
                // The "as" cast gives null if the cell holds no measurement list. A null list
                // fails the wavelength check and every parameter check.
                List<MeasurementFile> files = curRow["FileObjects"] as List<MeasurementFile>;

                // Only "OTDR" and "OTDR Bidir" rows are examined, and all other rows are left
                // unchanged.
                if (curRow["TestType"].ToString() == "OTDR" ||
                    curRow["TestType"].ToString() == "OTDR Bidir")
                {
                    //Apply direction filter
                    bool isValid = false;
                    // The direction test passes for ALL, for an exact match with the row's
                    // direction text, or, for "A->B and B->A", when the row holds either single
                    // direction.
                    if (direction == Properties.Resources.ALL)
                    {
                        isValid = true;
                    }
                    //direction will be A->B / B->A / A->B and B->A
                    else if ((string)curRow["direction"] == direction)
                    {
                        isValid = true;
                    }
                    else if ((string)curRow["direction"] == direction)
                    {
                        isValid = true;
                    }
                    else if (direction == "A->B and B->A")
                    {
                        if (curRow["direction"].ToString() == "A->B" ||
                            curRow["direction"].ToString() == "B->A")
                        {
                            isValid = true;
                        }
                    }
                    else if (direction == "A->B and B->A")
                    {
                        if (curRow["direction"].ToString() == "A->B" ||
                            curRow["direction"].ToString() == "B->A")
                        {
                            isValid = true;
                        }
                    }

                    //Apply wavelength filter
                    if (isValid && WaveLengthMatched(wavelength, files))
                    {
                        isValid = true;
                    }
                    else
                    {
                        isValid = false;
                    }

                    //If all OTDR parameters are selected
                    if (otdrParameter == Properties.Resources.NONE)
                    {
                        // With no parameter chosen, the value bounds are ignored and only
                        // direction and wavelength decide.
                        lbParameterMatched = true;
                    }
                    else if (files != null)
                    {
                        //Apply Parameters filter
                        if (otdrParameter == Properties.Resources.SpanLoss)
                        {
                            // A row matches if any result in any of its files meets the criteria.
                            // The break in the inner loop and the one in the outer loop stop at
                            // the first hit.
                            foreach (var measurement in files)
                            {
                                if (measurement.otdr_results != null)
                                {
                                    foreach (var result in measurement.otdr_results)
                                    {
                                        lbParameterMatched =
                                                CheckForCriteria(minValue, operator1, operator2, maxValue,
                                                                 result.SPAN_LOSS);

                                        if (lbParameterMatched)
                                        {
                                            break;
                                        }
                                    }
                                }
                                if (lbParameterMatched)
                                {
                                    break;
                                }
                            }
                        }
                        else if (otdrParameter == Properties.Resources.SpanORL)
                        {
                            foreach (var measurement in files)
                            {
                                if (measurement.otdr_results != null)
                                {
                                    foreach (var result in measurement.otdr_results)
                                    {
                                        lbParameterMatched =
                                                CheckForCriteria(minValue, operator1, operator2, maxValue,
                                                                 result.SPAN_ORL);

                                        if (lbParameterMatched)
                                        {
                                            break;
                                        }
                                    }
                                }
                                if (lbParameterMatched)
                                {
                                    break;
                                }
                            }
                        }
                        else if (otdrParameter == Properties.Resources.SpanLength)
                        {

                            double convertedMinvalue;
                            double convertedMaxvalue;

                            // The bounds were entered in the application's distance unit. They are
                            // converted first, so they can be compared with the stored SPAN_LENGTH
                            // values.
                            MeasurementSelection.GetConvertedValueFromAppUnit(minValue, maxValue, out convertedMinvalue, out convertedMaxvalue, otdrParameter);

                            foreach (var measurement in files)
                            {
                                if (measurement.otdr_results != null)
                                {
                                    foreach (var result in measurement.otdr_results)
                                    {
                                        lbParameterMatched =
                                                CheckForCriteria(convertedMinvalue, operator1, operator2, convertedMaxvalue
                                                                 , result.SPAN_LENGTH);

                                        if (lbParameterMatched)
                                        {
                                            break;
                                        }
                                    }
                                }
                                if (lbParameterMatched)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Event parameters examine each file's events instead of its results.
                            // Each parameter applies only to certain event type names and only
                            // when its value is not null.
                            foreach (var measurement in files)
                            {
                                List<OtdrEvent> events = measurement.otdr_events;
                                if (events != null)
                                {
                                    foreach (var eventData in events)
                                    {
                                        // Splice loss is tested only on non-reflective, positive
                                        // and merged event types. Connector loss, below, is tested
                                        // only on the reflective types.
                                        if (otdrParameter == Properties.Resources.EventSpliceLoss && eventData.LOSS != null)
                                        {
                                            // The event checks are skipped once the row has failed
                                            // direction or wavelength. That changes nothing about
                                            // the outcome, because marking needs isValid anyway.
                                            if (isValid)
                                            {
                                                if (eventData.EVENT_TYPE == "Non-Reflective" ||
                                                    eventData.EVENT_TYPE == "Merged Non-Reflective" ||
                                                    eventData.EVENT_TYPE == "Positive" ||
                                                    eventData.EVENT_TYPE == "Merged Events")
                                                {
                                                    lbParameterMatched =
                                                        CheckForCriteria(minValue, operator1, operator2, maxValue,
                                                                         eventData.LOSS);
                                                    if (lbParameterMatched)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }

                                        }

                                        if (otdrParameter == Properties.Resources.EventConnectorLoss && eventData.LOSS != null)
                                        {
                                            if (isValid)
                                            {
                                                if (eventData.EVENT_TYPE == "Reflective" ||
                                                    eventData.EVENT_TYPE == "Merged Reflective Event" ||
                                                    eventData.EVENT_TYPE == "Reflective (Possible Echo)")
                                                {
                                                    lbParameterMatched =
                                                        CheckForCriteria(minValue, operator1, operator2, maxValue,
                                                                         eventData.LOSS);
                                                    if (lbParameterMatched)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }

                                        }

                                        // Reflectance also includes the "Launch Level" event,
                                        // along with the reflective types.
                                        if (otdrParameter == Properties.Resources.EventReflectance && eventData.REFLECTION != null)
                                        {
                                            if (isValid)
                                            {
                                                if (eventData.EVENT_TYPE == "Launch Level" ||
                                                   eventData.EVENT_TYPE == "Reflective" ||
                                                   eventData.EVENT_TYPE == "Reflective (Possible Echo)" ||
                                                   eventData.EVENT_TYPE == "Merged Reflective Event")
                                                {
                                                    lbParameterMatched =
                                                        CheckForCriteria(minValue, operator1, operator2, maxValue,
                                                                         eventData.REFLECTION);
                                                    if (lbParameterMatched)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }

                                        }
                                        // Section attenuation has no event-type filter and no
                                        // isValid check, so every event with an ATTENUATION value
                                        // is tested.
                                        if (otdrParameter == Properties.Resources.EventSectionAttenuation && eventData.ATTENUATION != null)
                                        {
                                            lbParameterMatched =
                                                CheckForCriteria(minValue, operator1, operator2, maxValue,
                                                                 eventData.ATTENUATION);
                                            if (lbParameterMatched)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (lbParameterMatched)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // This only ever sets column 0 to true. Rows that fail keep whatever value
                    // column 0 already held.
                    if (isValid && lbParameterMatched)
                    {
                        curRow[0] = true;
                    }
                }
            }
        }

        #region Validation helping function
        /// <summary>
        /// This function is checking that wavelength is matched for selection
        /// </summary>
        /// <param name="wavelength">850 / 1300 / 1310 / 1490 / 1550 / 1625 or All</param>
        /// <param name="list"> list for comparision</param>
        private static bool WaveLengthMatched(string wavelength, List<MeasurementFile> list)
        {
            // A null list gives false even for ALL, so rows without file objects never pass.
            bool ishit = false;
            if (list != null)
            {
                if (wavelength == Properties.Resources.ALL)
                {
                    ishit = true;
                }
                else
                {
                    // Each file's results are searched until one has the same WAVE_LENGTH text.
                    // For example, "1310" hits a result whose WAVE_LENGTH is "1310".
                    foreach (MeasurementFile measurement in list)
                    {
                        if (measurement.otdr_results != null)
                        {
                            foreach (OtdrResults result in measurement.otdr_results)
                            {
                                //comparing with other passed wave length value
                                if (result.WAVE_LENGTH == wavelength)
                                {
                                    ishit = true;
                                    break;
                                }
                            }
                        }

                        if (ishit)
                        {
                            break;
                        }
                    }
                }
            }
            return ishit;
        }
        #endregion

        #endregion

        private void txtminvalue_Validating(object sender, CancelEventArgs e)
        {
            // Both validators pass the two boxes, the EC_MIN_VALUE and EC_MAX_VALUE limits, and
            // the current parameter text. SelectedItem must be set when focus leaves a box.
            ValidateMinvalue(txtminvalue, txtmaxValue, e, EC_MIN_VALUE, EC_MAX_VALUE, cmbParameters.SelectedItem.ToString());
        }

        private void txtmaxValue_Validating(object sender, CancelEventArgs e)
        {
            ValidateMaxvalue(txtminvalue, txtmaxValue, e, EC_MIN_VALUE, EC_MAX_VALUE, cmbParameters.SelectedItem.ToString());
        }

        private void cmbWavelength_Validating(object sender, CancelEventArgs e)
        {
            ValidatingWavelengthValues(cmbWavelength, e);
        }

        private void cmbWavelength_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tag follows list selections. Typed text does not raise this event, so Tag keeps its
            // previous value in that case.
            cmbWavelength.Tag = cmbWavelength.SelectedItem.ToString();
        }

        private string GetMultilingualFromEnglish(string strValue)
        {
            // Only the five words handled here are translated. Anything else is returned
            // unchanged, such as "1550", "A->B", "≤" or an event parameter name.
            string strMultiLingualValue = strValue;
            switch (strValue)
            {
                case ("All"):
                    {
                        strMultiLingualValue = Properties.Resources.ALL;
                        break;
                    }
                case ("None"):
                    {
                        strMultiLingualValue = Properties.Resources.NONE;
                        break;
                    }
                // The span names map to the Span resource strings.
                case ("Span Loss"):
                    {
                        strMultiLingualValue = Properties.Resources.SpanLoss;
                        break;
                    }
                case ("Span Length"):
                    {
                        strMultiLingualValue = Properties.Resources.SpanLength;
                        break;
                    }
                case ("Span ORL"):
                    {
                        strMultiLingualValue = Properties.Resources.SpanORL;
                        break;
                    }
            }
            return strMultiLingualValue;
        }

        private string GetEnglishFromMultilingual(string strValue)
        {
            // This is the reverse of GetMultilingualFromEnglish for the same five words. For
            // example, the displayed ALL text becomes "All", and "≠" is returned as is.
            string englishvalue = strValue;
            if (strValue.Equals(Properties.Resources.ALL))
            {
                englishvalue = "All";
            }
            else if (strValue.Equals(Properties.Resources.NONE))
            {
                englishvalue = "None";
            }
            else if (strValue.Equals(Properties.Resources.SpanLoss))
            {
                englishvalue = "Span Loss";
            }
            else if (strValue.Equals(Properties.Resources.SpanLength))
            {
                englishvalue = "Span Length";
            }
            else if (strValue.Equals(Properties.Resources.SpanORL))
            {
                englishvalue = "Span ORL";
            }
            return englishvalue;
        }
    }
    #endregion
}

/*
 * A WinForms filter control for a C1FlexGrid of test records. The user picks a CD parameter, an
 * optional lower-bound operator and value, and an optional upper-bound operator and value.
 * SelectRecords parses both boxes and walks the grid rows, setting column 0 to true on each CD row
 * where some stored result for the chosen parameter passes the inherited CheckForCriteria. The
 * selection-changed handlers keep the text boxes enabled only when their operator is chosen, and
 * they reposition the upper-bound controls around a unit label. SaveFilterSetting writes the
 * choices to application settings as English keys, and ApplyFilterSetting maps them back to the
 * current language's resource strings. Key filtering, range validation and tooltips are delegated
 * to BaseFilter helpers.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    /// <summary>
    /// Filter Class
    /// </summary>
    public class CdFilter : BaseFilter
    {
       
        /// <summary>
        /// max db value
        /// </summary>
        protected double CdMaxValue = 999999.9999;

        public CdFilter()
        {
            // InitializeComponent must run first because it creates the combos that the fill
            // methods populate. It also adds two designer items to cmbParameters, which
            // FillParametersCombo then clears.
            InitializeComponent();
            FillParametersCombo();
            FillMinOperatorCombo();
            FillMaxOperatorCombo();
        }

        /// <summary>
        /// Fill combobox for min operator
        /// </summary>
        private void FillMinOperatorCombo()
        {
            // Index 0 is NONE, meaning no lower bound, and choosing it disables txtminvalue. The
            // lower side offers only the two ordering symbols, while the upper side also offers
            // equality and inequality. These exact strings are what SelectRecords passes on as
            // operator1 and operator2, so changing any text here changes what CheckForCriteria
            // receives.
            cmbOperator1.Items.Clear();
            cmbOperator1.Items.Add(Properties.Resources.NONE);
            cmbOperator1.Items.Add("≤");
            cmbOperator1.Items.Add("˂");
        }

        /// <summary>
        /// Fill combobox for max operator
        /// </summary>
        private void FillMaxOperatorCombo()
        {
            cmboperator2.Items.Clear();
            cmboperator2.Items.Add(Properties.Resources.NONE);
            cmboperator2.Items.Add("≤");
            cmboperator2.Items.Add("˂");
            cmboperator2.Items.Add("=");
            cmboperator2.Items.Add("≠");
        }

        /// <summary>
        /// Fill combobox for Cd parameters
        /// </summary>
        private void FillParametersCombo()
        {
            // Each entry here is matched by string in SelectCdMeasurements, in
            // cmbParameters_SelectedIndexChanged and in both language-mapping methods. Adding a
            // parameter therefore needs a branch in all four places.
            cmbParameters.Items.Clear();
            cmbParameters.Items.Add(Properties.Resources.NONE);
            cmbParameters.Items.Add(Properties.Resources.DISPERSION_1550);
            cmbParameters.Items.Add(Properties.Resources.SLOPE_1550);
            cmbParameters.Items.Add(Properties.Resources.COEFFICIENT_1550);
            cmbParameters.Items.Add(Properties.Resources.MAXIMUM_DISPERSION);
            cmbParameters.Items.Add(Properties.Resources.LAMBDA_ZERO);
            cmbParameters.Items.Add(Properties.Resources.LAMBDA_ZERO_SLOPE);
        }

        /// <summary>
        /// If combo event, selected index changed then set visibility for operator and value text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When a real parameter is chosen, all controls are enabled first. Each value box is
            // then disabled again if its own operator is NONE, so a box is editable only when both
            // a parameter and its operator are set.
            if (cmbParameters.SelectedItem.ToString() != Properties.Resources.NONE)
            {
                txtminvalue.Enabled = true;
                cmbOperator1.Enabled = true;
                // The parameter combo stays enabled in both branches, so the user can always
                // change the parameter or go back to NONE.
                cmbParameters.Enabled = true;
                cmboperator2.Enabled = true;
                txtmaxValue.Enabled = true;
                if (cmbOperator1.SelectedItem.ToString() == Properties.Resources.NONE)
                {
                    txtminvalue.Enabled = false;
                }
                if (cmboperator2.SelectedItem.ToString() == Properties.Resources.NONE)
                {
                    txtmaxValue.Enabled = false;
                }
            }
            else
            {
                // With no parameter, everything except the parameter combo is disabled and the
                // unit label is emptied. The upper-bound operator and value box are pulled left so
                // they sit 5 px after the parameter combo, where the empty label would have been.
                txtminvalue.Enabled = false;
                cmbOperator1.Enabled = false;
                cmbParameters.Enabled = true;
                cmboperator2.Enabled = false;
                txtmaxValue.Enabled = false;
                lblUnit.Text = string.Empty;
                //Set filter controls location to not none search
                cmboperator2.Location = new System.Drawing.Point(cmbParameters.Right + 5, 1);
                txtmaxValue.Location = new System.Drawing.Point(cmboperator2.Right + 5, 1);
            }

            // Each parameter branch sets the unit text, places the label 1 px right of the
            // parameter combo at y=5, then chains the upper-bound operator and its box 5 px apart
            // at y=1. The label is positioned before the others are placed from its Right edge.
            // For example, with cmbParameters.Right at 200 and a 60 px label, the label spans
            // 201–261, cmboperator2 starts at 266, and txtmaxValue starts 5 px after
            // cmboperator2's right edge.
            if (cmbParameters.SelectedItem.ToString() == Properties.Resources.DISPERSION_1550)
            {
                lblUnit.Text = "nm (ps/nm)";
                lblUnit.Location = new System.Drawing.Point(cmbParameters.Right + 1, 5);
                //Set filter controls location to not none search
                cmboperator2.Location = new System.Drawing.Point(lblUnit.Right + 5, 1);
                txtmaxValue.Location = new System.Drawing.Point(cmboperator2.Right + 5, 1);
            }
            else if (cmbParameters.SelectedItem.ToString() == Properties.Resources.SLOPE_1550)
            {
                lblUnit.Text = "nm (ps/(nm^2))";
                lblUnit.Location = new System.Drawing.Point(cmbParameters.Right + 1, 5);
                //Set filter controls location to not none search
                cmboperator2.Location = new System.Drawing.Point(lblUnit.Right + 5, 1);
                txtmaxValue.Location = new System.Drawing.Point(cmboperator2.Right + 5, 1);
            }
            else if (cmbParameters.SelectedItem.ToString() == Properties.Resources.COEFFICIENT_1550)
            {
                lblUnit.Text = "nm (ps/(nm*km))";
                lblUnit.Location = new System.Drawing.Point(cmbParameters.Right + 1, 5);
                //Set filter controls location to not none search
                cmboperator2.Location = new System.Drawing.Point(lblUnit.Right + 5, 1);
                txtmaxValue.Location = new System.Drawing.Point(cmboperator2.Right + 5, 1);
            }
            else if (cmbParameters.SelectedItem.ToString() == Properties.Resources.MAXIMUM_DISPERSION)
            {
                lblUnit.Text = "(ps/nm)";
                lblUnit.Location = new System.Drawing.Point(cmbParameters.Right + 1, 5);
                //Set filter controls location to not none search
                cmboperator2.Location = new System.Drawing.Point(lblUnit.Right + 5, 1);
                txtmaxValue.Location = new System.Drawing.Point(cmboperator2.Right + 5, 1);
            }
            else if (cmbParameters.SelectedItem.ToString() == Properties.Resources.LAMBDA_ZERO)
            {
                lblUnit.Text = "(nm)";
                lblUnit.Location = new System.Drawing.Point(cmbParameters.Right + 1, 5);
                //Set filter controls location to not none search
                cmboperator2.Location = new System.Drawing.Point(lblUnit.Right + 5, 1);
                txtmaxValue.Location = new System.Drawing.Point(cmboperator2.Right + 5, 1);
            }
            else if (cmbParameters.SelectedItem.ToString() == Properties.Resources.LAMBDA_ZERO_SLOPE)
            {
                lblUnit.Text = "(ps/(nm^2))";
                lblUnit.Location = new System.Drawing.Point(cmbParameters.Right + 1, 5);
                //Set filter controls location to not none search
                cmboperator2.Location = new System.Drawing.Point(lblUnit.Right + 5, 1);
                txtmaxValue.Location = new System.Drawing.Point(cmboperator2.Right + 5, 1);
            }
        }

        /// <summary>
        /// Event called when key is pressed for Indefinite value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtvalue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Both value boxes are wired to this handler in InitializeComponent, so the same key
            // rules from ValidateKeyPress apply to the lower and upper values.
            ValidateKeyPress(sender, e);
        }

        /// <summary>
        /// Select textbox content on click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValue_Click(object sender, EventArgs e)
        {
            // Both boxes share this handler and it ignores sender, passing both boxes to the base
            // helper instead.
            SelectAll(txtminvalue, txtmaxValue);
        }

        /// <summary>
        /// Event called when entering the Indefinite input box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValue_Enter(object sender, EventArgs e)
        {
            SelectAllOnEnter(txtminvalue, txtmaxValue, toolTip1);
        }

        /// <summary>
        /// Handle mouse hover for min value control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtminvalue_MouseHover(object sender, EventArgs e)
        {
            SetToolTipOnMinMOuseHover(txtminvalue, toolTip1);
        }

        /// <summary>
        /// Handle mouse hover for max value control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtmaxValue_MouseHover(object sender, EventArgs e)
        {
            SetToolTipOnMaxMOuseHover(txtmaxValue, toolTip1);
        }

        /// <summary>
        /// Event called when leaving the min value input box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtminvalue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The lower value is checked against the range EC_MIN_VALUE to CdMaxValue. The
            // CancelEventArgs is passed through so the base helper can keep focus in the box when
            // the value is rejected.
            ValidateMinvalue(txtminvalue, txtmaxValue, e, EC_MIN_VALUE, CdMaxValue, string.Empty);
        }

        /// <summary>
        /// Event called when leaving the max value input box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtmaxValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The upper value uses the same EC_MIN_VALUE to CdMaxValue limits as the lower one,
            // and it also receives both boxes so the helper can compare them.
            ValidateMaxvalue(txtminvalue, txtmaxValue, e, EC_MIN_VALUE, CdMaxValue, string.Empty);
        }

        /// <summary>
        /// Event called when selected index of operator 1 combo change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbOperator1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This repeats, for the lower side alone, the rule applied in
            // cmbParameters_SelectedIndexChanged: a value box is editable only while its operator
            // is not NONE.
            if (cmbOperator1.SelectedItem.ToString() == Properties.Resources.NONE)
            {
                txtminvalue.Enabled = false;
            }
            else
            {
                txtminvalue.Enabled = true;
            }
        }
        /// <summary>
        /// Event called when selected index of operator 2 combo change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmboperator2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This mirrors cmbOperator1_SelectedIndexChanged for the upper-bound operator and
            // txtmaxValue.
            if (cmboperator2.SelectedItem.ToString() == Properties.Resources.NONE)
            {
                txtmaxValue.Enabled = false;
            }
            else
            {
                txtmaxValue.Enabled = true;
            }
        }

        /// <summary>
        /// Refreh user interface for all components
        /// </summary>
        protected internal override void UpdateUI()
        {
            //No more resources.
        }

        /// <summary>
        /// Method for filtering.
        /// The records being checked if they match or not with filter criteria.
        /// </summary>
        /// <param name="flexGrid"></param>
        /// <param name="minValue"></param>
        /// <param name="operator1"></param>
        /// <param name="cdParameter"></param>
        /// <param name="operator2"></param>
        /// <param name="maxValue"></param>
        private void SelectCdMeasurements(C1FlexGrid flexGrid, double minValue, string operator1, string cdParameter,
                                            string operator2, double maxValue)
        {
            // Data rows start at Rows.Fixed, so header rows are never tested or ticked.
            for (int rowNumber = flexGrid.Rows.Fixed; rowNumber < flexGrid.Rows.Count; rowNumber++) //rowNumber: 0 in case of no fixed columns i.e. header row, 1 in case of one fixed column i.e. header row.
            {
                Row row = flexGrid.Rows[rowNumber];
                // The match flag is reset for every row, so one row's match never carries over to
                // the next.
                bool isRecordByFilterFound = false;
                // Only rows whose TestType cell reads exactly "CD" are considered; all other rows
                // are left untouched.
                if (row["TestType"].ToString() == "CD")
                {
                    // With no parameter chosen, every CD row matches without its results or bounds
                    // being examined.
                    if (cdParameter == Properties.Resources.NONE)
                    {
                        isRecordByFilterFound = true;
                    }else
                    {
                        // The pattern match fails when FileObjects is null or holds any other
                        // type, and such a row is then not matched.
                        if (row["FileObjects"] is System.Collections.Generic.List<MeasurementFile> fileObjectInstanceList)
                        {
                            foreach (MeasurementFile fileObjectInstance in fileObjectInstanceList)
                            {
                                // This stops scanning further files of the row once an earlier
                                // file has produced a match.
                                if (isRecordByFilterFound)
                                {
                                    break;
                                }
                                System.Collections.Generic.List<CdResult> cdResultObjectList = fileObjectInstance.cd_results;

                                // A file with no result list is skipped and does not change the
                                // flag.
                                if (cdResultObjectList != null)
                                {
                                    // A record matches as soon as any one result of any file
                                    // passes; the break below leaves the result loop, and once
                                    // the flag is set no later file is examined.
                                    foreach (CdResult cdResultInstance in cdResultObjectList)
                                    {
                                        // Each branch reads one nullable field of the result. A
                                        // null value is skipped without calling CheckForCriteria,
                                        // so it neither matches nor clears a match.
                                        if (cdParameter == Properties.Resources.DISPERSION_1550)
                                        {
                                            if (cdResultInstance.DISPERSION_1550 != null)
                                            {
                                                //In case of CD Test.
                                                isRecordByFilterFound = CheckForCriteria(minValue, operator1, operator2, maxValue, cdResultInstance.DISPERSION_1550);

                                                if (isRecordByFilterFound)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        else if (cdParameter == Properties.Resources.SLOPE_1550)
                                        {
                                            if (cdResultInstance.SLOPE_1550 != null)
                                            {
                                                //In case of CD Test.
                                                isRecordByFilterFound = CheckForCriteria(minValue, operator1, operator2, maxValue, cdResultInstance.SLOPE_1550);

                                                if (isRecordByFilterFound)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        else if (cdParameter == Properties.Resources.COEFFICIENT_1550)
                                        {
                                            if (cdResultInstance.COEFF_1550 != null)
                                            {
                                                //In case of CD Test.
                                                isRecordByFilterFound = CheckForCriteria(minValue, operator1, operator2, maxValue, cdResultInstance.COEFF_1550);

                                                if (isRecordByFilterFound)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        else if (cdParameter == Properties.Resources.MAXIMUM_DISPERSION)
                                        {
                                            if (cdResultInstance.MAXIMUM_DISPERSION != null)
                                            {
                                                //In case of CD Test.
                                                isRecordByFilterFound = CheckForCriteria(minValue, operator1, operator2, maxValue, cdResultInstance.MAXIMUM_DISPERSION);

                                                if (isRecordByFilterFound)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        else if (cdParameter == Properties.Resources.LAMBDA_ZERO)
                                        {
                                            if (cdResultInstance.LAMBDA_ZERO != null)
                                            {
                                                //In case of CD Test.
                                                isRecordByFilterFound = CheckForCriteria(minValue, operator1, operator2, maxValue, cdResultInstance.LAMBDA_ZERO);

                                                if (isRecordByFilterFound)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        else if (cdParameter == Properties.Resources.LAMBDA_ZERO_SLOPE)
                                        {
                                            if (cdResultInstance.LAMBDA_ZERO_SLOPE != null)
                                            {
                                                //In case of CD Test.
                                                isRecordByFilterFound = CheckForCriteria(minValue, operator1, operator2, maxValue, cdResultInstance.LAMBDA_ZERO_SLOPE);

                                                if (isRecordByFilterFound)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            
                        }
                    }

                    // A match sets the first column to true. Rows that do not match are not set to
                    // false, so ticks from earlier selections remain.
                    if (isRecordByFilterFound)
                    {
                        row[0] = true;
                    }
                }
            }
        }


        #region IFilter Members

        /// <summary>
        /// Select check boxes for records matching the criteria
        /// </summary>
        /// <param name="flexGrid"></param>
        protected internal override void SelectRecords(C1FlexGrid flexGrid)
        {
            SelectCdMeasurements(flexGrid, Convert.ToDouble(txtminvalue.Text), cmbOperator1.SelectedItem.ToString(), cmbParameters.SelectedItem.ToString(),
                                cmboperator2.SelectedItem.ToString(), Convert.ToDouble(txtmaxValue.Text));
        }

        /// <summary>
        /// Saving user setting
        /// </summary>
        protected internal override void SaveFilterSetting()
        {
            // The value texts are stored as typed. The combo choices are stored as English keys so
            // that a setting saved under one UI language can be restored under another.
            Properties.Settings.Default.CDMinvalue = txtminvalue.Text;
            Properties.Settings.Default.CDMaxvalue = txtmaxValue.Text;
            // The parameter combo is a DropDownList, so its Text is the selected item's text, the
            // same as SelectedItem would give.
            Properties.Settings.Default.CDparameters = GetEnglishFromMultilingual(cmbParameters.Text);
            Properties.Settings.Default.CDOperator1 = GetEnglishFromMultilingual(cmbOperator1.SelectedItem.ToString());
            Properties.Settings.Default.CDOperator2 = GetEnglishFromMultilingual(cmboperator2.SelectedItem.ToString());
            // Save persists the assigned settings; without it, they would only live for the
            // current session.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Applying user setting
        /// </summary>
        protected internal override void ApplyFilterSetting()
        {
            // The operators are restored first, so that the parameter assignment at the end can
            // read them. Operator symbols are not in the mapping table and pass through unchanged,
            // while "None" becomes the localized NONE.
            cmbOperator1.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.Default.CDOperator1);
            cmboperator2.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.Default.CDOperator2);
            // The same saved text is assigned to both Tag and Text of each value box.
            txtminvalue.Tag = txtminvalue.Text = Properties.Settings.Default.CDMinvalue;
            txtmaxValue.Tag = txtmaxValue.Text = Properties.Settings.Default.CDMaxvalue;
            
            //Enable/Disable min and max value controls based upon operator 1 and operator 2 values on filter load.
            if (cmbOperator1.SelectedItem.ToString() == Properties.Resources.NONE)
            {
                txtminvalue.Enabled = false;
            }

            if (cmboperator2.SelectedItem.ToString() == Properties.Resources.NONE)
            {
                txtmaxValue.Enabled = false;
            }
            // The parameter is set last. Its selection-changed handler then recomputes the enabled
            // states, unit label and control positions using the operators already restored.
            cmbParameters.Text = GetMultilingualFromEnglish(Properties.Settings.Default.CDparameters);
            // Places this filter control at (0, 4) inside its parent container.
            Location = new System.Drawing.Point(0, 4);
        }

        /// <summary>
        /// Return multilingual string from english
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private string GetMultilingualFromEnglish(string strValue)
        {
            //For updation of filter controls persisted values in different language
            string strRetValue = strValue;
            // Maps a stored English key to the current language's resource string. Any value not
            // listed, such as an operator symbol, is returned unchanged, so "≤" stays "≤" while
            // "Lambda Zero" becomes Resources.LAMBDA_ZERO.
            switch (strValue)
            {
                case "All":
                    strRetValue = Properties.Resources.ALL;
                    break;
                case "None":
                    strRetValue = Properties.Resources.NONE;
                    break;
                case "Dispersion @ 1550":
                    strRetValue = Properties.Resources.DISPERSION_1550;
                    break;
                case "Slope @ 1550":
                    strRetValue = Properties.Resources.SLOPE_1550;
                    break;
                case "Coefficient @ 1550":
                    strRetValue = Properties.Resources.COEFFICIENT_1550;
                    break;
                case "Maximum dispersion":
                    strRetValue = Properties.Resources.MAXIMUM_DISPERSION;
                    break;
                case "Lambda Zero":
                    strRetValue = Properties.Resources.LAMBDA_ZERO;
                    break;
                case "Lambda Zero Slope":
                    strRetValue = Properties.Resources.LAMBDA_ZERO_SLOPE;
                    break;
            }
            return strRetValue;
        }

        /// <summary>
        /// Return english string from multilingual language
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private string GetEnglishFromMultilingual(string strValue)
        {
            // Unmatched values fall back to the input, so operator symbols are saved as they are
            // shown.
            string strRetValue = strValue;
            // This reverses GetMultilingualFromEnglish by comparing against each resource string
            // in turn. The first equal resource wins, so if two resources have the same text in
            // some language, the earlier branch decides the stored key.
            if (strValue.Equals(Properties.Resources.ALL))
                strRetValue = "All";
            else if (strValue.Equals(Properties.Resources.NONE))
                strRetValue = "None";
            else if (strValue.Equals(Properties.Resources.DISPERSION_1550))
                strRetValue = "Dispersion @ 1550";
            else if (strValue.Equals(Properties.Resources.SLOPE_1550))
                strRetValue = "Slope @ 1550";
            else if (strValue.Equals(Properties.Resources.COEFFICIENT_1550))
                strRetValue = "Coefficient @ 1550";
            else if (strValue.Equals(Properties.Resources.MAXIMUM_DISPERSION))
                strRetValue = "Maximum dispersion";
            else if (strValue.Equals(Properties.Resources.LAMBDA_ZERO))
                strRetValue = "Lambda Zero";
            else if (strValue.Equals(Properties.Resources.LAMBDA_ZERO_SLOPE))
                strRetValue = "Lambda Zero Slope";                        
            

            return strRetValue;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so disposing the container releases the tooltip before the
            // base control is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer-style setup creates the controls, applies localized sizes and positions
        /// from the resources, and wires every event handler above. The two items it adds to
        /// cmbParameters are replaced by FillParametersCombo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CdFilter));
            this.lblUnit = new System.Windows.Forms.Label();
            this.txtmaxValue = new System.Windows.Forms.TextBox();
            this.cmboperator2 = new System.Windows.Forms.ComboBox();
            this.cmbParameters = new System.Windows.Forms.ComboBox();
            this.cmbOperator1 = new System.Windows.Forms.ComboBox();
            this.txtminvalue = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            this.toolTip1.SetToolTip(this.lblUnit, resources.GetString("lblUnit.ToolTip"));
            // 
            // txtmaxValue
            // 
            resources.ApplyResources(this.txtmaxValue, "txtmaxValue");
            this.txtmaxValue.Name = "txtmaxValue";
            this.toolTip1.SetToolTip(this.txtmaxValue, resources.GetString("txtmaxValue.ToolTip"));
            this.txtmaxValue.Click += new System.EventHandler(this.txtValue_Click);
            this.txtmaxValue.Enter += new System.EventHandler(this.txtValue_Enter);
            this.txtmaxValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtvalue_KeyPress);
            this.txtmaxValue.MouseHover += new System.EventHandler(this.txtmaxValue_MouseHover);
            this.txtmaxValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtmaxValue_Validating);
            // 
            // cmboperator2
            // 
            resources.ApplyResources(this.cmboperator2, "cmboperator2");
            this.cmboperator2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboperator2.FormattingEnabled = true;
            this.cmboperator2.Name = "cmboperator2";
            this.toolTip1.SetToolTip(this.cmboperator2, resources.GetString("cmboperator2.ToolTip"));
            this.cmboperator2.SelectedIndexChanged += new System.EventHandler(this.cmboperator2_SelectedIndexChanged);
            // 
            // cmbParameters
            // 
            resources.ApplyResources(this.cmbParameters, "cmbParameters");
            this.cmbParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParameters.FormattingEnabled = true;
            this.cmbParameters.Items.AddRange(new object[] {
            resources.GetString("cmbParameters.Items"),
            resources.GetString("cmbParameters.Items1")});
            this.cmbParameters.Name = "cmbParameters";
            this.toolTip1.SetToolTip(this.cmbParameters, resources.GetString("cmbParameters.ToolTip"));
            this.cmbParameters.SelectedIndexChanged += new System.EventHandler(this.cmbParameters_SelectedIndexChanged);
            // 
            // cmbOperator1
            // 
            resources.ApplyResources(this.cmbOperator1, "cmbOperator1");
            this.cmbOperator1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator1.FormattingEnabled = true;
            this.cmbOperator1.Name = "cmbOperator1";
            this.toolTip1.SetToolTip(this.cmbOperator1, resources.GetString("cmbOperator1.ToolTip"));
            this.cmbOperator1.SelectedIndexChanged += new System.EventHandler(this.cmbOperator1_SelectedIndexChanged);
            // 
            // txtminvalue
            // 
            resources.ApplyResources(this.txtminvalue, "txtminvalue");
            this.txtminvalue.Name = "txtminvalue";
            this.toolTip1.SetToolTip(this.txtminvalue, resources.GetString("txtminvalue.ToolTip"));
            this.txtminvalue.Click += new System.EventHandler(this.txtValue_Click);
            this.txtminvalue.Enter += new System.EventHandler(this.txtValue_Enter);
            this.txtminvalue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtvalue_KeyPress);
            this.txtminvalue.MouseHover += new System.EventHandler(this.txtminvalue_MouseHover);
            this.txtminvalue.Validating += new System.ComponentModel.CancelEventHandler(this.txtminvalue_Validating);
            // 
            // CdFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.txtmaxValue);
            this.Controls.Add(this.cmboperator2);
            this.Controls.Add(this.cmbParameters);
            this.Controls.Add(this.cmbOperator1);
            this.Controls.Add(this.txtminvalue);
            this.Name = "CdFilter";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private bool txtMinMaxActivated = false;
        /// <summary>
        /// This container is created in InitializeComponent as the owner of toolTip1, and Dispose
        /// frees it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblUnit;
        public TextBox txtmaxValue;
        public ComboBox cmboperator2;
        public ComboBox cmbParameters;
        public ComboBox cmbOperator1;
        public TextBox txtminvalue;
        private ToolTip toolTip1;
    }
}

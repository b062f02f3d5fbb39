/*
 * Builds a filter panel for OPM measurement rows in a C1FlexGrid, with a wavelength combo, a
 * parameter combo (None or Power), min and max operator combos and two limit text boxes. The
 * constructor fills the combos, and selection handlers enable a limit box only when its operator
 * is not None. SelectRecords reads the controls, parses the limits and ticks column 0 of each
 * matching OPM row. SaveFilterSetting and ApplyFilterSetting store and restore the selections in
 * application settings, turning the localized All/None/Power strings into fixed English keys and
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    /// <summary>
    /// Filter panel that plugs into BaseFilter through the overrides UpdateUI, SelectRecords,
    /// SaveFilterSetting and ApplyFilterSetting.
    /// </summary>
    internal class OpmFilter : BaseFilter
    {
        #region NEW INIT

        /// <summary>
        /// InitializeComponent must run first so the combos exist; the Fill methods then replace
        /// any designer-added items with the resource strings that the handlers compare against.
        /// </summary>
        internal OpmFilter()
        {
            this.InitializeComponent();
           
            this.FillWavelengthCombo();
            this.FillParametersCombo();
            this.FillMinOperatorCombo();
            this.FillMaxOperatorCombo();

        }

        /// <summary>
        /// The lower-limit operator offers None and two comparison symbols; the symbol text itself
        /// is what is saved and passed to the criteria check.
        /// </summary>
        private void FillMinOperatorCombo()
        {
            this.cmbOperator1.Items.Clear();
            this.cmbOperator1.Items.Add(Properties.Resources.NONE);
            this.cmbOperator1.Items.Add("≤");
            this.cmbOperator1.Items.Add("˂");
         
        }

        /// <summary>
        /// The upper-limit operator offers the same choices plus = and ≠.
        /// </summary>
        private void FillMaxOperatorCombo()
        {
            this.cmboperator2.Items.Clear();
            this.cmboperator2.Items.Add(Properties.Resources.NONE);
            this.cmboperator2.Items.Add("≤");
            this.cmboperator2.Items.Add("˂");
            this.cmboperator2.Items.Add("=");
            this.cmboperator2.Items.Add("≠");
        }
        #endregion

        #region VARIABLES
        private bool txtMinMaxActivated = false;

        private double ecminhOldValue;

        private double ecmaxhOldValue = 999.9999;

        #endregion

        /// <summary>
        /// The combo is not a DropDownList, so a wavelength outside this list can also be typed;
        /// the first entry, All, turns off wavelength matching.
        /// </summary>
        private void FillWavelengthCombo()
        {
            this.cmbWavelength.Items.Clear();
            this.cmbWavelength.Items.Add(Properties.Resources.ALL);
            this.cmbWavelength.Items.Add("850");
            this.cmbWavelength.Items.Add("1300");
            this.cmbWavelength.Items.Add("1310");
            this.cmbWavelength.Items.Add("1490");
            this.cmbWavelength.Items.Add("1550");
            this.cmbWavelength.Items.Add("1625");
        }

        private void FillParametersCombo()
        {
            // Clearing removes the two items added from resources in InitializeComponent, so the
            // list holds exactly Resources.NONE and Resources.POWER.
            this.cmbParameters.Items.Clear();
            this.cmbParameters.Items.Add(Properties.Resources.NONE);
            this.cmbParameters.Items.Add(Properties.Resources.POWER);
        }
        /// <summary>
        /// Keeps the operator combos and limit boxes in step with the parameter: None disables them
        /// all, and any other choice enables the operators and only those limit boxes whose
        /// operator is not None.
        /// </summary>
        private void cmbParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compared against the localized resource text because the items were filled from
            // Properties.Resources.
            if (cmbParameters.SelectedItem.ToString() !=Properties.Resources.NONE)
            {
                txtminvalue.Enabled = true;
                cmbOperator1.Enabled = true;
                // The parameter combo stays enabled in both branches so the user can always switch
                // back.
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
                txtminvalue.Enabled = false;
                cmbOperator1.Enabled = false;
                cmbParameters.Enabled = true;
                cmboperator2.Enabled = false;
                txtmaxValue.Enabled = false;

            }
            // The unit label is set to dBm whatever parameter is chosen.
            this.lblUnit.Text = "(dBm)";

         

        }

        /// <summary>
        /// Lets through control keys such as Backspace, digits, the culture's decimal separator and
        /// its negative sign, and blocks a second decimal separator in the same box.
        /// </summary>
        private void txtvalue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Both characters come from the current culture, so in a culture that uses a comma,
            // "," is accepted as the separator and "." is rejected.
            char space = Convert.ToChar(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            char minus = Convert.ToChar(Application.CurrentCulture.NumberFormat.NegativeSign);

            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) &&
            e.KeyChar != space && e.KeyChar != minus)
            {
                e.Handled = true;
            }

            //Prohibit entering the decimal point twice
            if (e.KeyChar == space && (sender as TextBox).Text.IndexOf(space) > -1)
            {
                e.Handled = true;
            }
        }

        private void cmbWavelength_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys reach the wavelength combo, so a typed wavelength is a
            // plain whole number such as 1550.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        private void cmbOperator1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The min box is enabled only when a real operator is chosen.
            this.txtminvalue.Enabled = (this.cmbOperator1.SelectedItem.ToString() != Properties.Resources.NONE);
        }

        private void cmboperator2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txtmaxValue.Enabled = (this.cmboperator2.SelectedItem.ToString() != Properties.Resources.NONE);
        }

        private void txtminvalue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateMinvalue(this.txtminvalue, this.txtmaxValue, e, EC_MIN_VALUE, EC_MAX_VALUE, String.Empty);
        }

        private void txtmaxValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateMaxvalue(this.txtminvalue, this.txtmaxValue, e, EC_MIN_VALUE, EC_MAX_VALUE, String.Empty);
        }

        private void cmbWavelength_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidatingWavelengthValues(cmbWavelength, e);
        }
        private void txtValue_Click(object sender, EventArgs e)
        {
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
        /// Nothing in this panel needs refreshing, so the override is empty.
        /// </summary>
        protected internal override void UpdateUI()
        {

        }

        private void cmbWavelength_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tag keeps the selected wavelength text; ApplyFilterSetting sets it too when
            // restoring settings.
            this.cmbWavelength.Tag = this.cmbWavelength.SelectedItem.ToString();
        }
        protected internal override void SelectRecords(C1FlexGrid flexGrid)
        {
            // A typed wavelength that matches no list entry leaves SelectedItem null, so the
            // combo's Text is used instead.
            var wavelength = (cmbWavelength.SelectedItem != null) ? cmbWavelength.SelectedItem.ToString() : cmbWavelength.Text;
            SelectOpmMeasurements(flexGrid,wavelength, System.Convert.ToDouble(txtminvalue.Text), cmbOperator1.SelectedItem.ToString(), cmbParameters.SelectedItem.ToString(), cmboperator2.SelectedItem.ToString(), System.Convert.ToDouble(txtmaxValue.Text));
        }
        private void SelectOpmMeasurements(C1FlexGrid flexGrid,string wavelength, double minValue, string operator1, string opmParameter,string operator2,double maxValue)
        {
            // Starts after the fixed header rows so only data rows are examined.
            for (int rowNo = flexGrid.Rows.Fixed; rowNo < flexGrid.Rows.Count; rowNo++)
            {
                var isMatch = false;
                Row row = flexGrid.Rows[rowNo];
                // Rows of any other test type are never ticked.
                if (row["TestType"].ToString() == "OPM")
                {
                    // With All, a row starts as matched, so an OPM row with no files or no results
                    // is still ticked; when Power is set, each checked result overwrites this
                    // flag.
                    if (wavelength == Properties.Resources.ALL)
                    {
                        isMatch = true;
                    }

                    // The row carries its measurement files in the FileObjects column; a missing
                    // value or a value of another type gives null and the file scan is skipped.
                    List<MeasurementFile> files = row["FileObjects"] as List<MeasurementFile>;

                    if (files != null)
                    {
                        foreach (MeasurementFile file in files)
                        {
                            List<OpmResult> OpmResults = file.opm_results;
                            if (OpmResults != null)
                            {
                                foreach (OpmResult opmResult in OpmResults)
                                {
                                    // A result at another wavelength is skipped, so power limits
                                    // are only checked for results at the chosen wavelength.
                                    if (wavelength != Properties.Resources.ALL && opmResult.WAVELENGTH != wavelength)
                                    {
                                        continue;
                                    }

                                    // When both a wavelength and Power are set, a result must be at
                                    // that wavelength and have its power value within the limits
                                    // to select the row.
                                    if (opmParameter == Properties.Resources.POWER)
                                    {
                                        isMatch = CheckForCriteria(minValue, operator1, operator2, maxValue, opmResult.POWER);
                                        if (isMatch)
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // With no parameter, the first result at the chosen
                                        // wavelength is enough to match the row. For example, with
                                        // 1550 chosen and results at 1310 and 1550, the 1310
                                        // result is skipped and the 1550 one matches.
                                        isMatch = true;
                                        break;
                                    }

                                }
                            }
                            // Once one result has matched, the remaining files are not scanned.
                            if (isMatch)
                            {
                                break;
                            }

                        }

                    }

                    if (isMatch)
                    {
                        // Only matching rows are ticked; a row that does not match keeps whatever
                        // column 0 already holds.
                        row[0] = true;
                    }
                }
            }
        }


        #region settings
        protected internal override void SaveFilterSetting()
        {
            // Same rule as SelectRecords: a typed wavelength has no SelectedItem, so the Text is
            // saved instead.
            if (this.cmbWavelength.SelectedItem != null)
            {
                Properties.Settings.Default.OPMWavelength = GetEnglishFromMultilingual(this.cmbWavelength.SelectedItem.ToString());
            }
            else
            {
                Properties.Settings.Default.OPMWavelength = GetEnglishFromMultilingual(this.cmbWavelength.Text);
            }
            // Limits are stored as the raw text entered, in the current culture's number format.
            Properties.Settings.Default.OPMMinvalue = this.txtminvalue.Text;
            Properties.Settings.Default.OPMMaxvalue = this.txtmaxValue.Text;
            // The parameter combo is a DropDownList, so its Text is the selected item.
            Properties.Settings.Default.OPMparameters = GetEnglishFromMultilingual(this.cmbParameters.Text);
            Properties.Settings.Default.OPMOperator1 = GetEnglishFromMultilingual(this.cmbOperator1.SelectedItem.ToString());
            Properties.Settings.Default.OPMOperator2 = GetEnglishFromMultilingual(this.cmboperator2.SelectedItem.ToString());
            // Save writes the settings so they are available to ApplyFilterSetting.
            Properties.Settings.Default.Save();
        }
        
        protected internal override void ApplyFilterSetting()
        {
            // A stored wavelength that is in the list is selected; otherwise it was typed, so it
            // is restored as text.
            if (cmbWavelength.Items.Contains(GetMultilingualFromEnglish(Properties.Settings.Default.OPMWavelength)))
            {
                this.cmbWavelength.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.Default.OPMWavelength); ;
            }
            else
            {
                this.cmbWavelength.Text = GetMultilingualFromEnglish(Properties.Settings.Default.OPMWavelength); ; ;
            }
            



            this.cmbWavelength.Tag = GetMultilingualFromEnglish(Properties.Settings.Default.OPMWavelength); 
            // Setting an operator raises its SelectedIndexChanged handler, which enables or
            // disables the matching limit box.
            this.cmbOperator1.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.Default.OPMOperator1);
            this.cmboperator2.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.Default.OPMOperator2);
            this.txtminvalue.Text = GetMultilingualFromEnglish(Properties.Settings.Default.OPMMinvalue);
            this.txtminvalue.Tag = this.txtminvalue.Text;
            this.txtmaxValue.Text =GetMultilingualFromEnglish(Properties.Settings.Default.OPMMaxvalue);
            this.txtmaxValue.Tag = this.txtmaxValue.Text;

            if (cmbOperator1.SelectedItem.ToString() == Properties.Resources.NONE)
            {
                txtminvalue.Enabled = false;
            }
            if (cmboperator2.SelectedItem.ToString() == Properties.Resources.NONE)
            {
                txtmaxValue.Enabled = false;
            }
            // The parameter is restored last so that its change handler sees the operators already
            // in place and can disable everything when the parameter is None.
            this.cmbParameters.Text = GetMultilingualFromEnglish(Properties.Settings.Default.OPMparameters);
            this.Location = new Point(0, 4);
        }

        /// <summary>
        /// Maps the English keys All, None and Power to the current resource strings; any other
        /// value, such as "1550", an operator symbol or a number, is returned unchanged.
        /// </summary>
        private string GetMultilingualFromEnglish(string strValue)
        {
            string retVal = strValue;
            switch (strValue)
            {
                case "All":
                    retVal = Properties.Resources.ALL;
                    break;
                case "None":
                    retVal = Properties.Resources.NONE;
                    break;
                case "Power":
                    retVal = Properties.Resources.POWER;
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Inverse of GetMultilingualFromEnglish, so stored settings stay the same whatever the UI
        /// language; for example, the localized NONE text is saved as "None".
        /// </summary>
        private string GetEnglishFromMultilingual(string strValue)
        {
            string retVal=strValue;
            if (strValue.Equals(Properties.Resources.ALL))
            {
                retVal = "All";
            }
            else if (strValue.Equals(Properties.Resources.NONE))
            {
                retVal = "None";
            }
            else if (strValue.Equals(Properties.Resources.POWER))
            {
                retVal = "Power";
            }
            
            return retVal;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpmFilter));
            this.lblUnit = new System.Windows.Forms.Label();
            this.txtmaxValue = new System.Windows.Forms.TextBox();
            this.cmboperator2 = new System.Windows.Forms.ComboBox();
            this.cmbParameters = new System.Windows.Forms.ComboBox();
            this.cmbOperator1 = new System.Windows.Forms.ComboBox();
            this.txtminvalue = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbWavelength = new System.Windows.Forms.ComboBox();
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
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // cmbWavelength
            // 
            resources.ApplyResources(this.cmbWavelength, "cmbWavelength");
            this.cmbWavelength.FormattingEnabled = true;
            this.cmbWavelength.Name = "cmbWavelength";
            this.toolTip1.SetToolTip(this.cmbWavelength, resources.GetString("cmbWavelength.ToolTip"));
            this.cmbWavelength.SelectedIndexChanged += new System.EventHandler(this.cmbWavelength_SelectedIndexChanged);
            this.cmbWavelength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbWavelength_KeyPress);
            this.cmbWavelength.Validating += new System.ComponentModel.CancelEventHandler(this.cmbWavelength_Validating);
            // 
            // OpmFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.txtmaxValue);
            this.Controls.Add(this.cmboperator2);
            this.Controls.Add(this.cmbParameters);
            this.Controls.Add(this.cmbOperator1);
            this.Controls.Add(this.txtminvalue);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbWavelength);
            this.Name = "OpmFilter";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblUnit;

        public TextBox txtmaxValue;
        public ComboBox cmboperator2;
        public ComboBox cmbParameters;
        public ComboBox cmbOperator1;
        public TextBox txtminvalue;
        private Label label6;
        public ComboBox cmbWavelength;
        private ToolTip toolTip1;
    }
}

/*
 * Shows a Windows Forms filter panel that marks C1FlexGrid rows whose PMD results fall inside a
 * range the user picks. The user chooses a parameter (none, PMD or PMD coefficient) and up to two
 * operators, each with a bound. The parameter combo's handler enables the operator and value
 * controls and lays out the unit label and the upper-bound controls. SelectRecords reads the
 * controls and walks the grid, setting column 0 on matching rows. Settings are saved under English
 * keys and restored by mapping them back to the localized resource strings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ElvoNix.Properties;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    /// <summary>
    /// Overrides the BaseFilter hooks for selecting records and for saving, restoring and
    /// refreshing filter state; the range checks, validation and text selection helpers it calls
    /// come from the base.
    /// </summary>
    internal class PmdFilter : BaseFilter
    {
        #region Constants
        /// <summary>
        /// The minimum acceptable value for textbox.
        /// </summary>
        private const double PMD_MIN_VALUE = 0.0;

        /// <summary>
        /// The maximum acceptable value for textbox.
        /// </summary>
        private const double PMD_MAX_VALUE = 999999.9999;
        #endregion

        #region Variables
        bool txtMinMaxActivated = default(bool);
        #endregion

        #region Constructor
        internal PmdFilter()
            : base()
        {
            // InitializeComponent must run first because it creates the combo boxes; the Fill
            // methods then clear the designer's resource items and replace them with the Resources
            // strings.
            InitializeComponent();
            FillParametersCombo();
            FillMinOperatorCombo();
            FillMaxOperatorCombo();
        }
        #endregion

        #region Comboboxes
        private void FillMaxOperatorCombo()
        {
            // Index 0 is always the localized NONE entry, which the handlers compare against to
            // disable the matching text box. The symbols are passed unchanged to CheckForCriteria,
            // so they must keep matching what that check compares against.
            this.cmboperator2.Items.Clear();
            this.cmboperator2.Items.Add(Properties.Resources.NONE);
            this.cmboperator2.Items.Add("≤");
            this.cmboperator2.Items.Add("˂");
            this.cmboperator2.Items.Add("=");
            this.cmboperator2.Items.Add("≠");
        }

        private void FillMinOperatorCombo()
        {
            // The lower-bound operator offers fewer choices than the upper one: no "=" or "≠".
            this.cmbOperator1.Items.Clear();
            this.cmbOperator1.Items.Add(Properties.Resources.NONE);
            this.cmbOperator1.Items.Add("≤");
            this.cmbOperator1.Items.Add("˂");
        }

        private void FillParametersCombo()
        {
            this.cmbParameters.Items.Clear();
            this.cmbParameters.Items.Add(Properties.Resources.NONE);
            this.cmbParameters.Items.Add(Properties.Resources.PMD);
            this.cmbParameters.Items.Add(Properties.Resources.PMDCOEFFICIENT);
        }

        /// <summary>
        /// Enables or disables the operator and value controls for the chosen parameter, then
        /// shifts cmboperator2 and txtmaxValue to leave room for the unit label. Each position is
        /// taken from the Right edge of the control before it. For example, if cmbParameters.Right
        /// is 120, the label goes to x = 121. If the label's Right is then 170, cmboperator2 goes
        /// to x = 175.
        /// </summary>
        private void cmbParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbParameters.SelectedItem.ToString() != Properties.Resources.NONE)
            {
                this.txtminvalue.Enabled = true;
                this.cmbOperator1.Enabled = true;
                this.cmbParameters.Enabled = true;
                this.cmboperator2.Enabled = true;
                this.txtmaxValue.Enabled = true;

                // A text box stays disabled while its own operator is NONE, even when a parameter
                // is chosen.
                if (this.cmbOperator1.SelectedItem.ToString() == Properties.Resources.NONE)
                {
                    this.txtminvalue.Enabled = false;
                }
                if (this.cmboperator2.SelectedItem.ToString() == Properties.Resources.NONE)
                {
                    this.txtmaxValue.Enabled = false;
                }

            }
            else
            {
                this.txtminvalue.Enabled = false;
                this.cmbOperator1.Enabled = false;
                this.cmbParameters.Enabled = true;
                this.cmboperator2.Enabled = false;
                this.txtmaxValue.Enabled = false;
                this.lblUnit.Text = string.Empty;
                // With no parameter, the label is cleared and the upper-bound controls move to 5
                // px right of the parameter combo.
                this.cmboperator2.Location = new System.Drawing.Point(cmbParameters.Right + 5, 1);
                this.txtmaxValue.Location = new System.Drawing.Point(cmboperator2.Right + 5, 1);
            }

            // Runs after the branch above, so the label text is set before lblUnit.Right is read
            // to place the controls that follow it.
            if (this.cmbParameters.SelectedItem.ToString() == Properties.Resources.PMD)
            {
                this.lblUnit.Text = "(ps/nm)";
                this.lblUnit.Location = new System.Drawing.Point(cmbParameters.Right + 1, 5);
                this.cmboperator2.Location = new System.Drawing.Point(lblUnit.Right + 5, 1);
                this.txtmaxValue.Location = new System.Drawing.Point(this.cmboperator2.Right + 5, 1);
            }
            else if (this.cmbParameters.SelectedItem.ToString() == Properties.Resources.PMDCOEFFICIENT)
            {
                this.lblUnit.Text = "(ps/(km^2))";
                this.lblUnit.Location = new System.Drawing.Point(cmbParameters.Right + 1, 5);
                this.cmboperator2.Location = new System.Drawing.Point(lblUnit.Right + 5, 1);
                this.txtmaxValue.Location = new System.Drawing.Point(this.cmboperator2.Right + 5, 1);
            }

        }
        #endregion

        #region Filter Overrides

        protected internal override void SelectRecords(C1.Win.C1FlexGrid.C1FlexGrid flexGrid)
        {
            SelectPmdMeasurements(flexGrid,Convert.ToDouble(this.txtminvalue.Text), this.cmbOperator1.SelectedItem.ToString(), this.cmbParameters.SelectedItem.ToString(), this.cmboperator2.SelectedItem.ToString(), Convert.ToDouble(this.txtmaxValue.Text));
        }

        /// <summary>
        /// Starts at Rows.Fixed to skip the header rows. Only rows whose TestType text is "PMD" can
        /// match. With parameter NONE, every PMD row matches. Otherwise a row matches as soon as
        /// one non-null value of the chosen kind, in any measurement file, passes CheckForCriteria.
        /// A FileObjects cell that is not a List&lt;MeasurementFile&gt; leaves the row unmatched.
        /// </summary>
        private void SelectPmdMeasurements(C1FlexGrid flexGrid, double minValue, String operator1, String pmdParameter, String operator2, double maxValue)
        {
            for (int i = flexGrid.Rows.Fixed; i < flexGrid.Rows.Count; i++)
            {
                Row row = flexGrid.Rows[i];
                bool matchFound = false;
                if (row["TestType"].ToString() == "PMD")
                {
                    if (pmdParameter == Properties.Resources.NONE)
                       matchFound = true;
                    else
                    {
                        List<MeasurementFile> list = row["FileObjects"] as List<MeasurementFile>;
                        if (list != null)
                        {
                            foreach (MeasurementFile measurement in list)
                            {
                                List<PmdResult> pmdResultsList = measurement.pmd_results;
                                if (pmdResultsList != null)
                                {
                                    foreach (PmdResult pmdResult in pmdResultsList)
                                    {
                                        if (pmdParameter == Properties.Resources.PMD && pmdResult.PMD != null)
                                        {
                                            matchFound = CheckForCriteria(minValue, operator1, operator2, maxValue, pmdResult.PMD);
                                            // The break leaves the results loop, and the check
                                            // after it leaves the loop over measurement files, so
                                            // a later file cannot reset matchFound to false.
                                            if (matchFound)
                                                break;
                                        }
                                        else if (pmdParameter == Properties.Resources.PMDCOEFFICIENT && pmdResult.PMD_COEFFICIENT != null)
                                        {
                                            // Mirrors the PMD branch for the coefficient. A null
                                            // value skips that result without touching matchFound.
                                            matchFound = CheckForCriteria(minValue, operator1, operator2, maxValue, pmdResult.PMD_COEFFICIENT);
                                            if (matchFound)
                                                break;
                                        }
                                    }
                                }
                                if (matchFound)
                                    break;
                            }
                        }
                    }
                    // Only ever writes true; rows that do not match keep whatever column 0 already
                    // held.
                    if (matchFound)
                        row[0] = true;
                }
            }
        }

        /// <summary>
        /// Converts the combo texts to English keys through GetEnglishFromMultilingual, so
        /// ApplyFilterSetting can map them back under any resource language. Operator symbols are
        /// not among the keys and are stored as they are. The bounds are stored as raw text.
        /// </summary>
        protected internal override void SaveFilterSetting()
        {
            Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.PMDMinvalue = this.txtminvalue.Text;
            Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.PMDMaxvalue = this.txtmaxValue.Text;
            Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.PMDparameters = this.GetEnglishFromMultilingual(this.cmbParameters.Text);
            Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.PMDOperator1 = this.GetEnglishFromMultilingual(this.cmbOperator1.SelectedItem.ToString());
            Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.PMDOperator2 = this.GetEnglishFromMultilingual(this.cmboperator2.SelectedItem.ToString());
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Sets the operators before the parameter. Assigning cmbParameters.Text selects the
        /// matching item and can raise cmbParameters_SelectedIndexChanged, which reads both
        /// operator selections and re-applies the enabled states and layout.
        /// </summary>
        protected internal override void ApplyFilterSetting()
        {
            this.cmbOperator1.SelectedItem = this.GetMultilingualFromEnglish(Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.PMDOperator1);
            this.cmboperator2.SelectedItem = this.GetMultilingualFromEnglish(Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.PMDOperator2);
            // Each text box's Tag receives the same restored text as its Text.
            this.txtminvalue.Tag = this.txtminvalue.Text = Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.PMDMinvalue;
            this.txtmaxValue.Tag = this.txtmaxValue.Text = Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.PMDMaxvalue;
            // GetMultilingualFromEnglish returns any string other than its four English keys
            // unchanged and maps "None" to Resources.NONE.
            if (this.cmbOperator1.SelectedItem.ToString() == this.GetMultilingualFromEnglish(Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE))
            {
                this.txtminvalue.Enabled = false;
            }
            if (this.cmboperator2.SelectedItem.ToString() == this.GetMultilingualFromEnglish(Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE))
            {
                this.txtmaxValue.Enabled = false;
            }
            this.cmbParameters.Text = this.GetMultilingualFromEnglish(Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.PMDparameters);
            // Pins the panel to x = 0, y = 4 in its parent every time settings are applied.
            this.Location = new System.Drawing.Point(0, 4);
        }

        /// <summary>
        /// Left empty; the SelectedIndexChanged handlers already keep the controls in step.
        /// </summary>
        protected internal override void UpdateUI()
        {
        }

        #endregion

        #region UI-Events
        /// <summary>
        /// Same rule as in the parameter handler: the lower-bound box is usable only while an
        /// operator is chosen.
        /// </summary>
        private void cmbOperator1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbOperator1.SelectedItem.ToString() == Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE)
            {
                this.txtminvalue.Enabled = false;
                return;
            }
            this.txtminvalue.Enabled = true;
        }

        private void cmboperator2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmboperator2.SelectedItem.ToString() == Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE)
            {
                this.txtmaxValue.Enabled = false;
                return;
            }
            this.txtmaxValue.Enabled = true;
        }

        private void txtminvalue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both Validating handlers pass the same pair of boxes and the same 0 to 999999.9999
            // range. They differ only in which base check runs.
            ValidateMinvalue(this.txtminvalue,this.txtmaxValue, e, PMD_MIN_VALUE, PMD_MAX_VALUE, string.Empty);
        }

        private void txtmaxValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateMaxvalue(txtminvalue, txtmaxValue, e, PMD_MIN_VALUE, PMD_MAX_VALUE, string.Empty);
        }

        private void txtvalue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by both text boxes; InitializeComponent wires each box's KeyPress, Click and
            // Enter to these handlers.
            ValidateKeyPress(sender, e);
        }

        private void txtValue_Click(object sender, EventArgs e)
        {
            SelectAll(txtminvalue, txtmaxValue);
        }

        private void txtValue_Enter(object sender, EventArgs e)
        {
            SelectAllOnEnter(txtminvalue, txtmaxValue,toolTip1);
        }

        private void txtminvalue_MouseHover(object sender, System.EventArgs e)
        {
            SetToolTipOnMinMOuseHover(txtminvalue, toolTip1);
        }

        private void txtmaxValue_MouseHover(object sender, System.EventArgs e)
        {
            SetToolTipOnMaxMOuseHover(txtmaxValue, toolTip1);
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Maps the four English keys to the current resource strings; for example, "PMD
        /// coefficient" becomes Resources.PMDCOEFFICIENT. Any other input, such as "≤", comes back
        /// unchanged.
        /// </summary>
        string GetMultilingualFromEnglish(String strValue)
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
                case "PMD":
                    retVal = Properties.Resources.PMD;
                    break;
                case "PMD coefficient":
                    retVal = Properties.Resources.PMDCOEFFICIENT;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Tests ALL, NONE, PMD and PMDCOEFFICIENT in that order with case-sensitive ordinal
        /// Equals; the first match wins and an unmatched string is returned as is.
        /// </summary>
        string GetEnglishFromMultilingual(String strValue)
        {
            string retVal = strValue;
            if (strValue.Equals(Properties.Resources.ALL))
                retVal = "All";
            else if (strValue.Equals(Properties.Resources.NONE))
                retVal = "None";
            else if (strValue.Equals(Properties.Resources.PMD))
                retVal = "PMD";
            else if (strValue.Equals(Properties.Resources.PMDCOEFFICIENT))
                retVal = "PMD coefficient";
            return retVal;
        }
	
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblUnit;
        public System.Windows.Forms.TextBox txtmaxValue;
        public System.Windows.Forms.ComboBox cmboperator2;
        public System.Windows.Forms.ComboBox cmbParameters;
        public System.Windows.Forms.ComboBox cmbOperator1;
        public System.Windows.Forms.TextBox txtminvalue;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// toolTip1 is built on the components container, so disposing the container releases it;
        /// the child controls are released through base.Dispose.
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
        /// ApplyResources supplies the localized sizes, positions and texts. All three combos use
        /// DropDownList, so assigning Text or SelectedItem picks an existing item, and SelectedItem
        /// is one of the Items or null. The two cmbParameters resource items added here are cleared
        /// by FillParametersCombo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PmdFilter));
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
            // PmdFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.txtmaxValue);
            this.Controls.Add(this.cmboperator2);
            this.Controls.Add(this.cmbParameters);
            this.Controls.Add(this.cmbOperator1);
            this.Controls.Add(this.txtminvalue);
            this.Name = "PmdFilter";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}

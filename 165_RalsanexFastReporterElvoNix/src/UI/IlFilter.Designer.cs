using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
	/// <summary>
	/// Class for IL Filter
	/// </summary>
	internal class IlFilter : BaseFilter
	{
        #region private variables
         
        /// <summary>   
        /// Required designer variable.   
        /// </summary>   
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// wavelength label
		/// </summary>
		private System.Windows.Forms.Label label6;

        public System.Windows.Forms.ComboBox cmbWavelength;
	   
        /// <summary>
        /// dB unit label
        /// </summary>
        private System.Windows.Forms.Label lblUnit;

        public System.Windows.Forms.TextBox txtmaxValue;
        
        /// <summary>
        /// max value operator
        /// </summary>
        public System.Windows.Forms.ComboBox cmboperator2;

        public System.Windows.Forms.ComboBox cmbParameters;

        /// <summary>
        /// min value operator
        /// </summary>
        public System.Windows.Forms.ComboBox cmbOperator1;
        
        /// <summary>
        /// min value for operators range to search
        /// </summary>
        public System.Windows.Forms.TextBox txtminvalue;

        private System.Windows.Forms.ToolTip toolTip1;
		#endregion
         
        #region internal methods
		/// <summary>
		/// Default constructor
		/// </summary>
		internal IlFilter()
		{
            
			InitializeComponent();
            FillWavelengthCombo();
            FillParametersCombo();
            FillMinOperatorCombo();
            FillMaxOperatorCombo();
		}

        #endregion

        #region private methods

        /// <summary>
        /// Fills the min value operator Combo box with the Operators
        /// </summary>
        private void FillMinOperatorCombo()
        {
            cmbOperator1.Items.Clear();
            cmbOperator1.Items.Add(Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE);
            cmbOperator1.Items.Add("≤");
            cmbOperator1.Items.Add("˂");
        }

        /// <summary>
        /// Fills the max value operator Combo box with the Operators
        /// </summary>
        private void FillMaxOperatorCombo()
        {
            cmboperator2.Items.Clear();
            cmboperator2.Items.Add(Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE);
            cmboperator2.Items.Add("≤");
            cmboperator2.Items.Add("˂");
            cmboperator2.Items.Add("=");
            cmboperator2.Items.Add("≠");
        }

        /// <summary>
        /// Fills the wavelength Combo box with the wavelength names
        /// </summary>
        private void FillWavelengthCombo()
        {
            cmbWavelength.Items.Clear();
            cmbWavelength.Items.Add(Ralsanex.FastReporter.ElvoNix.Properties.Resources.ALL);
            cmbWavelength.Items.Add("850");
            cmbWavelength.Items.Add("1300");
            cmbWavelength.Items.Add("1310");
            cmbWavelength.Items.Add("1490");
            cmbWavelength.Items.Add("1550");
            cmbWavelength.Items.Add("1625");
        }

        private void FillParametersCombo()
        {
            cmbParameters.Items.Clear();
            cmbParameters.Items.Add(Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE);
            cmbParameters.Items.Add(Ralsanex.FastReporter.ElvoNix.Properties.Resources.InsertionLoss);
        }

        /// <summary>
        /// cmb Parameters Selected Index Changed event
        /// this event is raised when combo box item is changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event args</param>
        private void cmbParameters_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbParameters.SelectedItem.ToString() != Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE)
            {
                txtminvalue.Enabled = true;
                cmbOperator1.Enabled = true;
                cmbParameters.Enabled = true;
                cmboperator2.Enabled = true;
                txtmaxValue.Enabled = true;
                if (cmbOperator1.SelectedItem.ToString() == Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE)
                {
                    txtminvalue.Enabled = false;
                }
                if (cmboperator2.SelectedItem.ToString() == Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE)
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
        /// txtValue for KeyPress event
        /// this event is raised on KeyPress of operands
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event args</param>
        private void txtvalue_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char p = Convert.ToChar(System.Windows.Forms.Application.CurrentCulture.NumberFormat.
                NumberDecimalSeparator);
            char n = Convert.ToChar(System.Windows.Forms.Application.CurrentCulture.NumberFormat.
                NegativeSign);
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != p && e.KeyChar != n)
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == p && (sender as System.Windows.Forms.TextBox).Text.IndexOf(p) > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyPress event for wavelength , to allow only numbers
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event args</param>
        private void cmbWavelength_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// cmbOperator1 Selected Index Changed event
        /// this event is raised on change of operator 1 combo box
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event args</param>
        private void cmbOperator1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtminvalue.Enabled = cmbOperator1.SelectedItem.ToString()
                != Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE;
        }

        /// <summary>
        /// cmbOperator2 Selected Index Changed event
        /// this event is raised on change of operator 2 combo box
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event args</param>
        private void cmboperator2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmboperator2.SelectedItem.ToString() == Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE)
            {
                txtmaxValue.Enabled = false;
                return;
            }
           
            txtmaxValue.Enabled = true;
        }

        /// <summary>
        /// txtminvalue Validating event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">CancelEventArgs</param>
        private void txtminvalue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateMinvalue(txtminvalue, txtmaxValue, e, EC_MIN_VALUE, EC_MAX_VALUE, string.Empty);
        }

        /// <summary>
        /// txtmaxValue Validating event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">CancelEventArgs</param>
        private void txtmaxValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateMaxvalue(txtminvalue, txtmaxValue, e, EC_MIN_VALUE, EC_MAX_VALUE, string.Empty);
        }

         /// <summary>
        /// cmbWavelength Validating event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">CancelEventArgs</param>
        private void cmbWavelength_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidatingWavelengthValues(cmbWavelength, e);
        }

        /// <summary>
        /// txtValue Click event
        /// Handles last used textbox control for changing the focus of textbox
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event auguments</param>
        private void txtValue_Click(object sender, System.EventArgs e)
        {
            SelectAll(txtminvalue, txtmaxValue);
        }

        /// <summary>
        /// txtValue Enter event
        /// Handles last used textbox control for changing the focus of textbox
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event auguments</param>
        private void txtValue_Enter(object sender, System.EventArgs e)
        {
            SelectAllOnEnter(txtminvalue, txtmaxValue, toolTip1);
        }

        /// <summary>
        /// min value toolip mouse hover event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event Args</param>
        private void txtminvalue_MouseHover(object sender, System.EventArgs e)
        {
            SetToolTipOnMinMOuseHover(txtminvalue, toolTip1);
        }

        /// <summary>
        /// max value toolip mouse hover event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event Args</param>
        private void txtmaxValue_MouseHover(object sender, System.EventArgs e)
        {
            SetToolTipOnMaxMOuseHover(txtmaxValue, toolTip1);
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Updates the UI components of the filter based on the selected Records
        /// </summary>
        protected internal override void UpdateUI()
        {

        }

        private void cmbWavelength_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbWavelength.Tag = cmbWavelength.SelectedItem.ToString();
        }

        /// <summary>
        /// Selects the records from the flexgrid based on the filter settings
        /// </summary>
        /// <param name="flexGrid">Input flex grid</param>
        protected internal override void SelectRecords(C1.
            Win.C1FlexGrid.C1FlexGrid flexGrid)
        {
            string waveLenthString = cmbWavelength.SelectedItem != null ? cmbWavelength.SelectedItem.ToString() : cmbWavelength.Text;
            SelectIlMeasurements(flexGrid, waveLenthString,
                Convert.ToDouble(txtminvalue.Text),
                cmbOperator1.SelectedItem.ToString(),
                cmbParameters.SelectedItem.ToString(),
                cmboperator2.SelectedItem.ToString(),
                   Convert.ToDouble(txtmaxValue.Text));
        }

        /// <summary>
        /// Saves the filter settings to application settings of the Il filter to make sure the 
        /// settings are saved and applied next time FastReporter is launched
        /// </summary>
        protected internal override void SaveFilterSetting() 
        {
            if (cmbWavelength.SelectedItem != null)
            {
                Properties.Settings.Default.ILWavelength = GetEnglishFromMultilingual(cmbWavelength.SelectedItem.ToString());
            }
            else
            {
                Properties.Settings.Default.ILWavelength = GetEnglishFromMultilingual(cmbWavelength.Text);
            }

            //save the settings to application setings
            Properties.Settings.Default.ILMinvalue = txtminvalue.Text;
            Properties.Settings.Default.ILMaxvalue = txtmaxValue.Text;
            Properties.Settings.Default.ILparameters = GetEnglishFromMultilingual(cmbParameters.Text);
            Properties.Settings.Default.ILOperator1 = GetEnglishFromMultilingual(cmbOperator1.SelectedItem.ToString());
            Properties.Settings.Default.ILOperator2 = GetEnglishFromMultilingual(cmboperator2.SelectedItem.ToString());
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Selects the il type measurements from the flexgrid based on the given input parameters
        /// </summary>
        /// <param name="flexGrid">Input C1 flexgrid</param>
        /// <param name="wavelength">Wavelength</param>
        /// <param name="minValue">Minimum value</param>
        /// <param name="operator1">Operator 1</param>
        /// <param name="fasTestParameter">Measurement parameter</param>
        /// <param name="operator2">Operator 2</param>
        /// <param name="maxValue">Maximum value</param>
        private void SelectIlMeasurements(C1.Win.C1FlexGrid.C1FlexGrid flexGrid,
            string wavelength, double minValue, string operator1,
            string fasTestParameter, string operator2, double maxValue)
        {
            for (int i = flexGrid.Rows.Fixed; i < flexGrid.Rows.Count; i++)
            {
                bool checkForCriteria = false;
                C1.Win.C1FlexGrid.Row row = flexGrid.Rows[i];
                if (row["TestType"].ToString() == "IL")
                {
                    if (wavelength == Ralsanex.FastReporter.ElvoNix.Properties.Resources.ALL)
                    {
                        checkForCriteria = true;
                    }
                    List<MeasurementFile> measurementFiles = row["FileObjects"] as System.Collections.
                        Generic.List<MeasurementFile>;
                    if (measurementFiles != null)
                    {
                        // Process each MeasurementFile
                        foreach (MeasurementFile measurementFile in measurementFiles)
                        {
                            List<IlResult> ilResults = measurementFile.il_results;
                            if (ilResults != null)
                            {
                                // Process each IlResult
                                foreach (IlResult ilResult in ilResults)
                                {
                                    if (wavelength != Ralsanex.FastReporter.ElvoNix.Properties.Resources.ALL
                                        && ilResult.WAVELENGTH != wavelength)
                                    {
                                        continue;
                                    }

                                    if (fasTestParameter == Ralsanex.
                                        FastReporter.ElvoNix.Properties.Resources.InsertionLoss)
                                    {
                                        checkForCriteria = CheckForCriteria(minValue,
                                                       operator1, operator2, maxValue, ilResult.IL);
                                        if (checkForCriteria)
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        checkForCriteria = true;
                                        break;
                                    }
                                }
                            }
                            if (checkForCriteria)
                            {
                                break;
                            }
                        }
                    }

                    if (checkForCriteria)
                    {
                        row[0] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the saved filter setting to the filter while loading
        /// </summary>
        protected internal override void ApplyFilterSetting()
        {
            if (cmbWavelength.Items.Contains(GetMultilingualFromEnglish(
                Properties.Settings.Default.ILWavelength)))
            {
                cmbWavelength.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.
                Default.ILWavelength);
            }
            else
            {
                cmbWavelength.Text = GetMultilingualFromEnglish(
               Properties.Settings.Default.ILWavelength);
            }

            cmbWavelength.Tag = GetMultilingualFromEnglish(Properties.Settings.Default.ILWavelength);

            // update variables with saved settings value
            cmbOperator1.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.
                Default.ILOperator1);
            cmboperator2.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.
                Default.ILOperator2);
            txtminvalue.Tag = txtminvalue.Text = Properties.Settings.Default.ILMinvalue;
            txtmaxValue.Tag = txtmaxValue.Text = Properties.Settings.Default.ILMaxvalue;

            if (cmbOperator1.SelectedItem.ToString() == Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE)
            {
                txtminvalue.Enabled = false;
            }
            if (cmboperator2.SelectedItem.ToString() == Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE)
            {
                txtmaxValue.Enabled = false;
            }
            cmbParameters.Text = GetMultilingualFromEnglish(Properties.Settings.Default.ILparameters);

            Location = new System.Drawing.Point(0, 4);
        }

        /// <summary>
        /// get multilanguage value from english strValue
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private string GetMultilingualFromEnglish(string strValue)
        {
            string returnValue = strValue;
            switch (strValue)
            {
                case "All":
                    returnValue = Ralsanex.FastReporter.ElvoNix.Properties.Resources.ALL;
                    break;
                case "None":
                    returnValue = Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE;
                    break;
                case "InsertionLoss":
                    returnValue = Ralsanex.FastReporter.ElvoNix.Properties.Resources.InsertionLoss;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        ///  get english from strValue(multilanguage values)
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private string GetEnglishFromMultilingual(string strValue)
        {
            string returnValue = strValue;
            if (strValue.Equals(Ralsanex.FastReporter.ElvoNix.Properties.Resources.ALL))
            {
                returnValue = "All";
            }
            else if (strValue.Equals(Ralsanex.FastReporter.ElvoNix.Properties.Resources.NONE))
            {
                returnValue = "None";
            }
            else if (strValue.Equals(Ralsanex.FastReporter.ElvoNix.Properties.Resources.InsertionLoss))
            {
                returnValue = "InsertionLoss";
            }
            return returnValue;
        }

     #endregion

        #region Component Designer generated code

        /// <summary>    
        /// Clean up any resources being used.    
        /// </summary>    
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>  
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
	      this.components = new System.ComponentModel.Container()  ;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ralsanex.FastReporter.ElvoNix.UI.IlFilter));
            this.label6 = new System.Windows.Forms.Label();
            this.cmbWavelength = new System.Windows.Forms.ComboBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.txtmaxValue = new System.Windows.Forms.TextBox();
            this.cmboperator2 = new System.Windows.Forms.ComboBox();
            this.cmbParameters = new System.Windows.Forms.ComboBox();
            this.cmbOperator1 = new System.Windows.Forms.ComboBox();
            this.txtminvalue = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // cmbWavelength
            // 
            this.cmbWavelength.AccessibleDescription = null;
            this.cmbWavelength.AccessibleName = null;
            resources.ApplyResources(this.cmbWavelength, "cmbWavelength");
            this.cmbWavelength.BackgroundImage = null;
            this.cmbWavelength.Font = null;
            this.cmbWavelength.FormattingEnabled = true;
            this.cmbWavelength.Name = "cmbWavelength";
            this.toolTip1.SetToolTip(this.cmbWavelength, resources.GetString("cmbWavelength.ToolTip"));
            this.cmbWavelength.Validating += new System.ComponentModel.CancelEventHandler(this.cmbWavelength_Validating);
            this.cmbWavelength.SelectedIndexChanged += new System.EventHandler(this.cmbWavelength_SelectedIndexChanged);
            this.cmbWavelength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbWavelength_KeyPress);
            // 
            // lblUnit
            // 
            this.lblUnit.AccessibleDescription = null;
            this.lblUnit.AccessibleName = null;
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Font = null;
            this.lblUnit.Name = "lblUnit";
            this.toolTip1.SetToolTip(this.lblUnit, resources.GetString("lblUnit.ToolTip"));
            // 
            // txtmaxValue
            // 
            this.txtmaxValue.AccessibleDescription = null;
            this.txtmaxValue.AccessibleName = null;
            resources.ApplyResources(this.txtmaxValue, "txtmaxValue");
            this.txtmaxValue.BackgroundImage = null;
            this.txtmaxValue.Font = null;
            this.txtmaxValue.Name = "txtmaxValue";
            this.toolTip1.SetToolTip(this.txtmaxValue, resources.GetString("txtmaxValue.ToolTip"));
            this.txtmaxValue.Click += new System.EventHandler(this.txtValue_Click);
            this.txtmaxValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtvalue_KeyPress);
            this.txtmaxValue.Enter += new System.EventHandler(this.txtValue_Enter);
            this.txtmaxValue.MouseHover += new System.EventHandler(this.txtmaxValue_MouseHover);
            this.txtmaxValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtmaxValue_Validating);
            // 
            // cmboperator2
            // 
            this.cmboperator2.AccessibleDescription = null;
            this.cmboperator2.AccessibleName = null;
            resources.ApplyResources(this.cmboperator2, "cmboperator2");
            this.cmboperator2.BackgroundImage = null;
            this.cmboperator2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboperator2.Font = null;
            this.cmboperator2.FormattingEnabled = true;
            this.cmboperator2.Name = "cmboperator2";
            this.toolTip1.SetToolTip(this.cmboperator2, resources.GetString("cmboperator2.ToolTip"));
            this.cmboperator2.SelectedIndexChanged += new System.EventHandler(this.cmboperator2_SelectedIndexChanged);
            // 
            // cmbParameters
            // 
            this.cmbParameters.AccessibleDescription = null;
            this.cmbParameters.AccessibleName = null;
            resources.ApplyResources(this.cmbParameters, "cmbParameters");
            this.cmbParameters.BackgroundImage = null;
            this.cmbParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParameters.Font = null;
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
            this.cmbOperator1.AccessibleDescription = null;
            this.cmbOperator1.AccessibleName = null;
            resources.ApplyResources(this.cmbOperator1, "cmbOperator1");
            this.cmbOperator1.BackgroundImage = null;
            this.cmbOperator1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator1.Font = null;
            this.cmbOperator1.FormattingEnabled = true;
            this.cmbOperator1.Name = "cmbOperator1";
            this.toolTip1.SetToolTip(this.cmbOperator1, resources.GetString("cmbOperator1.ToolTip"));
            this.cmbOperator1.SelectedIndexChanged += new System.EventHandler(this.cmbOperator1_SelectedIndexChanged);
            // 
            // txtminvalue
            // 
            this.txtminvalue.AccessibleDescription = null;
            this.txtminvalue.AccessibleName = null;
            resources.ApplyResources(this.txtminvalue, "txtminvalue");
            this.txtminvalue.BackgroundImage = null;
            this.txtminvalue.Font = null;
            this.txtminvalue.Name = "txtminvalue";
            this.toolTip1.SetToolTip(this.txtminvalue, resources.GetString("txtminvalue.ToolTip"));
            this.txtminvalue.Click += new System.EventHandler(this.txtValue_Click);
            this.txtminvalue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtvalue_KeyPress);
            this.txtminvalue.Enter += new System.EventHandler(this.txtValue_Enter);
            this.txtminvalue.MouseHover += new System.EventHandler(this.txtminvalue_MouseHover);
            this.txtminvalue.Validating += new System.ComponentModel.CancelEventHandler(this.txtminvalue_Validating);
            // 
            // IlFilter
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.txtmaxValue);
            this.Controls.Add(this.cmboperator2);
            this.Controls.Add(this.cmbParameters);
            this.Controls.Add(this.cmbOperator1);
            this.Controls.Add(this.txtminvalue);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbWavelength);
            this.Font = null;
            this.Name = "IlFilter";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();

		   }
        #endregion
    }
}

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    internal partial class OrlFilter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrlFilter));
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
            // OrlFilter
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
            this.Name = "OrlFilter";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox cmbWavelength;
        private System.Windows.Forms.Label lblUnit;
        public System.Windows.Forms.TextBox txtmaxValue;
        public System.Windows.Forms.ComboBox cmboperator2;
        public System.Windows.Forms.ComboBox cmbParameters;
        public System.Windows.Forms.ComboBox cmbOperator1;
        public System.Windows.Forms.TextBox txtminvalue;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}

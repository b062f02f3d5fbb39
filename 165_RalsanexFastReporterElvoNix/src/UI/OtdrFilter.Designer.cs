using System;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    internal partial class OtdrFilter
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtdrFilter));
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbDirection = new System.Windows.Forms.ComboBox();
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
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // cmbDirection
            // 
            this.cmbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDirection.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDirection, "cmbDirection");
            this.cmbDirection.Name = "cmbDirection";
            this.toolTip1.SetToolTip(this.cmbDirection, resources.GetString("cmbDirection.ToolTip"));
            // 
            // cmbWavelength
            // 
            this.cmbWavelength.FormattingEnabled = true;
            resources.ApplyResources(this.cmbWavelength, "cmbWavelength");
            this.cmbWavelength.Name = "cmbWavelength";
            this.toolTip1.SetToolTip(this.cmbWavelength, resources.GetString("cmbWavelength.ToolTip"));
            this.cmbWavelength.SelectedIndexChanged += new System.EventHandler(this.cmbWavelength_SelectedIndexChanged);
            this.cmbWavelength.Validating += new System.ComponentModel.CancelEventHandler(this.cmbWavelength_Validating);
            this.cmbWavelength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbWavelength_KeyPress);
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
            this.txtmaxValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtmaxValue_Validating);
            this.txtmaxValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtvalue_KeyPress);
            this.txtmaxValue.MouseHover += new System.EventHandler(this.txtmaxValue_MouseHover);
            this.txtmaxValue.Enter += new System.EventHandler(this.txtValue_Enter);
            // 
            // cmboperator2
            // 
            this.cmboperator2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboperator2.FormattingEnabled = true;
            resources.ApplyResources(this.cmboperator2, "cmboperator2");
            this.cmboperator2.Name = "cmboperator2";
            this.toolTip1.SetToolTip(this.cmboperator2, resources.GetString("cmboperator2.ToolTip"));
            this.cmboperator2.SelectedIndexChanged += new System.EventHandler(this.cmboperator2_SelectedIndexChanged);
            // 
            // cmbParameters
            // 
            this.cmbParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParameters.FormattingEnabled = true;
            this.cmbParameters.Items.AddRange(new object[] {
            resources.GetString("cmbParameters.Items"),
            resources.GetString("cmbParameters.Items1")});
            resources.ApplyResources(this.cmbParameters, "cmbParameters");
            this.cmbParameters.Name = "cmbParameters";
            this.toolTip1.SetToolTip(this.cmbParameters, resources.GetString("cmbParameters.ToolTip"));
            this.cmbParameters.SelectedIndexChanged += new System.EventHandler(this.cmbParameters_SelectedIndexChanged);
            // 
            // cmbOperator1
            // 
            this.cmbOperator1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator1.FormattingEnabled = true;
            resources.ApplyResources(this.cmbOperator1, "cmbOperator1");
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
            this.txtminvalue.Validating += new System.ComponentModel.CancelEventHandler(this.txtminvalue_Validating);
            this.txtminvalue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtvalue_KeyPress);
            this.txtminvalue.MouseHover += new System.EventHandler(this.txtminvalue_MouseHover);
            this.txtminvalue.Enter += new System.EventHandler(this.txtValue_Enter);
            // 
            // OtdrFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.txtmaxValue);
            this.Controls.Add(this.cmboperator2);
            this.Controls.Add(this.cmbParameters);
            this.Controls.Add(this.cmbOperator1);
            this.Controls.Add(this.txtminvalue);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbDirection);
            this.Controls.Add(this.cmbWavelength);
            this.Name = "OtdrFilter";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox cmbDirection;
        public System.Windows.Forms.ComboBox cmbWavelength;
        public System.Windows.Forms.Label lblUnit;
        public System.Windows.Forms.TextBox txtmaxValue;
        public System.Windows.Forms.ComboBox cmboperator2;
        public System.Windows.Forms.ComboBox cmbParameters;
        public System.Windows.Forms.ComboBox cmbOperator1;
        public System.Windows.Forms.TextBox txtminvalue;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}

namespace Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl
{
    partial class SmartTemplateForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartTemplateForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblPercentage = new System.Windows.Forms.Label();
            this.Count = new System.Windows.Forms.Label();
            this.lblSelectedMeasurementCount2 = new System.Windows.Forms.Label();
            this.lblSelectedMeasurementCount1 = new System.Windows.Forms.Label();
            this.txtAddEventCount = new System.Windows.Forms.TextBox();
            this.txtDeleteEventCount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDeleteEventPercentage = new System.Windows.Forms.TextBox();
            this.txtAddEventPercentage = new System.Windows.Forms.TextBox();
            this.chkDeleteEventParameter = new System.Windows.Forms.CheckBox();
            this.chkInsertEventParameter = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.lblPercentage);
            this.panel1.Controls.Add(this.Count);
            this.panel1.Controls.Add(this.lblSelectedMeasurementCount2);
            this.panel1.Controls.Add(this.lblSelectedMeasurementCount1);
            this.panel1.Controls.Add(this.txtAddEventCount);
            this.panel1.Controls.Add(this.txtDeleteEventCount);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtDeleteEventPercentage);
            this.panel1.Controls.Add(this.txtAddEventPercentage);
            this.panel1.Controls.Add(this.chkDeleteEventParameter);
            this.panel1.Controls.Add(this.chkInsertEventParameter);
            this.panel1.Name = "panel1";
            // 
            // lblPercentage
            // 
            resources.ApplyResources(this.lblPercentage, "lblPercentage");
            this.lblPercentage.Name = "lblPercentage";
            // 
            // Count
            // 
            resources.ApplyResources(this.Count, "Count");
            this.Count.Name = "Count";
            // 
            // lblSelectedMeasurementCount2
            // 
            resources.ApplyResources(this.lblSelectedMeasurementCount2, "lblSelectedMeasurementCount2");
            this.lblSelectedMeasurementCount2.Name = "lblSelectedMeasurementCount2";
            // 
            // lblSelectedMeasurementCount1
            // 
            resources.ApplyResources(this.lblSelectedMeasurementCount1, "lblSelectedMeasurementCount1");
            this.lblSelectedMeasurementCount1.Name = "lblSelectedMeasurementCount1";
            // 
            // txtAddEventCount
            // 
            resources.ApplyResources(this.txtAddEventCount, "txtAddEventCount");
            this.txtAddEventCount.Name = "txtAddEventCount";
            this.txtAddEventCount.Enter += new System.EventHandler(this.txtAddEventCount_Enter);
            this.txtAddEventCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.smartTextBox_KeyPress);
            this.txtAddEventCount.Leave += new System.EventHandler(this.txtAddEventCount_Leave);
            // 
            // txtDeleteEventCount
            // 
            resources.ApplyResources(this.txtDeleteEventCount, "txtDeleteEventCount");
            this.txtDeleteEventCount.Name = "txtDeleteEventCount";
            this.txtDeleteEventCount.Enter += new System.EventHandler(this.txtDeleteEventCount_Enter);
            this.txtDeleteEventCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.smartTextBox_KeyPress);
            this.txtDeleteEventCount.Leave += new System.EventHandler(this.txtDeleteEventCount_Leave);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtDeleteEventPercentage
            // 
            resources.ApplyResources(this.txtDeleteEventPercentage, "txtDeleteEventPercentage");
            this.txtDeleteEventPercentage.BackColor = System.Drawing.Color.White;
            this.txtDeleteEventPercentage.Name = "txtDeleteEventPercentage";
            this.txtDeleteEventPercentage.Enter += new System.EventHandler(this.txtDeleteEventPercentage_Enter);
            this.txtDeleteEventPercentage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.smartTextBox_KeyPress);
            this.txtDeleteEventPercentage.Leave += new System.EventHandler(this.txtDeleteEventPercentage_Leave);
            // 
            // txtAddEventPercentage
            // 
            resources.ApplyResources(this.txtAddEventPercentage, "txtAddEventPercentage");
            this.txtAddEventPercentage.BackColor = System.Drawing.Color.White;
            this.txtAddEventPercentage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAddEventPercentage.Name = "txtAddEventPercentage";
            this.txtAddEventPercentage.Enter += new System.EventHandler(this.txtAddEventPercentage_Enter);
            this.txtAddEventPercentage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.smartTextBox_KeyPress);
            this.txtAddEventPercentage.Leave += new System.EventHandler(this.txtAddEventPercentage_Leave);
            // 
            // chkDeleteEventParameter
            // 
            resources.ApplyResources(this.chkDeleteEventParameter, "chkDeleteEventParameter");
            this.chkDeleteEventParameter.Name = "chkDeleteEventParameter";
            this.chkDeleteEventParameter.UseVisualStyleBackColor = true;
            this.chkDeleteEventParameter.CheckStateChanged += new System.EventHandler(this.chkDeleteEventParameter_CheckStateChanged);
            // 
            // chkInsertEventParameter
            // 
            resources.ApplyResources(this.chkInsertEventParameter, "chkInsertEventParameter");
            this.chkInsertEventParameter.Name = "chkInsertEventParameter";
            this.chkInsertEventParameter.UseVisualStyleBackColor = true;
            this.chkInsertEventParameter.CheckStateChanged += new System.EventHandler(this.chkInsertEventParameter_CheckStateChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // SmartTemplateForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "SmartTemplateForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.TextBox txtDeleteEventPercentage;
        public System.Windows.Forms.TextBox txtAddEventPercentage;
        public System.Windows.Forms.CheckBox chkDeleteEventParameter;
        public System.Windows.Forms.CheckBox chkInsertEventParameter;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPercentage;
        private System.Windows.Forms.Label Count;
        private System.Windows.Forms.Label lblSelectedMeasurementCount2;
        private System.Windows.Forms.Label lblSelectedMeasurementCount1;
        private System.Windows.Forms.TextBox txtAddEventCount;
        private System.Windows.Forms.TextBox txtDeleteEventCount;
    }
}

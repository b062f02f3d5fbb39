namespace Ralsanex.Otdr.MiniSeda
{
    partial class MainFormFiberTest
    {
        private System.ComponentModel.IContainer components;
        private Ralsanex.Kernos.Windows.Forms.GroupBox groupBoxMeasurement;
        private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxMeasurementPmd;
        private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxMeasurementCd;
        private Ralsanex.Kernos.Windows.Forms.GroupBox groupBoxFiberInformation;
        private System.Windows.Forms.Label labelFiberInfoName;
        private System.Windows.Forms.TextBox txtFiberPrefix;
        private System.Windows.Forms.Label labelFiberInfoNumber;
        private Ralsanex.Kernos.Windows.Forms.GroupBox groupBoxCurrentFiber;
        private Ralsanex.Kernos.Windows.Forms.Button btnDiscard;
        private Ralsanex.Kernos.Windows.Forms.Button btnAddToCable;
        private Ralsanex.Kernos.Windows.Forms.Button btnDetails;
        private System.Windows.Forms.ComboBox comboBoxThresholds;
        private System.Windows.Forms.Label labelThresholds;
        private System.Windows.Forms.TextBox txtCableID;
        private System.Windows.Forms.Label label1;
        private xTextBox txtFiberSuffix;
        private System.Windows.Forms.Timer timerEstimatedTime;
        private FiberTestControl fiberTestPanel;
        private System.Windows.Forms.ProgressBar progressBarMeasurement;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormFiberTest));
            this.groupBoxMeasurement = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.checkBoxMeasurementPmd = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.checkBoxMeasurementCd = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.groupBoxFiberInformation = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.txtFiberSuffix = new xTextBox();
            this.comboBoxThresholds = new System.Windows.Forms.ComboBox();
            this.labelThresholds = new System.Windows.Forms.Label();
            this.labelFiberInfoNumber = new System.Windows.Forms.Label();
            this.txtCableID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFiberPrefix = new System.Windows.Forms.TextBox();
            this.labelFiberInfoName = new System.Windows.Forms.Label();
            this.groupBoxCurrentFiber = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.btnDiscard = new Ralsanex.Kernos.Windows.Forms.Button();
            this.btnAddToCable = new Ralsanex.Kernos.Windows.Forms.Button();
            this.btnDetails = new Ralsanex.Kernos.Windows.Forms.Button();
            this.timerEstimatedTime = new System.Windows.Forms.Timer();
            this.progressBarMeasurement = new System.Windows.Forms.ProgressBar();
            this.fiberTestPanel = new FiberTestControl();
            this.groupBoxMeasurement.SuspendLayout();
            this.groupBoxFiberInformation.SuspendLayout();
            this.groupBoxCurrentFiber.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMeasurement
            // 
            resources.ApplyResources(this.groupBoxMeasurement, "groupBoxMeasurement");
            this.groupBoxMeasurement.Controls.Add(this.checkBoxMeasurementPmd);
            this.groupBoxMeasurement.Controls.Add(this.checkBoxMeasurementCd);
            this.groupBoxMeasurement.Name = "groupBoxMeasurement";
            // 
            // checkBoxMeasurementPmd
            // 
            resources.ApplyResources(this.checkBoxMeasurementPmd, "checkBoxMeasurementPmd");
            this.checkBoxMeasurementPmd.Checked = true;
            this.checkBoxMeasurementPmd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMeasurementPmd.Name = "checkBoxMeasurementPmd";
            this.checkBoxMeasurementPmd.CheckStateChanged += new System.EventHandler(this.checkBoxMeasurementPmd_CheckStateChanged);
            // 
            // checkBoxMeasurementCd
            // 
            resources.ApplyResources(this.checkBoxMeasurementCd, "checkBoxMeasurementCd");
            this.checkBoxMeasurementCd.Checked = true;
            this.checkBoxMeasurementCd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMeasurementCd.Name = "checkBoxMeasurementCd";
            this.checkBoxMeasurementCd.CheckStateChanged += new System.EventHandler(this.checkBoxMeasurementCd_CheckStateChanged);
            // 
            // groupBoxFiberInformation
            // 
            resources.ApplyResources(this.groupBoxFiberInformation, "groupBoxFiberInformation");
            this.groupBoxFiberInformation.Controls.Add(this.txtFiberSuffix);
            this.groupBoxFiberInformation.Controls.Add(this.comboBoxThresholds);
            this.groupBoxFiberInformation.Controls.Add(this.labelThresholds);
            this.groupBoxFiberInformation.Controls.Add(this.labelFiberInfoNumber);
            this.groupBoxFiberInformation.Controls.Add(this.txtCableID);
            this.groupBoxFiberInformation.Controls.Add(this.label1);
            this.groupBoxFiberInformation.Controls.Add(this.txtFiberPrefix);
            this.groupBoxFiberInformation.Controls.Add(this.labelFiberInfoName);
            this.groupBoxFiberInformation.Name = "groupBoxFiberInformation";
            // 
            // txtFiberSuffix
            // 
            resources.ApplyResources(this.txtFiberSuffix, "txtFiberSuffix");
            this.txtFiberSuffix.ControlLostFocus = null;
            this.txtFiberSuffix.DecimalDigitOnly = true;
            this.txtFiberSuffix.Name = "txtFiberSuffix";
            this.txtFiberSuffix.Tag = "Fiber Suffix";
            this.txtFiberSuffix.TextChanged += new System.EventHandler(this.txtFiberSuffix_TextChanged);
            // 
            // comboBoxThresholds
            // 
            resources.ApplyResources(this.comboBoxThresholds, "comboBoxThresholds");
            this.comboBoxThresholds.Name = "comboBoxThresholds";
            this.comboBoxThresholds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxThresholds.SelectedIndexChanged += new System.EventHandler(this.comboBoxThresholds_SelectedIndexChanged);
            // 
            // labelThresholds
            // 
            resources.ApplyResources(this.labelThresholds, "labelThresholds");
            this.labelThresholds.Name = "labelThresholds";
            // 
            // labelFiberInfoNumber
            // 
            resources.ApplyResources(this.labelFiberInfoNumber, "labelFiberInfoNumber");
            this.labelFiberInfoNumber.Name = "labelFiberInfoNumber";
            // 
            // txtCableID
            // 
            resources.ApplyResources(this.txtCableID, "txtCableID");
            this.txtCableID.Name = "txtCableID";
            this.txtCableID.TextChanged += new System.EventHandler(this.txtCableID_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtFiberPrefix
            // 
            resources.ApplyResources(this.txtFiberPrefix, "txtFiberPrefix");
            this.txtFiberPrefix.Name = "txtFiberPrefix";
            this.txtFiberPrefix.TextChanged += new System.EventHandler(this.txtFiberPrefix_TextChanged);
            // 
            // labelFiberInfoName
            // 
            resources.ApplyResources(this.labelFiberInfoName, "labelFiberInfoName");
            this.labelFiberInfoName.Name = "labelFiberInfoName";
            // 
            // groupBoxCurrentFiber
            // 
            resources.ApplyResources(this.groupBoxCurrentFiber, "groupBoxCurrentFiber");
            this.groupBoxCurrentFiber.Controls.Add(this.btnDiscard);
            this.groupBoxCurrentFiber.Controls.Add(this.btnAddToCable);
            this.groupBoxCurrentFiber.Controls.Add(this.btnDetails);
            this.groupBoxCurrentFiber.Name = "groupBoxCurrentFiber";
            // 
            // btnDiscard
            // 
            resources.ApplyResources(this.btnDiscard, "btnDiscard");
            this.btnDiscard.Name = "btnDiscard";
            this.btnDiscard.Click += new System.EventHandler(this.btnDiscard_Click);
            // 
            // btnAddToCable
            // 
            resources.ApplyResources(this.btnAddToCable, "btnAddToCable");
            this.btnAddToCable.Name = "btnAddToCable";
            this.btnAddToCable.Click += new System.EventHandler(this.btnAddToCable_Click);
            // 
            // btnDetails
            // 
            resources.ApplyResources(this.btnDetails, "btnDetails");
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            // 
            // timerEstimatedTime
            // 
            this.timerEstimatedTime.Enabled = true;
            this.timerEstimatedTime.Interval = 1000;
            this.timerEstimatedTime.Tick += new System.EventHandler(this.timerEstimatedTime_Tick);
            // 
            // progressBarMeasurement
            // 
            resources.ApplyResources(this.progressBarMeasurement, "progressBarMeasurement");
            this.progressBarMeasurement.Name = "progressBarMeasurement";
            // 
            // fiberTestPanel
            // 
            resources.ApplyResources(this.fiberTestPanel, "fiberTestPanel");
            this.fiberTestPanel.BackColor = System.Drawing.Color.White;
            this.fiberTestPanel.Name = "fiberTestPanel";
            this.fiberTestPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.fiberTestPanel_Paint);
            // 
            // MainFormFiberTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.progressBarMeasurement);
            this.Controls.Add(this.fiberTestPanel);
            this.Controls.Add(this.groupBoxCurrentFiber);
            this.Controls.Add(this.groupBoxFiberInformation);
            this.Controls.Add(this.groupBoxMeasurement);
            this.Name = "MainFormFiberTest";
            this.groupBoxMeasurement.ResumeLayout(false);
            this.groupBoxFiberInformation.ResumeLayout(false);
            this.groupBoxCurrentFiber.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

namespace Ralsanex.FastReporter.Instrument.UI.PushOfflineJob
{
    internal sealed partial class CreateJob
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TextBox txtJobName;
        private System.Windows.Forms.Label lblJobName;
        private System.Windows.Forms.GroupBox gbMeasurementType;
        private System.Windows.Forms.ComboBox cmbMeasurementType;
        private System.Windows.Forms.LinkLabel lbShowMore;
        private System.Windows.Forms.GroupBox gbTestPoints;
        private System.Windows.Forms.Button btnAddTestPoints;
        private System.Windows.Forms.Label lblNoTestPoints;
        private System.Windows.Forms.Panel pnlCustomProperties;
        private System.Windows.Forms.Label lblPlanDate;
        private System.Windows.Forms.TextBox txtLocationA;
        private System.Windows.Forms.Label lblLocationA;
        private System.Windows.Forms.TextBox txtOperatorA;
        private System.Windows.Forms.Label lblOperatorA;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.Label lblDueDate;
        private System.Windows.Forms.TextBox txtLocationB;
        private System.Windows.Forms.Label lblLocationB;
        private System.Windows.Forms.TextBox txtOperatorB;
        private System.Windows.Forms.Label lblOperatorB;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.DateTimePicker dtpPlanDate;
        private System.Windows.Forms.Panel pnlTestPoints;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateJob));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lbShowMore = new System.Windows.Forms.LinkLabel();
            this.gbTestPoints = new System.Windows.Forms.GroupBox();
            this.pnlTestPoints = new System.Windows.Forms.Panel();
            this.lblNoTestPoints = new System.Windows.Forms.Label();
            this.btnAddTestPoints = new System.Windows.Forms.Button();
            this.gbMeasurementType = new System.Windows.Forms.GroupBox();
            this.cmbMeasurementType = new System.Windows.Forms.ComboBox();
            this.txtJobName = new System.Windows.Forms.TextBox();
            this.lblJobName = new System.Windows.Forms.Label();
            this.pnlCustomProperties = new System.Windows.Forms.Panel();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.lblDueDate = new System.Windows.Forms.Label();
            this.txtLocationB = new System.Windows.Forms.TextBox();
            this.lblLocationB = new System.Windows.Forms.Label();
            this.txtOperatorB = new System.Windows.Forms.TextBox();
            this.lblOperatorB = new System.Windows.Forms.Label();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.dtpPlanDate = new System.Windows.Forms.DateTimePicker();
            this.lblPlanDate = new System.Windows.Forms.Label();
            this.txtLocationA = new System.Windows.Forms.TextBox();
            this.lblLocationA = new System.Windows.Forms.Label();
            this.txtOperatorA = new System.Windows.Forms.TextBox();
            this.lblOperatorA = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.gbTestPoints.SuspendLayout();
            this.gbMeasurementType.SuspendLayout();
            this.pnlCustomProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.lbShowMore);
            this.pnlMain.Controls.Add(this.gbTestPoints);
            this.pnlMain.Controls.Add(this.gbMeasurementType);
            this.pnlMain.Controls.Add(this.txtJobName);
            this.pnlMain.Controls.Add(this.lblJobName);
            this.pnlMain.Controls.Add(this.pnlCustomProperties);
            this.pnlMain.Name = "pnlMain";
            // 
            // lbShowMore
            // 
            resources.ApplyResources(this.lbShowMore, "lbShowMore");
            this.lbShowMore.LinkColor = System.Drawing.Color.FromArgb(0, 105, 170);
            this.lbShowMore.Name = "lbShowMore";
            this.lbShowMore.TabStop = true;
            this.lbShowMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LbShowMore_LinkClicked);
            // 
            // gbTestPoints
            // 
            this.gbTestPoints.Controls.Add(this.pnlTestPoints);
            this.gbTestPoints.Controls.Add(this.lblNoTestPoints);
            this.gbTestPoints.Controls.Add(this.btnAddTestPoints);
            resources.ApplyResources(this.gbTestPoints, "gbTestPoints");
            this.gbTestPoints.Name = "gbTestPoints";
            this.gbTestPoints.TabStop = false;
            // 
            // pnlTestPoints
            // 
            resources.ApplyResources(this.pnlTestPoints, "pnlTestPoints");
            this.pnlTestPoints.Name = "pnlTestPoints";
            // 
            // lblNoTestPoints
            // 
            resources.ApplyResources(this.lblNoTestPoints, "lblNoTestPoints");
            this.lblNoTestPoints.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblNoTestPoints.Name = "lblNoTestPoints";
            // 
            // btnAddTestPoints
            // 
            resources.ApplyResources(this.btnAddTestPoints, "btnAddTestPoints");
            this.btnAddTestPoints.Name = "btnAddTestPoints";
            this.btnAddTestPoints.UseVisualStyleBackColor = true;
            this.btnAddTestPoints.Click += new System.EventHandler(this.BtnAddTestPoints_Click);
            // 
            // gbMeasurementType
            // 
            this.gbMeasurementType.Controls.Add(this.cmbMeasurementType);
            resources.ApplyResources(this.gbMeasurementType, "gbMeasurementType");
            this.gbMeasurementType.Name = "gbMeasurementType";
            this.gbMeasurementType.TabStop = false;
            // 
            // cmbMeasurementType
            // 
            this.cmbMeasurementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeasurementType.FormattingEnabled = true;
            this.cmbMeasurementType.Items.AddRange(new object[] { resources.GetString("cmbMeasurementType.Items") });
            resources.ApplyResources(this.cmbMeasurementType, "cmbMeasurementType");
            this.cmbMeasurementType.Name = "cmbMeasurementType";
            // 
            // txtJobName
            // 
            resources.ApplyResources(this.txtJobName, "txtJobName");
            this.txtJobName.Name = "txtJobName";
            // 
            // lblJobName
            // 
            resources.ApplyResources(this.lblJobName, "lblJobName");
            this.lblJobName.Name = "lblJobName";
            // 
            // pnlCustomProperties
            // 
            this.pnlCustomProperties.Controls.Add(this.dtpDueDate);
            this.pnlCustomProperties.Controls.Add(this.lblDueDate);
            this.pnlCustomProperties.Controls.Add(this.txtLocationB);
            this.pnlCustomProperties.Controls.Add(this.lblLocationB);
            this.pnlCustomProperties.Controls.Add(this.txtOperatorB);
            this.pnlCustomProperties.Controls.Add(this.lblOperatorB);
            this.pnlCustomProperties.Controls.Add(this.txtCustomer);
            this.pnlCustomProperties.Controls.Add(this.lblCustomer);
            this.pnlCustomProperties.Controls.Add(this.dtpPlanDate);
            this.pnlCustomProperties.Controls.Add(this.lblPlanDate);
            this.pnlCustomProperties.Controls.Add(this.txtLocationA);
            this.pnlCustomProperties.Controls.Add(this.lblLocationA);
            this.pnlCustomProperties.Controls.Add(this.txtOperatorA);
            this.pnlCustomProperties.Controls.Add(this.lblOperatorA);
            this.pnlCustomProperties.Controls.Add(this.txtCompany);
            this.pnlCustomProperties.Controls.Add(this.lblCompany);
            resources.ApplyResources(this.pnlCustomProperties, "pnlCustomProperties");
            this.pnlCustomProperties.Name = "pnlCustomProperties";
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Checked = false;
            resources.ApplyResources(this.dtpDueDate, "dtpDueDate");
            this.dtpDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Visible = false;
            this.dtpDueDate.ValueChanged += new System.EventHandler(this.DateTimePicker_ValueChanged);
            this.dtpDueDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DateTimePicker_KeyDown);
            // 
            // lblDueDate
            // 
            resources.ApplyResources(this.lblDueDate, "lblDueDate");
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Visible = false;
            // 
            // txtLocationB
            // 
            resources.ApplyResources(this.txtLocationB, "txtLocationB");
            this.txtLocationB.Name = "txtLocationB";
            this.txtLocationB.Visible = false;
            // 
            // lblLocationB
            // 
            resources.ApplyResources(this.lblLocationB, "lblLocationB");
            this.lblLocationB.Name = "lblLocationB";
            this.lblLocationB.Visible = false;
            // 
            // txtOperatorB
            // 
            resources.ApplyResources(this.txtOperatorB, "txtOperatorB");
            this.txtOperatorB.Name = "txtOperatorB";
            // 
            // lblOperatorB
            // 
            resources.ApplyResources(this.lblOperatorB, "lblOperatorB");
            this.lblOperatorB.Name = "lblOperatorB";
            // 
            // txtCustomer
            // 
            resources.ApplyResources(this.txtCustomer, "txtCustomer");
            this.txtCustomer.Name = "txtCustomer";
            // 
            // lblCustomer
            // 
            resources.ApplyResources(this.lblCustomer, "lblCustomer");
            this.lblCustomer.Name = "lblCustomer";
            // 
            // dtpPlanDate
            // 
            this.dtpPlanDate.Checked = false;
            resources.ApplyResources(this.dtpPlanDate, "dtpPlanDate");
            this.dtpPlanDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPlanDate.Name = "dtpPlanDate";
            this.dtpPlanDate.Visible = false;
            this.dtpPlanDate.ValueChanged += new System.EventHandler(this.DateTimePicker_ValueChanged);
            this.dtpPlanDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DateTimePicker_KeyDown);
            // 
            // lblPlanDate
            // 
            resources.ApplyResources(this.lblPlanDate, "lblPlanDate");
            this.lblPlanDate.Name = "lblPlanDate";
            this.lblPlanDate.Visible = false;
            // 
            // txtLocationA
            // 
            resources.ApplyResources(this.txtLocationA, "txtLocationA");
            this.txtLocationA.Name = "txtLocationA";
            this.txtLocationA.Visible = false;
            // 
            // lblLocationA
            // 
            resources.ApplyResources(this.lblLocationA, "lblLocationA");
            this.lblLocationA.Name = "lblLocationA";
            this.lblLocationA.Visible = false;
            // 
            // txtOperatorA
            // 
            resources.ApplyResources(this.txtOperatorA, "txtOperatorA");
            this.txtOperatorA.Name = "txtOperatorA";
            // 
            // lblOperatorA
            // 
            resources.ApplyResources(this.lblOperatorA, "lblOperatorA");
            this.lblOperatorA.Name = "lblOperatorA";
            // 
            // txtCompany
            // 
            resources.ApplyResources(this.txtCompany, "txtCompany");
            this.txtCompany.Name = "txtCompany";
            // 
            // lblCompany
            // 
            resources.ApplyResources(this.lblCompany, "lblCompany");
            this.lblCompany.Name = "lblCompany";
            // 
            // CreateJob
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "CreateJob";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.gbTestPoints.ResumeLayout(false);
            this.gbTestPoints.PerformLayout();
            this.gbMeasurementType.ResumeLayout(false);
            this.pnlCustomProperties.ResumeLayout(false);
            this.pnlCustomProperties.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

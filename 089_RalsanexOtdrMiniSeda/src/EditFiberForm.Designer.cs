namespace Ralsanex.Otdr.MiniSeda
{
    partial class EditFiberForm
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditFiberForm));
            this.comboBoxFiberType = new System.Windows.Forms.ComboBox();
            this.comboBoxCurveFitting = new System.Windows.Forms.ComboBox();
            this.comboBoxThresholds = new System.Windows.Forms.ComboBox();
            this.richTextComments = new System.Windows.Forms.TextBox();
            this.groupBoxCableInfo = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.lblCableId = new System.Windows.Forms.Label();
            this.lblComments = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblFiberName = new System.Windows.Forms.Label();
            this.txtCableID = new System.Windows.Forms.TextBox();
            this.txtFiberName = new System.Windows.Forms.TextBox();
            this.groupBoxJobInfo = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.lbljobId = new System.Windows.Forms.Label();
            this.txtJobID = new System.Windows.Forms.TextBox();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.lblLocationA = new System.Windows.Forms.Label();
            this.txtLocationA = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblLocationB = new System.Windows.Forms.Label();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.txtLocationB = new System.Windows.Forms.TextBox();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblOperator = new System.Windows.Forms.Label();
            this.txtOperator = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtMaxRangeLimitMax = new xTextBox();
            this.txtMaxRangeLimitMin = new xTextBox();
            this.lblUnitMax = new System.Windows.Forms.Label();
            this.lblUnitMin = new System.Windows.Forms.Label();
            this.lblLimitMaximum = new System.Windows.Forms.Label();
            this.lblLimitMinimum = new System.Windows.Forms.Label();
            this.SeparatorCDTitle2 = new Ralsanex.Kernos.Windows.Forms.Separator();
            this.lblFit = new System.Windows.Forms.Label();
            this.lblFiberType = new System.Windows.Forms.Label();
            this.lblTresholds = new System.Windows.Forms.Label();
            this.SeparatorPMDTitle = new Ralsanex.Kernos.Windows.Forms.Separator();
            this.SeparatorCDTitle = new Ralsanex.Kernos.Windows.Forms.Separator();
            this.buttonJobInformation = new Ralsanex.Kernos.Windows.Forms.Button();
            this.buttonCableInformation = new Ralsanex.Kernos.Windows.Forms.Button();
            this.btnKbd = new Ralsanex.Kernos.Windows.Forms.Button();
            this.groupBoxFiber = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.btnDefaultAnalysisRange = new System.Windows.Forms.Button();
            this.xSeparatorAnalysisRange = new Ralsanex.Kernos.Windows.Forms.Separator();
            this.groupBoxThreshold = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.txtDispersion1550Value = new xTextBox();
            this.txtCoefficient1550Value = new xTextBox();
            this.lblCoefficient = new System.Windows.Forms.Label();
            this.lblPmd = new System.Windows.Forms.Label();
            this.lblUnitDispersionMax = new System.Windows.Forms.Label();
            this.lblUnitCoefficient1550 = new System.Windows.Forms.Label();
            this.lblUnitDispersion1550 = new System.Windows.Forms.Label();
            this.checkBoxPmdCoefficient = new System.Windows.Forms.CheckBox();
            this.checkBoxPmd = new System.Windows.Forms.CheckBox();
            this.txtPmdCoefficientValue = new xTextBox();
            this.txtPmdValue = new xTextBox();
            this.txtDispersionMaxValue = new xTextBox();
            this.checkBoxDispersionMax = new System.Windows.Forms.CheckBox();
            this.checkBoxCoefficient1550 = new System.Windows.Forms.CheckBox();
            this.checkBoxDispersion1550 = new System.Windows.Forms.CheckBox();
            this.buttonThreshold = new Ralsanex.Kernos.Windows.Forms.Button();
            this.buttonAnalysis = new Ralsanex.Kernos.Windows.Forms.Button();
            this.groupBoxCableInfo.SuspendLayout();
            this.groupBoxJobInfo.SuspendLayout();
            this.groupBoxFiber.SuspendLayout();
            this.groupBoxThreshold.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxFiberType
            // 
            resources.ApplyResources(this.comboBoxFiberType, "comboBoxFiberType");
            this.comboBoxFiberType.Name = "comboBoxFiberType";
            this.comboBoxFiberType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFiberType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFiberType_SelectedIndexChanged);
            // 
            // comboBoxCurveFitting
            // 
            resources.ApplyResources(this.comboBoxCurveFitting, "comboBoxCurveFitting");
            this.comboBoxCurveFitting.Name = "comboBoxCurveFitting";
            this.comboBoxCurveFitting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            // 
            // comboBoxThresholds
            // 
            resources.ApplyResources(this.comboBoxThresholds, "comboBoxThresholds");
            this.comboBoxThresholds.Name = "comboBoxThresholds";
            this.comboBoxThresholds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxThresholds.SelectedIndexChanged += new System.EventHandler(this.comboBoxThresholds_SelectedIndexChanged);
            // 
            // richTextComments
            // 
            resources.ApplyResources(this.richTextComments, "richTextComments");
            this.richTextComments.Name = "richTextComments";
            // 
            // groupBoxCableInfo
            // 
            resources.ApplyResources(this.groupBoxCableInfo, "groupBoxCableInfo");
            this.groupBoxCableInfo.Controls.Add(this.lblCableId);
            this.groupBoxCableInfo.Controls.Add(this.lblComments);
            this.groupBoxCableInfo.Controls.Add(this.txtDate);
            this.groupBoxCableInfo.Controls.Add(this.lblDate);
            this.groupBoxCableInfo.Controls.Add(this.lblFiberName);
            this.groupBoxCableInfo.Controls.Add(this.richTextComments);
            this.groupBoxCableInfo.Controls.Add(this.txtCableID);
            this.groupBoxCableInfo.Controls.Add(this.txtFiberName);
            this.groupBoxCableInfo.Name = "groupBoxCableInfo";
            // 
            // lblCableId
            // 
            resources.ApplyResources(this.lblCableId, "lblCableId");
            this.lblCableId.Name = "lblCableId";
            // 
            // lblComments
            // 
            resources.ApplyResources(this.lblComments, "lblComments");
            this.lblComments.Name = "lblComments";
            // 
            // txtDate
            // 
            resources.ApplyResources(this.txtDate, "txtDate");
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            // 
            // lblFiberName
            // 
            resources.ApplyResources(this.lblFiberName, "lblFiberName");
            this.lblFiberName.Name = "lblFiberName";
            // 
            // txtCableID
            // 
            resources.ApplyResources(this.txtCableID, "txtCableID");
            this.txtCableID.Name = "txtCableID";

            // 
            // txtFiberName
            // 
            resources.ApplyResources(this.txtFiberName, "txtFiberName");
            this.txtFiberName.Name = "txtFiberName";

            // 
            // groupBoxJobInfo
            // 
            resources.ApplyResources(this.groupBoxJobInfo, "groupBoxJobInfo");
            this.groupBoxJobInfo.Controls.Add(this.lbljobId);
            this.groupBoxJobInfo.Controls.Add(this.txtJobID);
            this.groupBoxJobInfo.Controls.Add(this.txtCustomer);
            this.groupBoxJobInfo.Controls.Add(this.lblLocationA);
            this.groupBoxJobInfo.Controls.Add(this.txtLocationA);
            this.groupBoxJobInfo.Controls.Add(this.lblCompany);
            this.groupBoxJobInfo.Controls.Add(this.lblLocationB);
            this.groupBoxJobInfo.Controls.Add(this.lblCustomer);
            this.groupBoxJobInfo.Controls.Add(this.txtLocationB);
            this.groupBoxJobInfo.Controls.Add(this.txtCompany);
            this.groupBoxJobInfo.Controls.Add(this.lblOperator);
            this.groupBoxJobInfo.Controls.Add(this.txtOperator);
            this.groupBoxJobInfo.Name = "groupBoxJobInfo";
            this.groupBoxJobInfo.Click += new System.EventHandler(this.groupBoxJobInfo_Click);
            // 
            // lbljobId
            // 
            resources.ApplyResources(this.lbljobId, "lbljobId");
            this.lbljobId.Name = "lbljobId";
            // 
            // txtJobID
            // 
            resources.ApplyResources(this.txtJobID, "txtJobID");
            this.txtJobID.Name = "txtJobID";
            // 
            // txtCustomer
            // 
            resources.ApplyResources(this.txtCustomer, "txtCustomer");
            this.txtCustomer.Name = "txtCustomer";
            // 
            // lblLocationA
            // 
            resources.ApplyResources(this.lblLocationA, "lblLocationA");
            this.lblLocationA.Name = "lblLocationA";
            // 
            // txtLocationA
            // 
            resources.ApplyResources(this.txtLocationA, "txtLocationA");
            this.txtLocationA.Name = "txtLocationA";
            // 
            // lblCompany
            // 
            resources.ApplyResources(this.lblCompany, "lblCompany");
            this.lblCompany.Name = "lblCompany";
            // 
            // lblLocationB
            // 
            resources.ApplyResources(this.lblLocationB, "lblLocationB");
            this.lblLocationB.Name = "lblLocationB";
            // 
            // lblCustomer
            // 
            resources.ApplyResources(this.lblCustomer, "lblCustomer");
            this.lblCustomer.Name = "lblCustomer";
            // 
            // txtLocationB
            // 
            resources.ApplyResources(this.txtLocationB, "txtLocationB");
            this.txtLocationB.Name = "txtLocationB";
            // 
            // txtCompany
            // 
            resources.ApplyResources(this.txtCompany, "txtCompany");
            this.txtCompany.Name = "txtCompany";
            // 
            // lblOperator
            // 
            resources.ApplyResources(this.lblOperator, "lblOperator");
            this.lblOperator.Name = "lblOperator";
            // 
            // txtOperator
            // 
            resources.ApplyResources(this.txtOperator, "txtOperator");
            this.txtOperator.Name = "txtOperator";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            // 
            // txtMaxRangeLimitMax
            // 
            resources.ApplyResources(this.txtMaxRangeLimitMax, "txtMaxRangeLimitMax");
            this.txtMaxRangeLimitMax.ControlLostFocus = null;
            this.txtMaxRangeLimitMax.DecimalDigitOnly = true;
            this.txtMaxRangeLimitMax.Name = "txtMaxRangeLimitMax";
            this.txtMaxRangeLimitMax.Tag = "Analysis Range Maximum";
            // 
            // txtMaxRangeLimitMin
            // 
            resources.ApplyResources(this.txtMaxRangeLimitMin, "txtMaxRangeLimitMin");
            this.txtMaxRangeLimitMin.ControlLostFocus = null;
            this.txtMaxRangeLimitMin.DecimalDigitOnly = true;
            this.txtMaxRangeLimitMin.Name = "txtMaxRangeLimitMin";
            this.txtMaxRangeLimitMin.Tag = "Analysis Range Minimum";
            // 
            // lblUnitMax
            // 
            resources.ApplyResources(this.lblUnitMax, "lblUnitMax");
            this.lblUnitMax.Name = "lblUnitMax";
            // 
            // lblUnitMin
            // 
            resources.ApplyResources(this.lblUnitMin, "lblUnitMin");
            this.lblUnitMin.Name = "lblUnitMin";
            // 
            // lblLimitMaximum
            // 
            resources.ApplyResources(this.lblLimitMaximum, "lblLimitMaximum");
            this.lblLimitMaximum.Name = "lblLimitMaximum";
            // 
            // lblLimitMinimum
            // 
            resources.ApplyResources(this.lblLimitMinimum, "lblLimitMinimum");
            this.lblLimitMinimum.Name = "lblLimitMinimum";
            // 
            // SeparatorCDTitle2
            // 
            resources.ApplyResources(this.SeparatorCDTitle2, "SeparatorCDTitle2");
            this.SeparatorCDTitle2.Name = "SeparatorCDTitle2";
            // 
            // lblFit
            // 
            resources.ApplyResources(this.lblFit, "lblFit");
            this.lblFit.Name = "lblFit";
            // 
            // lblFiberType
            // 
            resources.ApplyResources(this.lblFiberType, "lblFiberType");
            this.lblFiberType.Name = "lblFiberType";
            // 
            // lblTresholds
            // 
            resources.ApplyResources(this.lblTresholds, "lblTresholds");
            this.lblTresholds.Name = "lblTresholds";
            // 
            // SeparatorPMDTitle
            // 
            resources.ApplyResources(this.SeparatorPMDTitle, "SeparatorPMDTitle");
            this.SeparatorPMDTitle.Name = "SeparatorPMDTitle";
            // 
            // SeparatorCDTitle
            // 
            resources.ApplyResources(this.SeparatorCDTitle, "SeparatorCDTitle");
            this.SeparatorCDTitle.Name = "SeparatorCDTitle";
            this.SeparatorCDTitle.Click += new System.EventHandler(this.SeparatorCDTitle_Click);
            //
            // buttonJobInformation
            //  

            resources.ApplyResources(this.buttonJobInformation, "buttonJobInformation");
            this.buttonJobInformation.Name = "buttonJobInformation";
            this.buttonJobInformation.Tag = "1";
            this.buttonJobInformation.Click += new System.EventHandler(this.buttonJobInformation_Click);
            // 
            // buttonCableInformation
            // 
            resources.ApplyResources(this.buttonCableInformation, "buttonCableInformation");
            this.buttonCableInformation.BackColor = System.Drawing.SystemColors.Highlight;
            this.buttonCableInformation.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.buttonCableInformation.Name = "buttonCableInformation";
            this.buttonCableInformation.Tag = "0";
            this.buttonCableInformation.Click += new System.EventHandler(this.buttonInformation_Click);
            // 
            // btnKbd
            // 
            this.btnKbd.ActiveBackColor = System.Drawing.SystemColors.ControlDark;
            this.btnKbd.ActiveForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.btnKbd, "btnKbd");
            this.btnKbd.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnKbd.DisabledBorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnKbd.Image = ((System.Drawing.Image)(resources.GetObject("btnKbd.Image")));
            this.btnKbd.Name = "btnKbd";
            this.btnKbd.Click += new System.EventHandler(this.btnKbd_Click);
            // 
            // groupBoxFiber
            // 
            resources.ApplyResources(this.groupBoxFiber, "groupBoxFiber");
            this.groupBoxFiber.Controls.Add(this.lblFit);
            this.groupBoxFiber.Controls.Add(this.comboBoxCurveFitting);
            this.groupBoxFiber.Controls.Add(this.comboBoxFiberType);
            this.groupBoxFiber.Controls.Add(this.lblUnitMin);
            this.groupBoxFiber.Controls.Add(this.lblUnitMax);
            this.groupBoxFiber.Controls.Add(this.btnDefaultAnalysisRange);
            this.groupBoxFiber.Controls.Add(this.txtMaxRangeLimitMin);
            this.groupBoxFiber.Controls.Add(this.txtMaxRangeLimitMax);
            this.groupBoxFiber.Controls.Add(this.lblLimitMaximum);
            this.groupBoxFiber.Controls.Add(this.lblLimitMinimum);
            this.groupBoxFiber.Controls.Add(this.xSeparatorAnalysisRange);
            this.groupBoxFiber.Controls.Add(this.SeparatorCDTitle2);
            this.groupBoxFiber.Controls.Add(this.lblFiberType);
            this.groupBoxFiber.Name = "groupBoxFiber";
            // 
            // btnDefaultAnalysisRange
            // 
            resources.ApplyResources(this.btnDefaultAnalysisRange, "btnDefaultAnalysisRange");
            this.btnDefaultAnalysisRange.Name = "btnDefaultAnalysisRange";
            this.btnDefaultAnalysisRange.Click += new System.EventHandler(this.btnDefaultAnalysisRange_Click);
            // 
            // xSeparatorAnalysisRange
            // 
            resources.ApplyResources(this.xSeparatorAnalysisRange, "xSeparatorAnalysisRange");
            this.xSeparatorAnalysisRange.Name = "xSeparatorAnalysisRange";
            // 
            // groupBoxThreshold
            // 
            resources.ApplyResources(this.groupBoxThreshold, "groupBoxThreshold");
            this.groupBoxThreshold.Controls.Add(this.txtDispersion1550Value);
            this.groupBoxThreshold.Controls.Add(this.txtCoefficient1550Value);
            this.groupBoxThreshold.Controls.Add(this.lblCoefficient);
            this.groupBoxThreshold.Controls.Add(this.lblPmd);
            this.groupBoxThreshold.Controls.Add(this.lblUnitDispersionMax);
            this.groupBoxThreshold.Controls.Add(this.lblUnitCoefficient1550);
            this.groupBoxThreshold.Controls.Add(this.lblUnitDispersion1550);
            this.groupBoxThreshold.Controls.Add(this.checkBoxPmdCoefficient);
            this.groupBoxThreshold.Controls.Add(this.checkBoxPmd);
            this.groupBoxThreshold.Controls.Add(this.comboBoxThresholds);
            this.groupBoxThreshold.Controls.Add(this.SeparatorCDTitle);
            this.groupBoxThreshold.Controls.Add(this.SeparatorPMDTitle);
            this.groupBoxThreshold.Controls.Add(this.txtPmdCoefficientValue);
            this.groupBoxThreshold.Controls.Add(this.txtPmdValue);
            this.groupBoxThreshold.Controls.Add(this.txtDispersionMaxValue);
            this.groupBoxThreshold.Controls.Add(this.checkBoxDispersionMax);
            this.groupBoxThreshold.Controls.Add(this.checkBoxCoefficient1550);
            this.groupBoxThreshold.Controls.Add(this.checkBoxDispersion1550);
            this.groupBoxThreshold.Controls.Add(this.lblTresholds);
            this.groupBoxThreshold.Name = "groupBoxThreshold";
            // 
            // txtDispersion1550Value
            // 
            resources.ApplyResources(this.txtDispersion1550Value, "txtDispersion1550Value");
            this.txtDispersion1550Value.ControlLostFocus = null;
            this.txtDispersion1550Value.DecimalDigitOnly = true;
            this.txtDispersion1550Value.Name = "txtDispersion1550Value";
            this.txtDispersion1550Value.Tag = "Dispersion (1550 nm)";
            // 
            // txtCoefficient1550Value
            // 
            resources.ApplyResources(this.txtCoefficient1550Value, "txtCoefficient1550Value");
            this.txtCoefficient1550Value.ControlLostFocus = null;
            this.txtCoefficient1550Value.DecimalDigitOnly = true;
            this.txtCoefficient1550Value.Name = "txtCoefficient1550Value";
            this.txtCoefficient1550Value.Tag = "Coefficient (1550 nm)";
            // 
            // lblCoefficient
            // 
            resources.ApplyResources(this.lblCoefficient, "lblCoefficient");
            this.lblCoefficient.Name = "lblCoefficient";
            // 
            // lblPmd
            // 
            resources.ApplyResources(this.lblPmd, "lblPmd");
            this.lblPmd.Name = "lblPmd";
            // 
            // lblUnitDispersionMax
            // 
            resources.ApplyResources(this.lblUnitDispersionMax, "lblUnitDispersionMax");
            this.lblUnitDispersionMax.Name = "lblUnitDispersionMax";
            // 
            // lblUnitCoefficient1550
            // 
            resources.ApplyResources(this.lblUnitCoefficient1550, "lblUnitCoefficient1550");
            this.lblUnitCoefficient1550.Name = "lblUnitCoefficient1550";
            // 
            // lblUnitDispersion1550
            // 
            resources.ApplyResources(this.lblUnitDispersion1550, "lblUnitDispersion1550");
            this.lblUnitDispersion1550.Name = "lblUnitDispersion1550";
            // 
            // checkBoxPmdCoefficient
            // 
            resources.ApplyResources(this.checkBoxPmdCoefficient, "checkBoxPmdCoefficient");
            this.checkBoxPmdCoefficient.Name = "checkBoxPmdCoefficient";
            this.checkBoxPmdCoefficient.CheckStateChanged += new System.EventHandler(this.checkBoxPmdCoefficient_CheckedChanged);
            // 
            // checkBoxPmd
            // 
            resources.ApplyResources(this.checkBoxPmd, "checkBoxPmd");
            this.checkBoxPmd.Name = "checkBoxPmd";
            this.checkBoxPmd.Tag = "";
            this.checkBoxPmd.CheckStateChanged += new System.EventHandler(this.checkBoxPmd_CheckedChanged);
            // 
            // txtPmdCoefficientValue
            // 
            resources.ApplyResources(this.txtPmdCoefficientValue, "txtPmdCoefficientValue");
            this.txtPmdCoefficientValue.ControlLostFocus = null;
            this.txtPmdCoefficientValue.DecimalDigitOnly = true;
            this.txtPmdCoefficientValue.Name = "txtPmdCoefficientValue";
            this.txtPmdCoefficientValue.Tag = "PMD coefficient";
            // 
            // txtPmdValue
            // 
            resources.ApplyResources(this.txtPmdValue, "txtPmdValue");
            this.txtPmdValue.ControlLostFocus = null;
            this.txtPmdValue.DecimalDigitOnly = true;
            this.txtPmdValue.Name = "txtPmdValue";
            this.txtPmdValue.Tag = "PMD";
            // 
            // txtDispersionMaxValue
            // 
            resources.ApplyResources(this.txtDispersionMaxValue, "txtDispersionMaxValue");
            this.txtDispersionMaxValue.ControlLostFocus = null;
            this.txtDispersionMaxValue.DecimalDigitOnly = true;
            this.txtDispersionMaxValue.Name = "txtDispersionMaxValue";
            this.txtDispersionMaxValue.Tag = "Max. dispersion";
            // 
            // checkBoxDispersionMax
            // 
            resources.ApplyResources(this.checkBoxDispersionMax, "checkBoxDispersionMax");
            this.checkBoxDispersionMax.Name = "checkBoxDispersionMax";
            this.checkBoxDispersionMax.CheckStateChanged += new System.EventHandler(this.checkBoxDispersionMax_CheckedChanged);
            // 
            // checkBoxCoefficient1550
            // 
            resources.ApplyResources(this.checkBoxCoefficient1550, "checkBoxCoefficient1550");
            this.checkBoxCoefficient1550.Name = "checkBoxCoefficient1550";
            this.checkBoxCoefficient1550.CheckStateChanged += new System.EventHandler(this.checkBoxCoefficient1550_CheckedChanged);
            // 
            // checkBoxDispersion1550
            // 
            resources.ApplyResources(this.checkBoxDispersion1550, "checkBoxDispersion1550");
            this.checkBoxDispersion1550.Name = "checkBoxDispersion1550";
            this.checkBoxDispersion1550.CheckStateChanged += new System.EventHandler(this.checkBoxDispersion1550_CheckedChanged);
            // 
            // buttonThreshold
            // 
            resources.ApplyResources(this.buttonThreshold, "buttonThreshold");
            this.buttonThreshold.Name = "buttonThreshold";
            this.buttonThreshold.Tag = "2";
            this.buttonThreshold.Click += new System.EventHandler(this.buttonThreshold_Click);
            // 
            // buttonAnalysis
            // 
            resources.ApplyResources(this.buttonAnalysis, "buttonAnalysis");
            this.buttonAnalysis.Name = "buttonAnalysis";
            this.buttonAnalysis.Tag = "3";
            this.buttonAnalysis.Click += new System.EventHandler(this.buttonAnalysis_Click);
            // 
            // EditFiberForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnKbd);
            this.Controls.Add(this.buttonCableInformation);
            this.Controls.Add(this.buttonAnalysis);
            this.Controls.Add(this.buttonThreshold);
            this.Controls.Add(this.buttonJobInformation);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBoxThreshold);
            this.Controls.Add(this.groupBoxCableInfo);
            this.Controls.Add(this.groupBoxJobInfo);
            this.Controls.Add(this.groupBoxFiber);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditFiberForm";
            this.Tag = "Modifier fibre";
            this.groupBoxCableInfo.ResumeLayout(false);
            this.groupBoxJobInfo.ResumeLayout(false);
            this.groupBoxFiber.ResumeLayout(false);
            this.groupBoxThreshold.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxFiberType;
        private System.Windows.Forms.ComboBox comboBoxCurveFitting;
        private System.Windows.Forms.ComboBox comboBoxThresholds;
        private System.Windows.Forms.TextBox richTextComments;
        private Kernos.Windows.Forms.GroupBox groupBoxCableInfo;
        private Kernos.Windows.Forms.Separator SeparatorPMDTitle;
        private Kernos.Windows.Forms.Separator SeparatorCDTitle;
        private System.Windows.Forms.Label lblFiberName;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblFiberType;
        private System.Windows.Forms.Label lblFit;
        private System.Windows.Forms.Label lblTresholds;
        private System.Windows.Forms.Label lblComments;
        private System.Windows.Forms.TextBox txtFiberName;
        private System.Windows.Forms.TextBox txtDate;
        private Kernos.Windows.Forms.Button buttonJobInformation;
        private Kernos.Windows.Forms.Button buttonCableInformation;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.TextBox txtOperator;
        private System.Windows.Forms.Label lblOperator;
        private System.Windows.Forms.TextBox txtCableID;
        private System.Windows.Forms.Label lblCableId;
        private System.Windows.Forms.TextBox txtJobID;
        private System.Windows.Forms.Label lbljobId;
        private System.Windows.Forms.TextBox txtLocationA;
        private System.Windows.Forms.Label lblLocationA;
        private System.Windows.Forms.TextBox txtLocationB;
        private System.Windows.Forms.Label lblLocationB;
        private Kernos.Windows.Forms.GroupBox groupBoxJobInfo;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private Kernos.Windows.Forms.Button btnKbd;
        private Kernos.Windows.Forms.Separator SeparatorCDTitle2;
        private xTextBox txtMaxRangeLimitMax;
        private xTextBox txtMaxRangeLimitMin;
        private System.Windows.Forms.Label lblUnitMax;
        private System.Windows.Forms.Label lblUnitMin;
        private System.Windows.Forms.Label lblLimitMaximum;
        private System.Windows.Forms.Label lblLimitMinimum;
        private Kernos.Windows.Forms.GroupBox groupBoxFiber;
        private Kernos.Windows.Forms.GroupBox groupBoxThreshold;
        private System.Windows.Forms.Button btnDefaultAnalysisRange;
        private Kernos.Windows.Forms.Separator xSeparatorAnalysisRange;
        private System.Windows.Forms.CheckBox checkBoxDispersion1550;
        private System.Windows.Forms.CheckBox checkBoxCoefficient1550;
        private System.Windows.Forms.CheckBox checkBoxPmdCoefficient;
        private System.Windows.Forms.CheckBox checkBoxPmd;
        private System.Windows.Forms.CheckBox checkBoxDispersionMax;
        private xTextBox txtDispersion1550Value;
        private xTextBox txtCoefficient1550Value;
        private xTextBox txtPmdCoefficientValue;
        private xTextBox txtPmdValue;
        private xTextBox txtDispersionMaxValue;
        private Kernos.Windows.Forms.Button buttonThreshold;
        private Kernos.Windows.Forms.Button buttonAnalysis;

        private System.Windows.Forms.Label lblCoefficient;
        private System.Windows.Forms.Label lblPmd;
        private System.Windows.Forms.Label lblUnitDispersionMax;
        private System.Windows.Forms.Label lblUnitCoefficient1550;
        private System.Windows.Forms.Label lblUnitDispersion1550;
    }
}

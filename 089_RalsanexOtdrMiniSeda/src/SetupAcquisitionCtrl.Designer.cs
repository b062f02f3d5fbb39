namespace Ralsanex.Otdr.MiniSeda
{
    partial class SetupAcquisitionCtrl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupAcquisitionCtrl));
            this.groupBoxCdPmd = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.labelMeasurementRangeWarning = new System.Windows.Forms.Label();
            this.txtLimitMax = new xTextBox();
            this.txtLimitMin = new xTextBox();
            this.checkBoxMeasurementRange = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.lblLimitMax = new System.Windows.Forms.Label();
            this.lblLimitMin = new System.Windows.Forms.Label();
            this.lblUnitMin = new System.Windows.Forms.Label();
            this.lblUnitMax = new System.Windows.Forms.Label();
            this.groupBoxCd = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.txtMaxRangeLimitMax = new xTextBox();
            this.lblFit = new System.Windows.Forms.Label();
            this.checkBoxAnalysisRange = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.txtMaxRangeLimitMin = new xTextBox();
            this.comboBoxCurveFitting = new System.Windows.Forms.ComboBox();
            this.comboBoxFiberType = new System.Windows.Forms.ComboBox();
            this.lblUnitRangeMax = new System.Windows.Forms.Label();
            this.lblUnitRangeMin = new System.Windows.Forms.Label();
            this.lblFiberType = new System.Windows.Forms.Label();
            this.lblLimitMax2 = new System.Windows.Forms.Label();
            this.lblLimitMin2 = new System.Windows.Forms.Label();
            this.groupBoxPmd = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.xNumericUpDownAccuracy = new xNumericUpDown();
            this.checkBoxAerialFiber = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.comboBoxFiberUsage = new System.Windows.Forms.ComboBox();
            this.lblFiberUsage = new System.Windows.Forms.Label();
            this.lblAccuracy = new System.Windows.Forms.Label();
            this.groupBoxCdPmd.SuspendLayout();
            this.groupBoxCd.SuspendLayout();
            this.groupBoxPmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCdPmd
            // 
            resources.ApplyResources(this.groupBoxCdPmd, "groupBoxCdPmd");
            this.groupBoxCdPmd.Controls.Add(this.labelMeasurementRangeWarning);
            this.groupBoxCdPmd.Controls.Add(this.txtLimitMax);
            this.groupBoxCdPmd.Controls.Add(this.txtLimitMin);
            this.groupBoxCdPmd.Controls.Add(this.checkBoxMeasurementRange);
            this.groupBoxCdPmd.Controls.Add(this.lblLimitMax);
            this.groupBoxCdPmd.Controls.Add(this.lblLimitMin);
            this.groupBoxCdPmd.Controls.Add(this.lblUnitMin);
            this.groupBoxCdPmd.Controls.Add(this.lblUnitMax);
            this.groupBoxCdPmd.Name = "groupBoxCdPmd";
            // 
            // labelMeasurementRangeWarning
            // 
            resources.ApplyResources(this.labelMeasurementRangeWarning, "labelMeasurementRangeWarning");
            this.labelMeasurementRangeWarning.Name = "labelMeasurementRangeWarning";
            // 
            // txtLimitMax
            // 
            resources.ApplyResources(this.txtLimitMax, "txtLimitMax");
            this.txtLimitMax.DecimalDigitOnly = true;
            this.txtLimitMax.Name = "txtLimitMax";
            this.txtLimitMax.TextChanged += new System.EventHandler(this.txtLimitMax_TextChanged);
            // 
            // txtLimitMin
            // 
            resources.ApplyResources(this.txtLimitMin, "txtLimitMin");
            this.txtLimitMin.DecimalDigitOnly = true;
            this.txtLimitMin.Name = "txtLimitMin";
            this.txtLimitMin.TextChanged += new System.EventHandler(this.txtLimitMin_TextChanged);
            // 
            // checkBoxMeasurementRange
            // 
            resources.ApplyResources(this.checkBoxMeasurementRange, "checkBoxMeasurementRange");
            this.checkBoxMeasurementRange.Name = "checkBoxMeasurementRange";
            this.checkBoxMeasurementRange.CheckStateChanged += new System.EventHandler(this.checkBoxAutomaticLimit_CheckedChanged);
            // 
            // lblLimitMax
            // 
            resources.ApplyResources(this.lblLimitMax, "lblLimitMax");
            this.lblLimitMax.Name = "lblLimitMax";
            // 
            // lblLimitMin
            // 
            resources.ApplyResources(this.lblLimitMin, "lblLimitMin");
            this.lblLimitMin.Name = "lblLimitMin";
            // 
            // lblUnitMin
            // 
            resources.ApplyResources(this.lblUnitMin, "lblUnitMin");
            this.lblUnitMin.Name = "lblUnitMin";
            // 
            // lblUnitMax
            // 
            resources.ApplyResources(this.lblUnitMax, "lblUnitMax");
            this.lblUnitMax.Name = "lblUnitMax";
            // 
            // groupBoxCd
            // 
            resources.ApplyResources(this.groupBoxCd, "groupBoxCd");
            this.groupBoxCd.Controls.Add(this.txtMaxRangeLimitMax);
            this.groupBoxCd.Controls.Add(this.lblFit);
            this.groupBoxCd.Controls.Add(this.checkBoxAnalysisRange);
            this.groupBoxCd.Controls.Add(this.txtMaxRangeLimitMin);
            this.groupBoxCd.Controls.Add(this.comboBoxCurveFitting);
            this.groupBoxCd.Controls.Add(this.comboBoxFiberType);
            this.groupBoxCd.Controls.Add(this.lblUnitRangeMax);
            this.groupBoxCd.Controls.Add(this.lblUnitRangeMin);
            this.groupBoxCd.Controls.Add(this.lblFiberType);
            this.groupBoxCd.Controls.Add(this.lblLimitMax2);
            this.groupBoxCd.Controls.Add(this.lblLimitMin2);
            this.groupBoxCd.Name = "groupBoxCd";
            // 
            // txtMaxRangeLimitMax
            // 
            resources.ApplyResources(this.txtMaxRangeLimitMax, "txtMaxRangeLimitMax");
            this.txtMaxRangeLimitMax.DecimalDigitOnly = true;
            this.txtMaxRangeLimitMax.Name = "txtMaxRangeLimitMax";
            // 
            // lblFit
            // 
            resources.ApplyResources(this.lblFit, "lblFit");
            this.lblFit.Name = "lblFit";
            // 
            // checkBoxAnalysisRange
            // 
            resources.ApplyResources(this.checkBoxAnalysisRange, "checkBoxAnalysisRange");
            this.checkBoxAnalysisRange.Name = "checkBoxAnalysisRange";
            this.checkBoxAnalysisRange.CheckStateChanged += new System.EventHandler(this.checkBoxMaximumRange_CheckedChanged);
            // 
            // txtMaxRangeLimitMin
            // 
            resources.ApplyResources(this.txtMaxRangeLimitMin, "txtMaxRangeLimitMin");
            this.txtMaxRangeLimitMin.DecimalDigitOnly = true;
            this.txtMaxRangeLimitMin.Name = "txtMaxRangeLimitMin";
            // 
            // comboBoxCurveFitting
            // 
            resources.ApplyResources(this.comboBoxCurveFitting, "comboBoxCurveFitting");
            this.comboBoxCurveFitting.Name = "comboBoxCurveFitting";
            this.comboBoxCurveFitting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCurveFitting.SelectedIndexChanged += new System.EventHandler(this.comboBoxCurveFitting_SelectedIndexChanged);
            // 
            // comboBoxFiberType
            // 
            resources.ApplyResources(this.comboBoxFiberType, "comboBoxFiberType");
            this.comboBoxFiberType.Name = "comboBoxFiberType";
            this.comboBoxFiberType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFiberType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFiberType_SelectedIndexChanged);
            // 
            // lblUnitRangeMax
            // 
            resources.ApplyResources(this.lblUnitRangeMax, "lblUnitRangeMax");
            this.lblUnitRangeMax.Name = "lblUnitRangeMax";
            // 
            // lblUnitRangeMin
            // 
            resources.ApplyResources(this.lblUnitRangeMin, "lblUnitRangeMin");
            this.lblUnitRangeMin.Name = "lblUnitRangeMin";
            // 
            // lblFiberType
            // 
            resources.ApplyResources(this.lblFiberType, "lblFiberType");
            this.lblFiberType.Name = "lblFiberType";
            // 
            // lblLimitMax2
            // 
            resources.ApplyResources(this.lblLimitMax2, "lblLimitMax2");
            this.lblLimitMax2.Name = "lblLimitMax2";
            // 
            // lblLimitMin2
            // 
            resources.ApplyResources(this.lblLimitMin2, "lblLimitMin2");
            this.lblLimitMin2.Name = "lblLimitMin2";
            // 
            // groupBoxPmd
            // 
            resources.ApplyResources(this.groupBoxPmd, "groupBoxPmd");
            this.groupBoxPmd.Controls.Add(this.xNumericUpDownAccuracy);
            this.groupBoxPmd.Controls.Add(this.checkBoxAerialFiber);
            this.groupBoxPmd.Controls.Add(this.comboBoxFiberUsage);
            this.groupBoxPmd.Controls.Add(this.lblFiberUsage);
            this.groupBoxPmd.Controls.Add(this.lblAccuracy);
            this.groupBoxPmd.Name = "groupBoxPmd";
            this.groupBoxPmd.Click += new System.EventHandler(this.groupBoxPmd_Click);
            // 
            // xNumericUpDownAccuracy
            // 
            resources.ApplyResources(this.xNumericUpDownAccuracy, "xNumericUpDownAccuracy");
            this.xNumericUpDownAccuracy.Increment = 1;
            this.xNumericUpDownAccuracy.Maximum = 100;
            this.xNumericUpDownAccuracy.Minimum = 0;
            this.xNumericUpDownAccuracy.Name = "xNumericUpDownAccuracy";
            this.xNumericUpDownAccuracy.Value = 0;
            // 
            // checkBoxAerialFiber
            // 
            resources.ApplyResources(this.checkBoxAerialFiber, "checkBoxAerialFiber");
            this.checkBoxAerialFiber.Name = "checkBoxAerialFiber";
            this.checkBoxAerialFiber.CheckStateChanged += new System.EventHandler(this.checkBoxAerialFiber_CheckedChanged);
            // 
            // comboBoxFiberUsage
            // 
            resources.ApplyResources(this.comboBoxFiberUsage, "comboBoxFiberUsage");
            this.comboBoxFiberUsage.Name = "comboBoxFiberUsage";
            this.comboBoxFiberUsage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblFiberUsage
            // 
            resources.ApplyResources(this.lblFiberUsage, "lblFiberUsage");
            this.lblFiberUsage.Name = "lblFiberUsage";
            // 
            // lblAccuracy
            // 
            resources.ApplyResources(this.lblAccuracy, "lblAccuracy");
            this.lblAccuracy.Name = "lblAccuracy";
            // 
            // SetupAcquisitionCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxPmd);
            this.Controls.Add(this.groupBoxCd);
            this.Controls.Add(this.groupBoxCdPmd);
            this.Name = "SetupAcquisitionCtrl";
            this.groupBoxCdPmd.ResumeLayout(false);
            this.groupBoxCd.ResumeLayout(false);
            this.groupBoxPmd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Kernos.Windows.Forms.GroupBox groupBoxCdPmd;
        private System.Windows.Forms.Label lblLimitMax;
        private System.Windows.Forms.Label lblLimitMin;
        private Ralsanex.Kernos.Windows.Forms.GroupBox groupBoxCd;
        private Ralsanex.Kernos.Windows.Forms.GroupBox groupBoxPmd;
        private System.Windows.Forms.Label lblUnitMax;
        private System.Windows.Forms.Label lblUnitMin;
        private System.Windows.Forms.ComboBox comboBoxFiberType;
        private System.Windows.Forms.Label lblFiberType;
        private System.Windows.Forms.Label lblAccuracy;
        private System.Windows.Forms.ComboBox comboBoxFiberUsage;
        private System.Windows.Forms.Label lblFiberUsage;
        private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxMeasurementRange;
        private System.Windows.Forms.Label lblFit;
        private System.Windows.Forms.ComboBox comboBoxCurveFitting;
        private xNumericUpDown xNumericUpDownAccuracy;
        private xTextBox txtLimitMax;
        private xTextBox txtLimitMin;
        private xTextBox txtMaxRangeLimitMax;
        private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxAnalysisRange;
        private xTextBox txtMaxRangeLimitMin;
        private System.Windows.Forms.Label lblUnitRangeMax;
        private System.Windows.Forms.Label lblUnitRangeMin;
        private System.Windows.Forms.Label lblLimitMax2;
        private System.Windows.Forms.Label lblLimitMin2;
        private System.Windows.Forms.Label labelMeasurementRangeWarning;
        private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxAerialFiber;
    }
}

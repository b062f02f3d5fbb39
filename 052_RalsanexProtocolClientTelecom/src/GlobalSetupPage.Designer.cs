using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.Telecom
{
    partial class GlobalSetupPage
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
            this.m_gbBitError = new XGroupBox();
            this.m_cbBitErrorVerdict = new XTouchComboBox();
            this.m_tbBitErrorBerThreshold = new XTextBox();
            this.m_lblBitErrorBerThreshold = new XLabel();
            this.m_lblBitErrorPassFail = new XLabel();
            this.m_gbSdt = new XGroupBox();
            this.m_cbSdtDefect = new XTouchComboBox();
            this.m_cbSdtVerdict = new XTouchComboBox();
            this.m_lblSdtPassFail = new XLabel();
            this.m_checkboxSdtDisruptionMonitoring = new XCheckBox();
            this.m_lblSdtDefect = new XLabel();
            this.m_tbSdtNoDefectTime = new XTextBox();
            this.m_cbSdtLayer = new XTouchComboBox();
            this.m_lblSdtThreshold = new XLabel();
            this.m_tbSdtThreshold = new XTextBox();
            this.m_lblSdtNoDefectTime = new XLabel();
            this.m_gbBgTraffic = new XGroupBox();
            this.m_cbBackgroundTrafficDsnPdh = new XTouchComboBox();
            this.m_lblBackgroundTrafficDsnPdh = new XLabel();
            this.m_cbBackgroundTrafficVtPath = new XTouchComboBox();
            this.m_lblBackgroundTrafficVtPath = new XLabel();
            this.m_cbBackgroundTrafficStsPath = new XTouchComboBox();
            this.m_lblBackgroundTrafficStsPath = new XLabel();
            this.m_btnRestoreDefaults = new XButton();
            this.m_gbTestTimer = new XGroupBox();
            this.m_tbTestTimerTimeEntry = new XTextBox();
            this.m_cbTestTimerSelection = new XTouchComboBox();
            this.m_lblDuration = new XLabel();
            this.m_cbOtherSyncStatusMessage = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblOtherSyncStatusMessage = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbOtherReilCompMethod = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblOtherReilCompMethod = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbOther = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_checkboxOtherOverwriteSts1FixedStuffColumns = new XCheckBox();
            this.m_gbBitError.SuspendLayout();
            this.m_gbSdt.SuspendLayout();
            this.m_gbBgTraffic.SuspendLayout();
            this.m_gbTestTimer.SuspendLayout();
            this.m_gbOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbBitError
            // 
            this.m_gbBitError.AvsRegistrationName = null;
            this.m_gbBitError.Controls.Add(this.m_cbBitErrorVerdict);
            this.m_gbBitError.Controls.Add(this.m_tbBitErrorBerThreshold);
            this.m_gbBitError.Controls.Add(this.m_lblBitErrorBerThreshold);
            this.m_gbBitError.Controls.Add(this.m_lblBitErrorPassFail);
            this.m_gbBitError.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gbBitError.Location = new System.Drawing.Point(5, 5);
            this.m_gbBitError.Name = "m_gbBitError";
            this.m_gbBitError.Size = new System.Drawing.Size(662, 46);
            this.m_gbBitError.TabIndex = 0;
            this.m_gbBitError.TabStop = false;
            this.m_gbBitError.Text = "_Bit Error";
            // 
            // m_cbBitErrorVerdict
            // 
            this.m_cbBitErrorVerdict.AvsRegistrationName = null;
            this.m_cbBitErrorVerdict.DropDownHeight = 243;
            this.m_cbBitErrorVerdict.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBitErrorVerdict.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbBitErrorVerdict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbBitErrorVerdict.Location = new System.Drawing.Point(135, 15);
            this.m_cbBitErrorVerdict.Name = "m_cbBitErrorVerdict";
            this.m_cbBitErrorVerdict.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbBitErrorVerdict.ReadOnly = false;
            this.m_cbBitErrorVerdict.Size = new System.Drawing.Size(141, 23);
            this.m_cbBitErrorVerdict.TabIndex = 3;
            // 
            // m_tbBitErrorBerThreshold
            // 
            this.m_tbBitErrorBerThreshold.AvsRegistrationName = null;
            this.m_tbBitErrorBerThreshold.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_tbBitErrorBerThreshold.Location = new System.Drawing.Point(508, 15);
            this.m_tbBitErrorBerThreshold.Name = "m_tbBitErrorBerThreshold";
            this.m_tbBitErrorBerThreshold.Size = new System.Drawing.Size(141, 22);
            this.m_tbBitErrorBerThreshold.TabIndex = 2;
            this.m_tbBitErrorBerThreshold.TextInputManager = null;
            // 
            // m_lblBitErrorBerThreshold
            // 
            this.m_lblBitErrorBerThreshold.AutoSize = true;
            this.m_lblBitErrorBerThreshold.AvsRegistrationName = null;
            this.m_lblBitErrorBerThreshold.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblBitErrorBerThreshold.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblBitErrorBerThreshold.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblBitErrorBerThreshold.Location = new System.Drawing.Point(380, 18);
            this.m_lblBitErrorBerThreshold.Name = "m_lblBitErrorBerThreshold";
            this.m_lblBitErrorBerThreshold.Size = new System.Drawing.Size(93, 14);
            this.m_lblBitErrorBerThreshold.TabIndex = 1;
            this.m_lblBitErrorBerThreshold.Text = "_BER Threshold";
            // 
            // m_lblBitErrorPassFail
            // 
            this.m_lblBitErrorPassFail.AutoSize = true;
            this.m_lblBitErrorPassFail.AvsRegistrationName = null;
            this.m_lblBitErrorPassFail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblBitErrorPassFail.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblBitErrorPassFail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblBitErrorPassFail.Location = new System.Drawing.Point(10, 18);
            this.m_lblBitErrorPassFail.Name = "m_lblBitErrorPassFail";
            this.m_lblBitErrorPassFail.Size = new System.Drawing.Size(101, 14);
            this.m_lblBitErrorPassFail.TabIndex = 0;
            this.m_lblBitErrorPassFail.Text = "_Pass/Fail Verdict";
            // 
            // m_gbSdt
            // 
            this.m_gbSdt.AvsRegistrationName = null;
            this.m_gbSdt.Controls.Add(this.m_cbSdtDefect);
            this.m_gbSdt.Controls.Add(this.m_cbSdtVerdict);
            this.m_gbSdt.Controls.Add(this.m_lblSdtPassFail);
            this.m_gbSdt.Controls.Add(this.m_checkboxSdtDisruptionMonitoring);
            this.m_gbSdt.Controls.Add(this.m_lblSdtDefect);
            this.m_gbSdt.Controls.Add(this.m_tbSdtNoDefectTime);
            this.m_gbSdt.Controls.Add(this.m_cbSdtLayer);
            this.m_gbSdt.Controls.Add(this.m_lblSdtThreshold);
            this.m_gbSdt.Controls.Add(this.m_tbSdtThreshold);
            this.m_gbSdt.Controls.Add(this.m_lblSdtNoDefectTime);
            this.m_gbSdt.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gbSdt.Location = new System.Drawing.Point(5, 57);
            this.m_gbSdt.Name = "m_gbSdt";
            this.m_gbSdt.Size = new System.Drawing.Size(662, 102);
            this.m_gbSdt.TabIndex = 1;
            this.m_gbSdt.TabStop = false;
            this.m_gbSdt.Text = "_Service Disruption";
            // 
            // m_cbSdtDefect
            // 
            this.m_cbSdtDefect.AvsRegistrationName = null;
            this.m_cbSdtDefect.DropDownHeight = 243;
            this.m_cbSdtDefect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSdtDefect.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbSdtDefect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbSdtDefect.Location = new System.Drawing.Point(176, 15);
            this.m_cbSdtDefect.Name = "m_cbSdtDefect";
            this.m_cbSdtDefect.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbSdtDefect.ReadOnly = false;
            this.m_cbSdtDefect.Size = new System.Drawing.Size(100, 23);
            this.m_cbSdtDefect.TabIndex = 11;
            // 
            // m_cbSdtVerdict
            // 
            this.m_cbSdtVerdict.AvsRegistrationName = null;
            this.m_cbSdtVerdict.DropDownHeight = 243;
            this.m_cbSdtVerdict.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSdtVerdict.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbSdtVerdict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbSdtVerdict.Location = new System.Drawing.Point(508, 15);
            this.m_cbSdtVerdict.Name = "m_cbSdtVerdict";
            this.m_cbSdtVerdict.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbSdtVerdict.ReadOnly = false;
            this.m_cbSdtVerdict.Size = new System.Drawing.Size(141, 23);
            this.m_cbSdtVerdict.TabIndex = 5;
            // 
            // m_lblSdtPassFail
            // 
            this.m_lblSdtPassFail.AutoSize = true;
            this.m_lblSdtPassFail.AvsRegistrationName = null;
            this.m_lblSdtPassFail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSdtPassFail.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblSdtPassFail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSdtPassFail.Location = new System.Drawing.Point(380, 18);
            this.m_lblSdtPassFail.Name = "m_lblSdtPassFail";
            this.m_lblSdtPassFail.Size = new System.Drawing.Size(101, 14);
            this.m_lblSdtPassFail.TabIndex = 4;
            this.m_lblSdtPassFail.Text = "_Pass/Fail Verdict";
            // 
            // m_checkboxSdtDisruptionMonitoring
            // 
            this.m_checkboxSdtDisruptionMonitoring.AvsRegistrationName = null;
            this.m_checkboxSdtDisruptionMonitoring.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_checkboxSdtDisruptionMonitoring.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_checkboxSdtDisruptionMonitoring.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_checkboxSdtDisruptionMonitoring.Location = new System.Drawing.Point(13, 76);
            this.m_checkboxSdtDisruptionMonitoring.Name = "m_checkboxSdtDisruptionMonitoring";
            this.m_checkboxSdtDisruptionMonitoring.PaintSelection = false;
            this.m_checkboxSdtDisruptionMonitoring.Size = new System.Drawing.Size(161, 20);
            this.m_checkboxSdtDisruptionMonitoring.TabIndex = 10;
            this.m_checkboxSdtDisruptionMonitoring.Text = "_Disruption Monitoring";
            this.m_checkboxSdtDisruptionMonitoring.UseVisualStyleBackColor = true;
            // 
            // m_lblSdtDefect
            // 
            this.m_lblSdtDefect.AutoSize = true;
            this.m_lblSdtDefect.AvsRegistrationName = null;
            this.m_lblSdtDefect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSdtDefect.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblSdtDefect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSdtDefect.Location = new System.Drawing.Point(10, 18);
            this.m_lblSdtDefect.Name = "m_lblSdtDefect";
            this.m_lblSdtDefect.Size = new System.Drawing.Size(51, 14);
            this.m_lblSdtDefect.TabIndex = 4;
            this.m_lblSdtDefect.Text = "_Defect";
            // 
            // m_tbSdtNoDefectTime
            // 
            this.m_tbSdtNoDefectTime.AvsRegistrationName = null;
            this.m_tbSdtNoDefectTime.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_tbSdtNoDefectTime.Location = new System.Drawing.Point(135, 46);
            this.m_tbSdtNoDefectTime.Name = "m_tbSdtNoDefectTime";
            this.m_tbSdtNoDefectTime.Size = new System.Drawing.Size(141, 22);
            this.m_tbSdtNoDefectTime.TabIndex = 6;
            this.m_tbSdtNoDefectTime.Text = "Odu 2e Tcm 6";
            this.m_tbSdtNoDefectTime.TextInputManager = null;
            // 
            // m_cbSdtLayer
            // 
            this.m_cbSdtLayer.AvsRegistrationName = null;
            this.m_cbSdtLayer.DropDownHeight = 243;
            this.m_cbSdtLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSdtLayer.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbSdtLayer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbSdtLayer.Location = new System.Drawing.Point(70, 15);
            this.m_cbSdtLayer.Name = "m_cbSdtLayer";
            this.m_cbSdtLayer.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbSdtLayer.ReadOnly = false;
            this.m_cbSdtLayer.Size = new System.Drawing.Size(100, 23);
            this.m_cbSdtLayer.TabIndex = 4;
            // 
            // m_lblSdtThreshold
            // 
            this.m_lblSdtThreshold.AutoSize = true;
            this.m_lblSdtThreshold.AvsRegistrationName = null;
            this.m_lblSdtThreshold.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSdtThreshold.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblSdtThreshold.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSdtThreshold.Location = new System.Drawing.Point(380, 49);
            this.m_lblSdtThreshold.Name = "m_lblSdtThreshold";
            this.m_lblSdtThreshold.Size = new System.Drawing.Size(124, 14);
            this.m_lblSdtThreshold.TabIndex = 7;
            this.m_lblSdtThreshold.Text = "_SDT Threshold (ms)";
            // 
            // m_tbSdtThreshold
            // 
            this.m_tbSdtThreshold.AvsRegistrationName = null;
            this.m_tbSdtThreshold.Enabled = false;
            this.m_tbSdtThreshold.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_tbSdtThreshold.Location = new System.Drawing.Point(508, 46);
            this.m_tbSdtThreshold.Name = "m_tbSdtThreshold";
            this.m_tbSdtThreshold.Size = new System.Drawing.Size(141, 22);
            this.m_tbSdtThreshold.TabIndex = 8;
            this.m_tbSdtThreshold.TextInputManager = null;
            // 
            // m_lblSdtNoDefectTime
            // 
            this.m_lblSdtNoDefectTime.AutoSize = true;
            this.m_lblSdtNoDefectTime.AvsRegistrationName = null;
            this.m_lblSdtNoDefectTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSdtNoDefectTime.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblSdtNoDefectTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSdtNoDefectTime.Location = new System.Drawing.Point(10, 49);
            this.m_lblSdtNoDefectTime.Name = "m_lblSdtNoDefectTime";
            this.m_lblSdtNoDefectTime.Size = new System.Drawing.Size(130, 14);
            this.m_lblSdtNoDefectTime.TabIndex = 5;
            this.m_lblSdtNoDefectTime.Text = "_No Defect Time (ms)";
            // 
            // m_gbBgTraffic
            // 
            this.m_gbBgTraffic.AvsRegistrationName = null;
            this.m_gbBgTraffic.Controls.Add(this.m_cbBackgroundTrafficDsnPdh);
            this.m_gbBgTraffic.Controls.Add(this.m_lblBackgroundTrafficDsnPdh);
            this.m_gbBgTraffic.Controls.Add(this.m_cbBackgroundTrafficVtPath);
            this.m_gbBgTraffic.Controls.Add(this.m_lblBackgroundTrafficVtPath);
            this.m_gbBgTraffic.Controls.Add(this.m_cbBackgroundTrafficStsPath);
            this.m_gbBgTraffic.Controls.Add(this.m_lblBackgroundTrafficStsPath);
            this.m_gbBgTraffic.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gbBgTraffic.Location = new System.Drawing.Point(5, 165);
            this.m_gbBgTraffic.Name = "m_gbBgTraffic";
            this.m_gbBgTraffic.Size = new System.Drawing.Size(662, 47);
            this.m_gbBgTraffic.TabIndex = 2;
            this.m_gbBgTraffic.TabStop = false;
            this.m_gbBgTraffic.Text = "_Background Traffic";
            // 
            // m_cbBackgroundTrafficDsnPdh
            // 
            this.m_cbBackgroundTrafficDsnPdh.AvsRegistrationName = null;
            this.m_cbBackgroundTrafficDsnPdh.DropDownHeight = 243;
            this.m_cbBackgroundTrafficDsnPdh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBackgroundTrafficDsnPdh.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbBackgroundTrafficDsnPdh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbBackgroundTrafficDsnPdh.Location = new System.Drawing.Point(519, 16);
            this.m_cbBackgroundTrafficDsnPdh.Name = "m_cbBackgroundTrafficDsnPdh";
            this.m_cbBackgroundTrafficDsnPdh.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbBackgroundTrafficDsnPdh.ReadOnly = false;
            this.m_cbBackgroundTrafficDsnPdh.Size = new System.Drawing.Size(130, 23);
            this.m_cbBackgroundTrafficDsnPdh.TabIndex = 10;
            // 
            // m_lblBackgroundTrafficDsnPdh
            // 
            this.m_lblBackgroundTrafficDsnPdh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblBackgroundTrafficDsnPdh.AutoSize = true;
            this.m_lblBackgroundTrafficDsnPdh.AvsRegistrationName = null;
            this.m_lblBackgroundTrafficDsnPdh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblBackgroundTrafficDsnPdh.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblBackgroundTrafficDsnPdh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblBackgroundTrafficDsnPdh.Location = new System.Drawing.Point(449, 19);
            this.m_lblBackgroundTrafficDsnPdh.Name = "m_lblBackgroundTrafficDsnPdh";
            this.m_lblBackgroundTrafficDsnPdh.Size = new System.Drawing.Size(64, 14);
            this.m_lblBackgroundTrafficDsnPdh.TabIndex = 9;
            this.m_lblBackgroundTrafficDsnPdh.Text = "_DSn/PDH";
            this.m_lblBackgroundTrafficDsnPdh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_cbBackgroundTrafficVtPath
            // 
            this.m_cbBackgroundTrafficVtPath.AvsRegistrationName = null;
            this.m_cbBackgroundTrafficVtPath.DropDownHeight = 243;
            this.m_cbBackgroundTrafficVtPath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBackgroundTrafficVtPath.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbBackgroundTrafficVtPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbBackgroundTrafficVtPath.Location = new System.Drawing.Point(298, 16);
            this.m_cbBackgroundTrafficVtPath.Name = "m_cbBackgroundTrafficVtPath";
            this.m_cbBackgroundTrafficVtPath.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbBackgroundTrafficVtPath.ReadOnly = false;
            this.m_cbBackgroundTrafficVtPath.Size = new System.Drawing.Size(130, 23);
            this.m_cbBackgroundTrafficVtPath.TabIndex = 8;
            // 
            // m_lblBackgroundTrafficVtPath
            // 
            this.m_lblBackgroundTrafficVtPath.AutoSize = true;
            this.m_lblBackgroundTrafficVtPath.AvsRegistrationName = null;
            this.m_lblBackgroundTrafficVtPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblBackgroundTrafficVtPath.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblBackgroundTrafficVtPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblBackgroundTrafficVtPath.Location = new System.Drawing.Point(233, 19);
            this.m_lblBackgroundTrafficVtPath.Name = "m_lblBackgroundTrafficVtPath";
            this.m_lblBackgroundTrafficVtPath.Size = new System.Drawing.Size(59, 14);
            this.m_lblBackgroundTrafficVtPath.TabIndex = 7;
            this.m_lblBackgroundTrafficVtPath.Text = "_VT Path";
            // 
            // m_cbBackgroundTrafficStsPath
            // 
            this.m_cbBackgroundTrafficStsPath.AvsRegistrationName = null;
            this.m_cbBackgroundTrafficStsPath.DropDownHeight = 243;
            this.m_cbBackgroundTrafficStsPath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBackgroundTrafficStsPath.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbBackgroundTrafficStsPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbBackgroundTrafficStsPath.Location = new System.Drawing.Point(81, 16);
            this.m_cbBackgroundTrafficStsPath.Name = "m_cbBackgroundTrafficStsPath";
            this.m_cbBackgroundTrafficStsPath.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbBackgroundTrafficStsPath.ReadOnly = false;
            this.m_cbBackgroundTrafficStsPath.Size = new System.Drawing.Size(130, 23);
            this.m_cbBackgroundTrafficStsPath.TabIndex = 6;
            // 
            // m_lblBackgroundTrafficStsPath
            // 
            this.m_lblBackgroundTrafficStsPath.AutoSize = true;
            this.m_lblBackgroundTrafficStsPath.AvsRegistrationName = null;
            this.m_lblBackgroundTrafficStsPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblBackgroundTrafficStsPath.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblBackgroundTrafficStsPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblBackgroundTrafficStsPath.Location = new System.Drawing.Point(10, 19);
            this.m_lblBackgroundTrafficStsPath.Name = "m_lblBackgroundTrafficStsPath";
            this.m_lblBackgroundTrafficStsPath.Size = new System.Drawing.Size(65, 14);
            this.m_lblBackgroundTrafficStsPath.TabIndex = 5;
            this.m_lblBackgroundTrafficStsPath.Text = "_STS Path";
            // 
            // m_btnRestoreDefaults
            // 
            this.m_btnRestoreDefaults.AvsRegistrationName = null;
            this.m_btnRestoreDefaults.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnRestoreDefaults.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnRestoreDefaults.Location = new System.Drawing.Point(388, 380);
            this.m_btnRestoreDefaults.Name = "m_btnRestoreDefaults";
            this.m_btnRestoreDefaults.RepeatKeyboardClick = false;
            this.m_btnRestoreDefaults.RepeatMouseClick = false;
            this.m_btnRestoreDefaults.Size = new System.Drawing.Size(279, 32);
            this.m_btnRestoreDefaults.TabIndex = 3;
            this.m_btnRestoreDefaults.Text = "Restore SONET/SDH - DSn/PDH BERT Defaults";
            this.m_btnRestoreDefaults.UseVisualStyleBackColor = true;
            // 
            // m_gbTestTimer
            // 
            this.m_gbTestTimer.AvsRegistrationName = null;
            this.m_gbTestTimer.Controls.Add(this.m_tbTestTimerTimeEntry);
            this.m_gbTestTimer.Controls.Add(this.m_cbTestTimerSelection);
            this.m_gbTestTimer.Controls.Add(this.m_lblDuration);
            this.m_gbTestTimer.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gbTestTimer.Location = new System.Drawing.Point(5, 327);
            this.m_gbTestTimer.Name = "m_gbTestTimer";
            this.m_gbTestTimer.Size = new System.Drawing.Size(662, 46);
            this.m_gbTestTimer.TabIndex = 12;
            this.m_gbTestTimer.TabStop = false;
            this.m_gbTestTimer.Text = "Test Timer";
            // 
            // m_tbTestTimerTimeEntry
            // 
            this.m_tbTestTimerTimeEntry.AvsRegistrationName = null;
            this.m_tbTestTimerTimeEntry.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_tbTestTimerTimeEntry.Location = new System.Drawing.Point(282, 15);
            this.m_tbTestTimerTimeEntry.Name = "m_tbTestTimerTimeEntry";
            this.m_tbTestTimerTimeEntry.Size = new System.Drawing.Size(141, 22);
            this.m_tbTestTimerTimeEntry.TabIndex = 7;
            this.m_tbTestTimerTimeEntry.TextInputManager = null;
            // 
            // m_cbTestTimerSelection
            // 
            this.m_cbTestTimerSelection.AvsRegistrationName = null;
            this.m_cbTestTimerSelection.DropDownHeight = 243;
            this.m_cbTestTimerSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTestTimerSelection.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbTestTimerSelection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTestTimerSelection.Location = new System.Drawing.Point(135, 15);
            this.m_cbTestTimerSelection.Name = "m_cbTestTimerSelection";
            this.m_cbTestTimerSelection.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbTestTimerSelection.ReadOnly = false;
            this.m_cbTestTimerSelection.Size = new System.Drawing.Size(141, 23);
            this.m_cbTestTimerSelection.TabIndex = 6;
            // 
            // m_lblDuration
            // 
            this.m_lblDuration.AutoSize = true;
            this.m_lblDuration.AvsRegistrationName = null;
            this.m_lblDuration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDuration.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblDuration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDuration.Location = new System.Drawing.Point(10, 18);
            this.m_lblDuration.Name = "m_lblDuration";
            this.m_lblDuration.Size = new System.Drawing.Size(60, 14);
            this.m_lblDuration.TabIndex = 5;
            this.m_lblDuration.Text = "_Duration";
            // 
            // m_cbOtherSyncStatusMessage
            // 
            this.m_cbOtherSyncStatusMessage.AvsRegistrationName = null;
            this.m_cbOtherSyncStatusMessage.DropDownHeight = 243;
            this.m_cbOtherSyncStatusMessage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbOtherSyncStatusMessage.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbOtherSyncStatusMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbOtherSyncStatusMessage.Location = new System.Drawing.Point(225, 15);
            this.m_cbOtherSyncStatusMessage.Name = "m_cbOtherSyncStatusMessage";
            this.m_cbOtherSyncStatusMessage.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbOtherSyncStatusMessage.ReadOnly = false;
            this.m_cbOtherSyncStatusMessage.Size = new System.Drawing.Size(288, 23);
            this.m_cbOtherSyncStatusMessage.TabIndex = 22;
            // 
            // m_lblOtherSyncStatusMessage
            // 
            this.m_lblOtherSyncStatusMessage.AutoSize = true;
            this.m_lblOtherSyncStatusMessage.AvsRegistrationName = null;
            this.m_lblOtherSyncStatusMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblOtherSyncStatusMessage.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblOtherSyncStatusMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblOtherSyncStatusMessage.Location = new System.Drawing.Point(10, 18);
            this.m_lblOtherSyncStatusMessage.Name = "m_lblOtherSyncStatusMessage";
            this.m_lblOtherSyncStatusMessage.Size = new System.Drawing.Size(216, 14);
            this.m_lblOtherSyncStatusMessage.TabIndex = 21;
            this.m_lblOtherSyncStatusMessage.Text = "_Synchronization Status Message (S1)";
            // 
            // m_cbOtherReilCompMethod
            // 
            this.m_cbOtherReilCompMethod.AvsRegistrationName = null;
            this.m_cbOtherReilCompMethod.DropDownHeight = 243;
            this.m_cbOtherReilCompMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbOtherReilCompMethod.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbOtherReilCompMethod.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbOtherReilCompMethod.Location = new System.Drawing.Point(225, 46);
            this.m_cbOtherReilCompMethod.Name = "m_cbOtherReilCompMethod";
            this.m_cbOtherReilCompMethod.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbOtherReilCompMethod.ReadOnly = false;
            this.m_cbOtherReilCompMethod.Size = new System.Drawing.Size(141, 23);
            this.m_cbOtherReilCompMethod.TabIndex = 19;
            // 
            // m_lblOtherReilCompMethod
            // 
            this.m_lblOtherReilCompMethod.AutoSize = true;
            this.m_lblOtherReilCompMethod.AvsRegistrationName = null;
            this.m_lblOtherReilCompMethod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblOtherReilCompMethod.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblOtherReilCompMethod.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblOtherReilCompMethod.Location = new System.Drawing.Point(10, 49);
            this.m_lblOtherReilCompMethod.Name = "m_lblOtherReilCompMethod";
            this.m_lblOtherReilCompMethod.Size = new System.Drawing.Size(162, 14);
            this.m_lblOtherReilCompMethod.TabIndex = 18;
            this.m_lblOtherReilCompMethod.Text = "_REI-L Computation Method";
            // 
            // m_gbOther
            // 
            this.m_gbOther.AvsRegistrationName = null;
            this.m_gbOther.Controls.Add(this.m_cbOtherSyncStatusMessage);
            this.m_gbOther.Controls.Add(this.m_lblOtherReilCompMethod);
            this.m_gbOther.Controls.Add(this.m_lblOtherSyncStatusMessage);
            this.m_gbOther.Controls.Add(this.m_cbOtherReilCompMethod);
            this.m_gbOther.Controls.Add(this.m_checkboxOtherOverwriteSts1FixedStuffColumns);
            this.m_gbOther.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gbOther.Location = new System.Drawing.Point(5, 218);
            this.m_gbOther.Name = "m_gbOther";
            this.m_gbOther.Size = new System.Drawing.Size(662, 103);
            this.m_gbOther.TabIndex = 11;
            this.m_gbOther.TabStop = false;
            this.m_gbOther.Text = "_Other";
            // 
            // m_checkboxOtherOverwriteSts1FixedStuffColumns
            // 
            this.m_checkboxOtherOverwriteSts1FixedStuffColumns.AvsRegistrationName = null;
            this.m_checkboxOtherOverwriteSts1FixedStuffColumns.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_checkboxOtherOverwriteSts1FixedStuffColumns.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_checkboxOtherOverwriteSts1FixedStuffColumns.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_checkboxOtherOverwriteSts1FixedStuffColumns.Location = new System.Drawing.Point(13, 76);
            this.m_checkboxOtherOverwriteSts1FixedStuffColumns.Name = "m_checkboxOtherOverwriteSts1FixedStuffColumns";
            this.m_checkboxOtherOverwriteSts1FixedStuffColumns.PaintSelection = false;
            this.m_checkboxOtherOverwriteSts1FixedStuffColumns.Size = new System.Drawing.Size(263, 20);
            this.m_checkboxOtherOverwriteSts1FixedStuffColumns.TabIndex = 20;
            this.m_checkboxOtherOverwriteSts1FixedStuffColumns.Text = "_Overwrite STS-1 Fixed Stuff Columns";
            this.m_checkboxOtherOverwriteSts1FixedStuffColumns.UseVisualStyleBackColor = true;
            // 
            // GlobalSetupPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbOther);
            this.Controls.Add(this.m_gbTestTimer);
            this.Controls.Add(this.m_btnRestoreDefaults);
            this.Controls.Add(this.m_gbBgTraffic);
            this.Controls.Add(this.m_gbSdt);
            this.Controls.Add(this.m_gbBitError);
            this.Margin = new System.Windows.Forms.Padding(10);
            this.Name = "GlobalSetupPage";
            this.Size = new System.Drawing.Size(672, 417);
            this.m_gbBitError.ResumeLayout(false);
            this.m_gbBitError.PerformLayout();
            this.m_gbSdt.ResumeLayout(false);
            this.m_gbSdt.PerformLayout();
            this.m_gbBgTraffic.ResumeLayout(false);
            this.m_gbBgTraffic.PerformLayout();
            this.m_gbTestTimer.ResumeLayout(false);
            this.m_gbTestTimer.PerformLayout();
            this.m_gbOther.ResumeLayout(false);
            this.m_gbOther.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private XGroupBox m_gbBitError;
        private XLabel m_lblBitErrorPassFail;
        private XGroupBox m_gbSdt;
        private XGroupBox m_gbBgTraffic;
        private XGroupBox m_gbOther;
        private XGroupBox m_gbTestTimer;
        private XLabel m_lblBitErrorBerThreshold;
        private XLabel m_lblSdtNoDefectTime;
        private XLabel m_lblSdtDefect;
        private XLabel m_lblBackgroundTrafficStsPath;
        private XLabel m_lblSdtThreshold;
        private XLabel m_lblDuration;
        private XLabel m_lblBackgroundTrafficVtPath;
        private XLabel m_lblOtherSyncStatusMessage;
        private XLabel m_lblOtherReilCompMethod;
        private XLabel m_lblSdtPassFail;
        private XTouchComboBox m_cbBitErrorVerdict;
        private XTextBox m_tbBitErrorBerThreshold;
        private XTouchComboBox m_cbSdtLayer;
        private XTouchComboBox m_cbSdtVerdict;
        private XTextBox m_tbSdtNoDefectTime;
        private XTextBox m_tbSdtThreshold;
        private XCheckBox m_checkboxSdtDisruptionMonitoring;
        private XTouchComboBox m_cbBackgroundTrafficStsPath;
        private XTouchComboBox m_cbBackgroundTrafficVtPath;
        private XTouchComboBox m_cbOtherSyncStatusMessage;
        private XTouchComboBox m_cbOtherReilCompMethod;
        private XCheckBox m_checkboxOtherOverwriteSts1FixedStuffColumns;
        private XTouchComboBox m_cbTestTimerSelection;
        private XTextBox m_tbTestTimerTimeEntry;
        private XButton m_btnRestoreDefaults;
        private XTouchComboBox m_cbSdtDefect;
        private XTouchComboBox m_cbBackgroundTrafficDsnPdh;
        private XLabel m_lblBackgroundTrafficDsnPdh;
    }
}

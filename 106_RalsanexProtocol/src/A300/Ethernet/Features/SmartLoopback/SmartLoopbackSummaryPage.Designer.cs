namespace Ralsanex.Protocol.A300.Ethernet.Features.SmartLoopback
{
    partial class SmartLoopbackSummaryPage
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
            // Each Release pairs with a Request in RequestPageModels, so both lists must change
            // together.
            if (disposing && (m_portPageModel != null))
            {
                m_testConfigurationPageModel.Release();
                m_macPageModel.Release();
                m_testStatisticsPageModel.Release();
                m_portPageModel.Release();
                m_portPageModel = null;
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
            this.m_gpTraffic = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtTotalTxFrameCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblTotalTX = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtTotalRxFrameCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblTotalRX = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtTxRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtRxRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_startTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_labelStartTimeLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_statusMessage = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_labelStatusLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblRateUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbRateUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbLoopBackMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblLoopbackMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gpTraffic.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gpTraffic
            // 
            this.m_gpTraffic.AvsRegistrationName = null;
            this.m_gpTraffic.ControlIDString = "Traffic";
            this.m_gpTraffic.Controls.Add(this.m_txtTotalTxFrameCount);
            this.m_gpTraffic.Controls.Add(this.m_txtTotalRxFrameCount);
            this.m_gpTraffic.Controls.Add(this.m_txtTxRate);
            this.m_gpTraffic.Controls.Add(this.m_txtRxRate);
            this.m_gpTraffic.Controls.Add(this.m_lblCount);
            this.m_gpTraffic.Controls.Add(this.m_lblRate);
            this.m_gpTraffic.Controls.Add(this.m_lblTotalTX);
            this.m_gpTraffic.Controls.Add(this.m_lblTotalRX);
            this.m_gpTraffic.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpTraffic.Location = new System.Drawing.Point(5, 99);
            this.m_gpTraffic.Name = "m_gpTraffic";
            this.m_gpTraffic.Size = new System.Drawing.Size(340, 95);
            this.m_gpTraffic.TabIndex = 0;
            this.m_gpTraffic.TabStop = false;
            this.m_gpTraffic.Text = "Traffic";
            // 
            // m_txtTotalTxFrameCount
            // 
            this.m_txtTotalTxFrameCount.AvsRegistrationName = null;
            this.m_txtTotalTxFrameCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtTotalTxFrameCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtTotalTxFrameCount.ControlIDString = "TotalTxFrameCount";
            this.m_txtTotalTxFrameCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtTotalTxFrameCount.Label = this.m_lblTotalTX;
            this.m_txtTotalTxFrameCount.Location = new System.Drawing.Point(214, 65);
            this.m_txtTotalTxFrameCount.Name = "m_txtTotalTxFrameCount";
            this.m_txtTotalTxFrameCount.ReadOnly = true;
            this.m_txtTotalTxFrameCount.Size = new System.Drawing.Size(118, 22);
            this.m_txtTotalTxFrameCount.TabIndex = 7;
            this.m_txtTotalTxFrameCount.TabStop = false;
            this.m_txtTotalTxFrameCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtTotalTxFrameCount.TextInputManager = null;
            // 
            // m_lblTotalTX
            // 
            this.m_lblTotalTX.AvsRegistrationName = null;
            this.m_lblTotalTX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTotalTX.ControlIDString = "TotalTX";
            this.m_lblTotalTX.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTotalTX.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTotalTX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTotalTX.Location = new System.Drawing.Point(8, 65);
            this.m_lblTotalTX.Name = "m_lblTotalTX";
            this.m_lblTotalTX.Size = new System.Drawing.Size(86, 22);
            this.m_lblTotalTX.TabIndex = 1;
            this.m_lblTotalTX.Text = "Total TX";
            // 
            // m_txtTotalRxFrameCount
            // 
            this.m_txtTotalRxFrameCount.AvsRegistrationName = null;
            this.m_txtTotalRxFrameCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtTotalRxFrameCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtTotalRxFrameCount.ControlIDString = "TotalRxFrameCount";
            this.m_txtTotalRxFrameCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtTotalRxFrameCount.Label = this.m_lblTotalRX;
            this.m_txtTotalRxFrameCount.Location = new System.Drawing.Point(214, 43);
            this.m_txtTotalRxFrameCount.Name = "m_txtTotalRxFrameCount";
            this.m_txtTotalRxFrameCount.ReadOnly = true;
            this.m_txtTotalRxFrameCount.Size = new System.Drawing.Size(118, 22);
            this.m_txtTotalRxFrameCount.TabIndex = 6;
            this.m_txtTotalRxFrameCount.TabStop = false;
            this.m_txtTotalRxFrameCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtTotalRxFrameCount.TextInputManager = null;
            // 
            // m_lblTotalRX
            // 
            this.m_lblTotalRX.AvsRegistrationName = null;
            this.m_lblTotalRX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblTotalRX.ControlIDString = "TotalRX";
            this.m_lblTotalRX.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTotalRX.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTotalRX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTotalRX.Location = new System.Drawing.Point(8, 43);
            this.m_lblTotalRX.Name = "m_lblTotalRX";
            this.m_lblTotalRX.Size = new System.Drawing.Size(86, 22);
            this.m_lblTotalRX.TabIndex = 0;
            this.m_lblTotalRX.Text = "Total RX";
            // 
            // m_txtTxRate
            // 
            this.m_txtTxRate.AvsRegistrationName = null;
            this.m_txtTxRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtTxRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtTxRate.ControlIDString = "TxRate";
            this.m_txtTxRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtTxRate.Label = this.m_lblTotalTX;
            this.m_txtTxRate.Location = new System.Drawing.Point(95, 65);
            this.m_txtTxRate.Name = "m_txtTxRate";
            this.m_txtTxRate.ReadOnly = true;
            this.m_txtTxRate.Size = new System.Drawing.Size(118, 22);
            this.m_txtTxRate.TabIndex = 5;
            this.m_txtTxRate.TabStop = false;
            this.m_txtTxRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtTxRate.TextInputManager = null;
            // 
            // m_txtRxRate
            // 
            this.m_txtRxRate.AvsRegistrationName = null;
            this.m_txtRxRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtRxRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtRxRate.ControlIDString = "RxRate";
            this.m_txtRxRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtRxRate.Label = this.m_lblTotalRX;
            this.m_txtRxRate.Location = new System.Drawing.Point(95, 43);
            this.m_txtRxRate.Name = "m_txtRxRate";
            this.m_txtRxRate.ReadOnly = true;
            this.m_txtRxRate.Size = new System.Drawing.Size(118, 22);
            this.m_txtRxRate.TabIndex = 4;
            this.m_txtRxRate.TabStop = false;
            this.m_txtRxRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtRxRate.TextInputManager = null;
            // 
            // m_lblCount
            // 
            this.m_lblCount.AvsRegistrationName = null;
            this.m_lblCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(54)))), ((int)(((byte)(123)))));
            this.m_lblCount.ControlIDString = "CountLabel";
            this.m_lblCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCount.ForeColor = System.Drawing.Color.White;
            this.m_lblCount.Location = new System.Drawing.Point(214, 20);
            this.m_lblCount.Name = "m_lblCount";
            this.m_lblCount.Size = new System.Drawing.Size(118, 21);
            this.m_lblCount.TabIndex = 3;
            this.m_lblCount.Text = "Count";
            this.m_lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblRate
            // 
            this.m_lblRate.AvsRegistrationName = null;
            this.m_lblRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(54)))), ((int)(((byte)(123)))));
            this.m_lblRate.ControlIDString = "RateLabel";
            this.m_lblRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRate.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRate.ForeColor = System.Drawing.Color.White;
            this.m_lblRate.Location = new System.Drawing.Point(95, 20);
            this.m_lblRate.Name = "m_lblRate";
            this.m_lblRate.Size = new System.Drawing.Size(118, 21);
            this.m_lblRate.TabIndex = 2;
            this.m_lblRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_startTime
            // 
            this.m_startTime.AvsRegistrationName = null;
            this.m_startTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_startTime.ControlIDString = "StartTimeValue";
            this.m_startTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_startTime.Enabled = false;
            this.m_startTime.Label = this.m_labelStartTimeLabel;
            this.m_startTime.Location = new System.Drawing.Point(462, 10);
            this.m_startTime.Name = "m_startTime";
            this.m_startTime.ReadOnly = true;
            this.m_startTime.Size = new System.Drawing.Size(103, 22);
            this.m_startTime.TabIndex = 7;
            this.m_startTime.TabStop = false;
            this.m_startTime.TextInputManager = null;
            // 
            // m_labelStartTimeLabel
            // 
            this.m_labelStartTimeLabel.AvsRegistrationName = null;
            this.m_labelStartTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_labelStartTimeLabel.ControlIDString = "StartTimeLabel";
            this.m_labelStartTimeLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelStartTimeLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelStartTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_labelStartTimeLabel.Location = new System.Drawing.Point(359, 11);
            this.m_labelStartTimeLabel.Name = "m_labelStartTimeLabel";
            this.m_labelStartTimeLabel.Size = new System.Drawing.Size(96, 21);
            this.m_labelStartTimeLabel.TabIndex = 6;
            this.m_labelStartTimeLabel.Text = "Start Time:";
            // 
            // m_statusMessage
            // 
            this.m_statusMessage.AvsRegistrationName = null;
            this.m_statusMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_statusMessage.ControlIDString = "TestStatus";
            this.m_statusMessage.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_statusMessage.Enabled = false;
            this.m_statusMessage.Label = this.m_labelStatusLabel;
            this.m_statusMessage.Location = new System.Drawing.Point(113, 10);
            this.m_statusMessage.Name = "m_statusMessage";
            this.m_statusMessage.ReadOnly = true;
            this.m_statusMessage.Size = new System.Drawing.Size(160, 22);
            this.m_statusMessage.TabIndex = 52;
            this.m_statusMessage.TabStop = false;
            this.m_statusMessage.TextInputManager = null;
            // 
            // m_labelStatusLabel
            // 
            this.m_labelStatusLabel.AvsRegistrationName = null;
            this.m_labelStatusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_labelStatusLabel.ControlIDString = "TestStatusLabel";
            this.m_labelStatusLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelStatusLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelStatusLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_labelStatusLabel.Location = new System.Drawing.Point(5, 14);
            this.m_labelStatusLabel.Name = "m_labelStatusLabel";
            this.m_labelStatusLabel.Size = new System.Drawing.Size(70, 14);
            this.m_labelStatusLabel.TabIndex = 51;
            this.m_labelStatusLabel.Text = "Status";
            // 
            // m_lblRateUnit
            // 
            this.m_lblRateUnit.AvsRegistrationName = null;
            this.m_lblRateUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRateUnit.ControlIDString = "RateUnitLabel";
            this.m_lblRateUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRateUnit.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRateUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRateUnit.Location = new System.Drawing.Point(5, 69);
            this.m_lblRateUnit.Name = "m_lblRateUnit";
            this.m_lblRateUnit.Size = new System.Drawing.Size(96, 22);
            this.m_lblRateUnit.TabIndex = 53;
            this.m_lblRateUnit.Text = "RateUnit";
            // 
            // m_cbRateUnit
            // 
            this.m_cbRateUnit.AvsRegistrationName = null;
            this.m_cbRateUnit.ControlIDString = "RateUnit";
            this.m_cbRateUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbRateUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRateUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRateUnit.FormattingEnabled = true;
            this.m_cbRateUnit.Label = this.m_lblRateUnit;
            this.m_cbRateUnit.Location = new System.Drawing.Point(113, 69);
            this.m_cbRateUnit.Name = "m_cbRateUnit";
            this.m_cbRateUnit.Size = new System.Drawing.Size(160, 23);
            this.m_cbRateUnit.TabIndex = 54;
            this.m_cbRateUnit.SelectionChangeCommitted += new System.EventHandler(this.m_cbRateUnit_SelectionChangeCommitted);
            // 
            // m_cbLoopBackMode
            // 
            this.m_cbLoopBackMode.AvsRegistrationName = null;
            this.m_cbLoopBackMode.ControlIDString = "LoopBackMode";
            this.m_cbLoopBackMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbLoopBackMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLoopBackMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbLoopBackMode.FormattingEnabled = true;
            this.m_cbLoopBackMode.Label = this.m_lblLoopbackMode;
            this.m_cbLoopBackMode.Location = new System.Drawing.Point(113, 39);
            this.m_cbLoopBackMode.Name = "m_cbLoopBackMode";
            this.m_cbLoopBackMode.Size = new System.Drawing.Size(160, 23);
            this.m_cbLoopBackMode.TabIndex = 56;
            this.m_cbLoopBackMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbLoopBackMode_SelectionChangeCommitted);
            // 
            // m_lblLoopbackMode
            // 
            this.m_lblLoopbackMode.AvsRegistrationName = null;
            this.m_lblLoopbackMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLoopbackMode.ControlIDString = "LoopbackModeLabel";
            this.m_lblLoopbackMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblLoopbackMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblLoopbackMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLoopbackMode.Location = new System.Drawing.Point(5, 39);
            this.m_lblLoopbackMode.Name = "m_lblLoopbackMode";
            this.m_lblLoopbackMode.Size = new System.Drawing.Size(99, 22);
            this.m_lblLoopbackMode.TabIndex = 55;
            this.m_lblLoopbackMode.Text = "Loopback Mode";
            // 
            // SmartLoopbackSummaryPage
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_cbLoopBackMode);
            this.Controls.Add(this.m_lblLoopbackMode);
            this.Controls.Add(this.m_cbRateUnit);
            this.Controls.Add(this.m_lblRateUnit);
            this.Controls.Add(this.m_statusMessage);
            this.Controls.Add(this.m_labelStatusLabel);
            this.Controls.Add(this.m_startTime);
            this.Controls.Add(this.m_labelStartTimeLabel);
            this.Controls.Add(this.m_gpTraffic);
            this.Name = "SmartLoopbackSummaryPage";
            this.Size = new System.Drawing.Size(624, 408);
            this.m_gpTraffic.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private Services.UI.Controls.A200CompUIGroupBox m_gpTraffic;
        private Services.UI.Controls.A200CompUILabel m_lblTotalRX;
        private Services.UI.Controls.A200CompUILabel m_lblTotalTX;
        private Services.UI.Controls.A200CompUILabel m_lblRate;
        private Services.UI.Controls.A200CompUILabel m_lblCount;
        private Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtRxRate;
        private Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtTotalTxFrameCount;
        private Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtTotalRxFrameCount;
        private Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtTxRate;
        private Services.UI.Controls.A200CompUIReadOnlyTextBox m_startTime;
        private Services.UI.Controls.A200CompUILabel m_labelStartTimeLabel;
        private Services.UI.Controls.A200CompUIReadOnlyTextBox m_statusMessage;
        private Services.UI.Controls.A200CompUILabel m_labelStatusLabel;
        private Services.UI.Controls.A200CompUILabel m_lblRateUnit;
        private Services.UI.Controls.A200CompUIComboBox m_cbRateUnit;
        private Services.UI.Controls.A200CompUIComboBox m_cbLoopBackMode;
        private Services.UI.Controls.A200CompUILabel m_lblLoopbackMode;
    }
}

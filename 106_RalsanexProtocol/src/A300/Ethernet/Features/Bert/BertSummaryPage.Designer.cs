namespace Ralsanex.Protocol.A300.Ethernet.Features.Bert
{
    using Kernos.Windows.Controls;
    using Protocol.Services.UI.Controls;

    partial class BertSummaryPage
    {
        #region Windows Form Designer generated code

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
            // The page models requested once in OnInitializeView are released here.
            if (disposing && m_patternPageModel != null)
            {
                m_patternPageModel.Release();
                m_testStatisticsPageModel.Release();
                m_expertModeBertPageModel.Release();
                m_expertModePageModel.Release();
                m_sdtConfigurationPageModel.Release();
                m_sdtStatisticsPageModel.Release();
                m_patternPageModel = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem1 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem2 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem3 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem4 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem5 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            m_labelStatusLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_labelStartTimeLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_statusMessage = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            m_startTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            m_gbPattern = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            m_alarmPattern = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            m_lblPatternSeconds = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_labelTXRateLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_labelRXRateLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_txtTxRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_txtRxRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            m_gbBER = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            m_errorBer = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            m_errorPassFailVerdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            m_lblBitErrorRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblBitErrorCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_LabelBitErrorAmountLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_LabelBerThresholdLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_txtBitErrorAmount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_txtThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_expThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_btnBitErrorInject = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            m_PassFailVerdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            m_gbServiceDisruptionTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            m_lblSdtCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_txtSdtCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            m_labelSdtThresholdLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_txtSdtThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_lblSDT = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_txtTotalTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_txtAverageTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_txtShortestTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_txtLastTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_lblTotalTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblAverageTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblLastTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblShortestTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblLongestTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_passfailLongTimeVerdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            m_txtLongestTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            this.m_gbPattern.SuspendLayout();
            this.m_gbBER.SuspendLayout();
            this.m_gbServiceDisruptionTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_labelStatusLabel
            // 
            this.m_labelStatusLabel.AvsRegistrationName = null;
            this.m_labelStatusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_labelStatusLabel.ControlIDString = "TestStatusLabel";
            this.m_labelStatusLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelStatusLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelStatusLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_labelStatusLabel.Location = new System.Drawing.Point(8, 12);
            this.m_labelStatusLabel.Name = "m_labelStatusLabel";
            this.m_labelStatusLabel.Size = new System.Drawing.Size(70, 14);
            this.m_labelStatusLabel.TabIndex = 2;
            this.m_labelStatusLabel.Text = "Status";
            // 
            // m_labelStartTimeLabel
            // 
            this.m_labelStartTimeLabel.AvsRegistrationName = null;
            this.m_labelStartTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_labelStartTimeLabel.ControlIDString = "StartTimeLabel";
            this.m_labelStartTimeLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelStartTimeLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelStartTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_labelStartTimeLabel.Location = new System.Drawing.Point(373, 12);
            this.m_labelStartTimeLabel.Name = "m_labelStartTimeLabel";
            this.m_labelStartTimeLabel.Size = new System.Drawing.Size(100, 14);
            this.m_labelStartTimeLabel.TabIndex = 3;
            this.m_labelStartTimeLabel.Text = "Start Time";
            // 
            // m_statusMessage
            // 
            this.m_statusMessage.AvsRegistrationName = null;
            this.m_statusMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_statusMessage.ControlIDString = "TestStatus";
            this.m_statusMessage.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_statusMessage.Enabled = false;
            this.m_statusMessage.Label = this.m_labelStatusLabel;
            this.m_statusMessage.Location = new System.Drawing.Point(105, 8);
            this.m_statusMessage.Name = "m_statusMessage";
            this.m_statusMessage.ReadOnly = true;
            this.m_statusMessage.Size = new System.Drawing.Size(113, 22);
            this.m_statusMessage.TabIndex = 4;
            this.m_statusMessage.TabStop = false;
            this.m_statusMessage.TextInputManager = null;
            // 
            // m_startTime
            // 
            this.m_startTime.AvsRegistrationName = null;
            this.m_startTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_startTime.ControlIDString = "StartTimeValue";
            this.m_startTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_startTime.Enabled = false;
            this.m_startTime.Label = this.m_labelStartTimeLabel;
            this.m_startTime.Location = new System.Drawing.Point(513, 9);
            this.m_startTime.Name = "m_startTime";
            this.m_startTime.ReadOnly = true;
            this.m_startTime.Size = new System.Drawing.Size(119, 22);
            this.m_startTime.TabIndex = 5;
            this.m_startTime.TabStop = false;
            this.m_startTime.TextInputManager = null;
            // 
            // m_gbPattern
            // 
            this.m_gbPattern.AvsRegistrationName = null;
            this.m_gbPattern.ControlIDString = "PatternGroup";
            this.m_gbPattern.Controls.Add(this.m_alarmPattern);
            this.m_gbPattern.Controls.Add(this.m_lblPatternSeconds);
            this.m_gbPattern.Controls.Add(this.m_labelTXRateLabel);
            this.m_gbPattern.Controls.Add(this.m_labelRXRateLabel);
            this.m_gbPattern.Controls.Add(this.m_txtTxRate);
            this.m_gbPattern.Controls.Add(this.m_txtRxRate);
            this.m_gbPattern.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbPattern.Location = new System.Drawing.Point(5, 34);
            this.m_gbPattern.Name = "m_gbPattern";
            this.m_gbPattern.Size = new System.Drawing.Size(638, 99);
            this.m_gbPattern.TabIndex = 48;
            this.m_gbPattern.TabStop = false;
            this.m_gbPattern.Text = "Pattern";
            // 
            // m_alarmPattern
            // 
            this.m_alarmPattern.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_alarmPattern.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_alarmPattern.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_alarmPattern.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_alarmPattern.BackColor = System.Drawing.Color.Transparent;
            this.m_alarmPattern.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 100;
            xAlarmListViewColumn2.Width = 100;
            this.m_alarmPattern.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2});
            this.m_alarmPattern.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_alarmPattern.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_alarmPattern.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_alarmPattern.HistoryIndicatorPresent = true;
            this.m_alarmPattern.HistoryIndicatorWidth = 16;
            this.m_alarmPattern.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_alarmPattern.ItemHeight = 22;
            alarmListViewItem1.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem1.Enabled = true;
            alarmListViewItem1.HistoryIndicatorPresent = true;
            alarmListViewItem1.HistoryOn = true;
            alarmListViewItem1.InheritFont = true;
            alarmListViewItem1.InheritHistoryIndicatorPresence = true;
            alarmListViewItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem1.Enabled = false;
            xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem1.InheritFont = true;
            xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem1.Text = null;
            alarmListViewItem1.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1});
            alarmListViewItem1.Text = null;
            alarmListViewItem2.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem2.Enabled = true;
            alarmListViewItem2.HistoryIndicatorPresent = true;
            alarmListViewItem2.HistoryOn = true;
            alarmListViewItem2.InheritFont = true;
            alarmListViewItem2.InheritHistoryIndicatorPresence = true;
            alarmListViewItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem2.Enabled = false;
            xAlarmListViewSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem2.InheritFont = true;
            xAlarmListViewSubItem2.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem2.Text = null;
            alarmListViewItem2.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem2});
            alarmListViewItem2.Text = null;
            this.m_alarmPattern.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem1,
            alarmListViewItem2});
            this.m_alarmPattern.Location = new System.Drawing.Point(16, 42);
            this.m_alarmPattern.Name = "m_alarmPattern";
            this.m_alarmPattern.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_alarmPattern.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_alarmPattern.Size = new System.Drawing.Size(219, 47);
            this.m_alarmPattern.TabIndex = 53;
            this.m_alarmPattern.Text = "xAlarmListView2";
            // 
            // m_lblPatternSeconds
            // 
            this.m_lblPatternSeconds.AvsRegistrationName = null;
            this.m_lblPatternSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPatternSeconds.ControlIDString = "PatternSecondsLabel";
            this.m_lblPatternSeconds.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPatternSeconds.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPatternSeconds.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblPatternSeconds.Location = new System.Drawing.Point(155, 20);
            this.m_lblPatternSeconds.Name = "m_lblPatternSeconds";
            this.m_lblPatternSeconds.Size = new System.Drawing.Size(75, 22);
            this.m_lblPatternSeconds.TabIndex = 52;
            this.m_lblPatternSeconds.Text = "Seconds";
            // 
            // m_labelTXRateLabel
            // 
            this.m_labelTXRateLabel.AvsRegistrationName = null;
            this.m_labelTXRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_labelTXRateLabel.ControlIDString = "TxRateLabel";
            this.m_labelTXRateLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelTXRateLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelTXRateLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_labelTXRateLabel.Location = new System.Drawing.Point(369, 72);
            this.m_labelTXRateLabel.Name = "m_labelTXRateLabel";
            this.m_labelTXRateLabel.Size = new System.Drawing.Size(100, 14);
            this.m_labelTXRateLabel.TabIndex = 46;
            this.m_labelTXRateLabel.Text = "TX Rate (mbps)";
            // 
            // m_labelRXRateLabel
            // 
            this.m_labelRXRateLabel.AvsRegistrationName = null;
            this.m_labelRXRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_labelRXRateLabel.ControlIDString = "RxRateLabel";
            this.m_labelRXRateLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelRXRateLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelRXRateLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_labelRXRateLabel.Location = new System.Drawing.Point(369, 42);
            this.m_labelRXRateLabel.Name = "m_labelRXRateLabel";
            this.m_labelRXRateLabel.Size = new System.Drawing.Size(100, 14);
            this.m_labelRXRateLabel.TabIndex = 45;
            this.m_labelRXRateLabel.Text = "RX Rate (mbps)";
            // 
            // m_txtTxRate
            // 
            this.m_txtTxRate.AvsRegistrationName = null;
            this.m_txtTxRate.ControlIDString = "TXRate";
            this.m_txtTxRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtTxRate.Label = this.m_labelTXRateLabel;
            this.m_txtTxRate.Location = new System.Drawing.Point(509, 69);
            this.m_txtTxRate.Name = "m_txtTxRate";
            this.m_txtTxRate.Size = new System.Drawing.Size(119, 21);
            this.m_txtTxRate.TabIndex = 43;
            this.m_txtTxRate.TextInputManager = null;
            // 
            // m_txtRxRate
            // 
            this.m_txtRxRate.AvsRegistrationName = null;
            this.m_txtRxRate.ControlIDString = "RxRate";
            this.m_txtRxRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtRxRate.Enabled = false;
            this.m_txtRxRate.Label = this.m_labelRXRateLabel;
            this.m_txtRxRate.Location = new System.Drawing.Point(509, 38);
            this.m_txtRxRate.Name = "m_txtRxRate";
            this.m_txtRxRate.ReadOnly = true;
            this.m_txtRxRate.Size = new System.Drawing.Size(119, 21);
            this.m_txtRxRate.TabIndex = 42;
            this.m_txtRxRate.TabStop = false;
            this.m_txtRxRate.TextInputManager = null;
            // 
            // m_gbBER
            // 
            this.m_gbBER.AvsRegistrationName = null;
            this.m_gbBER.ControlIDString = "BERGroup";
            this.m_gbBER.Controls.Add(this.m_errorBer);
            this.m_gbBER.Controls.Add(this.m_errorPassFailVerdict);
            this.m_gbBER.Controls.Add(this.m_lblBitErrorRate);
            this.m_gbBER.Controls.Add(this.m_lblBitErrorCount);
            this.m_gbBER.Controls.Add(this.m_LabelBitErrorAmountLabel);
            this.m_gbBER.Controls.Add(this.m_LabelBerThresholdLabel);
            this.m_gbBER.Controls.Add(this.m_txtBitErrorAmount);
            this.m_gbBER.Controls.Add(this.m_txtThreshold);
            this.m_gbBER.Controls.Add(this.m_expThreshold);
            this.m_gbBER.Controls.Add(this.m_btnBitErrorInject);
            this.m_gbBER.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbBER.Location = new System.Drawing.Point(5, 139);
            this.m_gbBER.Name = "m_gbBER";
            this.m_gbBER.Size = new System.Drawing.Size(638, 143);
            this.m_gbBER.TabIndex = 49;
            this.m_gbBER.TabStop = false;
            this.m_gbBER.Text = "BER";
            // 
            // m_errorBer
            // 
            this.m_errorBer.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_errorBer.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_errorBer.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_errorBer.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_errorBer.BackColor = System.Drawing.Color.Transparent;
            this.m_errorBer.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn3.Width = 100;
            xAlarmListViewColumn4.Width = 100;
            xAlarmListViewColumn5.Width = 100;
            this.m_errorBer.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn3,
            xAlarmListViewColumn4,
            xAlarmListViewColumn5});
            this.m_errorBer.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_errorBer.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_errorBer.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_errorBer.HistoryIndicatorPresent = true;
            this.m_errorBer.HistoryIndicatorWidth = 16;
            this.m_errorBer.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_errorBer.ItemHeight = 22;
            alarmListViewItem3.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem3.Enabled = true;
            alarmListViewItem3.HistoryIndicatorPresent = true;
            alarmListViewItem3.HistoryOn = true;
            alarmListViewItem3.InheritFont = true;
            alarmListViewItem3.InheritHistoryIndicatorPresence = true;
            alarmListViewItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem3.Enabled = false;
            xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem3.InheritFont = true;
            xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem3.Text = null;
            xAlarmListViewSubItem4.Enabled = false;
            xAlarmListViewSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem4.InheritFont = true;
            xAlarmListViewSubItem4.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem4.Text = null;
            alarmListViewItem3.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem3,
            xAlarmListViewSubItem4});
            alarmListViewItem3.Text = null;
            alarmListViewItem4.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem4.Enabled = true;
            alarmListViewItem4.HistoryIndicatorPresent = true;
            alarmListViewItem4.HistoryOn = true;
            alarmListViewItem4.InheritFont = true;
            alarmListViewItem4.InheritHistoryIndicatorPresence = true;
            alarmListViewItem4.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem5.Enabled = false;
            xAlarmListViewSubItem5.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem5.InheritFont = true;
            xAlarmListViewSubItem5.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem5.Text = null;
            xAlarmListViewSubItem6.Enabled = false;
            xAlarmListViewSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem6.InheritFont = true;
            xAlarmListViewSubItem6.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem6.Text = null;
            alarmListViewItem4.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem5,
            xAlarmListViewSubItem6});
            alarmListViewItem4.Text = null;
            alarmListViewItem5.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem5.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem5.Enabled = true;
            alarmListViewItem5.HistoryIndicatorPresent = true;
            alarmListViewItem5.HistoryOn = true;
            alarmListViewItem5.InheritFont = true;
            alarmListViewItem5.InheritHistoryIndicatorPresence = true;
            alarmListViewItem5.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem7.Enabled = false;
            xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem7.InheritFont = true;
            xAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem7.Text = null;
            xAlarmListViewSubItem8.Enabled = false;
            xAlarmListViewSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem8.InheritFont = true;
            xAlarmListViewSubItem8.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem8.Text = null;
            alarmListViewItem5.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem7,
            xAlarmListViewSubItem8});
            alarmListViewItem5.Text = null;
            this.m_errorBer.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem3,
            alarmListViewItem4,
            alarmListViewItem5});
            this.m_errorBer.Location = new System.Drawing.Point(15, 42);
            this.m_errorBer.Name = "m_errorBer";
            this.m_errorBer.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_errorBer.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_errorBer.Size = new System.Drawing.Size(321, 74);
            this.m_errorBer.TabIndex = 59;
            this.m_errorBer.Text = "xAlarmListView1";
            // 
            // m_errorPassFailVerdict
            // 
            this.m_errorPassFailVerdict.AvsRegistrationName = null;
            this.m_errorPassFailVerdict.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_errorPassFailVerdict.ControlIDString = "ErrorPassFailVerdict";
            this.m_errorPassFailVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_errorPassFailVerdict.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_errorPassFailVerdict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_errorPassFailVerdict.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_errorPassFailVerdict.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_errorPassFailVerdict.ImageVisible = true;
            this.m_errorPassFailVerdict.Location = new System.Drawing.Point(343, 44);
            this.m_errorPassFailVerdict.Name = "m_errorPassFailVerdict";
            this.m_errorPassFailVerdict.Result = false;
            this.m_errorPassFailVerdict.ResultFailText = "";
            this.m_errorPassFailVerdict.ResultNoneText = "";
            this.m_errorPassFailVerdict.ResultPassText = "";
            this.m_errorPassFailVerdict.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_errorPassFailVerdict.Size = new System.Drawing.Size(20, 21);
            this.m_errorPassFailVerdict.TabIndex = 0;
            this.m_errorPassFailVerdict.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_errorPassFailVerdict.TextVisible = true;
            // 
            // m_lblBitErrorRate
            // 
            this.m_lblBitErrorRate.AvsRegistrationName = null;
            this.m_lblBitErrorRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblBitErrorRate.ControlIDString = "BitErrorRate";
            this.m_lblBitErrorRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblBitErrorRate.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblBitErrorRate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblBitErrorRate.Location = new System.Drawing.Point(267, 20);
            this.m_lblBitErrorRate.Name = "m_lblBitErrorRate";
            this.m_lblBitErrorRate.Size = new System.Drawing.Size(75, 22);
            this.m_lblBitErrorRate.TabIndex = 58;
            this.m_lblBitErrorRate.Text = "Rate";
            // 
            // m_lblBitErrorCount
            // 
            this.m_lblBitErrorCount.AvsRegistrationName = null;
            this.m_lblBitErrorCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblBitErrorCount.ControlIDString = "BitErrorCount";
            this.m_lblBitErrorCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblBitErrorCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblBitErrorCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblBitErrorCount.Location = new System.Drawing.Point(163, 20);
            this.m_lblBitErrorCount.Name = "m_lblBitErrorCount";
            this.m_lblBitErrorCount.Size = new System.Drawing.Size(75, 22);
            this.m_lblBitErrorCount.TabIndex = 56;
            this.m_lblBitErrorCount.Text = "Count";
            // 
            // m_LabelBitErrorAmountLabel
            // 
            this.m_LabelBitErrorAmountLabel.AvsRegistrationName = null;
            this.m_LabelBitErrorAmountLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_LabelBitErrorAmountLabel.ControlIDString = "BitErrorAmountLabel";
            this.m_LabelBitErrorAmountLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_LabelBitErrorAmountLabel.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_LabelBitErrorAmountLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_LabelBitErrorAmountLabel.Location = new System.Drawing.Point(369, 75);
            this.m_LabelBitErrorAmountLabel.Name = "m_LabelBitErrorAmountLabel";
            this.m_LabelBitErrorAmountLabel.Size = new System.Drawing.Size(111, 13);
            this.m_LabelBitErrorAmountLabel.TabIndex = 52;
            this.m_LabelBitErrorAmountLabel.Text = "Bit Error Amount";
            // 
            // m_LabelBerThresholdLabel
            // 
            this.m_LabelBerThresholdLabel.AvsRegistrationName = null;
            this.m_LabelBerThresholdLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_LabelBerThresholdLabel.ControlIDString = "BerThresholdLabel";
            this.m_LabelBerThresholdLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_LabelBerThresholdLabel.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_LabelBerThresholdLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_LabelBerThresholdLabel.Location = new System.Drawing.Point(369, 47);
            this.m_LabelBerThresholdLabel.Name = "m_LabelBerThresholdLabel";
            this.m_LabelBerThresholdLabel.Size = new System.Drawing.Size(100, 14);
            this.m_LabelBerThresholdLabel.TabIndex = 51;
            this.m_LabelBerThresholdLabel.Text = "BER Threshold";
            // 
            // m_txtBitErrorAmount
            // 
            this.m_txtBitErrorAmount.AvsRegistrationName = null;
            this.m_txtBitErrorAmount.ControlIDString = "BitErrorAmount";
            this.m_txtBitErrorAmount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtBitErrorAmount.Label = this.m_LabelBitErrorAmountLabel;
            this.m_txtBitErrorAmount.Location = new System.Drawing.Point(509, 72);
            this.m_txtBitErrorAmount.Name = "m_txtBitErrorAmount";
            this.m_txtBitErrorAmount.Size = new System.Drawing.Size(119, 21);
            this.m_txtBitErrorAmount.TabIndex = 50;
            this.m_txtBitErrorAmount.TextInputManager = null;
            // 
            // m_txtThreshold
            // 
            this.m_txtThreshold.AvsRegistrationName = null;
            this.m_txtThreshold.ControlIDString = "ThresholdText";
            this.m_txtThreshold.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtThreshold.Label = this.m_LabelBerThresholdLabel;
            this.m_txtThreshold.Location = new System.Drawing.Point(509, 43);
            this.m_txtThreshold.Name = "m_txtThreshold";
            this.m_txtThreshold.Size = new System.Drawing.Size(119, 21);
            this.m_txtThreshold.TabIndex = 49;
            this.m_txtThreshold.TextInputManager = null;
            // 
            // m_expThreshold
            // 
            this.m_expThreshold.AvsRegistrationName = null;
            this.m_expThreshold.ControlIDString = "ThresholdExponential";
            this.m_expThreshold.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_expThreshold.Label = this.m_LabelBerThresholdLabel;
            this.m_expThreshold.Location = new System.Drawing.Point(509, 43);
            this.m_expThreshold.Name = "m_expThreshold";
            this.m_expThreshold.Size = new System.Drawing.Size(103, 21);
            this.m_expThreshold.TabIndex = 49;
            this.m_expThreshold.TextInputManager = null;
            // 
            // m_btnBitErrorInject
            // 
            this.m_btnBitErrorInject.AvsRegistrationName = null;
            this.m_btnBitErrorInject.ControlIDString = "BitErrorRateInject";
            this.m_btnBitErrorInject.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnBitErrorInject.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnBitErrorInject.Label = null;
            this.m_btnBitErrorInject.Location = new System.Drawing.Point(509, 101);
            this.m_btnBitErrorInject.Name = "m_btnBitErrorInject";
            this.m_btnBitErrorInject.Size = new System.Drawing.Size(119, 32);
            this.m_btnBitErrorInject.TabIndex = 48;
            this.m_btnBitErrorInject.Text = "Inject\r\n";
            this.m_btnBitErrorInject.UseVisualStyleBackColor = true;
            this.m_btnBitErrorInject.Click += new System.EventHandler(this.m_btnBitErrorInject_Click);
            // 
            // m_PassFailVerdict
            // 
            this.m_PassFailVerdict.AvsRegistrationName = null;
            this.m_PassFailVerdict.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_PassFailVerdict.ControlIDString = "PassFailVerdict";
            this.m_PassFailVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_PassFailVerdict.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_PassFailVerdict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_PassFailVerdict.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_PassFailVerdict.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_PassFailVerdict.ImageVisible = true;
            this.m_PassFailVerdict.Location = new System.Drawing.Point(226, 10);
            this.m_PassFailVerdict.Name = "m_PassFailVerdict";
            this.m_PassFailVerdict.Result = false;
            this.m_PassFailVerdict.ResultNoneText = "";
            this.m_PassFailVerdict.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_PassFailVerdict.Size = new System.Drawing.Size(56, 19);
            this.m_PassFailVerdict.TabIndex = 50;
            this.m_PassFailVerdict.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_PassFailVerdict.TextVisible = true;
            // 
            // m_gbServiceDisruptionTime
            // 
            this.m_gbServiceDisruptionTime.AvsRegistrationName = null;
            this.m_gbServiceDisruptionTime.ControlIDString = "m_gbServiceDisruptionTime";
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_lblSdtCount);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_txtSdtCount);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_labelSdtThresholdLabel);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_txtSdtThreshold);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_lblSDT);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_txtTotalTime);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_txtAverageTime);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_txtShortestTime);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_txtLastTime);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_lblTotalTime);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_lblAverageTime);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_lblLastTime);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_lblShortestTime);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_lblLongestTime);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_passfailLongTimeVerdict);
            this.m_gbServiceDisruptionTime.Controls.Add(this.m_txtLongestTime);
            this.m_gbServiceDisruptionTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbServiceDisruptionTime.Location = new System.Drawing.Point(5, 284);
            this.m_gbServiceDisruptionTime.Name = "m_gbServiceDisruptionTime";
            this.m_gbServiceDisruptionTime.Size = new System.Drawing.Size(658, 108);
            this.m_gbServiceDisruptionTime.TabIndex = 51;
            this.m_gbServiceDisruptionTime.TabStop = false;
            this.m_gbServiceDisruptionTime.Text = "Service Disruption";
            // 
            // m_lblSdtCount
            // 
            this.m_lblSdtCount.AvsRegistrationName = null;
            this.m_lblSdtCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSdtCount.ControlIDString = "SdtCountLabel";
            this.m_lblSdtCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSdtCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSdtCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSdtCount.Location = new System.Drawing.Point(8, 81);
            this.m_lblSdtCount.Name = "m_lblSdtCount";
            this.m_lblSdtCount.Size = new System.Drawing.Size(150, 22);
            this.m_lblSdtCount.TabIndex = 54;
            // 
            // m_txtSdtCount
            // 
            this.m_txtSdtCount.AvsRegistrationName = null;
            this.m_txtSdtCount.ControlIDString = "SdtCountText";
            this.m_txtSdtCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSdtCount.Label = this.m_lblSdtCount;
            this.m_txtSdtCount.Location = new System.Drawing.Point(159, 78);
            this.m_txtSdtCount.Multiline = true;
            this.m_txtSdtCount.Name = "m_txtSdtCount";
            this.m_txtSdtCount.ReadOnly = true;
            this.m_txtSdtCount.Size = new System.Drawing.Size(153, 22);
            this.m_txtSdtCount.TabIndex = 55;
            this.m_txtSdtCount.TabStop = false;
            this.m_txtSdtCount.TextInputManager = null;
            // 
            // m_labelSdtThresholdLabel
            // 
            this.m_labelSdtThresholdLabel.AvsRegistrationName = null;
            this.m_labelSdtThresholdLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_labelSdtThresholdLabel.ControlIDString = "SdtThresholdLabel";
            this.m_labelSdtThresholdLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelSdtThresholdLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelSdtThresholdLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_labelSdtThresholdLabel.Location = new System.Drawing.Point(351, 81);
            this.m_labelSdtThresholdLabel.Name = "m_labelSdtThresholdLabel";
            this.m_labelSdtThresholdLabel.Size = new System.Drawing.Size(128, 14);
            this.m_labelSdtThresholdLabel.TabIndex = 51;
            this.m_labelSdtThresholdLabel.Text = "SDT Threshold (ms)";
            // 
            // m_txtSdtThreshold
            // 
            this.m_txtSdtThreshold.AvsRegistrationName = null;
            this.m_txtSdtThreshold.ControlIDString = "SdThreshold";
            this.m_txtSdtThreshold.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSdtThreshold.Label = this.m_labelSdtThresholdLabel;
            this.m_txtSdtThreshold.Location = new System.Drawing.Point(488, 78);
            this.m_txtSdtThreshold.Name = "m_txtSdtThreshold";
            this.m_txtSdtThreshold.Size = new System.Drawing.Size(162, 21);
            this.m_txtSdtThreshold.TabIndex = 50;
            this.m_txtSdtThreshold.TextInputManager = null;
            // 
            // m_lblSDT
            // 
            this.m_lblSDT.AvsRegistrationName = null;
            this.m_lblSDT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblSDT.ControlIDString = "SDTLabel";
            this.m_lblSDT.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSDT.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSDT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSDT.Location = new System.Drawing.Point(8, 45);
            this.m_lblSDT.Name = "m_lblSDT";
            this.m_lblSDT.Size = new System.Drawing.Size(146, 22);
            this.m_lblSDT.TabIndex = 43;
            this.m_lblSDT.Text = "Service Disruption Time";
            // 
            // m_txtTotalTime
            // 
            this.m_txtTotalTime.AvsRegistrationName = null;
            this.m_txtTotalTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtTotalTime.ControlIDString = "TotalTime";
            this.m_txtTotalTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtTotalTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_txtTotalTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtTotalTime.Location = new System.Drawing.Point(555, 45);
            this.m_txtTotalTime.Name = "m_txtTotalTime";
            this.m_txtTotalTime.Size = new System.Drawing.Size(95, 22);
            this.m_txtTotalTime.TabIndex = 42;
            this.m_txtTotalTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtAverageTime
            // 
            this.m_txtAverageTime.AvsRegistrationName = null;
            this.m_txtAverageTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtAverageTime.ControlIDString = "AverageTime";
            this.m_txtAverageTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtAverageTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_txtAverageTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtAverageTime.Location = new System.Drawing.Point(459, 45);
            this.m_txtAverageTime.Name = "m_txtAverageTime";
            this.m_txtAverageTime.Size = new System.Drawing.Size(95, 22);
            this.m_txtAverageTime.TabIndex = 41;
            this.m_txtAverageTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtShortestTime
            // 
            this.m_txtShortestTime.AvsRegistrationName = null;
            this.m_txtShortestTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtShortestTime.ControlIDString = "ShortestTime";
            this.m_txtShortestTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtShortestTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_txtShortestTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtShortestTime.Location = new System.Drawing.Point(271, 45);
            this.m_txtShortestTime.Name = "m_txtShortestTime";
            this.m_txtShortestTime.Size = new System.Drawing.Size(91, 22);
            this.m_txtShortestTime.TabIndex = 39;
            this.m_txtShortestTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtLastTime
            // 
            this.m_txtLastTime.AvsRegistrationName = null;
            this.m_txtLastTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtLastTime.ControlIDString = "LastTime";
            this.m_txtLastTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtLastTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_txtLastTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtLastTime.Location = new System.Drawing.Point(363, 45);
            this.m_txtLastTime.Name = "m_txtLastTime";
            this.m_txtLastTime.Size = new System.Drawing.Size(95, 22);
            this.m_txtLastTime.TabIndex = 40;
            this.m_txtLastTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTotalTime
            // 
            this.m_lblTotalTime.AvsRegistrationName = null;
            this.m_lblTotalTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(54)))), ((int)(((byte)(123)))));
            this.m_lblTotalTime.ControlIDString = "TotalTimeLabel";
            this.m_lblTotalTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTotalTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTotalTime.ForeColor = System.Drawing.Color.White;
            this.m_lblTotalTime.Location = new System.Drawing.Point(555, 20);
            this.m_lblTotalTime.Name = "m_lblTotalTime";
            this.m_lblTotalTime.Size = new System.Drawing.Size(95, 22);
            this.m_lblTotalTime.TabIndex = 36;
            this.m_lblTotalTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblAverageTime
            // 
            this.m_lblAverageTime.AvsRegistrationName = null;
            this.m_lblAverageTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(54)))), ((int)(((byte)(123)))));
            this.m_lblAverageTime.ControlIDString = "AverageTimeLabel";
            this.m_lblAverageTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblAverageTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblAverageTime.ForeColor = System.Drawing.Color.White;
            this.m_lblAverageTime.Location = new System.Drawing.Point(459, 20);
            this.m_lblAverageTime.Name = "m_lblAverageTime";
            this.m_lblAverageTime.Size = new System.Drawing.Size(95, 22);
            this.m_lblAverageTime.TabIndex = 35;
            this.m_lblAverageTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblLastTime
            // 
            this.m_lblLastTime.AvsRegistrationName = null;
            this.m_lblLastTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(54)))), ((int)(((byte)(123)))));
            this.m_lblLastTime.ControlIDString = "LastTimeLabel";
            this.m_lblLastTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblLastTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblLastTime.ForeColor = System.Drawing.Color.White;
            this.m_lblLastTime.Location = new System.Drawing.Point(363, 20);
            this.m_lblLastTime.Name = "m_lblLastTime";
            this.m_lblLastTime.Size = new System.Drawing.Size(95, 22);
            this.m_lblLastTime.TabIndex = 34;
            this.m_lblLastTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblShortestTime
            // 
            this.m_lblShortestTime.AvsRegistrationName = null;
            this.m_lblShortestTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(54)))), ((int)(((byte)(123)))));
            this.m_lblShortestTime.ControlIDString = "ShortestTimeLabel";
            this.m_lblShortestTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblShortestTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblShortestTime.ForeColor = System.Drawing.Color.White;
            this.m_lblShortestTime.Location = new System.Drawing.Point(271, 20);
            this.m_lblShortestTime.Name = "m_lblShortestTime";
            this.m_lblShortestTime.Size = new System.Drawing.Size(91, 22);
            this.m_lblShortestTime.TabIndex = 33;
            this.m_lblShortestTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblLongestTime
            // 
            this.m_lblLongestTime.AvsRegistrationName = null;
            this.m_lblLongestTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(54)))), ((int)(((byte)(123)))));
            this.m_lblLongestTime.ControlIDString = "LongestTimeLabel";
            this.m_lblLongestTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblLongestTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLongestTime.ForeColor = System.Drawing.Color.White;
            this.m_lblLongestTime.Location = new System.Drawing.Point(155, 20);
            this.m_lblLongestTime.Name = "m_lblLongestTime";
            this.m_lblLongestTime.Size = new System.Drawing.Size(115, 22);
            this.m_lblLongestTime.TabIndex = 32;
            this.m_lblLongestTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_passfailLongTimeVerdict
            // 
            this.m_passfailLongTimeVerdict.AvsRegistrationName = null;
            this.m_passfailLongTimeVerdict.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_passfailLongTimeVerdict.ControlIDString = "PassfailLongTimeVerdict";
            this.m_passfailLongTimeVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passfailLongTimeVerdict.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.m_passfailLongTimeVerdict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_passfailLongTimeVerdict.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passfailLongTimeVerdict.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passfailLongTimeVerdict.ImageVisible = true;
            this.m_passfailLongTimeVerdict.Location = new System.Drawing.Point(245, 45);
            this.m_passfailLongTimeVerdict.Name = "m_passfailLongTimeVerdict";
            this.m_passfailLongTimeVerdict.Result = false;
            this.m_passfailLongTimeVerdict.ResultFailText = "";
            this.m_passfailLongTimeVerdict.ResultNoneText = "";
            this.m_passfailLongTimeVerdict.ResultPassText = "";
            this.m_passfailLongTimeVerdict.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passfailLongTimeVerdict.Size = new System.Drawing.Size(25, 22);
            this.m_passfailLongTimeVerdict.TabIndex = 44;
            this.m_passfailLongTimeVerdict.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passfailLongTimeVerdict.TextVisible = false;
            // 
            // m_txtLongestTime
            // 
            this.m_txtLongestTime.AvsRegistrationName = null;
            this.m_txtLongestTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtLongestTime.ControlIDString = "LongestTime";
            this.m_txtLongestTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtLongestTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_txtLongestTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtLongestTime.Location = new System.Drawing.Point(155, 45);
            this.m_txtLongestTime.Name = "m_txtLongestTime";
            this.m_txtLongestTime.Size = new System.Drawing.Size(115, 22);
            this.m_txtLongestTime.TabIndex = 38;
            this.m_txtLongestTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BertSummaryPage
            // 
            this.Controls.Add(this.m_gbServiceDisruptionTime);
            this.Controls.Add(this.m_PassFailVerdict);
            this.Controls.Add(this.m_gbBER);
            this.Controls.Add(this.m_gbPattern);
            this.Controls.Add(this.m_startTime);
            this.Controls.Add(this.m_statusMessage);
            this.Controls.Add(this.m_labelStartTimeLabel);
            this.Controls.Add(this.m_labelStatusLabel);
            this.Name = "BertSummaryPage";
            this.Size = new System.Drawing.Size(667, 408);
            this.m_gbPattern.ResumeLayout(false);
            this.m_gbBER.ResumeLayout(false);
            this.m_gbServiceDisruptionTime.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_labelStatusLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_labelStartTimeLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_statusMessage;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_startTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbPattern;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblPatternSeconds;        
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_labelTXRateLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_labelRXRateLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtTxRate;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtRxRate;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbBER;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblBitErrorRate;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblBitErrorCount;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_LabelBitErrorAmountLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_LabelBerThresholdLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtBitErrorAmount;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtThreshold;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_expThreshold;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnBitErrorInject;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_errorPassFailVerdict;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_PassFailVerdict;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbServiceDisruptionTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblLastTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblShortestTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblLongestTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTotalTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblAverageTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel m_txtLongestTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel m_txtShortestTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel m_txtLastTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel m_txtTotalTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel m_txtAverageTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSDT;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_passfailLongTimeVerdict;
        /// <summary>
        /// Item order in this list is relied on by the constructor's index casts.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_alarmPattern;
        /// <summary>
        /// Item order in this list is relied on by the constructor's index casts; it must stay bit
        /// error, mismatch 0, mismatch 1.
        /// </summary>
        private XAlarmListView m_errorBer;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_labelSdtThresholdLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtSdtThreshold;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSdtCount;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtSdtCount;
    }
}

using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.Telecom
{
    partial class DualRxBertSummaryPage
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DualRxBertSummaryPage));
            XAlarmListViewColumn xAlarmListViewColumn1 = new XAlarmListViewColumn();
            this.xAlarmListViewItem9 = new XAlarmListViewItem();
            this.xAlarmListViewSubItem1 = new XAlarmListViewSubItem();
            this.m_lblStatus = new XLabel();
            this.m_tbStatus = new XTextBox();
            this.m_tbStartTime = new XTextBox();
            this.m_lblStartTime = new XLabel();
            this.m_gbBert = new XGroupBox();
            this.m_patternDualRxAlarmsErrorsAppControl = new PatternDualRxAlarmsErrorsAppControl();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.xLabel20 = new XLabel();
            this.m_passFailBerMeter2 = new XPassFailIndicator();
            this.m_meterBarControl2 = new Ralsanex.Protocol.Application.UI.MeterBar();
            this.m_tbRate = new XTextBox();
            this.m_ledBtnInject = new XLedButton();
            this.m_tbAmount = new XTextBox();
            this.m_tbBerThreshold = new XTextBox();
            this.m_cbBitError = new XTouchComboBox();
            this.m_lblBerThreshold = new XLabel();
            this.m_lblBitErrorRate = new XLabel();
            this.m_btnInject = new XButton();
            this.m_lblScaleStep2 = new XLabel();
            this.m_lblScaleStep3 = new XLabel();
            this.m_lblScaleStep1 = new XLabel();
            this.m_lblScaleStep4 = new XLabel();
            this.m_lblScaleStep5 = new XLabel();
            this.m_lblAmount = new XLabel();
            this.m_lblBitError = new XLabel();
            this.xLabel19 = new XLabel();
            this.m_passFailBerMeter = new XPassFailIndicator();
            this.m_meterBarControl = new Ralsanex.Protocol.Application.UI.MeterBar();
            this.m_lblPowerRecovery = new XLabel();
            this.m_tbPowerRecoveryCount = new XTextBox();
            this.m_gbServiceDisruption = new XGroupBox();
            this.m_lblDisruptionCountValue2 = new XLabel();
            this.m_lblDisruptionCountValue = new XLabel();
            this.xLabel8 = new XLabel();
            this.m_lblSdtThreshold = new XLabel();
            this.xLabel7 = new XLabel();
            this.m_passFailSdt2 = new XPassFailIndicator();
            this.m_lblDisruptionTimeTotalValue2 = new XLabel();
            this.m_lblDisruptionTimeAverageValue2 = new XLabel();
            this.m_tbSdtThreshold = new XTextBox();
            this.m_lblDisruptionTimeLastValue2 = new XLabel();
            this.m_lblDisruptionTimeShortestValue2 = new XLabel();
            this.m_lblDisruptionTimeLongestValue2 = new XLabel();
            this.m_passFailSdt = new XPassFailIndicator();
            this.m_lblDisruptionCount = new XLabel();
            this.m_lblDisruptionTimeTotalValue = new XLabel();
            this.m_lblDisruptionTimeAverageValue = new XLabel();
            this.m_lblDisruptionTimeLastValue = new XLabel();
            this.m_lblDisruptionTimeShortestValue = new XLabel();
            this.m_lblDisruptionTimeLongestValue = new XLabel();
            this.m_lblTotal = new XLabel();
            this.m_lblAverage = new XLabel();
            this.m_lblLast = new XLabel();
            this.m_lblShortest = new XLabel();
            this.m_lblLongest = new XLabel();
            this.m_frequencyGb = new XGroupBox();
            this.xLabel14 = new XLabel();
            this.xLabel13 = new XLabel();
            this.m_lblOffsetValue2 = new XLabel();
            this.m_lblMaxPosOffsetValue2 = new XLabel();
            this.m_lblRxFreqValue2 = new XLabel();
            this.m_lblMaxNegOffsetValue2 = new XLabel();
            this.m_lblOffset = new XLabel();
            this.m_lblOffsetValue = new XLabel();
            this.m_lblMaxNegOffset = new XLabel();
            this.m_lblMaxPosOffset = new XLabel();
            this.m_lblMaxPosOffsetValue = new XLabel();
            this.m_lblRxFreqValue = new XLabel();
            this.m_lblRxFreq = new XLabel();
            this.m_lblMaxNegOffsetValue = new XLabel();
            this.m_statusPassFail = new XPassFailIndicator();
            this.m_alarmLoggerFull = new XAlarmListView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_gbBert.SuspendLayout();
            this.m_gbServiceDisruption.SuspendLayout();
            this.m_frequencyGb.SuspendLayout();
            this.SuspendLayout();
            // 
            // xAlarmListViewItem9
            // 
            this.xAlarmListViewItem9.AlarmState = XAlarmState.AlarmOff;
            this.xAlarmListViewItem9.Enabled = true;
            this.xAlarmListViewItem9.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewItem9.HistoryIndicatorPresent = false;
            this.xAlarmListViewItem9.HistoryOn = false;
            this.xAlarmListViewItem9.HistoryState = XHistoryState.HistoryOff;
            this.xAlarmListViewItem9.Image = null;
            this.xAlarmListViewItem9.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xAlarmListViewItem9.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewItem9.InheritFont = true;
            this.xAlarmListViewItem9.InheritHistoryIndicatorPresence = true;
            this.xAlarmListViewItem9.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewItem9.SubItems.AddRange(new XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem1});
            this.xAlarmListViewItem9.Text = "Logger Full";
            // 
            // xAlarmListViewSubItem1
            // 
            this.xAlarmListViewSubItem1.Enabled = false;
            this.xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem1.Image = null;
            this.xAlarmListViewSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xAlarmListViewSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem1.InheritFont = true;
            this.xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem1.Text = "";
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.AvsRegistrationName = null;
            this.m_lblStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblStatus.Location = new System.Drawing.Point(11, 8);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(42, 14);
            this.m_lblStatus.TabIndex = 1;
            this.m_lblStatus.Text = "Status";
            this.m_lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbStatus
            // 
            this.m_tbStatus.AvsRegistrationName = null;
            this.m_tbStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_tbStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_tbStatus.Location = new System.Drawing.Point(68, 4);
            this.m_tbStatus.Name = "m_tbStatus";
            this.m_tbStatus.ReadOnly = true;
            this.m_tbStatus.Size = new System.Drawing.Size(95, 22);
            this.m_tbStatus.TabIndex = 4;
            this.m_tbStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbStatus.TextInputManager = null;
            // 
            // m_tbStartTime
            // 
            this.m_tbStartTime.AvsRegistrationName = null;
            this.m_tbStartTime.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_tbStartTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_tbStartTime.Location = new System.Drawing.Point(526, 4);
            this.m_tbStartTime.Name = "m_tbStartTime";
            this.m_tbStartTime.ReadOnly = true;
            this.m_tbStartTime.Size = new System.Drawing.Size(135, 22);
            this.m_tbStartTime.TabIndex = 6;
            this.m_tbStartTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbStartTime.TextInputManager = null;
            // 
            // m_lblStartTime
            // 
            this.m_lblStartTime.AutoSize = true;
            this.m_lblStartTime.AvsRegistrationName = null;
            this.m_lblStartTime.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblStartTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblStartTime.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblStartTime.Location = new System.Drawing.Point(455, 8);
            this.m_lblStartTime.Name = "m_lblStartTime";
            this.m_lblStartTime.Size = new System.Drawing.Size(65, 14);
            this.m_lblStartTime.TabIndex = 5;
            this.m_lblStartTime.Text = "Start Time";
            this.m_lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_gbBert
            // 
            this.m_gbBert.AvsRegistrationName = null;
            this.m_gbBert.Controls.Add(this.m_patternDualRxAlarmsErrorsAppControl);
            this.m_gbBert.Controls.Add(this.label6);
            this.m_gbBert.Controls.Add(this.label7);
            this.m_gbBert.Controls.Add(this.label8);
            this.m_gbBert.Controls.Add(this.label9);
            this.m_gbBert.Controls.Add(this.label10);
            this.m_gbBert.Controls.Add(this.xLabel20);
            this.m_gbBert.Controls.Add(this.m_passFailBerMeter2);
            this.m_gbBert.Controls.Add(this.m_meterBarControl2);
            this.m_gbBert.Controls.Add(this.m_tbRate);
            this.m_gbBert.Controls.Add(this.m_ledBtnInject);
            this.m_gbBert.Controls.Add(this.m_tbAmount);
            this.m_gbBert.Controls.Add(this.m_tbBerThreshold);
            this.m_gbBert.Controls.Add(this.m_cbBitError);
            this.m_gbBert.Controls.Add(this.m_lblBerThreshold);
            this.m_gbBert.Controls.Add(this.m_lblBitErrorRate);
            this.m_gbBert.Controls.Add(this.m_btnInject);
            this.m_gbBert.Controls.Add(this.m_lblScaleStep2);
            this.m_gbBert.Controls.Add(this.m_lblScaleStep3);
            this.m_gbBert.Controls.Add(this.m_lblScaleStep1);
            this.m_gbBert.Controls.Add(this.m_lblScaleStep4);
            this.m_gbBert.Controls.Add(this.m_lblScaleStep5);
            this.m_gbBert.Controls.Add(this.m_lblAmount);
            this.m_gbBert.Controls.Add(this.m_lblBitError);
            this.m_gbBert.Controls.Add(this.xLabel19);
            this.m_gbBert.Controls.Add(this.m_passFailBerMeter);
            this.m_gbBert.Controls.Add(this.m_meterBarControl);
            this.m_gbBert.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_gbBert.Location = new System.Drawing.Point(5, 52);
            this.m_gbBert.Name = "m_gbBert";
            this.m_gbBert.Size = new System.Drawing.Size(662, 176);
            this.m_gbBert.TabIndex = 4;
            this.m_gbBert.TabStop = false;
            this.m_gbBert.Text = "BERT";
            // 
            // m_patternDualRxAlarmsErrorsAppControl
            // 
            this.m_patternDualRxAlarmsErrorsAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_patternDualRxAlarmsErrorsAppControl.Location = new System.Drawing.Point(14, 10);
            this.m_patternDualRxAlarmsErrorsAppControl.Name = "m_patternDualRxAlarmsErrorsAppControl";
            this.m_patternDualRxAlarmsErrorsAppControl.Size = new System.Drawing.Size(293, 132);
            this.m_patternDualRxAlarmsErrorsAppControl.TabIndex = 68;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(479, 52);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(4, 3);
            this.label6.TabIndex = 62;
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(479, 76);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(4, 3);
            this.label7.TabIndex = 63;
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(479, 127);
            this.label8.Margin = new System.Windows.Forms.Padding(0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(4, 3);
            this.label8.TabIndex = 64;
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(479, 152);
            this.label9.Margin = new System.Windows.Forms.Padding(0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(4, 3);
            this.label9.TabIndex = 65;
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(479, 103);
            this.label10.Margin = new System.Windows.Forms.Padding(0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(4, 3);
            this.label10.TabIndex = 66;
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // xLabel20
            // 
            this.xLabel20.AvsRegistrationName = null;
            this.xLabel20.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xLabel20.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.xLabel20.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xLabel20.Location = new System.Drawing.Point(489, 18);
            this.xLabel20.Name = "xLabel20";
            this.xLabel20.Size = new System.Drawing.Size(23, 14);
            this.xLabel20.TabIndex = 60;
            this.xLabel20.Text = "P2";
            this.xLabel20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_passFailBerMeter2
            // 
            this.m_passFailBerMeter2.AvsRegistrationName = null;
            this.m_passFailBerMeter2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailBerMeter2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_passFailBerMeter2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailBerMeter2.Image = (System.Drawing.Image)resources.GetObject("m_passFailBerMeter2.Image");
            this.m_passFailBerMeter2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailBerMeter2.ImageSize = EPassFailImageSize.Size16X16;
            this.m_passFailBerMeter2.ImageVisible = true;
            this.m_passFailBerMeter2.Location = new System.Drawing.Point(488, 36);
            this.m_passFailBerMeter2.Name = "m_passFailBerMeter2";
            this.m_passFailBerMeter2.Result = true;
            this.m_passFailBerMeter2.ResultFailText = "";
            this.m_passFailBerMeter2.ResultNoneText = "--";
            this.m_passFailBerMeter2.ResultPassText = "";
            this.m_passFailBerMeter2.ResultStatus = EPassFailIndicatorStatus.Pass;
            this.m_passFailBerMeter2.Size = new System.Drawing.Size(24, 14);
            this.m_passFailBerMeter2.TabIndex = 56;
            this.m_passFailBerMeter2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailBerMeter2.TextVisible = true;
            // 
            // m_meterBarControl2
            // 
            this.m_meterBarControl2.CurrentValue = 40D;
            this.m_meterBarControl2.Enabled = false;
            this.m_meterBarControl2.Location = new System.Drawing.Point(484, 43);
            this.m_meterBarControl2.MaximumValue = 100D;
            this.m_meterBarControl2.MinimumSize = new System.Drawing.Size(2, 12);
            this.m_meterBarControl2.MinimumValue = 0D;
            this.m_meterBarControl2.Name = "m_meterBarControl2";
            this.m_meterBarControl2.OppositeArrowLocation = true;
            this.m_meterBarControl2.SideMeterSize = 0;
            this.m_meterBarControl2.Size = new System.Drawing.Size(42, 121);
            this.m_meterBarControl2.StepSize = 3;
            this.m_meterBarControl2.TabIndex = 55;
            this.m_meterBarControl2.ThresholdEnabled = false;
            this.m_meterBarControl2.ThresholdValue = 0D;
            // 
            // m_tbRate
            // 
            this.m_tbRate.AvsRegistrationName = null;
            this.m_tbRate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_tbRate.Location = new System.Drawing.Point(552, 87);
            this.m_tbRate.Name = "m_tbRate";
            this.m_tbRate.Size = new System.Drawing.Size(104, 22);
            this.m_tbRate.TabIndex = 46;
            this.m_tbRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbRate.TextInputManager = null;
            // 
            // m_ledBtnInject
            // 
            this.m_ledBtnInject.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_ledBtnInject.AnimationFrameDuration = 100;
            this.m_ledBtnInject.AnimationOnClick = false;
            this.m_ledBtnInject.AvsRegistrationName = null;
            this.m_ledBtnInject.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_ledBtnInject.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_ledBtnInject.LedAutoOnOff = true;
            this.m_ledBtnInject.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            this.m_ledBtnInject.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
            this.m_ledBtnInject.LedSize = new System.Drawing.Size(14, 14);
            this.m_ledBtnInject.Location = new System.Drawing.Point(552, 115);
            this.m_ledBtnInject.Name = "m_ledBtnInject";
            this.m_ledBtnInject.NumberOfAnimationFrames = 10;
            this.m_ledBtnInject.RepeatKeyboardClick = false;
            this.m_ledBtnInject.RepeatMouseClick = false;
            this.m_ledBtnInject.Size = new System.Drawing.Size(104, 32);
            this.m_ledBtnInject.TabIndex = 45;
            this.m_ledBtnInject.Text = "Inject";
            this.m_ledBtnInject.UseVisualStyleBackColor = true;
            // 
            // m_tbAmount
            // 
            this.m_tbAmount.AvsRegistrationName = null;
            this.m_tbAmount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_tbAmount.Location = new System.Drawing.Point(552, 87);
            this.m_tbAmount.Name = "m_tbAmount";
            this.m_tbAmount.Size = new System.Drawing.Size(104, 22);
            this.m_tbAmount.TabIndex = 11;
            this.m_tbAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbAmount.TextInputManager = null;
            // 
            // m_tbBerThreshold
            // 
            this.m_tbBerThreshold.AvsRegistrationName = null;
            this.m_tbBerThreshold.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_tbBerThreshold.Location = new System.Drawing.Point(148, 146);
            this.m_tbBerThreshold.Name = "m_tbBerThreshold";
            this.m_tbBerThreshold.Size = new System.Drawing.Size(153, 22);
            this.m_tbBerThreshold.TabIndex = 20;
            this.m_tbBerThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbBerThreshold.TextInputManager = null;
            // 
            // m_cbBitError
            // 
            this.m_cbBitError.AvsRegistrationName = null;
            this.m_cbBitError.DropDownHeight = 243;
            this.m_cbBitError.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBitError.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_cbBitError.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbBitError.Location = new System.Drawing.Point(552, 35);
            this.m_cbBitError.Name = "m_cbBitError";
            this.m_cbBitError.NavigationStopCriteria = NavigationStopCriteria.Never;
            this.m_cbBitError.ReadOnly = false;
            this.m_cbBitError.Size = new System.Drawing.Size(104, 23);
            this.m_cbBitError.TabIndex = 2;
            // 
            // m_lblBerThreshold
            // 
            this.m_lblBerThreshold.AutoSize = true;
            this.m_lblBerThreshold.AvsRegistrationName = null;
            this.m_lblBerThreshold.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblBerThreshold.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblBerThreshold.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblBerThreshold.Location = new System.Drawing.Point(11, 149);
            this.m_lblBerThreshold.Name = "m_lblBerThreshold";
            this.m_lblBerThreshold.Size = new System.Drawing.Size(86, 14);
            this.m_lblBerThreshold.TabIndex = 21;
            this.m_lblBerThreshold.Text = "BER Threshold";
            this.m_lblBerThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblBitErrorRate
            // 
            this.m_lblBitErrorRate.AvsRegistrationName = null;
            this.m_lblBitErrorRate.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblBitErrorRate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblBitErrorRate.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblBitErrorRate.Location = new System.Drawing.Point(379, 12);
            this.m_lblBitErrorRate.Name = "m_lblBitErrorRate";
            this.m_lblBitErrorRate.Size = new System.Drawing.Size(104, 17);
            this.m_lblBitErrorRate.TabIndex = 44;
            this.m_lblBitErrorRate.Text = "Bit Error Rate";
            this.m_lblBitErrorRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_btnInject
            // 
            this.m_btnInject.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_btnInject.AnimationFrameDuration = 100;
            this.m_btnInject.AnimationOnClick = false;
            this.m_btnInject.AvsRegistrationName = null;
            this.m_btnInject.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_btnInject.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnInject.Location = new System.Drawing.Point(552, 115);
            this.m_btnInject.Name = "m_btnInject";
            this.m_btnInject.NumberOfAnimationFrames = 10;
            this.m_btnInject.RepeatKeyboardClick = false;
            this.m_btnInject.RepeatMouseClick = false;
            this.m_btnInject.Size = new System.Drawing.Size(104, 32);
            this.m_btnInject.TabIndex = 19;
            this.m_btnInject.Text = "_Inject";
            this.m_btnInject.UseVisualStyleBackColor = true;
            // 
            // m_lblScaleStep2
            // 
            this.m_lblScaleStep2.AvsRegistrationName = null;
            this.m_lblScaleStep2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblScaleStep2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblScaleStep2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblScaleStep2.Location = new System.Drawing.Point(396, 119);
            this.m_lblScaleStep2.Name = "m_lblScaleStep2";
            this.m_lblScaleStep2.Size = new System.Drawing.Size(71, 14);
            this.m_lblScaleStep2.TabIndex = 18;
            this.m_lblScaleStep2.Text = "1.0E-09";
            this.m_lblScaleStep2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblScaleStep3
            // 
            this.m_lblScaleStep3.AvsRegistrationName = null;
            this.m_lblScaleStep3.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblScaleStep3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblScaleStep3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblScaleStep3.Location = new System.Drawing.Point(396, 95);
            this.m_lblScaleStep3.Name = "m_lblScaleStep3";
            this.m_lblScaleStep3.Size = new System.Drawing.Size(71, 14);
            this.m_lblScaleStep3.TabIndex = 17;
            this.m_lblScaleStep3.Text = "1.0E-07";
            this.m_lblScaleStep3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblScaleStep1
            // 
            this.m_lblScaleStep1.AvsRegistrationName = null;
            this.m_lblScaleStep1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblScaleStep1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblScaleStep1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblScaleStep1.Location = new System.Drawing.Point(396, 143);
            this.m_lblScaleStep1.Name = "m_lblScaleStep1";
            this.m_lblScaleStep1.Size = new System.Drawing.Size(71, 14);
            this.m_lblScaleStep1.TabIndex = 16;
            this.m_lblScaleStep1.Text = "0";
            this.m_lblScaleStep1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblScaleStep4
            // 
            this.m_lblScaleStep4.AvsRegistrationName = null;
            this.m_lblScaleStep4.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblScaleStep4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblScaleStep4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblScaleStep4.Location = new System.Drawing.Point(396, 71);
            this.m_lblScaleStep4.Name = "m_lblScaleStep4";
            this.m_lblScaleStep4.Size = new System.Drawing.Size(71, 14);
            this.m_lblScaleStep4.TabIndex = 15;
            this.m_lblScaleStep4.Text = "1.0E-05";
            this.m_lblScaleStep4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblScaleStep5
            // 
            this.m_lblScaleStep5.AvsRegistrationName = null;
            this.m_lblScaleStep5.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblScaleStep5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblScaleStep5.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblScaleStep5.Location = new System.Drawing.Point(387, 47);
            this.m_lblScaleStep5.Name = "m_lblScaleStep5";
            this.m_lblScaleStep5.Size = new System.Drawing.Size(80, 14);
            this.m_lblScaleStep5.TabIndex = 14;
            this.m_lblScaleStep5.Text = ">1.0E-02";
            this.m_lblScaleStep5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblAmount
            // 
            this.m_lblAmount.AutoSize = true;
            this.m_lblAmount.AvsRegistrationName = null;
            this.m_lblAmount.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblAmount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblAmount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblAmount.Location = new System.Drawing.Point(552, 65);
            this.m_lblAmount.Name = "m_lblAmount";
            this.m_lblAmount.Size = new System.Drawing.Size(51, 14);
            this.m_lblAmount.TabIndex = 12;
            this.m_lblAmount.Text = "Amount";
            // 
            // m_lblBitError
            // 
            this.m_lblBitError.AutoSize = true;
            this.m_lblBitError.AvsRegistrationName = null;
            this.m_lblBitError.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblBitError.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblBitError.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblBitError.Location = new System.Drawing.Point(552, 13);
            this.m_lblBitError.Name = "m_lblBitError";
            this.m_lblBitError.Size = new System.Drawing.Size(79, 14);
            this.m_lblBitError.TabIndex = 10;
            this.m_lblBitError.Text = "Bit Error (P1)";
            // 
            // xLabel19
            // 
            this.xLabel19.AvsRegistrationName = null;
            this.xLabel19.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xLabel19.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.xLabel19.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xLabel19.Location = new System.Drawing.Point(350, 18);
            this.xLabel19.Name = "xLabel19";
            this.xLabel19.Size = new System.Drawing.Size(23, 14);
            this.xLabel19.TabIndex = 59;
            this.xLabel19.Text = "P1";
            this.xLabel19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_passFailBerMeter
            // 
            this.m_passFailBerMeter.AvsRegistrationName = null;
            this.m_passFailBerMeter.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailBerMeter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_passFailBerMeter.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailBerMeter.Image = (System.Drawing.Image)resources.GetObject("m_passFailBerMeter.Image");
            this.m_passFailBerMeter.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailBerMeter.ImageSize = EPassFailImageSize.Size16X16;
            this.m_passFailBerMeter.ImageVisible = true;
            this.m_passFailBerMeter.Location = new System.Drawing.Point(350, 36);
            this.m_passFailBerMeter.Name = "m_passFailBerMeter";
            this.m_passFailBerMeter.Result = true;
            this.m_passFailBerMeter.ResultFailText = "";
            this.m_passFailBerMeter.ResultNoneText = "--";
            this.m_passFailBerMeter.ResultPassText = "";
            this.m_passFailBerMeter.ResultStatus = EPassFailIndicatorStatus.Pass;
            this.m_passFailBerMeter.Size = new System.Drawing.Size(24, 14);
            this.m_passFailBerMeter.TabIndex = 24;
            this.m_passFailBerMeter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailBerMeter.TextVisible = true;
            // 
            // m_meterBarControl
            // 
            this.m_meterBarControl.BackColor = System.Drawing.Color.Transparent;
            this.m_meterBarControl.CurrentValue = 100D;
            this.m_meterBarControl.Enabled = false;
            this.m_meterBarControl.Location = new System.Drawing.Point(337, 43);
            this.m_meterBarControl.MaximumValue = 1000D;
            this.m_meterBarControl.MinimumSize = new System.Drawing.Size(2, 12);
            this.m_meterBarControl.MinimumValue = 0D;
            this.m_meterBarControl.Name = "m_meterBarControl";
            this.m_meterBarControl.SideMeterSize = 0;
            this.m_meterBarControl.Size = new System.Drawing.Size(42, 121);
            this.m_meterBarControl.StepSize = 3;
            this.m_meterBarControl.TabIndex = 61;
            this.m_meterBarControl.ThresholdEnabled = false;
            this.m_meterBarControl.ThresholdValue = 0D;
            // 
            // m_lblPowerRecovery
            // 
            this.m_lblPowerRecovery.AutoSize = true;
            this.m_lblPowerRecovery.AvsRegistrationName = null;
            this.m_lblPowerRecovery.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPowerRecovery.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblPowerRecovery.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPowerRecovery.Location = new System.Drawing.Point(11, 34);
            this.m_lblPowerRecovery.Name = "m_lblPowerRecovery";
            this.m_lblPowerRecovery.Size = new System.Drawing.Size(96, 14);
            this.m_lblPowerRecovery.TabIndex = 7;
            this.m_lblPowerRecovery.Text = "Power Recovery";
            this.m_lblPowerRecovery.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbPowerRecoveryCount
            // 
            this.m_tbPowerRecoveryCount.AvsRegistrationName = null;
            this.m_tbPowerRecoveryCount.BackColor = System.Drawing.Color.Red;
            this.m_tbPowerRecoveryCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_tbPowerRecoveryCount.ForeColor = System.Drawing.Color.White;
            this.m_tbPowerRecoveryCount.Location = new System.Drawing.Point(160, 31);
            this.m_tbPowerRecoveryCount.Name = "m_tbPowerRecoveryCount";
            this.m_tbPowerRecoveryCount.Size = new System.Drawing.Size(43, 22);
            this.m_tbPowerRecoveryCount.TabIndex = 8;
            this.m_tbPowerRecoveryCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbPowerRecoveryCount.TextInputManager = null;
            this.m_tbPowerRecoveryCount.VisibleChanged += new System.EventHandler(this.m_tbPowerRecoveryCount_VisibleChanged);
            // 
            // m_gbServiceDisruption
            // 
            this.m_gbServiceDisruption.AvsRegistrationName = null;
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionCountValue2);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionCountValue);
            this.m_gbServiceDisruption.Controls.Add(this.xLabel8);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblSdtThreshold);
            this.m_gbServiceDisruption.Controls.Add(this.xLabel7);
            this.m_gbServiceDisruption.Controls.Add(this.m_passFailSdt2);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionTimeTotalValue2);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionTimeAverageValue2);
            this.m_gbServiceDisruption.Controls.Add(this.m_tbSdtThreshold);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionTimeLastValue2);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionTimeShortestValue2);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionTimeLongestValue2);
            this.m_gbServiceDisruption.Controls.Add(this.m_passFailSdt);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionCount);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionTimeTotalValue);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionTimeAverageValue);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionTimeLastValue);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionTimeShortestValue);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblDisruptionTimeLongestValue);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblTotal);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblAverage);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblLast);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblShortest);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblLongest);
            this.m_gbServiceDisruption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_gbServiceDisruption.Location = new System.Drawing.Point(5, 229);
            this.m_gbServiceDisruption.Name = "m_gbServiceDisruption";
            this.m_gbServiceDisruption.Size = new System.Drawing.Size(333, 184);
            this.m_gbServiceDisruption.TabIndex = 4;
            this.m_gbServiceDisruption.TabStop = false;
            this.m_gbServiceDisruption.Text = "Service Disruption";
            // 
            // m_lblDisruptionCountValue2
            // 
            this.m_lblDisruptionCountValue2.AvsRegistrationName = null;
            this.m_lblDisruptionCountValue2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDisruptionCountValue2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionCountValue2.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionCountValue2.Location = new System.Drawing.Point(219, 132);
            this.m_lblDisruptionCountValue2.Name = "m_lblDisruptionCountValue2";
            this.m_lblDisruptionCountValue2.Size = new System.Drawing.Size(100, 18);
            this.m_lblDisruptionCountValue2.TabIndex = 54;
            this.m_lblDisruptionCountValue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblDisruptionCountValue
            // 
            this.m_lblDisruptionCountValue.AvsRegistrationName = null;
            this.m_lblDisruptionCountValue.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDisruptionCountValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionCountValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionCountValue.Location = new System.Drawing.Point(118, 132);
            this.m_lblDisruptionCountValue.Name = "m_lblDisruptionCountValue";
            this.m_lblDisruptionCountValue.Size = new System.Drawing.Size(100, 18);
            this.m_lblDisruptionCountValue.TabIndex = 53;
            this.m_lblDisruptionCountValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xLabel8
            // 
            this.xLabel8.AvsRegistrationName = null;
            this.xLabel8.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.xLabel8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.xLabel8.ForeColor = System.Drawing.Color.White;
            this.xLabel8.Location = new System.Drawing.Point(219, 18);
            this.xLabel8.Name = "xLabel8";
            this.xLabel8.Size = new System.Drawing.Size(100, 18);
            this.xLabel8.TabIndex = 52;
            this.xLabel8.Tag = "P2";
            this.xLabel8.Text = "P2";
            this.xLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSdtThreshold
            // 
            this.m_lblSdtThreshold.AvsRegistrationName = null;
            this.m_lblSdtThreshold.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblSdtThreshold.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblSdtThreshold.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblSdtThreshold.Location = new System.Drawing.Point(11, 155);
            this.m_lblSdtThreshold.Name = "m_lblSdtThreshold";
            this.m_lblSdtThreshold.Size = new System.Drawing.Size(124, 22);
            this.m_lblSdtThreshold.TabIndex = 30;
            this.m_lblSdtThreshold.Text = "SDT Threshold (ms)";
            this.m_lblSdtThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xLabel7
            // 
            this.xLabel7.AvsRegistrationName = null;
            this.xLabel7.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.xLabel7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.xLabel7.ForeColor = System.Drawing.Color.White;
            this.xLabel7.Location = new System.Drawing.Point(118, 18);
            this.xLabel7.Name = "xLabel7";
            this.xLabel7.Size = new System.Drawing.Size(100, 18);
            this.xLabel7.TabIndex = 51;
            this.xLabel7.Text = "P1";
            this.xLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_passFailSdt2
            // 
            this.m_passFailSdt2.AvsRegistrationName = null;
            this.m_passFailSdt2.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_passFailSdt2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_passFailSdt2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailSdt2.Image = (System.Drawing.Image)resources.GetObject("m_passFailSdt2.Image");
            this.m_passFailSdt2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailSdt2.ImageSize = EPassFailImageSize.Size16X16;
            this.m_passFailSdt2.ImageVisible = true;
            this.m_passFailSdt2.Location = new System.Drawing.Point(295, 38);
            this.m_passFailSdt2.Name = "m_passFailSdt2";
            this.m_passFailSdt2.Result = true;
            this.m_passFailSdt2.ResultFailText = "FAIL";
            this.m_passFailSdt2.ResultNoneText = "--";
            this.m_passFailSdt2.ResultPassText = "";
            this.m_passFailSdt2.ResultStatus = EPassFailIndicatorStatus.Pass;
            this.m_passFailSdt2.Size = new System.Drawing.Size(23, 16);
            this.m_passFailSdt2.TabIndex = 44;
            this.m_passFailSdt2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailSdt2.TextVisible = false;
            // 
            // m_lblDisruptionTimeTotalValue2
            // 
            this.m_lblDisruptionTimeTotalValue2.AvsRegistrationName = null;
            this.m_lblDisruptionTimeTotalValue2.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblDisruptionTimeTotalValue2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionTimeTotalValue2.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionTimeTotalValue2.Location = new System.Drawing.Point(219, 113);
            this.m_lblDisruptionTimeTotalValue2.Name = "m_lblDisruptionTimeTotalValue2";
            this.m_lblDisruptionTimeTotalValue2.Size = new System.Drawing.Size(100, 18);
            this.m_lblDisruptionTimeTotalValue2.TabIndex = 49;
            this.m_lblDisruptionTimeTotalValue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblDisruptionTimeAverageValue2
            // 
            this.m_lblDisruptionTimeAverageValue2.AvsRegistrationName = null;
            this.m_lblDisruptionTimeAverageValue2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDisruptionTimeAverageValue2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionTimeAverageValue2.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionTimeAverageValue2.Location = new System.Drawing.Point(219, 94);
            this.m_lblDisruptionTimeAverageValue2.Name = "m_lblDisruptionTimeAverageValue2";
            this.m_lblDisruptionTimeAverageValue2.Size = new System.Drawing.Size(100, 18);
            this.m_lblDisruptionTimeAverageValue2.TabIndex = 48;
            this.m_lblDisruptionTimeAverageValue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbSdtThreshold
            // 
            this.m_tbSdtThreshold.AvsRegistrationName = null;
            this.m_tbSdtThreshold.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_tbSdtThreshold.Location = new System.Drawing.Point(148, 155);
            this.m_tbSdtThreshold.Name = "m_tbSdtThreshold";
            this.m_tbSdtThreshold.Size = new System.Drawing.Size(153, 22);
            this.m_tbSdtThreshold.TabIndex = 29;
            this.m_tbSdtThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbSdtThreshold.TextInputManager = null;
            // 
            // m_lblDisruptionTimeLastValue2
            // 
            this.m_lblDisruptionTimeLastValue2.AvsRegistrationName = null;
            this.m_lblDisruptionTimeLastValue2.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblDisruptionTimeLastValue2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionTimeLastValue2.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionTimeLastValue2.Location = new System.Drawing.Point(219, 75);
            this.m_lblDisruptionTimeLastValue2.Name = "m_lblDisruptionTimeLastValue2";
            this.m_lblDisruptionTimeLastValue2.Size = new System.Drawing.Size(100, 18);
            this.m_lblDisruptionTimeLastValue2.TabIndex = 47;
            this.m_lblDisruptionTimeLastValue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblDisruptionTimeShortestValue2
            // 
            this.m_lblDisruptionTimeShortestValue2.AvsRegistrationName = null;
            this.m_lblDisruptionTimeShortestValue2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDisruptionTimeShortestValue2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionTimeShortestValue2.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionTimeShortestValue2.Location = new System.Drawing.Point(219, 56);
            this.m_lblDisruptionTimeShortestValue2.Name = "m_lblDisruptionTimeShortestValue2";
            this.m_lblDisruptionTimeShortestValue2.Size = new System.Drawing.Size(100, 18);
            this.m_lblDisruptionTimeShortestValue2.TabIndex = 46;
            this.m_lblDisruptionTimeShortestValue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblDisruptionTimeLongestValue2
            // 
            this.m_lblDisruptionTimeLongestValue2.AvsRegistrationName = null;
            this.m_lblDisruptionTimeLongestValue2.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblDisruptionTimeLongestValue2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionTimeLongestValue2.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionTimeLongestValue2.Location = new System.Drawing.Point(219, 37);
            this.m_lblDisruptionTimeLongestValue2.Name = "m_lblDisruptionTimeLongestValue2";
            this.m_lblDisruptionTimeLongestValue2.Size = new System.Drawing.Size(100, 18);
            this.m_lblDisruptionTimeLongestValue2.TabIndex = 45;
            this.m_lblDisruptionTimeLongestValue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_passFailSdt
            // 
            this.m_passFailSdt.AvsRegistrationName = null;
            this.m_passFailSdt.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_passFailSdt.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_passFailSdt.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailSdt.Image = (System.Drawing.Image)resources.GetObject("m_passFailSdt.Image");
            this.m_passFailSdt.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailSdt.ImageSize = EPassFailImageSize.Size16X16;
            this.m_passFailSdt.ImageVisible = true;
            this.m_passFailSdt.Location = new System.Drawing.Point(194, 39);
            this.m_passFailSdt.Name = "m_passFailSdt";
            this.m_passFailSdt.Result = true;
            this.m_passFailSdt.ResultFailText = "FAIL";
            this.m_passFailSdt.ResultNoneText = "--";
            this.m_passFailSdt.ResultPassText = "";
            this.m_passFailSdt.ResultStatus = EPassFailIndicatorStatus.Pass;
            this.m_passFailSdt.Size = new System.Drawing.Size(23, 16);
            this.m_passFailSdt.TabIndex = 30;
            this.m_passFailSdt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailSdt.TextVisible = false;
            // 
            // m_lblDisruptionCount
            // 
            this.m_lblDisruptionCount.AvsRegistrationName = null;
            this.m_lblDisruptionCount.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDisruptionCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionCount.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionCount.Location = new System.Drawing.Point(11, 132);
            this.m_lblDisruptionCount.Name = "m_lblDisruptionCount";
            this.m_lblDisruptionCount.Size = new System.Drawing.Size(106, 18);
            this.m_lblDisruptionCount.TabIndex = 43;
            this.m_lblDisruptionCount.Text = "Disruption Count";
            this.m_lblDisruptionCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblDisruptionTimeTotalValue
            // 
            this.m_lblDisruptionTimeTotalValue.AvsRegistrationName = null;
            this.m_lblDisruptionTimeTotalValue.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblDisruptionTimeTotalValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionTimeTotalValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionTimeTotalValue.Location = new System.Drawing.Point(118, 113);
            this.m_lblDisruptionTimeTotalValue.Name = "m_lblDisruptionTimeTotalValue";
            this.m_lblDisruptionTimeTotalValue.Size = new System.Drawing.Size(100, 18);
            this.m_lblDisruptionTimeTotalValue.TabIndex = 40;
            this.m_lblDisruptionTimeTotalValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblDisruptionTimeAverageValue
            // 
            this.m_lblDisruptionTimeAverageValue.AvsRegistrationName = null;
            this.m_lblDisruptionTimeAverageValue.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDisruptionTimeAverageValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionTimeAverageValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionTimeAverageValue.Location = new System.Drawing.Point(118, 94);
            this.m_lblDisruptionTimeAverageValue.Name = "m_lblDisruptionTimeAverageValue";
            this.m_lblDisruptionTimeAverageValue.Size = new System.Drawing.Size(100, 18);
            this.m_lblDisruptionTimeAverageValue.TabIndex = 38;
            this.m_lblDisruptionTimeAverageValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblDisruptionTimeLastValue
            // 
            this.m_lblDisruptionTimeLastValue.AvsRegistrationName = null;
            this.m_lblDisruptionTimeLastValue.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblDisruptionTimeLastValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionTimeLastValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionTimeLastValue.Location = new System.Drawing.Point(118, 75);
            this.m_lblDisruptionTimeLastValue.Name = "m_lblDisruptionTimeLastValue";
            this.m_lblDisruptionTimeLastValue.Size = new System.Drawing.Size(100, 18);
            this.m_lblDisruptionTimeLastValue.TabIndex = 37;
            this.m_lblDisruptionTimeLastValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblDisruptionTimeShortestValue
            // 
            this.m_lblDisruptionTimeShortestValue.AvsRegistrationName = null;
            this.m_lblDisruptionTimeShortestValue.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDisruptionTimeShortestValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionTimeShortestValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionTimeShortestValue.Location = new System.Drawing.Point(118, 56);
            this.m_lblDisruptionTimeShortestValue.Name = "m_lblDisruptionTimeShortestValue";
            this.m_lblDisruptionTimeShortestValue.Size = new System.Drawing.Size(100, 18);
            this.m_lblDisruptionTimeShortestValue.TabIndex = 36;
            this.m_lblDisruptionTimeShortestValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblDisruptionTimeLongestValue
            // 
            this.m_lblDisruptionTimeLongestValue.AvsRegistrationName = null;
            this.m_lblDisruptionTimeLongestValue.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblDisruptionTimeLongestValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblDisruptionTimeLongestValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblDisruptionTimeLongestValue.Location = new System.Drawing.Point(118, 37);
            this.m_lblDisruptionTimeLongestValue.Name = "m_lblDisruptionTimeLongestValue";
            this.m_lblDisruptionTimeLongestValue.Size = new System.Drawing.Size(100, 18);
            this.m_lblDisruptionTimeLongestValue.TabIndex = 35;
            this.m_lblDisruptionTimeLongestValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTotal
            // 
            this.m_lblTotal.AvsRegistrationName = null;
            this.m_lblTotal.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblTotal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblTotal.ForeColor = System.Drawing.Color.Black;
            this.m_lblTotal.Location = new System.Drawing.Point(11, 113);
            this.m_lblTotal.Name = "m_lblTotal";
            this.m_lblTotal.Size = new System.Drawing.Size(106, 18);
            this.m_lblTotal.TabIndex = 34;
            this.m_lblTotal.Text = "Total (s)";
            this.m_lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblAverage
            // 
            this.m_lblAverage.AvsRegistrationName = null;
            this.m_lblAverage.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblAverage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblAverage.ForeColor = System.Drawing.Color.Black;
            this.m_lblAverage.Location = new System.Drawing.Point(11, 94);
            this.m_lblAverage.Name = "m_lblAverage";
            this.m_lblAverage.Size = new System.Drawing.Size(106, 18);
            this.m_lblAverage.TabIndex = 32;
            this.m_lblAverage.Text = "Average (ms)";
            this.m_lblAverage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLast
            // 
            this.m_lblLast.AvsRegistrationName = null;
            this.m_lblLast.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblLast.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblLast.ForeColor = System.Drawing.Color.Black;
            this.m_lblLast.Location = new System.Drawing.Point(11, 75);
            this.m_lblLast.Name = "m_lblLast";
            this.m_lblLast.Size = new System.Drawing.Size(106, 18);
            this.m_lblLast.TabIndex = 31;
            this.m_lblLast.Text = "Last (ms)";
            this.m_lblLast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblShortest
            // 
            this.m_lblShortest.AvsRegistrationName = null;
            this.m_lblShortest.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblShortest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblShortest.ForeColor = System.Drawing.Color.Black;
            this.m_lblShortest.Location = new System.Drawing.Point(11, 56);
            this.m_lblShortest.Name = "m_lblShortest";
            this.m_lblShortest.Size = new System.Drawing.Size(106, 18);
            this.m_lblShortest.TabIndex = 30;
            this.m_lblShortest.Text = "Shortest (ms)";
            this.m_lblShortest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLongest
            // 
            this.m_lblLongest.AvsRegistrationName = null;
            this.m_lblLongest.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblLongest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblLongest.ForeColor = System.Drawing.Color.Black;
            this.m_lblLongest.Location = new System.Drawing.Point(11, 37);
            this.m_lblLongest.Name = "m_lblLongest";
            this.m_lblLongest.Size = new System.Drawing.Size(106, 18);
            this.m_lblLongest.TabIndex = 29;
            this.m_lblLongest.Text = "Longest (ms)";
            this.m_lblLongest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_frequencyGb
            // 
            this.m_frequencyGb.AvsRegistrationName = null;
            this.m_frequencyGb.Controls.Add(this.xLabel14);
            this.m_frequencyGb.Controls.Add(this.xLabel13);
            this.m_frequencyGb.Controls.Add(this.m_lblOffsetValue2);
            this.m_frequencyGb.Controls.Add(this.m_lblMaxPosOffsetValue2);
            this.m_frequencyGb.Controls.Add(this.m_lblRxFreqValue2);
            this.m_frequencyGb.Controls.Add(this.m_lblMaxNegOffsetValue2);
            this.m_frequencyGb.Controls.Add(this.m_lblOffset);
            this.m_frequencyGb.Controls.Add(this.m_lblOffsetValue);
            this.m_frequencyGb.Controls.Add(this.m_lblMaxNegOffset);
            this.m_frequencyGb.Controls.Add(this.m_lblMaxPosOffset);
            this.m_frequencyGb.Controls.Add(this.m_lblMaxPosOffsetValue);
            this.m_frequencyGb.Controls.Add(this.m_lblRxFreqValue);
            this.m_frequencyGb.Controls.Add(this.m_lblRxFreq);
            this.m_frequencyGb.Controls.Add(this.m_lblMaxNegOffsetValue);
            this.m_frequencyGb.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_frequencyGb.Location = new System.Drawing.Point(345, 229);
            this.m_frequencyGb.Name = "m_frequencyGb";
            this.m_frequencyGb.Size = new System.Drawing.Size(322, 120);
            this.m_frequencyGb.TabIndex = 4;
            this.m_frequencyGb.TabStop = false;
            this.m_frequencyGb.Text = "Frequency";
            // 
            // xLabel14
            // 
            this.xLabel14.AvsRegistrationName = null;
            this.xLabel14.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.xLabel14.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.xLabel14.ForeColor = System.Drawing.Color.White;
            this.xLabel14.Location = new System.Drawing.Point(233, 18);
            this.xLabel14.Name = "xLabel14";
            this.xLabel14.Size = new System.Drawing.Size(80, 18);
            this.xLabel14.TabIndex = 60;
            this.xLabel14.Tag = "P2";
            this.xLabel14.Text = "P2";
            this.xLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xLabel13
            // 
            this.xLabel13.AvsRegistrationName = null;
            this.xLabel13.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.xLabel13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.xLabel13.ForeColor = System.Drawing.Color.White;
            this.xLabel13.Location = new System.Drawing.Point(152, 18);
            this.xLabel13.Name = "xLabel13";
            this.xLabel13.Size = new System.Drawing.Size(80, 18);
            this.xLabel13.TabIndex = 59;
            this.xLabel13.Text = "P1";
            this.xLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblOffsetValue2
            // 
            this.m_lblOffsetValue2.AvsRegistrationName = null;
            this.m_lblOffsetValue2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblOffsetValue2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblOffsetValue2.ForeColor = System.Drawing.Color.Black;
            this.m_lblOffsetValue2.Location = new System.Drawing.Point(233, 56);
            this.m_lblOffsetValue2.Name = "m_lblOffsetValue2";
            this.m_lblOffsetValue2.Size = new System.Drawing.Size(80, 18);
            this.m_lblOffsetValue2.TabIndex = 58;
            this.m_lblOffsetValue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMaxPosOffsetValue2
            // 
            this.m_lblMaxPosOffsetValue2.AvsRegistrationName = null;
            this.m_lblMaxPosOffsetValue2.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblMaxPosOffsetValue2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblMaxPosOffsetValue2.ForeColor = System.Drawing.Color.Black;
            this.m_lblMaxPosOffsetValue2.Location = new System.Drawing.Point(233, 75);
            this.m_lblMaxPosOffsetValue2.Name = "m_lblMaxPosOffsetValue2";
            this.m_lblMaxPosOffsetValue2.Size = new System.Drawing.Size(80, 18);
            this.m_lblMaxPosOffsetValue2.TabIndex = 57;
            this.m_lblMaxPosOffsetValue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblRxFreqValue2
            // 
            this.m_lblRxFreqValue2.AvsRegistrationName = null;
            this.m_lblRxFreqValue2.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblRxFreqValue2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblRxFreqValue2.ForeColor = System.Drawing.Color.Black;
            this.m_lblRxFreqValue2.Location = new System.Drawing.Point(233, 37);
            this.m_lblRxFreqValue2.Name = "m_lblRxFreqValue2";
            this.m_lblRxFreqValue2.Size = new System.Drawing.Size(80, 18);
            this.m_lblRxFreqValue2.TabIndex = 56;
            this.m_lblRxFreqValue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMaxNegOffsetValue2
            // 
            this.m_lblMaxNegOffsetValue2.AvsRegistrationName = null;
            this.m_lblMaxNegOffsetValue2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMaxNegOffsetValue2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblMaxNegOffsetValue2.ForeColor = System.Drawing.Color.Black;
            this.m_lblMaxNegOffsetValue2.Location = new System.Drawing.Point(233, 94);
            this.m_lblMaxNegOffsetValue2.Name = "m_lblMaxNegOffsetValue2";
            this.m_lblMaxNegOffsetValue2.Size = new System.Drawing.Size(80, 18);
            this.m_lblMaxNegOffsetValue2.TabIndex = 55;
            this.m_lblMaxNegOffsetValue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblOffset
            // 
            this.m_lblOffset.AvsRegistrationName = null;
            this.m_lblOffset.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblOffset.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblOffset.ForeColor = System.Drawing.Color.Black;
            this.m_lblOffset.Location = new System.Drawing.Point(11, 56);
            this.m_lblOffset.Name = "m_lblOffset";
            this.m_lblOffset.Size = new System.Drawing.Size(140, 18);
            this.m_lblOffset.TabIndex = 53;
            this.m_lblOffset.Text = "Offset (ppm)";
            this.m_lblOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblOffsetValue
            // 
            this.m_lblOffsetValue.AvsRegistrationName = null;
            this.m_lblOffsetValue.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblOffsetValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblOffsetValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblOffsetValue.Location = new System.Drawing.Point(152, 56);
            this.m_lblOffsetValue.Name = "m_lblOffsetValue";
            this.m_lblOffsetValue.Size = new System.Drawing.Size(80, 18);
            this.m_lblOffsetValue.TabIndex = 52;
            this.m_lblOffsetValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMaxNegOffset
            // 
            this.m_lblMaxNegOffset.AvsRegistrationName = null;
            this.m_lblMaxNegOffset.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMaxNegOffset.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblMaxNegOffset.ForeColor = System.Drawing.Color.Black;
            this.m_lblMaxNegOffset.Location = new System.Drawing.Point(11, 94);
            this.m_lblMaxNegOffset.Name = "m_lblMaxNegOffset";
            this.m_lblMaxNegOffset.Size = new System.Drawing.Size(140, 18);
            this.m_lblMaxNegOffset.TabIndex = 51;
            this.m_lblMaxNegOffset.Text = "Max (-) Offset (ppm)";
            this.m_lblMaxNegOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblMaxPosOffset
            // 
            this.m_lblMaxPosOffset.AvsRegistrationName = null;
            this.m_lblMaxPosOffset.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblMaxPosOffset.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblMaxPosOffset.ForeColor = System.Drawing.Color.Black;
            this.m_lblMaxPosOffset.Location = new System.Drawing.Point(11, 75);
            this.m_lblMaxPosOffset.Name = "m_lblMaxPosOffset";
            this.m_lblMaxPosOffset.Size = new System.Drawing.Size(140, 18);
            this.m_lblMaxPosOffset.TabIndex = 50;
            this.m_lblMaxPosOffset.Text = "Max (+) Offset (ppm)";
            this.m_lblMaxPosOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblMaxPosOffsetValue
            // 
            this.m_lblMaxPosOffsetValue.AvsRegistrationName = null;
            this.m_lblMaxPosOffsetValue.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblMaxPosOffsetValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblMaxPosOffsetValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblMaxPosOffsetValue.Location = new System.Drawing.Point(152, 75);
            this.m_lblMaxPosOffsetValue.Name = "m_lblMaxPosOffsetValue";
            this.m_lblMaxPosOffsetValue.Size = new System.Drawing.Size(80, 18);
            this.m_lblMaxPosOffsetValue.TabIndex = 49;
            this.m_lblMaxPosOffsetValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblRxFreqValue
            // 
            this.m_lblRxFreqValue.AvsRegistrationName = null;
            this.m_lblRxFreqValue.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblRxFreqValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblRxFreqValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblRxFreqValue.Location = new System.Drawing.Point(152, 37);
            this.m_lblRxFreqValue.Name = "m_lblRxFreqValue";
            this.m_lblRxFreqValue.Size = new System.Drawing.Size(80, 18);
            this.m_lblRxFreqValue.TabIndex = 48;
            this.m_lblRxFreqValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblRxFreq
            // 
            this.m_lblRxFreq.AvsRegistrationName = null;
            this.m_lblRxFreq.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblRxFreq.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblRxFreq.ForeColor = System.Drawing.Color.Black;
            this.m_lblRxFreq.Location = new System.Drawing.Point(11, 37);
            this.m_lblRxFreq.Name = "m_lblRxFreq";
            this.m_lblRxFreq.Size = new System.Drawing.Size(140, 18);
            this.m_lblRxFreq.TabIndex = 46;
            this.m_lblRxFreq.Text = "RX (MHz)";
            this.m_lblRxFreq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblMaxNegOffsetValue
            // 
            this.m_lblMaxNegOffsetValue.AvsRegistrationName = null;
            this.m_lblMaxNegOffsetValue.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMaxNegOffsetValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblMaxNegOffsetValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblMaxNegOffsetValue.Location = new System.Drawing.Point(152, 94);
            this.m_lblMaxNegOffsetValue.Name = "m_lblMaxNegOffsetValue";
            this.m_lblMaxNegOffsetValue.Size = new System.Drawing.Size(80, 18);
            this.m_lblMaxNegOffsetValue.TabIndex = 45;
            this.m_lblMaxNegOffsetValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_statusPassFail
            // 
            this.m_statusPassFail.AvsRegistrationName = null;
            this.m_statusPassFail.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_statusPassFail.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_statusPassFail.ForeColor = System.Drawing.Color.Red;
            this.m_statusPassFail.Image = (System.Drawing.Image)resources.GetObject("m_statusPassFail.Image");
            this.m_statusPassFail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_statusPassFail.ImageSize = EPassFailImageSize.Size16X16;
            this.m_statusPassFail.ImageVisible = true;
            this.m_statusPassFail.Location = new System.Drawing.Point(169, 5);
            this.m_statusPassFail.Name = "m_statusPassFail";
            this.m_statusPassFail.Result = false;
            this.m_statusPassFail.ResultFailText = "FAIL";
            this.m_statusPassFail.ResultNoneText = "--";
            this.m_statusPassFail.ResultPassText = "PASS";
            this.m_statusPassFail.ResultStatus = EPassFailIndicatorStatus.Fail;
            this.m_statusPassFail.Size = new System.Drawing.Size(49, 20);
            this.m_statusPassFail.TabIndex = 29;
            this.m_statusPassFail.Text = "FAIL";
            this.m_statusPassFail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_statusPassFail.TextVisible = true;
            // 
            // m_alarmLoggerFull
            // 
            this.m_alarmLoggerFull.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_alarmLoggerFull.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarmLoggerFull.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_alarmLoggerFull.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_alarmLoggerFull.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_alarmLoggerFull.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn1.Width = 100;
            this.m_alarmLoggerFull.Columns.AddRange(new XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
            this.m_alarmLoggerFull.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_alarmLoggerFull.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_alarmLoggerFull.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarmLoggerFull.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_alarmLoggerFull.HistoryHorizontalGridLineVisible = true;
            this.m_alarmLoggerFull.HistoryIndicatorPresent = false;
            this.m_alarmLoggerFull.HistoryIndicatorWidth = 14;
            this.m_alarmLoggerFull.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_alarmLoggerFull.ItemHeight = 20;
            this.m_alarmLoggerFull.Items.AddRange(new XAlarmListViewItem[] {
            this.xAlarmListViewItem9});
            this.m_alarmLoggerFull.Location = new System.Drawing.Point(557, 33);
            this.m_alarmLoggerFull.Name = "m_alarmLoggerFull";
            this.m_alarmLoggerFull.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_alarmLoggerFull.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarmLoggerFull.Size = new System.Drawing.Size(104, 22);
            this.m_alarmLoggerFull.TabIndex = 45;
            this.m_alarmLoggerFull.TabStop = false;
            this.m_alarmLoggerFull.Text = "XAlarmListView";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(384, 104);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(4, 3);
            this.label1.TabIndex = 52;
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(384, 128);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(4, 3);
            this.label2.TabIndex = 53;
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(384, 179);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(4, 3);
            this.label3.TabIndex = 54;
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(384, 204);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(4, 3);
            this.label4.TabIndex = 55;
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(384, 155);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(4, 3);
            this.label5.TabIndex = 56;
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // DualRxBertSummaryPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.m_alarmLoggerFull);
            this.Controls.Add(this.m_statusPassFail);
            this.Controls.Add(this.m_frequencyGb);
            this.Controls.Add(this.m_gbServiceDisruption);
            this.Controls.Add(this.m_tbPowerRecoveryCount);
            this.Controls.Add(this.m_lblPowerRecovery);
            this.Controls.Add(this.m_gbBert);
            this.Controls.Add(this.m_tbStartTime);
            this.Controls.Add(this.m_lblStartTime);
            this.Controls.Add(this.m_tbStatus);
            this.Controls.Add(this.m_lblStatus);
            this.Name = "DualRxBertSummaryPage";
            this.Size = new System.Drawing.Size(672, 417);
            this.m_gbBert.ResumeLayout(false);
            this.m_gbBert.PerformLayout();
            this.m_gbServiceDisruption.ResumeLayout(false);
            this.m_gbServiceDisruption.PerformLayout();
            this.m_frequencyGb.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private XLabel m_lblStatus;
        private XLabel m_lblPowerRecovery;
        private XLabel m_lblStartTime;
        private XLabel m_lblBitError;
        private XLabel m_lblBerThreshold;
        private XLabel m_lblAmount;
        private XLabel m_lblAverage;
        private XLabel m_lblLast;
        private XLabel m_lblShortest;
        private XLabel m_lblLongest;
        private XLabel m_lblTotal;
        private XLabel m_lblSdtThreshold;
        private XLabel m_lblDisruptionCount;
        private XLabel m_lblBitErrorRate;
        private XLabel m_lblRxFreq;
        private XLabel m_lblMaxNegOffset;
        private XLabel m_lblMaxPosOffset;
        private XLabel m_lblOffset;
        private XGroupBox m_gbServiceDisruption;
        private XGroupBox m_frequencyGb;
        private XGroupBox m_gbBert;
        private XLabel m_lblScaleStep5;
        private XLabel m_lblScaleStep4;
        private XLabel m_lblScaleStep3;
        private XLabel m_lblScaleStep2;
        private XLabel m_lblScaleStep1;
        private XPassFailIndicator m_passFailBerMeter;
        private XPassFailIndicator m_statusPassFail;
        private XPassFailIndicator m_passFailSdt;
        private XAlarmListView m_alarmLoggerFull;
        private XTouchComboBox m_cbBitError;
        private XButton m_btnInject;
        private XTextBox m_tbStatus;
        private XTextBox m_tbStartTime;
        private XTextBox m_tbPowerRecoveryCount;
        private XTextBox m_tbAmount;
        private XTextBox m_tbBerThreshold;
        private XTextBox m_tbSdtThreshold;
        private XLabel m_lblMaxNegOffsetValue;
        private XLabel m_lblMaxPosOffsetValue;
        private XLabel m_lblRxFreqValue;
        private XLabel m_lblOffsetValue;
        private XLabel m_lblDisruptionTimeTotalValue;
        private XLabel m_lblDisruptionTimeAverageValue;
        private XLabel m_lblDisruptionTimeLastValue;
        private XLabel m_lblDisruptionTimeShortestValue;
        private XLabel m_lblDisruptionTimeLongestValue;
        private XLedButton m_ledBtnInject;
        private XTextBox m_tbRate;
        private XPassFailIndicator m_passFailSdt2;
        private XLabel m_lblDisruptionTimeTotalValue2;
        private XLabel m_lblDisruptionTimeAverageValue2;
        private XLabel m_lblDisruptionTimeLastValue2;
        private XLabel m_lblDisruptionTimeShortestValue2;
        private XLabel m_lblDisruptionTimeLongestValue2;
        private XLabel xLabel8;
        private XLabel xLabel7;
        private XLabel xLabel14;
        private XLabel xLabel13;
        private XLabel m_lblOffsetValue2;
        private XLabel m_lblMaxPosOffsetValue2;
        private XLabel m_lblRxFreqValue2;
        private XLabel m_lblMaxNegOffsetValue2;
        private XPassFailIndicator m_passFailBerMeter2;
        private Ralsanex.Protocol.Application.UI.MeterBar m_meterBarControl2;
        private XLabel m_lblDisruptionCountValue2;
        private XLabel m_lblDisruptionCountValue;
        private XLabel xLabel20;
        private XLabel xLabel19;
        private XAlarmListViewItem xAlarmListViewItem9;
        private XAlarmListViewSubItem xAlarmListViewSubItem1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private Ralsanex.Protocol.Application.UI.MeterBar m_meterBarControl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private PatternDualRxAlarmsErrorsAppControl m_patternDualRxAlarmsErrorsAppControl;
    }
}

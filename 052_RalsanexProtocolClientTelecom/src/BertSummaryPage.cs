/*
 * Builds and lays out a Windows Forms summary page for a bit error rate test, and exposes its
 * controls to a presenter through the IBertSummaryView interface. The page has a status row, a
 * logger-full alarm, a BERT group (alarm rows, threshold, meter with scale, injection controls), a
 * service disruption group and a frequency group. The constructor first creates every control in
 * InitializeComponent and then sets the captions from LanguageResources. Later,
 * OnWrapControlsInViewItems turns each control the presenter needs into a factory view item stored
 * in a property. The view item properties stay null until that override runs. Two write-only
 * properties switch which injection controls are shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    // Declared nowhere; written from its caller TelecomScenarioLayoutOrganizer (the summary page of every scenario), its
    // presenter BertSummaryPresenter and its view IBertSummaryView, in the form of its dual-receiver sibling
    // DualRxBertSummaryPage: one port, one meter, and the pattern loss / bit error alarms in an alarm list.
    public class BertSummaryPage : ApplicationPage, IBertSummaryView
    {
        /// <summary>
        /// Caption labels. Only their Text, Enabled and Visible are changed here, and none of them
        /// is wrapped for the presenter except m_lblBitErrorRate, whose text the presenter sets.
        /// </summary>
        private XLabel m_lblStatus, m_lblStartTime, m_lblPowerRecovery, m_lblBitError, m_lblAmount, m_lblBerThreshold,
            m_lblSdtThreshold, m_lblRxFreq, m_lblOffset, m_lblMaxNegOffset, m_lblMaxPosOffset, m_lblDisruptionCount,
            m_lblTotal, m_lblAverage, m_lblLast, m_lblShortest, m_lblLongest, m_lblBitErrorRate;
        /// <summary>
        /// Value labels that the presenter fills through text or alarm view items. The five scale
        /// labels sit beside the meter at 29 px steps, from step 5 at the top (y 18) down to step 1
        /// (y 134).
        /// </summary>
        private XLabel m_lblRxFreqValue, m_lblOffsetValue, m_lblMaxNegOffsetValue, m_lblMaxPosOffsetValue,
            m_lblDisruptionCountValue, m_lblDisruptionTimeTotalValue, m_lblDisruptionTimeAverageValue,
            m_lblDisruptionTimeLastValue, m_lblDisruptionTimeShortestValue, m_lblDisruptionTimeLongestValue,
            m_lblScaleStep1, m_lblScaleStep2, m_lblScaleStep3, m_lblScaleStep4, m_lblScaleStep5;
        /// <summary>
        /// m_tbAmount and m_tbRate occupy the same spot in the BERT group, so InjectionMode must
        /// keep at most one of them visible.
        /// </summary>
        private XTextBox m_tbStatus, m_tbStartTime, m_tbPowerRecoveryCount, m_tbAmount, m_tbRate, m_tbBerThreshold, m_tbSdtThreshold;
        private XPassFailIndicator m_statusPassFail, m_passFailBerMeter, m_passFailSdt;
        private XAlarmListView m_alarmLoggerFull, m_alarmsBert;
        private XAlarmListViewItem m_loggerFullItem, m_patternLossItem, m_bitErrorItem;
        private XTouchComboBox m_cbBitError;
        /// <summary>
        /// m_btnInject and m_ledBtnInject also share one location; Manual mode shows the plain
        /// button, and Rate and Continuous modes show the LED button.
        /// </summary>
        private XButton m_btnInject;
        private XLedButton m_ledBtnInject;
        /// <summary>
        /// The meter bar is created disabled with a range of 0 to 1000 and a step size of 3.
        /// </summary>
        private MeterBar m_meterBarControl;
        private XGroupBox m_gbBert, m_gbServiceDisruption, m_frequencyGb;

        public BertSummaryPage()
        {
            // Must come first: every field used below is null until InitializeComponent creates
            // the controls.
            InitializeComponent();
            m_lblStatus.Text = Properties.LanguageResources.Status;
            m_lblPowerRecovery.Text = Properties.LanguageResources.PowerRecovery;
            m_lblStartTime.Text = Properties.LanguageResources.StartTime;
            m_lblBitError.Text = Properties.LanguageResources.BitError;
            m_lblBerThreshold.Text = Properties.LanguageResources.BERThreshold;
            m_lblAmount.Text = Properties.LanguageResources.Amount;
            m_lblAverage.Text = Properties.LanguageResources.AverageMs;
            m_lblLast.Text = Properties.LanguageResources.LastMs;
            m_lblShortest.Text = Properties.LanguageResources.ShortestMs;
            m_lblLongest.Text = Properties.LanguageResources.LonguestMs;
            m_lblTotal.Text = Properties.LanguageResources.TotalMs;
            m_lblSdtThreshold.Text = Properties.LanguageResources.SdtThresholdMs;
            m_lblDisruptionCount.Text = Properties.LanguageResources.ServiceDisruptionCount;
            m_lblBitErrorRate.Text = Properties.LanguageResources.BitErrorRate;
            m_lblRxFreq.Text = Properties.LanguageResources.RxMhz;
            m_lblMaxNegOffset.Text = Properties.LanguageResources.MaxNegOffsetPpm;
            m_lblMaxPosOffset.Text = Properties.LanguageResources.MaxPosOffsetPpm;
            m_lblOffset.Text = Properties.LanguageResources.OffsetPpm;
            m_gbServiceDisruption.Text = Properties.LanguageResources.ServiceDisruption;
            m_frequencyGb.Text = Properties.LanguageResources.Frequency;
            m_gbBert.Text = Properties.LanguageResources.Bert;
            m_btnInject.Text = Properties.LanguageResources.Inject;
            // Both inject controls get the same caption because the injection mode shows only one
            // of them at a time.
            m_ledBtnInject.Text = Properties.LanguageResources.Inject;
            // The alarm items are created with empty text, so their captions are set here, after
            // InitializeComponent has added them to their lists.
            m_loggerFullItem.Text = Properties.LanguageResources.LoggerFull;
            m_patternLossItem.Text = Properties.LanguageResources.PatternLoss;
            m_bitErrorItem.Text = Properties.LanguageResources.BitError;
        }

        /// <summary>
        /// The factory method chosen for each control sets what the presenter can do with it.
        /// Pass/fail indicators and the three offset labels get alarm items so they can show an
        /// alarm state. The two alarm rows get row appendage items. Text boxes and plain labels
        /// become text items. The LED button becomes a boolean item.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            PassFailBerMeter = factory.CreateXPassFailIndicatorAlarmViewItem(m_passFailBerMeter);
            StatusPassFail = factory.CreateXPassFailIndicatorAlarmViewItem(m_statusPassFail);
            PassFailSdt = factory.CreateXPassFailIndicatorAlarmViewItem(m_passFailSdt);
            PatternLoss = factory.CreateAlarmErrorRowAppendageViewItem(m_patternLossItem);
            BitErrorAlarm = factory.CreateAlarmErrorRowAppendageViewItem(m_bitErrorItem);
            LoggerFull = factory.CreateXAlarmListViewViewItem(m_alarmLoggerFull);
            InjectButton = factory.CreateXButtonButtonViewItem(m_btnInject);
            ContinuousInjectionButton = factory.CreateXLedButtonBooleanViewItem(m_ledBtnInject);
            BitError = factory.CreateXComboBoxListViewItem(m_cbBitError);
            Status = factory.CreateXTextViewItem(m_tbStatus);
            StartTime = factory.CreateXTextViewItem(m_tbStartTime);
            PowerRecoveryCount = factory.CreateXTextViewItem(m_tbPowerRecoveryCount);
            Amount = factory.CreateXTextViewItem(m_tbAmount);
            Rate = factory.CreateXTextViewItem(m_tbRate);
            BerThreshold = factory.CreateXTextViewItem(m_tbBerThreshold);
            SdtThreshold = factory.CreateXTextViewItem(m_tbSdtThreshold);
            // The disruption count and times are shown in plain labels rather than text boxes,
            // hence CreateTextViewItem instead of CreateXTextViewItem.
            DisruptionCount = factory.CreateTextViewItem(m_lblDisruptionCountValue);
            DisruptionTimeTotalValue = factory.CreateTextViewItem(m_lblDisruptionTimeTotalValue);
            DisruptionTimeAverageValue = factory.CreateTextViewItem(m_lblDisruptionTimeAverageValue);
            DisruptionTimeLastValue = factory.CreateTextViewItem(m_lblDisruptionTimeLastValue);
            DisruptionTimeShortestValue = factory.CreateTextViewItem(m_lblDisruptionTimeShortestValue);
            DisruptionTimeLongestValue = factory.CreateTextViewItem(m_lblDisruptionTimeLongestValue);
            RxFreqValue = factory.CreateTextViewItem(m_lblRxFreqValue);
            OffsetValue = factory.CreateXLabelAlarmViewItem(m_lblOffsetValue);
            MaxNegOffsetValue = factory.CreateXLabelAlarmViewItem(m_lblMaxNegOffsetValue);
            MaxPosOffsetValue = factory.CreateXLabelAlarmViewItem(m_lblMaxPosOffsetValue);
            MeterBar = factory.CreateMeterBarViewItem(m_meterBarControl);
            ScaleStep1 = factory.CreateTextViewItem(m_lblScaleStep1);
            ScaleStep2 = factory.CreateTextViewItem(m_lblScaleStep2);
            ScaleStep3 = factory.CreateTextViewItem(m_lblScaleStep3);
            ScaleStep4 = factory.CreateTextViewItem(m_lblScaleStep4);
            ScaleStep5 = factory.CreateTextViewItem(m_lblScaleStep5);
            // The presenter names the meter's unit here: Bit Error Rate or Bit Error Count.
            BitErrorRate = factory.CreateTextViewItem(m_lblBitErrorRate);
        }

        /// <summary>
        /// Each setter is private and is assigned only in OnWrapControlsInViewItems, so reading any
        /// of these before that override runs gives null.
        /// </summary>
        public IAlarmViewItem PassFailBerMeter { get; private set; }
        public IAlarmViewItem StatusPassFail { get; private set; }
        public IAlarmViewItem PassFailSdt { get; private set; }
        public IAlarmErrorAppendageViewItem PatternLoss { get; private set; }
        public IAlarmErrorAppendageViewItem BitErrorAlarm { get; private set; }
        public IAlarmListViewViewItem LoggerFull { get; private set; }
        public IListViewItem BitError { get; private set; }
        public ITextViewItem Amount { get; private set; }
        public ITextViewItem Rate { get; private set; }
        public IButtonViewItem InjectButton { get; private set; }
        public IBooleanViewItem ContinuousInjectionButton { get; private set; }
        public ITextViewItem Status { get; private set; }
        public ITextViewItem StartTime { get; private set; }
        public ITextViewItem PowerRecoveryCount { get; private set; }
        public ITextViewItem BerThreshold { get; private set; }
        public ITextViewItem DisruptionCount { get; private set; }
        public ITextViewItem SdtThreshold { get; private set; }
        public ITextViewItem RxFreqValue { get; private set; }
        public IAlarmViewItem OffsetValue { get; private set; }
        public IAlarmViewItem MaxNegOffsetValue { get; private set; }
        public IAlarmViewItem MaxPosOffsetValue { get; private set; }
        public ITextViewItem DisruptionTimeTotalValue { get; private set; }
        public ITextViewItem DisruptionTimeAverageValue { get; private set; }
        public ITextViewItem DisruptionTimeLastValue { get; private set; }
        public ITextViewItem DisruptionTimeShortestValue { get; private set; }
        public ITextViewItem DisruptionTimeLongestValue { get; private set; }
        public IMeterBarViewItem MeterBar { get; private set; }
        public ITextViewItem ScaleStep1 { get; private set; }
        public ITextViewItem ScaleStep2 { get; private set; }
        public ITextViewItem ScaleStep3 { get; private set; }
        public ITextViewItem ScaleStep4 { get; private set; }
        public ITextViewItem ScaleStep5 { get; private set; }
        public ITextViewItem BitErrorRate { get; private set; }

        // Same switching as DualRxBertSummaryPage: the amount box and inject button for Manual, the rate box and LED
        // button for Rate, the rate box disabled for Continuous.
        public GlobalInjectionMode InjectionMode
        {
            // Continuous and Rate differ only in whether the rate box and the amount caption are
            // enabled; both relabel the caption to Rate. For example, going from Manual to
            // Continuous hides the inject button and the amount box, shows the LED button, and
            // shows the rate box disabled under a greyed Rate caption. Manual does not touch
            // m_tbRate.Enabled, but it hides that box.
            set
            {
                switch (value)
                {
                    case GlobalInjectionMode.Continuous:
                        m_btnInject.Visible = false;
                        m_ledBtnInject.Visible = true;
                        m_tbAmount.Visible = false;
                        m_lblAmount.Enabled = false;
                        m_tbRate.Visible = true;
                        m_tbRate.Enabled = false;
                        m_lblAmount.Text = Properties.LanguageResources.Rate;
                        break;
                    case GlobalInjectionMode.Manual:
                        m_btnInject.Visible = true;
                        m_ledBtnInject.Visible = false;
                        m_tbAmount.Visible = true;
                        m_tbRate.Visible = false;
                        m_lblAmount.Enabled = true;
                        m_lblAmount.Text = Properties.LanguageResources.Amount;
                        break;
                    case GlobalInjectionMode.Rate:
                        m_btnInject.Visible = false;
                        m_ledBtnInject.Visible = true;
                        m_tbAmount.Visible = false;
                        m_tbRate.Visible = true;
                        m_tbRate.Enabled = true;
                        m_lblAmount.Enabled = true;
                        m_lblAmount.Text = Properties.LanguageResources.Rate;
                        break;
                    default:
                        // An undefined enum value throws before any control is changed, since
                        // every assignment sits inside a matched case.
                        throw new ArgumentOutOfRangeException("value");
                }
            }
        }

        public bool GlobalInjectionVisible
        {
            set
            {
                // Passing true does nothing, so nothing is shown again here. A later InjectionMode
                // set makes a button and a box visible again, but m_lblAmount, m_cbBitError and
                // m_lblBitError stay hidden.
                if (!value)
                {
                    m_btnInject.Visible = false;
                    m_ledBtnInject.Visible = false;
                    m_tbAmount.Visible = false;
                    m_lblAmount.Visible = false;
                    m_tbRate.Visible = false;
                    m_cbBitError.Visible = false;
                    m_lblBitError.Visible = false;
                }
            }
        }

        /// <summary>
        /// Wired to the power recovery box in InitializeComponent. Whenever that box is shown or
        /// hidden, through its view item or otherwise, its caption follows.
        /// </summary>
        private void m_tbPowerRecoveryCount_VisibleChanged(object sender, EventArgs e)
        {
            m_lblPowerRecovery.Visible = m_tbPowerRecoveryCount.Visible;
        }

        #region Generated Code

        /// <summary>
        /// Only ever assigned null here, so Dispose's null check skips it and only the base class
        /// disposal runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container only on an explicit Dispose call (disposing true), then always
        /// lets the base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the label to its parent before returning it, so callers never add it themselves.
        /// Every label gets a fixed height of 18 px, and AutoSize is off so the given width is
        /// kept.
        /// </summary>
        private static XLabel NewLabel(Control parent, int x, int y, int width)
        {
            var label = new XLabel { Location = new Point(x, y), Size = new Size(width, 18), AutoSize = false };
            parent.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Boxes start read-only at 22 px high. InitializeComponent turns ReadOnly off only for the
        /// amount and rate boxes, which the user edits.
        /// </summary>
        private static XTextBox NewTextBox(Control parent, int x, int y, int width)
        {
            var textBox = new XTextBox { Location = new Point(x, y), Size = new Size(width, 22), ReadOnly = true };
            parent.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// Each item starts with AlarmState AlarmOff and empty text and is appended to the list.
        /// The row order in a list follows the order of these calls.
        /// </summary>
        private static XAlarmListViewItem NewAlarmItem(XAlarmListView list)
        {
            var item = new XAlarmListViewItem { AlarmState = XAlarmState.AlarmOff, Enabled = true, Text = "" };
            list.Items.Add(item);
            return item;
        }

        /// <summary>
        /// All positions are absolute within the 672 by 440 page, with layout suspended until
        /// ResumeLayout. The BERT alarm list has four columns (110, 50, 70 and 84 px, 314 in all,
        /// inside its 318 px width). The pattern loss row gets one sub-item and the bit error row
        /// three, matching the values the presenter writes into them.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Font = new Font("Tahoma", 9F);
            m_lblStatus = NewLabel(this, 11, 8, 100);
            m_tbStatus = NewTextBox(this, 118, 6, 135);
            m_statusPassFail = new XPassFailIndicator { Location = new Point(260, 4), Size = new Size(104, 32) };
            Controls.Add(m_statusPassFail);
            m_lblStartTime = NewLabel(this, 11, 40, 100);
            m_tbStartTime = NewTextBox(this, 118, 38, 153);
            m_lblPowerRecovery = NewLabel(this, 295, 40, 100);
            m_tbPowerRecoveryCount = NewTextBox(this, 396, 38, 80);
            m_tbPowerRecoveryCount.VisibleChanged += m_tbPowerRecoveryCount_VisibleChanged;
            m_alarmLoggerFull = new XAlarmListView { Location = new Point(557, 6), Size = new Size(104, 22), ItemHeight = 20 };
            m_alarmLoggerFull.Columns.Add(new XAlarmListViewColumn { Width = 100 });
            m_loggerFullItem = NewAlarmItem(m_alarmLoggerFull);
            Controls.Add(m_alarmLoggerFull);

            m_gbBert = new XGroupBox { Location = new Point(5, 70), Size = new Size(662, 176) };
            Controls.Add(m_gbBert);
            // As on the Alarm Error page (018's pattern list): the history strip follows the presenter's history state; the
            // presenter shows the pattern loss seconds, and the bit error seconds, count and rate, in sub-items.
            m_alarmsBert = new XAlarmListView { Location = new Point(11, 22), Size = new Size(318, 44), ItemHeight = 20, HistoryMode = HistoryMode.Fixed };
            foreach (int width in new[] { 110, 50, 70, 84 })
                m_alarmsBert.Columns.Add(new XAlarmListViewColumn { Width = width });
            m_patternLossItem = NewAlarmItem(m_alarmsBert);
            m_patternLossItem.SubItems.Add(new XAlarmListViewSubItem());
            m_bitErrorItem = NewAlarmItem(m_alarmsBert);
            for (int i = 0; i < 3; i++)
                m_bitErrorItem.SubItems.Add(new XAlarmListViewSubItem());
            m_gbBert.Controls.Add(m_alarmsBert);
            m_lblBerThreshold = NewLabel(m_gbBert, 11, 80, 100);
            m_tbBerThreshold = NewTextBox(m_gbBert, 118, 78, 100);
            m_passFailBerMeter = new XPassFailIndicator { Location = new Point(219, 76), Size = new Size(104, 32) };
            m_gbBert.Controls.Add(m_passFailBerMeter);
            // The meter's caption, under the meter bar.
            m_lblBitErrorRate = NewLabel(m_gbBert, 306, 153, 104);
            m_lblBitErrorRate.TextAlign = ContentAlignment.MiddleCenter;
            m_meterBarControl = new MeterBar { Location = new Point(337, 22), Size = new Size(42, 121), MinimumSize = new Size(2, 12),
                MinimumValue = 0D, MaximumValue = 1000D, StepSize = 3, Enabled = false, BackColor = Color.Transparent };
            m_gbBert.Controls.Add(m_meterBarControl);
            m_lblScaleStep5 = NewLabel(m_gbBert, 384, 18, 80);
            m_lblScaleStep4 = NewLabel(m_gbBert, 384, 47, 80);
            m_lblScaleStep3 = NewLabel(m_gbBert, 384, 76, 80);
            m_lblScaleStep2 = NewLabel(m_gbBert, 384, 105, 80);
            m_lblScaleStep1 = NewLabel(m_gbBert, 384, 134, 80);
            m_lblBitError = NewLabel(m_gbBert, 479, 18, 70);
            m_cbBitError = new XTouchComboBox { Location = new Point(552, 15), Size = new Size(104, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            m_gbBert.Controls.Add(m_cbBitError);
            m_lblAmount = NewLabel(m_gbBert, 479, 47, 70);
            m_tbAmount = NewTextBox(m_gbBert, 552, 45, 104);
            m_tbAmount.ReadOnly = false;
            m_tbRate = NewTextBox(m_gbBert, 552, 45, 104);
            m_tbRate.ReadOnly = false;
            m_btnInject = new XButton { Location = new Point(552, 80), Size = new Size(104, 32) };
            m_gbBert.Controls.Add(m_btnInject);
            m_ledBtnInject = new XLedButton { Location = new Point(552, 80), Size = new Size(104, 32), LedPosition = ContentAlignment.MiddleRight, LedAutoOnOff = true };
            m_gbBert.Controls.Add(m_ledBtnInject);

            m_gbServiceDisruption = new XGroupBox { Location = new Point(5, 250), Size = new Size(333, 184) };
            Controls.Add(m_gbServiceDisruption);
            m_lblSdtThreshold = NewLabel(m_gbServiceDisruption, 11, 22, 140);
            m_tbSdtThreshold = NewTextBox(m_gbServiceDisruption, 152, 20, 80);
            m_passFailSdt = new XPassFailIndicator { Location = new Point(233, 18), Size = new Size(95, 22) };
            m_gbServiceDisruption.Controls.Add(m_passFailSdt);
            m_lblDisruptionCount = NewLabel(m_gbServiceDisruption, 11, 50, 140);
            m_lblDisruptionCountValue = NewLabel(m_gbServiceDisruption, 152, 50, 80);
            m_lblTotal = NewLabel(m_gbServiceDisruption, 11, 72, 140);
            m_lblDisruptionTimeTotalValue = NewLabel(m_gbServiceDisruption, 152, 72, 80);
            m_lblAverage = NewLabel(m_gbServiceDisruption, 11, 94, 140);
            m_lblDisruptionTimeAverageValue = NewLabel(m_gbServiceDisruption, 152, 94, 80);
            m_lblLast = NewLabel(m_gbServiceDisruption, 11, 116, 140);
            m_lblDisruptionTimeLastValue = NewLabel(m_gbServiceDisruption, 152, 116, 80);
            m_lblShortest = NewLabel(m_gbServiceDisruption, 11, 138, 140);
            m_lblDisruptionTimeShortestValue = NewLabel(m_gbServiceDisruption, 152, 138, 80);
            m_lblLongest = NewLabel(m_gbServiceDisruption, 11, 160, 140);
            m_lblDisruptionTimeLongestValue = NewLabel(m_gbServiceDisruption, 152, 160, 80);

            m_frequencyGb = new XGroupBox { Location = new Point(345, 250), Size = new Size(322, 120) };
            Controls.Add(m_frequencyGb);
            m_lblRxFreq = NewLabel(m_frequencyGb, 11, 22, 140);
            m_lblRxFreqValue = NewLabel(m_frequencyGb, 152, 22, 140);
            m_lblOffset = NewLabel(m_frequencyGb, 11, 46, 140);
            m_lblOffsetValue = NewLabel(m_frequencyGb, 152, 46, 140);
            m_lblMaxNegOffset = NewLabel(m_frequencyGb, 11, 70, 140);
            m_lblMaxNegOffsetValue = NewLabel(m_frequencyGb, 152, 70, 140);
            m_lblMaxPosOffset = NewLabel(m_frequencyGb, 11, 94, 140);
            m_lblMaxPosOffsetValue = NewLabel(m_frequencyGb, 152, 94, 140);

            Name = "BertSummaryPage";
            Size = new Size(672, 440);
            ResumeLayout(false);
        }

        #endregion
    }
}

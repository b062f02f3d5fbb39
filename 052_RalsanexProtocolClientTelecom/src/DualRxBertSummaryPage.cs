/*
 * Exposes the designer-built controls of a two-path summary page to a presenter as framework view
 * items, with P1 on the left and P2 on the right (the fields ending in 2). The constructor builds
 * the controls, registers the embedded pattern control and replaces the designer captions with
 * localized strings. OnWrapControlsInViewItems then wraps each control through the factory. Most
 * of the public properties simply return those wrappers, so they are null until wrapping has run.
 * InjectionMode and GlobalInjectionVisible switch between controls that sit on top of each other,
 * and a VisibleChanged handler keeps the power recovery caption in step with its count box.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System;
using System.Windows.Forms;
using ESettingsMode = Ralsanex.Protocol.Client.Pattern.ESettingsMode;
using ITestCaseHandlerControlViewItem = Ralsanex.Protocol.Client.TestCaseHandler.ITestCaseHandlerControlViewItem;
using ESessionMode = Ralsanex.Protocol.Client.Pattern.ESessionMode;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class DualRxBertSummaryPage : ApplicationPage, IDualRxBertSummaryView
    {
        /// <summary>
        /// These wrapper fields stay null until OnWrapControlsInViewItems assigns them, and nothing
        /// in this class assigns them anywhere else.
        /// </summary>
        private IAlarmViewItem m_passFailBerMeterViewItem;
        private IAlarmViewItem m_statusPassFailViewItem;
        private IAlarmViewItem m_passFailSdtViewItem;
        /// <summary>
        /// Wraps the one-column alarm list whose single designer item is the logger-full row.
        /// </summary>
        private IAlarmListViewViewItem m_loggerFull;
        /// <summary>
        /// Wraps the bit error combo box as a list item, so the presenter works with entries rather
        /// than with the raw control.
        /// </summary>
        private IListViewItem m_bitError;
        private IButtonViewItem m_btnInjectViewItem;
        private ITextViewItem m_status;
        private ITextViewItem m_startTime;
        private ITextViewItem m_powerRecoveryCount;
        private ITextViewItem m_amount;
        private ITextViewItem m_berThreshold;
        private ITextViewItem m_sdtThreshold;
        private ITextViewItem m_rxFreqValue;
        private IAlarmViewItem m_offsetValue;
        private IAlarmViewItem m_maxNegOffsetValue;
        private IAlarmViewItem m_maxPosOffsetValue;
        private ITextViewItem m_disruptionTimeTotalValue;
        private ITextViewItem m_disruptionTimeAverageValue;
        private ITextViewItem m_disruptionTimeLastValue;
        private ITextViewItem m_disruptionTimeShortestValue;
        private ITextViewItem m_disruptionTimeLongestValue;
        private ITextViewItem m_disruptionCount;
        private IMeterBarViewItem m_meterBar;
        private ITextViewItem m_scaleStep1;
        private ITextViewItem m_scaleStep2;
        private ITextViewItem m_scaleStep3;
        private ITextViewItem m_scaleStep4;
        private ITextViewItem m_scaleStep5;
        private ITextViewItem m_bitErrorRate;
        /// <summary>
        /// The fields from here on wrap the controls placed under the P2 headers. Each one mirrors
        /// a P1 field above without the suffix.
        /// </summary>
        private IMeterBarViewItem m_meterBar2;
        private IAlarmViewItem m_passFailBerMeterViewItem2;
        private ITextViewItem m_rxFreqValue2;
        private IAlarmViewItem m_offsetValue2;
        private IAlarmViewItem m_maxNegOffsetValue2;
        private IAlarmViewItem m_maxPosOffsetValue2;
        private IAlarmViewItem m_passFailSdtViewItem2;
        private ITextViewItem m_disruptionTimeTotalValue2;
        private ITextViewItem m_disruptionTimeAverageValue2;
        private ITextViewItem m_disruptionTimeLastValue2;
        private ITextViewItem m_disruptionTimeShortestValue2;
        private ITextViewItem m_disruptionTimeLongestValue2;
        private ITextViewItem m_disruptionCount2;

        /// <summary>
        /// InitializeComponent must run first, because every control referenced below is created
        /// there and is null before it.
        /// </summary>
        public DualRxBertSummaryPage()
        {
            InitializeComponent();
            this.RegisterApplicationControl(m_patternDualRxAlarmsErrorsAppControl);
            
            // These assignments overwrite the captions set in the designer. The designer text
            // therefore only shows at design time, and a caption change belongs in the language
            // resources.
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
            // Both inject buttons get the same caption because only one of them is visible at a
            // time (see InjectionMode).
            m_btnInject.Text = Properties.LanguageResources.Inject;
            m_ledBtnInject.Text = Properties.LanguageResources.Inject;
            // Indexes the first list item directly, so this depends on the designer adding the
            // logger-full item as entry 0. Removing or reordering Items would change which row
            // gets this caption or make the index invalid.
            m_alarmLoggerFull.Items[0].Text = Properties.LanguageResources.LoggerFull;
        }

        /// <summary>
        /// Wraps each control in the view item type its role needs. Editable or read-only text
        /// boxes use CreateXTextViewItem, while read-only value labels use CreateTextViewItem. The
        /// offset labels get alarm wrappers, whereas the RX frequency labels get plain text
        /// wrappers. P1 and P2 controls are wrapped with the same calls so both columns behave
        /// alike.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            m_passFailBerMeterViewItem = factory.CreateXPassFailIndicatorAlarmViewItem(m_passFailBerMeter);
            m_statusPassFailViewItem = factory.CreateXPassFailIndicatorAlarmViewItem(m_statusPassFail);
            m_passFailSdtViewItem = factory.CreateXPassFailIndicatorAlarmViewItem(m_passFailSdt);
            m_loggerFull = factory.CreateXAlarmListViewViewItem(m_alarmLoggerFull);
            m_btnInjectViewItem = factory.CreateXButtonButtonViewItem(m_btnInject);
            // ContinuousInjectionButton and Rate are auto-properties with private setters, so this
            // method is the only place they receive a value.
            ContinuousInjectionButton = factory.CreateXLedButtonBooleanViewItem(m_ledBtnInject);
            m_bitError = factory.CreateXComboBoxListViewItem(m_cbBitError);
            m_status = factory.CreateXTextViewItem(m_tbStatus);
            m_startTime = factory.CreateXTextViewItem(m_tbStartTime);
            m_powerRecoveryCount = factory.CreateXTextViewItem(m_tbPowerRecoveryCount);
            m_amount = factory.CreateXTextViewItem(m_tbAmount);
            Rate = factory.CreateXTextViewItem(m_tbRate);
            m_berThreshold = factory.CreateXTextViewItem(m_tbBerThreshold);
            m_disruptionCount = factory.CreateTextViewItem(m_lblDisruptionCountValue);
            m_disruptionTimeTotalValue = factory.CreateTextViewItem(m_lblDisruptionTimeTotalValue);
            m_disruptionTimeAverageValue = factory.CreateTextViewItem(m_lblDisruptionTimeAverageValue);
            m_disruptionTimeLastValue = factory.CreateTextViewItem(m_lblDisruptionTimeLastValue);
            m_disruptionTimeShortestValue = factory.CreateTextViewItem(m_lblDisruptionTimeShortestValue);
            m_disruptionTimeLongestValue = factory.CreateTextViewItem(m_lblDisruptionTimeLongestValue);
            m_sdtThreshold = factory.CreateXTextViewItem(m_tbSdtThreshold);
            m_rxFreqValue = factory.CreateTextViewItem(m_lblRxFreqValue);
            m_offsetValue = factory.CreateXLabelAlarmViewItem(m_lblOffsetValue);
            m_maxNegOffsetValue = factory.CreateXLabelAlarmViewItem(m_lblMaxNegOffsetValue);
            m_maxPosOffsetValue = factory.CreateXLabelAlarmViewItem(m_lblMaxPosOffsetValue);
            m_meterBar = factory.CreateMeterBarViewItem(m_meterBarControl);
            m_scaleStep1 = factory.CreateTextViewItem(m_lblScaleStep1);
            m_scaleStep2 = factory.CreateTextViewItem(m_lblScaleStep2);
            m_scaleStep3 = factory.CreateTextViewItem(m_lblScaleStep3);
            m_scaleStep4 = factory.CreateTextViewItem(m_lblScaleStep4);
            m_scaleStep5 = factory.CreateTextViewItem(m_lblScaleStep5);
            m_bitErrorRate = factory.CreateTextViewItem(m_lblBitErrorRate);
            m_meterBar2= factory.CreateMeterBarViewItem(m_meterBarControl2);
            m_passFailBerMeterViewItem2 = factory.CreateXPassFailIndicatorAlarmViewItem(m_passFailBerMeter2);
            m_rxFreqValue2 = factory.CreateTextViewItem(m_lblRxFreqValue2);
            m_offsetValue2 = factory.CreateXLabelAlarmViewItem(m_lblOffsetValue2);
            m_maxNegOffsetValue2 = factory.CreateXLabelAlarmViewItem(m_lblMaxNegOffsetValue2);
            m_maxPosOffsetValue2 = factory.CreateXLabelAlarmViewItem(m_lblMaxPosOffsetValue2);
            m_passFailSdtViewItem2 = factory.CreateXPassFailIndicatorAlarmViewItem(m_passFailSdt2);
            m_disruptionCount2 = factory.CreateTextViewItem(m_lblDisruptionCountValue2);
            m_disruptionTimeTotalValue2 = factory.CreateTextViewItem(m_lblDisruptionTimeTotalValue2);
            m_disruptionTimeAverageValue2 = factory.CreateTextViewItem(m_lblDisruptionTimeAverageValue2);
            m_disruptionTimeLastValue2 = factory.CreateTextViewItem(m_lblDisruptionTimeLastValue2);
            m_disruptionTimeShortestValue2 = factory.CreateTextViewItem(m_lblDisruptionTimeShortestValue2);
            m_disruptionTimeLongestValue2 = factory.CreateTextViewItem(m_lblDisruptionTimeLongestValue2);
            // The embedded control is handed over as the view itself, without a factory wrapper.
            // This works because its type implements IPatternDualRxAlarmsErrorsView.
            PatternDualRxAlarmsErrorsView = m_patternDualRxAlarmsErrorsAppControl;
        }

        /// <summary>
        /// Only the pattern view reference is cleared here. The wrapper fields keep pointing at
        /// their last view items.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            PatternDualRxAlarmsErrorsView = null;
        }

        /// <summary>
        /// Alarm wrapper over the P1 BER pass/fail indicator shown above the P1 meter bar.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem PassFailBerMeter
        {
            get { return m_passFailBerMeterViewItem; }
        }

        /// <summary>
        /// Wraps the overall status indicator next to the status box. In the designer it starts in
        /// the FAIL state.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem StatusPassFail
        {
            get { return m_statusPassFailViewItem; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem PassFailSdt
        {
            get { return m_passFailSdtViewItem; }
        }

        /// <summary>
        /// Gives the presenter the logger-full alarm list wrapper.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmListViewViewItem LoggerFull
        {
            get { return m_loggerFull; }
        }


        /// <summary>
        /// The push button and the LED button share one location, and so do the amount and rate
        /// boxes. Each mode therefore makes exactly one control of each pair visible, and
        /// m_lblAmount serves as the caption for whichever box is shown. For example, Manual shows
        /// m_btnInject with m_tbAmount captioned Amount, while Rate shows m_ledBtnInject with an
        /// enabled m_tbRate captioned Rate.
        /// </summary>
        public GlobalInjectionMode InjectionMode
        {
            set
            {
                switch (value)
                {
                    // In Continuous the rate box stays visible but disabled, and its label is greyed.
                    // This keeps the layout the same as Rate while blocking input.
                    case GlobalInjectionMode.Continuous:
                        m_btnInject.Visible = false;
                        m_ledBtnInject.Visible = true;
                        m_tbAmount.Visible = false;
                        m_lblAmount.Enabled = false;
                        m_tbRate.Visible = true;
                        m_tbRate.Enabled = false;
                        m_lblAmount.Text = Properties.LanguageResources.Rate;
                        break;
                    // Manual never touches m_tbRate.Enabled. A rate box disabled in Continuous
                    // stays disabled while hidden until Rate mode enables it again.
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
                    // Any other value, including an integer cast to an undefined member, throws
                    // and leaves the controls as they were.
                    default:
                        throw new ArgumentOutOfRangeException("value");
                }
            }
        }

        /// <summary>
        /// Only false has an effect: it hides every inject control together with the bit error
        /// selector and its caption. True changes nothing. InjectionMode never sets Visible on
        /// m_lblAmount, m_cbBitError or m_lblBitError, so once hidden they stay hidden as far as
        /// this class is concerned.
        /// </summary>
        public bool GlobalInjectionVisible
        {
            set
            {
                if (!value)
                {
                    m_btnInject.Visible = false;
                    m_ledBtnInject.Visible = false;
                    m_tbAmount.Visible = false;
                    m_lblAmount.Visible = false;
                    m_tbRate.Visible = false;
                    m_tbRate.Visible = false;
                    m_cbBitError.Visible = false;
                    m_lblBitError.Visible = false;
                }
            }
        }

        /// <summary>
        /// Wrapper over the bit error selection combo box shown beside the P1 inject controls.
        /// </summary>
        public IListViewItem BitError
        {
            get { return m_bitError; }
        }

        /// <summary>
        /// Text wrapper over m_tbRate. It is assigned during wrapping, and InjectionMode controls
        /// whether the box is shown and editable.
        /// </summary>
        public ITextViewItem Rate
        {
            get;
            private set;
        }

        /// <summary>
        /// Wrapper for the manual push button, which is visible only in Manual mode.
        /// </summary>
        public IButtonViewItem InjectButton
        {
            get { return m_btnInjectViewItem; }
        }

        /// <summary>
        /// Boolean wrapper over the LED button used in Continuous and Rate modes.
        /// </summary>
        public IBooleanViewItem ContinuousInjectionButton
        {
            get;
            private set;
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem Status
        {
            get { return m_status; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem StartTime
        {
            get { return m_startTime; }
        }

        /// <summary>
        /// Wrapper over the power recovery count box. Hiding the box through this item also hides
        /// its caption, via m_tbPowerRecoveryCount_VisibleChanged.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem PowerRecoveryCount
        {
            get { return m_powerRecoveryCount; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem Amount
        {
            get { return m_amount; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem BerThreshold
        {
            get { return m_berThreshold; }
        }

        /// <summary>
        /// Wrapper for the P1 disruption count label. The P2 count is DisruptionCount2.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem DisruptionCount
        {
            get { return m_disruptionCount; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem SdtThreshold
        {
            get { return m_sdtThreshold; }
        }

        /// <summary>
        /// Plain text wrapper for the P1 RX frequency. The offset values below it use alarm
        /// wrappers instead.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxFreqValue
        {
            get { return m_rxFreqValue; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem OffsetValue
        {
            get { return m_offsetValue; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem MaxNegOffsetValue
        {
            get { return m_maxNegOffsetValue; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem MaxPosOffsetValue
        {
            get { return m_maxPosOffsetValue; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem DisruptionTimeTotalValue
        {
            get { return m_disruptionTimeTotalValue; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem DisruptionTimeAverageValue
        {
            get { return m_disruptionTimeAverageValue; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem DisruptionTimeLastValue
        {
            get { return m_disruptionTimeLastValue; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem DisruptionTimeShortestValue
        {
            get { return m_disruptionTimeShortestValue; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem DisruptionTimeLongestValue
        {
            get { return m_disruptionTimeLongestValue; }
        }

        /// <summary>
        /// Wrapper for the P1 meter bar. In the designer its range is 0 to 1000, while the P2 meter
        /// bar is 0 to 100. Whatever the presenter sets replaces those values.
        /// </summary>
        public IMeterBarViewItem MeterBar
        {
            get { return m_meterBar; }
        }

        /// <summary>
        /// ScaleStep1 to ScaleStep5 wrap the scale captions beside the P1 meter. Step 1 sits at the
        /// bottom and step 5 at the top, so the presenter must write them in that order to match
        /// the bar.
        /// </summary>
        public ITextViewItem ScaleStep1
        {
            get { return m_scaleStep1; }
        }

        public ITextViewItem ScaleStep2
        {
            get { return m_scaleStep2; }
        }

        public ITextViewItem ScaleStep3
        {
            get { return m_scaleStep3; }
        }

        public ITextViewItem ScaleStep4
        {
            get { return m_scaleStep4; }
        }

        public ITextViewItem ScaleStep5
        {
            get { return m_scaleStep5; }
        }

        public ITextViewItem BitErrorRate
        {
            get { return m_bitErrorRate; }
        }

        /// <summary>
        /// Wrapper for the P2 meter bar, which the designer draws with its arrow on the opposite
        /// side of the P1 bar.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.IMeterBarViewItem MeterBar2
        {
            get { return m_meterBar2; }
        }

        /// <summary>
        /// Alarm wrapper over the P2 BER pass/fail indicator above the P2 meter bar.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem PassFailBerMeter2
        {
            get { return m_passFailBerMeterViewItem2; }
        }

        /// <summary>
        /// Alarm wrapper over the P2 service disruption indicator in the header row of the P2
        /// column.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem PassFailSdt2
        {
            get { return m_passFailSdtViewItem2; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxFreqValue2
        {
            get { return m_rxFreqValue2; }
        }

        /// <summary>
        /// Alarm wrapper over the P2 offset label, wrapped the same way as OffsetValue.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem OffsetValue2
        {
            get { return m_offsetValue2; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem MaxNegOffsetValue2
        {
            get { return m_maxNegOffsetValue2; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem MaxPosOffsetValue2
        {
            get { return m_maxPosOffsetValue2; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem DisruptionTimeTotalValue2
        {
            get { return m_disruptionTimeTotalValue2; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem DisruptionTimeAverageValue2
        {
            get { return m_disruptionTimeAverageValue2; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem DisruptionTimeLastValue2
        {
            get { return m_disruptionTimeLastValue2; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem DisruptionTimeShortestValue2
        {
            get { return m_disruptionTimeShortestValue2; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem DisruptionTimeLongestValue2
        {
            get { return m_disruptionTimeLongestValue2; }
        }

        /// <summary>
        /// Wrapper for the P2 disruption count label at the bottom of the P2 column.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem DisruptionCount2
        {
            get { return m_disruptionCount2; }
        }

        /// <summary>
        /// Set during wrapping and cleared during unwrapping, so it is null outside that window.
        /// </summary>
        public IPatternDualRxAlarmsErrorsView PatternDualRxAlarmsErrorsView { get; private set; }
        
        /// <summary>
        /// Wired to the count box's VisibleChanged event in the designer. It copies the box's
        /// visibility onto the caption, so code that shows or hides only the box moves both
        /// together.
        /// </summary>
        private void m_tbPowerRecoveryCount_VisibleChanged(object sender, EventArgs e)
        {
            m_lblPowerRecovery.Visible = m_tbPowerRecoveryCount.Visible;
        }
    }
}

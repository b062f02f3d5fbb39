/*
 * Shows one summary page for a bit error test and keeps it in step with six page models. The page
 * displays test status and start time, pattern-loss and no-traffic alarms, bit error and mismatch
 * counts with a shared verdict, TX and RX rates, and service disruption statistics, and it lets
 * the user inject errors and edit thresholds. OnInitializeView fetches and requests the models,
 * builds the virtual keyboards and fills every control once. RegisterForEvents then sends each
 * model's ModelChanged, and the provider's speed change, through small Update methods into Set
 * methods that copy values and display states into controls. The cached port speed and the
 * provider's CurrentRateUnit together decide how rates are shown and which keyboard ranges apply.
 */
namespace Ralsanex.Protocol.A300.Ethernet.Features.Bert
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Windows.Controls;
    using Protocol.Services.UI;
    using Protocol.Services.UI.Controls;
    using Ralsanex.Protocol.Design.Presentation;
    using Protocol.ExpertMode.Presentation;
    using Protocol.Pattern.Presentation;
    using Protocol.TestCaseHandler.Presentation;
    using Kernos.UI.Framework.TextInput;
    using Kernos.UI.Automation;
    using Protocol.Sdt.Presentation;
   
    [System.ComponentModel.ToolboxItem(false)]
    public partial class BertSummaryPage : Ralsanex.Protocol.Design.UI.ProtocolPage
    {
        #region Fields

        /// <summary>
        /// Shown in the status box in place of the model's "Idle" condition text.
        /// </summary>
        private const string PENDING = "--";
        /// <summary>
        /// Supplies the preset list that is offered only by the rate-style BER threshold keyboard,
        /// which ResetBERThresholdKeyboard creates.
        /// </summary>
        private readonly PresetRates m_thresholdPresets = new PresetRates();
        /// <summary>
        /// The six page models below are assigned in GetPageModels and requested in
        /// RequestPageModels. Every Set method dereferences them without a null check, so no update
        /// may run before OnInitializeView has set them.
        /// </summary>
        private PatternPageModel m_patternPageModel;
        private TestStatisticsPageModel m_testStatisticsPageModel;
        private ExpertModeBertPageModel m_expertModeBertPageModel;
        private ExpertModePageModel m_expertModePageModel;
        private SdtConfigurationPageModel m_sdtConfigurationPageModel;
        private SdtStatisticsPageModel m_sdtStatisticsPageModel;
        /// <summary>
        /// Cached from the scenario provider's CurrentSpeed by UpdatePortSpeed. It is passed to
        /// TransmitRate's GetValue, GetMin and GetMax and to transmit rate validation, so it must
        /// be refreshed before any of those run.
        /// </summary>
        private Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed portSpeed;
        private IGlobalizationServices m_globalizationServices;
        /// <summary>
        /// Can be null: RegisterForEvents, UnregisterForEvents and UpdateTextControls check it
        /// before use.
        /// </summary>
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        /// <summary>
        /// These three fields refer to rows 0, 1 and 2 of m_errorBer as built by
        /// InitializeComponent. The constructor binds them by index, so reordering the designer
        /// items changes which model element fills which row.
        /// </summary>
        private AlarmListViewItem m_errorBitError;
        private AlarmListViewItem m_errorMismatch0;
        private AlarmListViewItem m_errorMismatch1;
        /// <summary>
        /// These refer to rows 0 and 1 of m_alarmPattern. They are readonly because, unlike the BER
        /// rows, they are never passed by ref to FillPattern.
        /// </summary>
        private readonly AlarmListViewItem m_alarmPatternLoss;
        private readonly AlarmListViewItem m_alarmNoTraffic;
        private VirtualKBValidator m_virtualKbValidator;
        /// <summary>
        /// These two managers are created lazily, one for each threshold unit. They are kept so
        /// later model changes can adjust their MinValue and MaxValue in place instead of building
        /// a new keyboard.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_bitErrorThresholdCountSettings;
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_bitErrorThresholdRateSettings;
        /// <summary>
        /// Set once in SetVirtualKeyboard and kept so that ResetTransmitRateMinMaxRanges can change
        /// its range when the port speed changes.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_transmitRateSettings;

        #endregion Fields

        #region Constructors

        public BertSummaryPage()
        {
            // Must come first: the designer creates the list views and their items that the casts
            // below read.
            InitializeComponent();

            // The casts hold because the designer fills both list views with AlarmListViewItem
            // instances.
            m_errorBitError = (AlarmListViewItem)m_errorBer.Items[0];
            m_errorMismatch0 = (AlarmListViewItem)m_errorBer.Items[1];
            m_errorMismatch1 = (AlarmListViewItem)m_errorBer.Items[2];

            m_alarmPatternLoss = (AlarmListViewItem)m_alarmPattern.Items[0];
            m_alarmNoTraffic = (AlarmListViewItem)m_alarmPattern.Items[1];
        }

        #endregion Constructors

        #region Methods

        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_statusMessage);
            RegisterControl(m_labelStartTimeLabel);
            RegisterControl(m_startTime);
            RegisterControl(m_passfailLongTimeVerdict);
            RegisterControl(m_txtRxRate);
            RegisterControl(m_txtTxRate);
            RegisterControl(m_txtLongestTime);
            RegisterControl(m_txtBitErrorAmount);
            RegisterControl(m_txtThreshold);
            RegisterControl(m_btnBitErrorInject);
            RegisterControl(m_errorPassFailVerdict);
            RegisterControl(m_txtSdtThreshold);
            RegisterControl(m_passfailLongTimeVerdict);
            RegisterControl(m_txtAverageTime);
            RegisterControl(m_txtLastTime);
            RegisterControl(m_txtLongestTime);
            RegisterControl(m_txtSdtCount);
            RegisterControl(m_txtShortestTime);
            RegisterControl(m_txtTotalTime);

            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            // Invalidate marks the page for repaint, and Update makes the pending paint happen at
            // once, before the handlers are attached.
            Invalidate();
            Update();
            // A speed change only matters when a provider exists, so the subscription is skipped
            // without one.
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged += m_scenarioUIElementsProvider_SpeedElementChanged;
            }
            // Every ModelChanged handler below rewrites controls straight from its model. The same
            // six handlers are removed in UnregisterForEvents, so the two lists must stay paired.
            m_sdtConfigurationPageModel.ModelChanged += m_sdtConfigurationPageModel_ModelChanged;
            m_testStatisticsPageModel.ModelChanged += m_testStatisticsPageModel_ModelChanged;
            m_sdtStatisticsPageModel.ModelChanged += m_sdtStatisticsPageModel_ModelChanged;
            m_patternPageModel.ModelChanged += m_patternPageModel_ModelChanged;
            m_expertModeBertPageModel.ModelChanged += m_expertModeBertPageModel_ModelChanged;
            m_expertModePageModel.ModelChanged += m_expertModePageModel_ModelChanged;
            
        }

        private void m_scenarioUIElementsProvider_SpeedElementChanged(object sender, EventArgs e)
        {
            // The port speed must be refreshed first, because the dependent controls use it to
            // compute the TX value and the transmit keyboard limits.
            UpdatePortSpeed();
            UpdateDependentControls();          
        }

        private void UpdateDependentControls()
        {
            // Refreshes, in this order, the TX value, the TX and RX labels with their unit, and
            // the TX keyboard range for the new speed.
            UpdateTrafficStreamControls();
            SetTxRxRateLabel();
            ResetTransmitRateMinMaxRanges();
        }

        /// <summary>
        /// Only the handlers are detached here; the page models are released in Dispose.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged -= m_scenarioUIElementsProvider_SpeedElementChanged;
            }
            m_patternPageModel.ModelChanged -= m_patternPageModel_ModelChanged;
            m_expertModeBertPageModel.ModelChanged -= m_expertModeBertPageModel_ModelChanged;
            m_expertModePageModel.ModelChanged -= m_expertModePageModel_ModelChanged;
            m_sdtConfigurationPageModel.ModelChanged -= m_sdtConfigurationPageModel_ModelChanged;
            m_testStatisticsPageModel.ModelChanged -= m_testStatisticsPageModel_ModelChanged;
            m_sdtStatisticsPageModel.ModelChanged -= m_sdtStatisticsPageModel_ModelChanged;
        }

        private void m_btnBitErrorInject_Click(object sender, EventArgs e)
        {
            try
            {
                // Sends the manual error action, which the designer wires to the Inject button.
                // Any exception goes to the client exception handler instead of out of the click
                // event.
                m_patternPageModel.ManualErrorAction.SendAction();
            }
            catch (Exception clientException)
            {
                ClientExceptionHandler.Handle(clientException);
            }
        }

        private void m_sdtConfigurationPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateSdtConfigurationControls();
        }

        private void m_testStatisticsPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateTestControls();
        }

        private void m_sdtStatisticsPageModel_ModelChanged(object sender, EventArgs e)
        {
            // One statistics change refreshes more than the disruption figures. It also rewrites
            // the TX value from the configuration model and the RX rate from utilisation, because
            // both depend on this update.
            UpdateSdtStatisticsControls();
            UpdateTrafficStreamControls();
            UpdateMacControls();
        }

        private void m_patternPageModel_ModelChanged(object sender, EventArgs e)
        {
            // One pattern change refreshes the bit error row, both mismatch rows and the
            // no-traffic alarm. Each FillPattern call inside also rewrites the shared BER verdict
            // indicator.
            UpdatePatternControls();
            UpdatePatterMismatchPageModel();
            UpdatePatternTrafficPageModel();
        }

        void m_expertModeBertPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateExpertModeBertControls();
        }

        private void m_expertModePageModel_ModelChanged(object sender, EventArgs e)
        {
            // An expert mode change refreshes the status and start time as well as the overall
            // verdict.
            UpdateTestControls();
            UpdateExpertModeControls();
        }

        private void UpdatePatterMismatchPageModel()
        {
            SetPatternMismatchControls();
        }

        private void UpdateSdtConfigurationControls()
        {
            SetSdtConfigurationControls();            
        }

        private void UpdateSdtStatisticsControls()
        {
            SetSdtStatisticsControls();          
        }

        private void UpdatePortSpeed()
        {
            // The provider's CurrentSpeed is converted directly into the PortSpeed enumeration.
            portSpeed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
        }

        private void UpdateTrafficStreamControls()
        {
            SetTrafficStreamControls();
        }

        private void UpdatePatternControls()
        {
            SetPatternControls();
        }

        private void UpdateTestControls()
        {
            SetTestControls();
        }

        private void UpdateExpertModeBertControls()
        {
            SetExpertModeBertControls();
            // Keyboard limits follow the threshold unit, so they are rebuilt each time the BER
            // threshold display is refreshed.
            ResetBERThresholdKeyboard();
        }

        private void UpdateMacControls()
        {
            SetMacControls();
        }

        private void UpdateExpertModeControls()
        {
            SetExpertModeControls();
        }

        private void SetSdtStatisticsControls()
        {
            // Each time value is divided by 1000 in ReturnMilliSeconds before display, so a model
            // value of 2500 is shown as 2.5.
            m_txtAverageTime.Text =
                ReturnMilliSeconds(
                    Convert.ToDouble(m_sdtStatisticsPageModel.SdtAverageTime.Value)).ToString
                    ();
            m_txtLastTime.Text =
                ReturnMilliSeconds(Convert.ToDouble(m_sdtStatisticsPageModel.SdtLastTime.Value)).
                    ToString();
            m_txtLongestTime.Text =
                ReturnMilliSeconds(
                    Convert.ToDouble(m_sdtStatisticsPageModel.SdtLongestTime.Value)).ToString
                    ();
            // The count text goes through double and then UInt64, which drops any decimal form.
            // Convert.ToUInt64 rounds a fraction to the nearest integer and throws on a negative
            // value.
            m_txtSdtCount.Text =
                (Convert.ToUInt64(Convert.ToDouble(m_sdtStatisticsPageModel.SdtCount.Value))).
                    ToString();
            m_txtShortestTime.Text =
                ReturnMilliSeconds(
                    Convert.ToDouble(m_sdtStatisticsPageModel.SdtShortestTime.Value)).ToString
                    ();
            // The total is divided by 1000 twice, once inside ReturnMilliSeconds and once here, so
            // a model value of 2500000 is shown as 2.5.
            m_txtTotalTime.Text =
                (ReturnMilliSeconds(
                    Convert.ToDouble(m_sdtStatisticsPageModel.SdtTotalTime.Value))/1000).
                    ToString();

            m_passfailLongTimeVerdict.DisplayState = m_sdtStatisticsPageModel.LongestTimeVerdict.
                DisplayState;
            // The longest-time indicator takes both its state and its pass or fail status from the
            // LongestTimeVerdict element.
            m_passfailLongTimeVerdict.ResultStatus =
                A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_sdtStatisticsPageModel.
                                                                        LongestTimeVerdict.Value);
        }

        private void SetSdtConfigurationControls()
        {
            // The bit error amount is refreshed even when expert mode is off. Only the SDT
            // threshold below depends on expert mode.
            m_txtBitErrorAmount.DisplayState = m_sdtConfigurationPageModel.AmountOfManualErrors.DisplayState;
            m_txtBitErrorAmount.Text = m_sdtConfigurationPageModel.AmountOfManualErrors.Value;

            // With expert mode off, the threshold box is made read-only and the method returns
            // early. Its text keeps whatever it last showed.
            if (!m_expertModePageModel.ExpertModeStatusTyped.Value)
            {
                m_txtSdtThreshold.DisplayState = DisplayState.ReadOnly;
                return;
            }
            m_txtSdtThreshold.DisplayState = m_sdtConfigurationPageModel.SdtThreshold.DisplayState;
            // The model's threshold is divided by 1000 and formatted with two decimals, so 1500 is
            // shown as 1.50.
            m_txtSdtThreshold.Text =
                ReturnSDTThreshold(
                    Convert.ToDouble(m_sdtConfigurationPageModel.SdtThreshold.Value));
        }

        private void SetPatternMismatchControls()
        {
            // Both mismatch rows go through FillPattern, so each call also refreshes the BER
            // verdict indicator from the bit error element.
            FillPattern(ref m_errorMismatch0, m_patternPageModel.Mismatch0);
            FillPattern(ref m_errorMismatch1, m_patternPageModel.Mismatch1);
        }

        private void SetExpertModeControls()
        {
            m_PassFailVerdict.DisplayState =
                m_expertModePageModel.ExpertModeVerdictTyped.DisplayState;

            m_PassFailVerdict.ResultStatus =
                A200CompUIConvert.ConvertToEPassFailIndicatorStatus(
                    m_expertModePageModel.ExpertModeVerdictTyped.Value);

            // Only FAIL and PASS set a colour. Any other status leaves the colour from the
            // previous call.
            if (m_expertModePageModel.ExpertModeVerdictTyped.Value == ResultStatus.FAIL)
            {
                m_PassFailVerdict.ForeColor = Color.Red;
            }
            else if (m_expertModePageModel.ExpertModeVerdictTyped.Value == ResultStatus.PASS)
            {
                m_PassFailVerdict.ForeColor = Color.Green;
            }
        }

        private void SetExpertModeBertControls()
        {
            // As with the SDT threshold, turning expert mode off makes both threshold boxes
            // read-only and leaves their text unchanged.
            if (!m_expertModePageModel.ExpertModeStatusTyped.Value)
            {
                m_txtThreshold.DisplayState = DisplayState.ReadOnly;
                m_expThreshold.DisplayState = DisplayState.ReadOnly;
            }
            else
            {
                // The two threshold boxes sit at the same place on the page. The one that does not
                // match the current unit is set to Unsupported, and the other takes the model's
                // state and value.
                if (m_expertModeBertPageModel.BitErrorThresholdUnitTyped.Value ==
                    ThresholdUnit.ThresholdUnitRate)
                {
                    m_txtThreshold.DisplayState = DisplayState.Unsupported;
                    m_expThreshold.DisplayState = m_expertModeBertPageModel.BitErrorThreshold.DisplayState;
                    m_expThreshold.Text = m_expertModeBertPageModel.BitErrorThreshold.Value;
                }
                else
                {
                    m_expThreshold.DisplayState = DisplayState.Unsupported;
                    m_txtThreshold.DisplayState = m_expertModeBertPageModel.BitErrorThreshold.DisplayState;
                    m_txtThreshold.Text = m_expertModeBertPageModel.BitErrorThreshold.Value;

            
                }            
            }
        }

        private void SetTrafficStreamControls()
        {
            m_txtTxRate.DisplayState = m_sdtConfigurationPageModel.TransmitRate.DisplayState;
            // The value is rendered for the cached port speed and the provider's current unit, so
            // portSpeed must be current before this runs.
            m_txtTxRate.Text = m_sdtConfigurationPageModel.TransmitRate.GetValue(
                portSpeed, m_scenarioUIElementsProvider.CurrentRateUnit);
        }

        private void SetPatternControls()
        {
            m_alarmPatternLoss.FillControl(m_patternPageModel.PatternLoss);
            FillPattern(ref m_errorBitError, m_patternPageModel.BitError);
        }

        private void SetTestControls()
        {
            m_startTime.DisplayState = m_testStatisticsPageModel.StartTimeTyped.DisplayState;
            // The start time is shown as hours and minutes on a 24-hour clock, for example 14:05.
            m_startTime.Text = m_testStatisticsPageModel.StartTimeTyped.Value.ToString("HH:mm");
            m_statusMessage.DisplayState = m_testStatisticsPageModel.TestCondition.DisplayState;
            // The exact string "Idle" is replaced by "--". Any other condition text is shown as
            // given.
            m_statusMessage.Text = m_testStatisticsPageModel.TestCondition.Value == "Idle"
                                       ? PENDING
                                       : m_testStatisticsPageModel.TestCondition.Value;
        }

        private void SetMacControls()
        {
            m_txtRxRate.DisplayState = m_sdtStatisticsPageModel.Utilization.DisplayState;
            // Mbps and Gbps values are formatted by this formatter with the arguments 3 and true.
            DoubleFormatter doubleFormatter = new DoubleFormatter(3, true);
            
            // Percent shows the utilisation string unchanged. Mbps and Gbps convert the
            // bits-per-second value into that unit first. For any other unit only the display
            // state is updated, and the old text remains.
            switch (m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent:
                    m_txtRxRate.Text = m_sdtStatisticsPageModel.Utilization.Value;
                    break;
                case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Mbps:
                    var mbps = Ralsanex.Protocol.Design.Presentation.SuiConversion.ConvertBitpsToBandwidthRateUnit(
                        m_sdtStatisticsPageModel.UtilizationBpsTyped.Value,
                        (int)Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Mbps);
                    m_txtRxRate.Text = doubleFormatter.GetString(mbps);
                    break;
                case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Gbps:
                    var gbps = Ralsanex.Protocol.Design.Presentation.SuiConversion.ConvertBitpsToBandwidthRateUnit(
                        m_sdtStatisticsPageModel.UtilizationBpsTyped.Value,
                        (int)Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Gbps);
                    m_txtRxRate.Text = doubleFormatter.GetString(gbps);
                    break;
            }
        }

        private void UpdatePatternTrafficPageModel()
        {
            SetPatternTrafficControls();
        }

        /// <summary>
        /// Fills one BER row from its model element. It also rewrites the shared verdict indicator
        /// from the bit error element and verdict, whichever row is being filled.
        /// </summary>
        private void FillPattern(ref AlarmListViewItem m_bitError, IErrorModelElement errorContainer)
        {
            var displayState = errorContainer.DisplayState;
            m_bitError.DisplayState = displayState;
            m_errorPassFailVerdict.DisplayState = m_patternPageModel.BitError.DisplayState;
            m_errorPassFailVerdict.ResultStatus =
                A200CompUIConvert.ConvertToEPassFailIndicatorStatus(
                    m_patternPageModel.BitErrorVerdict.Value);
           
               // Count and rate are written only for Editable or ReadOnly elements. In any other
               // state the row keeps its old sub-item text and only its display state changes.
               if (displayState == Protocol.Services.UI.Controls.DisplayState.Editable ||
                displayState == Protocol.Services.UI.Controls.DisplayState.ReadOnly)
            {
                  // The count is capped for display. A parsed count of 1234567 becomes "999999",
                  // while 42 keeps the model's own string.
                  m_bitError.SubItems[0].Text = new Int64Formatter().GetValue(errorContainer.Count) > 999999 ? "999999" : errorContainer.Count;
                m_bitError.SubItems[1].Text = errorContainer.Rate;
                // The item's own FillControl runs last, using the same element.
                m_bitError.FillControl(errorContainer);
            }
        }

        private void SetPatternTrafficControls()
        {
            m_alarmNoTraffic.FillControl(m_patternPageModel.NoTraffic);
        }

        private string ReturnSDTThreshold(double val)
        {
            // The mask has a zero before the decimal point, so 250 becomes 0.25 and keeps its
            // leading zero.
            DoubleMaskFormatter sdtMask = new DoubleMaskFormatter("###0.00");
            double sdtValue = (val/1000);
            return sdtMask.GetString(sdtValue);
        }

        private double ReturnMilliSeconds(double val)
        {
            // This divides by 1000 and nothing else. Every SDT time display and the minimum-range
            // comparison go through it.
            double sdtValue = (val/1000);
            return sdtValue;
        }

        protected override void LoadStrings()
        {
            // Must run before SetTxRxRateLabel below, because it can change the provider's
            // CurrentRateUnit that the labels are built from.
            LoadRateUnit();

            // Row texts come from the labels of the same model elements that FillPattern and
            // FillControl later use for those rows.
            m_errorBitError.Text = m_patternPageModel.BitError.Label;
            m_errorMismatch0.Text = m_patternPageModel.Mismatch0.Label;
            m_errorMismatch1.Text = m_patternPageModel.Mismatch1.Label;
            m_alarmPatternLoss.Text = m_patternPageModel.PatternLoss.Label;
            m_alarmNoTraffic.Text = m_patternPageModel.NoTraffic.Label;

            m_lblLongestTime.Text = m_globalizationServices.GetString(LanguageSdt.ID, "Sdt.Summary.LongestTimeSdt");

            m_txtBitErrorAmount.LabelText = m_patternPageModel.StringLoader.BitErrorAmount;
            // Both threshold boxes get the same label, since only one of them is shown at a time.
            m_txtThreshold.LabelText = m_expertModeBertPageModel.BitErrorThreshold.Label;
            m_expThreshold.LabelText = m_expertModeBertPageModel.BitErrorThreshold.Label;
            m_btnBitErrorInject.Text = m_patternPageModel.ManualErrorAction.Label;
            m_statusMessage.LabelText = m_testStatisticsPageModel.TestCondition.Label;
            m_txtSdtThreshold.LabelText = m_sdtConfigurationPageModel.SdtThreshold.Label;

            SetTxRxRateLabel();

            m_gbServiceDisruptionTime.Text = m_sdtStatisticsPageModel.StringLoader.SdtTitle;
            m_lblLongestTime.Text = m_sdtStatisticsPageModel.SdtLongestTime.Label;
            m_lblShortestTime.Text = m_sdtStatisticsPageModel.SdtShortestTime.Label;
            m_lblLastTime.Text = m_sdtStatisticsPageModel.SdtLastTime.Label;
            m_lblAverageTime.Text = m_sdtStatisticsPageModel.SdtAverageTime.Label;
            m_lblTotalTime.Text = m_sdtStatisticsPageModel.SdtTotalTime.Label;
            m_txtSdtCount.LabelText = m_sdtStatisticsPageModel.SdtCount.Label;

            m_labelStartTimeLabel.Text = m_globalizationServices.GetString(
                LanguageTestCaseHandler.ID, "TestCaseHandler.StartTime");

            m_gbPattern.Text = m_globalizationServices.GetString(LanguagePattern.ID,
                                                                 "Pattern.Abbreviate.Pattern");
            m_lblPatternSeconds.Text = m_globalizationServices.GetString(LanguageDesign.ID,
                                                                         "Design.Statistics.Seconds");

            m_gbBER.Text = m_globalizationServices.GetString(LanguageSdt.ID,
                                                                  "Sdt.SdtBertTitle");

            m_lblBitErrorCount.Text = m_globalizationServices.GetString(LanguageDesign.ID,
                                                                  "Design.Statistics.Count");

            m_lblBitErrorRate.Text = m_globalizationServices.GetString(LanguageDesign.ID,
                                                                  "Design.Common.Rate");
            m_lblSDT.Text = m_globalizationServices.GetString(LanguageSdt.ID,
                                                                  "Sdt.Statistics.ServiceDisruptionTime");
        }

        private void SetTxRxRateLabel()
        {
            // Example: a transmit label "Rate" with a unit text "%" gives "Rate (%)". The RX label
            // uses the same unit text with the utilisation label.
            var unitLabel = m_sdtConfigurationPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
            m_txtTxRate.LabelText = String.Format("{0} ({1})", m_sdtConfigurationPageModel.TransmitRate.Label, unitLabel);
            m_txtRxRate.LabelText = String.Format("{0} ({1})", m_sdtStatisticsPageModel.Utilization.Label, unitLabel);
        }
         
        private void LoadRateUnit()
        {
            if (m_expertModeBertPageModel != null)
            {
                // The instrument's threshold unit for "Bit" sets the page's rate unit. Bps maps to
                // Mbps and Percent maps to Percent. Any other value leaves the provider's current
                // unit as it was.
                var injectionThresholdUnit = m_expertModeBertPageModel.InterfaceLoader
                    .PatternThresholdInjectionInstance.GetThresholdUnit("Bit");
                switch (injectionThresholdUnit)
                {
                    case Ralsanex.Protocol.Instrument.Interop.EThresholdUnit.ThresholdUnitBps:
                        m_scenarioUIElementsProvider.CurrentRateUnit = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Mbps;
                        break;
                    case Ralsanex.Protocol.Instrument.Interop.EThresholdUnit.ThresholdUnitPercent:
                        m_scenarioUIElementsProvider.CurrentRateUnit = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent;
                        break;
                }  
            }
        }

        private void ValidateSdtThreshold(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // The entered value is multiplied by 1000 before it is checked against the model, the
            // reverse of ReturnSDTThreshold. An entry of 1.5 is validated as 1500. The error text
            // lists the current minimum and maximum in their divided form.
            m_virtualKbValidator.ValidateInputValue(m_sdtConfigurationPageModel.SdtThreshold,
                                                    Convert.ToString(
                                                        Convert.ToDouble(
                                                            textInputValidationArgs.EnteredValue)*
                                                        1000), ref textInputValidationArgs,
                                                    m_globalizationServices.GetString(
                                                        LanguageSdt.ID,
                                                        "Sdt.ThresholdMessage") + SetSDTThresholdMinRange() + " " + m_globalizationServices.GetString(
                                                        LanguageSdt.ID,
                                                        "Sdt.And") + " " + ReturnSDTThreshold(Convert.ToDouble(
                                                            m_sdtConfigurationPageModel.
                                                                SdtThreshold.Max)),
                                                    m_globalizationServices.GetString(
                                                        LanguageSdt.ID,
                                                        "Sdt.InvalidValue"));
        }

        private void ValidateAmountOfManualErrors(object sender,
                                                  TextInputValidationArgs textInputValidationArgs)
        {
            // The amount is validated against the pattern model's AmountOfManualErrors element.
            m_virtualKbValidator.ValidateInputValue(
                m_patternPageModel.AmountOfManualErrors,
                ref textInputValidationArgs);
        }

        private void ValidateTransmitRate(object sender,
                                          TextInputValidationArgs textInputValidationArgs)
        {
            // Transmit rate entries are checked for the cached port speed and the provider's
            // current unit, the same inputs used to display the value.
            m_virtualKbValidator.ValidateInputValue(
                m_sdtConfigurationPageModel.TransmitRate, ref textInputValidationArgs,
                portSpeed, m_scenarioUIElementsProvider.CurrentRateUnit);
        }

        private void ValidateBitErrorThreshold(object sender,
                                               TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_expertModeBertPageModel.BitErrorThreshold,
                                                    ref textInputValidationArgs);
        }

        private void SetVirtualKeyboard()
        {
            var virtualKeyboardFactory = new VirtualKeyboardFactory();

            // The SDT keyboard's limits are worked out once, here. The lower limit comes from
            // SetSDTThresholdMinRange and the upper limit is the model's maximum divided by 1000.
            m_txtSdtThreshold.TextInputManager =
                virtualKeyboardFactory.CreateFloatTextInputManager(
                    MaskStrings.FloatMask2Decimal, SetSDTThresholdMinRange(), ReturnSDTThreshold(Convert.ToDouble(
                            m_sdtConfigurationPageModel.
                                SdtThreshold.Max)), m_sdtConfigurationPageModel.StringLoader.SdtThersholdLabel
                    , ValidateSdtThreshold);

            // The lower limit is always computed in Percent, while the upper limit uses the
            // current unit. ResetTransmitRateMinMaxRanges repeats the same pair after a speed
            // change.
            m_transmitRateSettings =
                virtualKeyboardFactory.CreateFloatTextInputManager(
                    MaskStrings.FloatMask3Decimal,
                    m_sdtConfigurationPageModel.TransmitRate.GetMin(portSpeed,
                                                                    Ralsanex.Protocol.Design.Presentation.
                                                                        SuiConversion.
                                                                        BandwidthRateUnit.
                                                                        Percent),
                    m_sdtConfigurationPageModel.TransmitRate.GetMax(portSpeed,
                                                                    m_scenarioUIElementsProvider.
                                                                        CurrentRateUnit),
                    m_sdtConfigurationPageModel.StringLoader.TxRate,
                    ValidateTransmitRate);

            m_txtTxRate.TextInputManager = m_transmitRateSettings;
            // The bit error amount keyboard takes integer limits from the SDT configuration
            // model's AmountOfManualErrors and accepts at most two digits.
            m_txtBitErrorAmount.TextInputManager =
                virtualKeyboardFactory.CreateIntegerTextInputManager(
                    MaskStrings.TwoDigitsMask,
                    Convert.ToInt32(m_sdtConfigurationPageModel.AmountOfManualErrors.Min),
                    Convert.ToInt32(m_sdtConfigurationPageModel.AmountOfManualErrors.Max),
                    m_patternPageModel.StringLoader.BitErrorAmount,
                    ValidateAmountOfManualErrors);
        }

        private void ResetBERThresholdKeyboard()
        {
            var virtualKeyboardFactory = new VirtualKeyboardFactory();

            // Each unit keeps its own keyboard. The first call for a unit creates it and attaches
            // it to that unit's box. Later calls only copy the model's current Min and Max into
            // it.
            if (m_expertModeBertPageModel.BitErrorThresholdUnitTyped.Value ==
                ThresholdUnit.ThresholdUnitRate)
            {
                if (m_bitErrorThresholdRateSettings != null)
                {
                    m_bitErrorThresholdRateSettings.Settings.MinValue =
                        m_expertModeBertPageModel.BitErrorThreshold.Min;
                    m_bitErrorThresholdRateSettings.Settings.MaxValue =
                        m_expertModeBertPageModel.BitErrorThreshold.Max;
                }
                else
                {
                    // Rate thresholds get a float keyboard with the injection rate mask and the
                    // preset list.
                    m_bitErrorThresholdRateSettings =
                        virtualKeyboardFactory.CreateFloatTextInputManager(
                            MaskStrings.InjectionRateMask,
                            m_expertModeBertPageModel.BitErrorThreshold.Min,
                            m_expertModeBertPageModel.BitErrorThreshold.Max,
                            m_expertModeBertPageModel.StringLoader.BitErrorThreshold,
                            m_thresholdPresets.ThresholdPresets, ValidateBitErrorThreshold);
                    m_expThreshold.TextInputManager = m_bitErrorThresholdRateSettings;
                }
            }
            else
            {
                if (m_bitErrorThresholdCountSettings != null)
                {
                    m_bitErrorThresholdCountSettings.Settings.MinValue =
                        m_expertModeBertPageModel.BitErrorThreshold.Min;
                    m_bitErrorThresholdCountSettings.Settings.MaxValue =
                        m_expertModeBertPageModel.BitErrorThreshold.Max;
                }
                else
                {
                    // Count thresholds get an integer keyboard with up to six digits. Min and Max
                    // are converted to Int32 here, but later updates assign them unconverted.
                    m_bitErrorThresholdCountSettings =
                        virtualKeyboardFactory.CreateIntegerTextInputManager(
                            MaskStrings.SixDigitsMask,
                            Convert.ToInt32(m_expertModeBertPageModel.BitErrorThreshold.Min),
                            Convert.ToInt32(m_expertModeBertPageModel.BitErrorThreshold.Max),
                            m_expertModeBertPageModel.StringLoader.BitErrorThreshold,
                            ValidateBitErrorThreshold);
                    m_txtThreshold.TextInputManager = m_bitErrorThresholdCountSettings;
                }
            }
        }

        private String SetSDTThresholdMinRange()
        {
            // The lower limit is the larger of the no-traffic time and the threshold minimum. With
            // a no-traffic time of 3000 and a minimum of 1000 it is 3000, shown as 3.00. On a tie
            // the threshold minimum is used.
            if (ReturnMilliSeconds(Convert.ToDouble(m_sdtConfigurationPageModel.SdtNoTrafficTime.Value)) <= ReturnMilliSeconds(Convert.ToDouble(
                    m_sdtConfigurationPageModel.SdtThreshold.Min)))
            {
                return ReturnSDTThreshold(Convert.ToDouble(
                    m_sdtConfigurationPageModel.SdtThreshold.Min));
            }
            else
            {
                return ReturnSDTThreshold(Convert.ToDouble(
                    m_sdtConfigurationPageModel.SdtNoTrafficTime.Value));
            }
        }

        private void ResetTransmitRateMinMaxRanges()
        {
            // Does nothing before SetVirtualKeyboard has created the transmit keyboard.
            if (m_transmitRateSettings != null)
            {
                m_transmitRateSettings.Settings.MinValue =
                    m_sdtConfigurationPageModel.TransmitRate.GetMin(portSpeed,
                                                                    Ralsanex.Protocol.Design.Presentation.
                                                                        SuiConversion.
                                                                        BandwidthRateUnit.
                                                                        Percent);
                m_transmitRateSettings.Settings.MaxValue =
                    m_sdtConfigurationPageModel.TransmitRate.GetMax(portSpeed,
                                                                    m_scenarioUIElementsProvider.
                                                                        CurrentRateUnit);
            }
        }

        private void GetPageModels()
        {
            // Each model is fetched under the same PageModelID instance number 1. The casts assume
            // the provider returns the type that was requested.
            m_patternPageModel =
               (PatternPageModel)
               PageModelProvider.GetPageModel(new PageModelID(typeof(PatternPageModel), 1));

            m_testStatisticsPageModel =
                (TestStatisticsPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof(TestStatisticsPageModel), 1));

            m_expertModeBertPageModel =
                (ExpertModeBertPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeBertPageModel), 1));

            m_expertModePageModel =
                (ExpertModePageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModePageModel), 1));

            m_sdtConfigurationPageModel =
                (SdtConfigurationPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof(SdtConfigurationPageModel), 1));

            m_sdtStatisticsPageModel =
                (SdtStatisticsPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof(SdtStatisticsPageModel), 1));
        }

        private void RequestPageModels()
        {
            // Each model requested here is released in Dispose, which checks whether
            // m_patternPageModel is null before releasing all six.
            m_patternPageModel.Request();
            m_testStatisticsPageModel.Request();
            m_expertModeBertPageModel.Request();
            m_expertModePageModel.Request();
            m_sdtConfigurationPageModel.Request();
            m_sdtStatisticsPageModel.Request();
        }

        private void UpdateTextControls()
        {
            // Speed-dependent controls are refreshed only when a provider exists. Every later step
            // still runs.
            if (m_scenarioUIElementsProvider != null)
            {
                // The port speed is refreshed before any TX value or keyboard range is computed in
                // the steps that follow.
                UpdatePortSpeed();
                UpdateDependentControls();               
            }
            UpdatePatterMismatchPageModel();
            UpdateSdtConfigurationControls();
            UpdateSdtStatisticsControls();
            UpdatePatternControls();
            UpdateTrafficStreamControls();
            UpdateExpertModeBertControls();
            UpdateMacControls();
            UpdateTestControls();
            UpdateExpertModeControls();                        
            UpdatePatternTrafficPageModel();
        }

        protected override void OnInitializeView()
        {
            // The models must be fetched and requested before anything below, since the keyboards
            // and control updates read them.
            GetPageModels();
            RequestPageModels();

            // The services, provider and validator are all assigned before the base initialisation
            // and before the keyboard and control setup that use them.
            m_globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();
            m_scenarioUIElementsProvider =
                PageModelProvider.GetModelProvider<IBertScenarioModelProvider>().
                    ScenarioUIElementsProvider;
            m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);

            base.OnInitializeView();

            // Keyboards are built before the full refresh. ResetTransmitRateMinMaxRanges, reached
            // through UpdateDependentControls, only updates an existing transmit keyboard.
            SetVirtualKeyboard();
            UpdateTextControls();
        }

        #endregion Methods
    }
}

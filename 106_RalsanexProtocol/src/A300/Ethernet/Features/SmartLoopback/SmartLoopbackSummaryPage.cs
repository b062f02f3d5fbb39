/*
 * Shows a smart loopback test summary: frame counts and rates, test start time and status, plus
 * pickers for the rate unit and the loopback mode. OnInitializeView fetches four page models, asks
 * each to request data, picks up the scenario and remote-settings providers, then fills every
 * control once through UpdateTextControls. After that, ModelChanged events from the MAC,
 * statistics and configuration models, and change events from the scenario provider, refresh only
 * the affected controls. The two combo boxes write user choices back to the provider or the
 * configuration model. The port speed cached in m_portSpeed feeds the rate math in SetMacControls,
 * and the designer partial's Dispose releases the page models taken here.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using System;
using System.Text;
using System.Windows.Forms;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet.Features.SmartLoopback
{
    public partial class SmartLoopbackSummaryPage : ProtocolPage
    {
        #region Fields
        private MacPageModel                m_macPageModel;
        private TestStatisticsPageModel     m_testStatisticsPageModel;
        private EthernetPortPageModel       m_portPageModel;
        /// <summary>
        /// Cached by UpdatePortSpeed from the scenario provider. SetMacControls reads it for
        /// non-percent rates, so it must be refreshed before those rates are computed, as the
        /// speed-change handler does.
        /// </summary>
        private PortSpeed                   m_portSpeed;
        private TestConfigurationPageModel  m_testConfigurationPageModel;
        /// <summary>
        /// Stays null until OnInitializeView assigns it; RegisterForEvents and UnregisterForEvents
        /// check for null before touching its events.
        /// </summary>
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        private IRemoteSystemControlSettingsModelProvider m_modelProvider;
        #endregion

        #region Construction
        public SmartLoopbackSummaryPage() : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Automation
        /// <summary>
        /// Registers the value boxes, both pickers and the start time label for automation; the
        /// rate, count and status captions are not registered here.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_labelStartTimeLabel);                           //Start time
            RegisterControl(m_startTime);                                     //Start time value
            RegisterControl(m_txtRxRate);                                     //Rx rate
            RegisterControl(m_txtTxRate);                                     //Tx rate
            RegisterControl(m_txtTotalTxFrameCount);                          //Total Tx frame count value
            RegisterControl(m_txtTotalRxFrameCount);                          //Total Rx frame count value
            RegisterControl(m_statusMessage);                                 //Test status value
            RegisterControl(m_cbRateUnit);                                    //Rate Unit
            RegisterControl(m_cbLoopBackMode);                                //Loopback mode
            base.RegisterControlsForAutomation();
        }
        #endregion

        #region Event handling
        /// <summary>
        /// Forces a synchronous repaint before subscribing. The three model subscriptions below
        /// have no null check, so GetPageModels must already have assigned those fields before this
        /// runs.
        /// </summary>
        protected override void RegisterForEvents()
        {
            Invalidate();
            Update();
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged                 += new EventHandler(m_scenarioUIElementsProvider_SpeedElementChanged);
                m_scenarioUIElementsProvider.RateUnitElementChanged              += new EventHandler(m_scenarioUIElementsProvider_RateUnitElementChanged);
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged    += new EventHandler(m_scenarioUIElementsProvider_RateUnitElementCollectionChanged);
            }
            m_macPageModel.ModelChanged                                     += new EventHandler(m_macPageModel_ModelChanged);
            m_testStatisticsPageModel.ModelChanged                          += new EventHandler(m_testStatisticsPageModel_ModelChanged);
            m_testConfigurationPageModel.ModelChanged                       += new EventHandler(m_testPageModel_ModelChanged);
        }

        /// <summary>
        /// Removes the same handlers added in RegisterForEvents; a new EventHandler over the same
        /// target and method compares equal, so each removal drops the earlier subscription.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged                 -= new EventHandler(m_scenarioUIElementsProvider_SpeedElementChanged);
                m_scenarioUIElementsProvider.RateUnitElementChanged              -= new EventHandler(m_scenarioUIElementsProvider_RateUnitElementChanged);
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged    -= new EventHandler(m_scenarioUIElementsProvider_RateUnitElementCollectionChanged);
            }
            m_macPageModel.ModelChanged                                         -= new EventHandler(m_macPageModel_ModelChanged);
            m_testStatisticsPageModel.ModelChanged                              -= new EventHandler(m_testStatisticsPageModel_ModelChanged);
            m_testConfigurationPageModel.ModelChanged                           -= new EventHandler(m_testPageModel_ModelChanged);
        }
        #endregion

        #region PageModel event handling
        private void m_macPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateMacControls();
        }

        private void m_testStatisticsPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateTestControls();
        }

        private void m_testPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateTestConfigurationControls();
        }
        #endregion

        #region UI element changes
        private void m_scenarioUIElementsProvider_RateUnitElementCollectionChanged(object sender, EventArgs e)
        {
            FillRateUnit();
        }

        /// <summary>
        /// A rate unit change needs both the rate column caption and the rate values recomputed in
        /// the new unit.
        /// </summary>
        private void m_scenarioUIElementsProvider_RateUnitElementChanged(object sender, EventArgs e)
        {
            UpdateDependentControls();
        }

        /// <summary>
        /// The speed is cached first because SetMacControls, reached through
        /// UpdateDependentControls, scales the rates by m_portSpeed.
        /// </summary>
        private void m_scenarioUIElementsProvider_SpeedElementChanged(object sender, EventArgs e)
        {
            UpdatePortSpeed();
            UpdateDependentControls();
        }

        private void UpdateDependentControls()
        {
            SetTxRxLabel();
            SetMacControls();
        }
        #endregion

        #region User control event handling
        private void m_cbRateUnit_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int newIndex = m_cbRateUnit.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected; that case is ignored, so the provider
            // never receives a negative index.
            if (newIndex < 0) { return; }
            m_scenarioUIElementsProvider.RateUnitIndex = newIndex;
            return;
        }

        private void m_cbLoopBackMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Writes the chosen mode into the configuration model; any exception from that
            // assignment goes to ClientExceptionHandler instead of escaping the event handler.
            try
            {
                m_testConfigurationPageModel.LoopbackMode.SelectedIndex = m_cbLoopBackMode.SelectedIndex;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }
        #endregion

        #region Update port speed
        private void UpdatePortSpeed()
        {
            // Converts the provider's current speed to PortSpeed with a plain cast.
            m_portSpeed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
        }
        #endregion

        #region Update controls
        private void UpdateMacControls()
        {
            SetMacControls();
        }

        private void UpdateTestControls()
        {
            SetTestControls();
        }

        private void UpdateTestConfigurationControls()
        {
            // Items are loaded before the index is set, so the model's selected index refers to an
            // entry that already exists in the combo box.
            LoadTestCongigurationControls();
            SetTestConfigurationControls();
        }
        #endregion

        #region Setting Control states
        private void SetTestConfigurationControls()
        {
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, which fires
            // only on user commits, so mirroring the model here does not write back into it.
            m_cbLoopBackMode.SelectedIndex = m_testConfigurationPageModel.LoopbackMode.SelectedIndex;
            m_cbLoopBackMode.DisplayState = m_testConfigurationPageModel.LoopbackMode.DisplayState;
        }

        private void SetMacControls()
        {
            // Frame counts are shown as the model's strings whatever the rate unit is; only the
            // two rate boxes depend on CurrentRateUnit.
            m_txtTotalRxFrameCount.DisplayState = m_macPageModel.TotalRxCount.DisplayState;
            m_txtTotalRxFrameCount.Text = m_macPageModel.TotalRxCount.Value;
            m_txtTotalTxFrameCount.DisplayState = m_macPageModel.TotalTxCount.DisplayState;
            m_txtTotalTxFrameCount.Text = m_macPageModel.TotalTxCount.Value;
            m_txtRxRate.DisplayState    = m_macPageModel.Utilization.DisplayState;
            m_txtTxRate.DisplayState    = m_macPageModel.UtilizationTx.DisplayState;
            // In Percent mode the model's utilization strings are shown as they are. Mbps and Gbps
            // are computed below, and any other unit leaves the rate text unchanged.
            if (m_scenarioUIElementsProvider.CurrentRateUnit == SuiConversion.BandwidthRateUnit.Percent)
            {
                m_txtRxRate.Text = m_macPageModel.Utilization.Value;
                m_txtTxRate.Text = m_macPageModel.UtilizationTx.Value;
            }
            else
            {
                double kbPerSecMultiplierOfMbps = (m_portSpeed == PortSpeed.Speed10GbpsWan) ?   //10GbpsWan has no Gbps option, so the value of the speed enum is 1Mbps unlike others that is 10Mpbs.
                                                   Math.Pow(10, (int)m_portSpeed) :              // so multiplying power of 10 with the enum itself.
                                                   Math.Pow(10, (int)m_portSpeed + 1);           // this will convert 10Mbps to 100, 100Mbps to 1000, 1Gbps to 10000 and 10Gbps too to 100000.
                if (m_scenarioUIElementsProvider.CurrentRateUnit == SuiConversion.BandwidthRateUnit.Mbps)
                {
                    // Worked example: with a multiplier of 1000 and a UtilizationTxTyped value of
                    // 50, this gives 50 * 1000 / 100 = 500. The other value is converted from
                    // UtilizationBpsTyped, and both boxes share one DoubleFormatter built with 3
                    // and true.
                    double rxRateInRateUnit = (m_macPageModel.UtilizationTxTyped.Value * kbPerSecMultiplierOfMbps) / 100.0;
                    double txRateInRateUnit = SuiConversion.ConvertBitpsToBandwidthRateUnit(m_macPageModel.UtilizationBpsTyped.Value, 7);
                    DoubleFormatter dFormatter = new DoubleFormatter(3, true);
                    m_txtRxRate.Text = dFormatter.GetString(txRateInRateUnit); //kbps to Mbps
                    m_txtTxRate.Text = dFormatter.GetString(rxRateInRateUnit); //kbps to Mbps
                }
                else if (m_scenarioUIElementsProvider.CurrentRateUnit == SuiConversion.BandwidthRateUnit.Gbps)
                {
                    // Same scaling as the Mbps branch with a further division by 1000, so the same
                    // inputs give 50 * 1000 / 100000 = 0.5. The conversion call gets 8 here
                    // instead of 7.
                    double rxRateInRateUnit = (m_macPageModel.UtilizationTxTyped.Value * kbPerSecMultiplierOfMbps) / 100000.0;
                    double txRateInRateUnit = SuiConversion.ConvertBitpsToBandwidthRateUnit(m_macPageModel.UtilizationBpsTyped.Value, 8);
                    DoubleFormatter dFormatter = new DoubleFormatter(3, true);
                    m_txtRxRate.Text = dFormatter.GetString(txRateInRateUnit); 
                    m_txtTxRate.Text = dFormatter.GetString(rxRateInRateUnit); 
                }
            }
        }

        private void SetTestControls()
        {
            // Because && binds tighter than ||, this reads as (not DTS and remote and connected)
            // or third-party connected. In either case, open popups are closed once the test
            // condition is anything other than In Progress.
            if (!m_modelProvider.RscViewConfigurationModel.DTSStatus && m_modelProvider.RscViewConfigurationModel.RemoteStatus && m_modelProvider.RscViewStatisticModel.ConnectionStatus || m_modelProvider.RscThirdPartyStatisticModel.ThirdPartyConnectionStatus)
            {
                if (!m_testStatisticsPageModel.TestCondition.Value.Equals("In Progress"))
                {
                    Popup.TryToClosePopups();
                }
            }
            m_startTime.DisplayState = m_testStatisticsPageModel.StartTimeTyped.DisplayState;
            // HH gives a 24-hour clock, so a start at 2:05 pm shows as 14:05; seconds and date are
            // dropped.
            m_startTime.Text = m_testStatisticsPageModel.StartTimeTyped.Value.ToString(@"HH:mm");
            m_statusMessage.DisplayState = m_testStatisticsPageModel.TestCondition.DisplayState;
            // An Idle condition is displayed as -- so that an unstarted test shows no status word;
            // every other condition appears verbatim.
            m_statusMessage.Text = m_testStatisticsPageModel.TestCondition.Value == "Idle" ? "--" : m_testStatisticsPageModel.TestCondition.Value;
        }
        #endregion

        #region Language
        protected override void LoadStrings()
        {
            // Most captions come from the page models' labels and string loader; only the traffic
            // group title is looked up through the globalization service.
            IGlobalizationServices globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();
            m_txtRxRate.LabelText                   = m_macPageModel.StringLoader.TotalRx;
            m_txtTxRate.LabelText                   = m_macPageModel.StringLoader.TotalTx;
            m_lblCount.Text                         = m_macPageModel.StringLoader.Count;
            m_labelStartTimeLabel.Text              = m_testStatisticsPageModel.StartTimeTyped.Label;
            m_statusMessage.LabelText               = m_testStatisticsPageModel.TestCondition.Label;
            m_cbRateUnit.LabelText                  = m_macPageModel.StringLoader.RateUnit;
            m_cbLoopBackMode.LabelText              = m_testConfigurationPageModel.LoopbackMode.Label;
            m_gpTraffic.Text                        = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageTrafficAnalyzer.ID,
                                                      "TrafficAnalyzer.SummaryTraffic");
        }
        /// <summary>
        /// Builds the rate column caption as the rate word followed by the current unit in
        /// parentheses, so it must rerun whenever the rate unit changes.
        /// </summary>
        private void SetTxRxLabel()
        {
            string bandwithUnit = m_macPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
            m_lblRate.Text = string.Format("{0} ({1})",m_macPageModel.StringLoader.Rate, bandwithUnit);
        }
        #endregion

        #region Setting Pageload control
        private void LoadTestCongigurationControls()
        {
            m_cbLoopBackMode.FillFromList(m_testConfigurationPageModel.LoopbackMode.Items);
        }

        private void FillRateUnit()
        {
            // The list is filled before the index is set, so the provider's stored RateUnitIndex
            // points into the fresh items.
            m_cbRateUnit.FillFromList(m_scenarioUIElementsProvider.GetAvailableRateUnit());
            m_cbRateUnit.SelectedIndex = m_scenarioUIElementsProvider.RateUnitIndex;
        }
        #endregion

        #region Overrides
        private void GetPageModels()
        {
            // Each model is fetched with instance number 1. The casts throw if the provider
            // returns a different type, and these references are held until Dispose releases them.
            m_macPageModel              = (MacPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(MacPageModel), 1));
            m_testStatisticsPageModel   = (TestStatisticsPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(TestStatisticsPageModel), 1));
            m_portPageModel             = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
            m_testConfigurationPageModel  = (TestConfigurationPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(TestConfigurationPageModel), 1));
        }

        private void RequestPageModels()
        {
            // Request is called on all four models right after they are fetched, before any
            // control reads their values.
            m_macPageModel.Request();
            m_testStatisticsPageModel.Request();
            m_portPageModel.Request();
            m_testConfigurationPageModel.Request();
        }

        /// <summary>
        /// Refreshes every control once. The speed is cached before UpdateDependentControls
        /// computes rates, and the loopback items are loaded before their selection is applied.
        /// </summary>
        private void UpdateTextControls()
        {
            FillRateUnit();
            if (m_scenarioUIElementsProvider != null)
            {
                UpdatePortSpeed();
                UpdateDependentControls();
                FillRateUnit();
            }
            UpdateMacControls();
            UpdateTestControls();
            UpdateTestConfigurationControls();
        }

        protected override void OnInitializeView()
        {
            GetPageModels();
            RequestPageModels();
            // The providers are looked up only after the page models are fetched and requested.
            // UpdateTextControls runs last, so every field it reads is assigned by then.
            m_scenarioUIElementsProvider    = PageModelProvider.GetModelProvider<ISmartLoopbackScenarioModelProvider>().ScenarioUIElementsProvider;
            m_modelProvider                 = PageModelProvider.GetModelProvider<IRemoteSystemControlSettingsModelProvider>();
            base.OnInitializeView();
            // Any popups still open are closed before the first fill of the controls.
            Popup.TryToClosePopups();
            UpdateTextControls();
        }
        #endregion
    }
}

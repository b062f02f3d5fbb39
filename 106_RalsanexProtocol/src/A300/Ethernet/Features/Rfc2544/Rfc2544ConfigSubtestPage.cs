using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544 {
    /// <summary>
    /// Class that holds all the UI's present for configuring different subtests of the RFC 2544 main test.
    /// </summary>
    [ToolboxItem(false)]
    public partial class Rfc2544ConfigSubtestPage : ProtocolPage {

        /// <summary>
        /// RFC2544 throughput subtest.
        /// </summary>
        private Rfc2544ThroughputPageModel m_rfc2544ThroughputPageModel = null;

        /// <summary>
        /// RFC 2544 Overview Page Model.
        /// </summary>
        private Rfc2544OverviewPageModel m_rfc2544OverviewPageModel = null;

        /// <summary>
        /// Expert Mode Measurement Rfc2544 Throughput page model instance.
        /// </summary>
        private ExpertModeRfc2544ThroughputPageModel m_expertModeRfc2544ThroughputPageModel = null;

        /// <summary>
        ///  Ethernet Port Page Model.
        /// </summary>
        private EthernetPortPageModel m_portPageModel = null;

        /// <summary>
        /// Used when switching between scenarios.  This property does not store the current
        /// scenario.
        /// </summary>
        private PortSpeed speed;

        /// <summary>
        /// Scenario Measurement page model.
        /// </summary>
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;

        /// <summary>
        /// Proper Measurement Rfc2544 BackToBack page model instance.
        /// </summary>
        private Rfc2544BackToBackPageModel m_rfc2544BackToBackPageModel = null;

        /// <summary>
        /// Expert Mode Measurement Rfc2544 BackToBack page model instance.
        /// </summary>
        private ExpertModeRfc2544BackToBackPageModel m_expertModeRfc2544BackToBackPageModel = null;

        /// <summary>
        /// The type of value we are setting the threshold in (bits, Kbits, etc...).
        /// </summary>
        private BandwidthRateUnit m_thresholdUnit;
        
        /// <summary>
        /// Rfc2544 FrameLoss page model instance.
        /// </summary>
        private Rfc2544FrameLossPageModel m_rfc2544FrameLossPageModel = null;

        /// <summary>
        /// Expert Mode Measurement Rfc2544 FrameLoss page model instance.
        /// </summary>
        private ExpertModeRfc2544FrameLossPageModel m_expertModeRfc2544FrameLossPageModel = null;

        /// <summary>
        /// Rfc2544 Latency page model instance.
        /// </summary>
        private Rfc2544LatencyPageModel m_rfc2544LatencyPageModel = null;

        /// <summary>
        /// Expert Mode Measurement Rfc2544 Latency page model instance.
        /// </summary>
        private ExpertModeRfc2544LatencyPageModel m_expertModeRfc2544LatencyPageModel = null;

        /// <summary>
        /// The type of latency we are dealing with (ms, us, etc...).
        /// </summary>
        private RfcLatencyResultsUnits m_latencyThresholdUnit = RfcLatencyResultsUnits.ms;

        /// <summary>
        /// Throughput Threshold Local Setting
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_throughputThresholdLocalSetting = null;

        /// <summary>
        /// Throughput Threshold Remote Setting
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_throughputThresholdRemoteSetting = null;

        /// <summary>
        ///  virtual kb validator control for the page
        /// </summary>
        private VirtualKBValidator m_virtualKbValidator = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Controls

        private A200CompUILabel m_lblThroughputTestTime;
        private A200CompUITextBox m_txtNoOfValidations;
        private A200CompUITextBox m_txtAccuracy;
        private A200CompUITextBox m_timeEditorTestTime;
        private A200CompUILabel m_lblThroughputNoOfValn;
        private A200CompUILabel m_lblThroughputAccuracy;
        private A200CompUIGroupBox m_gbThroughput;
        private A200CompUILabel m_lblThroughputMaxRateRemoteToLocal;
        private A200CompUILabel m_lblThroughputMaxRateLocalToRemote;
        private A200CompUILabel m_lblThroughputMaxRate;
        private A200CompUITextBox m_txtThroughputMaxRateRemote;
        private A200CompUITextBox m_txtThroughputMaxRateLocal;
        private XPanel m_pnlThroughputMaxRateRemote;
        private XPanel m_pnThroughputlMaxRate;
        private A200CompUILabel m_lblThroughputMaxRateTemp;
        private A200CompUITextBox m_txtThroughputMaxRate;
        private XPanel m_pnlThroughputThreshold;
        private XPanel m_pnlThroughputThresholdRemote;
        private A200CompUILabel m_lblThroughputthresholdUnit;
        private A200CompUITextBox m_txtThroughputVerdictThresholdRemote;
        private A200CompUITextBox m_txtThroughputVerdictThresholdLocal;
        private A200CompUILabel m_lblThroughputVerdictThreshold;
        private A200CompUITextBox m_txtThroughputVerdictThreshold;
        private XPanel m_pnlBackToBackThresholdRemote;
        private A200CompUILabel m_lblBackToBackThresholdRemoteToLocal;
        private A200CompUILabel m_lblBackToBackThresholdLocalToRemote;
        private A200CompUILabel m_lblBackToBackThresholdUnit;
        private A200CompUITextBox m_txtBackToBackVerdictThresholdRemote;
        private A200CompUITextBox m_txtBackToBackVerdictThresholdLocal;
        private A200CompUIGroupBox m_gbBackToBack;
        private XPanel m_pnlBackToBackThreshold;
        private A200CompUILabel m_lblBackToBackThresholdUnitTemp;
        private A200CompUITextBox m_txtBackToBackVerdictThreshold;
        private A200CompUILabel m_lbMaxBurstDuration;
        private A200CompUILabel m_lblBackToBackAccuracy;
        private A200CompUILabel m_lblBackToBackNoOfTrials;
        private A200CompUITextBox m_trackbarMaxBurstDuration;
        private A200CompUITextBox m_txtBackToBackAccuracy;
        private A200CompUITextBox m_txtNumberOfTrials;
        private XPanel m_pnlFrameLossThresholdRemote;
        private A200CompUILabel m_lblFrameLossVerdictThreshold;
        private A200CompUITextBox m_txtFrameLossVerdictThresholdRemote;
        private A200CompUITextBox m_txtFrameLossVerdictThresholdLocal;
        private XPanel m_pnlFrameLossMaxRateRemote;
        private A200CompUILabel m_lblFrameLossMaxRateRemoteToLocal;
        private A200CompUILabel m_lbFrameLosslMaxRateLocal;
        private A200CompUILabel m_lblFrameLossMaxRateLocalToRemote;
        private A200CompUITextBox m_txtFrameLossMaxRateLocal;
        private A200CompUITextBox m_txtFrameLossMaxRateRemote;
        private A200CompUIGroupBox m_gbFrameLoss;
        private XPanel m_pnlFrameLossThreshold;
        private A200CompUILabel m_lblFrameLossVerdictThresholdTemp;
        private A200CompUITextBox m_txtFrameLossVerdictThreshold;
        private A200CompUILabel m_lblFrameLossTestTime;
        private A200CompUITextBox m_timeEditorFrameLossTestTime;
        private XPanel m_pnlFrameLossMaxRate;
        private A200CompUILabel m_lblFrameLossMaxRateTemp;
        private A200CompUITextBox m_txtFrameLossMaxRate;
        private XPanel m_pnlLatencyMaxRateRemote;
        private A200CompUILabel m_lbLatencylMaxRateRemoteToLocal;
        private A200CompUILabel m_lbLatencylMaxRateLocal;
        private A200CompUILabel m_lblLatencyMaxRateLocalToRemote;
        private A200CompUITextBox m_txtLatencyMaxRateLocal;
        private A200CompUITextBox m_txtLatencyMaxRateRemote;
        private A200CompUIGroupBox m_gbLatency;
        private A200CompUILabel m_lblLatencyThresholdUnitTemp;
        private A200CompUITextBox m_txtLatencyVerdictThreshold;
        private XPanel m_pnlLatencyMaxRate;
        private A200CompUILabel m_lblLatencyMaxRate;
        private A200CompUITextBox m_txtLatencyMaxRate;

        /// <summary>
        /// Throughput comboBox used to copyFrom latency test.
        /// </summary>
        private A200CompUIComboBox m_cbCopyFromThroughputTest;

        /// <summary>
        /// Latency trial length.
        /// Always in seconds.
        /// </summary>
        private A200CompUILabel m_lblLatencyTestTime;

        /// <summary>
        /// Latency NumberOfTrials textBox (Average)
        /// </summary>
        private A200CompUITextBox m_txtLatencyNumberOfTrials;

        /// <summary>
        /// Latency NumberOfTrials label (Average)
        /// </summary>
        private A200CompUILabel m_lblLatencyNumberOfTrials;

        /// <summary>
        /// Time Editor control for Latency test time
        /// </summary>
        private A200CompUITextBox m_timeEditorLatencyTestTime;

        /// <summary>
        /// Copy From Throughput test label
        /// </summary>
        private A200CompUILabel m_lblCopyFromThroughputTest;

        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public Rfc2544ConfigSubtestPage() {
            // All of the controls are created by InitializeComponent. The models and the scenario
            // provider are not set in this constructor.
            InitializeComponent();
        }

        #region Inherited methods overrides

        /// <summary>
        /// Called by client framework to register controls for automation.
        /// </summary>
        protected override void RegisterControlsForAutomation() {
            // Every editable field is registered for automation, including the remote-direction
            // fields, whether or not the two-way layout is currently shown. The local two-way
            // fields are not in this list.
            this.RegisterControl(m_timeEditorTestTime);
            this.RegisterControl(m_txtAccuracy);
            this.RegisterControl(m_txtThroughputMaxRate);
            this.RegisterControl(m_txtNoOfValidations);
            this.RegisterControl(m_txtThroughputVerdictThreshold);
            this.RegisterControl(m_txtThroughputMaxRateRemote);
            this.RegisterControl(m_txtThroughputVerdictThresholdRemote);
            this.RegisterControl(m_trackbarMaxBurstDuration);
            this.RegisterControl(m_txtBackToBackAccuracy);
            this.RegisterControl(m_txtNumberOfTrials);
            this.RegisterControl(m_txtBackToBackVerdictThreshold);
            this.RegisterControl(m_txtBackToBackVerdictThresholdRemote);
            this.RegisterControl(m_timeEditorFrameLossTestTime);
            this.RegisterControl(m_txtFrameLossMaxRate);
            this.RegisterControl(m_txtFrameLossVerdictThreshold);
            this.RegisterControl(m_txtFrameLossMaxRateRemote);
            this.RegisterControl(m_txtFrameLossVerdictThresholdRemote);
            this.RegisterControl(m_timeEditorLatencyTestTime);
            this.RegisterControl(m_cbCopyFromThroughputTest);
            this.RegisterControl(m_txtLatencyMaxRate);
            this.RegisterControl(m_txtLatencyMaxRateRemote);
            this.RegisterControl(m_txtLatencyNumberOfTrials);
            this.RegisterControl(m_txtLatencyVerdictThreshold);
            // The base registration runs last, after this page's own controls have been
            // registered.
            base.RegisterControlsForAutomation();
        }

        /// <summary>
        /// Register for events and trigger the model changed events.
        /// </summary>
        protected override void RegisterForEvents() {
            // trigger the view update.
            Invalidate();
            Update();

            // The scenario provider may be null, so it is checked here. The overview and port
            // models are dereferenced without a check, which means they must already be assigned
            // before this method runs.
            if (m_scenarioUIElementsProvider != null) {
                m_scenarioUIElementsProvider.SpeedElementChanged += this.m_scenarioUIElementsProvider_SpeedElementChanged;
            }
            
            // The throughput models are subscribed only when throughput is selected.
            // UnregisterForEvents tests the same flag, so the subscribe and unsubscribe calls only
            // balance if the selection flags do not change while the page is registered.
            if (m_rfc2544OverviewPageModel.ThroughputStatusTyped.Value) {
                m_rfc2544ThroughputPageModel.ModelChanged += new System.EventHandler(this.m_rfc2544ThroughputPageModel_ModelChanged);
                m_expertModeRfc2544ThroughputPageModel.ModelChanged += new System.EventHandler(this.m_expertModeRfc2544ThroughputPageModel_ModelChanged);
            }

            // The port and overview models are always subscribed, whatever subtests are selected,
            // because link speed and the two-way layout affect every group box.
            m_portPageModel.ModelChanged += new System.EventHandler(this.m_portPageModel_ModelChanged);
            m_rfc2544OverviewPageModel.ModelChanged += new System.EventHandler(this.m_rfc2544OverviewPageModel_ModelChanged);

            // The back-to-back, frame loss and latency models follow the same rule as throughput:
            // they are subscribed only when that subtest is selected on the overview.
            if (m_rfc2544OverviewPageModel.BackToBackStatusTyped.Value) {
                m_rfc2544BackToBackPageModel.ModelChanged += new System.EventHandler(this.m_rfc2544BackToBackPageModel_ModelChanged);
                m_expertModeRfc2544BackToBackPageModel.ModelChanged += new System.EventHandler(this.m_expertModeRfc2544BackToBackPageModel_ModelChanged);
            }
            if (m_rfc2544OverviewPageModel.FrameLossStatusTyped.Value) {
                m_rfc2544FrameLossPageModel.ModelChanged += new System.EventHandler(this.m_rfc2544FrameLossPageModel_ModelChanged);
                m_expertModeRfc2544FrameLossPageModel.ModelChanged += new System.EventHandler(this.m_expertModeRfc2544FrameLossPageModel_ModelChanged);
            }
            if (m_rfc2544OverviewPageModel.LatencyStatusTyped.Value) {
                m_rfc2544LatencyPageModel.ModelChanged += new System.EventHandler(this.m_rfc2544LatencyPageModel_ModelChanged);
                m_expertModeRfc2544LatencyPageModel.ModelChanged += new System.EventHandler(this.m_expertModeRfc2544LatencyPageModel_ModelChanged);
            }

            // The threshold ranges are reset once at registration, so the entry limits are correct
            // even before any model raises a change.
            ResetThroughputThresholdMinMaxRanges();
        }

        /// <summary>
        /// Unregister for events.
        /// </summary>
        protected override void UnregisterForEvents() {
            // Unregister the model changed events; the models are released in Dispose.
            if (m_scenarioUIElementsProvider != null) {
                m_scenarioUIElementsProvider.SpeedElementChanged -= this.m_scenarioUIElementsProvider_SpeedElementChanged;
            }
            // Each subtest model is unsubscribed under the same selection flag that guarded its
            // subscription.
            if (m_rfc2544OverviewPageModel.ThroughputStatusTyped.Value) {
                m_rfc2544ThroughputPageModel.ModelChanged -= new System.EventHandler(this.m_rfc2544ThroughputPageModel_ModelChanged);
                m_expertModeRfc2544ThroughputPageModel.ModelChanged -= new System.EventHandler(this.m_expertModeRfc2544ThroughputPageModel_ModelChanged);
            }

            // The port and overview models are unsubscribed unconditionally, matching their
            // unconditional subscription.
            m_portPageModel.ModelChanged -= new System.EventHandler(this.m_portPageModel_ModelChanged);
            m_rfc2544OverviewPageModel.ModelChanged -= new System.EventHandler(this.m_rfc2544OverviewPageModel_ModelChanged);

            // The remaining selection checks read status values from the overview model.
            if (m_rfc2544OverviewPageModel.BackToBackStatusTyped.Value) {
                m_rfc2544BackToBackPageModel.ModelChanged -= new System.EventHandler(this.m_rfc2544BackToBackPageModel_ModelChanged);
                m_expertModeRfc2544BackToBackPageModel.ModelChanged -= new System.EventHandler(this.m_expertModeRfc2544BackToBackPageModel_ModelChanged);
            }

            if (m_rfc2544OverviewPageModel.FrameLossStatusTyped.Value) {
                m_rfc2544FrameLossPageModel.ModelChanged -= new System.EventHandler(this.m_rfc2544FrameLossPageModel_ModelChanged);
                m_expertModeRfc2544FrameLossPageModel.ModelChanged -= new System.EventHandler(this.m_expertModeRfc2544FrameLossPageModel_ModelChanged);
            }
            if (m_rfc2544OverviewPageModel.LatencyStatusTyped.Value) {
                m_rfc2544LatencyPageModel.ModelChanged -= new System.EventHandler(this.m_rfc2544LatencyPageModel_ModelChanged);
                m_expertModeRfc2544LatencyPageModel.ModelChanged -= new System.EventHandler(this.m_expertModeRfc2544LatencyPageModel_ModelChanged);
            }
        }

        #endregion

        #region UiEvents

        /// <summary>
        /// Event handler of combobox SelectionChangeCommitted.
        /// </summary>
        /// <param name="sender">
        /// object parameter
        /// </param>
        /// <param name="e">
        /// Event parameter
        /// </param>
        private void m_cbCopyFromThroughputTest_SelectionChangeCommitted(object sender, System.EventArgs e) {
            try {
                // The combo box holds only the Max and Min values of CopyFromThroughputTest, as
                // loaded by LoadRfcConfigLatencyControls. The selected item is therefore written
                // back as one of those strings.
                m_rfc2544LatencyPageModel.CopyFromThroughputTest.Value = (string)m_cbCopyFromThroughputTest.SelectedItem;
            } catch (System.Exception exception) {
                // A failure while assigning the value is handed to the client exception handler
                // rather than being thrown out of the UI event.
                this.ClientExceptionHandler.Handle(exception);
            }
        }

        #endregion

        #region Utility/Interrupt Implementation

        /// <summary>
        /// Event handler for the scenario speed element changed event.
        /// </summary>
        void m_scenarioUIElementsProvider_SpeedElementChanged(object sender, System.EventArgs e) {
            // A scenario speed change only refreshes the cached speed. The subtest fields are not
            // redrawn until a model next changes.
            UpdatePortSpeed();
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Model changed event handler method for the Rfc2544 throughput page model.
        /// </summary>
        /// <param name="sender">
        /// Object Sender
        /// </param>
        /// <param name="e">
        /// Event Parameter
        /// </param>
        private void m_rfc2544ThroughputPageModel_ModelChanged(object sender, System.EventArgs e) {
            UpdateRfcConfigThroughputControl();
        }

        /// <summary>
        /// Model Changed event handler of the Expert Mode Rfc2544 Throughput page model.
        /// </summary>
        /// <param name="sender">
        /// Object Sender
        /// </param>
        /// <param name="e">
        /// Event Parameter
        /// </param>
        private void m_expertModeRfc2544ThroughputPageModel_ModelChanged(object sender, System.EventArgs e) {
            UpdateExpertModeRfc2544ThroughputControls();
        }

        /// <summary>
        /// Model changed event handler method for the Rfc2544 BackToBack page model.
        /// </summary>
        /// <param name="sender">
        /// Object Sender
        /// </param>
        /// <param name="e">
        /// Event Parameter
        /// </param>
        private void m_rfc2544BackToBackPageModel_ModelChanged(object sender, System.EventArgs e) {
            UpdateRfcConfigBackToBackControls();
        }

        /// <summary>
        /// Model Changed event handler of the Expert Mode Rfc2544 BackToBack page model.
        /// </summary>
        /// <param name="sender">
        /// Object Sender
        /// </param>
        /// <param name="e">
        /// Event Parameter
        /// </param>
        private void m_expertModeRfc2544BackToBackPageModel_ModelChanged(object sender, System.EventArgs e) {
            UpdateExpertModeRfc2544BackToBackControls();
        }

        /// <summary>
        /// Model changed event handler method for the Rfc2544 FrameLoss page model.
        /// </summary>
        /// <param name="sender">
        /// Object Sender
        /// </param>
        /// <param name="e">
        /// Event Parameter
        /// </param>
        private void m_rfc2544FrameLossPageModel_ModelChanged(object sender, System.EventArgs e) {
            UpdateRfcConfigFraameLossControls();
        }

        /// <summary>
        /// Model Changed event handler of the Expert Mode Rfc2544 FrameLoss page model.
        /// </summary>
        /// <param name="sender">
        /// Object Sender
        /// </param>
        /// <param name="e">
        /// Event Parameter
        /// </param>
        private void m_expertModeRfc2544FrameLossPageModel_ModelChanged(object sender, System.EventArgs e) {
            UpdateExpertModeRfc2544FrameLossControls();
        }

        /// <summary>
        /// Model changed event handler method for the Rfc2544 Latency page model.
        /// </summary>
        /// <param name="sender">
        /// Object Sender
        /// </param>
        /// <param name="e">
        /// Event Parameter
        /// </param>
        private void m_rfc2544LatencyPageModel_ModelChanged(object sender, System.EventArgs e) {
            UpdateRfcConfigLatencyControls();
        }

        /// <summary>
        /// Model Changed event handler of the Expert Mode Rfc2544 Latency page model.
        /// </summary>
        /// <param name="sender">
        /// Object Sender
        /// </param>
        /// <param name="e">
        /// Event Parameter
        /// </param>
        private void m_expertModeRfc2544LatencyPageModel_ModelChanged(object sender, System.EventArgs e) {
            UpdateExpertModeRfc2544LatencyControls();
        }

        /// <summary>
        /// Event handler method for ModelChanged event for the Rfc2544Overview page model.
        /// </summary>
        /// <param name="sender">
        /// Object Sender
        /// </param>
        /// <param name="e">
        /// Event Parameter
        /// </param>
        private void m_rfc2544OverviewPageModel_ModelChanged(System.Object sender, System.EventArgs e) {
            // An overview change reapplies the two-way layout check. Disabling of subtests is
            // handled separately by SetRfcThroughputControlsOnlyOnce.
            UpdateRfc2544ThroughputControls();
        }

        /// <summary>
        /// Model Changed event handler for the port page model.  
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void m_portPageModel_ModelChanged(object sender, System.EventArgs e) {
            // Port speed is read first because the threshold texts below are converted using the
            // cached speed. Refreshing the subtests before the speed would show values for the
            // previous link speed.
            UpdatePortSpeed();
            // The refreshes after the speed update go throughput first, then back-to-back, frame
            // loss and latency, both proper and expert where listed. The expert frame loss and
            // expert latency controls are not refreshed from this handler.
            UpdateRfcConfigThroughputControl();
            UpdateExpertModeRfc2544ThroughputControls();
            UpdateRfcConfigBackToBackControls();
            UpdateExpertModeRfc2544BackToBackControls();
            UpdateRfcConfigFraameLossControls();
            UpdateRfcConfigLatencyControls();
        }

        /// <summary>
        /// Updates the port speed.
        /// </summary>
        private void UpdatePortSpeed() {
            // This is the only place the speed field is assigned. Every GetValue(speed, ...) call
            // on this page uses this cached value, not a fresh read.
            speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
            // The virtual keyboard is reconfigured on every speed change, because limits that
            // depend on speed may shift with it.
            this.SetVirtualKeyboard();
        }

        /// <summary>
        /// Updates the RFC config throughput settings
        /// </summary>
        private void UpdateRfcConfigThroughputControl() {
            // The values are set before the ranges are reset, so that the new range is computed
            // for the current model state.
            SetRfcConfigThroughputControls();
            ResetThroughputThresholdMinMaxRanges();
        }

        /// <summary>
        /// Updates the RfcConfig BackToBack controls (Proper mode Only).
        /// </summary>
        private void UpdateRfcConfigBackToBackControls() {
            // This wrapper, and the other Update methods, add no logic. They exist so that the
            // event handlers call a single refresh entry point for each subtest.
            SetRfcConfigBackToBackControls();
        }

        /// <summary>
        /// Updates the RfcConfig FrameLoss controls (Proper mode Only).
        /// </summary>
        private void UpdateRfcConfigFraameLossControls() {
            SetRfcConfigFraameLossControls();
        }

        /// <summary>
        /// Updates the RfcConfig Latency controls (Proper mode Only).
        /// </summary>
        private void UpdateRfcConfigLatencyControls() {
            // The combo items are reloaded before the latency values are set, so the current
            // selection can match an item that exists.
            LoadRfcConfigLatencyControls();
            SetRfcConfigLatencyControls();
        }

        /// <summary>
        /// Updates the RFC 2544 throughput controls.
        /// </summary>
        private void UpdateRfc2544ThroughputControls() {
            SetRfcThroughputControls();
        }

        /// <summary>
        /// Loads the throughput test speeds into the combobox in the latency test (Proper mode Only).
        /// </summary>
        private void LoadRfcConfigLatencyControls() {
            // Items are cleared first, so repeated model changes do not add duplicate entries. Max
            // is always added before Min, which fixes their order in the list.
            m_cbCopyFromThroughputTest.Items.Clear();
            m_cbCopyFromThroughputTest.Items.Add(m_rfc2544LatencyPageModel.CopyFromThroughputTest.Max);
            m_cbCopyFromThroughputTest.Items.Add(m_rfc2544LatencyPageModel.CopyFromThroughputTest.Min);
        }

        #endregion

        #region UI presentation logic methods

        /// <summary>
        /// Method that sets the BackToBack controls (Max Burst Duration, accuracy and number of trials).
        /// </summary>
        protected void SetRfcConfigBackToBackControls() {
            // DisplayState is set before Text for each control, so a control that the model
            // disables shows its value in the disabled state.
            this.m_trackbarMaxBurstDuration.DisplayState = m_rfc2544BackToBackPageModel.MaxBurstDuration.DisplayState;
            this.m_trackbarMaxBurstDuration.Text = m_rfc2544BackToBackPageModel.MaxBurstDuration.Value;

            this.m_txtBackToBackAccuracy.DisplayState = m_rfc2544BackToBackPageModel.AccuracyFrames.DisplayState;
            this.m_txtBackToBackAccuracy.Text = m_rfc2544BackToBackPageModel.AccuracyFrames.Value;

            this.m_txtNumberOfTrials.DisplayState = m_rfc2544BackToBackPageModel.NumberOfTrials.DisplayState;
            this.m_txtNumberOfTrials.Text = m_rfc2544BackToBackPageModel.NumberOfTrials.Value;
        }

        /// <summary>
        /// Updates the the Expert Mode Rfc2544 BackToBack.
        /// </summary>
        private void UpdateExpertModeRfc2544BackToBackControls() {
            SetExpertModeRfc2544BackToBackControls();
        }

        /// <summary>
        /// Method to set the Expert Mode Rfc2544 BackToBack controls.
        /// </summary>
        protected void SetExpertModeRfc2544BackToBackControls() {
            m_txtBackToBackVerdictThreshold.DisplayState = m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage.DisplayState;
            // The local field and the single-direction field both show GlobalThresholdAverage.
            // Only one of them is on screen at a time, depending on the layout chosen in
            // SetRfcThroughputControls.
            m_txtBackToBackVerdictThreshold.Text = m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage.GetValue(speed, m_thresholdUnit);

            m_txtBackToBackVerdictThresholdLocal.DisplayState = m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage.DisplayState;
            m_txtBackToBackVerdictThresholdLocal.Text = m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage.GetValue(speed, m_thresholdUnit);

            m_txtBackToBackVerdictThresholdRemote.DisplayState = m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverageRemote.DisplayState;
            // The remote threshold comes from its own model value. It is converted with the same
            // cached speed and unit as the local one.
            m_txtBackToBackVerdictThresholdRemote.Text = m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverageRemote.GetValue(speed, m_thresholdUnit);
        }

        /// <summary>
        /// Sets the RFC 2544 throughput settings based on its status.
        /// </summary>
        private void SetRfcThroughputControls() {
            // The panels are rearranged only for a two-way test that runs from the local side.
            // Here each single-value panel is swapped for a panel holding separate local-to-remote
            // and remote-to-local fields. No branch here undoes the swap, so the page keeps the
            // two-way layout for the rest of its life once it has been applied.
            if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value) {
                // The group boxes are resized to fit the taller two-way panels. The frame loss and
                // latency boxes are then moved down to sit below the enlarged upper row.
                m_gbThroughput.Size = new Size(323, 185);
                // Each single-direction panel is taken out before its two-way counterpart is
                // added, so that both versions never show at the same position.
                m_gbThroughput.Controls.Remove(m_pnThroughputlMaxRate);
                m_gbThroughput.Controls.Remove(m_pnlThroughputThreshold);
                m_gbThroughput.Controls.Add(m_pnlThroughputMaxRateRemote);
                // The panel locations are fixed pixel offsets inside the group box. They must stay
                // in step with the sizes set above, or the panels will overlap or be clipped.
                m_pnlThroughputMaxRateRemote.Location = new Point(2, 102);
                m_gbThroughput.Controls.Add(m_pnlThroughputThresholdRemote);
                m_pnlThroughputThresholdRemote.Location = new Point(2, 148);

                m_gbBackToBack.Size = new Size(323, 185);
                m_gbBackToBack.Controls.Remove(m_pnlBackToBackThreshold);
                m_gbBackToBack.Controls.Add(m_pnlBackToBackThresholdRemote);
                m_pnlBackToBackThresholdRemote.Location = new Point(2, 102);

                // The frame loss box starts at y = 193, which leaves room for the 185-pixel-high
                // boxes above it plus a small gap.
                m_gbFrameLoss.Location = new Point(4, 193);
                m_gbFrameLoss.Size = new Size(323, 184);
                m_gbFrameLoss.Controls.Remove(m_pnlFrameLossMaxRate);
                m_gbFrameLoss.Controls.Remove(m_pnlFrameLossThreshold);
                m_gbFrameLoss.Controls.Add(m_pnlFrameLossMaxRateRemote);
                m_pnlFrameLossMaxRateRemote.Location = new Point(2, 45);
                m_gbFrameLoss.Controls.Add(m_pnlFrameLossThresholdRemote);
                m_pnlFrameLossThresholdRemote.Location = new Point(2, 91);

                // The latency box sits at x = 334, to the right of the 323-pixel-wide frame loss
                // box that starts at x = 4.
                m_gbLatency.Location = new Point(334, 193);
                m_gbLatency.Size = new Size(323, 184);
                m_gbLatency.Controls.Remove(m_pnlLatencyMaxRate);
                m_gbLatency.Controls.Add(m_pnlLatencyMaxRateRemote);
                m_pnlLatencyMaxRateRemote.Location = new Point(1, 135);
            }
        }

        /// <summary>
        /// Disables the RFC 2544 throughput settings based on its status during entry into
        /// configure RFC 2544 subtests.
        /// </summary>
        private void SetRfcThroughputControlsOnlyOnce() {
            // Group boxes for subtests that are not selected are disabled here. Nothing in this
            // method re-enables a box whose subtest is selected later.
            if (!m_rfc2544OverviewPageModel.ThroughputStatusTyped.Value) {
                this.m_gbThroughput.DisplayState = Services.UI.Controls.DisplayState.ReadOnly;
            }
            if (!m_rfc2544OverviewPageModel.BackToBackStatusTyped.Value) {
                this.m_gbBackToBack.DisplayState = Services.UI.Controls.DisplayState.ReadOnly;
            }
            if (!m_rfc2544OverviewPageModel.FrameLossStatusTyped.Value) {
                this.m_gbFrameLoss.DisplayState = Services.UI.Controls.DisplayState.ReadOnly;
            }
            if (!m_rfc2544OverviewPageModel.LatencyStatusTyped.Value) {
                this.m_gbLatency.DisplayState = Services.UI.Controls.DisplayState.ReadOnly;
            }
        }
        #endregion
    }
}

/*
 * Shows RFC 2544 result graphs, either four small graphs at once ("All") or one large graph for
 * throughput, back-to-back, frame loss or latency, chosen by five push-down buttons in a selector
 * strip. OnInitializeView fetches the page models and persisted int settings, builds header and
 * axis texts, enables the buttons of available tests and restores the last selection through
 * SetSelectedGraph. Every Initialize*Graph method disposes the current Rfc2544GraphBuilder and
 * binds a new one to the given Graph control, so only one builder is live at any time. While "All"
 * is shown, the overview model's ModelChanged event rebuilds the small graph of the test that is
 * running. The displayed graph and the frame-loss step are written back to settings as the user
 * changes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
namespace Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.UI
{
    /// <summary>
    /// Page that lays out and switches RFC 2544 graphs; the graph content itself comes from the
    /// Rfc2544GraphBuilder subclasses it creates.
    /// </summary>
    public class RfcGraphPage : ProtocolPage
    {
        /// <summary>
        /// Values 0 to 4 are stored in the "Rfc2544Graph_TestDisplayed" setting and also index
        /// m_resultUnitSelectionSettings, so their order must stay fixed.
        /// </summary>
        public enum EGraphSelector
        {
            All = 0,
            Throughput,
            BackToBack,
            FrameLoss,
            Latency
        }

        private Rfc2544ThroughputPageModel m_rfc2544ThroughputPageModel;
        private Rfc2544BackToBackPageModel m_rfc2544BackToBackPageModel;
        private Rfc2544LatencyPageModel m_rfc2544LatencyPageModel;
        private Rfc2544FrameLossPageModel m_rfc2544FrameLossPageModel;
        private Rfc2544OverviewPageModel m_rfc2544OverviewPageModel;
        /// <summary>
        /// The only live builder; each Initialize*Graph call and OnApplicationDestroyView dispose
        /// it before it is replaced or dropped.
        /// </summary>
        private Rfc2544GraphBuilder m_currentlySelectedGraphBuilder;
        /// <summary>
        /// Indexed by EGraphSelector; OnInitializeView fills slots Throughput to Latency, and slot
        /// 0 (All) is left null.
        /// </summary>
        private readonly SuiSetting<int>[] m_resultUnitSelectionSettings = new SuiSetting<int>[5];
        /// <summary>
        /// Persisted EGraphSelector value of the graph on screen; SetRfcGraphControls reads it to
        /// decide whether live updates apply.
        /// </summary>
        private SuiSetting<int> m_rfcTestDisplayed;
        /// <summary>
        /// Persisted index of the frame-loss step, shared by the step combo, the "All" step label
        /// and the frame-loss builder.
        /// </summary>
        private SuiSetting<int> m_displayedStepSetting;
        private ExpertModeRfc2544ThroughputPageModel m_expertModeRfc2544ThroughputPageModel;
        private ExpertModeRfc2544BackToBackPageModel m_expertModeRfc2544BackToBackPageModel;
        private ExpertModeRfc2544LatencyPageModel m_expertModeRfc2544LatencyPageModel;
        private IGlobalizationServices m_globalizationServices;
        private RFC2544TestType m_currentTest;
        /// <summary>
        /// All when both directions are plotted, Flow1 otherwise; set by getFlowDirection and
        /// copied into every new builder.
        /// </summary>
        private Rfc2544GraphBuilder.EFlowDirection m_eFlowdirection;
        /// <summary>
        /// These four flags are captured once in OnInitializeView from the overview model;
        /// ModelChanged does not refresh them.
        /// </summary>
        private bool m_isThroughputAvailable;
        private bool m_isBackToBackAvailable;
        private bool m_isFrameLossAvailable;
        private bool m_isLatencyAvailable;

        private string m_throughputStringUnitResult;
        private ERFC2544Layer m_throughputRfcLayer;
        private string m_throughputStringLayerResult;
        private string m_throughputXAxisTitle;
        private string m_throughputGraphHeaderText;
        private string m_backToBackresultUnit;
        private ERFC2544Layer m_backToBackrfcLayer;
        private string m_backToBacklayer;
        private string m_backToBackGraphHeaderText;
        /// <summary>
        /// Rebuilt by SetRfc2544GraphControls in the fixed order throughput, back-to-back, frame
        /// loss, latency, holding only the tests found available.
        /// </summary>
        private readonly List<SuiConversionEthernet.Rfc2544TestType> m_availableTest = new List<SuiConversionEthernet.Rfc2544TestType>();

        private IContainer components;
        private Graph m_graphControl;
        private GradientStrip m_graphSelector;
        private PushDownButton m_pbtnTestGraph1;
        private PushDownButton m_pbtnTestGraph2;
        private PushDownButton m_pbtnTestGraph3;
        private PushDownButton m_pbtnTestGraph4;
        private PushDownButton m_pbtnTestGraph5;
        private A200CompUIComboBox m_cbStep;
        private A200CompUILabel m_lblStep;
        private Panel m_pnlAllGraph;
        private Graph m_throughputGraph;
        private Graph m_latencyGraph;
        private Graph m_frameLossGraph;
        private Graph m_backToBackGraph;
        private A200CompUILabel m_lblLtoRLegend;
        private A200CompUILabel m_lblRtoLLegend;
        private A200CompUILabel m_lblSelectedStep;
        private A200CompUILabel m_lblFrameLabel;

        /// <summary>
        /// Only builds the controls; page models and settings are not fetched until
        /// OnInitializeView.
        /// </summary>
        public RfcGraphPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the step combo to the automation registry before the base class registers its own
        /// controls.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_cbStep);
            base.RegisterControlsForAutomation();
        }

        /// <summary>
        /// Invalidate followed by Update forces a synchronous repaint before the handlers are
        /// attached.
        /// </summary>
        protected override void RegisterForEvents()
        {
            Invalidate();
            Update();
            // Every PushDownButton in the strip shares one handler, which works out the chosen
            // graph from the button text.
            foreach (var control in m_graphSelector.Controls)
            {
                if (control is PushDownButton)
                    ((PushDownButton)control).CheckedChangeCommitted +=
                        m_pbtnTestGraph_CheckedChangeCommitted;
            }

            // Live result updates reach the page only through this event; UnregisterForEvents must
            // detach it again.
            m_rfc2544OverviewPageModel.ModelChanged += m_rfc2544OverviewPageModel_ModelChanged;
        }

        /// <summary>
        /// Mirrors RegisterForEvents so the buttons and the overview model no longer call into the
        /// page.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            foreach (var control in m_graphSelector.Controls)
            {
                if (control is PushDownButton)
                    ((PushDownButton)control).CheckedChangeCommitted -=
                        m_pbtnTestGraph_CheckedChangeCommitted;
            }

            m_rfc2544OverviewPageModel.ModelChanged -= m_rfc2544OverviewPageModel_ModelChanged;
        }

        /// <summary>
        /// Forwards overview model changes; UpdateRfcGraphControls only acts while the "All" view
        /// is displayed.
        /// </summary>
        private void m_rfc2544OverviewPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateRfcGraphControls();
        }

        /// <summary>
        /// Persists the chosen step and pushes it into the builder, then redraws; with any other
        /// builder type the selection is ignored.
        /// </summary>
        private void m_cbStep_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // In "All" mode the current builder is whatever Initialize*Graph ran last, so this
            // check decides whether the combo has any effect.
            if (m_currentlySelectedGraphBuilder is Rfc2544FrameLossGraphBuilder)
            {
                m_displayedStepSetting.Value = m_cbStep.SelectedIndex;
                ((Rfc2544FrameLossGraphBuilder)m_currentlySelectedGraphBuilder).SelectedStep =
                    m_cbStep.SelectedIndex;
                m_currentlySelectedGraphBuilder.UpdateGraph();
            }
        }

        /// <summary>
        /// Makes the buttons behave like radio buttons and switches the layout and graph to match
        /// the pressed button.
        /// </summary>
        private void m_pbtnTestGraph_CheckedChangeCommitted(object sender, EventArgs e)
        {
            var pushDownButton = sender as PushDownButton;
            if (pushDownButton == null) return;

            // Clicking an already checked button would uncheck it, so it is forced back on to keep
            // exactly one graph selected.
            if (!pushDownButton.Checked)
                pushDownButton.Checked = true;

            // Clears every other button so only the sender stays checked.
            foreach (var control in m_graphSelector.Controls)
            {
                if (control is PushDownButton && control != pushDownButton)
                    ((PushDownButton)control).Checked = false;
            }
            m_graphSelector.Refresh();

            var senderCast = (PushDownButton)sender;
            var senderText = senderCast.Text;
            // Shows the chart legend and the two direction labels only when both flow directions
            // are plotted; the latency branch below hides the labels again.
            ShowOrHideLegends(m_eFlowdirection == Rfc2544GraphBuilder.EFlowDirection.All);

            // Buttons are told apart by their localized text, so the strings set in LoadStrings
            // and OnInitializeView must match these lookups exactly.
            if (senderText == m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.ERFC2544Layer.RFC2544Layer1"))
            {
                // In "All" mode the four-graph panel and the large graph trade positions compared
                // with the single-graph layout below.
                m_pnlAllGraph.Location = new Point(5, 48);
                m_graphControl.Location = new Point(953, 152);
                UpdateAllLegendLocation();
                initializeAllGraph(m_throughputGraph, m_backToBackGraph, m_frameLossGraph, m_latencyGraph);
                m_rfcTestDisplayed.Value = (int)EGraphSelector.All;
                m_graphSelector.Refresh();
            }
            else
            {
                // Single-graph layout: the large graph and the step controls are moved into view
                // and the direction labels are resized and placed under the large graph.
                m_pnlAllGraph.Location = new Point(953, 152);
                m_lblStep.Location = new Point(510, 54);
                m_cbStep.Location = new Point(555, 53);
                m_graphControl.Location = new Point(5, 85);
                m_lblLtoRLegend.Size = new Size(75, 25);
                m_lblRtoLLegend.Size = new Size(75, 25);
                m_lblLtoRLegend.Location = new Point(453, 370);
                m_lblRtoLLegend.Location = new Point(552, 370);
            }

            // Separate if statements rather than else-if; only the branch whose localized text
            // equals the button text runs.
            if (senderText == m_rfc2544OverviewPageModel.StringLoader.ThroughputStatus)
            {
                InitializeThroughputGraph(m_graphControl);
                m_rfcTestDisplayed.Value = (int)EGraphSelector.Throughput;
            }
            if (senderText == m_rfc2544OverviewPageModel.StringLoader.BackToBackStatus)
            {
                InitializeBackToBackGraph(m_graphControl);
                m_rfcTestDisplayed.Value = (int)EGraphSelector.BackToBack;
            }
            if (senderText == m_rfc2544OverviewPageModel.StringLoader.FrameLossStatus)
            {
                InitializeFrameLossGraph(m_graphControl);
                m_rfcTestDisplayed.Value = (int)EGraphSelector.FrameLoss;
            }
            // Latency is drawn without the direction labels, so they are hidden even after
            // ShowOrHideLegends showed them.
            if (senderText == m_rfc2544OverviewPageModel.StringLoader.LatencyStatus)
            {
                m_lblLtoRLegend.Visible = false;
                m_lblRtoLLegend.Visible = false;
                InitializeLatencyGraph(m_graphControl);
                m_rfcTestDisplayed.Value = (int)EGraphSelector.Latency;
            }
            // Refreshes the step label of the "All" view; the saved step index must lie within the
            // frame-loss step list or the lookup fails.
            if (m_isFrameLossAvailable)
            {
                m_lblSelectedStep.Text = m_rfc2544FrameLossPageModel.GetDisplayedStep().Items[m_displayedStepSetting.Value];
            }
            m_graphSelector.Refresh();
        }

        /// <summary>
        /// Both directions are plotted only for a dual test that is not remote; every other
        /// combination falls back to Flow1.
        /// </summary>
        private void getFlowDirection()
        {
            // Example: dual true and remote false gives All; dual true and remote true gives
            // Flow1.
            if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
            {
                m_eFlowdirection = Rfc2544GraphBuilder.EFlowDirection.All;
                ShowOrHideLegends(true);
            }
            else
            {
                m_eFlowdirection = Rfc2544GraphBuilder.EFlowDirection.Flow1;
                ShowOrHideLegends(false);
            }
        }

        /// <summary>
        /// Each call disposes the builder made by the one before, so afterward
        /// m_currentlySelectedGraphBuilder is the latency builder bound to latencyGraph.
        /// </summary>
        private void initializeAllGraph(Graph throughputGraph, Graph backtobackGraph, Graph frameLossGraph, Graph latencyGraph)
        {
            InitializeThroughputGraph(throughputGraph);
            InitializeBackToBackGraph(backtobackGraph);
            InitializeFrameLossGraph(frameLossGraph);
            InitializeLatencyGraph(latencyGraph);
        }

        /// <summary>
        /// Binds a throughput builder to the given graph, using header and axis texts built earlier
        /// by SetThroughputStrings.
        /// </summary>
        private void InitializeThroughputGraph(Graph graphControl)
        {
            // The previous builder is disposed first so two builders never drive graphs at the
            // same time.
            if (m_currentlySelectedGraphBuilder != null)
            {
                m_currentlySelectedGraphBuilder.Dispose();
                m_currentlySelectedGraphBuilder = null;
            }

            // The direction must be set before SetPageModel, which runs last once all builder
            // properties are assigned.
            m_currentlySelectedGraphBuilder = new Rfc2544ThroughputGraphBuilder(graphControl, m_rfc2544ThroughputPageModel, m_expertModeRfc2544ThroughputPageModel);
            m_currentlySelectedGraphBuilder.Direction = m_eFlowdirection;
            // Steps apply only to frame loss, so the step label and combo are marked unsupported
            // here.
            m_lblStep.DisplayState = DisplayState.Unsupported;
            m_cbStep.DisplayState = DisplayState.Unsupported;

            graphControl.Header.Text = m_throughputGraphHeaderText;
            m_currentlySelectedGraphBuilder.SetLeftAxisTitleInGraphBuilder = false;
            // The unit comes from the persisted throughput unit setting, so a unit change
            // elsewhere shows up the next time the graph is built.
            m_currentlySelectedGraphBuilder.Unit = m_resultUnitSelectionSettings[(int)EGraphSelector.Throughput].Value;
            m_currentlySelectedGraphBuilder.LegendVisible = false;
            m_currentlySelectedGraphBuilder.XAxisTitle = m_throughputXAxisTitle;
            m_currentlySelectedGraphBuilder.YAxisTitle = m_throughputStringUnitResult;

            // Called after every property is set so the builder reads its model with the final
            // unit, direction and titles.
            m_currentlySelectedGraphBuilder.SetPageModel();
        }

        /// <summary>
        /// Same sequence as the throughput graph, with texts from SetBackToBackStrings and the
        /// frame size as the x-axis title.
        /// </summary>
        private void InitializeBackToBackGraph(Graph graphControl)
        {
            if (m_currentlySelectedGraphBuilder != null)
            {
                m_currentlySelectedGraphBuilder.Dispose();
                m_currentlySelectedGraphBuilder = null;
            }

            m_currentlySelectedGraphBuilder = new Rfc2544BackToBackGraphBuilder(graphControl, m_rfc2544BackToBackPageModel, m_expertModeRfc2544BackToBackPageModel);
            m_currentlySelectedGraphBuilder.Direction = m_eFlowdirection;
            m_lblStep.DisplayState = DisplayState.Unsupported;
            m_cbStep.DisplayState = DisplayState.Unsupported;

            graphControl.Header.Text = m_backToBackGraphHeaderText;
            m_currentlySelectedGraphBuilder.SetLeftAxisTitleInGraphBuilder = false;
            m_currentlySelectedGraphBuilder.Unit = m_resultUnitSelectionSettings[(int)EGraphSelector.BackToBack].Value;
            m_currentlySelectedGraphBuilder.LegendVisible = false;
            m_currentlySelectedGraphBuilder.XAxisTitle = m_rfc2544OverviewPageModel.StringLoader.FrameSize;
            m_currentlySelectedGraphBuilder.YAxisTitle = m_backToBackresultUnit;

            m_currentlySelectedGraphBuilder.SetPageModel();
        }

        /// <summary>
        /// Frame loss is the only graph with steps: it enables the step controls, reloads the step
        /// list and passes the chosen step to the builder.
        /// </summary>
        private void InitializeFrameLossGraph(Graph graphControl)
        {
            if (m_currentlySelectedGraphBuilder != null)
            {
                m_currentlySelectedGraphBuilder.Dispose();
                m_currentlySelectedGraphBuilder = null;
            }

            // The unit setting is looked up by this constant's integer value; the array has five
            // slots, so that value must lie between 0 and 4.
            const SuiConversionEthernet.Rfc2544TestType testType = SuiConversionEthernet.Rfc2544TestType.Rfc2544TestTypeFrameLoss;
            m_currentlySelectedGraphBuilder = new Rfc2544FrameLossGraphBuilder(graphControl, m_rfc2544FrameLossPageModel);
            m_currentlySelectedGraphBuilder.Direction = m_eFlowdirection;
            m_lblStep.DisplayState = DisplayState.Editable;
            m_cbStep.DisplayState = DisplayState.Editable;
            // Must run before the builder's SelectedStep is read from the combo, otherwise the
            // combo still holds the previous list.
            LoadSteps();
            ((Rfc2544FrameLossGraphBuilder)m_currentlySelectedGraphBuilder).SelectedStep = m_cbStep.SelectedIndex;
            // Header reads "title (percent unit)", and the y-axis title uses the same percent
            // string.
            graphControl.Header.Text =
                string.Format("{0} ({1})",
                    m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss"),
                    m_rfc2544FrameLossPageModel.StringLoader.UnitPercent);
            m_currentlySelectedGraphBuilder.SetLeftAxisTitleInGraphBuilder = false;
            m_currentlySelectedGraphBuilder.Unit = m_resultUnitSelectionSettings[(int)testType].Value;
            m_currentlySelectedGraphBuilder.LegendVisible = false;
            m_currentlySelectedGraphBuilder.XAxisTitle = m_rfc2544OverviewPageModel.StringLoader.FrameSize;
            m_currentlySelectedGraphBuilder.YAxisTitle = m_rfc2544FrameLossPageModel.StringLoader.UnitPercent;

            m_currentlySelectedGraphBuilder.SetPageModel();
        }

        /// <summary>
        /// Header and y-axis title both take the unit name from the persisted latency unit setting,
        /// turned into an enum name and looked up as a localized item.
        /// </summary>
        private void InitializeLatencyGraph(Graph graphControl)
        {
            if (m_currentlySelectedGraphBuilder != null)
            {
                m_currentlySelectedGraphBuilder.Dispose();
                m_currentlySelectedGraphBuilder = null;
            }

            const SuiConversionEthernet.Rfc2544TestType testType = SuiConversionEthernet.Rfc2544TestType.Rfc2544TestTypeLatency;
            // Unlike the other builders, the latency builder gets no Direction value here.
            m_currentlySelectedGraphBuilder =
              new Rfc2544LatencyGraphBuilder(graphControl, m_rfc2544LatencyPageModel, m_expertModeRfc2544LatencyPageModel);

            // Casting the setting to RfcLatencyResultsUnits and calling ToString yields the member
            // name; an undefined value yields its digits, which then serve as the lookup key.
            graphControl.Header.Text =
                string.Format("{0} ({1})",
                    m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.Graph.MaximumLatency"),
                    m_rfc2544LatencyPageModel.StringLoader.GetRfcUnitItem(((SuiConversionEthernet.RfcLatencyResultsUnits)m_resultUnitSelectionSettings[(int)testType].Value).ToString()));
            m_lblStep.DisplayState = DisplayState.Unsupported;
            m_cbStep.DisplayState = DisplayState.Unsupported;
            m_currentlySelectedGraphBuilder.SetLeftAxisTitleInGraphBuilder = false;
            m_currentlySelectedGraphBuilder.Unit = m_resultUnitSelectionSettings[(int)testType].Value;
            m_currentlySelectedGraphBuilder.LegendVisible = false;
            m_currentlySelectedGraphBuilder.XAxisTitle = m_rfc2544OverviewPageModel.StringLoader.FrameSize;
            m_currentlySelectedGraphBuilder.YAxisTitle = m_rfc2544LatencyPageModel.StringLoader.GetRfcUnitItem(((SuiConversionEthernet.RfcLatencyResultsUnits)m_resultUnitSelectionSettings[(int)testType].Value).ToString());

            m_currentlySelectedGraphBuilder.SetPageModel();
        }

        /// <summary>
        /// Restores the persisted selection: the first available test whose value matches wins, and
        /// any value that matches nothing falls through to the "All" view.
        /// </summary>
        private void SetSelectedGraph(int selectedGraphIndex)
        {
            // The flow direction is worked out first because every Initialize*Graph copies
            // m_eFlowdirection into its builder.
            getFlowDirection();

            // Example: a saved value of 1 with throughput unavailable skips this branch and ends
            // in the "All" view.
            if (m_isThroughputAvailable && selectedGraphIndex == (int)EGraphSelector.Throughput)
            {
                m_pbtnTestGraph2.Checked = true;
                m_pbtnTestGraph2.Focus();
                InitializeThroughputGraph(m_graphControl);
                return;
            }

            if (m_isBackToBackAvailable && selectedGraphIndex == (int)EGraphSelector.BackToBack)
            {
                m_pbtnTestGraph3.Checked = true;
                m_pbtnTestGraph3.Focus();
                InitializeBackToBackGraph(m_graphControl);
                return;
            }

            // This test reads the overview model's current frame-loss status instead of the cached
            // m_isFrameLossAvailable.
            if (m_rfc2544OverviewPageModel.FrameLossStatusTyped.Value &&
                selectedGraphIndex == (int)EGraphSelector.FrameLoss)
            {
                m_pbtnTestGraph4.Checked = true;
                m_pbtnTestGraph4.Focus();
                InitializeFrameLossGraph(m_graphControl);
                return;
            }

            if (m_isLatencyAvailable && selectedGraphIndex == (int)EGraphSelector.Latency)
            {
                m_pbtnTestGraph5.Checked = true;
                m_pbtnTestGraph5.Focus();
                m_lblLtoRLegend.Visible = false;
                m_lblRtoLLegend.Visible = false;
                InitializeLatencyGraph(m_graphControl);
                return;
            }

            // Fallback for the value All and for any unavailable or unknown value; the saved
            // setting is reset to All.
            m_pbtnTestGraph1.Checked = true;
            m_pbtnTestGraph1.Focus();
            m_pnlAllGraph.Location = new Point(4, 48);
            m_graphControl.Location = new Point(953, 152);
            UpdateAllLegendLocation();
            m_rfcTestDisplayed.Value = (int)EGraphSelector.All;
            initializeAllGraph(m_throughputGraph, m_backToBackGraph, m_frameLossGraph, m_latencyGraph);
        }

        /// <summary>
        /// Shrinks and moves the two direction labels to the spot used in the four-graph view.
        /// </summary>
        private void UpdateAllLegendLocation()
        {
            m_lblLtoRLegend.Size = new Size(41, 20);
            m_lblRtoLLegend.Size = new Size(41, 20);
            m_lblLtoRLegend.Location = new Point(292, 385);
            m_lblRtoLLegend.Location = new Point(342, 385);
        }

        /// <summary>
        /// Passing false hides only the chart legend; the two direction labels keep whatever
        /// visibility they had.
        /// </summary>
        private void ShowOrHideLegends(bool legendValue)
        {
            m_graphControl.Legend.Visible = legendValue;
            if (legendValue)
            {
                m_lblLtoRLegend.Visible = true;
                m_lblRtoLLegend.Visible = true;
            }
        }

        /// <summary>
        /// Disables every test button and small graph, then enables only those whose test is
        /// available; the "All" button is never disabled.
        /// </summary>
        protected void SetRfc2544GraphControls()
        {
            m_availableTest.Clear();
            m_pbtnTestGraph2.Enabled = false;
            m_pbtnTestGraph3.Enabled = false;
            m_pbtnTestGraph4.Enabled = false;
            m_pbtnTestGraph5.Enabled = false;
            m_throughputGraph.Enabled = false;
            m_backToBackGraph.Enabled = false;
            m_frameLossGraph.Enabled = false;
            m_latencyGraph.Enabled = false;

            // Each available test also adds its test type to m_availableTest, so the list is
            // rebuilt from empty on each call.
            if (m_isThroughputAvailable)
            {
                m_pbtnTestGraph2.Enabled = true;
                m_throughputGraph.Enabled = true;
                m_availableTest.Add(SuiConversionEthernet.Rfc2544TestType.Rfc2544TestTypeThroughput);
            }
            if (m_isBackToBackAvailable)
            {
                m_pbtnTestGraph3.Enabled = true;
                m_backToBackGraph.Enabled = true;
                m_availableTest.Add(SuiConversionEthernet.Rfc2544TestType.Rfc2544TestTypeBackToBack);
            }
            if (m_isFrameLossAvailable)
            {
                m_pbtnTestGraph4.Enabled = true;
                m_frameLossGraph.Enabled = true;
                m_availableTest.Add(SuiConversionEthernet.Rfc2544TestType.Rfc2544TestTypeFrameLoss);
                // Shows the persisted step in the "All" view; this runs only when frame loss is
                // available, since the step list comes from the frame-loss model.
                m_lblSelectedStep.Text =
                    m_rfc2544FrameLossPageModel.GetDisplayedStep().Items[m_displayedStepSetting.Value];
            }
            if (m_isLatencyAvailable)
            {
                m_pbtnTestGraph5.Enabled = true;
                m_latencyGraph.Enabled = true;
                m_availableTest.Add(SuiConversionEthernet.Rfc2544TestType.Rfc2544TestTypeLatency);
            }
        }

        /// <summary>
        /// Button texts set here are the same strings the button handler compares against, so both
        /// must come from the same StringLoader.
        /// </summary>
        protected override void LoadStrings()
        {
            m_pbtnTestGraph2.Text = m_rfc2544OverviewPageModel.StringLoader.ThroughputStatus;
            m_pbtnTestGraph3.Text = m_rfc2544OverviewPageModel.StringLoader.BackToBackStatus;
            m_pbtnTestGraph4.Text = m_rfc2544OverviewPageModel.StringLoader.FrameLossStatus;
            m_pbtnTestGraph5.Text = m_rfc2544OverviewPageModel.StringLoader.LatencyStatus;
            m_lblFrameLabel.Text = m_globalizationServices.GetString(LanguageDesign.ID, "Design.Common.Step");
            m_cbStep.LabelText = m_globalizationServices.GetString(LanguageDesign.ID, "Design.Common.Step");
        }

        /// <summary>
        /// Clears and refills the combo from the frame-loss model, then restores the saved step.
        /// </summary>
        private void LoadSteps()
        {
            m_cbStep.Items.Clear();
            m_cbStep.FillFromList(m_rfc2544FrameLossPageModel.GetDisplayedStep().Items);
            // With an empty list no index is set, so SelectedIndex stays -1 and the builder
            // receives -1 as its step.
            if (m_cbStep.Items.Count > 0)
            {
                m_cbStep.SelectedIndex = m_displayedStepSetting.Value;
            }
        }

        /// <summary>
        /// Indirection so the event handler and other callers share one entry point.
        /// </summary>
        private void UpdateRfcGraphControls()
        {
            SetRfcGraphControls();
        }

        /// <summary>
        /// Live updates apply only in the "All" view; with a single graph shown, the running test
        /// is ignored.
        /// </summary>
        protected void SetRfcGraphControls()
        {
            var startedTest = m_rfc2544OverviewPageModel.CurrentTestTyped.Value;
            // Example: with "All" shown and the running test BackToBack, only the back-to-back
            // small graph is rebuilt.
            if (m_rfcTestDisplayed.Value == (int)EGraphSelector.All)
            {
                m_currentTest = startedTest;
                ChangeDynamicTestDisplay();
            }
        }

        /// <summary>
        /// Rebuilds the small graph of m_currentTest; any value outside the four cases leaves the
        /// graphs as they are.
        /// </summary>
        private void ChangeDynamicTestDisplay()
        {
            switch (m_currentTest)
            {
                case RFC2544TestType.Throughput:
                    InitializeThroughputGraph(m_throughputGraph);
                    break;
                case RFC2544TestType.BackToBack:
                    InitializeBackToBackGraph(m_backToBackGraph);
                    break;
                case RFC2544TestType.FrameLoss:
                    InitializeFrameLossGraph(m_frameLossGraph);
                    break;
                case RFC2544TestType.Latency:
                    InitializeLatencyGraph(m_latencyGraph);
                    break;
            }
        }

        /// <summary>
        /// Drops the live builder when the view is destroyed so it stops updating a graph that is
        /// going away.
        /// </summary>
        protected override void OnApplicationDestroyView()
        {
            if (m_currentlySelectedGraphBuilder != null)
            {
                m_currentlySelectedGraphBuilder.Dispose();
                m_currentlySelectedGraphBuilder = null;
            }
        }

        /// <summary>
        /// Only the overview model is requested; the test page models are used as fetched in
        /// OnInitializeView.
        /// </summary>
        private void RequestPageModels()
        {
            m_rfc2544OverviewPageModel.Request();
        }

        /// <summary>
        /// Texts come first because the Initialize*Graph calls inside SetSelectedGraph read the
        /// cached header and axis strings.
        /// </summary>
        private void UpdateTextControls()
        {
            SetThroughputStrings();
            SetBackToBackStrings();
            SetRfc2544GraphControls();
            SetSelectedGraph(m_rfcTestDisplayed.Value);
        }

        /// <summary>
        /// Caches the throughput unit, layer and header texts used by InitializeThroughputGraph.
        /// </summary>
        private void SetThroughputStrings()
        {
            // The int setting is cast to BandwidthRateUnit and its member name serves as the key
            // for the localized unit text.
            m_throughputStringUnitResult = m_rfc2544ThroughputPageModel.StringLoader.GetRfcUnitItem(
                ((SuiConversion.BandwidthRateUnit)m_resultUnitSelectionSettings[(int)EGraphSelector.Throughput].Value).ToString());
            // The layer combo's SelectedIndex is cast straight to ERFC2544Layer, so the combo
            // order must follow the enum order.
            m_throughputRfcLayer =
                (ERFC2544Layer)m_expertModeRfc2544ThroughputPageModel.RFCLayer.SelectedIndex;
            m_throughputStringLayerResult =
                m_expertModeRfc2544ThroughputPageModel.StringLoader.GetRFCLayerItem(m_throughputRfcLayer.ToString());
            m_throughputXAxisTitle = m_rfc2544OverviewPageModel.StringLoader.FrameSize;
            // With title T, unit U, layer item L and layer word W the header becomes "T (U,L W)";
            // W is taken from the back-to-back expert model.
            m_throughputGraphHeaderText =
                string.Format("{0} ({1},{2})",
                m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput"),
                m_throughputStringUnitResult, m_throughputStringLayerResult + " " + m_expertModeRfc2544BackToBackPageModel.StringLoader.Layer);
        }

        /// <summary>
        /// Same layout as the throughput header, using the back-to-back unit setting cast to
        /// RfcUnits and the back-to-back layer combo.
        /// </summary>
        private void SetBackToBackStrings()
        {
            m_backToBacklayer = m_expertModeRfc2544BackToBackPageModel.StringLoader.Layer;
            m_backToBackrfcLayer = (ERFC2544Layer)m_expertModeRfc2544BackToBackPageModel.RFCLayer.SelectedIndex;
            m_backToBackresultUnit = m_rfc2544BackToBackPageModel.StringLoader.GetRfcUnitItem(
                ((SuiConversionEthernet.RfcUnits)m_resultUnitSelectionSettings[(int)EGraphSelector.BackToBack].Value).ToString());
            m_backToBackGraphHeaderText =
                string.Format("{0} ({1},{2})",
                m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack"),
                m_backToBackresultUnit, m_expertModeRfc2544BackToBackPageModel.StringLoader.GetRFCLayerItem(m_backToBackrfcLayer.ToString()) + " " + m_backToBacklayer);
        }

        /// <summary>
        /// Order matters: page models first, then availability flags, settings and globalization
        /// services, and only then the text and graph setup that reads them all.
        /// </summary>
        protected override void OnInitializeView()
        {
            // Every page model is fetched with instance number 1 from the shared
            // PageModelProvider.
            m_rfc2544ThroughputPageModel =
                (Rfc2544ThroughputPageModel)PageModelProvider.GetPageModel(
                new PageModelID(typeof(Rfc2544ThroughputPageModel), 1));
            m_expertModeRfc2544ThroughputPageModel = (ExpertModeRfc2544ThroughputPageModel)
                PageModelProvider.GetPageModel(new PageModelID(
                    typeof(ExpertModeRfc2544ThroughputPageModel),
                    1));
            m_expertModeRfc2544LatencyPageModel = (ExpertModeRfc2544LatencyPageModel)
                PageModelProvider.GetPageModel(new PageModelID(
                    typeof(ExpertModeRfc2544LatencyPageModel),
                    1));
            m_expertModeRfc2544BackToBackPageModel = (ExpertModeRfc2544BackToBackPageModel)
                PageModelProvider.GetPageModel(new PageModelID(
                    typeof(ExpertModeRfc2544BackToBackPageModel),
                    1));
            m_rfc2544BackToBackPageModel =
                (Rfc2544BackToBackPageModel)PageModelProvider.GetPageModel(
                new PageModelID(typeof(Rfc2544BackToBackPageModel), 1));
            m_rfc2544FrameLossPageModel =
                (Rfc2544FrameLossPageModel)PageModelProvider.GetPageModel(
                new PageModelID(typeof(Rfc2544FrameLossPageModel), 1));
            m_rfc2544LatencyPageModel =
                (Rfc2544LatencyPageModel)PageModelProvider.GetPageModel(
                new PageModelID(typeof(Rfc2544LatencyPageModel), 1));
            m_rfc2544OverviewPageModel =
                (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(
                new PageModelID(typeof(Rfc2544OverviewPageModel), 1));
            // Availability is read before Request is sent, so it reflects the model state at the
            // moment the view is initialized.
            m_isThroughputAvailable = m_rfc2544OverviewPageModel.ThroughputStatusTyped.Value;
            m_isBackToBackAvailable = m_rfc2544OverviewPageModel.BackToBackStatusTyped.Value;
            m_isFrameLossAvailable = m_rfc2544OverviewPageModel.FrameLossStatusTyped.Value;
            m_isLatencyAvailable = m_rfc2544OverviewPageModel.LatencyStatusTyped.Value;

            RequestPageModels();

            // The setting keys below must match settings registered elsewhere; each is cast to
            // SuiSetting<int>.
            var setting = WorkContext.Services.GetService<ISettingManagerService>();
            m_rfcTestDisplayed = (SuiSetting<int>)setting.GetSuiSetting("Rfc2544Graph_TestDisplayed");
            m_displayedStepSetting = (SuiSetting<int>)setting.GetSuiSetting("Rfc2544FrameLoss_DisplayedStep");
            m_resultUnitSelectionSettings[(int)EGraphSelector.Throughput] =
                (SuiSetting<int>)setting.GetSuiSetting("Rfc2544Throughput_ResultUnit");
            m_resultUnitSelectionSettings[(int)EGraphSelector.BackToBack] =
                (SuiSetting<int>)setting.GetSuiSetting("Rfc2544BackToBack_ResultUnit");
            m_resultUnitSelectionSettings[(int)EGraphSelector.FrameLoss] =
                (SuiSetting<int>)setting.GetSuiSetting("Rfc2544FrameLoss_ResultUnit");
            m_resultUnitSelectionSettings[(int)EGraphSelector.Latency] =
                (SuiSetting<int>)setting.GetSuiSetting("Rfc2544Latency_ResultUnit");

            // Needed by SetThroughputStrings and SetBackToBackStrings, so it must be set before
            // UpdateTextControls runs.
            m_globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();
            m_pbtnTestGraph1.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.ERFC2544Layer.RFC2544Layer1");

            // UpdateTextControls runs after the base initialization and finally restores the saved
            // graph selection.
            base.OnInitializeView();
            UpdateTextControls();
        }

        /// <summary>
        /// Besides the designer components, releases the overview model taken in OnInitializeView.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Clearing the field after Release stops a second Dispose call from releasing the
            // model again.
            if (disposing && m_rfc2544OverviewPageModel != null)
            {
                m_rfc2544OverviewPageModel.Release();
                m_rfc2544OverviewPageModel = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the five-button selector strip, each button wired to the shared handler, the step
        /// combo with its label, a panel holding the four small graphs in a two-by-two grid with
        /// the step labels, the two direction labels (hidden at first) and the large single graph.
        /// </summary>
        private void InitializeComponent()
        {
            m_graphSelector = new GradientStrip();
            m_pbtnTestGraph1 = new PushDownButton();
            m_pbtnTestGraph2 = new PushDownButton();
            m_pbtnTestGraph3 = new PushDownButton();
            m_pbtnTestGraph4 = new PushDownButton();
            m_pbtnTestGraph5 = new PushDownButton();
            m_cbStep = new A200CompUIComboBox();
            m_lblStep = new A200CompUILabel();
            m_pnlAllGraph = new Panel();
            m_lblFrameLabel = new A200CompUILabel();
            m_lblSelectedStep = new A200CompUILabel();
            m_lblLtoRLegend = new A200CompUILabel();
            m_lblRtoLLegend = new A200CompUILabel();
            m_frameLossGraph = new Graph();
            m_throughputGraph = new Graph();
            m_latencyGraph = new Graph();
            m_backToBackGraph = new Graph();
            m_graphControl = new Graph();
            m_graphSelector.SuspendLayout();
            m_pnlAllGraph.SuspendLayout();
            SuspendLayout();
            //
            // m_graphSelector
            //
            m_graphSelector.BackColor = Color.FromArgb(221, 230, 238);
            m_graphSelector.Controls.Add(m_pbtnTestGraph1);
            m_graphSelector.Controls.Add(m_pbtnTestGraph2);
            m_graphSelector.Controls.Add(m_pbtnTestGraph3);
            m_graphSelector.Controls.Add(m_pbtnTestGraph4);
            m_graphSelector.Controls.Add(m_pbtnTestGraph5);
            m_graphSelector.GradientEndColor = Color.FromArgb(221, 230, 238);
            m_graphSelector.GradientStartColor = Color.FromArgb(221, 230, 238);
            m_graphSelector.Location = new Point(5, 5);
            m_graphSelector.Name = "m_graphSelector";
            m_graphSelector.Size = new Size(658, 42);
            m_graphSelector.TabIndex = 84;
            //
            // m_pbtnTestGraph1
            //
            m_pbtnTestGraph1.BackColor = Color.Transparent;
            m_pbtnTestGraph1.CheckedBackColor = Color.FromArgb(255, 181, 68);
            m_pbtnTestGraph1.CheckedBorderColor = Color.FromArgb(139, 179, 218);
            m_pbtnTestGraph1.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_pbtnTestGraph1.Location = new Point(4, 2);
            m_pbtnTestGraph1.Name = "m_pbtnTestGraph1";
            m_pbtnTestGraph1.Size = new Size(122, 36);
            m_pbtnTestGraph1.TabIndex = 85;
            m_pbtnTestGraph1.CheckedChangeCommitted += m_pbtnTestGraph_CheckedChangeCommitted;
            //
            // m_pbtnTestGraph2
            //
            m_pbtnTestGraph2.BackColor = Color.Transparent;
            m_pbtnTestGraph2.CheckedBackColor = Color.FromArgb(255, 181, 68);
            m_pbtnTestGraph2.CheckedBorderColor = Color.FromArgb(139, 179, 218);
            m_pbtnTestGraph2.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_pbtnTestGraph2.Location = new Point(137, 2);
            m_pbtnTestGraph2.Name = "m_pbtnTestGraph2";
            m_pbtnTestGraph2.Size = new Size(122, 36);
            m_pbtnTestGraph2.TabIndex = 85;
            m_pbtnTestGraph2.CheckedChangeCommitted += m_pbtnTestGraph_CheckedChangeCommitted;
            //
            // m_pbtnTestGraph3
            //
            m_pbtnTestGraph3.BackColor = Color.Transparent;
            m_pbtnTestGraph3.CheckedBackColor = Color.FromArgb(255, 181, 68);
            m_pbtnTestGraph3.CheckedBorderColor = Color.FromArgb(139, 179, 218);
            m_pbtnTestGraph3.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_pbtnTestGraph3.Location = new Point(270, 2);
            m_pbtnTestGraph3.Name = "m_pbtnTestGraph3";
            m_pbtnTestGraph3.Size = new Size(122, 36);
            m_pbtnTestGraph3.TabIndex = 78;
            m_pbtnTestGraph3.CheckedChangeCommitted += m_pbtnTestGraph_CheckedChangeCommitted;
            //
            // m_pbtnTestGraph4
            //
            m_pbtnTestGraph4.BackColor = Color.Transparent;
            m_pbtnTestGraph4.CheckedBackColor = Color.FromArgb(255, 181, 68);
            m_pbtnTestGraph4.CheckedBorderColor = Color.FromArgb(139, 179, 218);
            m_pbtnTestGraph4.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_pbtnTestGraph4.Location = new Point(403, 2);
            m_pbtnTestGraph4.Name = "m_pbtnTestGraph4";
            m_pbtnTestGraph4.Size = new Size(122, 36);
            m_pbtnTestGraph4.TabIndex = 77;
            m_pbtnTestGraph4.CheckedChangeCommitted += m_pbtnTestGraph_CheckedChangeCommitted;
            //
            // m_pbtnTestGraph5
            //
            m_pbtnTestGraph5.BackColor = Color.Transparent;
            m_pbtnTestGraph5.CheckedBackColor = Color.FromArgb(255, 181, 68);
            m_pbtnTestGraph5.CheckedBorderColor = Color.FromArgb(139, 179, 218);
            m_pbtnTestGraph5.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_pbtnTestGraph5.Location = new Point(536, 2);
            m_pbtnTestGraph5.Name = "m_pbtnTestGraph5";
            m_pbtnTestGraph5.Size = new Size(122, 36);
            m_pbtnTestGraph5.TabIndex = 76;
            m_pbtnTestGraph5.CheckedChangeCommitted += m_pbtnTestGraph_CheckedChangeCommitted;
            //
            // m_cbStep
            //
            m_cbStep.AvsRegistrationName = null;
            m_cbStep.ControlIDString = "Step";
            m_cbStep.DisplayState = DisplayState.Editable;
            m_cbStep.DropDownHeight = 243;
            m_cbStep.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbStep.ForeColor = Color.FromArgb(0, 0, 0);
            m_cbStep.FormattingEnabled = true;
            m_cbStep.Label = m_lblStep;
            m_cbStep.Location = new Point(555, 53);
            m_cbStep.Name = "m_cbStep";
            m_cbStep.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            m_cbStep.Size = new Size(106, 23);
            m_cbStep.TabIndex = 88;
            m_cbStep.SelectionChangeCommitted += m_cbStep_SelectionChangeCommitted;
            //
            // m_lblStep
            //
            m_lblStep.AvsRegistrationName = null;
            m_lblStep.BackColor = Color.FromArgb(242, 242, 242);
            m_lblStep.ControlIDString = "StepLabel";
            m_lblStep.DisplayState = DisplayState.Editable;
            m_lblStep.Font = new Font("Tahoma", 9.25f);
            m_lblStep.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblStep.Location = new Point(510, 54);
            m_lblStep.Name = "m_lblStep";
            m_lblStep.Size = new Size(40, 22);
            m_lblStep.TabIndex = 87;
            m_lblStep.Text = "Step";
            //
            // m_pnlAllGraph
            //
            m_pnlAllGraph.Controls.Add(m_lblFrameLabel);
            m_pnlAllGraph.Controls.Add(m_lblSelectedStep);
            m_pnlAllGraph.Controls.Add(m_frameLossGraph);
            m_pnlAllGraph.Controls.Add(m_throughputGraph);
            m_pnlAllGraph.Controls.Add(m_latencyGraph);
            m_pnlAllGraph.Controls.Add(m_backToBackGraph);
            m_pnlAllGraph.Location = new Point(678, 13);
            m_pnlAllGraph.Name = "m_pnlAllGraph";
            m_pnlAllGraph.Size = new Size(660, 361);
            m_pnlAllGraph.TabIndex = 89;
            //
            // m_lblFrameLabel
            //
            m_lblFrameLabel.AvsRegistrationName = null;
            m_lblFrameLabel.BackColor = Color.FromArgb(234, 234, 234);
            m_lblFrameLabel.ControlIDString = "FrameLabel";
            m_lblFrameLabel.DisplayState = DisplayState.Editable;
            m_lblFrameLabel.Font = new Font("Tahoma", 9.25f);
            m_lblFrameLabel.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblFrameLabel.Location = new Point(256, 190);
            m_lblFrameLabel.Name = "m_lblFrameLabel";
            m_lblFrameLabel.Size = new Size(37, 19);
            m_lblFrameLabel.TabIndex = 95;
            m_lblFrameLabel.Text = "Step";
            //
            // m_lblSelectedStep
            //
            m_lblSelectedStep.AvsRegistrationName = null;
            m_lblSelectedStep.BackColor = Color.FromArgb(234, 234, 234);
            m_lblSelectedStep.ControlIDString = "SelectedStep";
            m_lblSelectedStep.DisplayState = DisplayState.Editable;
            m_lblSelectedStep.Font = new Font("Tahoma", 9.25f);
            m_lblSelectedStep.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblSelectedStep.Location = new Point(293, 190);
            m_lblSelectedStep.Name = "m_lblSelectedStep";
            m_lblSelectedStep.Size = new Size(39, 19);
            m_lblSelectedStep.TabIndex = 94;
            //
            // m_lblLtoRLegend
            //
            m_lblLtoRLegend.AvsRegistrationName = null;
            m_lblLtoRLegend.BackColor = Color.RoyalBlue;
            m_lblLtoRLegend.ControlIDString = "LtoRLegend";
            m_lblLtoRLegend.DisplayState = DisplayState.Editable;
            m_lblLtoRLegend.Font = new Font("Tahoma", 9.25f);
            m_lblLtoRLegend.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblLtoRLegend.Image = Properties.Resources.L_R;
            m_lblLtoRLegend.Location = new Point(472, 368);
            m_lblLtoRLegend.Name = "m_lblLtoRLegend";
            m_lblLtoRLegend.Size = new Size(75, 25);
            m_lblLtoRLegend.TabIndex = 94;
            m_lblLtoRLegend.Visible = false;
            //
            // m_lblRtoLLegend
            //
            m_lblRtoLLegend.AvsRegistrationName = null;
            m_lblRtoLLegend.BackColor = Color.LightBlue;
            m_lblRtoLLegend.ControlIDString = "RtoLLegend";
            m_lblRtoLLegend.DisplayState = DisplayState.Editable;
            m_lblRtoLLegend.Font = new Font("Tahoma", 9.25f);
            m_lblRtoLLegend.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblRtoLLegend.Image = Properties.Resources.R_L;
            m_lblRtoLLegend.Location = new Point(552, 368);
            m_lblRtoLLegend.Name = "m_lblRtoLLegend";
            m_lblRtoLLegend.Size = new Size(75, 25);
            m_lblRtoLLegend.TabIndex = 94;
            m_lblRtoLLegend.Visible = false;
            //
            // m_frameLossGraph
            //
            m_frameLossGraph.Aspect.Elevation = 0;
            m_frameLossGraph.Aspect.ElevationFloat = 0d;
            m_frameLossGraph.Aspect.Perspective = 0;
            m_frameLossGraph.Aspect.Rotation = 0;
            m_frameLossGraph.Aspect.RotationFloat = 0d;
            m_frameLossGraph.Axes.Bottom.Automatic = true;
            m_frameLossGraph.Axes.Bottom.AxisPen.Visible = false;
            m_frameLossGraph.Axes.Bottom.Grid.Style = DashStyle.Dash;
            m_frameLossGraph.Axes.Bottom.Grid.Visible = false;
            m_frameLossGraph.Axes.Bottom.Grid.ZPosition = 0d;
            m_frameLossGraph.Axes.Bottom.Labels.Font.Shadow.Visible = false;
            m_frameLossGraph.Axes.Bottom.Labels.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Axes.Bottom.Labels.Separation = 0;
            m_frameLossGraph.Axes.Bottom.Labels.Shadow.Visible = false;
            m_frameLossGraph.Axes.Bottom.MinorTicks.Visible = false;
            m_frameLossGraph.Axes.Bottom.Title.Font.Shadow.Visible = false;
            m_frameLossGraph.Axes.Bottom.Title.Font.Size = 9;
            m_frameLossGraph.Axes.Bottom.Title.Font.SizeFloat = 9f;
            m_frameLossGraph.Axes.Bottom.Title.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Axes.Bottom.Title.Shadow.Visible = false;
            m_frameLossGraph.Axes.Depth.Automatic = true;
            m_frameLossGraph.Axes.Depth.Grid.Style = DashStyle.Dash;
            m_frameLossGraph.Axes.Depth.Grid.ZPosition = 0d;
            m_frameLossGraph.Axes.Depth.Labels.Font.Shadow.Visible = false;
            m_frameLossGraph.Axes.Depth.Labels.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Axes.Depth.Labels.Shadow.Visible = false;
            m_frameLossGraph.Axes.Depth.MinorTicks.Visible = false;
            m_frameLossGraph.Axes.Depth.Title.Font.Shadow.Visible = false;
            m_frameLossGraph.Axes.Depth.Title.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Axes.Depth.Title.Shadow.Visible = false;
            m_frameLossGraph.Axes.DepthTop.Automatic = true;
            m_frameLossGraph.Axes.DepthTop.Grid.Style = DashStyle.Dash;
            m_frameLossGraph.Axes.DepthTop.Grid.ZPosition = 0d;
            m_frameLossGraph.Axes.DepthTop.Labels.Font.Shadow.Visible = false;
            m_frameLossGraph.Axes.DepthTop.Labels.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Axes.DepthTop.Labels.Shadow.Visible = false;
            m_frameLossGraph.Axes.DepthTop.Title.Font.Shadow.Visible = false;
            m_frameLossGraph.Axes.DepthTop.Title.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Axes.DepthTop.Title.Shadow.Visible = false;
            m_frameLossGraph.Axes.Left.Automatic = true;
            m_frameLossGraph.Axes.Left.Grid.Color = Color.LightGray;
            m_frameLossGraph.Axes.Left.Grid.Style = DashStyle.Dash;
            m_frameLossGraph.Axes.Left.Grid.Transparency = 50;
            m_frameLossGraph.Axes.Left.Grid.ZPosition = 0d;
            m_frameLossGraph.Axes.Left.Labels.Font.Shadow.Visible = false;
            m_frameLossGraph.Axes.Left.Labels.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Axes.Left.Labels.OnAxis = false;
            m_frameLossGraph.Axes.Left.Labels.Shadow.Visible = false;
            m_frameLossGraph.Axes.Left.Title.CustomSize = 10;
            m_frameLossGraph.Axes.Left.Title.Font.Shadow.Visible = false;
            m_frameLossGraph.Axes.Left.Title.Font.Size = 9;
            m_frameLossGraph.Axes.Left.Title.Font.SizeFloat = 9f;
            m_frameLossGraph.Axes.Left.Title.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Axes.Left.Title.Shadow.Visible = false;
            m_frameLossGraph.Axes.Right.Automatic = true;
            m_frameLossGraph.Axes.Right.Grid.Style = DashStyle.Dash;
            m_frameLossGraph.Axes.Right.Grid.ZPosition = 0d;
            m_frameLossGraph.Axes.Right.Labels.Font.Shadow.Visible = false;
            m_frameLossGraph.Axes.Right.Labels.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Axes.Right.Labels.Shadow.Visible = false;
            m_frameLossGraph.Axes.Right.Title.Font.Shadow.Visible = false;
            m_frameLossGraph.Axes.Right.Title.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Axes.Right.Title.Shadow.Visible = false;
            m_frameLossGraph.Axes.Top.Automatic = true;
            m_frameLossGraph.Axes.Top.Grid.Style = DashStyle.Dash;
            m_frameLossGraph.Axes.Top.Grid.ZPosition = 0d;
            m_frameLossGraph.Axes.Top.Labels.Font.Shadow.Visible = false;
            m_frameLossGraph.Axes.Top.Labels.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Axes.Top.Labels.Shadow.Visible = false;
            m_frameLossGraph.Axes.Top.Title.Font.Shadow.Visible = false;
            m_frameLossGraph.Axes.Top.Title.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Axes.Top.Title.Shadow.Visible = false;
            m_frameLossGraph.BackColor = Color.FromArgb(242, 242, 242);
            m_frameLossGraph.Cursor = Cursors.Default;
            m_frameLossGraph.Footer.Font.Brush.Color = Color.Tomato;
            m_frameLossGraph.Footer.Font.Shadow.Visible = false;
            m_frameLossGraph.Footer.Font.Size = 9;
            m_frameLossGraph.Footer.Font.SizeFloat = 9f;
            m_frameLossGraph.Footer.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Footer.Shadow.Visible = false;
            m_frameLossGraph.Header.Font.Brush.Color = Color.Black;
            m_frameLossGraph.Header.Font.Name = "Tahoma";
            m_frameLossGraph.Header.Font.Shadow.Visible = false;
            m_frameLossGraph.Header.Font.Size = 9;
            m_frameLossGraph.Header.Font.SizeFloat = 9f;
            m_frameLossGraph.Header.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Header.Lines = new string[] { "TeeChart" };
            m_frameLossGraph.Header.Shadow.Visible = false;
            m_frameLossGraph.Legend.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            m_frameLossGraph.Legend.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            m_frameLossGraph.Legend.Gradient.SigmaFocus = 0f;
            m_frameLossGraph.Legend.Gradient.SigmaScale = 0f;
            m_frameLossGraph.Legend.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            m_frameLossGraph.Legend.Gradient.UseMiddle = true;
            m_frameLossGraph.Legend.DividingLines.Color = Color.FromArgb(0, 0, 192);
            m_frameLossGraph.Legend.DividingLines.Visible = true;
            m_frameLossGraph.Legend.DividingLines.Width = 14;
            m_frameLossGraph.Legend.Font.Shadow.Visible = false;
            m_frameLossGraph.Legend.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Legend.FontSeriesColor = true;
            m_frameLossGraph.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            m_frameLossGraph.Legend.Title.Font.Bold = true;
            m_frameLossGraph.Legend.Title.Font.Shadow.Visible = false;
            m_frameLossGraph.Legend.Title.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.Legend.Title.Pen.Visible = false;
            m_frameLossGraph.Legend.Title.Shadow.Visible = false;
            m_frameLossGraph.Location = new Point(0, 181);
            m_frameLossGraph.Name = "m_frameLossGraph";
            m_frameLossGraph.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            m_frameLossGraph.Panel.Brush.Color = Color.FromArgb(242, 242, 242);
            m_frameLossGraph.Panel.Gradient.MiddleColor = Color.FromArgb(234, 234, 234);
            m_frameLossGraph.Panel.Gradient.StartColor = Color.FromArgb(234, 234, 234);
            m_frameLossGraph.Panel.Gradient.UseMiddle = true;
            m_frameLossGraph.Panel.Gradient.Visible = true;
            m_frameLossGraph.Panel.Shadow.Visible = false;
            m_frameLossGraph.Size = new Size(336, 178);
            m_frameLossGraph.SubFooter.Font.Shadow.Visible = false;
            m_frameLossGraph.SubFooter.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.SubFooter.Shadow.Visible = false;
            m_frameLossGraph.SubHeader.Font.Shadow.Visible = false;
            m_frameLossGraph.SubHeader.Font.Unit = GraphicsUnit.World;
            m_frameLossGraph.SubHeader.Shadow.Visible = false;
            m_frameLossGraph.TabIndex = 92;
            m_frameLossGraph.TabStop = false;
            m_frameLossGraph.Walls.Back.AutoHide = false;
            m_frameLossGraph.Walls.Back.Brush.Color = Color.FromArgb(234, 234, 234);
            m_frameLossGraph.Walls.Back.Gradient.EndColor = Color.LightBlue;
            m_frameLossGraph.Walls.Back.Gradient.StartColor = Color.FromArgb(234, 234, 234);
            m_frameLossGraph.Walls.Back.Gradient.Visible = true;
            m_frameLossGraph.Walls.Back.Shadow.Visible = false;
            m_frameLossGraph.Walls.Back.Transparent = false;
            m_frameLossGraph.Walls.Bottom.AutoHide = false;
            m_frameLossGraph.Walls.Bottom.Shadow.Visible = false;
            m_frameLossGraph.Walls.Left.AutoHide = true;
            m_frameLossGraph.Walls.Left.Shadow.Visible = false;
            m_frameLossGraph.Walls.Right.AutoHide = false;
            m_frameLossGraph.Walls.Right.Brush.Color = Color.FromArgb(255, 128, 0);
            m_frameLossGraph.Walls.Right.Shadow.Visible = false;
            m_frameLossGraph.Zoom.Allow = false;
            //
            // m_throughputGraph
            //
            m_throughputGraph.Aspect.Elevation = 0;
            m_throughputGraph.Aspect.ElevationFloat = 0d;
            m_throughputGraph.Aspect.Perspective = 0;
            m_throughputGraph.Aspect.Rotation = 0;
            m_throughputGraph.Aspect.RotationFloat = 0d;
            m_throughputGraph.Axes.Bottom.Automatic = true;
            m_throughputGraph.Axes.Bottom.AxisPen.Visible = false;
            m_throughputGraph.Axes.Bottom.Grid.Style = DashStyle.Dash;
            m_throughputGraph.Axes.Bottom.Grid.Visible = false;
            m_throughputGraph.Axes.Bottom.Grid.ZPosition = 0d;
            m_throughputGraph.Axes.Bottom.Labels.Font.Shadow.Visible = false;
            m_throughputGraph.Axes.Bottom.Labels.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Axes.Bottom.Labels.Separation = 0;
            m_throughputGraph.Axes.Bottom.Labels.Shadow.Visible = false;
            m_throughputGraph.Axes.Bottom.MinorTicks.Visible = false;
            m_throughputGraph.Axes.Bottom.Title.Font.Shadow.Visible = false;
            m_throughputGraph.Axes.Bottom.Title.Font.Size = 9;
            m_throughputGraph.Axes.Bottom.Title.Font.SizeFloat = 9f;
            m_throughputGraph.Axes.Bottom.Title.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Axes.Bottom.Title.Shadow.Visible = false;
            m_throughputGraph.Axes.Depth.Automatic = true;
            m_throughputGraph.Axes.Depth.Grid.Style = DashStyle.Dash;
            m_throughputGraph.Axes.Depth.Grid.ZPosition = 0d;
            m_throughputGraph.Axes.Depth.Labels.Font.Shadow.Visible = false;
            m_throughputGraph.Axes.Depth.Labels.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Axes.Depth.Labels.Shadow.Visible = false;
            m_throughputGraph.Axes.Depth.MinorTicks.Visible = false;
            m_throughputGraph.Axes.Depth.Title.Font.Shadow.Visible = false;
            m_throughputGraph.Axes.Depth.Title.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Axes.Depth.Title.Shadow.Visible = false;
            m_throughputGraph.Axes.DepthTop.Automatic = true;
            m_throughputGraph.Axes.DepthTop.Grid.Style = DashStyle.Dash;
            m_throughputGraph.Axes.DepthTop.Grid.ZPosition = 0d;
            m_throughputGraph.Axes.DepthTop.Labels.Font.Shadow.Visible = false;
            m_throughputGraph.Axes.DepthTop.Labels.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Axes.DepthTop.Labels.Shadow.Visible = false;
            m_throughputGraph.Axes.DepthTop.Title.Font.Shadow.Visible = false;
            m_throughputGraph.Axes.DepthTop.Title.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Axes.DepthTop.Title.Shadow.Visible = false;
            m_throughputGraph.Axes.Left.Automatic = true;
            m_throughputGraph.Axes.Left.Grid.Color = Color.LightGray;
            m_throughputGraph.Axes.Left.Grid.Style = DashStyle.Dash;
            m_throughputGraph.Axes.Left.Grid.Transparency = 50;
            m_throughputGraph.Axes.Left.Grid.ZPosition = 0d;
            m_throughputGraph.Axes.Left.Labels.Font.Shadow.Visible = false;
            m_throughputGraph.Axes.Left.Labels.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Axes.Left.Labels.OnAxis = false;
            m_throughputGraph.Axes.Left.Labels.Shadow.Visible = false;
            m_throughputGraph.Axes.Left.Title.CustomSize = 10;
            m_throughputGraph.Axes.Left.Title.Font.Shadow.Visible = false;
            m_throughputGraph.Axes.Left.Title.Font.Size = 9;
            m_throughputGraph.Axes.Left.Title.Font.SizeFloat = 9f;
            m_throughputGraph.Axes.Left.Title.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Axes.Left.Title.Shadow.Visible = false;
            m_throughputGraph.Axes.Right.Automatic = true;
            m_throughputGraph.Axes.Right.Grid.Style = DashStyle.Dash;
            m_throughputGraph.Axes.Right.Grid.ZPosition = 0d;
            m_throughputGraph.Axes.Right.Labels.Font.Shadow.Visible = false;
            m_throughputGraph.Axes.Right.Labels.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Axes.Right.Labels.Shadow.Visible = false;
            m_throughputGraph.Axes.Right.Title.Font.Shadow.Visible = false;
            m_throughputGraph.Axes.Right.Title.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Axes.Right.Title.Shadow.Visible = false;
            m_throughputGraph.Axes.Top.Automatic = true;
            m_throughputGraph.Axes.Top.Grid.Style = DashStyle.Dash;
            m_throughputGraph.Axes.Top.Grid.ZPosition = 0d;
            m_throughputGraph.Axes.Top.Labels.Font.Shadow.Visible = false;
            m_throughputGraph.Axes.Top.Labels.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Axes.Top.Labels.Shadow.Visible = false;
            m_throughputGraph.Axes.Top.Title.Font.Shadow.Visible = false;
            m_throughputGraph.Axes.Top.Title.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Axes.Top.Title.Shadow.Visible = false;
            m_throughputGraph.BackColor = Color.FromArgb(242, 242, 242);
            m_throughputGraph.Cursor = Cursors.Default;
            m_throughputGraph.Footer.Font.Brush.Color = Color.Tomato;
            m_throughputGraph.Footer.Font.Shadow.Visible = false;
            m_throughputGraph.Footer.Font.Size = 9;
            m_throughputGraph.Footer.Font.SizeFloat = 9f;
            m_throughputGraph.Footer.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Footer.Shadow.Visible = false;
            m_throughputGraph.Header.Font.Brush.Color = Color.Black;
            m_throughputGraph.Header.Font.Name = "Tahoma";
            m_throughputGraph.Header.Font.Shadow.Visible = false;
            m_throughputGraph.Header.Font.Size = 9;
            m_throughputGraph.Header.Font.SizeFloat = 9f;
            m_throughputGraph.Header.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Header.Lines = new string[] { "TeeChart" };
            m_throughputGraph.Header.Shadow.Visible = false;
            m_throughputGraph.Legend.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            m_throughputGraph.Legend.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            m_throughputGraph.Legend.Gradient.SigmaFocus = 0f;
            m_throughputGraph.Legend.Gradient.SigmaScale = 0f;
            m_throughputGraph.Legend.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            m_throughputGraph.Legend.Gradient.UseMiddle = true;
            m_throughputGraph.Legend.DividingLines.Color = Color.FromArgb(0, 0, 192);
            m_throughputGraph.Legend.DividingLines.Visible = true;
            m_throughputGraph.Legend.DividingLines.Width = 14;
            m_throughputGraph.Legend.Font.Shadow.Visible = false;
            m_throughputGraph.Legend.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Legend.FontSeriesColor = true;
            m_throughputGraph.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            m_throughputGraph.Legend.Title.Font.Bold = true;
            m_throughputGraph.Legend.Title.Font.Shadow.Visible = false;
            m_throughputGraph.Legend.Title.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.Legend.Title.Pen.Visible = false;
            m_throughputGraph.Legend.Title.Shadow.Visible = false;
            m_throughputGraph.Location = new Point(0, 3);
            m_throughputGraph.Name = "m_throughputGraph";
            m_throughputGraph.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            m_throughputGraph.Panel.Brush.Color = Color.FromArgb(255, 255, 255);
            m_throughputGraph.Panel.Gradient.MiddleColor = Color.FromArgb(234, 234, 234);
            m_throughputGraph.Panel.Gradient.StartColor = Color.FromArgb(234, 234, 234);
            m_throughputGraph.Panel.Gradient.UseMiddle = true;
            m_throughputGraph.Panel.Gradient.Visible = true;
            m_throughputGraph.Panel.Shadow.Visible = false;
            m_throughputGraph.Size = new Size(336, 178);
            m_throughputGraph.SubFooter.Font.Shadow.Visible = false;
            m_throughputGraph.SubFooter.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.SubFooter.Shadow.Visible = false;
            m_throughputGraph.SubHeader.Font.Shadow.Visible = false;
            m_throughputGraph.SubHeader.Font.Unit = GraphicsUnit.World;
            m_throughputGraph.SubHeader.Shadow.Visible = false;
            m_throughputGraph.TabIndex = 90;
            m_throughputGraph.TabStop = false;
            m_throughputGraph.Walls.Back.AutoHide = false;
            m_throughputGraph.Walls.Back.Brush.Color = Color.FromArgb(234, 234, 234);
            m_throughputGraph.Walls.Back.Gradient.EndColor = Color.FromArgb(173, 216, 230);
            m_throughputGraph.Walls.Back.Gradient.StartColor = Color.FromArgb(234, 234, 234);
            m_throughputGraph.Walls.Back.Gradient.Visible = true;
            m_throughputGraph.Walls.Back.Shadow.Visible = false;
            m_throughputGraph.Walls.Back.Transparent = false;
            m_throughputGraph.Walls.Bottom.AutoHide = false;
            m_throughputGraph.Walls.Bottom.Shadow.Visible = false;
            m_throughputGraph.Walls.Left.AutoHide = true;
            m_throughputGraph.Walls.Left.Shadow.Visible = false;
            m_throughputGraph.Walls.Right.AutoHide = false;
            m_throughputGraph.Walls.Right.Brush.Color = Color.FromArgb(255, 128, 0);
            m_throughputGraph.Walls.Right.Shadow.Visible = false;
            m_throughputGraph.Zoom.Allow = false;
            //
            // m_latencyGraph
            //
            m_latencyGraph.Aspect.Elevation = 0;
            m_latencyGraph.Aspect.ElevationFloat = 0d;
            m_latencyGraph.Aspect.Perspective = 0;
            m_latencyGraph.Aspect.Rotation = 0;
            m_latencyGraph.Aspect.RotationFloat = 0d;
            m_latencyGraph.Axes.Bottom.Automatic = true;
            m_latencyGraph.Axes.Bottom.AxisPen.Visible = false;
            m_latencyGraph.Axes.Bottom.Grid.Style = DashStyle.Dash;
            m_latencyGraph.Axes.Bottom.Grid.Visible = false;
            m_latencyGraph.Axes.Bottom.Grid.ZPosition = 0d;
            m_latencyGraph.Axes.Bottom.Labels.Font.Shadow.Visible = false;
            m_latencyGraph.Axes.Bottom.Labels.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Axes.Bottom.Labels.Separation = 0;
            m_latencyGraph.Axes.Bottom.Labels.Shadow.Visible = false;
            m_latencyGraph.Axes.Bottom.MinorTicks.Visible = false;
            m_latencyGraph.Axes.Bottom.Title.Font.Shadow.Visible = false;
            m_latencyGraph.Axes.Bottom.Title.Font.Size = 9;
            m_latencyGraph.Axes.Bottom.Title.Font.SizeFloat = 9f;
            m_latencyGraph.Axes.Bottom.Title.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Axes.Bottom.Title.Shadow.Visible = false;
            m_latencyGraph.Axes.Depth.Automatic = true;
            m_latencyGraph.Axes.Depth.Grid.Style = DashStyle.Dash;
            m_latencyGraph.Axes.Depth.Grid.ZPosition = 0d;
            m_latencyGraph.Axes.Depth.Labels.Font.Shadow.Visible = false;
            m_latencyGraph.Axes.Depth.Labels.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Axes.Depth.Labels.Shadow.Visible = false;
            m_latencyGraph.Axes.Depth.MinorTicks.Visible = false;
            m_latencyGraph.Axes.Depth.Title.Font.Shadow.Visible = false;
            m_latencyGraph.Axes.Depth.Title.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Axes.Depth.Title.Shadow.Visible = false;
            m_latencyGraph.Axes.DepthTop.Automatic = true;
            m_latencyGraph.Axes.DepthTop.Grid.Style = DashStyle.Dash;
            m_latencyGraph.Axes.DepthTop.Grid.ZPosition = 0d;
            m_latencyGraph.Axes.DepthTop.Labels.Font.Shadow.Visible = false;
            m_latencyGraph.Axes.DepthTop.Labels.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Axes.DepthTop.Labels.Shadow.Visible = false;
            m_latencyGraph.Axes.DepthTop.Title.Font.Shadow.Visible = false;
            m_latencyGraph.Axes.DepthTop.Title.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Axes.DepthTop.Title.Shadow.Visible = false;
            m_latencyGraph.Axes.Left.Automatic = true;
            m_latencyGraph.Axes.Left.Grid.Color = Color.LightGray;
            m_latencyGraph.Axes.Left.Grid.Style = DashStyle.Dash;
            m_latencyGraph.Axes.Left.Grid.Transparency = 50;
            m_latencyGraph.Axes.Left.Grid.ZPosition = 0d;
            m_latencyGraph.Axes.Left.Labels.Font.Shadow.Visible = false;
            m_latencyGraph.Axes.Left.Labels.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Axes.Left.Labels.OnAxis = false;
            m_latencyGraph.Axes.Left.Labels.Shadow.Visible = false;
            m_latencyGraph.Axes.Left.Title.CustomSize = 10;
            m_latencyGraph.Axes.Left.Title.Font.Shadow.Visible = false;
            m_latencyGraph.Axes.Left.Title.Font.Size = 9;
            m_latencyGraph.Axes.Left.Title.Font.SizeFloat = 9f;
            m_latencyGraph.Axes.Left.Title.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Axes.Left.Title.Shadow.Visible = false;
            m_latencyGraph.Axes.Right.Automatic = true;
            m_latencyGraph.Axes.Right.Grid.Style = DashStyle.Dash;
            m_latencyGraph.Axes.Right.Grid.ZPosition = 0d;
            m_latencyGraph.Axes.Right.Labels.Font.Shadow.Visible = false;
            m_latencyGraph.Axes.Right.Labels.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Axes.Right.Labels.Shadow.Visible = false;
            m_latencyGraph.Axes.Right.Title.Font.Shadow.Visible = false;
            m_latencyGraph.Axes.Right.Title.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Axes.Right.Title.Shadow.Visible = false;
            m_latencyGraph.Axes.Top.Automatic = true;
            m_latencyGraph.Axes.Top.Grid.Style = DashStyle.Dash;
            m_latencyGraph.Axes.Top.Grid.ZPosition = 0d;
            m_latencyGraph.Axes.Top.Labels.Font.Shadow.Visible = false;
            m_latencyGraph.Axes.Top.Labels.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Axes.Top.Labels.Shadow.Visible = false;
            m_latencyGraph.Axes.Top.Title.Font.Shadow.Visible = false;
            m_latencyGraph.Axes.Top.Title.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Axes.Top.Title.Shadow.Visible = false;
            m_latencyGraph.BackColor = Color.FromArgb(242, 242, 242);
            m_latencyGraph.Cursor = Cursors.Default;
            m_latencyGraph.Footer.Font.Brush.Color = Color.Tomato;
            m_latencyGraph.Footer.Font.Shadow.Visible = false;
            m_latencyGraph.Footer.Font.Size = 9;
            m_latencyGraph.Footer.Font.SizeFloat = 9f;
            m_latencyGraph.Footer.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Footer.Shadow.Visible = false;
            m_latencyGraph.Header.Font.Brush.Color = Color.Black;
            m_latencyGraph.Header.Font.Name = "Tahoma";
            m_latencyGraph.Header.Font.Shadow.Visible = false;
            m_latencyGraph.Header.Font.Size = 9;
            m_latencyGraph.Header.Font.SizeFloat = 9f;
            m_latencyGraph.Header.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Header.Lines = new string[] { "TeeChart" };
            m_latencyGraph.Header.Shadow.Visible = false;
            m_latencyGraph.Legend.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            m_latencyGraph.Legend.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            m_latencyGraph.Legend.Gradient.SigmaFocus = 0f;
            m_latencyGraph.Legend.Gradient.SigmaScale = 0f;
            m_latencyGraph.Legend.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            m_latencyGraph.Legend.Gradient.UseMiddle = true;
            m_latencyGraph.Legend.DividingLines.Color = Color.FromArgb(0, 0, 192);
            m_latencyGraph.Legend.DividingLines.Visible = true;
            m_latencyGraph.Legend.DividingLines.Width = 14;
            m_latencyGraph.Legend.Font.Shadow.Visible = false;
            m_latencyGraph.Legend.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Legend.FontSeriesColor = true;
            m_latencyGraph.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            m_latencyGraph.Legend.Title.Font.Bold = true;
            m_latencyGraph.Legend.Title.Font.Shadow.Visible = false;
            m_latencyGraph.Legend.Title.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.Legend.Title.Pen.Visible = false;
            m_latencyGraph.Legend.Title.Shadow.Visible = false;
            m_latencyGraph.Location = new Point(326, 181);
            m_latencyGraph.Name = "m_latencyGraph";
            m_latencyGraph.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            m_latencyGraph.Panel.Brush.Color = Color.FromArgb(242, 242, 242);
            m_latencyGraph.Panel.Gradient.MiddleColor = Color.FromArgb(234, 234, 234);
            m_latencyGraph.Panel.Gradient.StartColor = Color.FromArgb(234, 234, 234);
            m_latencyGraph.Panel.Gradient.UseMiddle = true;
            m_latencyGraph.Panel.Gradient.Visible = true;
            m_latencyGraph.Panel.Shadow.Visible = false;
            m_latencyGraph.Size = new Size(336, 178);
            m_latencyGraph.SubFooter.Font.Shadow.Visible = false;
            m_latencyGraph.SubFooter.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.SubFooter.Shadow.Visible = false;
            m_latencyGraph.SubHeader.Font.Shadow.Visible = false;
            m_latencyGraph.SubHeader.Font.Unit = GraphicsUnit.World;
            m_latencyGraph.SubHeader.Shadow.Visible = false;
            m_latencyGraph.TabIndex = 93;
            m_latencyGraph.TabStop = false;
            m_latencyGraph.Walls.Back.AutoHide = false;
            m_latencyGraph.Walls.Back.Brush.Color = Color.White;
            m_latencyGraph.Walls.Back.Gradient.EndColor = Color.FromArgb(173, 216, 230);
            m_latencyGraph.Walls.Back.Gradient.StartColor = Color.FromArgb(234, 234, 234);
            m_latencyGraph.Walls.Back.Gradient.Visible = true;
            m_latencyGraph.Walls.Back.Shadow.Visible = false;
            m_latencyGraph.Walls.Back.Transparent = false;
            m_latencyGraph.Walls.Bottom.AutoHide = false;
            m_latencyGraph.Walls.Bottom.Shadow.Visible = false;
            m_latencyGraph.Walls.Left.AutoHide = true;
            m_latencyGraph.Walls.Left.Shadow.Visible = false;
            m_latencyGraph.Walls.Right.AutoHide = false;
            m_latencyGraph.Walls.Right.Brush.Color = Color.FromArgb(255, 128, 0);
            m_latencyGraph.Walls.Right.Shadow.Visible = false;
            m_latencyGraph.Zoom.Allow = false;
            //
            // m_backToBackGraph
            //
            m_backToBackGraph.Aspect.Elevation = 0;
            m_backToBackGraph.Aspect.ElevationFloat = 0d;
            m_backToBackGraph.Aspect.Perspective = 0;
            m_backToBackGraph.Aspect.Rotation = 0;
            m_backToBackGraph.Aspect.RotationFloat = 0d;
            m_backToBackGraph.Axes.Bottom.Automatic = true;
            m_backToBackGraph.Axes.Bottom.AxisPen.Visible = false;
            m_backToBackGraph.Axes.Bottom.Grid.Style = DashStyle.Dash;
            m_backToBackGraph.Axes.Bottom.Grid.Visible = false;
            m_backToBackGraph.Axes.Bottom.Grid.ZPosition = 0d;
            m_backToBackGraph.Axes.Bottom.Labels.Font.Shadow.Visible = false;
            m_backToBackGraph.Axes.Bottom.Labels.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Axes.Bottom.Labels.Separation = 0;
            m_backToBackGraph.Axes.Bottom.Labels.Shadow.Visible = false;
            m_backToBackGraph.Axes.Bottom.MinorTicks.Visible = false;
            m_backToBackGraph.Axes.Bottom.Title.Font.Shadow.Visible = false;
            m_backToBackGraph.Axes.Bottom.Title.Font.Size = 9;
            m_backToBackGraph.Axes.Bottom.Title.Font.SizeFloat = 9f;
            m_backToBackGraph.Axes.Bottom.Title.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Axes.Bottom.Title.Shadow.Visible = false;
            m_backToBackGraph.Axes.Depth.Automatic = true;
            m_backToBackGraph.Axes.Depth.Grid.Style = DashStyle.Dash;
            m_backToBackGraph.Axes.Depth.Grid.ZPosition = 0d;
            m_backToBackGraph.Axes.Depth.Labels.Font.Shadow.Visible = false;
            m_backToBackGraph.Axes.Depth.Labels.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Axes.Depth.Labels.Shadow.Visible = false;
            m_backToBackGraph.Axes.Depth.MinorTicks.Visible = false;
            m_backToBackGraph.Axes.Depth.Title.Font.Shadow.Visible = false;
            m_backToBackGraph.Axes.Depth.Title.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Axes.Depth.Title.Shadow.Visible = false;
            m_backToBackGraph.Axes.DepthTop.Automatic = true;
            m_backToBackGraph.Axes.DepthTop.Grid.Style = DashStyle.Dash;
            m_backToBackGraph.Axes.DepthTop.Grid.ZPosition = 0d;
            m_backToBackGraph.Axes.DepthTop.Labels.Font.Shadow.Visible = false;
            m_backToBackGraph.Axes.DepthTop.Labels.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Axes.DepthTop.Labels.Shadow.Visible = false;
            m_backToBackGraph.Axes.DepthTop.Title.Font.Shadow.Visible = false;
            m_backToBackGraph.Axes.DepthTop.Title.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Axes.DepthTop.Title.Shadow.Visible = false;
            m_backToBackGraph.Axes.Left.Automatic = true;
            m_backToBackGraph.Axes.Left.Grid.Color = Color.LightGray;
            m_backToBackGraph.Axes.Left.Grid.Style = DashStyle.Dash;
            m_backToBackGraph.Axes.Left.Grid.Transparency = 50;
            m_backToBackGraph.Axes.Left.Grid.ZPosition = 0d;
            m_backToBackGraph.Axes.Left.Labels.Font.Shadow.Visible = false;
            m_backToBackGraph.Axes.Left.Labels.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Axes.Left.Labels.OnAxis = false;
            m_backToBackGraph.Axes.Left.Labels.Shadow.Visible = false;
            m_backToBackGraph.Axes.Left.Title.CustomSize = 10;
            m_backToBackGraph.Axes.Left.Title.Font.Shadow.Visible = false;
            m_backToBackGraph.Axes.Left.Title.Font.Size = 9;
            m_backToBackGraph.Axes.Left.Title.Font.SizeFloat = 9f;
            m_backToBackGraph.Axes.Left.Title.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Axes.Left.Title.Shadow.Visible = false;
            m_backToBackGraph.Axes.Right.Automatic = true;
            m_backToBackGraph.Axes.Right.Grid.Style = DashStyle.Dash;
            m_backToBackGraph.Axes.Right.Grid.ZPosition = 0d;
            m_backToBackGraph.Axes.Right.Labels.Font.Shadow.Visible = false;
            m_backToBackGraph.Axes.Right.Labels.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Axes.Right.Labels.Shadow.Visible = false;
            m_backToBackGraph.Axes.Right.Title.Font.Shadow.Visible = false;
            m_backToBackGraph.Axes.Right.Title.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Axes.Right.Title.Shadow.Visible = false;
            m_backToBackGraph.Axes.Top.Automatic = true;
            m_backToBackGraph.Axes.Top.Grid.Style = DashStyle.Dash;
            m_backToBackGraph.Axes.Top.Grid.ZPosition = 0d;
            m_backToBackGraph.Axes.Top.Labels.Font.Shadow.Visible = false;
            m_backToBackGraph.Axes.Top.Labels.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Axes.Top.Labels.Shadow.Visible = false;
            m_backToBackGraph.Axes.Top.Title.Font.Shadow.Visible = false;
            m_backToBackGraph.Axes.Top.Title.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Axes.Top.Title.Shadow.Visible = false;
            m_backToBackGraph.BackColor = Color.FromArgb(242, 242, 242);
            m_backToBackGraph.Cursor = Cursors.Default;
            m_backToBackGraph.Footer.Font.Brush.Color = Color.Tomato;
            m_backToBackGraph.Footer.Font.Shadow.Visible = false;
            m_backToBackGraph.Footer.Font.Size = 9;
            m_backToBackGraph.Footer.Font.SizeFloat = 9f;
            m_backToBackGraph.Footer.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Footer.Shadow.Visible = false;
            m_backToBackGraph.Header.Font.Brush.Color = Color.Black;
            m_backToBackGraph.Header.Font.Name = "Tahoma";
            m_backToBackGraph.Header.Font.Shadow.Visible = false;
            m_backToBackGraph.Header.Font.Size = 9;
            m_backToBackGraph.Header.Font.SizeFloat = 9f;
            m_backToBackGraph.Header.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Header.Lines = new string[] { "TeeChart" };
            m_backToBackGraph.Header.Shadow.Visible = false;
            m_backToBackGraph.Legend.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            m_backToBackGraph.Legend.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            m_backToBackGraph.Legend.Gradient.SigmaFocus = 0f;
            m_backToBackGraph.Legend.Gradient.SigmaScale = 0f;
            m_backToBackGraph.Legend.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            m_backToBackGraph.Legend.Gradient.UseMiddle = true;
            m_backToBackGraph.Legend.DividingLines.Color = Color.FromArgb(0, 0, 192);
            m_backToBackGraph.Legend.DividingLines.Visible = true;
            m_backToBackGraph.Legend.DividingLines.Width = 14;
            m_backToBackGraph.Legend.Font.Shadow.Visible = false;
            m_backToBackGraph.Legend.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Legend.FontSeriesColor = true;
            m_backToBackGraph.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            m_backToBackGraph.Legend.Title.Font.Bold = true;
            m_backToBackGraph.Legend.Title.Font.Shadow.Visible = false;
            m_backToBackGraph.Legend.Title.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.Legend.Title.Pen.Visible = false;
            m_backToBackGraph.Legend.Title.Shadow.Visible = false;
            m_backToBackGraph.Location = new Point(326, 3);
            m_backToBackGraph.Name = "m_backToBackGraph";
            m_backToBackGraph.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            m_backToBackGraph.Panel.Brush.Color = Color.FromArgb(242, 242, 242);
            m_backToBackGraph.Panel.Gradient.EndColor = Color.FromArgb(255, 255, 255);
            m_backToBackGraph.Panel.Gradient.MiddleColor = Color.FromArgb(234, 234, 234);
            m_backToBackGraph.Panel.Gradient.StartColor = Color.FromArgb(234, 234, 234);
            m_backToBackGraph.Panel.Gradient.UseMiddle = true;
            m_backToBackGraph.Panel.Gradient.Visible = true;
            m_backToBackGraph.Panel.Shadow.Visible = false;
            m_backToBackGraph.Size = new Size(336, 178);
            m_backToBackGraph.SubFooter.Font.Shadow.Visible = false;
            m_backToBackGraph.SubFooter.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.SubFooter.Shadow.Visible = false;
            m_backToBackGraph.SubHeader.Font.Shadow.Visible = false;
            m_backToBackGraph.SubHeader.Font.Unit = GraphicsUnit.World;
            m_backToBackGraph.SubHeader.Shadow.Visible = false;
            m_backToBackGraph.TabIndex = 91;
            m_backToBackGraph.TabStop = false;
            m_backToBackGraph.Walls.Back.AutoHide = false;
            m_backToBackGraph.Walls.Back.Brush.Color = Color.FromArgb(234, 234, 234);
            m_backToBackGraph.Walls.Back.Gradient.EndColor = Color.LightBlue;
            m_backToBackGraph.Walls.Back.Gradient.StartColor = Color.FromArgb(234, 234, 234);
            m_backToBackGraph.Walls.Back.Gradient.Visible = true;
            m_backToBackGraph.Walls.Back.Shadow.Visible = false;
            m_backToBackGraph.Walls.Back.Transparent = false;
            m_backToBackGraph.Walls.Bottom.AutoHide = false;
            m_backToBackGraph.Walls.Bottom.Shadow.Visible = false;
            m_backToBackGraph.Walls.Left.AutoHide = true;
            m_backToBackGraph.Walls.Left.Shadow.Visible = false;
            m_backToBackGraph.Walls.Right.AutoHide = false;
            m_backToBackGraph.Walls.Right.Brush.Color = Color.FromArgb(255, 128, 0);
            m_backToBackGraph.Walls.Right.Shadow.Visible = false;
            m_backToBackGraph.Zoom.Allow = false;
            //
            // m_graphControl
            //
            m_graphControl.Aspect.ColorPaletteIndex = 9;
            m_graphControl.Aspect.Elevation = 0;
            m_graphControl.Aspect.ElevationFloat = 0d;
            m_graphControl.Aspect.Perspective = 0;
            m_graphControl.Aspect.Rotation = 0;
            m_graphControl.Aspect.RotationFloat = 0d;
            m_graphControl.Axes.Bottom.Automatic = true;
            m_graphControl.Axes.Bottom.AxisPen.Visible = false;
            m_graphControl.Axes.Bottom.Grid.Style = DashStyle.Dash;
            m_graphControl.Axes.Bottom.Grid.Visible = false;
            m_graphControl.Axes.Bottom.Grid.ZPosition = 0d;
            m_graphControl.Axes.Bottom.Labels.Font.Shadow.Visible = false;
            m_graphControl.Axes.Bottom.Labels.Font.Unit = GraphicsUnit.World;
            m_graphControl.Axes.Bottom.Labels.Separation = 0;
            m_graphControl.Axes.Bottom.Labels.Shadow.Visible = false;
            m_graphControl.Axes.Bottom.MinorTicks.Visible = false;
            m_graphControl.Axes.Bottom.Title.Font.Shadow.Visible = false;
            m_graphControl.Axes.Bottom.Title.Font.Size = 9;
            m_graphControl.Axes.Bottom.Title.Font.SizeFloat = 9f;
            m_graphControl.Axes.Bottom.Title.Font.Unit = GraphicsUnit.World;
            m_graphControl.Axes.Bottom.Title.Shadow.Visible = false;
            m_graphControl.Axes.Depth.Automatic = true;
            m_graphControl.Axes.Depth.Grid.Style = DashStyle.Dash;
            m_graphControl.Axes.Depth.Grid.ZPosition = 0d;
            m_graphControl.Axes.Depth.Labels.Font.Shadow.Visible = false;
            m_graphControl.Axes.Depth.Labels.Font.Unit = GraphicsUnit.World;
            m_graphControl.Axes.Depth.Labels.Shadow.Visible = false;
            m_graphControl.Axes.Depth.MinorTicks.Visible = false;
            m_graphControl.Axes.Depth.Title.Font.Shadow.Visible = false;
            m_graphControl.Axes.Depth.Title.Font.Unit = GraphicsUnit.World;
            m_graphControl.Axes.Depth.Title.Shadow.Visible = false;
            m_graphControl.Axes.DepthTop.Automatic = true;
            m_graphControl.Axes.DepthTop.Grid.Style = DashStyle.Dash;
            m_graphControl.Axes.DepthTop.Grid.ZPosition = 0d;
            m_graphControl.Axes.DepthTop.Labels.Font.Shadow.Visible = false;
            m_graphControl.Axes.DepthTop.Labels.Font.Unit = GraphicsUnit.World;
            m_graphControl.Axes.DepthTop.Labels.Shadow.Visible = false;
            m_graphControl.Axes.DepthTop.Title.Font.Shadow.Visible = false;
            m_graphControl.Axes.DepthTop.Title.Font.Unit = GraphicsUnit.World;
            m_graphControl.Axes.DepthTop.Title.Shadow.Visible = false;
            m_graphControl.Axes.Left.Automatic = true;
            m_graphControl.Axes.Left.Grid.Color = Color.LightGray;
            m_graphControl.Axes.Left.Grid.Style = DashStyle.Dash;
            m_graphControl.Axes.Left.Grid.Transparency = 50;
            m_graphControl.Axes.Left.Grid.ZPosition = 0d;
            m_graphControl.Axes.Left.Labels.Font.Shadow.Visible = false;
            m_graphControl.Axes.Left.Labels.Font.Unit = GraphicsUnit.World;
            m_graphControl.Axes.Left.Labels.OnAxis = false;
            m_graphControl.Axes.Left.Labels.Shadow.Visible = false;
            m_graphControl.Axes.Left.Title.CustomSize = 10;
            m_graphControl.Axes.Left.Title.Font.Shadow.Visible = false;
            m_graphControl.Axes.Left.Title.Font.Size = 9;
            m_graphControl.Axes.Left.Title.Font.SizeFloat = 9f;
            m_graphControl.Axes.Left.Title.Font.Unit = GraphicsUnit.World;
            m_graphControl.Axes.Left.Title.Shadow.Visible = false;
            m_graphControl.Axes.Right.Automatic = true;
            m_graphControl.Axes.Right.Grid.Style = DashStyle.Dash;
            m_graphControl.Axes.Right.Grid.ZPosition = 0d;
            m_graphControl.Axes.Right.Labels.Font.Shadow.Visible = false;
            m_graphControl.Axes.Right.Labels.Font.Unit = GraphicsUnit.World;
            m_graphControl.Axes.Right.Labels.Shadow.Visible = false;
            m_graphControl.Axes.Right.Title.Font.Shadow.Visible = false;
            m_graphControl.Axes.Right.Title.Font.Unit = GraphicsUnit.World;
            m_graphControl.Axes.Right.Title.Shadow.Visible = false;
            m_graphControl.Axes.Top.Automatic = true;
            m_graphControl.Axes.Top.Grid.Style = DashStyle.Dash;
            m_graphControl.Axes.Top.Grid.ZPosition = 0d;
            m_graphControl.Axes.Top.Labels.Font.Shadow.Visible = false;
            m_graphControl.Axes.Top.Labels.Font.Unit = GraphicsUnit.World;
            m_graphControl.Axes.Top.Labels.Shadow.Visible = false;
            m_graphControl.Axes.Top.Title.Font.Shadow.Visible = false;
            m_graphControl.Axes.Top.Title.Font.Unit = GraphicsUnit.World;
            m_graphControl.Axes.Top.Title.Shadow.Visible = false;
            m_graphControl.BackColor = Color.FromArgb(242, 242, 242);
            m_graphControl.Cursor = Cursors.Default;
            m_graphControl.Footer.Font.Brush.Color = Color.Tomato;
            m_graphControl.Footer.Font.Shadow.Visible = false;
            m_graphControl.Footer.Font.Size = 9;
            m_graphControl.Footer.Font.SizeFloat = 9f;
            m_graphControl.Footer.Font.Unit = GraphicsUnit.World;
            m_graphControl.Footer.Shadow.Visible = false;
            m_graphControl.Header.Font.Brush.Color = Color.FromArgb(0, 0, 0);
            m_graphControl.Header.Font.Name = "Tahoma";
            m_graphControl.Header.Font.Shadow.Visible = false;
            m_graphControl.Header.Font.Size = 9;
            m_graphControl.Header.Font.SizeFloat = 9f;
            m_graphControl.Header.Font.Unit = GraphicsUnit.World;
            m_graphControl.Header.Lines = new string[] { "TeeChart" };
            m_graphControl.Header.Shadow.Visible = false;
            m_graphControl.Legend.Gradient.EndColor = Color.Yellow;
            m_graphControl.Legend.Gradient.MiddleColor = Color.Empty;
            m_graphControl.Legend.Gradient.SigmaFocus = 0f;
            m_graphControl.Legend.Gradient.SigmaScale = 0f;
            m_graphControl.Legend.Gradient.StartColor = Color.White;
            m_graphControl.Legend.Gradient.Visible = true;
            m_graphControl.Legend.DividingLines.Color = Color.FromArgb(0, 0, 192);
            m_graphControl.Legend.DividingLines.Width = 14;
            m_graphControl.Legend.Font.Shadow.Visible = false;
            m_graphControl.Legend.Font.Unit = GraphicsUnit.World;
            m_graphControl.Legend.FontSeriesColor = true;
            m_graphControl.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            m_graphControl.Legend.Shadow.Brush.Color = Color.FromArgb(0, 0, 0);
            m_graphControl.Legend.Title.Font.Bold = true;
            m_graphControl.Legend.Title.Font.Shadow.Visible = false;
            m_graphControl.Legend.Title.Font.Unit = GraphicsUnit.World;
            m_graphControl.Legend.Title.Pen.Visible = false;
            m_graphControl.Legend.Title.Shadow.Visible = false;
            m_graphControl.Legend.Title.TextAlign = StringAlignment.Near;
            m_graphControl.Legend.Title.Visible = false;
            m_graphControl.Location = new Point(5, 83);
            m_graphControl.Name = "m_graphControl";
            m_graphControl.Panel.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
            m_graphControl.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            m_graphControl.Panel.BorderRound = 10;
            m_graphControl.Panel.Brush.Color = Color.FromArgb(242, 242, 242);
            m_graphControl.Panel.Gradient.EndColor = Color.FromArgb(255, 255, 255);
            m_graphControl.Panel.Gradient.MiddleColor = Color.FromArgb(234, 234, 234);
            m_graphControl.Panel.Gradient.StartColor = Color.FromArgb(234, 234, 234);
            m_graphControl.Panel.Gradient.UseMiddle = true;
            m_graphControl.Panel.Gradient.Visible = true;
            m_graphControl.Panel.Brush.Solid = false;
            m_graphControl.Panel.Pen.Color = Color.FromArgb(0, 0, 0);
            m_graphControl.Panel.Shadow.Height = 0;
            m_graphControl.Panel.Shadow.Visible = false;
            m_graphControl.Panel.Shadow.Width = 0;
            m_graphControl.Size = new Size(656, 312);
            m_graphControl.SubFooter.Font.Shadow.Visible = false;
            m_graphControl.SubFooter.Font.Unit = GraphicsUnit.World;
            m_graphControl.SubFooter.Shadow.Visible = false;
            m_graphControl.SubHeader.Font.Shadow.Visible = false;
            m_graphControl.SubHeader.Font.Unit = GraphicsUnit.World;
            m_graphControl.SubHeader.Shadow.Visible = false;
            m_graphControl.TabIndex = 0;
            m_graphControl.TabStop = false;
            m_graphControl.Walls.Back.AutoHide = false;
            m_graphControl.Walls.Back.Brush.Color = Color.FromArgb(255, 255, 255);
            m_graphControl.Walls.Back.Gradient.EndColor = Color.FromArgb(173, 216, 230);
            m_graphControl.Walls.Back.Gradient.StartColor = Color.FromArgb(234, 234, 234);
            m_graphControl.Walls.Back.Gradient.Visible = true;
            m_graphControl.Walls.Back.Shadow.Visible = false;
            m_graphControl.Walls.Back.Transparent = false;
            m_graphControl.Walls.Bottom.AutoHide = false;
            m_graphControl.Walls.Bottom.Brush.Color = Color.FromArgb(255, 255, 255);
            m_graphControl.Walls.Bottom.Shadow.Visible = false;
            m_graphControl.Walls.Left.AutoHide = true;
            m_graphControl.Walls.Left.Brush.Color = Color.FromArgb(255, 255, 224);
            m_graphControl.Walls.Left.Shadow.Visible = false;
            m_graphControl.Walls.Right.AutoHide = false;
            m_graphControl.Walls.Right.Brush.Color = Color.Silver;
            m_graphControl.Walls.Right.Shadow.Visible = false;
            m_graphControl.Zoom.Allow = false;
            //
            // RfcGraphPage
            //
            Controls.Add(m_lblRtoLLegend);
            Controls.Add(m_lblLtoRLegend);
            Controls.Add(m_pnlAllGraph);
            Controls.Add(m_cbStep);
            Controls.Add(m_lblStep);
            Controls.Add(m_graphSelector);
            Controls.Add(m_graphControl);
            Name = "RfcGraphPage";
            Size = new Size(1385, 458);
            Text = "Temp_RfcGraphPage";
            m_graphSelector.ResumeLayout(false);
            m_pnlAllGraph.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

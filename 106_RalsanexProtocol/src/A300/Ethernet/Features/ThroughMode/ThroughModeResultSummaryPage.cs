/*
 * Shows a two-column summary of a through-mode test: test status and start time, plus
 * per-direction MAC utilization (current, average, minimum, maximum), received frame count and
 * frequency, for port 1 to port 2 and port 2 to port 1. OnInitializeView fetches six page models
 * from the page model provider, requests them, reads the rate-unit setting and then fills every
 * control; Dispose releases the same six models. RegisterForEvents wires each model's ModelChanged
 * event to one update method, which rewrites only the controls fed by that model. The rate unit is
 * shared state: m_rateUnit decides which utilization history the MAC updates read, and the unit
 * combo box writes it back along with the MAC port 1 model's bandwidth unit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.ThroughMode.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.A300.Ethernet.Properties;

namespace Ralsanex.Protocol.A300.Ethernet.Features.ThroughMode
{
    /// <summary>
    /// The through mode result summary page.
    /// </summary>
    [ToolboxItem(false)]
    public class ThroughModeResultSummaryPage : ProtocolPage
    {
        #region Private Fields

        /// <summary>
        /// A3000 - Formatter instance used by the UI for displaying double values.
        /// </summary>
        private readonly DoubleFormatter m_doubleFormatter;
        /// <summary>
        /// The MAC Port 1 UI model.
        /// </summary>
        private MacPort1PageModel m_macPort1PageModel;
        /// <summary>
        /// The MAC Port 2 UI model.
        /// </summary>
        private MacPort2PageModel m_macPort2PageModel;
        /// <summary>
        /// The Port UI model.
        /// </summary>
        private EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// The rate unit.
        /// </summary>
        private SuiSetting<int> m_rateUnit;
        /// <summary>
        /// Available rate unit.
        /// </summary>
        private BandwidthRateUnit[] m_rateUnitAvailable;
        /// <summary>
        /// The TestStatistics UI model.
        /// </summary>
        private TestStatisticsPageModel m_testStatisticsPageModel;
        /// <summary>
        /// The through mode electrical UI model.
        /// </summary>
        private ThroughModeElectricalRJ45PageModel m_throughModeElectricalPageModel;
        /// <summary>
        /// The through mode optical UI model.
        /// </summary>
        private ThroughModeOpticalPageModel m_throughModeOpticalPageModel;
        /// <summary>
        /// The object to provide the Speed UI element.
        /// </summary>
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;

        #endregion Private Fields

        #region Public Constructors & Destructor

        /// <summary>
        /// Creates a new instance of <see cref="ThroughModeResultSummaryPage"/>.
        /// </summary>
        public ThroughModeResultSummaryPage()
        {
            // The designer controls must exist before anything else touches them; the formatter is
            // created after them and is then used by both MAC update methods to turn utilization
            // doubles into text.
            InitializeComponent();

            // A3000
            m_doubleFormatter = new DoubleFormatter(3, true);
        }

        #endregion Public Constructors & Destructor

        #region Protected Methods

        /// <inheritdoc />
        protected override void RegisterControlsForAutomation()
        {
            // Test Case Infos
            RegisterControl(m_statusGlobal);
            // The start time label and value are registered as separate controls, so automation
            // can read the caption and the value independently.
            RegisterControl(m_labelStartTimeLabel);
            RegisterControl(m_startTime);

            // Headers
            RegisterControl(m_lblP1toP2);
            // The two direction headers are registered in the same P1-to-P2, P2-to-P1 order as the
            // value columns below them.
            RegisterControl(m_lblP2toP1);

            // MAC UTILIZATION
            RegisterControl(m_txtP1ToP2Current);
            // Each measurement is registered as a pair, the P1-to-P2 box first and then the
            // P2-to-P1 box, matching the left and right columns of the layout.
            RegisterControl(m_txtP2ToP1Current);
            RegisterControl(m_txtP1ToP2Average);
            RegisterControl(m_txtP2ToP1Average);
            RegisterControl(m_txtP1ToP2Maximum);
            RegisterControl(m_txtP2ToP1Maximum);
            RegisterControl(m_txtP1ToP2Minimum);
            RegisterControl(m_txtP2ToP1Minimum);
            RegisterControl(m_txtP1ToP2Frequency);
            RegisterControl(m_txtP2ToP1Frequency);
            RegisterControl(m_txtP1ToP2FrameCount);
            RegisterControl(m_txtP2ToP1FrameCount);

            // The base registration runs after this page's controls have been added.
            base.RegisterControlsForAutomation();
        }

        /// <inheritdoc />
        protected override void RegisterForEvents()
        {
            // Invalidate marks the whole page for repaint and Update paints it synchronously, so
            // the page is redrawn before the model subscriptions below can start delivering
            // changes.
            Invalidate();
            Update();


            // The scenario provider comes from OnInitializeView and can be null, so its speed
            // event is only wired when a provider exists; UnregisterForEvents applies the same
            // guard.
            if (m_scenarioUIElementsProvider != null)
            {
                this.m_scenarioUIElementsProvider.SpeedElementChanged += new EventHandler(this.m_scenarioUIElementsProvider_SpeedElementChanged);
            }

            // These six lines dereference the model fields without a null check, so GetPageModels
            // must have assigned them first or a NullReferenceException is thrown.
            this.m_portPageModel.ModelChanged += new EventHandler(this.m_portPageModel_ModelChanged);
            this.m_testStatisticsPageModel.ModelChanged += new EventHandler(this.m_testStatisticsPageModel_ModelChanged);
            this.m_throughModeElectricalPageModel.ModelChanged += new EventHandler(this.m_throughModeElectricalPageModel_ModelChanged);
            this.m_throughModeOpticalPageModel.ModelChanged += new EventHandler(this.m_throughModeOpticalPageModel_ModelChanged);
            this.m_macPort1PageModel.ModelChanged += new EventHandler(this.m_macPort1PageModel_ModelChanged);
            this.m_macPort2PageModel.ModelChanged += new EventHandler(this.m_macPort2PageModel_ModelChanged);
        }

        /// <inheritdoc />
        protected override void UnregisterForEvents()
        {
            if (m_scenarioUIElementsProvider != null)
            {
                // A new EventHandler built over the same target and method compares equal to the
                // one added in RegisterForEvents, so this removal detaches the original
                // subscription.
                this.m_scenarioUIElementsProvider.SpeedElementChanged -= new EventHandler(this.m_scenarioUIElementsProvider_SpeedElementChanged);
            }

            // Every ModelChanged subscription made in RegisterForEvents is removed here in the
            // same order, so a page that stays alive after unregistering no longer receives
            // updates from these models.
            this.m_portPageModel.ModelChanged -= new EventHandler(this.m_portPageModel_ModelChanged);
            this.m_testStatisticsPageModel.ModelChanged -= new EventHandler(this.m_testStatisticsPageModel_ModelChanged);
            this.m_throughModeElectricalPageModel.ModelChanged -= new EventHandler(this.m_throughModeElectricalPageModel_ModelChanged);
            this.m_throughModeOpticalPageModel.ModelChanged -= new EventHandler(this.m_throughModeOpticalPageModel_ModelChanged);
            this.m_macPort1PageModel.ModelChanged -= new EventHandler(this.m_macPort1PageModel_ModelChanged);
            this.m_macPort2PageModel.ModelChanged -= new EventHandler(this.m_macPort2PageModel_ModelChanged);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Called when the unit comboBox selection changed.
        /// </summary>
        private void m_cbUnit_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so the range check on the next line
            // guards both that case and any index beyond the two entries in m_rateUnitAvailable.
            int selectedIndex = m_cbUnit.SelectedIndex;
            if ((selectedIndex >= 0) && (selectedIndex < m_rateUnitAvailable.Length))
            {
                // The chosen unit is stored in the setting and then copied to the MAC port 1
                // model's interface loader, so both the page and that model see the same unit.
                m_rateUnit.Value = (int)m_rateUnitAvailable[selectedIndex];

                m_macPort1PageModel.InterfaceLoader.BandWidthRateUnit = (BandwidthRateUnit)m_rateUnit.Value;

                // The MAC columns are redrawn at once only when a test-condition statistic exists
                // and the test is in progress, paused or idle; in any other condition the new unit
                // shows at the next ModelChanged event from the MAC models.
                if (this.m_testStatisticsPageModel.InterfaceLoader.TestConditionStatisticInstance != null)
                {
                    if (this.m_testStatisticsPageModel.InterfaceLoader.TestConditionStatisticInstance.TestCondition == Instrument.Interop.ETestCondition.TestConditionInProgress ||
                        this.m_testStatisticsPageModel.InterfaceLoader.TestConditionStatisticInstance.TestCondition == Instrument.Interop.ETestCondition.TestConditionPaused ||
                        this.m_testStatisticsPageModel.InterfaceLoader.TestConditionStatisticInstance.TestCondition == Instrument.Interop.ETestCondition.TestConditionIdle)
                    {
                        UpdatePort1MacControls();
                        UpdatePort2MacControls();
                    }
                }
            }

            // The rate label is rebuilt even when the index check failed; it takes the unit from
            // the MAC port 1 interface loader, not from the combo box. For example, it reads "Rate
            // (unit text) " with a trailing space.
            m_lblRate.Text = m_macPort1PageModel.StringLoader.Rate + " (" + m_macPort1PageModel.StringLoader.GetBandwidthUnitItem(m_macPort1PageModel.InterfaceLoader.BandWidthRateUnit) + ") ";
        }

        /// <summary>
        /// Called when the Speed element of the UI has changed.
        /// </summary>
        private void m_scenarioUIElementsProvider_SpeedElementChanged(object sender, EventArgs e)
        {
            // The speed change and the port model change both lead to UpdatePortSpeed, which has
            // no statements, so neither currently changes any control.
            UpdatePortSpeed();
        }

        /// <summary>
        /// Handler called when the <see cref="EthernetPortPageModel"/> has been changed.
        /// </summary>
        private void m_portPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdatePortSpeed();
        }

        /// <summary>
        /// Invalidates the view when the test statistics state has changed.
        /// </summary>
        private void m_testStatisticsPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Each ModelChanged handler updates only the controls fed by its own model and leaves
            // the rest of the page untouched.
            UpdateTestControls();
        }

        /// <summary>
        /// Invalidates the view when the through mode electrical state has changed.
        /// </summary>
        private void m_throughModeElectricalPageModel_ModelChanged(object sender, EventArgs e)
        {
            // The electrical and optical handlers both write the same two frequency boxes, so the
            // one that fires last decides what is shown.
            UpdateThroughModeElectricalControls();
        }

        /// <summary>
        /// Invalidates the view when the through mode Optical state has changed.
        /// </summary>
        private void m_throughModeOpticalPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateThroughModeOpticalControls();
        }

        /// <summary>
        /// Invalidates the view when the MacPort2 state has changed.
        /// </summary>
        private void m_macPort2PageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdatePort2MacControls();
        }

        /// <summary>
        /// Invalidates the view when the MacPort1 state has changed.
        /// </summary>
        private void m_macPort1PageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdatePort1MacControls();
        }

        /// <summary>
        /// Updates the port speed controls.
        /// </summary>
        private void UpdatePortSpeed()
        {
        }

        /// <summary>
        /// Updates the test controls.
        /// </summary>
        private void UpdateTestControls()
        {
            // SuspendLayout and ResumeLayout bracket the control updates so the page lays out once
            // after all text and display states change, not once for each property.
            SuspendLayout();
            SetTestControls();
            ResumeLayout();
        }

        /// <summary>
        /// Updates the through Mode electrical controls.
        /// </summary>
        private void UpdateThroughModeElectricalControls()
        {
            this.SuspendLayout();
            this.SetThroughModeElectricalControls();
            this.ResumeLayout();
        }

        /// <summary>
        /// Updates the through mode optical controls.
        /// </summary>
        private void UpdateThroughModeOpticalControls()
        {
            this.SuspendLayout();
            this.SetThroughModeOpticalControls();
            this.ResumeLayout();
        }

        /// <summary>
        /// Updates the Mac port 1 controls.
        /// </summary>
        private void UpdatePort1MacControls()
        {
            // The layout suspension here nests inside the one in UpdateTextControls, and WinForms
            // counts nested suspensions, so layout resumes only after the outer ResumeLayout.
            SuspendLayout();
            // A3000
            DisplayState displayStateTemp = DisplayState.Unsupported;
            // The values start at zero and the display state at Unsupported, so if
            // m_rateUnit.Value is neither 0 nor 7, every utilization box shows the formatted zero
            // with an Unsupported state.
            double currentTemp = 0;
            double avgTemp = 0;
            double minTemp = 0;
            double maxTemp = 0;

            // LoadRateUnit writes 0 for BandwidthRateUnit.Percent and 7 for BandwidthRateUnit.Bps,
            // and this method uses the same two values to pick the percent history or the
            // bits-per-second history.
            if (m_rateUnit.Value == 0)
            {
                currentTemp = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInPercent.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Current));
                avgTemp = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInPercent.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Average));
                minTemp = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInPercent.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Minimum));
                maxTemp = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInPercent.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Maximum));
                displayStateTemp = m_macPort1PageModel.UtilizationDataHistoryInPercent.DisplayState;
            }
            else if (m_rateUnit.Value == 7)
            {
                currentTemp = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInBps.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Current));
                avgTemp = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInBps.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Average));
                minTemp = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInBps.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Minimum));
                maxTemp = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInBps.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Maximum));
                // The bits-per-second values are divided by one million before formatting. For
                // example, a current value of 250,000,000 becomes 250, and 1,500,000 becomes 1.5.
                currentTemp = (currentTemp / 1000000);
                avgTemp = (avgTemp / 1000000);
                minTemp = (minTemp / 1000000);
                maxTemp = (maxTemp / 1000000);
                // The display state comes from the same history that supplied the numbers, so the
                // four boxes share one state.
                displayStateTemp = m_macPort1PageModel.UtilizationDataHistoryInBps.DisplayState;
            }

            // Port 1's MAC model feeds the P1-to-P2 column; all four utilization boxes get the
            // same display state and are formatted through m_doubleFormatter.
            this.m_txtP1ToP2Current.DisplayState = displayStateTemp;
            this.m_txtP1ToP2Current.Text = m_doubleFormatter.GetString(currentTemp);

            this.m_txtP1ToP2Average.DisplayState = displayStateTemp;
            this.m_txtP1ToP2Average.Text = m_doubleFormatter.GetString(avgTemp);

            this.m_txtP1ToP2Minimum.DisplayState = displayStateTemp;
            this.m_txtP1ToP2Minimum.Text = m_doubleFormatter.GetString(minTemp);

            this.m_txtP1ToP2Maximum.DisplayState = displayStateTemp;
            this.m_txtP1ToP2Maximum.Text = m_doubleFormatter.GetString(maxTemp);

            // The frame count ignores the rate unit; its display state and text come straight from
            // the port's TotalRxCount, without the formatter.
            this.m_txtP1ToP2FrameCount.DisplayState = m_macPort1PageModel.TotalRxCount.DisplayState;
            this.m_txtP1ToP2FrameCount.Text = m_macPort1PageModel.TotalRxCount.Value;

            ResumeLayout();

        }

        /// <summary>
        /// Updates the Mac port 2 controls.   
        /// </summary>
        private void UpdatePort2MacControls()
        {
            // This mirrors UpdatePort1MacControls but reads the MAC port 2 model and writes the
            // P2-to-P1 column; changes to the unit handling need to be made in both methods.
            SuspendLayout();
            // A3000
            double currentTemp = 0;
            double avgTemp = 0;
            double minTemp = 0;
            double maxTemp = 0;
            DisplayState displayStateTemp = DisplayState.Unsupported;

            // The same 0 and 7 rate-unit values select the percent or bits-per-second history; any
            // other value leaves zeros and the Unsupported state.
            if (m_rateUnit.Value == 0)
            {
                currentTemp = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInPercent.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Current));
                avgTemp = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInPercent.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Average));
                minTemp = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInPercent.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Minimum));
                maxTemp = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInPercent.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Maximum));
                displayStateTemp = m_macPort2PageModel.UtilizationDataHistoryInPercent.DisplayState;
            }
            else if (m_rateUnit.Value == 7)
            {
                currentTemp = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInBps.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Current));
                avgTemp = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInBps.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Average));
                minTemp = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInBps.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Minimum));
                maxTemp = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInBps.GetValue(SuiConversionEthernet.UtilizationDisplayedResults.Maximum));
                // The division by one million works as in port 1. For example, 80,000,000 is shown
                // as 80.
                currentTemp = (currentTemp / 1000000);
                avgTemp = (avgTemp / 1000000);
                minTemp = (minTemp / 1000000);
                maxTemp = (maxTemp / 1000000);
                displayStateTemp = m_macPort2PageModel.UtilizationDataHistoryInBps.DisplayState;
            }

            this.m_txtP2ToP1Current.DisplayState = displayStateTemp;
            this.m_txtP2ToP1Current.Text = m_doubleFormatter.GetString(currentTemp);

            this.m_txtP2ToP1Average.DisplayState = displayStateTemp;
            this.m_txtP2ToP1Average.Text = m_doubleFormatter.GetString(avgTemp);

            this.m_txtP2ToP1Minimum.DisplayState = displayStateTemp;
            this.m_txtP2ToP1Minimum.Text = m_doubleFormatter.GetString(minTemp);

            this.m_txtP2ToP1Maximum.DisplayState = displayStateTemp;
            this.m_txtP2ToP1Maximum.Text = m_doubleFormatter.GetString(maxTemp);

            // The frame count comes from port 2's TotalRxCount and does not depend on the rate
            // unit.
            this.m_txtP2ToP1FrameCount.DisplayState = m_macPort2PageModel.TotalRxCount.DisplayState;
            this.m_txtP2ToP1FrameCount.Text = m_macPort2PageModel.TotalRxCount.Value;

            ResumeLayout();

        }

        /// <summary>
        /// Sets the through Mode electrical controls.
        /// </summary>
        private void SetThroughModeElectricalControls()
        {
            // The display state is always copied from the model, but the text changes only in the
            // Editable or ReadOnly states; in any other state the box keeps its last text.
            m_txtP1ToP2Frequency.DisplayState = m_throughModeElectricalPageModel.Port1Frequency.DisplayState;
            if ((m_txtP1ToP2Frequency.DisplayState == DisplayState.Editable) || (m_txtP1ToP2Frequency.DisplayState == DisplayState.ReadOnly))
            {
                // The frequency is divided by one million and printed with the default ToString.
                // For example, a value of 125,000,000 is shown as "125" and 156,250,000 as
                // "156.25".
                m_txtP1ToP2Frequency.Text = (m_throughModeElectricalPageModel.Port1Frequency.Value / 1.0E+06).ToString();
            }

            m_txtP2ToP1Frequency.DisplayState = m_throughModeElectricalPageModel.Port2Frequency.DisplayState;
            if ((m_txtP2ToP1Frequency.DisplayState == DisplayState.Editable) || (m_txtP2ToP1Frequency.DisplayState == DisplayState.ReadOnly))
            {
                m_txtP2ToP1Frequency.Text = (m_throughModeElectricalPageModel.Port2Frequency.Value / 1.0E+06).ToString();
            }
        }

        /// <summary>
        /// Sets the through Mode Optical controls.
        /// </summary>
        private void SetThroughModeOpticalControls()
        {
            // This is the optical counterpart of the electrical method and writes the same two
            // frequency boxes, with the same display-state gate and the same division by one
            // million.
            m_txtP1ToP2Frequency.DisplayState = m_throughModeOpticalPageModel.Port1Frequency.DisplayState;
            if ((m_txtP1ToP2Frequency.DisplayState == DisplayState.Editable) || (m_txtP1ToP2Frequency.DisplayState == DisplayState.ReadOnly))
            {
                m_txtP1ToP2Frequency.Text = (m_throughModeOpticalPageModel.Port1Frequency.Value / 1.0E+06).ToString();
            }

            m_txtP2ToP1Frequency.DisplayState = m_throughModeOpticalPageModel.Port2Frequency.DisplayState;
            if ((m_txtP2ToP1Frequency.DisplayState == DisplayState.Editable) || (m_txtP2ToP1Frequency.DisplayState == DisplayState.ReadOnly))
            {
                m_txtP2ToP1Frequency.Text = (m_throughModeOpticalPageModel.Port2Frequency.Value / 1.0E+06).ToString();
            }
        }

        /// <summary>
        /// Sets the test controls.
        /// </summary>
        private void SetTestControls()
        {
            // The start time is formatted as hours and minutes in 24-hour form. For example,
            // 14:05:59 is shown as "14:05", so seconds and the date are dropped.
            m_startTime.DisplayState = m_testStatisticsPageModel.StartTimeTyped.DisplayState;
            m_startTime.Text = m_testStatisticsPageModel.StartTimeTyped.Value.ToString("HH:mm");

            m_statusGlobal.DisplayState = m_testStatisticsPageModel.TestCondition.DisplayState;
            // The literal condition "Idle" is shown as "--"; any other condition text is shown
            // unchanged.
            m_statusGlobal.Text = ((m_testStatisticsPageModel.TestCondition.Value == "Idle") ? "--" : m_testStatisticsPageModel.TestCondition.Value);
        }

        /// <inheritdoc />
        protected override void LoadStrings()
        {
            // LoadRateUnit runs first so that m_rateUnit holds the value matching the MAC port 1
            // model's unit before the combo selection is chosen below. m_rateUnit and
            // m_rateUnitAvailable must already be assigned, which OnInitializeView does before it
            // calls base.OnInitializeView.
            LoadRateUnit();

            m_labelStartTimeLabel.Text = m_testStatisticsPageModel.StartTimeTyped.Label;
            m_lblTestStatus.Text = m_testStatisticsPageModel.TestCondition.Label;

            // The row captions come from the MAC port 1 string loader; each value box's LabelText
            // is set here, not on the separate caption labels.
            m_txtP1ToP2Frequency.LabelText = m_macPort1PageModel.StringLoader.Frequency;
            m_txtP1ToP2Current.LabelText = m_macPort1PageModel.StringLoader.Current;
            m_txtP1ToP2Average.LabelText = m_macPort1PageModel.StringLoader.Average;
            m_txtP1ToP2Maximum.LabelText = m_macPort1PageModel.StringLoader.Maximum;
            m_txtP1ToP2Minimum.LabelText = m_macPort1PageModel.StringLoader.Minimum;
            m_txtP1ToP2FrameCount.LabelText = m_macPort1PageModel.StringLoader.FrameCount;
            m_lblUnit.Text = m_macPort1PageModel.StringLoader.ResultIn;

            // The index stays 0 when the stored unit matches no entry, so the first available unit
            // is selected by default.
            int index = 0;

            // The stored int setting is cast back to BandwidthRateUnit so it can be compared with
            // the entries in the available-unit array.
            BandwidthRateUnit bandWidthRateUnitTemp = (BandwidthRateUnit)m_rateUnit.Value;
            for(int i=0; i < m_rateUnitAvailable.Length; i++)
            {
                // One combo item is added per available unit, in array order, so combo index i
                // always matches m_rateUnitAvailable[i]; the selection handler depends on this.
                m_cbUnit.Items.Add(m_macPort1PageModel.StringLoader.GetBandwidthUnitItem(m_rateUnitAvailable[i]));
                if (m_rateUnitAvailable[i] == bandWidthRateUnitTemp)
                {
                    index = i;
                }

            }
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so this
            // initial selection does not write the setting back.
            m_cbUnit.SelectedIndex = index;
            // The rate label here uses the unit at the selected index of the array, while the
            // selection handler takes it from the interface loader.
            m_lblRate.Text = m_macPort1PageModel.StringLoader.Rate + " (" + m_macPort1PageModel.StringLoader.GetBandwidthUnitItem(m_rateUnitAvailable[index]) + ") ";
        }

        /// <summary>
        /// Loads the rate unit.
        /// </summary>
        private void LoadRateUnit()
        {
            // A3000 - BandWidthRateUnit in Percentage and bps are supported only.
            if (m_macPort1PageModel != null)
            {
                // Only the Bps and Percent units change the setting; any other unit leaves
                // m_rateUnit unchanged, and so does a null MAC port 1 model.
                BandwidthRateUnit bandwidthRateUnit = m_macPort1PageModel.InterfaceLoader.BandWidthRateUnit;

                switch (bandwidthRateUnit)
                {
                    case BandwidthRateUnit.Bps:
                        // This 7 is the value the MAC update methods test for to select the
                        // bits-per-second history.
                        m_rateUnit.Value = 7;
                        break;
                    case BandwidthRateUnit.Percent:
                        // This 0 selects the percent history in the MAC update methods.
                        m_rateUnit.Value = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the UI model.
        /// </summary>
        private void GetPageModels()
        {
            // Each model is looked up by its type and the id value 1; the explicit casts throw
            // InvalidCastException if the provider returns a different type.
            m_testStatisticsPageModel = (TestStatisticsPageModel)(PageModelProvider.GetPageModel(new PageModelID(typeof(TestStatisticsPageModel), 1)));
            m_throughModeElectricalPageModel = (ThroughModeElectricalRJ45PageModel)(PageModelProvider.GetPageModel(new PageModelID(typeof(ThroughModeElectricalRJ45PageModel), 1)));
            m_throughModeOpticalPageModel = (ThroughModeOpticalPageModel)(PageModelProvider.GetPageModel(new PageModelID(typeof(ThroughModeOpticalPageModel), 1)));
            m_macPort1PageModel = (MacPort1PageModel)(base.PageModelProvider.GetPageModel(new PageModelID(typeof(MacPort1PageModel), 1)));
            m_macPort2PageModel = (MacPort2PageModel)(base.PageModelProvider.GetPageModel(new PageModelID(typeof(MacPort2PageModel), 1)));
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
        }

        /// <summary>
        /// Requests the UI model.
        /// </summary>
        private void RequestPageModels()
        {
            // Each of the six models fetched in GetPageModels is requested once here, and Dispose
            // releases the same six.
            m_portPageModel.Request();
            m_testStatisticsPageModel.Request();
            m_throughModeElectricalPageModel.Request();
            m_throughModeOpticalPageModel.Request();
            m_macPort1PageModel.Request();
            m_macPort2PageModel.Request();
        }

        /// <summary>
        /// Updates the text controls.
        /// </summary>
        private void UpdateTextControls()
        {
            // A full refresh runs every update method once; each one brackets its own changes in
            // SuspendLayout and ResumeLayout.
            UpdatePortSpeed();
            UpdateTestControls();
            UpdateThroughModeElectricalControls();
            UpdateThroughModeOpticalControls();
            UpdatePort1MacControls();
            UpdatePort2MacControls();
        }

        /// <inheritdoc />
        protected override void OnInitializeView()
        {
            // The models must be fetched before they are requested, and both must happen before
            // RegisterForEvents or any update method uses the fields.
            GetPageModels();
            RequestPageModels();

            // The setting is looked up by name through the work context's setting manager service,
            // and the explicit cast throws if it is not a SuiSetting<int>.
            m_rateUnit = (SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting(@"ThroughMode_RateUnit");

            // Two units are offered, percent first and Mbps second; this order sets both the combo
            // item order and the default selection at index 0.
            m_rateUnitAvailable = new BandwidthRateUnit[2];
            m_rateUnitAvailable[0] = BandwidthRateUnit.Percent;
            m_rateUnitAvailable[1] = BandwidthRateUnit.Mbps;

            // The page model provider is cast to IThroughModeScenarioModelProvider, so a provider
            // that does not implement it throws InvalidCastException here.
            m_scenarioUIElementsProvider = ((IThroughModeScenarioModelProvider)PageModelProvider).ScenarioUIElementsProvider;

            // The base initialization runs after the models, the setting and the unit array are in
            // place.
            base.OnInitializeView();
            
            // The page is filled once here with the current model values; after that, the
            // ModelChanged handlers keep it up to date.
            UpdateTextControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed and models released only when called from Dispose
            // rather than a finaliser.
            if (disposing && components != null)
            {
                // The designer container holds components created with it; the controls added to
                // Controls are disposed by the base Control disposal.
                components.Dispose();
            }
            // Each model requested in RequestPageModels is released here, once per request.
            if (disposing && m_portPageModel != null)
            {
                // This assumes all six model fields are non-null whenever m_portPageModel is,
                // because GetPageModels assigns all six together.
                m_portPageModel.Release();
                m_testStatisticsPageModel.Release();
                m_throughModeElectricalPageModel.Release();
                m_throughModeOpticalPageModel.Release();
                m_macPort1PageModel.Release();
                m_macPort2PageModel.Release();
                // Only m_portPageModel is cleared, and because it is the guard above, a second
                // Dispose(true) skips the releases instead of releasing the models again.
                m_portPageModel = null;
            }
            // The base disposal runs last, after the models have been released, for both the
            // disposing and the finalizer paths.
            base.Dispose(disposing);
        }
        #endregion Private Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_statusGlobal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblTestStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_startTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_labelStartTimeLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtP2ToP1FrameCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblFrameCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtP2ToP1Frequency = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblFrequency = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtP1ToP2FrameCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtP1ToP2Frequency = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtP2ToP1Minimum = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblMinimum = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtP2ToP1Maximum = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblMaximum = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtP1ToP2Minimum = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtP1ToP2Maximum = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblP2toP1 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtP2ToP1Current = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblCurrent = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtP2ToP1Average = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblAverage = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtP1ToP2Current = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtP1ToP2Average = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblP1toP2 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.SuspendLayout();
            // 
            // m_statusGlobal
            // 
            this.m_statusGlobal.AvsRegistrationName = null;
            this.m_statusGlobal.ControlIDString = "TestStatus";
            this.m_statusGlobal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_statusGlobal.Label = this.m_lblTestStatus;
            this.m_statusGlobal.Location = new System.Drawing.Point(84, 7);
            this.m_statusGlobal.Name = "m_statusGlobal";
            this.m_statusGlobal.Size = new System.Drawing.Size(126, 22);
            this.m_statusGlobal.TabIndex = 99;
            this.m_statusGlobal.TextInputManager = null;
            // 
            // m_lblTestStatus
            // 
            this.m_lblTestStatus.AvsRegistrationName = null;
            this.m_lblTestStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTestStatus.ControlIDString = "TestStatusLabel";
            this.m_lblTestStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblTestStatus.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTestStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTestStatus.Location = new System.Drawing.Point(7, 7);
            this.m_lblTestStatus.Name = "m_lblTestStatus";
            this.m_lblTestStatus.Size = new System.Drawing.Size(75, 22);
            this.m_lblTestStatus.TabIndex = 98;
            this.m_lblTestStatus.Text = "Status";
            this.m_lblTestStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_startTime
            // 
            this.m_startTime.AvsRegistrationName = null;
            this.m_startTime.ControlIDString = "StartTimeValue";
            this.m_startTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_startTime.Label = this.m_labelStartTimeLabel;
            this.m_startTime.Location = new System.Drawing.Point(411, 7);
            this.m_startTime.Name = "m_startTime";
            this.m_startTime.Size = new System.Drawing.Size(131, 22);
            this.m_startTime.TabIndex = 97;
            this.m_startTime.TextInputManager = null;
            // 
            // m_labelStartTimeLabel
            // 
            this.m_labelStartTimeLabel.AvsRegistrationName = null;
            this.m_labelStartTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_labelStartTimeLabel.ControlIDString = "StartTimeLabel";
            this.m_labelStartTimeLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_labelStartTimeLabel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_labelStartTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_labelStartTimeLabel.Location = new System.Drawing.Point(319, 7);
            this.m_labelStartTimeLabel.Name = "m_labelStartTimeLabel";
            this.m_labelStartTimeLabel.Size = new System.Drawing.Size(95, 22);
            this.m_labelStartTimeLabel.TabIndex = 96;
            this.m_labelStartTimeLabel.Text = "Start Time";
            this.m_labelStartTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblUnit
            // 
            this.m_lblUnit.AvsRegistrationName = null;
            this.m_lblUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblUnit.ControlIDString = "UnitLabel";
            this.m_lblUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblUnit.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblUnit.Location = new System.Drawing.Point(319, 38);
            this.m_lblUnit.Name = "m_lblUnit";
            this.m_lblUnit.Size = new System.Drawing.Size(85, 20);
            this.m_lblUnit.TabIndex = 100;
            this.m_lblUnit.Text = "Result In";
            // 
            // m_cbUnit
            // 
            this.m_cbUnit.AvsRegistrationName = null;
            this.m_cbUnit.ControlIDString = "Unit";
            this.m_cbUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbUnit.Label = this.m_lblUnit;
            this.m_cbUnit.Location = new System.Drawing.Point(411, 37);
            this.m_cbUnit.Name = "m_cbUnit";
            this.m_cbUnit.Size = new System.Drawing.Size(131, 23);
            this.m_cbUnit.TabIndex = 101;
            this.m_cbUnit.SelectionChangeCommitted += new EventHandler(this.m_cbUnit_SelectionChangeCommitted);
            // 
            // m_lblRate
            // 
            this.m_lblRate.AvsRegistrationName = null;
            this.m_lblRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblRate.ControlIDString = "Rate";
            this.m_lblRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblRate.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblRate.Location = new System.Drawing.Point(7, 91);
            this.m_lblRate.Name = "m_lblRate";
            this.m_lblRate.Size = new System.Drawing.Size(99, 22);
            this.m_lblRate.TabIndex = 134;
            // 
            // m_txtP2ToP1FrameCount
            // 
            this.m_txtP2ToP1FrameCount.AvsRegistrationName = null;
            this.m_txtP2ToP1FrameCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtP2ToP1FrameCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtP2ToP1FrameCount.ControlIDString = "P2ToP1FrameCount";
            this.m_txtP2ToP1FrameCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtP2ToP1FrameCount.Label = this.m_lblFrameCount;
            this.m_txtP2ToP1FrameCount.Location = new System.Drawing.Point(377, 183);
            this.m_txtP2ToP1FrameCount.Name = "m_txtP2ToP1FrameCount";
            this.m_txtP2ToP1FrameCount.ReadOnly = true;
            this.m_txtP2ToP1FrameCount.Size = new System.Drawing.Size(165, 22);
            this.m_txtP2ToP1FrameCount.TabIndex = 133;
            this.m_txtP2ToP1FrameCount.TabStop = false;
            this.m_txtP2ToP1FrameCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtP2ToP1FrameCount.TextInputManager = null;
            // 
            // m_lblFrameCount
            // 
            this.m_lblFrameCount.AutoEllipsis = true;
            this.m_lblFrameCount.AvsRegistrationName = null;
            this.m_lblFrameCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblFrameCount.ControlIDString = "FrameCount";
            this.m_lblFrameCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblFrameCount.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblFrameCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFrameCount.Location = new System.Drawing.Point(7, 183);
            this.m_lblFrameCount.Name = "m_lblFrameCount";
            this.m_lblFrameCount.Size = new System.Drawing.Size(203, 22);
            this.m_lblFrameCount.TabIndex = 129;
            // 
            // m_txtP2ToP1Frequency
            // 
            this.m_txtP2ToP1Frequency.AvsRegistrationName = null;
            this.m_txtP2ToP1Frequency.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtP2ToP1Frequency.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtP2ToP1Frequency.ControlIDString = "P2ToP1Frequency";
            this.m_txtP2ToP1Frequency.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtP2ToP1Frequency.Label = this.m_lblFrequency;
            this.m_txtP2ToP1Frequency.Location = new System.Drawing.Point(377, 206);
            this.m_txtP2ToP1Frequency.Name = "m_txtP2ToP1Frequency";
            this.m_txtP2ToP1Frequency.ReadOnly = true;
            this.m_txtP2ToP1Frequency.Size = new System.Drawing.Size(165, 22);
            this.m_txtP2ToP1Frequency.TabIndex = 132;
            this.m_txtP2ToP1Frequency.TabStop = false;
            this.m_txtP2ToP1Frequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtP2ToP1Frequency.TextInputManager = null;
            // 
            // m_lblFrequency
            // 
            this.m_lblFrequency.AvsRegistrationName = null;
            this.m_lblFrequency.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFrequency.ControlIDString = "Frequency";
            this.m_lblFrequency.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblFrequency.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblFrequency.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFrequency.Location = new System.Drawing.Point(7, 206);
            this.m_lblFrequency.Name = "m_lblFrequency";
            this.m_lblFrequency.Size = new System.Drawing.Size(203, 22);
            this.m_lblFrequency.TabIndex = 128;
            // 
            // m_txtP1ToP2FrameCount
            // 
            this.m_txtP1ToP2FrameCount.AvsRegistrationName = null;
            this.m_txtP1ToP2FrameCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtP1ToP2FrameCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtP1ToP2FrameCount.ControlIDString = "P1ToP2FrameCount";
            this.m_txtP1ToP2FrameCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtP1ToP2FrameCount.Label = this.m_lblFrameCount;
            this.m_txtP1ToP2FrameCount.Location = new System.Drawing.Point(211, 183);
            this.m_txtP1ToP2FrameCount.Name = "m_txtP1ToP2FrameCount";
            this.m_txtP1ToP2FrameCount.ReadOnly = true;
            this.m_txtP1ToP2FrameCount.Size = new System.Drawing.Size(165, 22);
            this.m_txtP1ToP2FrameCount.TabIndex = 131;
            this.m_txtP1ToP2FrameCount.TabStop = false;
            this.m_txtP1ToP2FrameCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtP1ToP2FrameCount.TextInputManager = null;
            // 
            // m_txtP1ToP2Frequency
            // 
            this.m_txtP1ToP2Frequency.AvsRegistrationName = null;
            this.m_txtP1ToP2Frequency.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtP1ToP2Frequency.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtP1ToP2Frequency.ControlIDString = "P1ToP2Frequency";
            this.m_txtP1ToP2Frequency.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtP1ToP2Frequency.Label = this.m_lblFrequency;
            this.m_txtP1ToP2Frequency.Location = new System.Drawing.Point(211, 206);
            this.m_txtP1ToP2Frequency.Name = "m_txtP1ToP2Frequency";
            this.m_txtP1ToP2Frequency.ReadOnly = true;
            this.m_txtP1ToP2Frequency.Size = new System.Drawing.Size(165, 22);
            this.m_txtP1ToP2Frequency.TabIndex = 130;
            this.m_txtP1ToP2Frequency.TabStop = false;
            this.m_txtP1ToP2Frequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtP1ToP2Frequency.TextInputManager = null;
            // 
            // m_txtP2ToP1Minimum
            // 
            this.m_txtP2ToP1Minimum.AvsRegistrationName = null;
            this.m_txtP2ToP1Minimum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtP2ToP1Minimum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtP2ToP1Minimum.ControlIDString = "P2ToP1Minimum";
            this.m_txtP2ToP1Minimum.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtP2ToP1Minimum.Label = this.m_lblMinimum;
            this.m_txtP2ToP1Minimum.Location = new System.Drawing.Point(377, 137);
            this.m_txtP2ToP1Minimum.Name = "m_txtP2ToP1Minimum";
            this.m_txtP2ToP1Minimum.ReadOnly = true;
            this.m_txtP2ToP1Minimum.Size = new System.Drawing.Size(165, 22);
            this.m_txtP2ToP1Minimum.TabIndex = 127;
            this.m_txtP2ToP1Minimum.TabStop = false;
            this.m_txtP2ToP1Minimum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtP2ToP1Minimum.TextInputManager = null;
            // 
            // m_lblMinimum
            // 
            this.m_lblMinimum.AutoEllipsis = true;
            this.m_lblMinimum.AvsRegistrationName = null;
            this.m_lblMinimum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblMinimum.ControlIDString = "MinimumLabel";
            this.m_lblMinimum.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblMinimum.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblMinimum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMinimum.Location = new System.Drawing.Point(107, 137);
            this.m_lblMinimum.Name = "m_lblMinimum";
            this.m_lblMinimum.Size = new System.Drawing.Size(103, 22);
            this.m_lblMinimum.TabIndex = 123;
            // 
            // m_txtP2ToP1Maximum
            // 
            this.m_txtP2ToP1Maximum.AvsRegistrationName = null;
            this.m_txtP2ToP1Maximum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtP2ToP1Maximum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtP2ToP1Maximum.ControlIDString = "P2ToP1Maximum";
            this.m_txtP2ToP1Maximum.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtP2ToP1Maximum.Label = this.m_lblMaximum;
            this.m_txtP2ToP1Maximum.Location = new System.Drawing.Point(377, 160);
            this.m_txtP2ToP1Maximum.Name = "m_txtP2ToP1Maximum";
            this.m_txtP2ToP1Maximum.ReadOnly = true;
            this.m_txtP2ToP1Maximum.Size = new System.Drawing.Size(165, 22);
            this.m_txtP2ToP1Maximum.TabIndex = 126;
            this.m_txtP2ToP1Maximum.TabStop = false;
            this.m_txtP2ToP1Maximum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtP2ToP1Maximum.TextInputManager = null;
            // 
            // m_lblMaximum
            // 
            this.m_lblMaximum.AvsRegistrationName = null;
            this.m_lblMaximum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblMaximum.ControlIDString = "MaximumLabel";
            this.m_lblMaximum.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblMaximum.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblMaximum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMaximum.Location = new System.Drawing.Point(107, 160);
            this.m_lblMaximum.Name = "m_lblMaximum";
            this.m_lblMaximum.Size = new System.Drawing.Size(103, 22);
            this.m_lblMaximum.TabIndex = 122;
            // 
            // m_txtP1ToP2Minimum
            // 
            this.m_txtP1ToP2Minimum.AvsRegistrationName = null;
            this.m_txtP1ToP2Minimum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtP1ToP2Minimum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtP1ToP2Minimum.ControlIDString = "P1ToP2Minimum";
            this.m_txtP1ToP2Minimum.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtP1ToP2Minimum.Label = this.m_lblMinimum;
            this.m_txtP1ToP2Minimum.Location = new System.Drawing.Point(211, 137);
            this.m_txtP1ToP2Minimum.Name = "m_txtP1ToP2Minimum";
            this.m_txtP1ToP2Minimum.ReadOnly = true;
            this.m_txtP1ToP2Minimum.Size = new System.Drawing.Size(165, 22);
            this.m_txtP1ToP2Minimum.TabIndex = 125;
            this.m_txtP1ToP2Minimum.TabStop = false;
            this.m_txtP1ToP2Minimum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtP1ToP2Minimum.TextInputManager = null;
            // 
            // m_txtP1ToP2Maximum
            // 
            this.m_txtP1ToP2Maximum.AvsRegistrationName = null;
            this.m_txtP1ToP2Maximum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtP1ToP2Maximum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtP1ToP2Maximum.ControlIDString = "P1ToP2Maximum";
            this.m_txtP1ToP2Maximum.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtP1ToP2Maximum.Label = this.m_lblMaximum;
            this.m_txtP1ToP2Maximum.Location = new System.Drawing.Point(211, 160);
            this.m_txtP1ToP2Maximum.Name = "m_txtP1ToP2Maximum";
            this.m_txtP1ToP2Maximum.ReadOnly = true;
            this.m_txtP1ToP2Maximum.Size = new System.Drawing.Size(165, 22);
            this.m_txtP1ToP2Maximum.TabIndex = 124;
            this.m_txtP1ToP2Maximum.TabStop = false;
            this.m_txtP1ToP2Maximum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtP1ToP2Maximum.TextInputManager = null;
            // 
            // m_lblP2toP1
            // 
            this.m_lblP2toP1.AvsRegistrationName = null;
            this.m_lblP2toP1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblP2toP1.ControlIDString = "P2toP1";
            this.m_lblP2toP1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblP2toP1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblP2toP1.ForeColor = System.Drawing.Color.White;
            this.m_lblP2toP1.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.P2_P1_White;
            this.m_lblP2toP1.Location = new System.Drawing.Point(377, 68);
            this.m_lblP2toP1.Name = "m_lblP2toP1";
            this.m_lblP2toP1.Size = new System.Drawing.Size(165, 22);
            this.m_lblP2toP1.TabIndex = 121;
            this.m_lblP2toP1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtP2ToP1Current
            // 
            this.m_txtP2ToP1Current.AvsRegistrationName = null;
            this.m_txtP2ToP1Current.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtP2ToP1Current.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtP2ToP1Current.ControlIDString = "P2ToP1Current";
            this.m_txtP2ToP1Current.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtP2ToP1Current.Label = this.m_lblCurrent;
            this.m_txtP2ToP1Current.Location = new System.Drawing.Point(377, 91);
            this.m_txtP2ToP1Current.Name = "m_txtP2ToP1Current";
            this.m_txtP2ToP1Current.ReadOnly = true;
            this.m_txtP2ToP1Current.Size = new System.Drawing.Size(165, 22);
            this.m_txtP2ToP1Current.TabIndex = 119;
            this.m_txtP2ToP1Current.TabStop = false;
            this.m_txtP2ToP1Current.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtP2ToP1Current.TextInputManager = null;
            // 
            // m_lblCurrent
            // 
            this.m_lblCurrent.AutoEllipsis = true;
            this.m_lblCurrent.AvsRegistrationName = null;
            this.m_lblCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblCurrent.ControlIDString = "CurrentLabel";
            this.m_lblCurrent.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblCurrent.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblCurrent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCurrent.Location = new System.Drawing.Point(107, 91);
            this.m_lblCurrent.Name = "m_lblCurrent";
            this.m_lblCurrent.Size = new System.Drawing.Size(103, 22);
            this.m_lblCurrent.TabIndex = 115;
            // 
            // m_txtP2ToP1Average
            // 
            this.m_txtP2ToP1Average.AvsRegistrationName = null;
            this.m_txtP2ToP1Average.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtP2ToP1Average.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtP2ToP1Average.ControlIDString = "P2ToP1Average";
            this.m_txtP2ToP1Average.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtP2ToP1Average.Label = this.m_lblAverage;
            this.m_txtP2ToP1Average.Location = new System.Drawing.Point(377, 114);
            this.m_txtP2ToP1Average.Name = "m_txtP2ToP1Average";
            this.m_txtP2ToP1Average.ReadOnly = true;
            this.m_txtP2ToP1Average.Size = new System.Drawing.Size(165, 22);
            this.m_txtP2ToP1Average.TabIndex = 118;
            this.m_txtP2ToP1Average.TabStop = false;
            this.m_txtP2ToP1Average.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtP2ToP1Average.TextInputManager = null;
            // 
            // m_lblAverage
            // 
            this.m_lblAverage.AvsRegistrationName = null;
            this.m_lblAverage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAverage.ControlIDString = "AverageLabel";
            this.m_lblAverage.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblAverage.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblAverage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAverage.Location = new System.Drawing.Point(107, 114);
            this.m_lblAverage.Name = "m_lblAverage";
            this.m_lblAverage.Size = new System.Drawing.Size(103, 22);
            this.m_lblAverage.TabIndex = 114;
            // 
            // m_txtP1ToP2Current
            // 
            this.m_txtP1ToP2Current.AvsRegistrationName = null;
            this.m_txtP1ToP2Current.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtP1ToP2Current.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtP1ToP2Current.ControlIDString = "P1ToP2Current";
            this.m_txtP1ToP2Current.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtP1ToP2Current.Label = this.m_lblCurrent;
            this.m_txtP1ToP2Current.Location = new System.Drawing.Point(211, 91);
            this.m_txtP1ToP2Current.Name = "m_txtP1ToP2Current";
            this.m_txtP1ToP2Current.ReadOnly = true;
            this.m_txtP1ToP2Current.Size = new System.Drawing.Size(165, 22);
            this.m_txtP1ToP2Current.TabIndex = 117;
            this.m_txtP1ToP2Current.TabStop = false;
            this.m_txtP1ToP2Current.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtP1ToP2Current.TextInputManager = null;
            // 
            // m_txtP1ToP2Average
            // 
            this.m_txtP1ToP2Average.AvsRegistrationName = null;
            this.m_txtP1ToP2Average.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtP1ToP2Average.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtP1ToP2Average.ControlIDString = "P1ToP2Average";
            this.m_txtP1ToP2Average.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtP1ToP2Average.Label = this.m_lblAverage;
            this.m_txtP1ToP2Average.Location = new System.Drawing.Point(211, 114);
            this.m_txtP1ToP2Average.Name = "m_txtP1ToP2Average";
            this.m_txtP1ToP2Average.ReadOnly = true;
            this.m_txtP1ToP2Average.Size = new System.Drawing.Size(165, 22);
            this.m_txtP1ToP2Average.TabIndex = 116;
            this.m_txtP1ToP2Average.TabStop = false;
            this.m_txtP1ToP2Average.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtP1ToP2Average.TextInputManager = null;
            // 
            // m_lblP1toP2
            // 
            this.m_lblP1toP2.AvsRegistrationName = null;
            this.m_lblP1toP2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblP1toP2.ControlIDString = "P1toP2";
            this.m_lblP1toP2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblP1toP2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblP1toP2.ForeColor = System.Drawing.Color.White;
            this.m_lblP1toP2.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.P1_P2_White;
            this.m_lblP1toP2.Location = new System.Drawing.Point(211, 68);
            this.m_lblP1toP2.Name = "m_lblP1toP2";
            this.m_lblP1toP2.Size = new System.Drawing.Size(165, 22);
            this.m_lblP1toP2.TabIndex = 120;
            this.m_lblP1toP2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ThroughModeResultSummaryPage
            // 
            this.Controls.Add(this.m_lblRate);
            this.Controls.Add(this.m_txtP2ToP1FrameCount);
            this.Controls.Add(this.m_txtP2ToP1Frequency);
            this.Controls.Add(this.m_txtP1ToP2FrameCount);
            this.Controls.Add(this.m_txtP1ToP2Frequency);
            this.Controls.Add(this.m_lblFrameCount);
            this.Controls.Add(this.m_lblFrequency);
            this.Controls.Add(this.m_txtP2ToP1Minimum);
            this.Controls.Add(this.m_txtP2ToP1Maximum);
            this.Controls.Add(this.m_txtP1ToP2Minimum);
            this.Controls.Add(this.m_txtP1ToP2Maximum);
            this.Controls.Add(this.m_lblMinimum);
            this.Controls.Add(this.m_lblMaximum);
            this.Controls.Add(this.m_lblP2toP1);
            this.Controls.Add(this.m_lblP1toP2);
            this.Controls.Add(this.m_txtP2ToP1Current);
            this.Controls.Add(this.m_txtP2ToP1Average);
            this.Controls.Add(this.m_txtP1ToP2Current);
            this.Controls.Add(this.m_txtP1ToP2Average);
            this.Controls.Add(this.m_lblCurrent);
            this.Controls.Add(this.m_lblAverage);
            this.Controls.Add(this.m_lblUnit);
            this.Controls.Add(this.m_cbUnit);
            this.Controls.Add(this.m_statusGlobal);
            this.Controls.Add(this.m_lblTestStatus);
            this.Controls.Add(this.m_startTime);
            this.Controls.Add(this.m_labelStartTimeLabel);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "ThroughModeResultSummaryPage";
            this.Size = new System.Drawing.Size(616, 360);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// This box shows the test condition text, or "--" when the condition is "Idle"; it is
        /// bound to m_lblTestStatus as its label.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_statusGlobal;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTestStatus;
        /// <summary>
        /// The start time box is refreshed by SetTestControls with the hours and minutes of
        /// StartTimeTyped.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_startTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_labelStartTimeLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblUnit;
        /// <summary>
        /// This is a drop-down list whose items are added in LoadStrings from m_rateUnitAvailable;
        /// its SelectionChangeCommitted event updates the rate unit.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbUnit;
        /// <summary>
        /// The rate label's text is built at runtime from the rate caption and the current unit, as
        /// "Rate (unit) ".
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRate;
        /// <summary>
        /// The frame count boxes show each port's TotalRxCount value as the model supplies it, with
        /// no formatting.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP2ToP1FrameCount;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFrameCount;
        /// <summary>
        /// The frequency boxes are written by both the electrical and the optical through-mode
        /// handlers.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP2ToP1Frequency;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFrequency;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP1ToP2FrameCount;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP1ToP2Frequency;
        /// <summary>
        /// The minimum, maximum, current and average boxes are written by UpdatePort1MacControls
        /// for the P1-to-P2 column and by UpdatePort2MacControls for the P2-to-P1 column.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP2ToP1Minimum;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMinimum;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP2ToP1Maximum;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMaximum;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP1ToP2Minimum;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP1ToP2Maximum;
        /// <summary>
        /// The two header labels carry direction images from the project resources and head the
        /// right-hand and left-hand value columns.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblP2toP1;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblP1toP2;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP2ToP1Current;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCurrent;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP2ToP1Average;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblAverage;
        /// <summary>
        /// The P1-to-P2 current and average boxes share their caption labels with the matching
        /// P2-to-P1 boxes.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP1ToP2Current;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP1ToP2Average;

        #endregion
    }
}

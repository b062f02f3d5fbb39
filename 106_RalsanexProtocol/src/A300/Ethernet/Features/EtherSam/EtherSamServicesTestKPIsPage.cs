/*
 * Shows the throughput, jitter and latency statistics of one of ten services, with fail marks and
 * the configured SLA limits, for either a single-ended or a dual two-direction test.
 * OnInitializeView fetches the page models, fills the per-service model arrays and builds a
 * three-row or five-row result grid, setting m_column to match. The overview statistics handler
 * decides whether the shown service's KPI model handlers are attached. Those handlers write cells
 * through EvaluateValue, EvaluateVerdict and EvaluateResult. Picking another service moves the
 * subscriptions to the new m_streamNumber, and UnregisterForEvents releases the models and
 * disposes the grid.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Product86x.Instrument;
using Ralsanex.Protocol.A300.Ethernet.Properties;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.UI;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    /// <summary>
    /// The work is spread over the ProtocolPage overrides below; OnInitializeView has to have run
    /// before RegisterForEvents, because the latter indexes the model arrays the former fills.
    /// </summary>
    public class EtherSamServicesTestKPIsPage : ProtocolPage
    {
        /// <summary>
        /// Service enable Status
        /// </summary>
        private enum ServiceEnableStatus
        {
            /// <summary>
            /// Enable draws the service's cells in black and Disable in gray (see DisableService
            /// and ResetResultTable); Pending is never passed in this class and would fall into the
            /// non-Disable branches.
            /// </summary>
            Enable,
            Disable,
            Pending
        }
        #region Private variables

        /// <summary>
        /// One formatter instance turns every displayed double into text, for throughput, jitter
        /// and latency cells alike.
        /// </summary>
        private readonly DoubleFormatter m_doubleFormatter = new DoubleFormatter(3, true);

        /// <summary>
        /// Local-to-remote KPI models, one per service, indexed by m_streamNumber (0 to 9); they
        /// are model instances 0 to 9 in a single-ended setup and instances 10 to 19 in a dual
        /// setup.
        /// </summary>
        private EtherSamKpisPageModel[] m_etherSamKpisPageModelLR;
        /// <summary>
        /// Remote-to-local KPI models, filled only in a dual setup from instances 0 to 9; otherwise
        /// every entry stays null, which is why the unregister and selection code tests for null.
        /// </summary>
        private EtherSamKpisPageModel[] m_etherSamKpisPageModelRL;
        /// <summary>
        /// Per-service status models; the entry at m_streamNumber supplies the service name, and
        /// entry 0 also supplies the Less15Microsecond text used by every jitter and latency cell.
        /// </summary>
        private EtherSamServicesStatusPageModel[] m_etherSamServicesStatusPageModel;
        private EtherSamOverviewStatisticsPageModel m_etherSamOverviewStatisticsPageModel;
        private ProfilePageModel m_profilePageModelLR;
        private ProfilePageModel m_profilePageModelRL;
        private EtherSamOverviewPageModel m_etherSamOverviewPageModel;
        /// <summary>
        /// Unit used by UpdateThroughputControls to convert bit-per-second readings; the throughput
        /// setters store it just before that call.
        /// </summary>
        private SuiConversion.BandwidthRateUnit m_unit;
        private IEtherSamScenarioUIElementsProvider m_scenarioUIElementsProvider;
        /// <summary>
        /// Zero-based index of the service whose results are shown; it selects the entry in each
        /// per-service array and is cast to ETrafficStreamIdentifier where a stream identifier is
        /// needed.
        /// </summary>
        private int m_streamNumber;
        /// <summary>
        /// Offset of the first value cell in each grid row: 0 in the single-ended layout, 1 in the
        /// dual layout where subitem 0 holds the direction tag. Cells m_column+0 to m_column+4 hold
        /// Current, Average, Minimum, Maximum and Estimate.
        /// </summary>
        private int m_column;
        private bool m_IsSubtest2Enable;
        private bool m_IsSubtest1Enable;
        /// <summary>
        /// Read once in OnInitializeView; it picks the grid layout, the model instance mapping and
        /// whether remote-to-local models are requested, refreshed and released.
        /// </summary>
        private bool m_IsDualTestSetup;
        /// <summary>
        /// Set in OnInitializeView from the expert mode status; when false no fail icons or red
        /// text are drawn and the service verdict indicator is shown as Unsupported.
        /// </summary>
        private bool m_showVerdicts = true;
        /// <summary>
        /// Last overview statistics snapshot; the overview handler compares against it to act only
        /// on changes, and the service selection handler reads it to decide whether to attach KPI
        /// handlers.
        /// </summary>
        private EtherSamOverviewStatisticsData m_oldEtherSamOverviewStatisticsData;
        private ExpertModePageModel m_expertModePageModel;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private A200CompUILabel m_lblserviceverdict;
        private A200CompUILabel m_lblKPIsHeader;
        private A200CompUILabel m_lblDirectionHeader;
        private A200CompUILabel m_lblMaxValueHeader;
        private A200CompUILabel m_lblMinValueHeader;
        private A200CompUILabel m_lblCurrentValueHeader;
        private A200CompUILabel m_lblAverageValueHeader;
        private A200CompUILabel m_lblEstimateHeader;
        private A200CompUIReadOnlyTextBox m_txtServiceverdict;
        private XSortableDetailedListView m_dataGridResult;
        private ServiceSelector m_streamSelector;
        private A200CompUIPassFailIndicator m_passFailServiceVerdict;
        private A200CompUIGroupBox m_gbSlaParameters;
        private A200CompUILabel m_lblmaxlatency;
        private A200CompUILabel m_lblmaxjitter;
        private A200CompUILabel m_lblCIR;
        private A200CompUIReadOnlyTextBox m_txtmaxlatencyLtoR;
        private A200CompUIReadOnlyTextBox m_txtmaxjitterRtoL;
        private A200CompUIReadOnlyTextBox m_txtmaxjitterLtoR;
        private A200CompUIReadOnlyTextBox m_txtCirRtoL;
        private A200CompUIReadOnlyTextBox m_txtCirLtoR;
        private A200CompUILabel m_lbllocaltoremote;
        private A200CompUILabel m_lblremotetolocal;
        #endregion

        #region Constructors


        public EtherSamServicesTestKPIsPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Adds the page to the given container before building its controls, so the container can
        /// dispose it along with its other components.
        /// </summary>
        public EtherSamServicesTestKPIsPage(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
		/// Performs visual element registration for
		/// automation purposes.
		/// </summary>
		protected override void RegisterControlsForAutomation()
        {
            base.RegisterControlsForAutomation();
        }
        #endregion

        #region Event registration handlers

        /// <summary>
        /// Hooks up the page after OnInitializeView has filled the model arrays: stream buttons,
        /// expert mode and overview statistics models, rate unit events, the current stream
        /// selection, then a Request on each KPI model. KPI ModelChanged handlers are not attached
        /// here; the overview statistics handler attaches them for the shown service.
        /// </summary>
        protected override void RegisterForEvents()
        {

            // Only the PushDownButton children of the selector panel are wired; any other control
            // in the panel is skipped.
            foreach (Control c in m_streamSelector.StreamPanel.Controls)
            {
                if (c is PushDownButton)
                {
                    ((PushDownButton)c).CheckedChangeCommitted += new EventHandler(m_streamButtons_CheckedChangeCommitted);
                }
            }
            // The expert mode model is requested here and released in UnregisterForEvents;
            // m_showVerdicts itself was read once in OnInitializeView.
            m_expertModePageModel.Request();
            m_etherSamOverviewStatisticsPageModel.Request();
            m_etherSamOverviewStatisticsPageModel.ModelChanged += etherSamOverviewStatisticsPageModel_ModelChanged;
            // The scenario provider can be null, so its rate unit events are wired only when it
            // exists.
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.RateUnitElementChanged += new EventHandler(m_scenarioUIElementsProvider_RateUnitElementChanged);
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged += new EventHandler(m_scenarioUIElementsProvider_RateUnitElementCollectionChanged);
            }
            //Take into account the values of the models.
            setSelectedStream(m_profilePageModelLR.Stream.SelectedValue);

            // Highlights the buttons of streams whose frame transmission is on, after the line
            // above has checked the button of the stream held by the local profile model.
            setSelectedStreamButton();
            // All ten services are requested, not only the shown one, and UnregisterForEvents
            // releases the same set; remote-to-local models are requested only in a dual setup,
            // where they exist.
            for (int i = 0; i < 10; i++)
            {
                m_etherSamKpisPageModelLR[i].Request();
                if (m_IsDualTestSetup)
                {
                    m_etherSamKpisPageModelRL[i].Request();
                }
            }

        }

        /// <summary>
        /// Undoes RegisterForEvents: rate unit events, expert mode model, overview statistics
        /// handler and model, the shown service's KPI handlers, every KPI model and the stream
        /// buttons, and finally disposes the result grid.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.RateUnitElementChanged -= new EventHandler(m_scenarioUIElementsProvider_RateUnitElementChanged);
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged -= new EventHandler(m_scenarioUIElementsProvider_RateUnitElementCollectionChanged);
            }
            m_expertModePageModel.Release();

            if (m_etherSamOverviewStatisticsPageModel != null)
            {
                m_etherSamOverviewStatisticsPageModel.ModelChanged -= etherSamOverviewStatisticsPageModel_ModelChanged;
                m_etherSamOverviewStatisticsPageModel.Release();
            }
            // Only the shown service's models can carry the KPI handlers, since every path that
            // adds them uses m_streamNumber, so only that entry is detached.
            if (m_etherSamKpisPageModelLR[m_streamNumber] != null)
            {
                m_etherSamKpisPageModelLR[m_streamNumber].ModelChanged -= new EventHandler(m_etherSamKpisPageModelLR_ModelChanged);
            }
            if (m_etherSamKpisPageModelRL[m_streamNumber] != null)
            {
                m_etherSamKpisPageModelRL[m_streamNumber].ModelChanged -= new EventHandler(m_etherSamKpisPageModelRL_ModelChanged);
            }
            //Release models
            for (int i = 0; i < 10; i++)
            {
                if (m_etherSamKpisPageModelLR[i] != null)
                {
                    m_etherSamKpisPageModelLR[i].Release();
                }
                // The dual flag guards the remote-to-local release, matching the Request pattern
                // in RegisterForEvents.
                if (m_IsDualTestSetup && m_etherSamKpisPageModelRL[i] != null)
                {
                    m_etherSamKpisPageModelRL[i].Release();
                }
            }
            foreach (Control c in m_streamSelector.StreamPanel.Controls)
            {
                if (c is PushDownButton)
                {
                    ((PushDownButton)c).CheckedChangeCommitted -= new EventHandler(m_streamButtons_CheckedChangeCommitted);
                }
            }
            // Runs last, after every handler that writes into grid cells has been detached; the
            // grid with its items, subitems and columns is disposed here.
            DisposeResultTable(m_dataGridResult);
        }

        /// <summary>
        /// Switches the shown service when a stream button commits a check change. Handlers are
        /// detached from the old m_streamNumber before it changes, since afterwards the old models
        /// are no longer reached by index; the page is refilled for the new service and handlers
        /// are re-attached only if the last overview snapshot allows statistics.
        /// </summary>
        void m_streamButtons_CheckedChangeCommitted(object sender, EventArgs e)
        {
            ///Unregistering for remaining set of module model events (stream KPIs)
            if (m_etherSamKpisPageModelLR[m_streamNumber] != null)
            {
                m_etherSamKpisPageModelLR[m_streamNumber].ModelChanged -= new EventHandler(m_etherSamKpisPageModelLR_ModelChanged);
            }
            if (m_etherSamKpisPageModelRL[m_streamNumber] != null)
            {
                m_etherSamKpisPageModelRL[m_streamNumber].ModelChanged -= new EventHandler(m_etherSamKpisPageModelRL_ModelChanged);
            }


            // Takes the service from the button text: a button reading 3 gives m_streamNumber 2.
            // The text comes from LoadStrings and must parse as an integer, or Convert.ToInt32
            // throws.
            m_streamNumber = Convert.ToInt32(((PushDownButton)sender).Text) - 1;
            ((PushDownButton)sender).Invalidate();
            // Service name and enabled coloring are refreshed before the stream selection and
            // configured limits are updated.
            setServiceName();

            InitialisePageForSelectedService(m_streamNumber);

            // Keeps the local profile model on the same stream so its limits match the shown
            // service; the remote profile model follows in a dual setup.
            m_profilePageModelLR.Stream.SelectedIndex = m_streamNumber;
            setSelectedStream((ETrafficStreamIdentifier)m_streamNumber);
            setSelectedStreamButton();
            setConfiguredValuesLR(((ETrafficStreamIdentifier)m_streamNumber));
            if (m_IsDualTestSetup)
            {
                m_profilePageModelRL.Stream.SelectedIndex = m_streamNumber;
                setConfiguredValuesRL(((ETrafficStreamIdentifier)m_streamNumber));
            }

            ///Registering for remaining set of module model events (stream KPIs)
            if (m_oldEtherSamOverviewStatisticsData.ShowStatisticSubTest2())
            {
                if (m_etherSamKpisPageModelLR[m_streamNumber] != null)
                {
                    m_etherSamKpisPageModelLR[m_streamNumber].ModelChanged += new EventHandler(m_etherSamKpisPageModelLR_ModelChanged);
                }
                if (m_IsDualTestSetup && m_etherSamKpisPageModelRL[m_streamNumber] != null)
                {
                    m_etherSamKpisPageModelRL[m_streamNumber].ModelChanged += new EventHandler(m_etherSamKpisPageModelRL_ModelChanged);
                }
            }

        }

        /// <summary>
        /// Rebuilds a snapshot of the overview statistics on each change and, only when it differs
        /// from the previous one, attaches or detaches the shown service's KPI handlers according
        /// to ShowStatisticSubTest2. The snapshot is stored every time, so the next comparison and
        /// the service selection handler see the latest state.
        /// </summary>
        private void etherSamOverviewStatisticsPageModel_ModelChanged(object sender, EventArgs e)
        {
            EObjectState testState = m_etherSamOverviewStatisticsPageModel.CurrentSubtestState.Value;
            EtherSamOverviewStatisticsData etherSamOverviewStatisticsData =
                new EtherSamOverviewStatisticsData(testState,
                                                   m_etherSamOverviewStatisticsPageModel.CurrentSubtest.Value,
                                                   m_IsSubtest1Enable,
                                                   m_IsSubtest2Enable,
                                                   m_etherSamOverviewStatisticsPageModel.CurrentGlobalStatus.Value,
                                                   m_IsDualTestSetup, 
                                                   m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestCompletionStatus.Value,
                                                   m_etherSamOverviewStatisticsPageModel.ServicesTestTestCompletionStatus.Value);
            if (!etherSamOverviewStatisticsData.Compare(m_oldEtherSamOverviewStatisticsData))
            {
                if (etherSamOverviewStatisticsData.ShowStatisticSubTest2())
                {
                    ///Registering for remaining set of module model events (stream KPIs)
                    if (m_etherSamKpisPageModelLR[m_streamNumber] != null)
                    {
                        // Removing before adding keeps exactly one subscription when statistics
                        // are already shown, so a repeated true result does not make the handler
                        // run twice per model change.
                        m_etherSamKpisPageModelLR[m_streamNumber].ModelChanged -= new EventHandler(m_etherSamKpisPageModelLR_ModelChanged);
                        m_etherSamKpisPageModelLR[m_streamNumber].ModelChanged += new EventHandler(m_etherSamKpisPageModelLR_ModelChanged);
                    }
                    if (m_IsDualTestSetup && m_etherSamKpisPageModelRL[m_streamNumber] != null)
                    {
                        m_etherSamKpisPageModelRL[m_streamNumber].ModelChanged -= new EventHandler(m_etherSamKpisPageModelRL_ModelChanged);
                        m_etherSamKpisPageModelRL[m_streamNumber].ModelChanged += new EventHandler(m_etherSamKpisPageModelRL_ModelChanged);
                    }
                }
                else
                {
                    ///Unregistering for remaining set of module model events (stream KPIs)
                    if (m_etherSamKpisPageModelLR[m_streamNumber] != null)
                    {
                        m_etherSamKpisPageModelLR[m_streamNumber].ModelChanged -= new EventHandler(m_etherSamKpisPageModelLR_ModelChanged);
                    }
                    if (m_IsDualTestSetup && m_etherSamKpisPageModelRL[m_streamNumber] != null)
                    {
                        m_etherSamKpisPageModelRL[m_streamNumber].ModelChanged -= new EventHandler(m_etherSamKpisPageModelRL_ModelChanged);
                    }
                }
            }
            m_oldEtherSamOverviewStatisticsData = etherSamOverviewStatisticsData;
        }

        /// <summary>
        /// Refreshes the local-to-remote cells of the shown service; a service marked disabled in
        /// the overview statistics has its value area blanked in gray instead, and the service
        /// verdict is recomputed in both cases.
        /// </summary>
        private void m_etherSamKpisPageModelLR_ModelChanged(object sender, EventArgs e)
        {
           
            if (m_etherSamOverviewStatisticsPageModel.ServiceEnableStatus.GetValue((ETrafficStreamIdentifier)m_streamNumber))
            {
                UpdateKpisControlsLR();
            }
            else
            {
                ResetResultTable(m_IsDualTestSetup,ServiceEnableStatus.Disable);
            }
            UpdateServiceVerdict();
        }

        /// <summary>
        /// Remote-to-local counterpart of the handler above; it is attached only in a dual setup.
        /// </summary>
        private void m_etherSamKpisPageModelRL_ModelChanged(object sender, EventArgs e)
        {
            
            if (m_etherSamOverviewStatisticsPageModel.ServiceEnableStatus.GetValue((ETrafficStreamIdentifier)m_streamNumber))
            {
                UpdateKpisControlsRL();
            }
            else
            {
                ResetResultTable(m_IsDualTestSetup, ServiceEnableStatus.Disable);
            }
            UpdateServiceVerdict();
        }

        /// <summary>
        /// Does nothing; only a change of the selected rate unit updates the page, through the
        /// handler below.
        /// </summary>
        void m_scenarioUIElementsProvider_RateUnitElementCollectionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only the CIR caption is refreshed on a unit change; the throughput cells read the
        /// current unit on their next KPI update, while the grid's Rx rate caption keeps the unit
        /// it was built with.
        /// </summary>
        void m_scenarioUIElementsProvider_RateUnitElementChanged(object sender, EventArgs e)
        {
            UpdateDependentControls();
        }
        #endregion

        #region Strings

        /// <summary>
        /// Loads the localized captions for the ten stream buttons, the grid header labels and the
        /// SLA fields.
        /// </summary>
        protected override void LoadStrings()
        {
            IGlobalizationServices stringLoader = WorkContext.Services.GetService<IGlobalizationServices>();
            // The first button reads its text from the EtherSam language table while buttons 2 to
            // 10 read from the Stream table.
            m_streamSelector.StreamButton1.Text = stringLoader.GetString(LanguageEtherSam.ID, "Stream.TrafficStreams.TrafficStreamIdentifier1");
            m_streamSelector.StreamButton2.Text = stringLoader.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier2");
            m_streamSelector.StreamButton3.Text = stringLoader.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier3");
            m_streamSelector.StreamButton4.Text = stringLoader.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier4");
            m_streamSelector.StreamButton5.Text = stringLoader.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier5");
            m_streamSelector.StreamButton6.Text = stringLoader.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier6");
            m_streamSelector.StreamButton7.Text = stringLoader.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier7");
            m_streamSelector.StreamButton8.Text = stringLoader.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier8");
            m_streamSelector.StreamButton9.Text = stringLoader.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier9");
            m_streamSelector.StreamButton10.Text = stringLoader.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier10");

            m_streamSelector.StreamLabel.Text = stringLoader.GetString(LanguageEtherSam.ID,
                                                                           "EtherSam.TitleService2");
            // The jitter and latency captions get a fixed ms unit; the CIR caption takes its rate
            // unit in setTransmitRateUnitLabel instead.
            m_txtmaxjitterLtoR.LabelText = string.Format("{0} ({1})", m_profilePageModelLR.StringLoader.MaxJitter, "ms");

            m_txtmaxlatencyLtoR.LabelText = string.Format("{0} ({1})", stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.MaxLatency"), "ms");
            m_lblserviceverdict.Text = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.ServiceName");
            m_lblKPIsHeader.Text = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.Metrics");
            m_lblCurrentValueHeader.Text = stringLoader.GetString(LanguageRfc.ID, "Rfc.Results.Displayed.Current");
            m_lblMinValueHeader.Text = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.Minimum");
            m_lblMaxValueHeader.Text = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.Maximum");
            m_lblAverageValueHeader.Text = stringLoader.GetString(LanguageRfc.ID, "Rfc.Results.Displayed.Average");
            m_lblEstimateHeader.Text = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.EstimateHeader");

            m_lblDirectionHeader.Text = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.DirectionHeader");

            m_gbSlaParameters.Text = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.SLAParameters");
        }

        /// <summary>
        /// Builds the dual-setup grid: 644 by 132, seven columns and five rows (Rx rate L-&gt;R and
        /// R-&gt;L, jitter L-&gt;R and R-&gt;L, one round-trip latency row). The setters hard-code
        /// these positions: rows 0 and 1 throughput, 2 and 3 jitter, 4 latency, with values from
        /// subitem 1 on.
        /// </summary>
        private void InitializeDtsListView()
        {
            IGlobalizationServices stringLoader = WorkContext.Services.GetService<IGlobalizationServices>();
            string rxRate = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.RxRate");
            string jitter = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.Jitter");
            string latency = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.Latency");
            string UnitMs = stringLoader.GetString(LanguageDesign.ID, "Design.Unit.ms");

            m_dataGridResult.Size = new Size(644, 132);
            m_lblKPIsHeader.Size = new Size(109, 28);
            m_lblKPIsHeader.Location = new Point(m_dataGridResult.Location.X, m_dataGridResult.Location.Y);

            m_lblDirectionHeader.Size = new Size(88, 28);
            m_lblMaxValueHeader.Size = new Size(88, 28);
            m_lblMinValueHeader.Size = new Size(88, 28);
            m_lblCurrentValueHeader.Size = new Size(88, 28);
            m_lblAverageValueHeader.Size = new Size(88, 28);
            m_lblEstimateHeader.Size = new Size(89, 28);
            m_lblDirectionHeader.Visible = true;

            m_lblKPIsHeader.Location = new Point(m_dataGridResult.Location.X, m_dataGridResult.Location.Y);
            // Each label starts after the previous one plus 1 pixel (none after the KPIs label):
            // with the grid at X 6 the labels start at 6, 115, 204, 293, 382, 471 and 560, giving
            // Current, Average, Minimum, Maximum, Estimate in the order of cell offsets m_column+0
            // to +4.
            m_lblDirectionHeader.Location = new Point(m_lblKPIsHeader.Location.X + m_lblKPIsHeader.Width, m_dataGridResult.Location.Y);
            m_lblCurrentValueHeader.Location = new Point(m_lblDirectionHeader.Location.X + m_lblDirectionHeader.Width + 1, m_dataGridResult.Location.Y);
            m_lblAverageValueHeader.Location = new Point(m_lblCurrentValueHeader.Location.X + m_lblCurrentValueHeader.Width + 1, m_dataGridResult.Location.Y);
            m_lblMinValueHeader.Location = new Point(m_lblAverageValueHeader.Location.X + m_lblAverageValueHeader.Width + 1, m_dataGridResult.Location.Y);
            m_lblMaxValueHeader.Location = new Point(m_lblMinValueHeader.Location.X + m_lblMinValueHeader.Width + 1, m_dataGridResult.Location.Y);
            m_lblEstimateHeader.Location = new Point(m_lblMaxValueHeader.Location.X + m_lblMaxValueHeader.Width + 1, m_dataGridResult.Location.Y);


            // The labels sit at the grid's top edge, 28 high against its 30-pixel column header
            // row, and are brought to the front so they are drawn over the grid's own headers.
            m_lblKPIsHeader.BringToFront();
            m_lblDirectionHeader.BringToFront();
            m_lblMaxValueHeader.BringToFront();
            m_lblMinValueHeader.BringToFront();
            m_lblCurrentValueHeader.BringToFront();
            m_lblAverageValueHeader.BringToFront();
            m_lblEstimateHeader.BringToFront();


            
            // The caption column is 110 wide and the rest 89; since columns 1 to 6 share one
            // width, the order in which they are added below does not change the layout.
            XColumnHeader column0 = new XColumnHeader();
            column0.Width = 110;
            XColumnHeader column1 = new XColumnHeader();
            column1.Width = 89;
            XColumnHeader column2 = new XColumnHeader();
            column2.Width = 89;
            XColumnHeader column3 = new XColumnHeader();
            column3.Width = 89;
            XColumnHeader column4 = new XColumnHeader();
            column4.Width = 89;
            XColumnHeader column5 = new XColumnHeader();
            column5.Width = 89;
            XColumnHeader column6 = new XColumnHeader();
            column6.Width = 89;


            m_dataGridResult.Columns.Add(column0);
            m_dataGridResult.Columns.Add(column1);
            m_dataGridResult.Columns.Add(column4);
            m_dataGridResult.Columns.Add(column5);
            m_dataGridResult.Columns.Add(column3);
            m_dataGridResult.Columns.Add(column2);
            m_dataGridResult.Columns.Add(column6);

            

            Color c;
            // The Rx rate caption takes the rate unit in force when the grid is built.
            string BandwidthRateUnit = m_profilePageModelLR.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
            string output = "";
            // Three metric passes; even passes (Rx rate, latency) use one background color and the
            // odd pass (jitter) the other, so both direction rows of a metric share its color.
            for (int i = 0; i <= 2; i++)
            {
                if (i % 2 == 0)
                {
                    c = Color.FromArgb(242, 242, 242);
                }
                else
                {
                    c = Color.FromArgb(216, 230, 245);
                }
                if (i == 0)
                {
                    output = string.Format("{0} ({1})", rxRate, BandwidthRateUnit);
                }
                else if (i == 1)
                {
                    output = string.Format("{0} ({1})", jitter, UnitMs);
                }
                else if (i == 2)
                {
                    output = string.Format("{0} ({1})", latency, UnitMs);
                }

                // Every metric except latency becomes a paired item with one row per direction,
                // while latency becomes a single item, so the Items.Add order yields rows 0 to 4
                // as listed above.
                if (!output.StartsWith(latency))
                {
                    DualDirectionPairedListViewItem itemDuplex = new DualDirectionPairedListViewItem(output.ToString(), "");
                    itemDuplex[Direction.LocalToRemote].StringAlignment = StringAlignment.Center;
                    itemDuplex[Direction.RemoteToLocal].StringAlignment = StringAlignment.Center;

                    itemDuplex.Item1.BackColor = c;
                    itemDuplex.Item2.BackColor = c;

                    // Six subitems per direction: subitem 0 carries the direction tag and subitems
                    // 1 to 5 start empty for the values.
                    for (int j = 0; j < 6; j++)
                    {
                        itemDuplex[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                        itemDuplex[Direction.LocalToRemote].SubItems[j].StringAlignment = StringAlignment.Center;
                        itemDuplex[Direction.LocalToRemote].SubItems[j].BackColor = c;
                        itemDuplex[Direction.LocalToRemote].SubItems[j].IconHorizontalAlignment = HorizontalAlignment.Right;

                        itemDuplex[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                        itemDuplex[Direction.RemoteToLocal].SubItems[j].StringAlignment = StringAlignment.Center;
                        itemDuplex[Direction.RemoteToLocal].SubItems[j].BackColor = c;
                        itemDuplex[Direction.RemoteToLocal].SubItems[j].IconHorizontalAlignment = HorizontalAlignment.Right;
                        
                        if (j != 0)
                        {
                            itemDuplex[Direction.LocalToRemote].SubItems[j].Text = "";
                            itemDuplex[Direction.RemoteToLocal].SubItems[j].Text = "";
                        }
                        else
                        {
                            itemDuplex[Direction.LocalToRemote].SubItems[j].Text = "L->R";
                            itemDuplex[Direction.RemoteToLocal].SubItems[j].Text = "R->L";
                        }
                    }

                    m_dataGridResult.Items.Add(itemDuplex[Direction.LocalToRemote]);
                    m_dataGridResult.Items.Add(itemDuplex[Direction.RemoteToLocal]);
                }
                else
                {
                    
                    // The latency row reads Round-trip in its direction cell (subitem 0) and in
                    // subitem 5, the Estimate cell at m_column+4, which setLatencyControlsLR later
                    // sets to N/A.
                    XListViewItem item = new  XListViewItem(output.ToString());
                    item.StringAlignment = StringAlignment.Center;
                    item.BackColor = c;
                    for (int j = 0; j < 6; j++)
                    {
                        item.SubItems.Add(new XListViewSubItem());
                        item.SubItems[j].StringAlignment = StringAlignment.Center;
                        item.SubItems[j].Text = "";
                        item.SubItems[j].BackColor = c;
                        item.SubItems[j].IconHorizontalAlignment = HorizontalAlignment.Right;
                        if (j == 0)
                        {
                            item.SubItems[j].Text = "Round-trip";
                        }
                        if (j == 5)
                        {
                            item.SubItems[j].Text = "Round-trip";
                        }
                    }
                    m_dataGridResult.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Builds the single-ended grid: 648 by 92, six 108-wide columns and three rows, Rx rate,
        /// jitter and latency at indices 0, 1 and 2, with values from subitem 0 since m_column is
        /// 0; the direction header is hidden.
        /// </summary>
        private void InitializeNonDtsListView()
        {
            IGlobalizationServices stringLoader = WorkContext.Services.GetService<IGlobalizationServices>();
            string rxRate = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.RxRate");
            string jitter = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.Jitter");
            string latency = stringLoader.GetString(LanguageEtherSam.ID, "EtherSam.Latency");
            string UnitMs = stringLoader.GetString(LanguageDesign.ID, "Design.Unit.ms");

            m_dataGridResult.Size = new Size(648, 92);

            m_lblKPIsHeader.Size = new Size(107, 28);
            m_lblMaxValueHeader.Size = new Size(107, 28);
            m_lblMinValueHeader.Size = new Size(107, 28);
            m_lblCurrentValueHeader.Size = new Size(107, 28);
            m_lblAverageValueHeader.Size = new Size(107, 28);
            m_lblEstimateHeader.Size = new Size(108, 28);
            m_lblKPIsHeader.BringToFront();
            m_lblDirectionHeader.BringToFront();
            m_lblMaxValueHeader.BringToFront();
            m_lblMinValueHeader.BringToFront();
            m_lblCurrentValueHeader.BringToFront();
            m_lblAverageValueHeader.BringToFront();
            m_lblEstimateHeader.BringToFront();
            m_lblDirectionHeader.Visible = false;

            // Headers sit 19 pixels above the grid and step by width plus 1: with the grid still
            // at its designer position (6, 200) the KPIs label is at (6, 181), then Current at X
            // 114, and 222, 330, 438 and 546.
            m_lblKPIsHeader.Location = new Point(m_dataGridResult.Location.X, m_dataGridResult.Location.Y - 19);
            m_lblCurrentValueHeader.Location = new Point(m_lblKPIsHeader.Location.X + m_lblKPIsHeader.Width + 1, m_dataGridResult.Location.Y - 19);
            m_lblAverageValueHeader.Location = new Point(m_lblCurrentValueHeader.Location.X + m_lblCurrentValueHeader.Width + 1, m_dataGridResult.Location.Y - 19);
            m_lblMinValueHeader.Location = new Point(m_lblAverageValueHeader.Location.X + m_lblAverageValueHeader.Width + 1, m_dataGridResult.Location.Y - 19);
            m_lblMaxValueHeader.Location = new Point(m_lblMinValueHeader.Location.X + m_lblMinValueHeader.Width + 1, m_dataGridResult.Location.Y - 19);
            m_lblEstimateHeader.Location = new Point(m_lblMaxValueHeader.Location.X + m_lblMaxValueHeader.Width + 1, m_dataGridResult.Location.Y - 19);


            XColumnHeader column0 = new XColumnHeader();
            column0.Width = 108;
            column0.ForeColor = Color.White;
            XColumnHeader column1 = new XColumnHeader();
            column1.Width = 108;
            XColumnHeader column2 = new XColumnHeader();
            column2.Width = 108;
            XColumnHeader column3 = new XColumnHeader();
            column3.Width = 108;
            XColumnHeader column4 = new XColumnHeader();
            column4.Width = 108;
            XColumnHeader column5 = new XColumnHeader();
            column5.Width = 108;

            m_dataGridResult.Columns.Add(column0);
            m_dataGridResult.Columns.Add(column1);
            m_dataGridResult.Columns.Add(column2);
            m_dataGridResult.Columns.Add(column3);
            m_dataGridResult.Columns.Add(column4);
            m_dataGridResult.Columns.Add(column5);
            string BandwidthRateUnit = m_profilePageModelLR.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);


            
            Color c;
            string output = "";
            for (int i = 0; i <= 2; i++)
            {
                if (i % 2 == 0)
                {
                    c = Color.FromArgb(242, 242, 242);
                }
                else
                {
                    c = Color.FromArgb(216, 230, 245);
                }
                if (i == 0)
                {
                    output = string.Format("{0} ({1})", rxRate, BandwidthRateUnit);
                }
                else if (i == 1)
                {
                    output = string.Format("{0} ({1})", jitter, UnitMs);
                }
                else if (i == 2)
                {
                    output = string.Format("{0} ({1})", latency, UnitMs);
                }

                XListViewItem item = new XListViewItem(output.ToString());
                item.StringAlignment = StringAlignment.Center;
                item.BackColor = c;
                // Five empty value subitems per row, indices 0 to 4 matching Current through
                // Estimate.
                for (int j = 0; j < 5; j++)
                {
                    item.SubItems.Add(new XListViewSubItem());
                    item.SubItems[j].StringAlignment = StringAlignment.Center;
                    item.SubItems[j].Text = "";
                    item.SubItems[j].BackColor = c;
                    item.SubItems[j].IconHorizontalAlignment = HorizontalAlignment.Right;
                }
                // Only jitter has an Estimate value, so the Rx rate and latency rows show N/A in
                // the Estimate cell from the start.
                if (output.StartsWith(rxRate) || output.StartsWith(latency))
                {
                    item.SubItems[4].Text = "N/A";
                }
                m_dataGridResult.Items.Add(item);
            }
        }

        /// <summary>
        /// Updates the dependant controls, which current values depend on the current instrument settings.
        /// </summary>
        private void UpdateDependentControls()
        {
            setTransmitRateUnitLabel();
        }

        /// <summary>
        /// Sets the Transmit Rate Unit Label
        /// </summary>
        private void setTransmitRateUnitLabel()
        {
            // Reads the rate unit from the scenario provider each time, so the CIR caption follows
            // a unit chosen after the page was built.
            string BandwidthRateUnit = m_profilePageModelLR.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
            m_txtCirLtoR.LabelText = string.Format("{0} ({1})", m_profilePageModelLR.StringLoader.CIR, BandwidthRateUnit);
        }


        #endregion

        #region KPIs


        /// <summary>
        /// Fills the three local-to-remote metrics of the shown service; each setter reads the
        /// models at m_streamNumber and writes fixed grid rows.
        /// </summary>
        private void UpdateKpisControlsLR()
        {
            setThroughputControlsLR();
            setJitterControlsLR();
            setLatencyControlsLR();
        }
        /// <summary>
        /// No latency setter here: latency has a single round-trip row, written from the
        /// local-to-remote side.
        /// </summary>
        private void UpdateKpisControlsRL()
        {
            setThroughputControlsRL();
            setJitterControlsRL();
        }

        /// <summary>
        /// Sets the service pass/fail indicator. Its display state comes from the remote-to-local
        /// model in a dual setup, from the local-to-remote model otherwise, or is Unsupported when
        /// verdicts are hidden. A real verdict is shown only in the Editable and ReadOnly states,
        /// and in a dual setup both directions must pass: L-&gt;R true with R-&gt;L false gives
        /// fail. Any other state shows the status for false.
        /// </summary>
        private void UpdateServiceVerdict()
        {
            if (m_showVerdicts)
            {
                if (m_IsDualTestSetup)
                {
                    m_passFailServiceVerdict.DisplayState = m_etherSamKpisPageModelRL[m_streamNumber].StreamVerdict.DisplayState;
                }
                else
                {
                    m_passFailServiceVerdict.DisplayState = m_etherSamKpisPageModelLR[m_streamNumber].StreamVerdict.DisplayState;
                }
            }
            else
            {
                m_passFailServiceVerdict.DisplayState = DisplayState.Unsupported;
            }
            if (m_passFailServiceVerdict.DisplayState == DisplayState.Editable || m_passFailServiceVerdict.DisplayState == DisplayState.ReadOnly)
            {
                bool verdict = m_etherSamKpisPageModelLR[m_streamNumber].StreamVerdict.Value;
                if (m_IsDualTestSetup)
                {
                    verdict = m_etherSamKpisPageModelLR[m_streamNumber].StreamVerdict.Value && m_etherSamKpisPageModelRL[m_streamNumber].StreamVerdict.Value;
                }
                else
                {
                    verdict = m_etherSamKpisPageModelLR[m_streamNumber].StreamVerdict.Value;
                }
                m_passFailServiceVerdict.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(verdict);
            }
            else
            {
                m_passFailServiceVerdict.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(false);
            }
        }
        #endregion

        #region Stream selection
        /// <summary>
        /// Checks the selector button for a stream identifier; values outside the ten listed
        /// identifiers change nothing.
        /// </summary>
        private void setSelectedStream(ETrafficStreamIdentifier streamIdentifier)
        {
            switch (streamIdentifier)
            {
                case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
                    m_streamSelector.StreamButton1.Checked = true;
                    break;

                case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
                    m_streamSelector.StreamButton2.Checked = true;
                    break;

                case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
                    m_streamSelector.StreamButton3.Checked = true;
                    break;

                case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
                    m_streamSelector.StreamButton4.Checked = true;
                    break;

                case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
                    m_streamSelector.StreamButton5.Checked = true;
                    break;

                case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
                    m_streamSelector.StreamButton6.Checked = true;
                    break;

                case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
                    m_streamSelector.StreamButton7.Checked = true;
                    break;

                case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
                    m_streamSelector.StreamButton8.Checked = true;
                    break;

                case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
                    m_streamSelector.StreamButton9.Checked = true;
                    break;

                case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
                    m_streamSelector.StreamButton10.Checked = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Highlights each of the ten stream buttons whose frame transmission flag is set in the
        /// local profile model and clears the highlight of the others.
        /// </summary>
        private void setSelectedStreamButton()
        {
            for (ETrafficStreamIdentifier streamIdentifier = ETrafficStreamIdentifier.TrafficStreamIdentifier1; streamIdentifier <= ETrafficStreamIdentifier.TrafficStreamIdentifier10; ++streamIdentifier)
            {
                bool showStream = m_profilePageModelLR.FrameTransmissionTyped.GetValue(streamIdentifier);
                switch (streamIdentifier)
                {
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
                        m_streamSelector.StreamButton1.Highlighted = showStream;
                        break;

                    case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
                        m_streamSelector.StreamButton2.Highlighted = showStream;
                        break;

                    case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
                        m_streamSelector.StreamButton3.Highlighted = showStream;
                        break;

                    case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
                        m_streamSelector.StreamButton4.Highlighted = showStream;
                        break;

                    case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
                        m_streamSelector.StreamButton5.Highlighted = showStream;
                        break;

                    case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
                        m_streamSelector.StreamButton6.Highlighted = showStream;
                        break;

                    case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
                        m_streamSelector.StreamButton7.Highlighted = showStream;
                        break;

                    case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
                        m_streamSelector.StreamButton8.Highlighted = showStream;
                        break;

                    case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
                        m_streamSelector.StreamButton9.Highlighted = showStream;
                        break;

                    case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
                        m_streamSelector.StreamButton10.Highlighted = showStream;
                        break;

                    default:
                        break;
                }
            }
            try
            {
                SuspendLayout();
            }
            finally
            {
                ResumeLayout();
            }
        }
        /// <summary>
        /// Writes the local-to-remote throughput row, row 0 in both layouts. In Percent the
        /// throughput table's values are shown as they are; in Mbps or Gbps the bandwidth table is
        /// converted by UpdateThroughputControls; any other unit leaves the row unchanged.
        /// </summary>
        private void setThroughputControlsLR()
        {
            ReadOnlyCollection<TableRowDoubleModelelement> rows = m_etherSamKpisPageModelLR[m_streamNumber].ResultsThroughputTable.Rows;
            switch (m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Percent:
                    {
                        rows = m_etherSamKpisPageModelLR[m_streamNumber].ResultsThroughputTable.Rows;
                        // Current, Average, Minimum and Maximum go to the cells at m_column+0 to
                        // +3, the average throughput verdict marks the Average cell, and Estimate
                        // is N/A.
                        m_dataGridResult.Items[0].SubItems[m_column + 0].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Current"]), m_etherSamKpisPageModelLR[m_streamNumber].ResultsThroughputTable.DisplayState);
                        m_dataGridResult.Items[0].SubItems[m_column + 1].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Average"]), m_etherSamKpisPageModelLR[m_streamNumber].ResultsThroughputTable.DisplayState);
                        m_dataGridResult.Items[0].SubItems[m_column + 1].Icon = EvaluateVerdict(m_etherSamKpisPageModelLR[m_streamNumber].AverageThroughputVerdict.Value, m_etherSamKpisPageModelLR[m_streamNumber].AverageThroughputVerdict.DisplayState);
                        m_dataGridResult.Items[0].SubItems[m_column + 1].ForeColor = EvaluateResult(m_etherSamKpisPageModelLR[m_streamNumber].AverageThroughputVerdict.Value, m_etherSamKpisPageModelLR[m_streamNumber].AverageThroughputVerdict.DisplayState);
                        m_dataGridResult.Items[0].SubItems[m_column + 2].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Minimum"]), m_etherSamKpisPageModelLR[m_streamNumber].ResultsThroughputTable.DisplayState);
                        m_dataGridResult.Items[0].SubItems[m_column + 3].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Maximum"]), m_etherSamKpisPageModelLR[m_streamNumber].ResultsThroughputTable.DisplayState);
                        m_dataGridResult.Items[0].SubItems[m_column + 4].Text = "N/A";
                        break;
                    }

                case SuiConversion.BandwidthRateUnit.Mbps:
                    {
                        rows = m_etherSamKpisPageModelLR[m_streamNumber].ResultsThroughputBandwidthTable.Rows;
                        // m_unit must be set before the call, because UpdateThroughputControls
                        // converts with it.
                        m_unit = SuiConversion.BandwidthRateUnit.Mbps;
                        UpdateThroughputControls(rows, Direction.LocalToRemote, m_etherSamKpisPageModelLR[m_streamNumber].ResultsThroughputBandwidthTable.DisplayState);
                    }
                    break;

                case SuiConversion.BandwidthRateUnit.Gbps:
                    {
                        rows = m_etherSamKpisPageModelLR[m_streamNumber].ResultsThroughputBandwidthTable.Rows;
                        m_unit = SuiConversion.BandwidthRateUnit.Gbps;
                        UpdateThroughputControls(rows, Direction.LocalToRemote, m_etherSamKpisPageModelLR[m_streamNumber].ResultsThroughputBandwidthTable.DisplayState);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the local-to-remote jitter row: row 2 in the dual layout, after the two
        /// throughput rows, and row 1 otherwise. Any statistic below 0.015 shows the
        /// Less15Microsecond text instead of a number, so an Average of 0.01 shows that text while
        /// 0.2 is formatted. Every text still passes through EvaluateValue, so a pending table
        /// shows --.
        /// </summary>
        private void setJitterControlsLR()
        {
            ReadOnlyCollection<TableRowDoubleModelelement> rows = m_etherSamKpisPageModelLR[m_streamNumber].ResultsJitterTable.Rows;
            DisplayState displayState = m_etherSamKpisPageModelLR[m_streamNumber].ResultsJitterTable.DisplayState;
            int index = 0;
            if (m_IsDualTestSetup)
            {
                index = 2;
            }
            else
            {
                index = 1;
            }
            string less15Microsecond = m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond;
            if (rows[0]["Current"] < 0.015)
            {
                m_dataGridResult.Items[index].SubItems[m_column + 0].Text = EvaluateValue(less15Microsecond, displayState);
            }
            else
            {
                m_dataGridResult.Items[index].SubItems[m_column + 0].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Current"]), displayState);
            }

            if (rows[0]["Average"] < 0.015)
            {
                m_dataGridResult.Items[index].SubItems[m_column + 1].Text = EvaluateValue(less15Microsecond, displayState);
            }
            else
            {
                m_dataGridResult.Items[index].SubItems[m_column + 1].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Average"]), displayState);
            }

            if (rows[0]["Minimum"] < 0.015)
            {
                m_dataGridResult.Items[index].SubItems[m_column + 2].Text = EvaluateValue(less15Microsecond, displayState);
            }
            else
            {
                m_dataGridResult.Items[index].SubItems[m_column + 2].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Minimum"]), displayState);
            }
            if (rows[0]["Maximum"] < 0.015)
            {
                m_dataGridResult.Items[index].SubItems[m_column + 3].Text = EvaluateValue(less15Microsecond, displayState);
            }
            else
            {
                m_dataGridResult.Items[index].SubItems[m_column + 3].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Maximum"]), displayState);
            }

            // The maximum jitter verdict marks the Maximum cell with a fail icon and red text when
            // it fails.
            m_dataGridResult.Items[index].SubItems[m_column + 3].Icon = EvaluateVerdict(m_etherSamKpisPageModelLR[m_streamNumber].MaxJitterVerdict.Value, m_etherSamKpisPageModelLR[m_streamNumber].MaxJitterVerdict.DisplayState);
            m_dataGridResult.Items[index].SubItems[m_column + 3].ForeColor = EvaluateResult(m_etherSamKpisPageModelLR[m_streamNumber].MaxJitterVerdict.Value, m_etherSamKpisPageModelLR[m_streamNumber].MaxJitterVerdict.DisplayState);

            if (rows[0]["Estimate"] < 0.015)
            {
                m_dataGridResult.Items[index].SubItems[m_column + 4].Text = EvaluateValue(less15Microsecond, displayState);
            }
            else
            {
                m_dataGridResult.Items[index].SubItems[m_column + 4].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Estimate"]), displayState);
            }
        }
        /// <summary>
        /// Writes the latency row: row 4, the round-trip row, in the dual layout and row 2
        /// otherwise. Values of 0 or less show NotMeasurable, values above 0 but under 0.015 the
        /// Less15Microsecond text, and others the formatted number; so -1 gives NotMeasurable, 0.01
        /// the short-value text and 0.5 a number.
        /// </summary>
        private void setLatencyControlsLR()
        {
            int index;
            if (m_IsDualTestSetup)
            {
                index = 4;
            }
            else
            {
                index = 2;
            }
            ReadOnlyCollection<TableRowDoubleModelelement> rows = m_etherSamKpisPageModelLR[m_streamNumber].ResultsLatencyTable.Rows;
            DisplayState displayState = m_etherSamKpisPageModelLR[m_streamNumber].ResultsLatencyTable.DisplayState;
            string less15Microsecond = m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond;


            if (rows[0]["Current"] < 0.015)
            {
                if (rows[0]["Current"] <= 0)
                {
                    m_dataGridResult.Items[index].SubItems[m_column + 0].Text = EvaluateValue(m_etherSamOverviewPageModel.StringLoader.NotMeasurable, displayState);
                }
                else
                {
                    m_dataGridResult.Items[index].SubItems[m_column + 0].Text = EvaluateValue(less15Microsecond, displayState);
                }
            }
            else
            {
                m_dataGridResult.Items[index].SubItems[m_column + 0].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Current"]), displayState);
            }

            if (rows[0]["Average"] < 0.015)
            {
                if (rows[0]["Average"] <= 0)
                {
                    m_dataGridResult.Items[index].SubItems[m_column + 1].Text = EvaluateValue(m_etherSamOverviewPageModel.StringLoader.NotMeasurable, displayState);
                }
                else
                {
                    m_dataGridResult.Items[index].SubItems[m_column + 1].Text = EvaluateValue(less15Microsecond, displayState);
                }
            }
            else
            {
                m_dataGridResult.Items[index].SubItems[m_column + 1].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Average"]), displayState);
            }

            if (rows[0]["Minimum"] < 0.015)
            {
                if (rows[0]["Minimum"] <= 0)
                {
                    m_dataGridResult.Items[index].SubItems[m_column + 2].Text = EvaluateValue(m_etherSamOverviewPageModel.StringLoader.NotMeasurable, displayState);
                }
                else
                {
                    m_dataGridResult.Items[index].SubItems[m_column + 2].Text = EvaluateValue(less15Microsecond, displayState);
                }
            }
            else
            {
                m_dataGridResult.Items[index].SubItems[m_column + 2].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Minimum"]), displayState);
            }

            // The verdict icon and color are set before the Maximum text so that the NotMeasurable
            // case below can clear them again.
            m_dataGridResult.Items[index].SubItems[m_column + 3].Icon = EvaluateVerdict(m_etherSamKpisPageModelLR[m_streamNumber].MaxLatencyVerdict.Value, m_etherSamKpisPageModelLR[m_streamNumber].MaxLatencyVerdict.DisplayState);
            m_dataGridResult.Items[index].SubItems[m_column + 3].ForeColor = EvaluateResult(m_etherSamKpisPageModelLR[m_streamNumber].MaxLatencyVerdict.Value, m_etherSamKpisPageModelLR[m_streamNumber].MaxLatencyVerdict.DisplayState);
            if (rows[0]["Maximum"] < 0.015)
            {
                if (rows[0]["Maximum"] <= 0)
                {
                    m_dataGridResult.Items[index].SubItems[m_column + 3].Text = EvaluateValue(m_etherSamOverviewPageModel.StringLoader.NotMeasurable, displayState);
                    // The text check matters because EvaluateValue returns -- or an empty string
                    // for a pending or unsupported table; only when NotMeasurable is actually
                    // shown is the fail mark removed and the text set black.
                    if (m_dataGridResult.Items[index].SubItems[m_column + 3].Text.Equals(m_etherSamOverviewPageModel.StringLoader.NotMeasurable))
                    {
                        m_dataGridResult.Items[index].SubItems[m_column + 3].Icon = null;
                        m_dataGridResult.Items[index].SubItems[m_column + 3].ForeColor = Color.Black;
                    }
                }
                else
                {
                    m_dataGridResult.Items[index].SubItems[m_column + 3].Text = EvaluateValue(less15Microsecond, displayState);
                }
            }
            else
            {
                m_dataGridResult.Items[index].SubItems[m_column + 3].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Maximum"]), displayState);
            }

            // Latency has no estimate, so the Estimate cell is set to N/A on every update.
            m_dataGridResult.Items[index].SubItems[m_column + 4].Text = "N/A";
        }

        /// <summary>
        /// Writes the remote-to-local throughput row, row 1, the R-&gt;L Rx rate row of the dual
        /// layout; it is reached only through the remote-to-local handler, which is attached only
        /// in a dual setup.
        /// </summary>
        private void setThroughputControlsRL()
        {
            ReadOnlyCollection<TableRowDoubleModelelement> rows = m_etherSamKpisPageModelRL[m_streamNumber].ResultsThroughputTable.Rows;
            switch (m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Percent:
                    {
                        rows = m_etherSamKpisPageModelRL[m_streamNumber].ResultsThroughputTable.Rows;
                        m_dataGridResult.Items[1].SubItems[m_column + 0].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Current"]), m_etherSamKpisPageModelRL[m_streamNumber].ResultsThroughputTable.DisplayState);
                        m_dataGridResult.Items[1].SubItems[m_column + 1].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Average"]), m_etherSamKpisPageModelRL[m_streamNumber].ResultsThroughputTable.DisplayState);
                        m_dataGridResult.Items[1].SubItems[m_column + 1].Icon = EvaluateVerdict(m_etherSamKpisPageModelRL[m_streamNumber].AverageThroughputVerdict.Value, m_etherSamKpisPageModelRL[m_streamNumber].AverageThroughputVerdict.DisplayState);
                        m_dataGridResult.Items[1].SubItems[m_column + 1].ForeColor = EvaluateResult(m_etherSamKpisPageModelRL[m_streamNumber].AverageThroughputVerdict.Value, m_etherSamKpisPageModelRL[m_streamNumber].AverageThroughputVerdict.DisplayState);
                        m_dataGridResult.Items[1].SubItems[m_column + 2].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Minimum"]), m_etherSamKpisPageModelRL[m_streamNumber].ResultsThroughputTable.DisplayState);
                        m_dataGridResult.Items[1].SubItems[m_column + 3].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Maximum"]), m_etherSamKpisPageModelRL[m_streamNumber].ResultsThroughputTable.DisplayState);
                        m_dataGridResult.Items[1].SubItems[m_column + 4].Text = "N/A";
                        break;
                    }

                case SuiConversion.BandwidthRateUnit.Mbps:
                    {
                        rows = m_etherSamKpisPageModelRL[m_streamNumber].ResultsThroughputBandwidthTable.Rows;
                        m_unit = SuiConversion.BandwidthRateUnit.Mbps;
                        UpdateThroughputControls(rows, Direction.RemoteToLocal, m_etherSamKpisPageModelRL[m_streamNumber].ResultsThroughputBandwidthTable.DisplayState);
                    }
                    break;

                case SuiConversion.BandwidthRateUnit.Gbps:
                    {
                        rows = m_etherSamKpisPageModelRL[m_streamNumber].ResultsThroughputBandwidthTable.Rows;
                        m_unit = SuiConversion.BandwidthRateUnit.Gbps;
                        UpdateThroughputControls(rows, Direction.RemoteToLocal, m_etherSamKpisPageModelRL[m_streamNumber].ResultsThroughputBandwidthTable.DisplayState);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the remote-to-local jitter row, row 3 of the dual layout, with the same 0.015
        /// rule and maximum jitter verdict mark as the local-to-remote jitter row.
        /// </summary>
        private void setJitterControlsRL()
        {
            ReadOnlyCollection<TableRowDoubleModelelement> rows = m_etherSamKpisPageModelRL[m_streamNumber].ResultsJitterTable.Rows;
            DisplayState displayState = m_etherSamKpisPageModelRL[m_streamNumber].ResultsJitterTable.DisplayState;
            string less15Microsecond = m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond;
            if (rows[0]["Current"] < 0.015)
            {
                m_dataGridResult.Items[3].SubItems[m_column + 0].Text = EvaluateValue(less15Microsecond, displayState);
            }
            else
            {
                m_dataGridResult.Items[3].SubItems[m_column + 0].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Current"]), displayState);
            }

            if (rows[0]["Average"] < 0.015)
            {
                m_dataGridResult.Items[3].SubItems[m_column + 1].Text = EvaluateValue(less15Microsecond, displayState);
            }
            else
            {
                m_dataGridResult.Items[3].SubItems[m_column + 1].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Average"]), displayState);
            }

            if (rows[0]["Minimum"] < 0.015)
            {
                m_dataGridResult.Items[3].SubItems[m_column + 2].Text = EvaluateValue(less15Microsecond, displayState);
            }
            else
            {
                m_dataGridResult.Items[3].SubItems[m_column + 2].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Minimum"]), displayState);
            }
            if (rows[0]["Maximum"] < 0.015)
            {
                m_dataGridResult.Items[3].SubItems[m_column + 3].Text = EvaluateValue(less15Microsecond, displayState);
            }
            else
            {
                m_dataGridResult.Items[3].SubItems[m_column + 3].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Maximum"]), displayState);
            }

            m_dataGridResult.Items[3].SubItems[m_column + 3].Icon = EvaluateVerdict(m_etherSamKpisPageModelRL[m_streamNumber].MaxJitterVerdict.Value, m_etherSamKpisPageModelRL[m_streamNumber].MaxJitterVerdict.DisplayState);
            m_dataGridResult.Items[3].SubItems[m_column + 3].ForeColor = EvaluateResult(m_etherSamKpisPageModelRL[m_streamNumber].MaxJitterVerdict.Value, m_etherSamKpisPageModelRL[m_streamNumber].MaxJitterVerdict.DisplayState);

            if (rows[0]["Estimate"] < 0.015)
            {
                m_dataGridResult.Items[3].SubItems[m_column + 4].Text = EvaluateValue(less15Microsecond, displayState);
            }
            else
            {
                m_dataGridResult.Items[3].SubItems[m_column + 4].Text = EvaluateValue(m_doubleFormatter.GetString(rows[0]["Estimate"]), displayState);
            }
        }

        /// <summary>
        /// Shared bandwidth path for both directions: LocalToRemote writes row 0 with the
        /// local-to-remote average throughput verdict, RemoteToLocal row 1 with the remote-to-local
        /// one. Each bit-per-second statistic is converted to m_unit before formatting, so the
        /// caller must have set m_unit; Estimate is N/A.
        /// </summary>
        private void UpdateThroughputControls(ReadOnlyCollection<TableRowDoubleModelelement> rows, Direction direction, DisplayState throughputDisplayState)
        {
            int index = 0;
            if (direction == Direction.LocalToRemote)
            {
                index = 0;
                m_dataGridResult.Items[index].SubItems[m_column + 1].Icon = EvaluateVerdict(m_etherSamKpisPageModelLR[m_streamNumber].AverageThroughputVerdict.Value, m_etherSamKpisPageModelLR[m_streamNumber].AverageThroughputVerdict.DisplayState);
                m_dataGridResult.Items[index].SubItems[m_column + 1].ForeColor = EvaluateResult(m_etherSamKpisPageModelLR[m_streamNumber].AverageThroughputVerdict.Value, m_etherSamKpisPageModelLR[m_streamNumber].AverageThroughputVerdict.DisplayState);
            }
            else
            {
                index = 1;
                m_dataGridResult.Items[index].SubItems[m_column + 1].Icon = EvaluateVerdict(m_etherSamKpisPageModelRL[m_streamNumber].AverageThroughputVerdict.Value, m_etherSamKpisPageModelRL[m_streamNumber].AverageThroughputVerdict.DisplayState);
                m_dataGridResult.Items[index].SubItems[m_column + 1].ForeColor = EvaluateResult(m_etherSamKpisPageModelRL[m_streamNumber].AverageThroughputVerdict.Value, m_etherSamKpisPageModelRL[m_streamNumber].AverageThroughputVerdict.DisplayState);
            }

            m_dataGridResult.Items[index].SubItems[m_column + 0].Text = EvaluateValue(m_doubleFormatter.GetString(SuiConversion.ConvertBitpsToBandwidthRateUnit(rows[0]["Current"], (int)m_unit)), throughputDisplayState);
            m_dataGridResult.Items[index].SubItems[m_column + 1].Text = EvaluateValue(m_doubleFormatter.GetString(SuiConversion.ConvertBitpsToBandwidthRateUnit(rows[0]["Average"], (int)m_unit)), throughputDisplayState);
            m_dataGridResult.Items[index].SubItems[m_column + 2].Text = EvaluateValue(m_doubleFormatter.GetString(SuiConversion.ConvertBitpsToBandwidthRateUnit(rows[0]["Minimum"], (int)m_unit)), throughputDisplayState);
            m_dataGridResult.Items[index].SubItems[m_column + 3].Text = EvaluateValue(m_doubleFormatter.GetString(SuiConversion.ConvertBitpsToBandwidthRateUnit(rows[0]["Maximum"], (int)m_unit)), throughputDisplayState);
            m_dataGridResult.Items[index].SubItems[m_column + 4].Text = "N/A";
        }

        #endregion

        #region Service Information

        /// <summary>
        /// Shows the name of the service at m_streamNumber with the display state its status model
        /// gives.
        /// </summary>
        private void setServiceName()
        {
            m_txtServiceverdict.DisplayState = m_etherSamServicesStatusPageModel[m_streamNumber].ServiceName.DisplayState;
            m_txtServiceverdict.Text = m_etherSamServicesStatusPageModel[m_streamNumber].ServiceName.Value;
        }

        /// <summary>
        /// Fills the local-to-remote SLA fields for a stream. CIR uses the local port speed and
        /// current rate unit. The jitter text comes from the remote profile model in a dual setup
        /// and from the local one otherwise, while its display state and the latency field come
        /// from the local profile model.
        /// </summary>
        private void setConfiguredValuesLR(ETrafficStreamIdentifier SelectedStream)
        {
            m_txtCirLtoR.DisplayState = m_profilePageModelLR.CIR.GetDisplayState(SelectedStream);
            m_txtCirLtoR.Text = m_profilePageModelLR.CIR.GetValue(SelectedStream, (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed), m_scenarioUIElementsProvider.CurrentRateUnit);

            ProfilePageModel PageModel = m_profilePageModelLR;
            if (m_IsDualTestSetup)
            {
                PageModel = m_profilePageModelRL;
            }
            else
            {
                PageModel = m_profilePageModelLR;
            }
            m_txtmaxjitterLtoR.DisplayState = m_profilePageModelLR.MaxJitter.GetDisplayState(SelectedStream);
            m_txtmaxjitterLtoR.Text = PageModel.MaxJitter.GetValue(SelectedStream);

            m_txtmaxlatencyLtoR.DisplayState = m_profilePageModelLR.RoundTripLatency.GetDisplayState(SelectedStream);
            m_txtmaxlatencyLtoR.Text = m_profilePageModelLR.RoundTripLatency.GetValue(SelectedStream);

        }
        /// <summary>
        /// Fills the remote-to-local SLA fields; CIR comes from the remote profile model with the
        /// remote port speed, and the jitter field reads the local profile model.
        /// </summary>
        private void setConfiguredValuesRL(ETrafficStreamIdentifier SelectedStream)
        {
            m_txtCirRtoL.DisplayState = m_profilePageModelRL.CIR.GetDisplayState(SelectedStream);
            m_txtCirRtoL.Text = m_profilePageModelRL.CIR.GetValue(SelectedStream, (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentRemoteSpeed), m_scenarioUIElementsProvider.CurrentRateUnit);

            m_txtmaxjitterRtoL.DisplayState = m_profilePageModelLR.MaxJitter.GetDisplayState(SelectedStream);
            m_txtmaxjitterRtoL.Text = m_profilePageModelLR.MaxJitter.GetValue(SelectedStream);

        }



        #endregion

        /// <summary>
        /// In a dual setup, shows the remote-to-local column. Otherwise hides it and packs the
        /// rest: fields at X 184, labels at X 6, rows at Y 21, 42 and 62 or 63, the group box
        /// shrunk to 315 by 93 and the grid moved up to Y 180.
        /// </summary>
        private void showRemoteToLocalControls()
        {
            if (m_IsDualTestSetup)
            {
                m_lbllocaltoremote.Visible = true;
                m_lblremotetolocal.Visible = true;
                m_txtCirRtoL.Visible = true;
                m_txtmaxjitterRtoL.Visible = true;
                m_txtmaxlatencyLtoR.Visible = true;
                m_lblmaxlatency.Visible = true;
            }
            else
            {
                m_lbllocaltoremote.Visible = false;
                m_lblremotetolocal.Visible = false;
                m_txtCirRtoL.Visible = false;
                m_txtmaxjitterRtoL.Visible = false;
                m_txtCirLtoR.Location = new Point(184, 21);
                m_txtmaxjitterLtoR.Location = new Point(184, 42);
                m_txtmaxlatencyLtoR.Location = new Point(184, 63);
                // The latency field takes the jitter field's size so the single remaining column
                // lines up.
                m_txtmaxlatencyLtoR.Size = m_txtmaxjitterLtoR.Size;

                m_lblCIR.Location = new Point(6, 21);
                m_lblmaxjitter.Location = new Point(6, 42);
                m_lblmaxlatency.Location = new Point(6, 62);
                m_gbSlaParameters.Size = new Size(315, 93);


                m_dataGridResult.Location = new Point(6, 180);
            }
        }

        /// <summary>
        /// Returns the fail icon only when verdicts are shown, the state is ReadOnly or Editable
        /// and the verdict is false; a passing verdict and every other state return null, so no
        /// icon is drawn.
        /// </summary>
        private Bitmap EvaluateVerdict(bool verdict, DisplayState displayState)
        {
            Bitmap passIcon = Resources.Pass16;
            Bitmap failIcon = Resources.Fail16;
            Bitmap returnImage = null;

            if (m_showVerdicts)
            {
                switch (displayState)
                {
                    case DisplayState.ReadOnly:
                        returnImage = verdict ? null : failIcon;
                        break;

                    case DisplayState.Editable:
                        returnImage = verdict ? null : failIcon;
                        break;

                    case DisplayState.Pending:
                        returnImage = null;
                        break;

                    case DisplayState.Unsupported:
                        returnImage = null;
                        break;

                    case DisplayState.Unapplicable:
                        returnImage = null;
                        break;

                    default:
                        break;
                }
            }
            return returnImage;
        }

        /// <summary>
        /// Color for a value cell: red under the same conditions that give a fail icon, black
        /// otherwise.
        /// </summary>
        private Color EvaluateResult(bool verdict, DisplayState displayState)
        {
            Color color = Color.Black;
            if (m_showVerdicts)
            {
                switch (displayState)
                {
                    case DisplayState.ReadOnly:
                        color = verdict ? Color.Black : Color.Red;
                        break;

                    case DisplayState.Editable:
                        color = verdict ? Color.Black : Color.Red;
                        break;

                    case DisplayState.Pending:
                        color = Color.Black;
                        break;

                    case DisplayState.Unsupported:
                        color = Color.Black;
                        break;

                    case DisplayState.Unapplicable:
                        color = Color.Black;
                        break;

                    default:
                        break;
                }
            }
            return color;
        }

        /// <summary>
        /// Maps a display state to the shown text: the value itself for Editable or ReadOnly, --
        /// for Pending, and an empty string for Unsupported, Unapplicable or any other state.
        /// </summary>
        private string EvaluateValue(string value, DisplayState displayState)
        {
            string text = string.Empty;
            switch (displayState)
            {
                case DisplayState.Editable:
                    text = value;
                    break;
                case DisplayState.ReadOnly:
                    text = value;
                    break;
                case DisplayState.Pending:
                    text = "--";
                    break;
                case DisplayState.Unsupported:
                    text = string.Empty;
                    break;
                case DisplayState.Unapplicable:
                    text = string.Empty;
                    break;
            }
            return text;
        }
        /// <summary>
        /// Clears the value cells; Disable leaves them empty and gray, any other status gives -- in
        /// black, and icons are removed either way. The dual layout clears rows 0 to 4, subitems 1
        /// to 5, keeping the direction tags in subitem 0; the single layout clears rows 0 to 2,
        /// subitems 0 to 4.
        /// </summary>
        private void ResetResultTable(bool isDTS, ServiceEnableStatus serviceEnableStatus)
        {
            string text = "";
            Color color = Color.Black;
            if (serviceEnableStatus == ServiceEnableStatus.Disable)
            {
                text = "";
                color = Color.Gray;
            }
            else
            {
                text = "--";
                color = Color.Black;
            }
            if (isDTS)
            {
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 1; j < 6; j++)
                    {                        
                        m_dataGridResult.Items[i].SubItems[j].Text = text;
                        m_dataGridResult.Items[i].SubItems[j].ForeColor = color;
                        m_dataGridResult.Items[i].SubItems[j].Icon = null;
                    }
                }
            }
            else
            {
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 5; j++)
                    {                        
                        m_dataGridResult.Items[i].SubItems[j].Text = text;
                        m_dataGridResult.Items[i].SubItems[j].ForeColor = color;
                        m_dataGridResult.Items[i].SubItems[j].Icon = null;
                    }
                }
            }
        }
        /// <summary>
        /// Colors the service name and every row and cell, including the dual layout's direction
        /// tags, gray for Disable and black otherwise, and removes fail icons; cell texts are left
        /// as they are.
        /// </summary>
        private void DisableService(bool isDTS, ServiceEnableStatus serviceEnableStatus)
        {
            Color color = Color.Black;
            if (serviceEnableStatus == ServiceEnableStatus.Disable)
            {
                color = Color.Gray;
            }
            m_txtServiceverdict.ForeColor = color;
            if (isDTS)
            {
                for (int i = 0; i < 5; i++)
                {
                    m_dataGridResult.Items[i].ForeColor = color;                    
                    for (int j = 0; j < 6; j++)
                    {
                        m_dataGridResult.Items[i].SubItems[j].ForeColor = color;
                        m_dataGridResult.Items[i].SubItems[j].Icon = null;
                    }
                }
            }
            else
            {
                for (int i = 0; i < 3; i++)
                {
                    m_dataGridResult.Items[i].ForeColor = color;                    
                    for (int j = 0; j < 5; j++)
                    {
                        m_dataGridResult.Items[i].SubItems[j].ForeColor = color;
                        m_dataGridResult.Items[i].SubItems[j].Icon = null;
                    }
                }
            }
        }

        /// <summary>
        /// A service is drawn as enabled only when the overview statistics mark it enabled and the
        /// services subtest is on; an enabled service with that subtest off is still grayed.
        /// </summary>
        private void InitialisePageForSelectedService(int m_serviceNumber)
        {

            if (m_etherSamOverviewStatisticsPageModel.ServiceEnableStatus.GetValue((ETrafficStreamIdentifier)m_serviceNumber))
            {
                if (m_IsSubtest2Enable)
                {
                    DisableService(m_IsDualTestSetup, ServiceEnableStatus.Enable);
                }
                else
                {
                    DisableService(m_IsDualTestSetup, ServiceEnableStatus.Disable);
                }
            }
            else
            {
                DisableService(m_IsDualTestSetup, ServiceEnableStatus.Disable);
            }

        }

        /// <summary>
        /// Disposes every subitem and item, then every column header, then the grid control itself.
        /// </summary>
        private void DisposeResultTable(XSortableDetailedListView resultTable)
        {
            foreach (XListViewItem item in resultTable.Items)
            {
                foreach (XListViewSubItem subItem in item.SubItems)
                {
                    subItem.Dispose();
                }
                item.Dispose();
            }

            foreach (XColumnHeader columnHeader in resultTable.Columns)
            {
                columnHeader.Dispose();
            }
            resultTable.Dispose();
        }

        /// <summary>
        /// Builds the page state before events are registered. The expert mode model fixes
        /// m_showVerdicts, the profile models give the selected stream, and the overview model
        /// gives the dual and subtest flags that choose the layout. Only then are the per-service
        /// models fetched, the grid built and the selected service's values shown.
        /// </summary>
        protected override void OnInitializeView()
        {
            base.OnInitializeView();


            var expertModePageModelId = new PageModelID(typeof(ExpertModePageModel), 1);
            m_expertModePageModel = (ExpertModePageModel)PageModelProvider.GetPageModel(expertModePageModelId);

            //Retrieving the Expert Mode display settings
            if (m_expertModePageModel.ExpertModeStatus.Value.Equals(m_expertModePageModel.ExpertModeStatus.Max))
            {
                // Verdict marks are shown only when the expert mode status equals its maximum
                // value.
                m_showVerdicts = true;
            }
            else
            {
                m_showVerdicts = false;
            }


            // Profile model instance 1 serves the local-to-remote direction and instance 2 the
            // remote-to-local one.
            var profilePageModelLRId = new PageModelID(typeof(ProfilePageModel), 1);
            m_profilePageModelLR = (ProfilePageModel)PageModelProvider.GetPageModel(profilePageModelLRId);

            var profilePageModelRLId = new PageModelID(typeof(ProfilePageModel), 2);
            m_profilePageModelRL = (ProfilePageModel)PageModelProvider.GetPageModel(profilePageModelRLId);

            // The shown service starts at the local profile model's selected stream index.
            m_streamNumber = m_profilePageModelLR.Stream.SelectedIndex;

            var etherSamOverviewPageModelId = new PageModelID(typeof(EtherSamOverviewPageModel), 1);
            m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)PageModelProvider.GetPageModel(etherSamOverviewPageModelId);

            m_IsDualTestSetup = m_etherSamOverviewPageModel.DualTestStatusTyped.Value;
            m_IsSubtest1Enable = m_etherSamOverviewPageModel.NetworkConfigurationStatusTyped.Value;
            m_IsSubtest2Enable = m_etherSamOverviewPageModel.ServicesTestStatusTyped.Value;

            var etherSamOverviewStatisticsPageModelId = new PageModelID(typeof(EtherSamOverviewStatisticsPageModel), 1);
            m_etherSamOverviewStatisticsPageModel = (EtherSamOverviewStatisticsPageModel)PageModelProvider.GetPageModel(etherSamOverviewStatisticsPageModelId);
            
            #region Initialize page
            // The arrays hold ten entries in every setup, so they can be indexed by m_streamNumber
            // even where the remote-to-local entries stay null.
            m_etherSamKpisPageModelLR = new EtherSamKpisPageModel[10];
            m_etherSamKpisPageModelRL = new EtherSamKpisPageModel[10];
            m_etherSamServicesStatusPageModel = new EtherSamServicesStatusPageModel[10];

            m_scenarioUIElementsProvider = PageModelProvider.GetModelProvider<IEtherSamScenarioModelProvider>().ScenarioUIElementsProvider;

            // Single-ended: the local-to-remote KPI models are instances 0 to 9 and the grid uses
            // m_column 0.
            if (m_IsDualTestSetup == false)
            {
                for (int i = 0; i < 10; i++)
                {
                    var streamPageModelLRId = new PageModelID(typeof(EtherSamKpisPageModel), i);
                    m_etherSamKpisPageModelLR[i] = (EtherSamKpisPageModel)PageModelProvider.GetPageModel(streamPageModelLRId);

                    var serviceStatesPageModelId = new PageModelID(typeof(EtherSamServicesStatusPageModel), i);
                    m_etherSamServicesStatusPageModel[i] = (EtherSamServicesStatusPageModel)PageModelProvider.GetPageModel(serviceStatesPageModelId);
                }
                m_column = 0;
                InitializeNonDtsListView();
            }
            else
            {
                // Dual: instance i goes to the remote-to-local array and instance i + 10 to the
                // local-to-remote one, so service 3 (index 2) uses instance 2 for R->L and 12 for
                // L->R.
                for (int i = 0; i < 10; i++)
                {
                    var streamPageModelLRId = new PageModelID(typeof(EtherSamKpisPageModel), i);
                    m_etherSamKpisPageModelRL[i] = (EtherSamKpisPageModel)PageModelProvider.GetPageModel(streamPageModelLRId);

                    var streamPageModelRLId = new PageModelID(typeof(EtherSamKpisPageModel), i + 10);
                    m_etherSamKpisPageModelLR[i] = (EtherSamKpisPageModel)PageModelProvider.GetPageModel(streamPageModelRLId);

                    var serviceStatesPageModelId = new PageModelID(typeof(EtherSamServicesStatusPageModel), i);
                    m_etherSamServicesStatusPageModel[i] = (EtherSamServicesStatusPageModel)PageModelProvider.GetPageModel(serviceStatesPageModelId);
                }
                // The remote profile model is set to the same stream as the local one.
                m_profilePageModelRL.Stream.SelectedIndex = m_profilePageModelLR.Stream.SelectedIndex;

                m_column = 1;
                InitializeDtsListView();
            }
            // Runs after the grid is built, so in a single-ended setup the header labels keep the
            // positions computed from the grid's designer location while the grid itself moves to
            // Y 180.
            showRemoteToLocalControls();

            // Configured limits, service name and enabled coloring are shown for the starting
            // service before any model event arrives.
            setConfiguredValuesLR(((ETrafficStreamIdentifier)m_streamNumber));
            if (m_IsDualTestSetup)
            {
                setConfiguredValuesRL(((ETrafficStreamIdentifier)m_streamNumber));
            }
            setServiceName();

            InitialisePageForSelectedService(m_streamNumber);
            #endregion
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit dispose, then lets the base
            // class finish.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EtherSamServicesTestKPIsPage));
            this.m_lblserviceverdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtServiceverdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_dataGridResult = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_passFailServiceVerdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_gbSlaParameters = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_lblremotetolocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lbllocaltoremote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblmaxlatency = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblmaxjitter = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCIR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtmaxlatencyLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtmaxjitterRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtmaxjitterLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtCirRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtCirLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblKPIsHeader = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblDirectionHeader = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblMaxValueHeader = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblMinValueHeader = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCurrentValueHeader = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblAverageValueHeader = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblEstimateHeader = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_streamSelector = new Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.UI.ServiceSelector();
            this.m_gbSlaParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblserviceverdict
            // 
            this.m_lblserviceverdict.AvsRegistrationName = null;
            this.m_lblserviceverdict.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblserviceverdict.ControlIDString = "m_lblserviceverdict";
            this.m_lblserviceverdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblserviceverdict.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblserviceverdict.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblserviceverdict.Location = new System.Drawing.Point(12, 59);
            this.m_lblserviceverdict.Name = "m_lblserviceverdict";
            this.m_lblserviceverdict.Size = new System.Drawing.Size(95, 21);
            this.m_lblserviceverdict.TabIndex = 81;
            // 
            // m_txtServiceverdict
            // 
            this.m_txtServiceverdict.AvsRegistrationName = null;
            this.m_txtServiceverdict.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtServiceverdict.ControlIDString = "m_txtServiceverdict";
            this.m_txtServiceverdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtServiceverdict.Label = this.m_lblserviceverdict;
            this.m_txtServiceverdict.Location = new System.Drawing.Point(110, 59);
            this.m_txtServiceverdict.Name = "m_txtServiceverdict";
            this.m_txtServiceverdict.ReadOnly = true;
            this.m_txtServiceverdict.Size = new System.Drawing.Size(210, 21);
            this.m_txtServiceverdict.TabIndex = 83;
            this.m_txtServiceverdict.TabStop = false;
            this.m_txtServiceverdict.TextInputManager = null;
            // 
            // m_dataGridResult
            // 
            this.m_dataGridResult.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_dataGridResult.AlignmentItems = System.Drawing.StringAlignment.Far;
            this.m_dataGridResult.AutoAlternateRowsBackColor = false;
            this.m_dataGridResult.ColumnHeadersHeight = 30;
            this.m_dataGridResult.DrawEditionArrow = true;
            this.m_dataGridResult.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dataGridResult.ItemHeight = 20;
            this.m_dataGridResult.Location = new System.Drawing.Point(6, 200);
            this.m_dataGridResult.MultiSelectable = false;
            this.m_dataGridResult.Name = "m_dataGridResult";
            this.m_dataGridResult.ScrollerControl = null;
            this.m_dataGridResult.Selectable = false;
            this.m_dataGridResult.SelectItemOnMouseMove = false;
            this.m_dataGridResult.ShowColumnHeaders = true;
            this.m_dataGridResult.Size = new System.Drawing.Size(642, 132);
            this.m_dataGridResult.TabIndex = 86;
            this.m_dataGridResult.TimedUpdates = false;
            this.m_dataGridResult.UpdatesInterval = 1000;
            // 
            // m_passFailServiceVerdict
            // 
            this.m_passFailServiceVerdict.AvsRegistrationName = null;
            this.m_passFailServiceVerdict.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailServiceVerdict.ControlIDString = "passFailServiceVerdict";
            this.m_passFailServiceVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
            this.m_passFailServiceVerdict.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailServiceVerdict.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailServiceVerdict.Image = ((System.Drawing.Image)(resources.GetObject("m_passFailServiceVerdict.Image")));
            this.m_passFailServiceVerdict.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailServiceVerdict.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Normal;
            this.m_passFailServiceVerdict.ImageVisible = true;
            this.m_passFailServiceVerdict.Location = new System.Drawing.Point(323, 59);
            this.m_passFailServiceVerdict.Name = "m_passFailServiceVerdict";
            this.m_passFailServiceVerdict.Result = true;
            this.m_passFailServiceVerdict.ResultFailText = "";
            this.m_passFailServiceVerdict.ResultNoneText = "";
            this.m_passFailServiceVerdict.ResultPassText = "";
            this.m_passFailServiceVerdict.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailServiceVerdict.Size = new System.Drawing.Size(20, 22);
            this.m_passFailServiceVerdict.TabIndex = 108;
            this.m_passFailServiceVerdict.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailServiceVerdict.TextVisible = false;
            // 
            // m_gbSlaParameters
            // 
            this.m_gbSlaParameters.AvsRegistrationName = null;
            this.m_gbSlaParameters.ControlIDString = "a200CompUIGroupBox1";
            this.m_gbSlaParameters.Controls.Add(this.m_lblremotetolocal);
            this.m_gbSlaParameters.Controls.Add(this.m_lbllocaltoremote);
            this.m_gbSlaParameters.Controls.Add(this.m_lblmaxlatency);
            this.m_gbSlaParameters.Controls.Add(this.m_lblmaxjitter);
            this.m_gbSlaParameters.Controls.Add(this.m_lblCIR);
            this.m_gbSlaParameters.Controls.Add(this.m_txtmaxlatencyLtoR);
            this.m_gbSlaParameters.Controls.Add(this.m_txtmaxjitterRtoL);
            this.m_gbSlaParameters.Controls.Add(this.m_txtmaxjitterLtoR);
            this.m_gbSlaParameters.Controls.Add(this.m_txtCirRtoL);
            this.m_gbSlaParameters.Controls.Add(this.m_txtCirLtoR);
            this.m_gbSlaParameters.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_gbSlaParameters.Location = new System.Drawing.Point(6, 81);
            this.m_gbSlaParameters.Name = "m_gbSlaParameters";
            this.m_gbSlaParameters.Size = new System.Drawing.Size(431, 110);
            this.m_gbSlaParameters.TabIndex = 109;
            this.m_gbSlaParameters.TabStop = false;
            this.m_gbSlaParameters.Text = "SLA parameters";
            // 
            // m_lblremotetolocal
            // 
            this.m_lblremotetolocal.AvsRegistrationName = null;
            this.m_lblremotetolocal.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_lblremotetolocal.ControlIDString = "m_lblslarl";
            this.m_lblremotetolocal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblremotetolocal.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblremotetolocal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblremotetolocal.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.R_L;
            this.m_lblremotetolocal.Location = new System.Drawing.Point(304, 17);
            this.m_lblremotetolocal.Name = "m_lblremotetolocal";
            this.m_lblremotetolocal.Size = new System.Drawing.Size(120, 21);
            this.m_lblremotetolocal.TabIndex = 111;
            this.m_lblremotetolocal.Visible = false;
            // 
            // m_lbllocaltoremote
            // 
            this.m_lbllocaltoremote.AvsRegistrationName = null;
            this.m_lbllocaltoremote.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_lbllocaltoremote.ControlIDString = "m_lblTotalTransmitRatelr";
            this.m_lbllocaltoremote.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lbllocaltoremote.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lbllocaltoremote.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbllocaltoremote.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.L_R;
            this.m_lbllocaltoremote.Location = new System.Drawing.Point(183, 17);
            this.m_lbllocaltoremote.Name = "m_lbllocaltoremote";
            this.m_lbllocaltoremote.Size = new System.Drawing.Size(120, 21);
            this.m_lbllocaltoremote.TabIndex = 110;
            // 
            // m_lblmaxlatency
            // 
            this.m_lblmaxlatency.AvsRegistrationName = null;
            this.m_lblmaxlatency.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblmaxlatency.ControlIDString = "m_lblmaxlatency";
            this.m_lblmaxlatency.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblmaxlatency.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblmaxlatency.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblmaxlatency.Location = new System.Drawing.Point(8, 82);
            this.m_lblmaxlatency.Name = "m_lblmaxlatency";
            this.m_lblmaxlatency.Size = new System.Drawing.Size(170, 21);
            this.m_lblmaxlatency.TabIndex = 109;
            // 
            // m_lblmaxjitter
            // 
            this.m_lblmaxjitter.AvsRegistrationName = null;
            this.m_lblmaxjitter.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblmaxjitter.ControlIDString = "m_lblmaxjitter";
            this.m_lblmaxjitter.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblmaxjitter.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblmaxjitter.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblmaxjitter.Location = new System.Drawing.Point(8, 61);
            this.m_lblmaxjitter.Name = "m_lblmaxjitter";
            this.m_lblmaxjitter.Size = new System.Drawing.Size(141, 21);
            this.m_lblmaxjitter.TabIndex = 108;
            // 
            // m_lblCIR
            // 
            this.m_lblCIR.AvsRegistrationName = null;
            this.m_lblCIR.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCIR.ControlIDString = "m_lblCIR";
            this.m_lblCIR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblCIR.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCIR.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCIR.Location = new System.Drawing.Point(8, 40);
            this.m_lblCIR.Name = "m_lblCIR";
            this.m_lblCIR.Size = new System.Drawing.Size(127, 21);
            this.m_lblCIR.TabIndex = 107;
            // 
            // m_txtmaxlatencyLtoR
            // 
            this.m_txtmaxlatencyLtoR.AvsRegistrationName = null;
            this.m_txtmaxlatencyLtoR.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtmaxlatencyLtoR.ControlIDString = "m_txtmaxlatencyLtoR";
            this.m_txtmaxlatencyLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtmaxlatencyLtoR.Label = this.m_lblmaxlatency;
            this.m_txtmaxlatencyLtoR.Location = new System.Drawing.Point(184, 82);
            this.m_txtmaxlatencyLtoR.Name = "m_txtmaxlatencyLtoR";
            this.m_txtmaxlatencyLtoR.ReadOnly = true;
            this.m_txtmaxlatencyLtoR.Size = new System.Drawing.Size(239, 21);
            this.m_txtmaxlatencyLtoR.TabIndex = 104;
            this.m_txtmaxlatencyLtoR.TabStop = false;
            this.m_txtmaxlatencyLtoR.TextInputManager = null;
            // 
            // m_txtmaxjitterRtoL
            // 
            this.m_txtmaxjitterRtoL.AvsRegistrationName = null;
            this.m_txtmaxjitterRtoL.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtmaxjitterRtoL.ControlIDString = "m_txtmaxjitterRtoL";
            this.m_txtmaxjitterRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtmaxjitterRtoL.Label = this.m_lblmaxjitter;
            this.m_txtmaxjitterRtoL.Location = new System.Drawing.Point(303, 61);
            this.m_txtmaxjitterRtoL.Name = "m_txtmaxjitterRtoL";
            this.m_txtmaxjitterRtoL.ReadOnly = true;
            this.m_txtmaxjitterRtoL.Size = new System.Drawing.Size(120, 21);
            this.m_txtmaxjitterRtoL.TabIndex = 103;
            this.m_txtmaxjitterRtoL.TabStop = false;
            this.m_txtmaxjitterRtoL.TextInputManager = null;
            // 
            // m_txtmaxjitterLtoR
            // 
            this.m_txtmaxjitterLtoR.AvsRegistrationName = null;
            this.m_txtmaxjitterLtoR.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtmaxjitterLtoR.ControlIDString = "m_txtmaxjitterLtoR";
            this.m_txtmaxjitterLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtmaxjitterLtoR.Label = this.m_lblmaxjitter;
            this.m_txtmaxjitterLtoR.Location = new System.Drawing.Point(184, 61);
            this.m_txtmaxjitterLtoR.Name = "m_txtmaxjitterLtoR";
            this.m_txtmaxjitterLtoR.ReadOnly = true;
            this.m_txtmaxjitterLtoR.Size = new System.Drawing.Size(120, 21);
            this.m_txtmaxjitterLtoR.TabIndex = 102;
            this.m_txtmaxjitterLtoR.TabStop = false;
            this.m_txtmaxjitterLtoR.TextInputManager = null;
            // 
            // m_txtCirRtoL
            // 
            this.m_txtCirRtoL.AvsRegistrationName = null;
            this.m_txtCirRtoL.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtCirRtoL.ControlIDString = "m_txtCirRtoL";
            this.m_txtCirRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtCirRtoL.Label = this.m_lblserviceverdict;
            this.m_txtCirRtoL.Location = new System.Drawing.Point(303, 40);
            this.m_txtCirRtoL.Name = "m_txtCirRtoL";
            this.m_txtCirRtoL.ReadOnly = true;
            this.m_txtCirRtoL.Size = new System.Drawing.Size(120, 21);
            this.m_txtCirRtoL.TabIndex = 101;
            this.m_txtCirRtoL.TabStop = false;
            this.m_txtCirRtoL.TextInputManager = null;
            // 
            // m_txtCirLtoR
            // 
            this.m_txtCirLtoR.AvsRegistrationName = null;
            this.m_txtCirLtoR.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtCirLtoR.ControlIDString = "m_txtCirLtoR";
            this.m_txtCirLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtCirLtoR.Label = this.m_lblCIR;
            this.m_txtCirLtoR.Location = new System.Drawing.Point(184, 40);
            this.m_txtCirLtoR.Name = "m_txtCirLtoR";
            this.m_txtCirLtoR.ReadOnly = true;
            this.m_txtCirLtoR.Size = new System.Drawing.Size(120, 21);
            this.m_txtCirLtoR.TabIndex = 100;
            this.m_txtCirLtoR.TabStop = false;
            this.m_txtCirLtoR.TextInputManager = null;
            // 
            // m_lblKPIsHeader
            // 
            this.m_lblKPIsHeader.AvsRegistrationName = null;
            this.m_lblKPIsHeader.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblKPIsHeader.ControlIDString = "m_lblKPIsHeader";
            this.m_lblKPIsHeader.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblKPIsHeader.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblKPIsHeader.ForeColor = System.Drawing.Color.White;
            this.m_lblKPIsHeader.Location = new System.Drawing.Point(6, 200);
            this.m_lblKPIsHeader.Name = "m_lblKPIsHeader";
            this.m_lblKPIsHeader.Size = new System.Drawing.Size(160, 21);
            this.m_lblKPIsHeader.TabIndex = 112;
            this.m_lblKPIsHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblDirectionHeader
            // 
            this.m_lblDirectionHeader.AvsRegistrationName = null;
            this.m_lblDirectionHeader.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblDirectionHeader.ControlIDString = "m_lblDirectionHeader";
            this.m_lblDirectionHeader.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblDirectionHeader.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblDirectionHeader.ForeColor = System.Drawing.Color.White;
            this.m_lblDirectionHeader.Location = new System.Drawing.Point(0, 0);
            this.m_lblDirectionHeader.Name = "m_lblDirectionHeader";
            this.m_lblDirectionHeader.Size = new System.Drawing.Size(160, 21);
            this.m_lblDirectionHeader.TabIndex = 113;
            this.m_lblDirectionHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMaxValueHeader
            // 
            this.m_lblMaxValueHeader.AvsRegistrationName = null;
            this.m_lblMaxValueHeader.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblMaxValueHeader.ControlIDString = "m_lblMaxValueHeader";
            this.m_lblMaxValueHeader.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblMaxValueHeader.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMaxValueHeader.ForeColor = System.Drawing.Color.White;
            this.m_lblMaxValueHeader.Location = new System.Drawing.Point(0, 0);
            this.m_lblMaxValueHeader.Name = "m_lblMaxValueHeader";
            this.m_lblMaxValueHeader.Size = new System.Drawing.Size(160, 21);
            this.m_lblMaxValueHeader.TabIndex = 114;
            this.m_lblMaxValueHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMinValueHeader
            // 
            this.m_lblMinValueHeader.AvsRegistrationName = null;
            this.m_lblMinValueHeader.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblMinValueHeader.ControlIDString = "m_lblMinValueHeader";
            this.m_lblMinValueHeader.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblMinValueHeader.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMinValueHeader.ForeColor = System.Drawing.Color.White;
            this.m_lblMinValueHeader.Location = new System.Drawing.Point(0, 0);
            this.m_lblMinValueHeader.Name = "m_lblMinValueHeader";
            this.m_lblMinValueHeader.Size = new System.Drawing.Size(160, 21);
            this.m_lblMinValueHeader.TabIndex = 115;
            this.m_lblMinValueHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblCurrentValueHeader
            // 
            this.m_lblCurrentValueHeader.AvsRegistrationName = null;
            this.m_lblCurrentValueHeader.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblCurrentValueHeader.ControlIDString = "m_lblCurrentValueHeader";
            this.m_lblCurrentValueHeader.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblCurrentValueHeader.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCurrentValueHeader.ForeColor = System.Drawing.Color.White;
            this.m_lblCurrentValueHeader.Location = new System.Drawing.Point(0, 0);
            this.m_lblCurrentValueHeader.Name = "m_lblCurrentValueHeader";
            this.m_lblCurrentValueHeader.Size = new System.Drawing.Size(160, 21);
            this.m_lblCurrentValueHeader.TabIndex = 116;
            this.m_lblCurrentValueHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblAverageValueHeader
            // 
            this.m_lblAverageValueHeader.AvsRegistrationName = null;
            this.m_lblAverageValueHeader.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblAverageValueHeader.ControlIDString = "m_lblAverageValueHeader";
            this.m_lblAverageValueHeader.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblAverageValueHeader.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblAverageValueHeader.ForeColor = System.Drawing.Color.White;
            this.m_lblAverageValueHeader.Location = new System.Drawing.Point(0, 0);
            this.m_lblAverageValueHeader.Name = "m_lblAverageValueHeader";
            this.m_lblAverageValueHeader.Size = new System.Drawing.Size(160, 21);
            this.m_lblAverageValueHeader.TabIndex = 117;
            this.m_lblAverageValueHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblEstimateHeader
            // 
            this.m_lblEstimateHeader.AvsRegistrationName = null;
            this.m_lblEstimateHeader.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblEstimateHeader.ControlIDString = "m_lblEstimateHeader";
            this.m_lblEstimateHeader.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblEstimateHeader.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblEstimateHeader.ForeColor = System.Drawing.Color.White;
            this.m_lblEstimateHeader.Location = new System.Drawing.Point(0, 0);
            this.m_lblEstimateHeader.Name = "m_lblEstimateHeader";
            this.m_lblEstimateHeader.Size = new System.Drawing.Size(160, 21);
            this.m_lblEstimateHeader.TabIndex = 118;
            this.m_lblEstimateHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_streamSelector
            // 
            this.m_streamSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_streamSelector.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_streamSelector.Location = new System.Drawing.Point(4, 4);
            this.m_streamSelector.Margin = new System.Windows.Forms.Padding(2);
            this.m_streamSelector.MaximumSize = new System.Drawing.Size(648, 50);
            this.m_streamSelector.MinimumSize = new System.Drawing.Size(648, 50);
            this.m_streamSelector.Name = "m_streamSelector";
            this.m_streamSelector.Size = new System.Drawing.Size(648, 50);
            this.m_streamSelector.TabIndex = 87;
            this.m_streamSelector.TabStop = false;
            // 
            // EtherSamServicesTestKPIsPage
            // 
            this.Controls.Add(this.m_gbSlaParameters);
            this.Controls.Add(this.m_passFailServiceVerdict);
            this.Controls.Add(this.m_streamSelector);
            this.Controls.Add(this.m_dataGridResult);
            this.Controls.Add(this.m_txtServiceverdict);
            this.Controls.Add(this.m_lblserviceverdict);
            this.Controls.Add(this.m_lblKPIsHeader);
            this.Controls.Add(this.m_lblDirectionHeader);
            this.Controls.Add(this.m_lblMaxValueHeader);
            this.Controls.Add(this.m_lblMinValueHeader);
            this.Controls.Add(this.m_lblCurrentValueHeader);
            this.Controls.Add(this.m_lblAverageValueHeader);
            this.Controls.Add(this.m_lblEstimateHeader);
            this.Name = "EtherSamServicesTestKPIsPage";
            this.Size = new System.Drawing.Size(662, 408);
            this.m_gbSlaParameters.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

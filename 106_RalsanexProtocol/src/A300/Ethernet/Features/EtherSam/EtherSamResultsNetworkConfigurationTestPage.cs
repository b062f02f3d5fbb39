/*
 * Shows, for one of ten EtherSam services, the per-step results of the network configuration
 * subtest in two list views: one for the committed ramp steps up to CIR and one for the EIR and
 * Overshoot steps. OnInitializeView fetches the page models, builds the table rows from the ramp
 * step list and lays out the headers for a single or dual test setup. RegisterForEvents requests
 * the models and subscribes to the ModelChanged events of the selected service's result models;
 * UnregisterForEvents undoes this and disposes the tables. Each model change refills result cells
 * through updateNetworkConfigTestResult, rewrites the TX rate column through
 * updateNetworkConfigTestConfig and refreshes the service verdict indicator. Pressing a service
 * button moves the subscriptions to the new service and rebuilds the EIR table. The selected index
 * m_streamNumber, the dual-setup flag and the localized step labels are shared by all of these and
 * must be set before any table is built or filled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Ralsanex.Kernos.Windows.Controls;

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;

using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;

using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    /// <summary>
    /// Keeps the models of all ten services in arrays indexed by the zero-based service number, but
    /// subscribes only to the selected service's result models, so every subscribe and unsubscribe
    /// must use the same m_streamNumber value.
    /// </summary>
    public class EtherSamResultsNetworkConfigurationTestPage : ProtocolPage
    {
        /// <summary>
        /// Names the two result tables handed to the populate methods: m_dataGridResult holds the
        /// committed steps up to CIR, m_EirResult holds the EIR and Overshoot steps.
        /// </summary>
        private enum ResultTable
        {
            CIRResultTable,
            EIRResultTable
        }
 
        /// <summary>
        /// Chooses how EvaluateVerdict shows a passing result: an Element pass gets no icon so that
        /// only failing cells stand out, while a Service pass gets the pass icon.
        /// </summary>
        private enum VerdictType
        {
            Element,
            Service          
        }

        /// <summary>
        /// Controls how rows are filled or reset. Enable writes every reported step, Active writes
        /// only the steps reached so far and marks later ones as pending, Pending writes "--" into
        /// result cells and Disable blanks them and greys the row.
        /// </summary>
        private enum ServiceEnableStatus
        {
            Enable,
            Disable,
            Active,
            Pending
        }

        /// <summary>
        /// Shared formatter that turns the jitter, frame loss, latency and throughput doubles into
        /// cell text for both tables and both setups.
        /// </summary>
        private readonly DoubleFormatter m_doubleFormatter = new DoubleFormatter(3, true);

        /// <summary>
        /// Remote-to-local result models of the ten services. They are created only in a dual test
        /// setup, with page model IDs 0 to 9; in a single setup this array stays null, which is why
        /// every RL access is guarded by m_IsDualTestSetup first.
        /// </summary>
        private EtherSamResultsNetworkConfigurationTestPageModel[] m_etherSamResultsNetworkConfigurationTestPageModelRL;
        /// <summary>
        /// Local-to-remote result models of the ten services. A single setup uses page model IDs 0
        /// to 9 and a dual setup uses IDs 10 to 19, so the same ID means a different direction
        /// depending on the setup.
        /// </summary>
        private EtherSamResultsNetworkConfigurationTestPageModel[] m_etherSamResultsNetworkConfigurationTestPageModelLR;
        private EtherSamOverviewPageModel m_etherSamOverviewPageModel;
        private EtherSamOverviewStatisticsPageModel m_etherSamOverviewStatisticsPageModel;
        /// <summary>
        /// Status models of the ten services, indexed by the zero-based service number. They supply
        /// the service name, the service verdict with its display state and the localized "less
        /// than 15" text used for small jitter and latency values.
        /// </summary>
        private EtherSamServicesStatusPageModel[] m_etherSamServicesStatusPageModel;
        private EtherSamRamConfigPageModel m_etherSamRamConfigPageModel;
        private TestStatisticsPageModel m_testStatisticsPageModel;
        private ExpertModePageModel m_expertModePageModel;
        /// <summary>
        /// Supplies the current rate unit and the local and remote port speeds. These are used to
        /// read CIR, EIR and Overshoot rates and to convert throughput into the unit shown on
        /// screen.
        /// </summary>
        private IEtherSamScenarioUIElementsProvider m_scenarioUIElementsProvider;

        /// <summary>
        /// Per-service EIR enable flags, copied from the local-to-remote profile in
        /// OnInitializeView. The array is sized for exactly the ten services and is read at
        /// m_streamNumber when the EIR table is sized and when result rows are placed.
        /// </summary>
        private readonly bool[] m_IsEIREnabled = new bool[10];
        /// <summary>
        /// Read from the overview model in OnInitializeView. When true, every step gets two rows
        /// (L-&gt;R and R-&gt;L), the tables gain a direction column and the remote-to-local
        /// profile and result models are loaded.
        /// </summary>
        private bool m_IsDualTestSetup = false;
        /// <summary>
        /// True only when expert mode is at its maximum value. When false, EvaluateVerdict returns
        /// no icon, EvaluateResult returns black and EvaluateServiceVerdict returns 0, so no pass
        /// or fail marking appears anywhere on the page.
        /// </summary>
        private bool m_showVerdicts = true;
        private ProfilePageModel m_profilePageModelLR;
        private ProfilePageModel m_profilePageModelRL;
        /// <summary>
        /// Zero-based index of the selected service, shared by every lookup into the per-service
        /// arrays and by the ModelChanged subscriptions. It is set in OnInitializeView and changed
        /// only in the button handler.
        /// </summary>
        private int m_streamNumber;
        /// <summary>
        /// Ramp steps from the RAM config model. Each step's Label decides which table holds its
        /// row, and its YCoordinate is the percentage of CIR used to compute that step's TX rate.
        /// </summary>
        private ReadOnlyCollection<DoubleDataPoint> rampStepList;
        /// <summary>
        /// Whether the network configuration subtest is enabled. When false, no result models are
        /// requested or subscribed, and InitialisePageForSelectedService always gives the tables
        /// the greyed, disabled look.
        /// </summary>
        private bool m_IsSubtest1Enable = false;
        /// <summary>
        /// Set once any of the ten services has EIR enabled and not cleared afterwards. While it is
        /// true, the Overshoot results of a service without EIR are not written into the EIR table.
        /// </summary>
        private bool m_IsEIREnabledForAnyOfTheServices = false;
        /// <summary>
        /// Latches once the last EIR-table row of the selected service has been written during an
        /// active run. After that, rows of steps beyond the current step are no longer reset to
        /// pending. It is cleared on init and on every service change.
        /// </summary>
        private bool m_doneFillingTable = false;

        /// <summary>
        /// Default step labels, replaced by localized strings in OnInitializeView. Ramp step labels
        /// are compared against these values, so rows are only placed correctly after that
        /// replacement has run.
        /// </summary>
        private string stepCIR = "CIR";
        private string stepEIR = "EIR";
        private string stepOvershoot = "Overshoot";

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Table of the committed steps up to CIR. Its rows are built once in OnInitializeView and
        /// afterwards only refilled in place by index, because they depend only on the ramp steps
        /// and not on the selected service.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView m_dataGridResult;
        /// <summary>
        /// Table of the EIR and Overshoot steps. It is rebuilt from scratch on every service
        /// change, because how many rows it has depends on that service's EIR setting.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView m_EirResult;
        private Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.UI.ServiceSelector m_streamSelector;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtservicename;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblServiceName;
        private Ralsanex.Kernos.Windows.Controls.ScrollerControl scrollerControl1;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel a200CompUILabel9;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCIRmaxthroughput;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCIRRoundtrip;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCIRFrame;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCIRMaxjit;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCIRTX;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lbldirectionCIR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel a200CompUILabel1;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lbldirectionEIR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblEIRTX;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblEIRMaxjit;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblEIRFrame;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblEIRRoundtrip;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblEIRmaxthroughput;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblExcessSteps;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblInformational;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblEIRSLAVerified;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel M_CommitedSteps;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCIRSLAVerified;
        /// <summary>
        /// Service-level pass/fail indicator. Its status comes from UpdateServiceVerdict through
        /// EvaluateServiceVerdict's 0, 1 or 2 code.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_passFailServiceVerdict;

        public EtherSamResultsNetworkConfigurationTestPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Adds the page to the given container before building the controls, so the page is
        /// disposed together with that container.
        /// </summary>
        public EtherSamResultsNetworkConfigurationTestPage(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Hooks every PushDownButton in the service selector and requests the shared and
        /// per-service models. It then restores the checked button, the highlighting and the
        /// service name, and resets the tables for the selected service. Result models of all ten
        /// services are requested, but ModelChanged is subscribed only for the selected one, which
        /// matches the unsubscribes in the button handler and in UnregisterForEvents.
        /// </summary>
        protected override void RegisterForEvents()
        {
            // Only PushDownButton children are hooked; other controls in the stream panel are
            // skipped.
            foreach (Control ctrl in this.m_streamSelector.StreamPanel.Controls)
            {
                if (ctrl is PushDownButton)
                {
                    ((PushDownButton)ctrl).CheckedChangeCommitted += new EventHandler(m_streamButtons_CheckedChangeCommitted);
                }
            }
            // Each Request here is paired with a Release in UnregisterForEvents, so a model added
            // to one list needs the same change in the other.
            m_expertModePageModel.Request();           
            m_etherSamOverviewStatisticsPageModel.Request();    
            m_testStatisticsPageModel.Request();
            m_profilePageModelLR.Request();
            // The fixed count of 10 matches the size of the services-status array created in
            // OnInitializeView.
            for (int i = 0; i < 10; i++)
            {
                m_etherSamServicesStatusPageModel[i].Request();
            }
            // The profile's selected stream decides which button starts checked; the profile model
            // was requested on the line above.
            setSelectedStream(this.m_profilePageModelLR.Stream.SelectedValue);

            // The remote-to-local profile exists only in a dual setup and is null otherwise.
            if (m_IsDualTestSetup)
            {
                m_profilePageModelRL.Request();
            }
            // Highlighting reads the frame transmission flags of the local-to-remote profile, so
            // that profile must already be requested.
            setSelectedStreamButton();
            m_etherSamRamConfigPageModel.Request();
            
            // Name, reset and subscriptions below all use the m_streamNumber value set in
            // OnInitializeView.
            setServiceName();
            InitialisePageForSelectedService(this.m_streamNumber);
            // Result models are requested and subscribed only when the subtest is enabled;
            // otherwise the tables keep the look set by InitialisePageForSelectedService.
            if (m_IsSubtest1Enable)
            {
                for (int i = 0; i < 10; i++)
                {                   
                    m_etherSamResultsNetworkConfigurationTestPageModelLR[i].Request();
                    if (m_IsDualTestSetup)
                    {
                        m_etherSamResultsNetworkConfigurationTestPageModelRL[i].Request();
                    }
                }
                // The null check protects the subscription. In a single setup the RL array is
                // null, so the RL branch tests m_IsDualTestSetup first and short-circuits before
                // indexing it.
                if (m_etherSamResultsNetworkConfigurationTestPageModelLR[this.m_streamNumber] != null)
                {
                    m_etherSamResultsNetworkConfigurationTestPageModelLR[this.m_streamNumber].ModelChanged += new EventHandler(m_etherSamResultsNetworkConfigurationTestLR_ModelChanged);
                }
                if (m_IsDualTestSetup && m_etherSamResultsNetworkConfigurationTestPageModelRL[this.m_streamNumber] != null)
                {
                    m_etherSamResultsNetworkConfigurationTestPageModelRL[this.m_streamNumber].ModelChanged += new EventHandler(m_etherSamResultsNetworkConfigurationTestRL_ModelChanged);
                }
            }
        }

        /// <summary>
        /// Releases everything RegisterForEvents requested and removes the selected service's
        /// ModelChanged handlers while m_streamNumber still names that service. It then unhooks the
        /// buttons and finally disposes both result tables together with their items, sub-items and
        /// columns.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            m_expertModePageModel.Release();            
            m_etherSamOverviewStatisticsPageModel.Release();            
            // Releases the ten service status models that RegisterForEvents requested.
            for (int i = 0; i < 10; i++)
            {
                m_etherSamServicesStatusPageModel[i].Release();
            }
            // Handlers are removed with new delegate instances; this works because delegates
            // compare equal by target and method.
            if (m_IsSubtest1Enable)
            {
                if (m_etherSamResultsNetworkConfigurationTestPageModelLR[this.m_streamNumber] != null)
                {
                    m_etherSamResultsNetworkConfigurationTestPageModelLR[this.m_streamNumber].ModelChanged -= new EventHandler(m_etherSamResultsNetworkConfigurationTestLR_ModelChanged);
                }
                if (m_IsDualTestSetup && m_etherSamResultsNetworkConfigurationTestPageModelRL[this.m_streamNumber] != null)
                {
                    m_etherSamResultsNetworkConfigurationTestPageModelRL[this.m_streamNumber].ModelChanged -= new EventHandler(m_etherSamResultsNetworkConfigurationTestRL_ModelChanged);
                }
                // Releases the result models of all ten services, not only the selected one, to
                // match the ten Requests.
                for (int i = 0; i < 10; i++)
                {
                    m_etherSamResultsNetworkConfigurationTestPageModelLR[i].Release();
                    if (m_IsDualTestSetup)
                    {
                        m_etherSamResultsNetworkConfigurationTestPageModelRL[i].Release();
                    }
                }
            }
            // Both profile models are null-checked here, since m_profilePageModelRL exists only in
            // a dual setup.
            if (m_profilePageModelLR != null)
            {
                m_profilePageModelLR.Release();
            }
            if (m_profilePageModelRL != null)
            {
                m_profilePageModelRL.Release();
            }
            m_etherSamRamConfigPageModel.Release();
            m_testStatisticsPageModel.Release();
            // Unhooks the same buttons that RegisterForEvents hooked.
            foreach (Control ctrl in this.m_streamSelector.StreamPanel.Controls)
            {
                if (ctrl is PushDownButton)
                {
                    ((PushDownButton)ctrl).CheckedChangeCommitted -= new EventHandler(m_streamButtons_CheckedChangeCommitted);
                }
            }

            // The tables are disposed last, after every handler that could write into them has
            // been removed.
            this.DisposeResultTable(m_dataGridResult);
            this.DisposeResultTable(m_EirResult);

        }      

        /// <summary>
        /// Switches the displayed service. The old service's handlers are removed before
        /// m_streamNumber changes, because removal finds the models by that index. The new handlers
        /// are added only after the tables have been reset, so the first notification lands on a
        /// fresh layout.
        /// </summary>
        private void m_streamButtons_CheckedChangeCommitted(object sender, EventArgs e)
        {                        
            if (m_IsSubtest1Enable)
            {
                if (m_etherSamResultsNetworkConfigurationTestPageModelLR[this.m_streamNumber] != null)
                {
                    m_etherSamResultsNetworkConfigurationTestPageModelLR[this.m_streamNumber].ModelChanged -= new EventHandler(m_etherSamResultsNetworkConfigurationTestLR_ModelChanged);
                }
                if (m_IsDualTestSetup && m_etherSamResultsNetworkConfigurationTestPageModelRL[this.m_streamNumber] != null)
                {
                    m_etherSamResultsNetworkConfigurationTestPageModelRL[this.m_streamNumber].ModelChanged -= new EventHandler(m_etherSamResultsNetworkConfigurationTestRL_ModelChanged);
                }
            }

            // The button text must parse as the one-based service number; for example "3" gives
            // index 2. Text that is not a number makes Convert.ToInt32 throw.
            this.m_streamNumber = Convert.ToInt32((((PushDownButton)sender).Text)) - 1;
            ((PushDownButton)sender).Invalidate();
            // The service name is read from the status model at the new index.
            this.setServiceName();
            // Keeps the profile's selection in step with the page, so code that reads
            // Stream.SelectedValue, such as the EIR enable check used while building EIR rows,
            // refers to the new service.
            m_profilePageModelLR.Stream.SelectedIndex = this.m_streamNumber;
            // Checks the pressed service's button by casting the zero-based index to a stream
            // identifier.
            this.setSelectedStream((ETrafficStreamIdentifier)m_streamNumber);
            setSelectedStreamButton();

            // The fill latch belongs to the previous service and must be cleared before the new
            // service's results arrive.
            this.m_doneFillingTable = false;
            // The EIR table is resized and then rebuilt for the new service's EIR setting. The CIR
            // table keeps its rows, since they depend only on the ramp steps.
            this.InitializeEIRResultTable();
            this.InitializeEIRListView();

            // Blanks both tables, or greys them if the service or subtest is disabled, until the
            // next model change brings results.
            this.InitialisePageForSelectedService(this.m_streamNumber);
            this.Invalidate();
            // Subscribes only to the new service's models, so later notifications from other
            // services do not touch the page.
            if (m_IsSubtest1Enable)
            {
                if (m_etherSamResultsNetworkConfigurationTestPageModelLR[this.m_streamNumber] != null)
                {
                    m_etherSamResultsNetworkConfigurationTestPageModelLR[this.m_streamNumber].ModelChanged += new EventHandler(m_etherSamResultsNetworkConfigurationTestLR_ModelChanged);
                }
                if (m_IsDualTestSetup && m_etherSamResultsNetworkConfigurationTestPageModelRL[this.m_streamNumber] != null)
                {
                    m_etherSamResultsNetworkConfigurationTestPageModelRL[this.m_streamNumber].ModelChanged += new EventHandler(m_etherSamResultsNetworkConfigurationTestRL_ModelChanged);
                }
            }
        }

        /// <summary>
        /// Remote-to-local results changed: refill the R-&gt;L rows, rewrite their TX rates and
        /// refresh the service verdict.
        /// </summary>
        private void m_etherSamResultsNetworkConfigurationTestRL_ModelChanged(object sender, EventArgs e)
        {
            // This handler is subscribed only in a dual setup, so the dual flag passed here is
            // true whenever it runs.
            this.updateNetworkConfigTestResult(this.m_dataGridResult, this.m_IsDualTestSetup, Direction.RemoteToLocal);
            this.updateNetworkConfigTestConfig(this.m_IsDualTestSetup, Direction.RemoteToLocal);
            this.UpdateServiceVerdict();
        }

        /// <summary>
        /// Local-to-remote results changed. In a single setup this is the only result handler.
        /// </summary>
        private void m_etherSamResultsNetworkConfigurationTestLR_ModelChanged(object sender, EventArgs e)
        {
            this.updateNetworkConfigTestResult(this.m_dataGridResult, this.m_IsDualTestSetup, Direction.LocalToRemote);
            this.updateNetworkConfigTestConfig(this.m_IsDualTestSetup, Direction.LocalToRemote);
            this.UpdateServiceVerdict();
        }     

        /// <summary>
        /// Returns a ramp step's TX rate as a percentage of CIR. For example, CIR 200 with a step
        /// of 25 gives 200 * 25 / 100 = 50, in the same unit as CIR.
        /// </summary>
        private double CalculateTxRate(double cir, double step)
        {
            return (cir * step) / 100;
        }

        /// <summary>
        /// Shows the selected service's name and copies the display state of the model's name, so
        /// the text box follows the model's availability.
        /// </summary>
        private void setServiceName()
        {
            this.m_txtservicename.DisplayState = ((IModelElement)this.m_etherSamServicesStatusPageModel[this.m_streamNumber].ServiceName).DisplayState;
            this.m_txtservicename.Text = m_etherSamServicesStatusPageModel[this.m_streamNumber].ServiceName.Value;
        }

        /// <summary>
        /// Sets the service-level pass/fail indicator. In a dual setup the verdict comes from the
        /// overview statistics for the selected stream; otherwise it comes from the service status
        /// model. In both cases the display state is taken from the status model's verdict, and
        /// EvaluateServiceVerdict turns the pair into 0, 1 or 2 for the indicator conversion.
        /// </summary>
        private void UpdateServiceVerdict()
        {
            if (this.m_IsDualTestSetup)
            {
                this.m_passFailServiceVerdict.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(
                    EvaluateServiceVerdict(m_etherSamOverviewStatisticsPageModel.SubTest1ServiceVerdict.GetValue((ETrafficStreamIdentifier)m_streamNumber),
                    ((IModelElement)this.m_etherSamServicesStatusPageModel[this.m_streamNumber].ServiceVerdictTyped).DisplayState));
            }
            else
            {
                this.m_passFailServiceVerdict.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(
                    EvaluateServiceVerdict(m_etherSamServicesStatusPageModel[this.m_streamNumber].ServiceVerdictTyped.Value,
                    ((IModelElement)this.m_etherSamServicesStatusPageModel[this.m_streamNumber].ServiceVerdictTyped).DisplayState));
            }
        }        

        /// <summary>
        /// Fills the button and header text from the globalization service. The four rate headers
        /// append the current bandwidth unit in parentheses, reading as "&lt;caption&gt;
        /// (&lt;unit&gt;)", using the rate unit in effect when this runs.
        /// </summary>
        protected override void LoadStrings()
        {
            IGlobalizationServices serviceGlobalization = this.WorkContext.Services.GetService<IGlobalizationServices>();

            this.m_streamSelector.StreamButton1.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "Stream.TrafficStreams.TrafficStreamIdentifier1");
            this.m_streamSelector.StreamButton2.Text = serviceGlobalization.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier2");
            this.m_streamSelector.StreamButton3.Text = serviceGlobalization.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier3");
            this.m_streamSelector.StreamButton4.Text = serviceGlobalization.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier4");
            this.m_streamSelector.StreamButton5.Text = serviceGlobalization.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier5");
            this.m_streamSelector.StreamButton6.Text = serviceGlobalization.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier6");
            this.m_streamSelector.StreamButton7.Text = serviceGlobalization.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier7");
            this.m_streamSelector.StreamButton8.Text = serviceGlobalization.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier8");
            this.m_streamSelector.StreamButton9.Text = serviceGlobalization.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier9");
            this.m_streamSelector.StreamButton10.Text = serviceGlobalization.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier10");
            // Caption shown above the row of service buttons.
            this.m_streamSelector.StreamLabel.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.TitleService2");

            // The CIR and EIR TX headers use the same caption and unit; only their position
            // differs.
            this.m_lblCIRTX.Text = String.Format("{0} ({1})", serviceGlobalization.GetString(LanguageEtherSam.ID, "Stream.TXRate"), m_profilePageModelLR.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));
            this.m_lblEIRTX.Text = String.Format("{0} ({1})", serviceGlobalization.GetString(LanguageEtherSam.ID, "Stream.TXRate"), m_profilePageModelLR.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));
            // The CIR throughput header uses the average throughput caption, while the EIR one
            // below uses the maximum throughput caption.
            this.m_lblCIRmaxthroughput.Text = String.Format("{0} ({1})", serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.AverageThroughput"), m_profilePageModelLR.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));
            this.m_lblEIRmaxthroughput.Text = String.Format("{0} ({1})", serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.MaxThroughput"), m_profilePageModelLR.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));
            this.m_lblServiceName.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.ServiceName");
            this.M_CommitedSteps.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.CommitedSteps");
            this.m_lblCIRSLAVerified.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.SlaVerified");
            this.m_lblExcessSteps.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.ExcessSteps");
            // Both step-column headers, above the CIR table and above the EIR table, share one
            // caption.
            this.a200CompUILabel9.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.SatStep");
            this.a200CompUILabel1.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.SatStep");
            this.m_lblInformational.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.Informational");
            this.m_lblEIRSLAVerified.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.SlaVerified");

            // The CIR and EIR header rows share the jitter, latency, frame loss and direction
            // captions.
            this.m_lblCIRMaxjit.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.MaxJitterHeader");
            this.m_lblCIRRoundtrip.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.RTLHeader");
            this.m_lblCIRFrame.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.FrameLossHeader");
            this.m_lblEIRMaxjit.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.MaxJitterHeader");
            this.m_lblEIRFrame.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.FrameLossHeader");
            this.m_lblEIRRoundtrip.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.RTLHeader");
            this.m_lbldirectionCIR.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.DirectionHeader");
            this.m_lbldirectionEIR.Text = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.DirectionHeader");

        }

        /// <summary>
        /// Checks the button for the given stream. An identifier outside the ten listed leaves
        /// every button unchanged.
        /// </summary>
        private void setSelectedStream(ETrafficStreamIdentifier streamIdentifier)
        {
            switch (streamIdentifier)
            {
                case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
                    this.m_streamSelector.StreamButton1.Checked = true;                    
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
                    this.m_streamSelector.StreamButton2.Checked = true;                    
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
                    this.m_streamSelector.StreamButton3.Checked = true;                    
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
                    this.m_streamSelector.StreamButton4.Checked = true;                    
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
                    this.m_streamSelector.StreamButton5.Checked = true;                    
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
                    this.m_streamSelector.StreamButton6.Checked = true;                    
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
                    this.m_streamSelector.StreamButton7.Checked = true;                    
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
                    this.m_streamSelector.StreamButton8.Checked = true;                    
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
                    this.m_streamSelector.StreamButton9.Checked = true;                    
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
                    this.m_streamSelector.StreamButton10.Checked = true;                    
                    break;
            }
        }

        /// <summary>
        /// Highlights each service button whose stream has frame transmission on in the
        /// local-to-remote profile. The loop walks the enum from 0 up to TrafficStreamIdentifier10,
        /// and the switch acts only on the ten listed identifiers, so any other value in that range
        /// is read but changes no button.
        /// </summary>
        private void setSelectedStreamButton()
        {
            bool frameStatus;
            for (ETrafficStreamIdentifier i = 0; i <= ETrafficStreamIdentifier.TrafficStreamIdentifier10; i++)
            {               
                // Frame transmission is read from the local-to-remote profile even in a dual
                // setup.
                frameStatus = m_profilePageModelLR.FrameTransmissionTyped.GetValue(i);
                switch (i)
                {
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
                        this.m_streamSelector.StreamButton1.Highlighted = frameStatus;                        
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
                        this.m_streamSelector.StreamButton2.Highlighted = frameStatus;                        
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
                        this.m_streamSelector.StreamButton3.Highlighted = frameStatus;                        
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
                        this.m_streamSelector.StreamButton4.Highlighted = frameStatus;                        
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
                        this.m_streamSelector.StreamButton5.Highlighted = frameStatus;                        
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
                        this.m_streamSelector.StreamButton6.Highlighted = frameStatus;                        
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
                        this.m_streamSelector.StreamButton7.Highlighted = frameStatus;                        
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
                        this.m_streamSelector.StreamButton8.Highlighted = frameStatus;                        
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
                        this.m_streamSelector.StreamButton9.Highlighted = frameStatus;                        
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
                        this.m_streamSelector.StreamButton10.Highlighted = frameStatus;                        
                        break;
                }                                 
            }
            // ResumeLayout with no argument performs any pending layout, so the page lays out
            // again once all highlights have been set.
            try
            {
                this.SuspendLayout();
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Builds the CIR table rows for the current setup. It is called once from
        /// OnInitializeView, since these rows depend only on the ramp steps.
        /// </summary>
        private void InitializeListView()
        {
            if (this.m_IsDualTestSetup)
            {
               
                //Setting properties of the ListView
                this.InitializeDTSListView();
            }
            else
            {
               
                //Setting properties of the ListView
                this.InitializeNonDTSListView();
            }
                      
        }

        /// <summary>
        /// Builds the EIR table for the selected service. It is called at init and on every service
        /// change.
        /// </summary>
        private void InitializeEIRListView()
        {
            if (this.m_IsDualTestSetup)
            {              
                //Setting properties of the ListView
                this.InitializeEIRDTSListView();
            }
            else
            {              
                //Setting properties of the ListView
                this.InitializeEIRNonDTSListView();               
            }
        }

        /// <summary>
        /// Builds the dual-setup CIR table: eight columns and, for each ramp step except the last,
        /// a pair of rows (L-&gt;R then R-&gt;L) from one DualDirectionPairedListViewItem. Steps
        /// labelled EIR or Overshoot get no rows here, so rows 2k and 2k+1 belong to the k-th step.
        /// That matches the indices 2 * step - 2 and 2 * step - 1 used when results arrive,
        /// provided EIR and Overshoot steps come after all committed ones.
        /// </summary>
        private void InitializeDTSListView()
        {
            // Initiate the Globalization Services
            IGlobalizationServices serviceGlobalization = this.WorkContext.Services.GetService<IGlobalizationServices>();

            // Columns are matched to sub-items by position, not by variable name: the second
            // column, 65 wide, holds the direction text and the last, 40 wide, holds the verdict
            // icon. The widths line up with the header labels above the table.
            XColumnHeader columnHeaderStep = new XColumnHeader();
            XColumnHeader columnHeaderRate = new XColumnHeader();
            XColumnHeader columnHeaderJit = new XColumnHeader();
            XColumnHeader columnHeaderLost = new XColumnHeader();
            XColumnHeader columnHeaderLatency = new XColumnHeader();
            XColumnHeader columnHeaderThru = new XColumnHeader();
            XColumnHeader columnHeaderResult = new XColumnHeader();
            XColumnHeader columnHeaderDirection = new XColumnHeader();           
           
            // Set the width of each columns            
            columnHeaderStep.Width = 121;
            columnHeaderRate.Width = 65;
            columnHeaderJit.Width = 81;
            columnHeaderLost.Width = 82;
            columnHeaderLatency.Width = 81;
            columnHeaderThru.Width = 83;
            columnHeaderResult.Width = 102;
            columnHeaderDirection.Width = 40;
            
            // Set the header text colour and background of each column
           Color columnHeaderBackcolour = Color.FromArgb(16, 57, 132);
           Color columnHeaderForecolour = Color.White;

            // add columnheader to listview
           this.m_dataGridResult.Columns.Add(columnHeaderStep);
           this.m_dataGridResult.Columns.Add(columnHeaderRate);
           this.m_dataGridResult.Columns.Add(columnHeaderJit);
           this.m_dataGridResult.Columns.Add(columnHeaderLost);
           this.m_dataGridResult.Columns.Add(columnHeaderLatency);
           this.m_dataGridResult.Columns.Add(columnHeaderThru);
           this.m_dataGridResult.Columns.Add(columnHeaderResult);
           this.m_dataGridResult.Columns.Add(columnHeaderDirection);            
            
            // Count - 1 leaves out the last ramp step. updateNetworkConfigTestResult likewise
            // skips result rows whose step exceeds Count - 1.
            for (int j = 0; j < rampStepList.Count - 1; j++)
            {
                Color inactiveContainerBackColor;
                // Backgrounds alternate by step, and both rows of a pair share one colour.
                if (j % 2 == 0)
                {
                    inactiveContainerBackColor = Color.FromArgb(216, 230, 245);
                }
                else
                {
                    inactiveContainerBackColor = Color.FromArgb(242, 242, 242);                    
                }                

                // Row text is "<step number>-<label>%CIR"; for example, label 25 at j = 0 gives
                // "1-25%CIR". The CIR step's text is replaced by the CIR label below.
                DualDirectionPairedListViewItem listItem = new DualDirectionPairedListViewItem((j + 1).ToString()+"-"+ rampStepList[j].Label+"%CIR", "");

                listItem.Item1.BackColor = inactiveContainerBackColor;
                listItem.Item2.BackColor = inactiveContainerBackColor;
                // Step text starts green. ResetResultTable restores green for rows whose text is
                // neither the EIR nor the Overshoot label.
                listItem.Item1.ForeColor = Color.Green;
                listItem.Item2.ForeColor = Color.Green;
                listItem[Direction.LocalToRemote].StringAlignment = StringAlignment.Center;
                listItem[Direction.RemoteToLocal].StringAlignment = StringAlignment.Center;

                // Sub-item 0 holds the direction text, and sub-items 1 to 6 hold TX rate, jitter,
                // frame loss, latency, throughput and verdict. The populate and reset methods
                // write to these indices, so their order must stay fixed.
                listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                listItem[Direction.LocalToRemote].SubItems[0].StringAlignment = StringAlignment.Center;
                listItem[Direction.LocalToRemote].SubItems[0].Text = "L->R";
                listItem[Direction.LocalToRemote].SubItems[0].BackColor = inactiveContainerBackColor;
                listItem[Direction.LocalToRemote].SubItems[0].IconHorizontalAlignment = HorizontalAlignment.Right;

                // Sub-item 1 stays empty until updateNetworkConfigTestConfig writes the TX rate.
                listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                listItem[Direction.LocalToRemote].SubItems[1].StringAlignment = StringAlignment.Center;
                listItem[Direction.LocalToRemote].SubItems[1].BackColor = inactiveContainerBackColor;
                listItem[Direction.LocalToRemote].SubItems[1].IconHorizontalAlignment = HorizontalAlignment.Right;

                listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                listItem[Direction.LocalToRemote].SubItems[2].StringAlignment = StringAlignment.Near;
                listItem[Direction.LocalToRemote].SubItems[2].Text = "";
                listItem[Direction.LocalToRemote].SubItems[2].BackColor = inactiveContainerBackColor;
                listItem[Direction.LocalToRemote].SubItems[2].IconHorizontalAlignment = HorizontalAlignment.Right;

                listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                listItem[Direction.LocalToRemote].SubItems[3].StringAlignment = StringAlignment.Near;
                listItem[Direction.LocalToRemote].SubItems[3].Text = "";
                listItem[Direction.LocalToRemote].SubItems[3].BackColor = inactiveContainerBackColor;
                listItem[Direction.LocalToRemote].SubItems[3].IconHorizontalAlignment = HorizontalAlignment.Right;

                listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                listItem[Direction.LocalToRemote].SubItems[4].StringAlignment = StringAlignment.Near;
                listItem[Direction.LocalToRemote].SubItems[4].Text = "";
                listItem[Direction.LocalToRemote].SubItems[4].BackColor = inactiveContainerBackColor;
                listItem[Direction.LocalToRemote].SubItems[4].IconHorizontalAlignment = HorizontalAlignment.Right;

                listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                listItem[Direction.LocalToRemote].SubItems[5].StringAlignment = StringAlignment.Near;
                listItem[Direction.LocalToRemote].SubItems[5].Text = "";
                listItem[Direction.LocalToRemote].SubItems[5].BackColor = inactiveContainerBackColor;
                listItem[Direction.LocalToRemote].SubItems[5].IconHorizontalAlignment = HorizontalAlignment.Right;

                listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                listItem[Direction.LocalToRemote].SubItems[6].StringAlignment = StringAlignment.Near;
                listItem[Direction.LocalToRemote].SubItems[6].Text = "";
                listItem[Direction.LocalToRemote].SubItems[6].BackColor = inactiveContainerBackColor;
                // The verdict sub-item centres its icon, while result cells place theirs on the
                // right.
                listItem[Direction.LocalToRemote].SubItems[6].IconHorizontalAlignment = HorizontalAlignment.Center;


                // Only the CIR step and the committed steps before it get rows. EIR and Overshoot
                // steps live in m_EirResult instead.
                if (rampStepList[j].Label == this.stepCIR)
                {
                    listItem[Direction.LocalToRemote].Text = this.stepCIR;
                    this.m_dataGridResult.Items.Add(listItem[Direction.LocalToRemote]);
                }
                else if ((rampStepList[j].Label != this.stepEIR) && (rampStepList[j].Label != this.stepOvershoot))
                {                    
                    this.m_dataGridResult.Items.Add(listItem[Direction.LocalToRemote]);
                }

                // The R->L row is added after the L->R row of the same step, so Items keeps the
                // L->R, R->L order that the index arithmetic relies on.
                listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                listItem[Direction.RemoteToLocal].SubItems[0].StringAlignment = StringAlignment.Center;
                listItem[Direction.RemoteToLocal].SubItems[0].Text = "R->L";
                listItem[Direction.RemoteToLocal].SubItems[0].BackColor = inactiveContainerBackColor;
                listItem[Direction.RemoteToLocal].SubItems[0].IconHorizontalAlignment = HorizontalAlignment.Right;

                listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                listItem[Direction.RemoteToLocal].SubItems[1].StringAlignment = StringAlignment.Center;
                listItem[Direction.RemoteToLocal].SubItems[1].BackColor = inactiveContainerBackColor;
                listItem[Direction.RemoteToLocal].SubItems[1].IconHorizontalAlignment = HorizontalAlignment.Right;

                listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                listItem[Direction.RemoteToLocal].SubItems[2].StringAlignment = StringAlignment.Near;
                listItem[Direction.RemoteToLocal].SubItems[2].Text = "";
                listItem[Direction.RemoteToLocal].SubItems[2].BackColor = inactiveContainerBackColor;
                listItem[Direction.RemoteToLocal].SubItems[2].IconHorizontalAlignment = HorizontalAlignment.Right;

                listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                listItem[Direction.RemoteToLocal].SubItems[3].StringAlignment = StringAlignment.Near;
                listItem[Direction.RemoteToLocal].SubItems[3].Text = "";
                listItem[Direction.RemoteToLocal].SubItems[3].BackColor = inactiveContainerBackColor;
                listItem[Direction.RemoteToLocal].SubItems[3].IconHorizontalAlignment = HorizontalAlignment.Right;

                listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                listItem[Direction.RemoteToLocal].SubItems[4].StringAlignment = StringAlignment.Near;
                // The R->L latency cell starts as a single space; populateDTSResultRow also writes
                // a space there, because latency is shown only on the L->R row.
                listItem[Direction.RemoteToLocal].SubItems[4].Text = " ";
                listItem[Direction.RemoteToLocal].SubItems[4].BackColor = inactiveContainerBackColor;
                listItem[Direction.RemoteToLocal].SubItems[4].IconHorizontalAlignment = HorizontalAlignment.Right;

                listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                listItem[Direction.RemoteToLocal].SubItems[5].StringAlignment = StringAlignment.Near;
                listItem[Direction.RemoteToLocal].SubItems[5].Text = "";
                listItem[Direction.RemoteToLocal].SubItems[5].BackColor = inactiveContainerBackColor;
                listItem[Direction.RemoteToLocal].SubItems[5].IconHorizontalAlignment = HorizontalAlignment.Right;

                listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                listItem[Direction.RemoteToLocal].SubItems[6].StringAlignment = StringAlignment.Near;
                listItem[Direction.RemoteToLocal].SubItems[6].Text = "";
                listItem[Direction.RemoteToLocal].SubItems[6].BackColor = inactiveContainerBackColor;
                listItem[Direction.RemoteToLocal].SubItems[6].IconHorizontalAlignment = HorizontalAlignment.Center;

                
                // Uses the same filter as the L->R row, so either both rows of a step are added or
                // neither is.
                if (rampStepList[j].Label == this.stepCIR)
                {                    
                    this.m_dataGridResult.Items.Add(listItem[Direction.RemoteToLocal]);
                }
                else if ((rampStepList[j].Label != this.stepEIR) && (rampStepList[j].Label != this.stepOvershoot))
                {
                    this.m_dataGridResult.Items.Add(listItem[Direction.RemoteToLocal]);
                }
            }
        }

        /// <summary>
        /// Builds the single-setup CIR table: seven columns and one row per ramp step except the
        /// last, skipping EIR and Overshoot steps. Row step - 1 therefore holds a step's results as
        /// long as every committed step comes before those two. Sub-items 0 to 5 are TX rate,
        /// jitter, frame loss, latency, throughput and verdict.
        /// </summary>
        private void InitializeNonDTSListView()
        {
            // Initiate the Globalization Services
            IGlobalizationServices serviceGlobalization = this.WorkContext.Services.GetService<IGlobalizationServices>();
          
            XColumnHeader columnHeaderStep = new XColumnHeader();
            XColumnHeader columnHeaderRate = new XColumnHeader();
            XColumnHeader columnHeaderJit = new XColumnHeader();
            XColumnHeader columnHeaderLost = new XColumnHeader();
            XColumnHeader columnHeaderLatency = new XColumnHeader();
            XColumnHeader columnHeaderThru = new XColumnHeader();
            XColumnHeader columnHeaderResult = new XColumnHeader();
            
            
            // Set the width of each columns            
            columnHeaderStep.Width = 121;
            // The widths are wider than in the dual layout, since the direction column is absent;
            // the last column, 40 wide, holds the verdict icon.
            columnHeaderRate.Width = 92;
            columnHeaderJit.Width = 93;
            columnHeaderLost.Width = 95;
            columnHeaderLatency.Width = 93;            
            columnHeaderThru.Width = 120;
            columnHeaderResult.Width = 40;
                     
           
            // Set the header text colour and background of each column
            Color columnHeaderBackcolour = Color.FromArgb(16, 57, 132);
            Color columnHeaderForecolour = Color.White;

            // add columnheader to listview
                   
            this.m_dataGridResult.Columns.Add(columnHeaderStep);
            // Columns are added in position order; the variable names do not have to match what
            // each column shows.
            this.m_dataGridResult.Columns.Add(columnHeaderRate);
            this.m_dataGridResult.Columns.Add(columnHeaderJit);
            this.m_dataGridResult.Columns.Add(columnHeaderLost);
            this.m_dataGridResult.Columns.Add(columnHeaderLatency);           
            this.m_dataGridResult.Columns.Add(columnHeaderThru);
            this.m_dataGridResult.Columns.Add(columnHeaderResult);
            
                    
            // Uses the same step range as the dual table, leaving out the last ramp step.
            for (int i = 0; i < rampStepList.Count - 1; i++)
            {
                // Setting the background color of each cell( even and odd no. cells are different)
                Color inactiveContainerBackColor;

                if (i % 2 == 0)
                {
                    inactiveContainerBackColor = Color.FromArgb(216, 230, 245);
                }
                else
                {
                    inactiveContainerBackColor = Color.FromArgb(242, 242, 242);                    
                }                              
                
                // Row text follows the same pattern as in the dual table; for example, label 50 at
                // i = 1 gives "2-50%CIR".
                XListViewItem listItem = new XListViewItem((i+1).ToString() + "-" + rampStepList[i].Label + "%CIR");
                listItem.StringAlignment = StringAlignment.Center; ;
                listItem.BackColor = inactiveContainerBackColor;
                listItem.ForeColor = Color.Green;

                //Add the rate column data to the row
                listItem.SubItems.Add(new XListViewSubItem());
                listItem.SubItems[0].StringAlignment = StringAlignment.Center;
                listItem.SubItems[0].BackColor = inactiveContainerBackColor;
                listItem.SubItems[0].IconHorizontalAlignment = HorizontalAlignment.Right;

                //Add the Max Jitter column data to the row
                listItem.SubItems.Add(new XListViewSubItem());
                listItem.SubItems[1].StringAlignment = StringAlignment.Near;
                listItem.SubItems[1].Text = "";
                listItem.SubItems[1].BackColor = inactiveContainerBackColor;
                listItem.SubItems[1].IconHorizontalAlignment = HorizontalAlignment.Right;

                //Add the Frame Loss Ratio column data to the row
                listItem.SubItems.Add(new XListViewSubItem());
                listItem.SubItems[2].StringAlignment = StringAlignment.Near;
                listItem.SubItems[2].Text = "";
                listItem.SubItems[2].BackColor = inactiveContainerBackColor;
                listItem.SubItems[2].IconHorizontalAlignment = HorizontalAlignment.Right;

                //Add the Max Latency  column data to the row
                listItem.SubItems.Add(new XListViewSubItem());
                listItem.SubItems[3].StringAlignment = StringAlignment.Near;
                listItem.SubItems[3].Text = "";
                listItem.SubItems[3].BackColor = inactiveContainerBackColor;
                listItem.SubItems[3].IconHorizontalAlignment = HorizontalAlignment.Right;
                
                //Add the Throughput column data to the row
                listItem.SubItems.Add(new XListViewSubItem());
                listItem.SubItems[4].StringAlignment = StringAlignment.Near;
                listItem.SubItems[4].Text = "";
                listItem.SubItems[4].BackColor = inactiveContainerBackColor;
                listItem.SubItems[4].IconHorizontalAlignment = HorizontalAlignment.Right;
                
                //Add the Service Verdict column data to the row                
                listItem.SubItems.Add(new XListViewSubItem());
                listItem.SubItems[5].StringAlignment = StringAlignment.Near;
                listItem.SubItems[5].Text = "";
                listItem.SubItems[5].BackColor = inactiveContainerBackColor;
                listItem.SubItems[5].IconHorizontalAlignment = HorizontalAlignment.Center;               
                // The CIR step's row shows the CIR label itself instead of a numbered percentage.
                if (rampStepList[i].Label == this.stepCIR)
                {                   
                    listItem.Text = this.stepCIR;                    
                    this.m_dataGridResult.Items.Add(listItem);
                }
                else if ((rampStepList[i].Label != this.stepEIR) && (rampStepList[i].Label != this.stepOvershoot))
                {
                   
                    this.m_dataGridResult.Items.Add(listItem);
                }
            }
        }

        /// <summary>
        /// Sizes the EIR table to its row count at 20 pixels per row plus a small margin. Dual with
        /// EIR shows four rows (84 px); dual without EIR and single with EIR show two rows (42 px);
        /// single without EIR shows one row (22 px). This must run after m_streamNumber and
        /// m_IsEIREnabled are set.
        /// </summary>
        private void InitializeEIRResultTable()
        {
            if (this.m_IsDualTestSetup)
            {
                if (m_IsEIREnabled[m_streamNumber])
                {
                    this.m_EirResult.Size = new System.Drawing.Size(614, 42 * 2);
                }
                else
                {
                    this.m_EirResult.Size = new System.Drawing.Size(614, 42);
                }
            }
            else
            {
                if (m_IsEIREnabled[m_streamNumber])
                {
                    this.m_EirResult.Size = new System.Drawing.Size(614, 42);
                }
                else
                {
                    this.m_EirResult.Size = new System.Drawing.Size(614, 22);
                }
            }
        }

        /// <summary>
        /// Rebuilds the dual-setup EIR table for the selected service, clearing old columns and
        /// items first because it runs on every service change. Rows are added in ramp-step order:
        /// the EIR pair (only when the selected stream has EIR enabled) and then the Overshoot
        /// pair, each as L-&gt;R then R-&gt;L. This yields the indices 0 to 3 used by
        /// updateNetworkConfigTestResultSummaryDTS.
        /// </summary>
        private void InitializeEIRDTSListView()
        {          
            // Initiate the Globalization Services
            IGlobalizationServices serviceGlobalization = this.WorkContext.Services.GetService<IGlobalizationServices>();

            // Uses the same column layout and widths as the dual CIR table, so both tables line up
            // under their header rows.
            XColumnHeader columnHeaderStep = new XColumnHeader();
            XColumnHeader columnHeaderRate = new XColumnHeader();
            XColumnHeader columnHeaderJit = new XColumnHeader();
            XColumnHeader columnHeaderLost = new XColumnHeader();
            XColumnHeader columnHeaderLatency = new XColumnHeader();
            XColumnHeader columnHeaderThru = new XColumnHeader();
            XColumnHeader columnHeaderResult = new XColumnHeader();
            XColumnHeader columnHeaderDirection = new XColumnHeader();

            // Set the width of each columns            
            columnHeaderStep.Width = 121;
            columnHeaderRate.Width = 65;
            columnHeaderJit.Width = 81;
            columnHeaderLost.Width = 82;
            columnHeaderLatency.Width = 81;
            columnHeaderThru.Width = 83;
            columnHeaderResult.Width = 102;
            columnHeaderDirection.Width = 40;

            // Set the header text colour and background of each column
          Color columnHeaderBackcolour = Color.FromArgb(16, 57, 132);
            Color columnHeaderForecolour = Color.White;

            // add columnheader to listview
            if (this.m_EirResult.Columns.Count > 0)
            {
                this.m_EirResult.Columns.Clear(); 
            }
            this.m_EirResult.Columns.Add(columnHeaderStep);
            this.m_EirResult.Columns.Add(columnHeaderRate);
            this.m_EirResult.Columns.Add(columnHeaderJit);
            this.m_EirResult.Columns.Add(columnHeaderLost);
            this.m_EirResult.Columns.Add(columnHeaderLatency);
            this.m_EirResult.Columns.Add(columnHeaderThru);
            this.m_EirResult.Columns.Add(columnHeaderResult);
            this.m_EirResult.Columns.Add(columnHeaderDirection);

            // Rates are read at high resolution in the current rate unit, using the local port
            // speed for L->R values and the remote port speed for R->L values.
            double cirLocalToRemote = Convert.ToDouble(m_profilePageModelLR.CIR.GetValueHiRes((ETrafficStreamIdentifier)(m_streamNumber), (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed), m_scenarioUIElementsProvider.CurrentRateUnit));
            double cirRemoteToLocal = Convert.ToDouble(m_profilePageModelRL.CIR.GetValueHiRes((ETrafficStreamIdentifier)(m_streamNumber), (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentRemoteSpeed), m_scenarioUIElementsProvider.CurrentRateUnit));
            double eirLocalToRemote = Convert.ToDouble(m_profilePageModelLR.EIR.GetValueHiRes((ETrafficStreamIdentifier)(m_streamNumber), (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed), m_scenarioUIElementsProvider.CurrentRateUnit));
            double eirRemoteToLocal = Convert.ToDouble(m_profilePageModelRL.EIR.GetValueHiRes((ETrafficStreamIdentifier)(m_streamNumber), (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentRemoteSpeed), m_scenarioUIElementsProvider.CurrentRateUnit));
            double overshootLocalToRemote = Convert.ToDouble(m_profilePageModelLR.Overshoot.GetValueHiRes((ETrafficStreamIdentifier)(m_streamNumber), (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed), m_scenarioUIElementsProvider.CurrentRateUnit));
            double overshootRemoteToLocal = Convert.ToDouble(m_profilePageModelRL.Overshoot.GetValueHiRes((ETrafficStreamIdentifier)(m_streamNumber), (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentRemoteSpeed), m_scenarioUIElementsProvider.CurrentRateUnit));
            // Old rows are dropped before the new service's rows are added, so indices start again
            // at 0.
            if (this.m_EirResult.Items.Count > 0)
            {
                this.m_EirResult.Items.Clear();
            }

            foreach (DoubleDataPoint b in rampStepList)
            {
                 // Only EIR steps, when the selected stream has EIR on, and Overshoot steps get
                 // rows; every other ramp step is passed over.
                 if (((b.Label == this.stepEIR) && m_profilePageModelLR.EIREnable.GetValue(m_profilePageModelLR.Stream.SelectedValue)) || (b.Label == this.stepOvershoot))
                 {
                    Color inactiveContainerBackColor;

                    // The background and the row number use the step's position in the full ramp
                    // list, so colours and numbers match those of the CIR table.
                    if (rampStepList.IndexOf(b) % 2 == 0)
                    {
                        inactiveContainerBackColor = Color.FromArgb(216, 230, 245);
                    }
                    else
                    {
                        inactiveContainerBackColor = Color.FromArgb(242, 242, 242);                        
                    }                    

                    // Row text starts as the one-based ramp position and is replaced below by the
                    // EIR or Overshoot label.
                    DualDirectionPairedListViewItem listItem = new DualDirectionPairedListViewItem((rampStepList.IndexOf(b) + 1).ToString(), "");
                    listItem.Item1.BackColor = inactiveContainerBackColor;
                    listItem.Item2.BackColor = inactiveContainerBackColor;
                    listItem[Direction.LocalToRemote].StringAlignment = StringAlignment.Center;
                    listItem[Direction.RemoteToLocal].StringAlignment = StringAlignment.Center;

                    listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.LocalToRemote].SubItems[0].StringAlignment = StringAlignment.Center;
                    listItem[Direction.LocalToRemote].SubItems[0].Text = "L->R";
                    listItem[Direction.LocalToRemote].SubItems[0].BackColor = inactiveContainerBackColor;
                    listItem[Direction.LocalToRemote].SubItems[0].IconHorizontalAlignment = HorizontalAlignment.Right;

                    listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.LocalToRemote].SubItems[1].StringAlignment = StringAlignment.Center;                    
                    listItem[Direction.LocalToRemote].SubItems[1].BackColor = inactiveContainerBackColor;
                    listItem[Direction.LocalToRemote].SubItems[1].IconHorizontalAlignment = HorizontalAlignment.Right;

                    listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.LocalToRemote].SubItems[2].StringAlignment = StringAlignment.Near;
                    listItem[Direction.LocalToRemote].SubItems[2].Text = "";
                    listItem[Direction.LocalToRemote].SubItems[2].IconHorizontalAlignment = HorizontalAlignment.Right;
                    listItem[Direction.LocalToRemote].SubItems[2].BackColor = inactiveContainerBackColor;

                    listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.LocalToRemote].SubItems[3].StringAlignment = StringAlignment.Near;
                    listItem[Direction.LocalToRemote].SubItems[3].Text = "";
                    listItem[Direction.LocalToRemote].SubItems[3].IconHorizontalAlignment = HorizontalAlignment.Right;
                    listItem[Direction.LocalToRemote].SubItems[3].BackColor = inactiveContainerBackColor;

                    listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.LocalToRemote].SubItems[4].StringAlignment = StringAlignment.Near;
                    listItem[Direction.LocalToRemote].SubItems[4].Text = "";
                    listItem[Direction.LocalToRemote].SubItems[4].IconHorizontalAlignment = HorizontalAlignment.Right;
                    listItem[Direction.LocalToRemote].SubItems[4].BackColor = inactiveContainerBackColor;

                    listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.LocalToRemote].SubItems[5].StringAlignment = StringAlignment.Near;
                    listItem[Direction.LocalToRemote].SubItems[5].Text = "";
                    listItem[Direction.LocalToRemote].SubItems[5].IconHorizontalAlignment = HorizontalAlignment.Right;
                    listItem[Direction.LocalToRemote].SubItems[5].BackColor = inactiveContainerBackColor;

                    listItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.LocalToRemote].SubItems[6].StringAlignment = StringAlignment.Near;
                    listItem[Direction.LocalToRemote].SubItems[6].Text = "";
                    listItem[Direction.LocalToRemote].SubItems[6].IconHorizontalAlignment = HorizontalAlignment.Right;
                    listItem[Direction.LocalToRemote].SubItems[6].BackColor = inactiveContainerBackColor;

                    // Fallback rate text. The outer condition lets only EIR-enabled or Overshoot
                    // steps reach this point, and each branch below overwrites it.
                    listItem[Direction.LocalToRemote].SubItems[1].Text = b.Label+"/"+cirLocalToRemote;
                    if ((b.Label == this.stepEIR) && m_profilePageModelLR.EIREnable.GetValue(m_profilePageModelLR.Stream.SelectedValue))
                    {
                        // The row text becomes the EIR label; ResetResultTable later uses that
                        // text to pick the gold colour.
                        listItem[Direction.LocalToRemote].Text = this.stepEIR;
                        listItem[Direction.LocalToRemote].SubItems[1].Text = eirLocalToRemote.ToString();
                        // EIR rows are drawn in gold and Overshoot rows in red, the same colours
                        // ResetResultTable restores from the row text.
                        listItem.Item1.ForeColor = Color.Gold;
                        listItem.Item2.ForeColor = Color.Gold;                        
                        this.m_EirResult.Items.Add(listItem[Direction.LocalToRemote]);
                    }
                    else if (b.Label == this.stepOvershoot)
                    {
                        // The row text becomes the Overshoot label, which ResetResultTable maps to
                        // red.
                        listItem[Direction.LocalToRemote].Text = this.stepOvershoot;
                        listItem[Direction.LocalToRemote].SubItems[1].Text = overshootLocalToRemote.ToString();
                        listItem.Item1.ForeColor = Color.Red;
                        listItem.Item2.ForeColor = Color.Red;                       
                        this.m_EirResult.Items.Add(listItem[Direction.LocalToRemote]);
                    }
                    
                    // The R->L row is built and added after its L->R partner, keeping the L->R,
                    // R->L order inside each pair.
                    listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.RemoteToLocal].SubItems[0].StringAlignment = StringAlignment.Center;
                    listItem[Direction.RemoteToLocal].SubItems[0].Text = "R->L";
                    listItem[Direction.RemoteToLocal].SubItems[0].IconHorizontalAlignment = HorizontalAlignment.Right;
                    listItem[Direction.RemoteToLocal].SubItems[0].BackColor = inactiveContainerBackColor;

                    listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.RemoteToLocal].SubItems[1].StringAlignment = StringAlignment.Center;                    
                    listItem[Direction.RemoteToLocal].SubItems[1].BackColor = inactiveContainerBackColor;
                    listItem[Direction.RemoteToLocal].SubItems[1].IconHorizontalAlignment = HorizontalAlignment.Right;

                    listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.RemoteToLocal].SubItems[2].StringAlignment = StringAlignment.Near;
                    listItem[Direction.RemoteToLocal].SubItems[2].Text = "";                    
                    listItem[Direction.RemoteToLocal].SubItems[2].IconHorizontalAlignment = HorizontalAlignment.Right;
                    listItem[Direction.RemoteToLocal].SubItems[2].BackColor = inactiveContainerBackColor;

                    listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.RemoteToLocal].SubItems[3].StringAlignment = StringAlignment.Near;
                    listItem[Direction.RemoteToLocal].SubItems[3].Text = "";                    
                    listItem[Direction.RemoteToLocal].SubItems[3].IconHorizontalAlignment = HorizontalAlignment.Right;
                    listItem[Direction.RemoteToLocal].SubItems[3].BackColor = inactiveContainerBackColor;

                    listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.RemoteToLocal].SubItems[4].StringAlignment = StringAlignment.Near;
                    listItem[Direction.RemoteToLocal].SubItems[4].Text = " ";                    
                    listItem[Direction.RemoteToLocal].SubItems[4].IconHorizontalAlignment = HorizontalAlignment.Right;
                    listItem[Direction.RemoteToLocal].SubItems[4].BackColor = inactiveContainerBackColor;

                    listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.RemoteToLocal].SubItems[5].StringAlignment = StringAlignment.Near;
                    listItem[Direction.RemoteToLocal].SubItems[5].Text = "";
                    listItem[Direction.RemoteToLocal].SubItems[5].IconHorizontalAlignment = HorizontalAlignment.Right;
                    listItem[Direction.RemoteToLocal].SubItems[5].BackColor = inactiveContainerBackColor;

                    listItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                    listItem[Direction.RemoteToLocal].SubItems[6].StringAlignment = StringAlignment.Near;
                    listItem[Direction.RemoteToLocal].SubItems[6].Text = "";
                    listItem[Direction.RemoteToLocal].SubItems[6].IconHorizontalAlignment = HorizontalAlignment.Right;
                    listItem[Direction.RemoteToLocal].SubItems[6].BackColor = inactiveContainerBackColor;

                    listItem[Direction.RemoteToLocal].SubItems[1].Text = b.Label + "/" +cirRemoteToLocal;
                    // Uses the same EIR test as the L->R row, so both rows of a pair are added
                    // together.
                    if ((b.Label == this.stepEIR) && m_profilePageModelLR.EIREnable.GetValue(m_profilePageModelLR.Stream.SelectedValue))
                    {                      
                        listItem[Direction.RemoteToLocal].SubItems[1].Text = eirRemoteToLocal.ToString();                       
                        this.m_EirResult.Items.Add(listItem[Direction.RemoteToLocal]);
                    }
                    else if (b.Label == this.stepOvershoot)
                    {                       
                        listItem[Direction.RemoteToLocal].SubItems[1].Text = overshootRemoteToLocal.ToString();                                               
                        this.m_EirResult.Items.Add(listItem[Direction.RemoteToLocal]);
                    }
                }               
            }
        }

        /// <summary>
        /// Builds the single-setup EIR table: one row for EIR when the selected stream has it
        /// enabled, then one for Overshoot. That gives index 0 for EIR and 1 for Overshoot when EIR
        /// is on, or index 0 for Overshoot alone, which is what
        /// updateNetworkConfigTestResultSummaryNoNDTS writes to.
        /// </summary>
        private void InitializeEIRNonDTSListView()
        {            
            // Initiate the Globalization Services
            IGlobalizationServices serviceGlobalization = this.WorkContext.Services.GetService<IGlobalizationServices>();


            XColumnHeader columnHeaderStep = new XColumnHeader();
            XColumnHeader columnHeaderRate = new XColumnHeader();
            XColumnHeader columnHeaderJit = new XColumnHeader();
            XColumnHeader columnHeaderLost = new XColumnHeader();
            XColumnHeader columnHeaderLatency = new XColumnHeader();
            XColumnHeader columnHeaderThru = new XColumnHeader();
            XColumnHeader columnHeaderResult = new XColumnHeader();

            // Set the width of each columns            
            columnHeaderStep.Width = 121;
            columnHeaderRate.Width = 92;
            columnHeaderJit.Width = 93;
            columnHeaderLost.Width = 95;
            columnHeaderLatency.Width = 93;
            columnHeaderThru.Width = 120;
            columnHeaderResult.Width = 40;

            // Set the header text colour and background of each column
           Color columnHeaderBackcolour = Color.FromArgb(16, 57, 132);
            Color columnHeaderForecolour = Color.White;

            // Columns are cleared before being re-added, since this runs on every service change.
            if (this.m_EirResult.Columns.Count > 0)
            {
                this.m_EirResult.Columns.Clear(); 
            }
            this.m_EirResult.Columns.Add(columnHeaderStep);
            this.m_EirResult.Columns.Add(columnHeaderRate);
            this.m_EirResult.Columns.Add(columnHeaderJit);
            this.m_EirResult.Columns.Add(columnHeaderLost);
            this.m_EirResult.Columns.Add(columnHeaderLatency);
            this.m_EirResult.Columns.Add(columnHeaderThru);
            this.m_EirResult.Columns.Add(columnHeaderResult);

            // Only local-to-remote rates are read, using the local port speed.
            double cirLocalToRemote = Convert.ToDouble(m_profilePageModelLR.CIR.GetValueHiRes((ETrafficStreamIdentifier)(m_streamNumber), (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed), m_scenarioUIElementsProvider.CurrentRateUnit));
            double eirLocalToRemote = Convert.ToDouble(m_profilePageModelLR.EIR.GetValueHiRes((ETrafficStreamIdentifier)(m_streamNumber), (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed), m_scenarioUIElementsProvider.CurrentRateUnit));
            double overshootLocalToRemote = Convert.ToDouble(m_profilePageModelLR.Overshoot.GetValueHiRes((ETrafficStreamIdentifier)(m_streamNumber), (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed), m_scenarioUIElementsProvider.CurrentRateUnit));

            // Old rows are dropped so the new rows start at index 0.
            if (this.m_EirResult.Items.Count > 0)
            {
                this.m_EirResult.Items.Clear();
            }

            foreach (DoubleDataPoint b in rampStepList)
            {
                if (((b.Label == this.stepEIR) && m_profilePageModelLR.EIREnable.GetValue(m_profilePageModelLR.Stream.SelectedValue)) || (b.Label == this.stepOvershoot))
                {
                    Color inactiveContainerBackColor;

                    // Colour alternation follows the step's position in the full ramp list.
                    if (rampStepList.IndexOf(b) % 2 == 0)
                    {
                        inactiveContainerBackColor = Color.FromArgb(216, 230, 245);
                    }
                    else
                    {
                        inactiveContainerBackColor = Color.FromArgb(242, 242, 242);                         
                    }                    

                    XListViewItem inactiveListItem = new XListViewItem((rampStepList.IndexOf(b) + 1).ToString());
                    inactiveListItem.StringAlignment = StringAlignment.Center;
                    inactiveListItem.BackColor = inactiveContainerBackColor;
                    

                    // Sub-item 0 is the TX rate column, since a single row has no direction
                    // column.
                    inactiveListItem.SubItems.Add(new XListViewSubItem());
                    inactiveListItem.SubItems[0].StringAlignment = StringAlignment.Center;
                    inactiveListItem.SubItems[0].IconHorizontalAlignment = HorizontalAlignment.Right;
                    inactiveListItem.SubItems[0].BackColor = inactiveContainerBackColor;

                    inactiveListItem.SubItems.Add(new XListViewSubItem());
                    inactiveListItem.SubItems[1].StringAlignment = StringAlignment.Near;
                    inactiveListItem.SubItems[1].Text = "";
                    inactiveListItem.SubItems[1].IconHorizontalAlignment = HorizontalAlignment.Right;
                    inactiveListItem.SubItems[1].BackColor = inactiveContainerBackColor;

                    inactiveListItem.SubItems.Add(new XListViewSubItem());
                    inactiveListItem.SubItems[2].StringAlignment = StringAlignment.Near;
                    inactiveListItem.SubItems[2].Text = "";
                    inactiveListItem.SubItems[2].IconHorizontalAlignment = HorizontalAlignment.Right;
                    inactiveListItem.SubItems[2].BackColor = inactiveContainerBackColor;

                    inactiveListItem.SubItems.Add(new XListViewSubItem());
                    inactiveListItem.SubItems[3].StringAlignment = StringAlignment.Near;
                    inactiveListItem.SubItems[3].Text = "";
                    inactiveListItem.SubItems[3].IconHorizontalAlignment = HorizontalAlignment.Right;
                    inactiveListItem.SubItems[3].BackColor = inactiveContainerBackColor;
                    
                    inactiveListItem.SubItems.Add(new XListViewSubItem());
                    inactiveListItem.SubItems[4].StringAlignment = StringAlignment.Near;
                    inactiveListItem.SubItems[4].Text = "";
                    inactiveListItem.SubItems[4].IconHorizontalAlignment = HorizontalAlignment.Right;
                    inactiveListItem.SubItems[4].BackColor = inactiveContainerBackColor;
                    
                    inactiveListItem.SubItems.Add(new XListViewSubItem());
                    inactiveListItem.SubItems[5].StringAlignment = StringAlignment.Near;
                    inactiveListItem.SubItems[5].Text = "";
                    inactiveListItem.SubItems[5].IconHorizontalAlignment = HorizontalAlignment.Right;
                    inactiveListItem.SubItems[5].BackColor = inactiveContainerBackColor;                    
                   
                    // Fallback rate text, overwritten by whichever branch below matches.
                    inactiveListItem.SubItems[0].Text = b.Label + "/" + cirLocalToRemote;
                    if ((b.Label == this.stepEIR) && m_profilePageModelLR.EIREnable.GetValue(m_profilePageModelLR.Stream.SelectedValue))
                    {
                        inactiveListItem.Text = this.stepEIR;                       
                        // The EIR row shows the EIR rate.
                        inactiveListItem.SubItems[0].Text = eirLocalToRemote.ToString();
                        inactiveListItem.ForeColor = Color.Gold;                                            
                        this.m_EirResult.Items.Add(inactiveListItem);
                    }
                    else if (b.Label == this.stepOvershoot)
                    {
                        inactiveListItem.Text = this.stepOvershoot;                        
                        // The Overshoot row shows the Overshoot rate.
                        inactiveListItem.SubItems[0].Text = overshootLocalToRemote.ToString(); 
                        inactiveListItem.ForeColor = Color.Red;                        
                        this.m_EirResult.Items.Add(inactiveListItem);
                    }                  
                }
            }
        }

        /// <summary>
        /// Picks the icon of a result cell. It returns null when verdicts are hidden, for Pending,
        /// Unsupported and Unapplicable states, for any unlisted state and for a passing Element.
        /// With verdicts shown and the state Editable or ReadOnly, a failure gets the fail icon and
        /// a passing Service gets the pass icon.
        /// </summary>
        private System.Drawing.Bitmap EvaluateVerdict(
            bool verdict, 
            DisplayState displayState,
            VerdictType verdictType)
        {
            System.Drawing.Bitmap passResult = Properties.Resources.Pass16;
            System.Drawing.Bitmap failResult = Properties.Resources.Fail16;
            System.Drawing.Bitmap imageResult = null;

            // Hidden verdicts leave imageResult at null, so no icon is drawn.
            if (this.m_showVerdicts)
            {
                switch(displayState)
                {
                    case DisplayState.Editable:
                        switch(verdictType)
                        {
                            case VerdictType.Element:
                                // A passing Element returns null so that only failing cells carry
                                // an icon.
                                imageResult = verdict == true ? null : failResult;
                                break;
                            case VerdictType.Service:
                                imageResult = verdict == true ? passResult : failResult;
                                break;
                        }                       
                        break;
                    case DisplayState.ReadOnly:
                        switch (verdictType)
                        {
                            case VerdictType.Element:
                                imageResult = verdict == true ? null : failResult;
                                break;
                            case VerdictType.Service:
                                imageResult = verdict == true ? passResult : failResult;
                                break;
                        }
                        break;
                    // States without a usable result show no icon, whatever the verdict.
                    case DisplayState.Pending:
                        imageResult = null;
                        break;
                    case DisplayState.Unsupported:
                        imageResult = null;
                        break;
                    case DisplayState.Unapplicable:
                        imageResult = null;
                        break;
                }
            }
           
            return imageResult;
        }

        /// <summary>
        /// Maps a verdict to the indicator code: 1 for pass and 2 for fail in Editable or ReadOnly
        /// state with verdicts shown, and 0 in every other case, including hidden verdicts and the
        /// Pending, Unsupported and Unapplicable states.
        /// </summary>
        private int EvaluateServiceVerdict(bool value, DisplayState displayState)
        {
            int resultStatus = 0;
            if (this.m_showVerdicts)
            {
                switch (displayState)
                {
                    case DisplayState.Editable:
                        resultStatus = value == true ? 1 : 2;
                        break;
                    case DisplayState.ReadOnly:
                        resultStatus = value == true ? 1 : 2;
                        break;
                    case DisplayState.Pending:
                        resultStatus = 0;
                        break;
                    case DisplayState.Unsupported:
                        resultStatus = 0;
                        break;
                    case DisplayState.Unapplicable:
                        resultStatus = 0;
                        break;
                }
            }
            return resultStatus;
        }

        /// <summary>
        /// Text colour of a result cell: red only for a failing verdict in Editable or ReadOnly
        /// state with verdicts shown, black in every other case.
        /// </summary>
        private Color EvaluateResult(
            bool verdict,
            DisplayState displayState)
        {
            Color colorResult = Color.Black;

            if (this.m_showVerdicts)
            {
                switch (displayState)
                {
                    case DisplayState.Editable:
                        colorResult = verdict == true ? Color.Black : Color.Red;
                        break;
                    case DisplayState.ReadOnly:
                        colorResult = verdict == true ? Color.Black : Color.Red;
                        break;
                    case DisplayState.Pending:
                        colorResult = Color.Black;
                        break;
                    case DisplayState.Unsupported:
                        colorResult = Color.Black;
                        break;
                    case DisplayState.Unapplicable:
                        colorResult = Color.Black;
                        break;
                }
            }
            return colorResult;
        }

        /// <summary>
        /// Cell text by display state: the value itself for Editable or ReadOnly, "--" while
        /// Pending, and an empty string for Unsupported, Unapplicable or any unlisted state.
        /// </summary>
        private string EvaluateValue(string value, DisplayState displayState)
        {
            string results = string.Empty;
            switch (displayState)
            {
                case DisplayState.Unsupported:
                    results = string.Empty;
                    break;
                case DisplayState.Pending:
                    results = "--";
                    break;
                case DisplayState.Editable:
                case DisplayState.ReadOnly:
                    results = value;
                    break;
                case DisplayState.Unapplicable:
                    results = string.Empty;
                    break; 
            }
            return results;            
        }

        /// <summary>
        /// Writes one reported step into the dual-setup tables. A CIR-table step maps to row 2 *
        /// step - 2 for L-&gt;R and 2 * step - 1 for R-&gt;L, so step 3 lands in rows 4 and 5. EIR
        /// and Overshoot steps go to m_EirResult instead: EIR at 0 (L-&gt;R) or 1 (R-&gt;L), and
        /// Overshoot at 2 or 3 when the service has EIR, or at 0 or 1 only if no service has EIR.
        /// rampStepList[row.step - 1] requires step to be at least 1.
        /// </summary>
        private void updateNetworkConfigTestResultSummaryDTS(
            XSortableDetailedListView resultTable, 
            NetworkConfigurationResultTableElement row,
            Direction direction,
            ServiceEnableStatus serviceEnableStatus)
        {
            int index;
            // This is the CIR-table row; the EIR branches below replace it with an EIR-table
            // index.
            if (direction == Direction.LocalToRemote)
            {
                index = 2 * row.step - 2;
            }
            else
            {
                index = 2 * row.step - 1;
            }

            // The EIR flag of the selected service decides whether Overshoot sits after the EIR
            // pair or takes its place.
            bool serviceEIREnable = m_IsEIREnabled[m_streamNumber];
            // The current step from the overview statistics separates steps already measured or
            // running from future ones in the Active case.
            int currentStepNumber = m_etherSamOverviewStatisticsPageModel.CurrentStep.Value;
             
            switch (serviceEnableStatus)
            {
                // Enable: every reported step is written, as for a finished service.
                case ServiceEnableStatus.Enable:
                    if (rampStepList[row.step - 1].Label == this.stepEIR || rampStepList[row.step - 1].Label == this.stepOvershoot)
                    {
                        index = 0;
                        if (direction == Direction.RemoteToLocal)
                        {
                            index++;
                        }
                        // With EIR on, the table holds the EIR pair at 0 and 1 and the Overshoot
                        // pair at 2 and 3.
                        if (serviceEIREnable)
                        {
                            if (rampStepList[row.step - 1].Label == this.stepEIR)
                            {
                                populateDTSResultRow(this.m_EirResult, row, index, direction, ResultTable.EIRResultTable);
                            }
                            else
                            {
                                // Example: an Overshoot R->L row starts at 1 and moves to 3.
                                index = index + 2;
                                populateDTSResultRow(this.m_EirResult, row, index, direction, ResultTable.EIRResultTable);
                            }
                        }
                        else
                        {
                            if (rampStepList[row.step - 1].Label == this.stepEIR)
                            {
                                populateDTSResultRow(this.m_EirResult, row, index, direction, ResultTable.EIRResultTable);
                            }
                            else if (rampStepList[row.step - 1].Label == this.stepOvershoot && !m_IsEIREnabledForAnyOfTheServices)
                            {
                                // With no EIR anywhere, Overshoot takes rows 0 and 1. If some
                                // other service has EIR, this service's Overshoot result is not
                                // written.
                                populateDTSResultRow(this.m_EirResult, row, index, direction, ResultTable.EIRResultTable);
                            }
                        }
                    }
                    else
                    {
                        // Committed steps keep the index computed above.
                        populateDTSResultRow(this.m_dataGridResult, row, index, direction, ResultTable.CIRResultTable);
                    }
                    break;
    
                // Active: steps up to and including the current one are written; later steps are
                // reset to "--" until the fill latch is set.
                case ServiceEnableStatus.Active:
                    // Equivalent to row.step <= currentStepNumber.
                    if ((row.step == currentStepNumber) || (row.step < currentStepNumber))
                    {
                        if (rampStepList[row.step - 1].Label == this.stepEIR || rampStepList[row.step - 1].Label == this.stepOvershoot)
                        {
                            index = 0;
                            if (direction == Direction.RemoteToLocal)
                            {
                                index++;
                            }
                            if (serviceEIREnable)
                            {
                                if (rampStepList[row.step - 1].Label == this.stepEIR)
                                {
                                    populateDTSResultRow(this.m_EirResult, row, index, direction, ResultTable.EIRResultTable);
                                }
                                else
                                {
                                    index = index + 2;
                                    populateDTSResultRow(this.m_EirResult, row, index, direction, ResultTable.EIRResultTable);
                                    // The latch is set on the R->L row, the second row of the last
                                    // pair in the EIR table.
                                    if (direction == Direction.RemoteToLocal)
                                    {
                                        m_doneFillingTable = true;
                                    }
                                }
                            }
                            else
                            {
                                if (rampStepList[row.step - 1].Label == this.stepEIR)
                                {
                                    populateDTSResultRow(this.m_EirResult, row, index, direction, ResultTable.EIRResultTable);
                                    if (direction == Direction.RemoteToLocal)
                                    {
                                        m_doneFillingTable = true;
                                    }
                                }
                                else if (rampStepList[row.step - 1].Label == this.stepOvershoot && !m_IsEIREnabledForAnyOfTheServices)
                                {
                                    populateDTSResultRow(this.m_EirResult, row, index, direction, ResultTable.EIRResultTable);
                                    if (direction == Direction.RemoteToLocal)
                                    {
                                        m_doneFillingTable = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            populateDTSResultRow(this.m_dataGridResult, row, index, direction, ResultTable.CIRResultTable);
                        }
                    }
                    else if (!m_doneFillingTable)
                    {
                        if (rampStepList[row.step - 1].Label == this.stepEIR || rampStepList[row.step - 1].Label == this.stepOvershoot)
                        {
                            index = 0;
                            if (direction == Direction.RemoteToLocal)
                            {
                                index++;
                            }
                            if (serviceEIREnable)
                            {
                                if (rampStepList[row.step - 1].Label == this.stepEIR)
                                {
                                    // Passing true makes ResetResultTableRow clear the dual-layout
                                    // cells 2 to 5 and the verdict icon in cell 6.
                                    ResetResultTableRow(true, this.m_EirResult, index, ServiceEnableStatus.Pending);
                                }
                                else
                                {
                                    index = index + 2;
                                    ResetResultTableRow(true, this.m_EirResult, index, ServiceEnableStatus.Pending);
                                }
                            }
                            else
                            {
                                if (rampStepList[row.step - 1].Label == this.stepEIR)
                                {
                                    ResetResultTableRow(true, this.m_EirResult, index, ServiceEnableStatus.Pending);
                                }
                                else if (rampStepList[row.step - 1].Label == this.stepOvershoot && !m_IsEIREnabledForAnyOfTheServices)
                                {
                                    ResetResultTableRow(true, this.m_EirResult, index, ServiceEnableStatus.Pending);
                                }
                            }
                        }
                        else
                        {
                            // A future committed step's pair row is reset at the same index
                            // computed at the top.
                            ResetResultTableRow(true, this.m_dataGridResult, index, ServiceEnableStatus.Pending);
                        }
                    }
                    break;
               
            }
        }

        /// <summary>
        /// Fills one dual-setup row's jitter, frame loss, latency, throughput and verdict cells
        /// from a result element. Each cell takes its text from EvaluateValue, its icon from
        /// EvaluateVerdict and its colour from EvaluateResult, so the display state and expert mode
        /// together decide what appears. index must point at an existing row built with seven
        /// sub-items.
        /// </summary>
        private void populateDTSResultRow(
            XSortableDetailedListView resultTable, 
            NetworkConfigurationResultTableElement row, 
            int index, 
            Direction direction,
            ResultTable resultTableType)
        {
            // if the Max Jitter result is smaller than 15 us, 
            // display the '< 15 us' string on the GUI
            double maxJitter = row.MaxJitterResult.Value;
            double maxLatency = row.MaxLatencyResult.Value;

            // Only the L->R row shows latency; the R->L branch writes a blank into the latency
            // cell.
            if (direction == Direction.LocalToRemote)
            {
                if (maxJitter < 0.015)
                {
                    // Values below the threshold are replaced by the status model's localized
                    // less-than text, still passed through EvaluateValue so a pending state shows
                    // "--".
                    resultTable.Items[index].SubItems[2].Text = this.EvaluateValue(m_etherSamServicesStatusPageModel[this.m_streamNumber].StringLoader.Less15Microsecond, row.MaxJitterResult.ValueDisplayValue);
                }
                else
                {
                    resultTable.Items[index].SubItems[2].Text = this.EvaluateValue(m_doubleFormatter.GetString(row.MaxJitterResult.Value), row.MaxJitterResult.ValueDisplayValue);
                }
                resultTable.Items[index].SubItems[2].Icon = this.EvaluateVerdict(row.MaxJitterResult.Verdict, row.MaxJitterResult.VerdictDisplayValue, VerdictType.Element);
                resultTable.Items[index].SubItems[2].ForeColor = this.EvaluateResult(row.MaxJitterResult.Verdict, row.MaxJitterResult.VerdictDisplayValue);
                // Frame loss has no threshold and is always formatted.
                resultTable.Items[index].SubItems[3].Text = this.EvaluateValue(m_doubleFormatter.GetString(row.FrameLossResult.Value), row.FrameLossResult.ValueDisplayValue);
                resultTable.Items[index].SubItems[3].Icon = this.EvaluateVerdict(row.FrameLossResult.Verdict, row.FrameLossResult.VerdictDisplayValue, VerdictType.Element);
                resultTable.Items[index].SubItems[3].ForeColor = this.EvaluateResult(row.FrameLossResult.Verdict, row.FrameLossResult.VerdictDisplayValue);
                resultTable.Items[index].SubItems[4].Icon = this.EvaluateVerdict(row.MaxLatencyResult.Verdict, row.MaxLatencyResult.VerdictDisplayValue, VerdictType.Element);
                resultTable.Items[index].SubItems[4].ForeColor = this.EvaluateResult(row.MaxLatencyResult.Verdict, row.MaxLatencyResult.VerdictDisplayValue);
               
                // Latency below 0.015 shows the less-than text, and a value of zero or below shows
                // the not-measurable text instead.
                if (maxLatency < 0.015)
                {
                    if (maxLatency <= 0.0)
                    {
                        resultTable.Items[index].SubItems[4].Text = this.EvaluateValue(this.m_etherSamOverviewPageModel.StringLoader.NotMeasurable, row.MaxLatencyResult.ValueDisplayValue);
                        // The icon and red colour are cleared only when the not-measurable text
                        // was actually shown, that is, in Editable or ReadOnly state. In other
                        // states EvaluateValue returned something else and the verdict marks stay.
                        if(resultTable.Items[index].SubItems[4].Text.Equals(this.m_etherSamOverviewPageModel.StringLoader.NotMeasurable))
                        {
                            resultTable.Items[index].SubItems[4].Icon = null;
                            resultTable.Items[index].SubItems[4].ForeColor = Color.Black;
                        }
                    }
                    else
                    {
                        resultTable.Items[index].SubItems[4].Text = this.EvaluateValue(m_etherSamServicesStatusPageModel[this.m_streamNumber].StringLoader.Less15Microsecond, row.MaxLatencyResult.ValueDisplayValue);
                    }
                }
                else
                {
                    resultTable.Items[index].SubItems[4].Text = this.EvaluateValue(m_doubleFormatter.GetString(row.MaxLatencyResult.Value), row.MaxLatencyResult.ValueDisplayValue);
                }

                // The service verdict uses the Service type, so a pass shows the pass icon in the
                // last sub-item.
                resultTable.Items[index].SubItems[6].Icon = this.EvaluateVerdict(row.ServiceVerdict.Verdict, row.ServiceVerdict.VerdictDisplayValue, VerdictType.Service);                
            }
            else
            {
                if (maxJitter < 0.015)
                {
                    resultTable.Items[index].SubItems[2].Text = this.EvaluateValue(m_etherSamServicesStatusPageModel[this.m_streamNumber].StringLoader.Less15Microsecond, row.MaxJitterResult.ValueDisplayValue);
                }
                else
                {
                    resultTable.Items[index].SubItems[2].Text = this.EvaluateValue(m_doubleFormatter.GetString(row.MaxJitterResult.Value), row.MaxJitterResult.ValueDisplayValue);
                }
                resultTable.Items[index].SubItems[2].Icon = this.EvaluateVerdict(row.MaxJitterResult.Verdict, row.MaxJitterResult.VerdictDisplayValue, VerdictType.Element);
                resultTable.Items[index].SubItems[2].ForeColor = this.EvaluateResult(row.MaxJitterResult.Verdict, row.MaxJitterResult.VerdictDisplayValue);
                resultTable.Items[index].SubItems[3].Text = this.EvaluateValue(m_doubleFormatter.GetString(row.FrameLossResult.Value), row.FrameLossResult.ValueDisplayValue);
                resultTable.Items[index].SubItems[3].Icon = this.EvaluateVerdict(row.FrameLossResult.Verdict, row.FrameLossResult.VerdictDisplayValue, VerdictType.Element);
                resultTable.Items[index].SubItems[3].ForeColor = this.EvaluateResult(row.FrameLossResult.Verdict, row.FrameLossResult.VerdictDisplayValue);
                // The R->L latency cell gets a blank, and its icon and colour are left untouched.
                resultTable.Items[index].SubItems[4].Text = " ";
                resultTable.Items[index].SubItems[6].Icon = this.EvaluateVerdict(row.ServiceVerdict.Verdict, row.ServiceVerdict.VerdictDisplayValue, VerdictType.Service);
            }
                       
            double tempThroughput;
            DisplayState tempThroughputDisplayState = DisplayState.Editable;
            // Throughput icon and colour are set for both directions before its text is chosen by
            // rate unit.
            resultTable.Items[index].SubItems[5].Icon = this.EvaluateVerdict(row.ThroughputResult.Verdict, row.ThroughputResult.VerdictDisplayValue, VerdictType.Element);
            resultTable.Items[index].SubItems[5].ForeColor = this.EvaluateResult(row.ThroughputResult.Verdict, row.ThroughputResult.VerdictDisplayValue);
            tempThroughput = row.ThroughputResult.Value;
            tempThroughputDisplayState = row.ThroughputResult.ValueDisplayValue;

            // The divisors treat the throughput as bits per second, each being one percent of the
            // port speed. At 100 Mbps, 50,000,000 / 1,000,000 gives 50. An unlisted speed or rate
            // unit leaves the cell text unchanged.
            switch (m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Percent:
                    ESpeed portSpeed = m_scenarioUIElementsProvider.CurrentSpeed;
                    // The L->R row divides by the remote port speed and the R->L row by the local
                    // one.
                    if (direction == Direction.LocalToRemote)
                    {
                        portSpeed = m_scenarioUIElementsProvider.CurrentRemoteSpeed;
                    }
                    else
                    {
                        portSpeed = m_scenarioUIElementsProvider.CurrentSpeed;
                    }
                    switch (portSpeed)
                    {
                        case ESpeed.Speed100Mbps:
                            resultTable.Items[index].SubItems[5].Text = this.EvaluateValue(m_doubleFormatter.GetString((tempThroughput / 1000000)), tempThroughputDisplayState);
                            break;
                        case ESpeed.Speed10Mbps:
                            resultTable.Items[index].SubItems[5].Text = this.EvaluateValue(m_doubleFormatter.GetString((tempThroughput / 100000)), tempThroughputDisplayState);
                            break;
                        case ESpeed.Speed1Gbps:
                            resultTable.Items[index].SubItems[5].Text = this.EvaluateValue(m_doubleFormatter.GetString((tempThroughput / 10000000)), tempThroughputDisplayState);
                            break;
                        case ESpeed.Speed10Gbps:
                        case ESpeed.Speed10GbpsWan:
                            // Both 10 Gbps variants use the same divisor.
                            resultTable.Items[index].SubItems[5].Text = this.EvaluateValue(m_doubleFormatter.GetString((tempThroughput / 100000000)), tempThroughputDisplayState);
                            break;
                    }
                    break;
                // Mbps and Gbps go through the library conversion from bit/s.
                case SuiConversion.BandwidthRateUnit.Mbps:
                    resultTable.Items[index].SubItems[5].Text = this.EvaluateValue(m_doubleFormatter.GetString(SuiConversion.ConvertBitpsToBandwidthRateUnit(tempThroughput, (int)SuiConversion.BandwidthRateUnit.Mbps)), tempThroughputDisplayState);
                    break;
                case SuiConversion.BandwidthRateUnit.Gbps:
                    resultTable.Items[index].SubItems[5].Text = this.EvaluateValue(m_doubleFormatter.GetString(SuiConversion.ConvertBitpsToBandwidthRateUnit(tempThroughput, (int)SuiConversion.BandwidthRateUnit.Gbps)), tempThroughputDisplayState);
                    break;
            }
        }

        /// <summary>
        /// Single-setup counterpart of the dual summary. A CIR-table step maps to row step - 1. An
        /// EIR-table step maps to 0 for EIR and 1 for Overshoot when the service has EIR, or to 0
        /// for Overshoot when no service has EIR. In the Active case the latch is set on whichever
        /// EIR-table row comes last.
        /// </summary>
        private void updateNetworkConfigTestResultSummaryNoNDTS(
            XSortableDetailedListView resultTable, 
            NetworkConfigurationResultTableElement row,
            ServiceEnableStatus serviceEnableStatus)
        {
            bool serviceEIREnable = m_IsEIREnabled[m_streamNumber];
            int currentStepNumber = m_etherSamOverviewStatisticsPageModel.CurrentStep.Value;

            switch (serviceEnableStatus)
            {
                case ServiceEnableStatus.Enable:
                    if (rampStepList[row.step - 1].Label == this.stepEIR || rampStepList[row.step - 1].Label == this.stepOvershoot)
                    {
                        int index = 0;
                        if (serviceEIREnable)
                        {
                            if (rampStepList[row.step - 1].Label == this.stepEIR)
                            {
                                populateResultRow(this.m_EirResult, row, index, ResultTable.EIRResultTable);
                            }
                            else
                            {
                                // index = index + 1 passes 1 and updates index in the same
                                // expression.
                                populateResultRow(this.m_EirResult, row, index = index + 1, ResultTable.EIRResultTable);
                            }
                        }
                        else
                        {
                            if (rampStepList[row.step - 1].Label == this.stepEIR)
                            {
                                populateResultRow(this.m_EirResult, row, index, ResultTable.EIRResultTable);
                            }
                            else if (rampStepList[row.step - 1].Label == this.stepOvershoot && !m_IsEIREnabledForAnyOfTheServices)
                            {
                                populateResultRow(this.m_EirResult, row, index, ResultTable.EIRResultTable);
                            }
                        }
                    }
                    else
                    {
                        // Step 1 maps to row 0, step 2 to row 1, and so on.
                        populateResultRow(this.m_dataGridResult, row, row.step - 1, ResultTable.CIRResultTable);
                    }
                    break;

                case ServiceEnableStatus.Active:
                    if ((row.step == currentStepNumber) || (row.step < currentStepNumber))
                    {
                        if (rampStepList[row.step - 1].Label == this.stepEIR || rampStepList[row.step - 1].Label == this.stepOvershoot)
                        {
                            int index = 0;
                            if (serviceEIREnable)
                            {
                                if (rampStepList[row.step - 1].Label == this.stepEIR)
                                {
                                    populateResultRow(this.m_EirResult, row, index, ResultTable.EIRResultTable);
                                }
                                else
                                {
                                    populateResultRow(this.m_EirResult, row, index = index + 1, ResultTable.EIRResultTable);
                                    // With EIR on, Overshoot at index 1 is the last EIR-table row,
                                    // so writing it sets the latch.
                                    m_doneFillingTable = true;
                                }
                            }
                            else
                            {
                                if (rampStepList[row.step - 1].Label == this.stepEIR)
                                {
                                    populateResultRow(this.m_EirResult, row, index, ResultTable.EIRResultTable);
                                    // When the selected service has no EIR, writing its EIR-table
                                    // row sets the latch.
                                    m_doneFillingTable = true;
                                }
                                else if (rampStepList[row.step - 1].Label == this.stepOvershoot && !m_IsEIREnabledForAnyOfTheServices)
                                {
                                    populateResultRow(this.m_EirResult, row, index, ResultTable.EIRResultTable);
                                    m_doneFillingTable = true;
                                }
                            }
                        }
                        else
                        {
                            populateResultRow(this.m_dataGridResult, row, row.step - 1, ResultTable.CIRResultTable);
                        }
                    }
                    else if (!m_doneFillingTable)
                    {
                        if (rampStepList[row.step - 1].Label == this.stepEIR || rampStepList[row.step - 1].Label == this.stepOvershoot)
                        {
                            int index = 0;
                            if (serviceEIREnable)
                            {
                                if (rampStepList[row.step - 1].Label == this.stepEIR)
                                {
                                    // Passing false makes the reset use the single-layout range,
                                    // cells 1 to 4 and the verdict icon in cell 5.
                                    ResetResultTableRow(false, this.m_EirResult, index, ServiceEnableStatus.Pending);
                                }
                                else
                                {
                                    ResetResultTableRow(false, this.m_EirResult, index = index + 1, ServiceEnableStatus.Pending);
                                }
                            }
                            else
                            {
                                if (rampStepList[row.step - 1].Label == this.stepEIR)
                                {
                                    ResetResultTableRow(false, this.m_EirResult, index, ServiceEnableStatus.Pending);
                                }
                                else if (rampStepList[row.step - 1].Label == this.stepOvershoot && !m_IsEIREnabledForAnyOfTheServices)
                                {
                                    ResetResultTableRow(false, this.m_EirResult, index, ServiceEnableStatus.Pending);
                                }
                            }
                        }
                        else
                        {
                            // A future committed step is reset at row step - 1.
                            ResetResultTableRow(false, this.m_dataGridResult, row.step - 1, ServiceEnableStatus.Pending);
                        }
                    }
                    break;               
            }
        }

        /// <summary>
        /// Clears the result cells of one row and leaves the step, direction and TX rate cells
        /// untouched: sub-items 2 to 5 in a dual row or 1 to 4 in a single row, plus the verdict
        /// icon. Pending writes "--"; Disable and any other status write an empty string. Colours
        /// return to black and icons are removed.
        /// </summary>
        private void ResetResultTableRow(
            bool isDTS, 
            XSortableDetailedListView resultTable, 
            int index, 
            ServiceEnableStatus serviceEnableStatus)
        {
            string tempString = "";           
            
            switch (serviceEnableStatus)
            {
                case ServiceEnableStatus.Disable:
                    tempString = "";                                        
                    break;

                case ServiceEnableStatus.Pending:
                    tempString = "--";                   
                    break;                    
            }
            if (isDTS)
            {
                // Starts at 2 to skip the direction and TX rate cells of a dual row.
                for (int i = 2; i < 6; i++)
                {
                    resultTable.Items[index].SubItems[i].Text = tempString;
                    resultTable.Items[index].SubItems[i].ForeColor = System.Drawing.Color.Black;
                    resultTable.Items[index].SubItems[i].Icon = null;                    
                }

                resultTable.Items[index].SubItems[6].Icon = null;
            }
            else
            {
                // Starts at 1 to skip the TX rate cell of a single row.
                for (int i = 1; i < 5; i++)
                {
                    resultTable.Items[index].SubItems[i].Text = tempString;
                    resultTable.Items[index].SubItems[i].ForeColor = System.Drawing.Color.Black;
                    resultTable.Items[index].SubItems[i].Icon = null;                    
                }

                resultTable.Items[index].SubItems[5].Icon = null;
            }            
        }

        /// <summary>
        /// Single-setup counterpart of populateDTSResultRow, with every cell one sub-item to the
        /// left because there is no direction column: jitter 1, frame loss 2, latency 3, throughput
        /// 4 and verdict 5. For Percent, throughput is always divided by a fraction of the local
        /// port speed.
        /// </summary>
        private void populateResultRow(
            XSortableDetailedListView resultTable, 
            NetworkConfigurationResultTableElement row, 
            int index,
            ResultTable resultTableType)
        {
            // if the Max Jitter result is smaller than 15 us, 
            // display the '< 15 us' string on the GUI
            double maxJitter = row.MaxJitterResult.Value;
            double maxLatency = row.MaxLatencyResult.Value;

            // Uses the same 0.015 threshold and less-than text as the dual row.
            if (maxJitter < 0.015)
            {
                resultTable.Items[index].SubItems[1].Text = this.EvaluateValue(m_etherSamServicesStatusPageModel[this.m_streamNumber].StringLoader.Less15Microsecond, row.MaxJitterResult.ValueDisplayValue);
            }
            else
            {
                resultTable.Items[index].SubItems[1].Text = this.EvaluateValue(m_doubleFormatter.GetString(row.MaxJitterResult.Value), row.MaxJitterResult.ValueDisplayValue);
            }
            resultTable.Items[index].SubItems[1].Icon = this.EvaluateVerdict(row.MaxJitterResult.Verdict, row.MaxJitterResult.VerdictDisplayValue, VerdictType.Element);
            resultTable.Items[index].SubItems[1].ForeColor = this.EvaluateResult(row.MaxJitterResult.Verdict, row.MaxJitterResult.VerdictDisplayValue);
            resultTable.Items[index].SubItems[2].Text = this.EvaluateValue(m_doubleFormatter.GetString(row.FrameLossResult.Value), row.FrameLossResult.ValueDisplayValue);
            resultTable.Items[index].SubItems[2].Icon = this.EvaluateVerdict(row.FrameLossResult.Verdict, row.FrameLossResult.VerdictDisplayValue, VerdictType.Element);
            resultTable.Items[index].SubItems[2].ForeColor = this.EvaluateResult(row.FrameLossResult.Verdict, row.FrameLossResult.VerdictDisplayValue);
            resultTable.Items[index].SubItems[3].Icon = this.EvaluateVerdict(row.MaxLatencyResult.Verdict, row.MaxLatencyResult.VerdictDisplayValue, VerdictType.Element);
            resultTable.Items[index].SubItems[3].ForeColor = this.EvaluateResult(row.MaxLatencyResult.Verdict, row.MaxLatencyResult.VerdictDisplayValue);
            
            // Uses the same latency rules as the dual row: the less-than text below 0.015, and the
            // not-measurable text at zero or below with its marks cleared.
            if (maxLatency < 0.015)
            {
                if (maxLatency <= 0.0)
                {
                    resultTable.Items[index].SubItems[3].Text = this.EvaluateValue(this.m_etherSamOverviewPageModel.StringLoader.NotMeasurable, row.MaxLatencyResult.ValueDisplayValue);
                    if(resultTable.Items[index].SubItems[3].Text.Equals(this.m_etherSamOverviewPageModel.StringLoader.NotMeasurable))
                    {
                        resultTable.Items[index].SubItems[3].Icon = null;
                        resultTable.Items[index].SubItems[3].ForeColor = Color.Black;
                    }
                }
                else
                {
                    resultTable.Items[index].SubItems[3].Text = this.EvaluateValue(m_etherSamServicesStatusPageModel[this.m_streamNumber].StringLoader.Less15Microsecond, row.MaxLatencyResult.ValueDisplayValue);
                }
            }
            else
            {
                resultTable.Items[index].SubItems[3].Text = this.EvaluateValue(m_doubleFormatter.GetString(row.MaxLatencyResult.Value), row.MaxLatencyResult.ValueDisplayValue);
            }
            double tempThroughput;
            DisplayState tempThroughputDisplayState = DisplayState.Editable;
            
            resultTable.Items[index].SubItems[4].Icon = this.EvaluateVerdict(row.ThroughputResult.Verdict, row.ThroughputResult.VerdictDisplayValue, VerdictType.Element);
            resultTable.Items[index].SubItems[4].ForeColor = this.EvaluateResult(row.ThroughputResult.Verdict, row.ThroughputResult.VerdictDisplayValue);
            tempThroughput = row.ThroughputResult.Value;
            tempThroughputDisplayState = row.ThroughputResult.ValueDisplayValue;

            // The verdict icon is set before the throughput text, so it appears even when the rate
            // unit is unlisted and the text stays unchanged.
            resultTable.Items[index].SubItems[5].Icon = this.EvaluateVerdict(row.ServiceVerdict.Verdict, row.ServiceVerdict.VerdictDisplayValue, VerdictType.Service);
            switch (m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Percent:
                    // Example: 5,000,000 bit/s at 10 Mbps divided by 100,000 gives 50.
                    switch (m_scenarioUIElementsProvider.CurrentSpeed)
                    {
                        case ESpeed.Speed100Mbps:
                            resultTable.Items[index].SubItems[4].Text = this.EvaluateValue(m_doubleFormatter.GetString((tempThroughput / 1000000)), tempThroughputDisplayState);
                            break;
                        case ESpeed.Speed10Mbps:
                            resultTable.Items[index].SubItems[4].Text = this.EvaluateValue(m_doubleFormatter.GetString((tempThroughput / 100000)), tempThroughputDisplayState);
                            break;
                        case ESpeed.Speed1Gbps:
                            resultTable.Items[index].SubItems[4].Text = this.EvaluateValue(m_doubleFormatter.GetString((tempThroughput / 10000000)), tempThroughputDisplayState);
                            break;
                        case ESpeed.Speed10Gbps:
                        case ESpeed.Speed10GbpsWan:
                            resultTable.Items[index].SubItems[4].Text = this.EvaluateValue(m_doubleFormatter.GetString((tempThroughput / 100000000)), tempThroughputDisplayState);
                            break;
                    }
                    break;
                case SuiConversion.BandwidthRateUnit.Mbps:
                    resultTable.Items[index].SubItems[4].Text = this.EvaluateValue(m_doubleFormatter.GetString(SuiConversion.ConvertBitpsToBandwidthRateUnit(tempThroughput, (int)SuiConversion.BandwidthRateUnit.Mbps)), tempThroughputDisplayState);
                    break;
                case SuiConversion.BandwidthRateUnit.Gbps:
                    resultTable.Items[index].SubItems[4].Text = this.EvaluateValue(m_doubleFormatter.GetString(SuiConversion.ConvertBitpsToBandwidthRateUnit(tempThroughput, (int)SuiConversion.BandwidthRateUnit.Gbps)), tempThroughputDisplayState);
                    break;                    
            }
        }              

        /// <summary>
        /// Entry point on each model change. It decides, from the test condition and the running
        /// service, how the selected service's rows are filled, then passes each reported row to
        /// the dual or single summary method. Nothing happens while the selected service is
        /// disabled in the overview statistics.
        /// </summary>
        private void updateNetworkConfigTestResult(
            XSortableDetailedListView resultTable, 
            bool isDts,
            Direction direction)
        {            
            if (m_etherSamOverviewStatisticsPageModel.ServiceEnableStatus.GetValue((ETrafficStreamIdentifier)m_streamNumber))
            {
                // TestCondition is compared with the literal strings "In Progress" and "Idle"; any
                // other value is treated as a finished test, and every reported row is shown.
                switch (m_testStatisticsPageModel.TestCondition.Value)
                {
                   
                    case "In Progress":
                        
                        // Services are one-based in the statistics, so selected index 2 is service
                        // 3. This branch runs once the test has reached or passed this service.
                        if (m_etherSamOverviewStatisticsPageModel.CurrentService.Value == (this.m_streamNumber + 1) || (this.m_streamNumber + 1) < m_etherSamOverviewStatisticsPageModel.CurrentService.Value)
                        {
                            ServiceEnableStatus serviceEnableStatus;
                            // Example: with service 3 selected and current service 3, the state is
                            // Active until the completion flag is set and Enable after that. With
                            // current service 5, service 3 is already done and shown in full as
                            // Enable.
                            if (m_etherSamOverviewStatisticsPageModel.CurrentService.Value == (this.m_streamNumber + 1))
                            {
                                if (m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestCompletionStatus.Value)
                                {
                                    serviceEnableStatus = ServiceEnableStatus.Enable;
                                }
                                else
                                {
                                    serviceEnableStatus = ServiceEnableStatus.Active;
                                }
                            }
                            else
                            {
                                serviceEnableStatus = ServiceEnableStatus.Enable;
                            }                           
                            // Starts empty, so a missing model leaves Count at 0 and nothing is
                            // written.
                            ReadOnlyCollection<NetworkConfigurationResultTableElement> rows = new ReadOnlyCollection<NetworkConfigurationResultTableElement>(new List<NetworkConfigurationResultTableElement>());

                            if (direction == Direction.LocalToRemote)
                            {
                                if (m_etherSamResultsNetworkConfigurationTestPageModelLR[this.m_streamNumber] != null)
                                {
                                    rows = m_etherSamResultsNetworkConfigurationTestPageModelLR[this.m_streamNumber].NetworkConfigTestResultTable.Rows;
                                }
                            }
                            else
                            {
                                if (m_etherSamResultsNetworkConfigurationTestPageModelRL[this.m_streamNumber] != null)
                                {
                                    rows = m_etherSamResultsNetworkConfigurationTestPageModelRL[this.m_streamNumber].NetworkConfigTestResultTable.Rows;
                                }
                            }
                            if (rows.Count > 0)
                            {
                                // Any exception thrown while applying rows ends this update
                                // and is traced. Rows already written keep their new values.
                                try
                                {
                                    foreach (NetworkConfigurationResultTableElement row in rows)
                                    {
                                        // Steps beyond the last built row are skipped; Count - 1
                                        // matches the step range used when the tables were built.
                                        if (row.step <= this.rampStepList.Count-1)
                                        {
                                            if (isDts)
                                            {
                                                // The summary methods choose m_dataGridResult or
                                                // m_EirResult themselves from the step label.
                                                updateNetworkConfigTestResultSummaryDTS(this.m_dataGridResult, row, direction, serviceEnableStatus);
                                            }
                                            else
                                            {
                                                updateNetworkConfigTestResultSummaryNoNDTS(this.m_dataGridResult, row, serviceEnableStatus);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    System.Diagnostics.Trace.TraceError(ex.ToString());
                                }
                            }
                        }
                        else
                        {
                            // The running service has not reached this one yet, so both tables
                            // show "--".
                            this.ResetResultTable(isDts, this.m_dataGridResult, ServiceEnableStatus.Pending);
                            this.ResetResultTable(isDts, this.m_EirResult, ServiceEnableStatus.Pending);
                        }

                        break;

                    case "Idle":
                        // Idle blanks all result cells and restores the normal colours.
                        this.ResetResultTable(isDts, this.m_dataGridResult, ServiceEnableStatus.Enable);
                        this.ResetResultTable(isDts, this.m_EirResult, ServiceEnableStatus.Enable);
                        break;

                    default:
                        // Finished or any other condition: every reported row is written as
                        // Enable, using the same model lookup as the in-progress branch.
                        ReadOnlyCollection<NetworkConfigurationResultTableElement> finishedRows = new ReadOnlyCollection<NetworkConfigurationResultTableElement>(new List<NetworkConfigurationResultTableElement>());

                        if (direction == Direction.LocalToRemote)
                        {
                            if (m_etherSamResultsNetworkConfigurationTestPageModelLR[this.m_streamNumber] != null)
                            {
                                finishedRows = m_etherSamResultsNetworkConfigurationTestPageModelLR[this.m_streamNumber].NetworkConfigTestResultTable.Rows;
                            }
                        }
                        else
                        {
                            if (m_etherSamResultsNetworkConfigurationTestPageModelRL[this.m_streamNumber] != null)
                            {
                                finishedRows = m_etherSamResultsNetworkConfigurationTestPageModelRL[this.m_streamNumber].NetworkConfigTestResultTable.Rows;
                            }
                        }
                        if (finishedRows.Count > 0)
                        {
                            try
                            {
                                foreach (NetworkConfigurationResultTableElement finishedRow in finishedRows)
                                {
                                    // The same step limit as in the in-progress branch applies.
                                    if (finishedRow.step <= this.rampStepList.Count - 1)
                                    {
                                        if (isDts)
                                        {
                                            updateNetworkConfigTestResultSummaryDTS(resultTable, finishedRow, direction, ServiceEnableStatus.Enable);
                                        }
                                        else
                                        {
                                            updateNetworkConfigTestResultSummaryNoNDTS(resultTable, finishedRow, ServiceEnableStatus.Enable);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Trace.TraceError(ex.ToString());
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the result cells of every row in one table and sets the row colours. Disable
        /// greys the step, direction or rate cells and the result cells. Any other status colours
        /// the step text gold for EIR rows, red for Overshoot rows and green otherwise, with black
        /// cells. Text becomes "--" for Pending and empty for Disable and Enable; icons are always
        /// removed.
        /// </summary>
        private void ResetResultTable(bool isDTS, XSortableDetailedListView resultTable, ServiceEnableStatus serviceEnableStatus)
        {
            IGlobalizationServices serviceGlobalization = this.WorkContext.Services.GetService<IGlobalizationServices>();
            
            string tempString = "";
            switch (serviceEnableStatus)
            {
                case ServiceEnableStatus.Disable:
                    tempString = "";                    
                    break;

                case ServiceEnableStatus.Pending:
                    tempString = "--";                   
                    break; 

                case ServiceEnableStatus.Enable:
                    tempString = "";                    
                    break;                   
                  
            }
            // Uses the same sub-item ranges as ResetResultTableRow: 2 to 5 plus icon 6 for dual
            // rows, and 1 to 4 plus icon 5 for single rows.
            if (isDTS)
            {
                foreach (XListViewItem item in resultTable.Items)
                {
                    if (serviceEnableStatus == ServiceEnableStatus.Disable)
                    {
                        item.ForeColor = Color.Gray;
                        item.SubItems[0].ForeColor = Color.Gray;
                        item.SubItems[1].ForeColor = Color.Gray;
                    }
                    else
                    {
                        // The row text is the only marker of EIR and Overshoot rows. It holds the
                        // localized labels set when the rows were built, so a label change after
                        // the build would turn those rows green.
                        if (item.Text == this.stepEIR)
                        {
                            item.ForeColor = Color.Gold;
                        }
                        else
                             if (item.Text == this.stepOvershoot)
                        {
                            item.ForeColor = Color.Red;
                        }
                        else
                        {
                            item.ForeColor = Color.Green;
                        }
                        item.SubItems[0].ForeColor = Color.Black;
                        item.SubItems[1].ForeColor = Color.Black;
                    }
                    // Text, icon and colour are set together, so no stale fail mark survives a
                    // reset.
                    for (int i = 2; i < 6; i++)
                    {
                        item.SubItems[i].Text = tempString;
                        item.SubItems[i].Icon = null;
                        if (serviceEnableStatus == ServiceEnableStatus.Disable)
                        {
                            item.SubItems[i].ForeColor = Color.Gray;
                        }
                        else
                        {
                            item.SubItems[i].ForeColor = Color.Black;
                        }                        
                    }
                    item.SubItems[6].Icon = null;
                }
            }
            else
            {
                foreach (XListViewItem item in resultTable.Items)
                {
                    if (serviceEnableStatus == ServiceEnableStatus.Disable)
                    {
                        item.ForeColor = Color.Gray;
                        item.SubItems[0].ForeColor = Color.Gray;
                    }
                    else
                    {
                        if (item.Text == this.stepEIR)
                        {
                            item.ForeColor = Color.Gold;
                        }
                        else
                             if (item.Text == this.stepOvershoot)
                        {
                            item.ForeColor = Color.Red;
                        }
                        else
                        {
                            item.ForeColor = Color.Green;
                        }
                        item.SubItems[0].ForeColor = Color.Black;
                    }

                    // Single rows keep sub-item 0, the TX rate, and reset only the result cells.
                    for (int i = 1; i < 5; i++)
                    {
                        item.SubItems[i].Text = tempString;
                        item.SubItems[i].Icon = null;
                        if (serviceEnableStatus == ServiceEnableStatus.Disable)
                        {
                            item.SubItems[i].ForeColor = Color.Gray;
                        }
                        else
                        {
                            item.SubItems[i].ForeColor = Color.Black;
                        }   
                    }
                    item.SubItems[5].Icon = null;
                }
            }
        }

        /// <summary>
        /// Greys the service name when the service is disabled and restores black otherwise; only
        /// the colour changes.
        /// </summary>
        private void DisableService(bool disable)
        {
            if (disable)
            {
                this.m_txtservicename.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                this.m_txtservicename.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Rewrites the TX rate column of the CIR table from the current CIR setting. It walks
        /// steps 0 to GetNumberOfPreCIRStepes() inclusive, that is, the committed steps ending with
        /// CIR. The CIR step shows CIR itself and the others show CIR times their percentage. In a
        /// dual setup the direction picks the row of each pair; in a single setup it is not used.
        /// </summary>
        private void updateNetworkConfigTestConfig(
            bool isDTS,
            Direction direction)
        {
            double cirLocalToRemote = Convert.ToDouble(m_profilePageModelLR.CIR.GetValueHiRes((ETrafficStreamIdentifier)(m_streamNumber), (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed), m_scenarioUIElementsProvider.CurrentRateUnit));
            // The R->L CIR uses the remote port speed and exists only in a dual setup, which is
            // why it is read inside this branch.
            if (isDTS)
            {
                double cirRemoteToLocal = Convert.ToDouble(m_profilePageModelRL.CIR.GetValueHiRes((ETrafficStreamIdentifier)(m_streamNumber), (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentRemoteSpeed), m_scenarioUIElementsProvider.CurrentRateUnit));
                for (int i = 0; i <= m_etherSamRamConfigPageModel.GetNumberOfPreCIRStepes(); i++)
                {
                    XListViewItem resultSummaryRow;
                    if (direction == Direction.LocalToRemote)
                    {
                        // Row 2 * i is the L->R row and 2 * i + 1 the R->L row of step i; for
                        // example, i = 2 gives rows 4 and 5.
                        resultSummaryRow = m_dataGridResult.Items[2 * (i)];
                    }
                    else
                    {
                        resultSummaryRow = m_dataGridResult.Items[2 * (i) + 1];
                    }
                    // The CIR step shows the configured CIR directly rather than a computed
                    // percentage.
                    if (rampStepList[i].Label == this.stepCIR)
                    {
                        if (direction == Direction.LocalToRemote)
                        {
                            resultSummaryRow.SubItems[1].Text = cirLocalToRemote.ToString();
                        }
                        else
                        {
                            resultSummaryRow.SubItems[1].Text = cirRemoteToLocal.ToString();
                        }
                    }
                    else if ((rampStepList[i].Label != this.stepEIR) && (rampStepList[i].Label != this.stepOvershoot))
                    {
                        if (direction == Direction.LocalToRemote)
                        {
                            // Example: CIR 100 with YCoordinate 25 gives 25.
                            resultSummaryRow.SubItems[1].Text = this.CalculateTxRate(cirLocalToRemote, rampStepList[i].YCoordinate).ToString();
                        }
                        else
                        {
                            resultSummaryRow.SubItems[1].Text = this.CalculateTxRate(cirRemoteToLocal, rampStepList[i].YCoordinate).ToString();
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i <= m_etherSamRamConfigPageModel.GetNumberOfPreCIRStepes(); i++)
                {
                    // Single rows have no direction column, so the rate goes to sub-item 0 instead
                    // of 1.
                    XListViewItem resultSummaryRow = m_dataGridResult.Items[i];
                    if (rampStepList[i].Label == this.stepCIR)
                    {
                        resultSummaryRow.SubItems[0].Text = cirLocalToRemote.ToString();
                    }
                    else if ((rampStepList[i].Label != this.stepEIR) && (rampStepList[i].Label != this.stepOvershoot))
                    {
                        resultSummaryRow.SubItems[0].Text = this.CalculateTxRate(cirLocalToRemote, rampStepList[i].YCoordinate).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Resets both tables for the given service. When the service is enabled in the overview
        /// statistics and the subtest is on, cells are blanked with normal colours; otherwise the
        /// tables and service name are greyed. Results come back only with the next model change.
        /// </summary>
        private void InitialisePageForSelectedService(int m_serviceNumber)
        {
            if (m_etherSamOverviewStatisticsPageModel.ServiceEnableStatus.GetValue((ETrafficStreamIdentifier)m_serviceNumber) && this.m_IsSubtest1Enable)
            {
                this.DisableService(false);
                this.ResetResultTable(this.m_IsDualTestSetup, this.m_dataGridResult, ServiceEnableStatus.Enable);
                this.ResetResultTable(this.m_IsDualTestSetup, this.m_EirResult, ServiceEnableStatus.Enable);
            }
            else
            {
                this.DisableService(true);
                this.ResetResultTable(this.m_IsDualTestSetup, this.m_dataGridResult, ServiceEnableStatus.Disable);
                this.ResetResultTable(this.m_IsDualTestSetup, this.m_EirResult, ServiceEnableStatus.Disable);                
            }
        }

        private void DisposeResultTable(XSortableDetailedListView resultTable)
        {
            // Sub-items are disposed before their item, and items before the columns and the table
            // itself.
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

            // The table cannot be used after this, so nothing may write into it until the page is
            // initialized again.
            resultTable.Dispose();           
        }

        /// <summary>
        /// Builds the page state in order: localized step labels, model references, the dual-setup
        /// flag, the ramp steps, the result model arrays and header layout that depend on the
        /// setup, then the selected service and EIR flags, and finally the tables. Each step
        /// depends on earlier ones, so the order must be kept.
        /// </summary>
        protected override void OnInitializeView()
        {
            base.OnInitializeView();

            // Initiate the Globalization Services
            IGlobalizationServices serviceGlobalization = this.WorkContext.Services.GetService<IGlobalizationServices>();
            // Labels must be localized before the tables are built, since row placement compares
            // ramp step labels with these strings.
            this.stepCIR = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.CIR");
            this.stepEIR = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.EIR");
            this.stepOvershoot = serviceGlobalization.GetString(LanguageEtherSam.ID, "EtherSam.Overshoot");           

            this.m_scenarioUIElementsProvider = this.PageModelProvider.GetModelProvider<IEtherSamScenarioModelProvider>().ScenarioUIElementsProvider;
            PageModelID id1 = new PageModelID(typeof(ExpertModePageModel), 1);
            this.m_expertModePageModel = (ExpertModePageModel)this.PageModelProvider.GetPageModel(id1);
            // Verdict marks are shown only when expert mode is at its maximum value.
            if (this.m_expertModePageModel.ExpertModeStatus.Value.Equals(this.m_expertModePageModel.ExpertModeStatus.Max))
            {
                this.m_showVerdicts = true;
            }
            else
            {
                this.m_showVerdicts = false;
            }
            PageModelID id2 = new PageModelID(typeof(TestStatisticsPageModel), 1);
            this.m_testStatisticsPageModel = (TestStatisticsPageModel)this.PageModelProvider.GetPageModel(id2);
            PageModelID id3 = new PageModelID(typeof(EtherSamOverviewStatisticsPageModel), 1);
            this.m_etherSamOverviewStatisticsPageModel = (EtherSamOverviewStatisticsPageModel)this.PageModelProvider.GetPageModel(id3);
            PageModelID id9 = new PageModelID(typeof(EtherSamOverviewPageModel), 1);
            this.m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)this.PageModelProvider.GetPageModel(id9);
            // The subtest and dual flags are read once here and not refreshed anywhere else on
            // this page.
            this.m_IsSubtest1Enable = this.m_etherSamOverviewPageModel.NetworkConfigurationStatusTyped.Value;
            this.m_IsDualTestSetup = this.m_etherSamOverviewPageModel.DualTestStatusTyped.Value;
            PageModelID id4 = new PageModelID(typeof(EtherSamRamConfigPageModel), 1);
            this.m_etherSamRamConfigPageModel = (EtherSamRamConfigPageModel)this.PageModelProvider.GetPageModel(id4);
            
            // Ramp steps are read once, and every row index on the page depends on this list.
            rampStepList = m_etherSamRamConfigPageModel.RampStepList.Line;

            // Status models use page model IDs 0 to 9, one per service.
            this.m_etherSamServicesStatusPageModel = new EtherSamServicesStatusPageModel[10];
            for (int i = 0; i < 10; i++)
            {
                PageModelID id5 = new PageModelID(typeof(EtherSamServicesStatusPageModel), i);
                this.m_etherSamServicesStatusPageModel[i] = (EtherSamServicesStatusPageModel)this.PageModelProvider.GetPageModel(id5);
            }
            PageModelID id6 = new PageModelID(typeof(ProfilePageModel), 1);
            this.m_profilePageModelLR = (ProfilePageModel)this.PageModelProvider.GetPageModel(id6);

            // Single setup: result models use IDs 0 to 9, the RL array stays null, and the header
            // labels are shifted left into the space of the hidden direction labels.
            if (!this.m_IsDualTestSetup)
            {                
                this.m_etherSamResultsNetworkConfigurationTestPageModelLR = new EtherSamResultsNetworkConfigurationTestPageModel[10];
                for (int i = 0; i < 10; i++)
                {
                    PageModelID id12 = new PageModelID(typeof(EtherSamResultsNetworkConfigurationTestPageModel), i);
                    this.m_etherSamResultsNetworkConfigurationTestPageModelLR[i] = (EtherSamResultsNetworkConfigurationTestPageModel)this.PageModelProvider.GetPageModel(id12);
                }

                // The EIR table keeps its initial position in the single layout.
                this.m_EirResult.Location = new System.Drawing.Point(7, 325);
                
                // One row per pre-CIR step plus the CIR step. More than six rows caps the table at
                // six rows of 20 pixels (120 px) and shows the scroller; four rows give 80 px.
                int numberOfTXSteps = m_etherSamRamConfigPageModel.GetNumberOfPreCIRStepes() + 1;
                if (numberOfTXSteps > 6)
                {
                    this.scrollerControl1.Visible = true;
                    this.m_dataGridResult.Size = new Size(this.m_dataGridResult.Size.Width, 6 * 20);
                }
                else
                {
                    this.scrollerControl1.Visible = false;
                    this.m_dataGridResult.Size = new Size(this.m_dataGridResult.Size.Width, numberOfTXSteps * 20);
                }

                // The direction labels are hidden, but their widths are still used below to shift
                // the other labels.
                this.m_lbldirectionCIR.Visible = false;
                this.m_lbldirectionEIR.Visible = false;

                this.m_lblCIRmaxthroughput.Size = new System.Drawing.Size(120, 28);
                this.m_lblCIRTX.Width = 92;
                this.m_lblCIRMaxjit.Width = 92;
                this.m_lblCIRFrame.Width = 92;
                this.m_lblCIRRoundtrip.Width = 92;

                // Example with the initial layout: the TX label at X 194, minus 1, minus the
                // 65-wide direction label, moves to 128. Each following label starts 1 pixel after
                // the previous one ends: 221, 314, 407 and 500.
                this.m_lblCIRTX.Location = new System.Drawing.Point(this.m_lblCIRTX.Location.X - 1 - this.m_lbldirectionCIR.Width, this.m_lblCIRTX.Location.Y);
                this.m_lblCIRMaxjit.Location = new Point(this.m_lblCIRTX.Location.X + this.m_lblCIRTX.Size.Width + 1, this.m_lblCIRMaxjit.Location.Y);
                this.m_lblCIRFrame.Location = new Point(this.m_lblCIRMaxjit.Location.X + this.m_lblCIRMaxjit.Size.Width + 1, this.m_lblCIRFrame.Location.Y);
                this.m_lblCIRRoundtrip.Location = new Point(this.m_lblCIRFrame.Location.X + this.m_lblCIRFrame.Size.Width + 1, this.m_lblCIRRoundtrip.Location.Y);
                this.m_lblCIRmaxthroughput.Location = new Point(this.m_lblCIRRoundtrip.Location.X + this.m_lblCIRRoundtrip.Size.Width + 1, this.m_lblCIRmaxthroughput.Location.Y);

                this.m_lblEIRTX.Width = 92;
                this.m_lblEIRMaxjit.Width = 92;
                this.m_lblEIRFrame.Width = 92;
                this.m_lblEIRRoundtrip.Width = 92;
                this.m_lblEIRmaxthroughput.Width = 120;
                this.m_lblEIRSLAVerified.Width = 120;

                // The same chain applies to the EIR headers: 195 - 1 - 65 = 129, then 222, 315,
                // 408 and 501.
                this.m_lblEIRTX.Location = new System.Drawing.Point(this.m_lblEIRTX.Location.X - 1 - this.m_lbldirectionEIR.Width, this.m_lblEIRTX.Location.Y);
                this.m_lblEIRMaxjit.Location = new Point(this.m_lblEIRTX.Location.X + this.m_lblEIRTX.Size.Width + 1, this.m_lblEIRMaxjit.Location.Y);
                this.m_lblEIRFrame.Location = new Point(this.m_lblEIRMaxjit.Location.X + this.m_lblEIRMaxjit.Size.Width + 1, this.m_lblEIRFrame.Location.Y);
                this.m_lblEIRRoundtrip.Location = new Point(this.m_lblEIRFrame.Location.X + this.m_lblEIRFrame.Size.Width + 1, this.m_lblEIRRoundtrip.Location.Y);
                this.m_lblEIRmaxthroughput.Location = new Point(this.m_lblEIRRoundtrip.Location.X + this.m_lblEIRRoundtrip.Size.Width + 1, this.m_lblEIRmaxthroughput.Location.Y);

                // The Informational and SLA labels follow the moved headers: Informational starts
                // at 222, the EIR SLA label at 501 and the CIR SLA label at 221.
                this.m_lblInformational.Location = new System.Drawing.Point(this.m_lblEIRTX.Location.X + this.m_lblEIRTX.Size.Width + 1, 270);
                this.m_lblInformational.Width = 279;

                this.m_lblEIRSLAVerified.Location = new System.Drawing.Point(this.m_lblEIRRoundtrip.Location.X + this.m_lblEIRRoundtrip.Size.Width + 1, 270);
                this.m_lblCIRSLAVerified.Location = new System.Drawing.Point(this.m_lblCIRTX.Location.X + this.m_lblCIRTX.Size.Width + 1, 83);             
                this.m_lblCIRSLAVerified.Width = 399;
            }
            else
            {
                // Dual setup: profile ID 2 becomes the remote-to-local profile, RL result models
                // use IDs 0 to 9 and LR ones IDs 10 to 19, and the scroller is always shown.
                PageModelID id10 = new PageModelID(typeof(ProfilePageModel), 2);
                this.m_profilePageModelRL = (ProfilePageModel)this.PageModelProvider.GetPageModel(id10);
                this.m_etherSamResultsNetworkConfigurationTestPageModelRL = new EtherSamResultsNetworkConfigurationTestPageModel[10];
                this.m_etherSamResultsNetworkConfigurationTestPageModelLR = new EtherSamResultsNetworkConfigurationTestPageModel[10];
                for (int i = 0; i < 10; i++)
                {
                    PageModelID id12 = new PageModelID(typeof(EtherSamResultsNetworkConfigurationTestPageModel), i);
                    this.m_etherSamResultsNetworkConfigurationTestPageModelRL[i] = (EtherSamResultsNetworkConfigurationTestPageModel)this.PageModelProvider.GetPageModel(id12);
                    PageModelID id13 = new PageModelID(typeof(EtherSamResultsNetworkConfigurationTestPageModel), 10 + i);
                    this.m_etherSamResultsNetworkConfigurationTestPageModelLR[i] = (EtherSamResultsNetworkConfigurationTestPageModel)this.PageModelProvider.GetPageModel(id13);
                }

                this.scrollerControl1.Visible = true;
            }
            // Starts with the service selected in the local-to-remote profile.
            this.m_streamNumber = this.m_profilePageModelLR.Stream.SelectedIndex;

            // EIR flags come from the local-to-remote profile for all ten services, also in a dual
            // setup.
            for (int i = 0; i < 10; i++)
            {
                this.m_IsEIREnabled[i] = this.m_profilePageModelLR.EIREnable.GetValue((ETrafficStreamIdentifier)i);
                if (this.m_IsEIREnabled[i])
                {
                    this.m_IsEIREnabledForAnyOfTheServices = true;
                }
            }

            // Table sizing needs m_streamNumber and the EIR flags set above, and the list builders
            // need the ramp steps, the localized labels and the dual flag.
            this.m_doneFillingTable = false;
            this.InitializeEIRResultTable();
            this.InitializeListView();
            this.InitializeEIRListView();
        }

        /// <summary>
        /// Disposes the components container when disposing. The result tables are disposed
        /// separately in UnregisterForEvents.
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
        /// Creates and places the controls. Both result tables hide their column headers, so the
        /// blue label row above each table serves as its header and must line up with the column
        /// widths set in the list builders. Only the CIR table is linked to the scroller. Layout is
        /// suspended while controls are added and resumed at the end without forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EtherSamResultsNetworkConfigurationTestPage));
            this.m_dataGridResult = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.scrollerControl1 = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.m_EirResult = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_txtservicename = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblServiceName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.a200CompUILabel9 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCIRmaxthroughput = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCIRRoundtrip = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCIRFrame = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCIRMaxjit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCIRTX = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lbldirectionCIR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_streamSelector = new Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.UI.ServiceSelector();
            this.a200CompUILabel1 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lbldirectionEIR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblEIRTX = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblEIRMaxjit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblEIRFrame = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblEIRRoundtrip = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblEIRmaxthroughput = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblExcessSteps = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblInformational = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblEIRSLAVerified = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.M_CommitedSteps = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCIRSLAVerified = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_passFailServiceVerdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.SuspendLayout();
            // 
            // m_dataGridResult
            // 
            this.m_dataGridResult.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_dataGridResult.AlignmentItems = System.Drawing.StringAlignment.Far;
            this.m_dataGridResult.AutoAlternateRowsBackColor = true;
            this.m_dataGridResult.ColumnHeadersHeight = 30;
            this.m_dataGridResult.DrawEditionArrow = true;
            this.m_dataGridResult.ItemHeight = 20;
            this.m_dataGridResult.Location = new System.Drawing.Point(6, 138);
            this.m_dataGridResult.MultiSelectable = false;
            this.m_dataGridResult.Name = "m_dataGridResult";
            this.m_dataGridResult.ScrollerControl = this.scrollerControl1;
            this.m_dataGridResult.Selectable = false;
            this.m_dataGridResult.SelectItemOnMouseMove = false;
            this.m_dataGridResult.ShowColumnHeaders = false;
            this.m_dataGridResult.Size = new System.Drawing.Size(614, 122);
            this.m_dataGridResult.TabIndex = 87;
            this.m_dataGridResult.TimedUpdates = false;
            this.m_dataGridResult.UpdatesInterval = 1000;
            // 
            // scrollerControl1
            // 
            this.scrollerControl1.AvsRegistrationName = null;
            this.scrollerControl1.LineScrolling = true;
            this.scrollerControl1.Location = new System.Drawing.Point(620, 138);
            this.scrollerControl1.MaxPosition = 0;
            this.scrollerControl1.Name = "scrollerControl1";
            this.scrollerControl1.Size = new System.Drawing.Size(50, 122);
            this.scrollerControl1.TabIndex = 92;
            this.scrollerControl1.TabStop = false;
            // 
            // m_EirResult
            // 
            this.m_EirResult.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_EirResult.AlignmentItems = System.Drawing.StringAlignment.Far;
            this.m_EirResult.AutoAlternateRowsBackColor = true;
            this.m_EirResult.ColumnHeadersHeight = 30;
            this.m_EirResult.DrawEditionArrow = true;
            this.m_EirResult.ItemHeight = 20;
            this.m_EirResult.Location = new System.Drawing.Point(7, 325);
            this.m_EirResult.MultiSelectable = false;
            this.m_EirResult.Name = "m_EirResult";
            this.m_EirResult.ScrollerControl = null;
            this.m_EirResult.Selectable = false;
            this.m_EirResult.SelectItemOnMouseMove = false;
            this.m_EirResult.ShowColumnHeaders = false;
            this.m_EirResult.Size = new System.Drawing.Size(614, 42);
            this.m_EirResult.TabIndex = 87;
            this.m_EirResult.TimedUpdates = false;
            this.m_EirResult.UpdatesInterval = 1000;
            // 
            // m_txtservicename
            // 
            this.m_txtservicename.AvsRegistrationName = null;
            this.m_txtservicename.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtservicename.ControlIDString = "m_txtservicename";
            this.m_txtservicename.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtservicename.Label = this.m_lblServiceName;
            this.m_txtservicename.Location = new System.Drawing.Point(111, 58);
            this.m_txtservicename.Name = "m_txtservicename";
            this.m_txtservicename.ReadOnly = true;
            this.m_txtservicename.Size = new System.Drawing.Size(210, 22);
            this.m_txtservicename.TabIndex = 90;
            this.m_txtservicename.TabStop = false;
            this.m_txtservicename.TextInputManager = null;
            // 
            // m_lblServiceName
            // 
            this.m_lblServiceName.AvsRegistrationName = null;
            this.m_lblServiceName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblServiceName.ControlIDString = "m_lblServiceName";
            this.m_lblServiceName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblServiceName.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblServiceName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblServiceName.Location = new System.Drawing.Point(9, 58);
            this.m_lblServiceName.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblServiceName.Name = "m_lblServiceName";
            this.m_lblServiceName.Size = new System.Drawing.Size(95, 21);
            this.m_lblServiceName.TabIndex = 91;
            // 
            // a200CompUILabel9
            // 
            this.a200CompUILabel9.AvsRegistrationName = null;
            this.a200CompUILabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.a200CompUILabel9.ControlIDString = "a200CompUILabel6";
            this.a200CompUILabel9.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.a200CompUILabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.a200CompUILabel9.ForeColor = System.Drawing.Color.White;
            this.a200CompUILabel9.Location = new System.Drawing.Point(6, 109);
            this.a200CompUILabel9.Name = "a200CompUILabel9";
            this.a200CompUILabel9.Size = new System.Drawing.Size(121, 28);
            this.a200CompUILabel9.TabIndex = 109;
            this.a200CompUILabel9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblCIRmaxthroughput
            // 
            this.m_lblCIRmaxthroughput.AvsRegistrationName = null;
            this.m_lblCIRmaxthroughput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblCIRmaxthroughput.ControlIDString = "a200CompUILabel5";
            this.m_lblCIRmaxthroughput.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblCIRmaxthroughput.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_lblCIRmaxthroughput.ForeColor = System.Drawing.Color.White;
            this.m_lblCIRmaxthroughput.Location = new System.Drawing.Point(518, 109);
            this.m_lblCIRmaxthroughput.Name = "m_lblCIRmaxthroughput";
            this.m_lblCIRmaxthroughput.Size = new System.Drawing.Size(102, 28);
            this.m_lblCIRmaxthroughput.TabIndex = 108;
            this.m_lblCIRmaxthroughput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblCIRRoundtrip
            // 
            this.m_lblCIRRoundtrip.AvsRegistrationName = null;
            this.m_lblCIRRoundtrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblCIRRoundtrip.ControlIDString = "a200CompUILabel4";
            this.m_lblCIRRoundtrip.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblCIRRoundtrip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCIRRoundtrip.ForeColor = System.Drawing.Color.White;
            this.m_lblCIRRoundtrip.Location = new System.Drawing.Point(437, 109);
            this.m_lblCIRRoundtrip.Name = "m_lblCIRRoundtrip";
            this.m_lblCIRRoundtrip.Size = new System.Drawing.Size(80, 28);
            this.m_lblCIRRoundtrip.TabIndex = 107;
            this.m_lblCIRRoundtrip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblCIRFrame
            // 
            this.m_lblCIRFrame.AvsRegistrationName = null;
            this.m_lblCIRFrame.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblCIRFrame.ControlIDString = "a200CompUILabel3";
            this.m_lblCIRFrame.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblCIRFrame.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_lblCIRFrame.ForeColor = System.Drawing.Color.White;
            this.m_lblCIRFrame.Location = new System.Drawing.Point(356, 109);
            this.m_lblCIRFrame.Name = "m_lblCIRFrame";
            this.m_lblCIRFrame.Size = new System.Drawing.Size(80, 28);
            this.m_lblCIRFrame.TabIndex = 106;
            this.m_lblCIRFrame.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblCIRMaxjit
            // 
            this.m_lblCIRMaxjit.AvsRegistrationName = null;
            this.m_lblCIRMaxjit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblCIRMaxjit.ControlIDString = "a200CompUILabel2";
            this.m_lblCIRMaxjit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblCIRMaxjit.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_lblCIRMaxjit.ForeColor = System.Drawing.Color.White;
            this.m_lblCIRMaxjit.Location = new System.Drawing.Point(275, 109);
            this.m_lblCIRMaxjit.Name = "m_lblCIRMaxjit";
            this.m_lblCIRMaxjit.Size = new System.Drawing.Size(80, 28);
            this.m_lblCIRMaxjit.TabIndex = 105;
            this.m_lblCIRMaxjit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblCIRTX
            // 
            this.m_lblCIRTX.AvsRegistrationName = null;
            this.m_lblCIRTX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblCIRTX.ControlIDString = "a200CompUILabel2";
            this.m_lblCIRTX.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblCIRTX.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_lblCIRTX.ForeColor = System.Drawing.Color.White;
            this.m_lblCIRTX.Location = new System.Drawing.Point(194, 109);
            this.m_lblCIRTX.Name = "m_lblCIRTX";
            this.m_lblCIRTX.Size = new System.Drawing.Size(80, 28);
            this.m_lblCIRTX.TabIndex = 104;
            this.m_lblCIRTX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lbldirectionCIR
            // 
            this.m_lbldirectionCIR.AvsRegistrationName = null;
            this.m_lbldirectionCIR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lbldirectionCIR.ControlIDString = "a200CompUILabel1";
            this.m_lbldirectionCIR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lbldirectionCIR.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_lbldirectionCIR.ForeColor = System.Drawing.Color.White;
            this.m_lbldirectionCIR.Location = new System.Drawing.Point(128, 109);
            this.m_lbldirectionCIR.Name = "m_lbldirectionCIR";
            this.m_lbldirectionCIR.Size = new System.Drawing.Size(65, 28);
            this.m_lbldirectionCIR.TabIndex = 103;
            this.m_lbldirectionCIR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_streamSelector
            // 
            this.m_streamSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_streamSelector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_streamSelector.Location = new System.Drawing.Point(4, 4);
            this.m_streamSelector.Margin = new System.Windows.Forms.Padding(2);
            this.m_streamSelector.MaximumSize = new System.Drawing.Size(648, 50);
            this.m_streamSelector.MinimumSize = new System.Drawing.Size(648, 50);
            this.m_streamSelector.Name = "m_streamSelector";
            this.m_streamSelector.Size = new System.Drawing.Size(648, 50);
            this.m_streamSelector.TabIndex = 89;
            this.m_streamSelector.TabStop = false;
            // 
            // a200CompUILabel1
            // 
            this.a200CompUILabel1.AvsRegistrationName = null;
            this.a200CompUILabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.a200CompUILabel1.ControlIDString = "a200CompUILabel1";
            this.a200CompUILabel1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.a200CompUILabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.a200CompUILabel1.ForeColor = System.Drawing.Color.White;
            this.a200CompUILabel1.Location = new System.Drawing.Point(7, 296);
            this.a200CompUILabel1.Name = "a200CompUILabel1";
            this.a200CompUILabel1.Size = new System.Drawing.Size(121, 28);
            this.a200CompUILabel1.TabIndex = 111;
            this.a200CompUILabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lbldirectionEIR
            // 
            this.m_lbldirectionEIR.AvsRegistrationName = null;
            this.m_lbldirectionEIR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lbldirectionEIR.ControlIDString = "a200CompUILabel2";
            this.m_lbldirectionEIR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lbldirectionEIR.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_lbldirectionEIR.ForeColor = System.Drawing.Color.White;
            this.m_lbldirectionEIR.Location = new System.Drawing.Point(129, 296);
            this.m_lbldirectionEIR.Name = "m_lbldirectionEIR";
            this.m_lbldirectionEIR.Size = new System.Drawing.Size(65, 28);
            this.m_lbldirectionEIR.TabIndex = 112;
            this.m_lbldirectionEIR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblEIRTX
            // 
            this.m_lblEIRTX.AvsRegistrationName = null;
            this.m_lblEIRTX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblEIRTX.ControlIDString = "a200CompUILabel2";
            this.m_lblEIRTX.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblEIRTX.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblEIRTX.ForeColor = System.Drawing.Color.White;
            this.m_lblEIRTX.Location = new System.Drawing.Point(195, 296);
            this.m_lblEIRTX.Name = "m_lblEIRTX";
            this.m_lblEIRTX.Size = new System.Drawing.Size(80, 28);
            this.m_lblEIRTX.TabIndex = 113;
            this.m_lblEIRTX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblEIRMaxjit
            // 
            this.m_lblEIRMaxjit.AvsRegistrationName = null;
            this.m_lblEIRMaxjit.BackColor = System.Drawing.Color.DarkGray;
            this.m_lblEIRMaxjit.ControlIDString = "a200CompUILabel3";
            this.m_lblEIRMaxjit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblEIRMaxjit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblEIRMaxjit.ForeColor = System.Drawing.Color.White;
            this.m_lblEIRMaxjit.Location = new System.Drawing.Point(276, 296);
            this.m_lblEIRMaxjit.Name = "m_lblEIRMaxjit";
            this.m_lblEIRMaxjit.Size = new System.Drawing.Size(80, 28);
            this.m_lblEIRMaxjit.TabIndex = 114;
            this.m_lblEIRMaxjit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblEIRFrame
            // 
            this.m_lblEIRFrame.AvsRegistrationName = null;
            this.m_lblEIRFrame.BackColor = System.Drawing.Color.DarkGray;
            this.m_lblEIRFrame.ControlIDString = "a200CompUILabel2";
            this.m_lblEIRFrame.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblEIRFrame.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblEIRFrame.ForeColor = System.Drawing.Color.White;
            this.m_lblEIRFrame.Location = new System.Drawing.Point(357, 296);
            this.m_lblEIRFrame.Name = "m_lblEIRFrame";
            this.m_lblEIRFrame.Size = new System.Drawing.Size(80, 28);
            this.m_lblEIRFrame.TabIndex = 115;
            this.m_lblEIRFrame.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblEIRRoundtrip
            // 
            this.m_lblEIRRoundtrip.AvsRegistrationName = null;
            this.m_lblEIRRoundtrip.BackColor = System.Drawing.Color.DarkGray;
            this.m_lblEIRRoundtrip.ControlIDString = "a200CompUILabel2";
            this.m_lblEIRRoundtrip.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblEIRRoundtrip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblEIRRoundtrip.ForeColor = System.Drawing.Color.White;
            this.m_lblEIRRoundtrip.Location = new System.Drawing.Point(438, 296);
            this.m_lblEIRRoundtrip.Name = "m_lblEIRRoundtrip";
            this.m_lblEIRRoundtrip.Size = new System.Drawing.Size(80, 28);
            this.m_lblEIRRoundtrip.TabIndex = 116;
            this.m_lblEIRRoundtrip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblEIRmaxthroughput
            // 
            this.m_lblEIRmaxthroughput.AvsRegistrationName = null;
            this.m_lblEIRmaxthroughput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblEIRmaxthroughput.ControlIDString = "a200CompUILabel2";
            this.m_lblEIRmaxthroughput.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblEIRmaxthroughput.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblEIRmaxthroughput.ForeColor = System.Drawing.Color.White;
            this.m_lblEIRmaxthroughput.Location = new System.Drawing.Point(519, 296);
            this.m_lblEIRmaxthroughput.Name = "m_lblEIRmaxthroughput";
            this.m_lblEIRmaxthroughput.Size = new System.Drawing.Size(102, 28);
            this.m_lblEIRmaxthroughput.TabIndex = 117;
            this.m_lblEIRmaxthroughput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblExcessSteps
            // 
            this.m_lblExcessSteps.AvsRegistrationName = null;
            this.m_lblExcessSteps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblExcessSteps.ControlIDString = "a200CompUILabel2";
            this.m_lblExcessSteps.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblExcessSteps.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblExcessSteps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblExcessSteps.Location = new System.Drawing.Point(7, 270);
            this.m_lblExcessSteps.Name = "m_lblExcessSteps";
            this.m_lblExcessSteps.Size = new System.Drawing.Size(160, 21);
            this.m_lblExcessSteps.TabIndex = 118;
            // 
            // m_lblInformational
            // 
            this.m_lblInformational.AvsRegistrationName = null;
            this.m_lblInformational.BackColor = System.Drawing.Color.DarkGray;
            this.m_lblInformational.ControlIDString = "a200CompUILabel2";
            this.m_lblInformational.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblInformational.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblInformational.ForeColor = System.Drawing.Color.White;
            this.m_lblInformational.Location = new System.Drawing.Point(276, 270);
            this.m_lblInformational.Name = "m_lblInformational";
            this.m_lblInformational.Size = new System.Drawing.Size(242, 25);
            this.m_lblInformational.TabIndex = 119;
            this.m_lblInformational.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblEIRSLAVerified
            // 
            this.m_lblEIRSLAVerified.AvsRegistrationName = null;
            this.m_lblEIRSLAVerified.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblEIRSLAVerified.ControlIDString = "a200CompUILabel3";
            this.m_lblEIRSLAVerified.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblEIRSLAVerified.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblEIRSLAVerified.ForeColor = System.Drawing.Color.White;
            this.m_lblEIRSLAVerified.Location = new System.Drawing.Point(519, 270);
            this.m_lblEIRSLAVerified.Name = "m_lblEIRSLAVerified";
            this.m_lblEIRSLAVerified.Size = new System.Drawing.Size(102, 25);
            this.m_lblEIRSLAVerified.TabIndex = 120;
            this.m_lblEIRSLAVerified.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // M_CommitedSteps
            // 
            this.M_CommitedSteps.AvsRegistrationName = null;
            this.M_CommitedSteps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.M_CommitedSteps.ControlIDString = "a200CompUILabel2";
            this.M_CommitedSteps.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.M_CommitedSteps.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.M_CommitedSteps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.M_CommitedSteps.Location = new System.Drawing.Point(9, 85);
            this.M_CommitedSteps.Name = "M_CommitedSteps";
            this.M_CommitedSteps.Size = new System.Drawing.Size(160, 21);
            this.M_CommitedSteps.TabIndex = 121;
            // 
            // m_lblCIRSLAVerified
            // 
            this.m_lblCIRSLAVerified.AvsRegistrationName = null;
            this.m_lblCIRSLAVerified.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblCIRSLAVerified.ControlIDString = "a200CompUILabel2";
            this.m_lblCIRSLAVerified.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblCIRSLAVerified.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCIRSLAVerified.ForeColor = System.Drawing.Color.White;
            this.m_lblCIRSLAVerified.Location = new System.Drawing.Point(275, 83);
            this.m_lblCIRSLAVerified.Name = "m_lblCIRSLAVerified";
            this.m_lblCIRSLAVerified.Size = new System.Drawing.Size(345, 25);
            this.m_lblCIRSLAVerified.TabIndex = 122;
            this.m_lblCIRSLAVerified.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_passFailServiceVerdict
            // 
            this.m_passFailServiceVerdict.AvsRegistrationName = null;
            this.m_passFailServiceVerdict.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_passFailServiceVerdict.ControlIDString = "XPassFailIndicator";
            this.m_passFailServiceVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_passFailServiceVerdict.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailServiceVerdict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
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
            this.m_passFailServiceVerdict.Size = new System.Drawing.Size(23, 21);
            this.m_passFailServiceVerdict.TabIndex = 108;
            this.m_passFailServiceVerdict.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailServiceVerdict.TextVisible = true;
            // 
            // EtherSamResultsNetworkConfigurationTestPage
            // 
            this.Controls.Add(this.m_passFailServiceVerdict);
            this.Controls.Add(this.m_lblCIRSLAVerified);
            this.Controls.Add(this.M_CommitedSteps);
            this.Controls.Add(this.m_lblEIRSLAVerified);
            this.Controls.Add(this.m_lblInformational);
            this.Controls.Add(this.m_lblExcessSteps);
            this.Controls.Add(this.m_lblEIRmaxthroughput);
            this.Controls.Add(this.m_lblEIRRoundtrip);
            this.Controls.Add(this.m_lblEIRFrame);
            this.Controls.Add(this.m_lblEIRMaxjit);
            this.Controls.Add(this.m_lblEIRTX);
            this.Controls.Add(this.m_lbldirectionEIR);
            this.Controls.Add(this.a200CompUILabel1);
            this.Controls.Add(this.a200CompUILabel9);
            this.Controls.Add(this.m_lblCIRmaxthroughput);
            this.Controls.Add(this.m_lblCIRRoundtrip);
            this.Controls.Add(this.m_lblCIRFrame);
            this.Controls.Add(this.m_lblCIRMaxjit);
            this.Controls.Add(this.m_lblCIRTX);
            this.Controls.Add(this.m_lbldirectionCIR);
            this.Controls.Add(this.scrollerControl1);
            this.Controls.Add(this.m_lblServiceName);
            this.Controls.Add(this.m_txtservicename);
            this.Controls.Add(this.m_streamSelector);
            this.Controls.Add(this.m_EirResult);
            this.Controls.Add(this.m_dataGridResult);
            this.Name = "EtherSamResultsNetworkConfigurationTestPage";
            this.Size = new System.Drawing.Size(662, 408);
            this.ResumeLayout(false);

        }
    }
}

/*
 * Builds and keeps up to date a results summary page for two subtests, network configuration and
 * services. Each subtest gets a table of ten services, a status text and a pass/fail indicator.
 * OnInitializeView fetches the page models, reads the subtest and dual-setup flags once and builds
 * both tables. RegisterForEvents then requests those models and subscribes to their ModelChanged
 * events, and UnregisterForEvents releases them and disposes the tables. Result-model changes go
 * through updateServiceTestResultSummary into the per-row populate methods. Statistics changes
 * drive the status texts, the indicators and which result models are listened to, while two
 * push-down buttons and a shared setting pick which of the two overlapping tables is visible.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    [ToolboxItem(false)]
    public partial class EtherSamResultSummaryPage : ProtocolPage
    {
        /// <summary>
        /// Supplies the dual-setup, remote-status and subtest-enable flags and the string loader
        /// used for headers, labels and the not-measurable text. Its ModelChanged event drives
        /// UpdateTestDisplay, which switches between the locked layout and the normal result
        /// layout.
        /// </summary>
        private EtherSamOverviewPageModel m_etherSamOverviewPageModel;
        /// <summary>
        /// Supplies the per-service enable flags, the current service and step, the global status,
        /// the completion flags and the subtest verdict values. Its ModelChanged event drives the
        /// status texts, the pass/fail indicators and the switch between network configuration and
        /// services result updates.
        /// </summary>
        private EtherSamOverviewStatisticsPageModel m_etherSamOverviewStatisticsPageModel;
        /// <summary>
        /// Supplies the test condition, which the populate methods compare against "Idle", and the
        /// start time shown in m_startTime.
        /// </summary>
        private TestStatisticsPageModel m_testStatisticsPageModel;
        /// <summary>
        /// Services result rows for Direction.LocalToRemote. It stays null when the services
        /// subtest is disabled, so every use is guarded by m_IsSubtest2Enable or a null check.
        /// </summary>
        private EtheSamServicesTestResultSummaryPageModel m_serviceTestResultSummaryPageModelLR;
        /// <summary>
        /// Services result rows for Direction.RemoteToLocal. It is fetched only in a dual setup
        /// with the services subtest enabled and is null otherwise.
        /// </summary>
        private EtheSamServicesTestResultSummaryPageModel m_serviceTestResultSummaryPageModelRL;
        /// <summary>
        /// Network configuration result rows for Direction.LocalToRemote. It is null when the
        /// network configuration subtest is disabled.
        /// </summary>
        private EtheSamNetworkConfigTestResultSummaryPageModel m_networkConfigTestResultSummaryPageModelLR;
        /// <summary>
        /// Network configuration result rows for Direction.RemoteToLocal. It is fetched only in a
        /// dual setup with the network configuration subtest enabled.
        /// </summary>
        private EtheSamNetworkConfigTestResultSummaryPageModel m_networkConfigTestResultSummaryPageModelRL;
        /// <summary>
        /// Ten status models, where index i serves service i+1. The page reads the service names
        /// for the table rows and the Less15Microsecond text from them and subscribes to none of
        /// their events.
        /// </summary>
        private EtherSamServicesStatusPageModel[] m_etherSamServicesStatusPageModel;
        /// <summary>
        /// Requested and released with the page. OnInitializeView reads its ExpertModeStatus once
        /// to decide m_showVerdicts.
        /// </summary>
        private ExpertModePageModel m_expertModePageModel;
        /// <summary>
        /// Gives the current rate unit used for the throughput header and conversion, and the local
        /// and remote speeds used when throughput is shown in percent.
        /// </summary>
        private IEtherSamScenarioUIElementsProvider m_scenarioUIElementsProvider;
        /// <summary>
        /// Read once in OnInitializeView and not reassigned afterwards. It decides whether tables
        /// have one row per service or a pair of L-&gt;R/R-&gt;L rows per service. It also decides
        /// which model instances are fetched and which models are requested and released.
        /// </summary>
        private bool m_IsDualTestSetup;
        /// <summary>
        /// Together with m_IsSubtest1Enable on the next line, holds the enable flags of the
        /// services and network configuration subtests, read once in OnInitializeView. A disabled
        /// subtest gets no result model and no subscription, gray table rows and the
        /// SubTestDisabled status text.
        /// </summary>
        private bool m_IsSubtest2Enable;
        private bool m_IsSubtest1Enable;
        /// <summary>
        /// Set when the statistics handler has detached the network configuration result handlers.
        /// The reattach and the services-table reset then run once, when the phase switches back,
        /// rather than on every later change.
        /// </summary>
        private bool m_unsubscribedNetworkInterfaces;
        /// <summary>
        /// Snapshot from the previous statistics change. The new snapshot is compared against it so
        /// the handler switch runs only when something in the snapshot differs.
        /// </summary>
        private EtherSamOverviewStatisticsData m_oldEtherSamOverviewStatisticsData;
        /// <summary>
        /// Shared setting holding the table choice: true shows the services table, false the
        /// network configuration table. InitializeSubtestListView and UpdateTestDisplay read it,
        /// and the two button handlers write it.
        /// </summary>
        private SuiSetting<bool> m_selectedSummaryTable;
        /// <summary>
        /// Gate for the services result handlers. While it is false, services model changes are
        /// ignored and the services table keeps its contents. The statistics handler sets it when
        /// the services phase is reached.
        /// </summary>
        private bool m_showSubTest2Result;

        #region Constructors

        /// <summary>
        /// Builds only the control tree. Page models, flags and table contents are set up later in
        /// OnInitializeView.
        /// </summary>
        public EtherSamResultSummaryPage()
        {
            this.InitializeComponent();
        }

        public EtherSamResultSummaryPage(IContainer container)
        {
            // The page is added to the container before its controls are built, so the container
            // disposes it together with its other components.
            container.Add(this);
            this.InitializeComponent();
        }

        #endregion

        #region ProtocolPage Members

        /// <summary>
        /// Requests the models fetched in OnInitializeView and attaches their change handlers,
        /// requesting each model before subscribing to it. The conditional result models are
        /// requested only under the same flags that made OnInitializeView fetch them, because the
        /// others are null.
        /// </summary>
        protected override void RegisterForEvents()
        {
            this.m_expertModePageModel.Request();
            this.m_etherSamOverviewPageModel.Request();
            this.m_etherSamOverviewStatisticsPageModel.Request();
            this.m_testStatisticsPageModel.Request();

            // The count of ten matches the array created in OnInitializeView and the ten rows of
            // each table. These models are requested so their names and strings are available, but
            // no handler is attached.
            for (int i = 0; i < 10; ++i)
            {
                this.m_etherSamServicesStatusPageModel[i].Request();
            }

            m_etherSamOverviewPageModel.ModelChanged += m_etherSamOverviewPageModel_ModelChanged;
            m_testStatisticsPageModel.ModelChanged += m_testStatisticsPageModel_ModelChanged;
            m_etherSamOverviewStatisticsPageModel.ModelChanged += etherSamOverviewStatisticsPageModel_ModelChanged;

            // The LR network configuration model exists in both setups whenever that subtest is
            // enabled.
            if (m_IsSubtest1Enable)
            {
                this.m_networkConfigTestResultSummaryPageModelLR.Request();
                this.m_networkConfigTestResultSummaryPageModelLR.ModelChanged += m_networkConfigTestResultSummaryPageModelLR_ModelChanged;
            }

            if (m_IsSubtest2Enable)
            {
                this.m_serviceTestResultSummaryPageModelLR.Request();
                this.m_serviceTestResultSummaryPageModelLR.ModelChanged += m_serviceTestResultSummaryPageModelLR_ModelChanged;
            }

            // RL models exist only in a dual setup, so the dual flag is checked together with each
            // subtest flag. Without it, a single setup would dereference a null RL model.
            if (m_IsDualTestSetup)
            {
                if (m_IsSubtest1Enable)
                {
                    this.m_networkConfigTestResultSummaryPageModelRL.Request();
                    this.m_networkConfigTestResultSummaryPageModelRL.ModelChanged += m_networkConfigTestResultSummaryPageModelRL_ModelChanged;
                }
                if (m_IsSubtest2Enable)
                {
                    this.m_serviceTestResultSummaryPageModelRL.Request();
                    this.m_serviceTestResultSummaryPageModelRL.ModelChanged += m_serviceTestResultSummaryPageModelRL_ModelChanged;
                }
            }
        }

        /// <summary>
        /// Mirrors RegisterForEvents: each handler is detached and each requested model released
        /// under the same flags used to request it. After this call the two grids and all their
        /// items and columns are disposed.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            this.m_expertModePageModel.Release();
            this.m_testStatisticsPageModel.ModelChanged -= m_testStatisticsPageModel_ModelChanged;
            this.m_etherSamOverviewStatisticsPageModel.ModelChanged -= etherSamOverviewStatisticsPageModel_ModelChanged;
            this.m_etherSamOverviewPageModel.ModelChanged -= m_etherSamOverviewPageModel_ModelChanged;
            this.m_etherSamOverviewStatisticsPageModel.Release();
            this.m_etherSamOverviewPageModel.Release();
            this.m_testStatisticsPageModel.Release();

            if (m_IsSubtest2Enable)
            {
                this.m_serviceTestResultSummaryPageModelLR.ModelChanged -= m_serviceTestResultSummaryPageModelLR_ModelChanged;
                this.m_serviceTestResultSummaryPageModelLR.Release();
            }
            if (m_IsSubtest1Enable)
            {
                this.m_networkConfigTestResultSummaryPageModelLR.ModelChanged -= m_networkConfigTestResultSummaryPageModelLR_ModelChanged;
                this.m_networkConfigTestResultSummaryPageModelLR.Release();
            }

            //release the EtherSamServicesStatusPageModel instances
            for (int i = 0; i < 10; ++i)
            {
                this.m_etherSamServicesStatusPageModel[i].Release();
            }

            if (m_IsDualTestSetup)
            {
                if (m_IsSubtest2Enable)
                {
                    this.m_serviceTestResultSummaryPageModelRL.ModelChanged -= m_serviceTestResultSummaryPageModelRL_ModelChanged;
                    this.m_serviceTestResultSummaryPageModelRL.Release();
                }
                if (m_IsSubtest1Enable)
                {
                    this.m_networkConfigTestResultSummaryPageModelRL.ModelChanged -= m_networkConfigTestResultSummaryPageModelRL_ModelChanged;
                    this.m_networkConfigTestResultSummaryPageModelRL.Release();
                }
            }

            // These two button handlers are attached in InitializeComponent, not in
            // RegisterForEvents, so they are detached here alone.
            this.m_pbtnServicesTest.CheckedChangeCommitted -= new EventHandler(m_pbtnServicesTest_CheckedChangeCommitted);
            this.m_pbtnNetworkTest.CheckedChangeCommitted -= new EventHandler(m_pbtnNetworkTest_CheckedChangeCommitted);

            // Disposes both grids even though only one may be visible, because both are always
            // built by InitializeSubtestListView.
            DisposeResultTable(m_servicesTestdataGridResult);
            DisposeResultTable(m_NetworkConfigTestDataGridResult);
        }

        private void m_testStatisticsPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateTestControls();
        }

        /// <summary>
        /// Dual-setup and remote-status changes arrive through the overview model and toggle the
        /// locked layout.
        /// </summary>
        private void m_etherSamOverviewPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateTestDisplay();
        }

        /// <summary>
        /// The network button and its label share the ServiceConfigurationTestName text. The
        /// services button and its label share the ServicePerformanceTestName text.
        /// </summary>
        protected override void LoadStrings()
        {
            this.m_lblStartLabel.Text = m_testStatisticsPageModel.StartTime.Label;
            this.m_pbtnNetworkTest.Text = m_etherSamOverviewPageModel.StringLoader.ServiceConfigurationTestName;
            this.m_pbtnServicesTest.Text = m_etherSamOverviewPageModel.StringLoader.ServicePerformanceTestName;
            this.m_lblNetworkTest.Text = m_etherSamOverviewPageModel.StringLoader.ServiceConfigurationTestName;
            this.m_lblServices.Text = m_etherSamOverviewPageModel.StringLoader.ServicePerformanceTestName;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// One shared formatter turns every numeric jitter, latency, frame loss and throughput
        /// value into cell text.
        /// </summary>
        private readonly DoubleFormatter m_doubleFormatter = new DoubleFormatter(3, true);

        /// <summary>
        /// OnInitializeView replaces this value from the expert-mode check. When it is false,
        /// EvaluateVerdict returns no icon, EvaluateResult returns black and EvaluateSubtestVerdict
        /// returns 0, so only the values remain visible.
        /// </summary>
        private bool m_showVerdicts = true;

        private void UpdateTestControls()
        {
            SetTestControls();
        }

        private void SetTestControls()
        {
            m_startTime.DisplayState = m_testStatisticsPageModel.StartTimeTyped.DisplayState;
            // Formats the start time as hours and minutes on a 24-hour clock, for example 14:05
            // for five past two in the afternoon. The display state is copied first so the text
            // box follows the model's state.
            m_startTime.Text =  m_testStatisticsPageModel.StartTimeTyped.Value.ToString("HH:mm");
        }

        private void UpdateTestDisplay()
        {
            // The locked view needs both the dual flag and the remote status to be true. The
            // remote notice and lock image then move onto the page, the status controls become
            // read-only, and the selector, grids, scrollers and header labels are hidden.
            if(m_etherSamOverviewPageModel.DualTestStatusTyped.Value && m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value)
            {
                // InitializeComponent places these two controls at (738,161) and (970,206), beyond
                // the page size of 662x408. They stay out of view until moved to these
                // coordinates.
                this.m_lblDTSRemote.Location = new System.Drawing.Point(70, 330);
                this.m_LockImage.Location = new System.Drawing.Point(210, 40);
                this.m_servicesResultStatus.DisplayState = DisplayState.ReadOnly;
                this.m_networkResultStatus.DisplayState = DisplayState.ReadOnly;
                this.m_lblNetworkTest.DisplayState = DisplayState.ReadOnly;
                this.m_lblServices.DisplayState = DisplayState.ReadOnly;
                this.m_txtServices.DisplayState = DisplayState.ReadOnly;
                this.m_txtNetworkConfig.DisplayState = DisplayState.ReadOnly;
                this.m_subTestSelector.Visible = false;
                this.m_servicesTestdataGridResult.Visible = false;
                this.m_servicesTestdataGridScroller.Visible = false;
                this.m_NetworkConfigTestDataGridResult.Visible = false;
                this.m_networkConfigTestdataGridScroller.Visible = false;

                this.m_lblServiceName.Visible = false;
                this.m_lblDirection.Visible = false;
                this.m_lblMaxJitter.Visible = false;
                this.m_lblFrameLoss.Visible = false;
                this.m_lblRTLatency.Visible = false;
                this.m_lblMaxThroughput.Visible = false;
                this.m_lblServiceVerdict.Visible = false;
            }
            else
            {
                // Only the locked branch hides the subtest selector, so its visibility tells
                // whether the locked layout is showing. This keeps the restore from running on
                // every model change while the normal layout is already in place.
                if(!this.m_subTestSelector.Visible)
                {
                    // Moves the notice and lock image back to their starting positions outside the
                    // page.
                    this.m_lblDTSRemote.Location = new System.Drawing.Point(738, 161);
                    this.m_LockImage.Location = new System.Drawing.Point(970, 206);
                    this.m_servicesResultStatus.DisplayState = DisplayState.Editable;
                    this.m_networkResultStatus.DisplayState = DisplayState.Editable;
                    this.m_lblNetworkTest.DisplayState = DisplayState.Editable;
                    this.m_lblServices.DisplayState = DisplayState.Editable;
                    this.m_txtServices.DisplayState = DisplayState.Editable;
                    this.m_txtNetworkConfig.DisplayState = DisplayState.Editable;
                    this.m_subTestSelector.Visible = true;
                    // Restores the table named by the shared setting. As in
                    // InitializeSubtestListView, its scroller appears only in a dual setup.
                    this.m_servicesTestdataGridResult.Visible = m_selectedSummaryTable.Value;
                    this.m_servicesTestdataGridScroller.Visible = m_selectedSummaryTable.Value && m_IsDualTestSetup;
                    this.m_NetworkConfigTestDataGridResult.Visible = !m_selectedSummaryTable.Value;
                    this.m_networkConfigTestdataGridScroller.Visible = !m_selectedSummaryTable.Value && m_IsDualTestSetup;

                    this.m_lblServiceName.Visible = true;
                    this.m_lblDirection.Visible = true;
                    this.m_lblMaxJitter.Visible = true;
                    this.m_lblFrameLoss.Visible = true;
                    this.m_lblRTLatency.Visible = true;
                    this.m_lblMaxThroughput.Visible = true;
                    this.m_lblServiceVerdict.Visible = true;
                }
            }
        }

        /// <summary>
        ///Init the reslut table view
        /// </summary>
        private void InitializeSubtestListView()
        {
            // Both grids always get the same layout kind: paired direction rows in a dual setup
            // and one row per service otherwise. Each grid's rows are grayed according to its own
            // subtest flag.
            if (m_IsDualTestSetup)
            {
                /* create the table for the Network config test results */
                this.InitializeNetworkConfigDTSResultListView();

                /*create the the table for the Services test results */
                this.InitializeServicesTestDTSResultListView();
            }
            else
            {
                /*create the the table for the Services test results */
                this.InitializeServicesTestResultListView();

                /* create the table for the Network config test results */
                this.InitializeNetworkConfigTestResultListView();
            }

            // False in the setting selects the network configuration table and true the services
            // table. The checked button, headers, visible grid and scroller are all set to match
            // so the page opens on the last chosen table.
            if (!m_selectedSummaryTable.Value)
            {
                //get the show the network check box
                this.m_pbtnNetworkTest.Checked = true;
                this.m_pbtnNetworkTest.Invalidate();

                //get the show the servies check box
                this.m_pbtnServicesTest.Checked = false;
                this.m_pbtnServicesTest.Invalidate();

                this.m_servicesTestdataGridResult.Visible = false;
                UpdateTableHeaders(SubTest.NetworkConfiguration, this.m_IsDualTestSetup);
                this.m_servicesTestdataGridScroller.Visible = false;

                // At the ItemHeight of 21 px, ten single rows take 210 px while twenty dual rows
                // take 420 px of the 240 px grid height. The scroller is shown only for the dual
                // layout.
                if(!m_IsDualTestSetup)
                    this.m_networkConfigTestdataGridScroller.Visible = false;
                else
                    this.m_networkConfigTestdataGridScroller.Visible = true;

                this.m_NetworkConfigTestDataGridResult.Visible = true;
            }
            else
            {
                //get the show the servies check box
                this.m_pbtnServicesTest.Checked = true;
                this.m_pbtnServicesTest.Invalidate();

                //get the show the network check box
                this.m_pbtnNetworkTest.Checked = false;
                this.m_pbtnNetworkTest.Invalidate();

                UpdateTableHeaders(SubTest.Services, this.m_IsDualTestSetup);

                this.m_NetworkConfigTestDataGridResult.Visible = false;
                this.m_networkConfigTestdataGridScroller.Visible = false;
                this.m_servicesTestdataGridResult.Visible = true;

                if (!m_IsDualTestSetup)
                    this.m_servicesTestdataGridScroller.Visible = false;
                else
                    this.m_servicesTestdataGridScroller.Visible = true;

            }
        }

        /// <summary>
        /// Builds the single-direction layout: a name column followed by throughput, frame loss,
        /// jitter, latency and verdict columns, with ten rows in service order.
        /// </summary>
        private void InitializeResultListView(XSortableDetailedListView resultTable, bool isSubTestEnable)
        {
            resultTable.Size = new Size(660, 240);
            resultTable.ScrollerControl.Size = new Size(40, 240);
            // Scrollers and the direction header are hidden for this layout.
            // InitializeSubtestListView turns a scroller back on only in a dual setup.
            this.m_servicesTestdataGridScroller.Visible = false;
            this.m_networkConfigTestdataGridScroller.Visible = false;
            this.m_lblDirection.Visible = false;

            // Header labels are chained from left to right, each starting 1 px after the right
            // edge of the previous label. From the name label's X of 5 they start at 5, 218, 324,
            // 421, 518 and 615.
            this.m_lblServiceName.Width = 212;
            this.m_lblMaxThroughput.Location = new System.Drawing.Point(this.m_lblServiceName.Location.X + this.m_lblServiceName.Width + 1, this.m_lblServiceName.Location.Y);
            this.m_lblMaxThroughput.Width = 105;
            this.m_lblFrameLoss.Location = new System.Drawing.Point(this.m_lblMaxThroughput.Location.X + this.m_lblMaxThroughput.Width + 1, this.m_lblServiceName.Location.Y);
            this.m_lblFrameLoss.Width = 96;
            this.m_lblMaxJitter.Location = new System.Drawing.Point(this.m_lblFrameLoss.Location.X + this.m_lblFrameLoss.Width + 1, this.m_lblServiceName.Location.Y);
            this.m_lblMaxJitter.Width = 96;
            this.m_lblRTLatency.Location = new System.Drawing.Point(this.m_lblMaxJitter.Location.X + this.m_lblMaxJitter.Width + 1, this.m_lblServiceName.Location.Y);
            this.m_lblRTLatency.Width = 96;
            this.m_lblServiceVerdict.Location = new System.Drawing.Point(this.m_lblRTLatency.Location.X + this.m_lblRTLatency.Width + 1, this.m_lblServiceName.Location.Y);
            this.m_lblServiceVerdict.Width = 49;

            // Column widths 213+106+97+97+97+50 add up to 660, the table width set above.
            XColumnHeader serviceNameColumn = new XColumnHeader() { Width = 213 };
            XColumnHeader maxFrameLossColumn = new XColumnHeader() { Width = 97 };
            XColumnHeader maxJitterColumn = new XColumnHeader() { Width = 97 };
            XColumnHeader maxLatencyResultColumn = new XColumnHeader() { Width = 97 };
            XColumnHeader maxThroughputColumn = new XColumnHeader() { Width = 106 };
            XColumnHeader verdict = new XColumnHeader() { Width = 50 };
            Color headerBackColor = Color.FromArgb(216, 230, 245);
            // Column headers are drawn white on white. The header text that can be read comes from
            // the m_lbl labels, which are added to Controls before the grids and so lie in front
            // of them.
            serviceNameColumn.BackColor = Color.White;
            maxFrameLossColumn.BackColor = Color.White;
            maxJitterColumn.BackColor = Color.White;
            maxLatencyResultColumn.BackColor = Color.White;
            maxThroughputColumn.BackColor = Color.White;
            verdict.BackColor = Color.White;
            serviceNameColumn.ForeColor = Color.White;
            maxFrameLossColumn.ForeColor = Color.White;
            maxJitterColumn.ForeColor = Color.White;
            maxLatencyResultColumn.ForeColor = Color.White;
            maxThroughputColumn.ForeColor = Color.White;
            verdict.ForeColor = Color.White;


            // The add order fixes the sub-item indexes that populateTestResultSummary writes:
            // throughput 0, frame loss 1, jitter 2, latency 3 and verdict 4.
            resultTable.Columns.Add(serviceNameColumn);
            resultTable.Columns.Add(maxThroughputColumn);
            resultTable.Columns.Add(maxFrameLossColumn);
            resultTable.Columns.Add(maxJitterColumn);
            resultTable.Columns.Add(maxLatencyResultColumn);
            resultTable.Columns.Add(verdict);

            // i runs from 1 to 10 so it matches ServiceID. The status model for service i sits at
            // index i-1, and (ETrafficStreamIdentifier)i - 1 gives stream 0 for service 1.
            for (int i = 1; i <= 10; i++)
            {
                XListViewItem item = new XListViewItem(this.m_etherSamServicesStatusPageModel[i - 1].ServiceName.Value);
                item.StringAlignment = StringAlignment.Center;
                item.StringAlignment = StringAlignment.Center;

                // Row text is black only when the service is enabled and this table's subtest is
                // enabled. Every other combination is gray.
                if (this.m_etherSamOverviewStatisticsPageModel.ServiceEnableStatus.GetValue((ETrafficStreamIdentifier)i - 1))
                {
                    if(isSubTestEnable)
                    {
                        item.ForeColor = Color.Black;
                    }
                    else
                    {
                        item.ForeColor = Color.Gray;
                    }
                }
                else
                    item.ForeColor = Color.Gray;

                // Adds five empty sub-items, one per result column. The populate and reset methods
                // only write text, icons and colors into existing cells and never add cells, so
                // the table shape is fixed here.
                for (int j = 0; j < 5; j++)
                {
                    item.SubItems.Add(new XListViewSubItem());
                    item.SubItems[j].StringAlignment = StringAlignment.Near;
                    item.SubItems[j].IconHorizontalAlignment = HorizontalAlignment.Right;
                    item.SubItems[j].Text = "";
                }
                resultTable.Items.Add(item);
                // The verdict cell shows only an icon, so its icon is centered instead of
                // right-aligned like the value cells.
                item.SubItems[4].IconHorizontalAlignment = HorizontalAlignment.Center;
                item.SubItems[4].Text = string.Empty;

                // Shading alternates by service number. Odd services such as 1 get (242,242,242),
                // and even services such as 2 get (216,230,245). Each sub-item is painted too so
                // the whole row matches.
                if (i % 2 == 0)
                {
                    headerBackColor = Color.FromArgb(216, 230, 245);
                    item.BackColor = headerBackColor;

                    foreach (XListViewSubItem subitem in item.SubItems)
                    {
                        subitem.BackColor = headerBackColor;
                    }
                }
                else
                {
                    headerBackColor = Color.FromArgb(242, 242, 242);
                    item.BackColor = headerBackColor;
                    foreach (XListViewSubItem subitem in item.SubItems)
                    {
                        subitem.BackColor = headerBackColor;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the paired layout. Each service takes two consecutive rows, L-&gt;R then R-&gt;L,
        /// and a direction column follows the name.
        /// </summary>
        private void InitializeDTSResultListView(XSortableDetailedListView resultTable, bool isSubTestEnable)
        {
            resultTable.Size = new Size(625, 240);
            resultTable.ScrollerControl.Size = new Size(40, 240);
            this.m_lblDirection.Visible = true;

            // Header labels are chained as in the single layout, with the direction label inserted
            // after the name. From an X of 5 they start at 5, 172, 224, 317, 405, 493 and 581.
            this.m_lblServiceName.Width = 166;
            this.m_lblDirection.Location = new System.Drawing.Point(this.m_lblServiceName.Location.X + this.m_lblServiceName.Width + 1, this.m_lblServiceName.Location.Y);
            this.m_lblDirection.Width = 51;
            this.m_lblMaxThroughput.Location = new System.Drawing.Point(this.m_lblDirection.Location.X + this.m_lblDirection.Width + 1, this.m_lblServiceName.Location.Y);
            this.m_lblMaxThroughput.Width = 92;
            this.m_lblFrameLoss.Location = new System.Drawing.Point(this.m_lblMaxThroughput.Location.X + this.m_lblMaxThroughput.Width + 1, this.m_lblServiceName.Location.Y);
            this.m_lblFrameLoss.Width = 87;
            this.m_lblMaxJitter.Location = new System.Drawing.Point(this.m_lblFrameLoss.Location.X + this.m_lblFrameLoss.Width + 1, this.m_lblServiceName.Location.Y);
            this.m_lblMaxJitter.Width = 87;
            this.m_lblRTLatency.Location = new System.Drawing.Point(this.m_lblMaxJitter.Location.X + this.m_lblMaxJitter.Width + 1, this.m_lblServiceName.Location.Y);
            this.m_lblRTLatency.Width = 87;
            this.m_lblServiceVerdict.Location = new System.Drawing.Point(this.m_lblRTLatency.Location.X + this.m_lblRTLatency.Width + 1, this.m_lblServiceName.Location.Y);
            this.m_lblServiceVerdict.Width = 49;

            // Column widths 168+50+93+88+88+88+50 add up to 625, the table width set above.
            XColumnHeader serviceNameColumn = new XColumnHeader() { Width = 168 };
            XColumnHeader directionColumn = new XColumnHeader() { Width = 50 };
            XColumnHeader maxFrameLossColumn = new XColumnHeader() { Width = 88 };
            XColumnHeader maxJitterColumn = new XColumnHeader() { Width = 88 };
            XColumnHeader maxLatencyResultColumn = new XColumnHeader() { Width = 88 };
            XColumnHeader maxThroughputColumn = new XColumnHeader() { Width = 93 };
            XColumnHeader verdict = new XColumnHeader() { Width = 50 };
            Color headerBackColor = Color.FromArgb(216, 230, 245);
            serviceNameColumn.BackColor = Color.White;
            directionColumn.BackColor = Color.White;
            maxFrameLossColumn.BackColor = Color.White;
            maxJitterColumn.BackColor = Color.White;
            maxLatencyResultColumn.BackColor = Color.White;
            maxThroughputColumn.BackColor = Color.White;
            verdict.BackColor = Color.White;
            serviceNameColumn.ForeColor = Color.White;
            directionColumn.ForeColor = Color.White;
            maxFrameLossColumn.ForeColor = Color.White;
            maxJitterColumn.ForeColor = Color.White;
            maxLatencyResultColumn.ForeColor = Color.White;
            maxThroughputColumn.ForeColor = Color.White;
            verdict.ForeColor = Color.White;


            // The add order fixes the sub-item indexes used by populateTestResultDTSSummary:
            // direction 0, throughput 1, frame loss 2, jitter 3, latency 4 and verdict 5.
            resultTable.Columns.Add(serviceNameColumn);
            resultTable.Columns.Add(directionColumn);
            resultTable.Columns.Add(maxThroughputColumn);
            resultTable.Columns.Add(maxFrameLossColumn);
            resultTable.Columns.Add(maxJitterColumn);
            resultTable.Columns.Add(maxLatencyResultColumn);
            resultTable.Columns.Add(verdict);

            for (int i = 1; i <= 10; i++)
            {
                // The L->R row carries the service name and the R->L row an empty name, so each
                // name appears once per pair.
                DualDirectionPairedListViewItem nextItem = new DualDirectionPairedListViewItem(this.m_etherSamServicesStatusPageModel[i - 1].ServiceName.Value, "");
                nextItem[Direction.LocalToRemote].StringAlignment = StringAlignment.Center;
                nextItem[Direction.RemoteToLocal].StringAlignment = StringAlignment.Center;
                nextItem[Direction.LocalToRemote].Font = new System.Drawing.Font("Tahoma", 7.75F);
                nextItem[Direction.RemoteToLocal].Font = new System.Drawing.Font("Tahoma", 7.75F);

                // Adds six sub-items per row, one for each column after the name, with the same
                // alignment and font on both rows.
                for (int j = 0; j < 6; j++)
                {
                    nextItem[Direction.LocalToRemote].SubItems.Add(new XListViewSubItem());
                    nextItem[Direction.LocalToRemote].SubItems[j].StringAlignment = StringAlignment.Near;
                    nextItem[Direction.LocalToRemote].SubItems[j].IconHorizontalAlignment = HorizontalAlignment.Right;

                    nextItem[Direction.LocalToRemote].SubItems[j].Text = "";
                    nextItem[Direction.LocalToRemote].SubItems[j].Font = new System.Drawing.Font("Tahoma", 9.25F);

                    nextItem[Direction.RemoteToLocal].SubItems.Add(new XListViewSubItem());
                    nextItem[Direction.RemoteToLocal].SubItems[j].StringAlignment = StringAlignment.Near;
                    nextItem[Direction.RemoteToLocal].SubItems[j].IconHorizontalAlignment = HorizontalAlignment.Right;
                    nextItem[Direction.RemoteToLocal].SubItems[j].Text = "";
                    nextItem[Direction.RemoteToLocal].SubItems[j].Font = new System.Drawing.Font("Tahoma", 9.25F);

                }

                // Both rows of a pair get the same gray or black text under the same rule as the
                // single layout. The direction cell at index 0 is colored with them.
                if (this.m_etherSamOverviewStatisticsPageModel.ServiceEnableStatus.GetValue((ETrafficStreamIdentifier)i - 1))
                {
                    if (isSubTestEnable)
                    {
                        nextItem[Direction.LocalToRemote].ForeColor = Color.Black;
                        nextItem[Direction.RemoteToLocal].ForeColor = Color.Black;

                        nextItem[Direction.LocalToRemote].SubItems[0].ForeColor = Color.Black;
                        nextItem[Direction.RemoteToLocal].SubItems[0].ForeColor = Color.Black;
                    }
                    else
                    {
                        nextItem[Direction.LocalToRemote].ForeColor = Color.Gray;
                        nextItem[Direction.RemoteToLocal].ForeColor = Color.Gray;

                        nextItem[Direction.LocalToRemote].SubItems[0].ForeColor = Color.Gray;
                        nextItem[Direction.RemoteToLocal].SubItems[0].ForeColor = Color.Gray;
                    }
                }
                else
                {
                    nextItem[Direction.LocalToRemote].ForeColor = Color.Gray;
                    nextItem[Direction.RemoteToLocal].ForeColor = Color.Gray;
                    nextItem[Direction.LocalToRemote].SubItems[0].ForeColor = Color.Gray;
                    nextItem[Direction.RemoteToLocal].SubItems[0].ForeColor = Color.Gray;
                }

                // Direction text marks each row of the pair. The populate and reset methods start
                // writing at index 1, so this text is never overwritten.
                nextItem[Direction.LocalToRemote].SubItems[0].Text = "L->R";
                nextItem[Direction.RemoteToLocal].SubItems[0].Text = "R->L";
                nextItem[Direction.LocalToRemote].SubItems[0].StringAlignment = StringAlignment.Center;
                nextItem[Direction.RemoteToLocal].SubItems[0].StringAlignment = StringAlignment.Center;
                // The R->L latency cell holds a single space. The Enable branch of
                // populateTestResultDTSSummary and ResetServicesTestDTSResultListView write the
                // same space back, so that cell stays blank for R->L rows.
                nextItem[Direction.RemoteToLocal].SubItems[4].Text = " ";
                nextItem[Direction.LocalToRemote].SubItems[5].Text = string.Empty;
                nextItem[Direction.RemoteToLocal].SubItems[5].Text = string.Empty;
                nextItem[Direction.LocalToRemote].SubItems[5].IconHorizontalAlignment = HorizontalAlignment.Center;
                nextItem[Direction.RemoteToLocal].SubItems[5].IconHorizontalAlignment = HorizontalAlignment.Center;

                // L->R is added before R->L, so service n lands at rows 2n-2 and 2n-1, the same
                // indexes that populateTestResultDTSSummary computes.
                resultTable.Items.Add(nextItem[Direction.LocalToRemote]);
                resultTable.Items.Add(nextItem[Direction.RemoteToLocal]);

                // Both rows of a pair share one shade, so the shading alternates by pair rather
                // than by row.
                if (i % 2 == 0)
                {
                    headerBackColor = Color.FromArgb(216, 230, 245);
                }
                else
                {
                    headerBackColor = Color.FromArgb(242, 242, 242);
                }

                nextItem[Direction.LocalToRemote].BackColor = headerBackColor;
                nextItem[Direction.RemoteToLocal].BackColor = headerBackColor;

                foreach (XListViewSubItem subitem in nextItem[Direction.LocalToRemote].SubItems)
                {
                    subitem.BackColor = headerBackColor;
                }

                foreach (XListViewSubItem subitem in nextItem[Direction.RemoteToLocal].SubItems)
                {
                    subitem.BackColor = headerBackColor;
                }
            }

        }

        /// <summary>
        /// These four wrappers bind each grid to its subtest flag. Network configuration rows are
        /// grayed by m_IsSubtest1Enable and services rows by m_IsSubtest2Enable.
        /// </summary>
        private void InitializeNetworkConfigTestResultListView()
        {
            InitializeResultListView(m_NetworkConfigTestDataGridResult, m_IsSubtest1Enable);
        }

        private void InitializeNetworkConfigDTSResultListView()
        {
            InitializeDTSResultListView(m_NetworkConfigTestDataGridResult, m_IsSubtest1Enable);
        }

        private void InitializeServicesTestResultListView()
        {
            InitializeResultListView(m_servicesTestdataGridResult, m_IsSubtest2Enable);
        }

        private void InitializeServicesTestDTSResultListView()
        {
            InitializeDTSResultListView(m_servicesTestdataGridResult, m_IsSubtest2Enable);
        }

        /// <summary>
        /// update the headers for the list view according the sub tests
        /// </summary>
        private void UpdateTableHeaders(SubTest subTest, bool isDTS)
        {
            // The throughput header includes the unit name of the current rate unit. A header text
            // H and unit U give the label "H (U)". The network configuration table uses
            // ThroughputHeader and the services table AvgThroughputHeader, while the verdict
            // header is the same for both.
            string unitName = m_etherSamOverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);

            if (subTest == SubTest.NetworkConfiguration)       
            {
                this.m_lblMaxThroughput.Text = string.Format("{0} ({1})", m_etherSamOverviewPageModel.StringLoader.ThroughputHeader, unitName);
                this.m_lblServiceVerdict.Text = m_etherSamOverviewPageModel.StringLoader.ServiceVerdictHeader;
            }
            else if (subTest == SubTest.Services)      
            {
                this.m_lblMaxThroughput.Text = string.Format("{0} ({1})", m_etherSamOverviewPageModel.StringLoader.AvgThroughputHeader, unitName);
                this.m_lblServiceVerdict.Text = m_etherSamOverviewPageModel.StringLoader.ServiceVerdictHeader;
            } 

            // The direction header text is set only for the dual layout. The single layout keeps
            // that label hidden, so its text is not needed.
            if (isDTS)
            {
                this.m_lblDirection.Text = m_etherSamOverviewPageModel.StringLoader.DirectionHeader;
            }

            this.m_lblServiceName.Text = m_etherSamOverviewPageModel.StringLoader.ServiceNameColumnHeader;
            this.m_lblMaxJitter.Text = m_etherSamOverviewPageModel.StringLoader.MaxJitterHeader;
            this.m_lblFrameLoss.Text = m_etherSamOverviewPageModel.StringLoader.FrameLossHeader;
            this.m_lblRTLatency.Text = m_etherSamOverviewPageModel.StringLoader.RTLHeader;
        }

        /// <summary>
        /// Selects which grid, result model, subtest flag and throughput header a call works with.
        /// </summary>
        private enum SubTest
        {
            NetworkConfiguration,
            Services
        }

        /// <summary>
        /// LocalToRemote maps to the LR models and to the first item of a pair. RemoteToLocal maps
        /// to the RL models and to the second item.
        /// </summary>
        private enum Direction
        {
            LocalToRemote,
            RemoteToLocal
        }

        /// <summary>
        /// Row state passed to the populate methods. Enable fills in results, Disable blanks the
        /// value cells and Pending shows "--" in them.
        /// </summary>
        private enum ServiceEnableStatus
        {
            Enable,
            Disable,
            Pending
        }

        /// <summary>
        /// Element verdicts mark only failures with an icon, while Service verdicts get either a
        /// pass or a fail icon.
        /// </summary>
        private enum VerdictType
        { 
            Element,
            Service
        }

        /// <summary>
        /// Holds the two rows built for one service in the dual layout so that callers can address
        /// them by Direction.
        /// </summary>
        private class DualDirectionPairedListViewItem
        {
            private XListViewItem item1;
            private XListViewItem item2;

            public DualDirectionPairedListViewItem(string text1, string text2)
            {
                item1 = new XListViewItem(text1);
                item2 = new XListViewItem(text2);
            }

            public XListViewItem Item1
            {
                get { return item1; }
                set { item1 = value; }
            }

            public XListViewItem Item2
            {
                get { return item2; }
                set { item2 = value; }
            }

            /// <summary>
            /// Any direction other than LocalToRemote reaches the second item.
            /// </summary>
            public XListViewItem this[Direction direction]
            {
                get
                {
                    if (direction == Direction.LocalToRemote)
                    {
                        return item1;
                    }
                    else
                    {
                        return item2;
                    }
                }

                set
                {
                    if (direction == Direction.LocalToRemote)
                    {
                        item1 = value;
                    }
                    else
                    {
                        item2 = value;
                    }
                }
            }
        }

        /// <summary>
        /// check verdict status and 
        /// return verdict pass/fail bitmap
        /// </summary>
        /// <param name="verdict">verdict - true pass, false fail</param>
        /// <param name="displayState">Element DisplayState</param>
        /// <param name="verdictType">VerdictType element or service</param>
        /// <returns>the verdict bit map (pass/fail) or empty if not mesurable</returns>
        private Bitmap EvaluateVerdict(bool verdict, DisplayState displayState, VerdictType verdictType)
        {
            // The result is null, meaning no icon, for a passing element, for the Pending,
            // Unsupported and Unapplicable states, for any unlisted state and whenever verdicts
            // are hidden. A failing element or service gets Fail16, and a passing service gets
            // Pass16.
            Bitmap passIcon = Ralsanex.Protocol.A300.Ethernet.Properties.Resources.Pass16;
            Bitmap warnIcon = Ralsanex.Protocol.A300.Ethernet.Properties.Resources.Fail16;
            Bitmap result  = null;

            if (m_showVerdicts)
            {
                switch (displayState)
                {
                    case DisplayState.ReadOnly:
                        if (verdictType == VerdictType.Element)
                        {
                            result = verdict ? null : warnIcon;
                        }
                        else if (verdictType == VerdictType.Service)
                        {
                            result = verdict ? passIcon : warnIcon;
                        }
                        break;
                    case DisplayState.Editable:
                        if (verdictType == VerdictType.Element)
                        {
                            result = verdict ? null : warnIcon;
                        }
                        else if (verdictType == VerdictType.Service)
                        {
                            result = verdict ? passIcon : warnIcon;
                        }
                        break;
                    case DisplayState.Pending:
                        result = null;
                        break;
                    case DisplayState.Unsupported:
                        result = null;
                        break;
                    case DisplayState.Unapplicable:
                        result = null;
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// check verdict status and 
        /// return count of the failed subtest items
        /// </summary>
        /// <param name="value">verdict - !0, 0 pass </param>
        /// <param name="displayState">Element DisplayState</param>
        /// <returns>the count of failed subtest items</returns>
        private int EvaluateSubtestVerdict(int value, DisplayState displayState)
        {
            // Passes the value through only for the ReadOnly and Editable states while verdicts
            // are shown, and yields 0 in every other case. UpdateTestVerdictsAndStatus hands the
            // result to the pass/fail indicator converter.
            int result = 0;

            if (m_showVerdicts)
            {
                switch (displayState)
                {
                    case DisplayState.ReadOnly:
                        result = value;
                        break;
                    case DisplayState.Editable:
                        result = value;
                        break;
                    case DisplayState.Pending:
                        result = 0;
                        break;
                    case DisplayState.Unsupported:
                        result = 0;
                        break;
                    case DisplayState.Unapplicable:
                        result = 0;
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// check verdict status of a service (pass/fail) and 
        /// return the text color
        /// </summary>
        /// <param name="verdict">verdict - true pass, false fail</param>
        /// <param name="displayState">Element DisplayState</param>
        /// <returns>the text color black (pass/not available) or red (fail)</returns>
        private Color EvaluateResult(bool verdict, DisplayState displayState)
        { 
            // Red marks a failed verdict in the ReadOnly or Editable state. Every other case stays
            // black, including hidden verdicts and unlisted states.
            Color result = Color.Black;

            if (m_showVerdicts)
            {
                switch (displayState)
                {
                    case DisplayState.ReadOnly:
                        if (!verdict)
                        {
                            result = Color.Red;
                        }
                        else
                        {
                            result = Color.Black;
                        }
                        break;
                    case DisplayState.Editable:
                        if (!verdict)
                        {
                            result = Color.Red;
                        }
                        else
                        {
                            result = Color.Black;
                        }
                        break;
                    case DisplayState.Pending:
                        result = Color.Black;
                        break;
                    case DisplayState.Unsupported:
                        result = Color.Black;
                        break;
                    case DisplayState.Unapplicable:
                        result = Color.Black;
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Text or N/A according display state of the value element 
        /// </summary>
        /// <param name="displayState">Element DisplayState</param>
        private string EvaluateValue(string value, DisplayState displayState) 
        {
            // Unlike the verdict helpers, this ignores m_showVerdicts, so values show in either
            // expert-mode state. Pending gives "--", and Unsupported, Unapplicable and unlisted
            // states give an empty string.
            string result = string.Empty;

            switch (displayState)
            {
                case DisplayState.Editable:
                case DisplayState.ReadOnly:
                    result = value;
                    break;
                case DisplayState.Pending:
                    result = "--";
                    break;
                case DisplayState.Unsupported:
                    result = string.Empty;
                    break;
                case DisplayState.Unapplicable:
                    result = string.Empty;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Populate the test result tables
        /// </summary>
        /// <param name="subTest">SubTest</param>
        /// <param name="resultTable">The result table</param>
        private void updateServiceTestResultSummary(SubTest subTest, XSortableDetailedListView resultTable, bool isDts, Direction direction)
        {
            // Starts from an empty collection, so a missing model leaves Count at 0 and nothing is
            // written to the grid.
            ReadOnlyCollection<ServiceResultTableElement> serviceResultTable = new ReadOnlyCollection<ServiceResultTableElement>(new List<ServiceResultTableElement>());

            string testStatus = this.m_testStatisticsPageModel.TestCondition.Value;

            // The subtest and direction together pick one of four result models: LR for
            // LocalToRemote and RL otherwise.
            if (subTest == SubTest.NetworkConfiguration)
            {
                if (direction == Direction.LocalToRemote)
                {
                    if (this.m_networkConfigTestResultSummaryPageModelLR != null)
                        serviceResultTable = this.m_networkConfigTestResultSummaryPageModelLR.NetworkConfigTestResultTable.Rows;
                }
                else
                {
                    if (this.m_networkConfigTestResultSummaryPageModelRL != null)
                        serviceResultTable = this.m_networkConfigTestResultSummaryPageModelRL.NetworkConfigTestResultTable.Rows;
                }
            }
            else if (subTest == SubTest.Services)
            {
                if (direction == Direction.LocalToRemote)
                {
                    if (this.m_serviceTestResultSummaryPageModelLR != null)
                        serviceResultTable = this.m_serviceTestResultSummaryPageModelLR.ServicesTestResultTable.Rows;
                }
                else
                {
                    if (this.m_serviceTestResultSummaryPageModelRL != null)
                        serviceResultTable = this.m_serviceTestResultSummaryPageModelRL.ServicesTestResultTable.Rows;
                }
            }

            if (serviceResultTable.Count > 0)
            {
                // Any exception while writing stops the loop and is discarded. Rows after the
                // failing one keep their earlier contents until the next change.
                try
                {
                    // Each row is classified as Enable, Pending or Disable and written to the grid
                    // row, or row pair, that its ServiceID selects.
                    foreach (ServiceResultTableElement row in serviceResultTable)
                    {
                        // A disabled subtest blanks every row of its table, whatever the
                        // per-service enable status is.
                        if (((subTest == SubTest.NetworkConfiguration) && (m_IsSubtest1Enable == true)) || 
                             (subTest == SubTest.Services && m_IsSubtest2Enable))
                        {
                            // ServiceID is 1-based, and subtracting 1 after the cast gives the
                            // stream identifier, so ServiceID 3 reads stream 2.
                            if (this.m_etherSamOverviewStatisticsPageModel.ServiceEnableStatus.GetValue((ETrafficStreamIdentifier)row.ServiceID - 1))
                            {
                                if (subTest == SubTest.Services)
                                {
                                    if (isDts)
                                    {
                                        populateTestResultDTSSummary(resultTable, row, direction, ServiceEnableStatus.Enable);
                                    }
                                    else
                                    {
                                        populateTestResultSummary(resultTable, row, ServiceEnableStatus.Enable);
                                    }
                                }
                                else if (subTest == SubTest.NetworkConfiguration)
                                {
                                    // Network configuration rows fill in service by service. With
                                    // CurrentService at 4, enabled services 1 to 4 show results
                                    // and enabled services 5 to 10 show "--".
                                    if (row.ServiceID <= this.m_etherSamOverviewStatisticsPageModel.CurrentService.Value)
                                    {
                                        if (isDts)
                                        {
                                            populateTestResultDTSSummary(resultTable, row, direction, ServiceEnableStatus.Enable);
                                        }
                                        else
                                        {
                                            populateTestResultSummary(resultTable, row, ServiceEnableStatus.Enable);
                                        }
                                    }
                                    else
                                    {
                                        if (isDts)
                                        {
                                            populateTestResultDTSSummary(resultTable, row, direction, ServiceEnableStatus.Pending);
                                        }
                                        else
                                        {
                                            populateTestResultSummary(resultTable, row, ServiceEnableStatus.Pending);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (isDts)
                                {
                                    populateTestResultDTSSummary(resultTable, row, direction, ServiceEnableStatus.Disable);
                                }
                                else
                                {
                                    populateTestResultSummary(resultTable, row, ServiceEnableStatus.Disable);
                                }
                            }
                        }
                        else
                        {
                            if (isDts)
                            {
                                populateTestResultDTSSummary(resultTable, row, direction, ServiceEnableStatus.Disable);
                            }
                            else
                            {
                                populateTestResultSummary(resultTable, row, ServiceEnableStatus.Disable);
                            }
                        }
                    }
                }
                catch(Exception) { }
            }
        }

        /// <summary>
        /// Writes one row of the paired layout. The L-&gt;R and R-&gt;L rows differ in which cells
        /// are filled and in which speed the percent unit divides by.
        /// </summary>
        private void populateTestResultDTSSummary(XSortableDetailedListView resultTable, ServiceResultTableElement row, Direction direction, ServiceEnableStatus serviceEnableStatus)
        {
            int tableRow;
            if (direction == Direction.LocalToRemote)
            {
                // Service n occupies rows 2n-2 (L->R) and 2n-1 (R->L), so ServiceID 3 gives rows 4
                // and 5.
                tableRow = ((row.ServiceID * 2) - 2);
            }
            else
            {
                tableRow = ((row.ServiceID * 2) - 1);
            }

            string testStatus = this.m_testStatisticsPageModel.TestCondition.Value;

            // An "Idle" test condition blanks the row whatever the service status is. Jitter and
            // latency are read only when the test is not idle.
            if (testStatus != "Idle")
            {
                double maxJitterResult = row.MaxJitterResult.Value;
                double maxLatencyResult = row.MaxLatencyResult.Value;

                //set all the ValuModel UI Elements instead 
                if (serviceEnableStatus == ServiceEnableStatus.Enable)
                {
                    if (direction == Direction.LocalToRemote)
                    {
                        // Jitter below 0.015 is shown as the Less15Microsecond text instead of a
                        // number, for example 0.01 shows that text while 0.02 is formatted.
                        // EvaluateValue still replaces either text with "--" or an empty string
                        // according to the display state.
                        if (maxJitterResult < 0.015)
                        {
                            resultTable.Items[tableRow].SubItems[3].Text = EvaluateValue(m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond, row.MaxJitterResult.ValueDisplayValue);
                        }
                        else
                        {
                            resultTable.Items[tableRow].SubItems[3].Text = EvaluateValue(m_doubleFormatter.GetString(row.MaxJitterResult.Value), row.MaxJitterResult.ValueDisplayValue);
                        }

                        resultTable.Items[tableRow].SubItems[3].Icon = EvaluateVerdict(row.MaxJitterResult.Verdict, row.MaxJitterResult.VerdictDisplayValue, VerdictType.Element);
                        resultTable.Items[tableRow].SubItems[3].ForeColor = EvaluateResult(row.MaxJitterResult.Verdict, row.MaxJitterResult.VerdictDisplayValue);

                        resultTable.Items[tableRow].SubItems[2].Text = EvaluateValue(m_doubleFormatter.GetString(row.FrameLossResult.Value), row.FrameLossResult.ValueDisplayValue);
                        resultTable.Items[tableRow].SubItems[2].Icon = EvaluateVerdict(row.FrameLossResult.Verdict, row.FrameLossResult.VerdictDisplayValue, VerdictType.Element);
                        resultTable.Items[tableRow].SubItems[2].ForeColor = EvaluateResult(row.FrameLossResult.Verdict, row.FrameLossResult.VerdictDisplayValue);


                        // The latency icon and color are set before the latency text so that the
                        // not-measurable case below can override them.
                        resultTable.Items[tableRow].SubItems[4].Icon = EvaluateVerdict(row.MaxLatencyResult.Verdict, row.MaxLatencyResult.VerdictDisplayValue, VerdictType.Element);
                        resultTable.Items[tableRow].SubItems[4].ForeColor = EvaluateResult(row.MaxLatencyResult.Verdict, row.MaxLatencyResult.VerdictDisplayValue);

                        if (maxLatencyResult < 0.015)
                        {
                            // A latency of zero or less shows the NotMeasurable text. If that text
                            // came through EvaluateValue unchanged, which happens in the ReadOnly
                            // and Editable states, the verdict icon is removed and the color reset
                            // to black. In the Pending state the "--" text keeps the earlier icon
                            // and color.
                            if (maxLatencyResult <= 0)
                            {
                                resultTable.Items[tableRow].SubItems[4].Text = EvaluateValue(m_etherSamOverviewPageModel.StringLoader.NotMeasurable, row.MaxLatencyResult.ValueDisplayValue);

                                if (resultTable.Items[tableRow].SubItems[4].Text.Equals(m_etherSamOverviewPageModel.StringLoader.NotMeasurable))
                                {
                                    resultTable.Items[tableRow].SubItems[4].Icon = null;
                                    resultTable.Items[tableRow].SubItems[4].ForeColor = Color.Black;
                                }
                            }
                            else
                            {
                                resultTable.Items[tableRow].SubItems[4].Text = EvaluateValue(m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond, row.MaxLatencyResult.ValueDisplayValue);
                            }
                        }
                        else
                        {
                            resultTable.Items[tableRow].SubItems[4].Text = EvaluateValue(m_doubleFormatter.GetString(row.MaxLatencyResult.Value), row.MaxLatencyResult.ValueDisplayValue);
                        }

                        // Throughput icon and color are set here, and its text is written by the
                        // rate-unit switch below.
                        resultTable.Items[tableRow].SubItems[1].Icon = EvaluateVerdict(row.ThroughputResult.Verdict, row.ThroughputResult.VerdictDisplayValue, VerdictType.Element);
                        resultTable.Items[tableRow].SubItems[1].ForeColor = EvaluateResult(row.ThroughputResult.Verdict, row.ThroughputResult.VerdictDisplayValue);

                        resultTable.Items[tableRow].SubItems[5].Icon = EvaluateVerdict(row.ServiceVerdict.Verdict, row.ServiceVerdict.VerdictDisplayValue, VerdictType.Service);
                    }
                    else
                    {
                        // The R->L row fills in jitter, frame loss, the throughput verdict and the
                        // service verdict, but leaves latency as a single space. It also colors
                        // the service verdict cell.
                        if (maxJitterResult < 0.015)
                        {
                            resultTable.Items[tableRow].SubItems[3].Text = EvaluateValue(m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond, row.MaxJitterResult.ValueDisplayValue);
                        }
                        else
                        {
                            resultTable.Items[tableRow].SubItems[3].Text = EvaluateValue(m_doubleFormatter.GetString(row.MaxJitterResult.Value), row.MaxJitterResult.ValueDisplayValue);
                        }

                        resultTable.Items[tableRow].SubItems[3].Icon = EvaluateVerdict(row.MaxJitterResult.Verdict, row.MaxJitterResult.VerdictDisplayValue, VerdictType.Element);
                        resultTable.Items[tableRow].SubItems[3].ForeColor = EvaluateResult(row.MaxJitterResult.Verdict, row.MaxJitterResult.VerdictDisplayValue);

                        resultTable.Items[tableRow].SubItems[2].Text = EvaluateValue(m_doubleFormatter.GetString(row.FrameLossResult.Value), row.FrameLossResult.ValueDisplayValue);
                        resultTable.Items[tableRow].SubItems[2].Icon = EvaluateVerdict(row.FrameLossResult.Verdict, row.FrameLossResult.VerdictDisplayValue, VerdictType.Element);
                        resultTable.Items[tableRow].SubItems[2].ForeColor = EvaluateResult(row.FrameLossResult.Verdict, row.FrameLossResult.VerdictDisplayValue);

                        resultTable.Items[tableRow].SubItems[4].Text = " ";
                        resultTable.Items[tableRow].SubItems[1].Icon = EvaluateVerdict(row.ThroughputResult.Verdict, row.ThroughputResult.VerdictDisplayValue, VerdictType.Element);
                        resultTable.Items[tableRow].SubItems[1].ForeColor = EvaluateResult(row.ThroughputResult.Verdict, row.ThroughputResult.VerdictDisplayValue);

                        resultTable.Items[tableRow].SubItems[5].Icon = EvaluateVerdict(row.ServiceVerdict.Verdict, row.ServiceVerdict.VerdictDisplayValue, VerdictType.Service);
                        resultTable.Items[tableRow].SubItems[5].ForeColor = EvaluateResult(row.ServiceVerdict.Verdict, row.ServiceVerdict.VerdictDisplayValue);
                    }

                    // Throughput text depends on the current rate unit. An unlisted unit leaves
                    // the previous text in place.
                    switch (m_scenarioUIElementsProvider.CurrentRateUnit)
                    {
                        case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent:
                            ESpeed speed;
                            // In percent, the L->R row is scaled by the remote speed and the R->L
                            // row by the local speed.
                            if (direction == Direction.LocalToRemote)
                            {
                                speed = m_scenarioUIElementsProvider.CurrentRemoteSpeed;
                            }
                            else
                            {
                                speed = m_scenarioUIElementsProvider.CurrentSpeed;
                            }

                            // Dividing by 1e6, 1e5, 1e7 or 1e8 for 100 Mbps, 10 Mbps, 1 Gbps or 10
                            // Gbps gives the share of line rate in percent, so 50,000,000 at 100
                            // Mbps shows 50. Any other speed leaves the text unchanged.
                            switch (speed)
                            {
                                case ESpeed.Speed100Mbps:
                                    resultTable.Items[tableRow].SubItems[1].Text = EvaluateValue(m_doubleFormatter.GetString(row.ThroughputResult.Value / 1000000), row.ThroughputResult.ValueDisplayValue);
                                    break;
                                case ESpeed.Speed10Mbps:
                                    resultTable.Items[tableRow].SubItems[1].Text = EvaluateValue(m_doubleFormatter.GetString(row.ThroughputResult.Value / 100000), row.ThroughputResult.ValueDisplayValue);
                                    break;
                                case ESpeed.Speed1Gbps:
                                    resultTable.Items[tableRow].SubItems[1].Text = EvaluateValue(m_doubleFormatter.GetString(row.ThroughputResult.Value / 10000000), row.ThroughputResult.ValueDisplayValue);
                                    break;
                                case ESpeed.Speed10Gbps:
                                case ESpeed.Speed10GbpsWan:
                                    resultTable.Items[tableRow].SubItems[1].Text = EvaluateValue(m_doubleFormatter.GetString(row.ThroughputResult.Value / 100000000), row.ThroughputResult.ValueDisplayValue);
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Mbps:
                            // Mbps and Gbps both go through ConvertBitpsToBandwidthRateUnit, with
                            // 7 and 8 as the second argument respectively.
                            resultTable.Items[tableRow].SubItems[1].Text = EvaluateValue(m_doubleFormatter.GetString(Ralsanex.Protocol.Design.Presentation.SuiConversion.ConvertBitpsToBandwidthRateUnit(row.ThroughputResult.Value, 7)), row.ThroughputResult.ValueDisplayValue);
                            break;
                        case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Gbps:
                            resultTable.Items[tableRow].SubItems[1].Text = EvaluateValue(m_doubleFormatter.GetString(Ralsanex.Protocol.Design.Presentation.SuiConversion.ConvertBitpsToBandwidthRateUnit(row.ThroughputResult.Value, 8)), row.ThroughputResult.ValueDisplayValue);
                            break;
                    }
                }
                else if (serviceEnableStatus == ServiceEnableStatus.Disable)
                {
                    // A disabled service clears the throughput, frame loss, jitter and latency
                    // cells and drops the verdict icon. The direction text at index 0 stays.
                    for (int j = 1; j < 5; j++)
                    {
                        resultTable.Items[tableRow].SubItems[j].ForeColor = Color.Black;
                        resultTable.Items[tableRow].SubItems[j].Text = "";
                        resultTable.Items[tableRow].SubItems[j].Icon = null;
                    }

                    // set the test status
                    resultTable.Items[tableRow].SubItems[5].Icon = null;
                }
                else if (serviceEnableStatus == ServiceEnableStatus.Pending)
                {
                    // A pending service shows "--" in the same four cells, with black text and no
                    // icons.
                    for (int j = 1; j < 5; j++)
                    {
                        resultTable.Items[tableRow].SubItems[j].ForeColor = Color.Black;
                        resultTable.Items[tableRow].SubItems[j].Text = "--";
                        resultTable.Items[tableRow].SubItems[j].Icon = null;
                    }

                    // set the test status
                    resultTable.Items[tableRow].SubItems[5].Icon = null;
                }
            }
            else
            {
                // An idle test clears the cells exactly as for a disabled service.
                for (int j = 1; j < 5; j++)
                {
                    resultTable.Items[tableRow].SubItems[j].ForeColor = Color.Black;
                    resultTable.Items[tableRow].SubItems[j].Text = "";
                    resultTable.Items[tableRow].SubItems[j].Icon = null;
                }

                // set the test status
                resultTable.Items[tableRow].SubItems[5].Icon = null;
            }
        }
        /// <summary>
        /// Single-layout counterpart of populateTestResultDTSSummary. The row is ServiceID-1, for
        /// example row 2 for service 3, and each cell index is one lower because there is no
        /// direction column.
        /// </summary>
        private void populateTestResultSummary(XSortableDetailedListView resultTable, ServiceResultTableElement row, ServiceEnableStatus serviceEnableStatus)
        {
            string testStatus = this.m_testStatisticsPageModel.TestCondition.Value;

            // An "Idle" test condition blanks the row whatever the service status is.
            if (testStatus != "Idle")
            {
                //set all the ValuModel UI Elements instead 
                if (serviceEnableStatus == ServiceEnableStatus.Enable)
                {
                    double maxJitterResult = row.MaxJitterResult.Value;
                    double maxLatencyResult = row.MaxLatencyResult.Value;

                    // Here Less15Microsecond is read from the status model of this service instead
                    // of from the first one.
                    if (maxJitterResult < 0.015)
                    {
                        resultTable.Items[row.ServiceID - 1].SubItems[2].Text = EvaluateValue(m_etherSamServicesStatusPageModel[row.ServiceID - 1].StringLoader.Less15Microsecond, row.MaxJitterResult.ValueDisplayValue);                        
                    }
                    else
                    {
                        resultTable.Items[row.ServiceID - 1].SubItems[2].Text = EvaluateValue(m_doubleFormatter.GetString(row.MaxJitterResult.Value), row.MaxJitterResult.ValueDisplayValue);
                    }

                    resultTable.Items[row.ServiceID - 1].SubItems[2].Icon = EvaluateVerdict(row.MaxJitterResult.Verdict, row.MaxJitterResult.VerdictDisplayValue, VerdictType.Element);                   
                    resultTable.Items[row.ServiceID - 1].SubItems[2].ForeColor = EvaluateResult(row.MaxJitterResult.Verdict, row.MaxJitterResult.VerdictDisplayValue);

                    resultTable.Items[row.ServiceID - 1].SubItems[1].Text = EvaluateValue(m_doubleFormatter.GetString(row.FrameLossResult.Value), row.FrameLossResult.ValueDisplayValue);
                    resultTable.Items[row.ServiceID - 1].SubItems[1].Icon = EvaluateVerdict(row.FrameLossResult.Verdict, row.FrameLossResult.VerdictDisplayValue, VerdictType.Element);
                    resultTable.Items[row.ServiceID - 1].SubItems[1].ForeColor = EvaluateResult(row.FrameLossResult.Verdict, row.FrameLossResult.VerdictDisplayValue);

                    resultTable.Items[row.ServiceID - 1].SubItems[3].Icon = EvaluateVerdict(row.MaxLatencyResult.Verdict, row.MaxLatencyResult.VerdictDisplayValue, VerdictType.Element);                   
                    resultTable.Items[row.ServiceID - 1].SubItems[3].ForeColor = EvaluateResult(row.MaxLatencyResult.Verdict, row.MaxLatencyResult.VerdictDisplayValue);

                    // Same rule as the paired layout: a latency of zero or less shows
                    // NotMeasurable and clears the icon and color when that text passes through.
                    // Values between 0 and 0.015 show Less15Microsecond.
                    if (maxLatencyResult < 0.015)
                    {
                        if (maxLatencyResult <= 0)
                        {
                            resultTable.Items[row.ServiceID - 1].SubItems[3].Text = EvaluateValue(m_etherSamOverviewPageModel.StringLoader.NotMeasurable, row.MaxLatencyResult.ValueDisplayValue);

                            if (resultTable.Items[row.ServiceID - 1].SubItems[3].Text.Equals(m_etherSamOverviewPageModel.StringLoader.NotMeasurable))
                            {
                                resultTable.Items[row.ServiceID - 1].SubItems[3].Icon = null;
                                resultTable.Items[row.ServiceID - 1].SubItems[3].ForeColor = Color.Black;
                            }
                        }
                        else
                        {
                            resultTable.Items[row.ServiceID - 1].SubItems[3].Text = EvaluateValue(m_etherSamServicesStatusPageModel[row.ServiceID - 1].StringLoader.Less15Microsecond, row.MaxLatencyResult.ValueDisplayValue);
                        }
                    }
                    else
                    {
                        resultTable.Items[row.ServiceID - 1].SubItems[3].Text = EvaluateValue(m_doubleFormatter.GetString(row.MaxLatencyResult.Value), row.MaxLatencyResult.ValueDisplayValue);
                    }

                    // Throughput icon and color are set before its text, which the switch below
                    // writes. The service verdict icon uses the Service type, so a pass shows a
                    // pass icon.
                    resultTable.Items[row.ServiceID - 1].SubItems[0].Icon = EvaluateVerdict(row.ThroughputResult.Verdict, row.ThroughputResult.VerdictDisplayValue, VerdictType.Element);
                    resultTable.Items[row.ServiceID - 1].SubItems[0].ForeColor = EvaluateResult(row.ThroughputResult.Verdict, row.ThroughputResult.VerdictDisplayValue);
                    resultTable.Items[row.ServiceID - 1].SubItems[4].Icon = EvaluateVerdict(row.ServiceVerdict.Verdict, row.ServiceVerdict.VerdictDisplayValue, VerdictType.Service);


                    switch (m_scenarioUIElementsProvider.CurrentRateUnit)
                    {
                        case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent:
                            // Percent scaling in the single layout divides by the local speed
                            // only, using the same divisors as the paired layout.
                            switch (m_scenarioUIElementsProvider.CurrentSpeed)
                            {
                                case ESpeed.Speed100Mbps:
                                    resultTable.Items[row.ServiceID - 1].SubItems[0].Text = EvaluateValue(m_doubleFormatter.GetString(row.ThroughputResult.Value / 1000000), row.ThroughputResult.ValueDisplayValue);
                                    break;
                                case ESpeed.Speed10Mbps:
                                    resultTable.Items[row.ServiceID - 1].SubItems[0].Text = EvaluateValue(m_doubleFormatter.GetString(row.ThroughputResult.Value / 100000), row.ThroughputResult.ValueDisplayValue);
                                    break;
                                case ESpeed.Speed1Gbps:
                                    resultTable.Items[row.ServiceID - 1].SubItems[0].Text = EvaluateValue(m_doubleFormatter.GetString(row.ThroughputResult.Value / 10000000), row.ThroughputResult.ValueDisplayValue);
                                    break;
                                case ESpeed.Speed10Gbps:
                                case ESpeed.Speed10GbpsWan:
                                    resultTable.Items[row.ServiceID - 1].SubItems[0].Text = EvaluateValue(m_doubleFormatter.GetString(row.ThroughputResult.Value / 100000000), row.ThroughputResult.ValueDisplayValue);
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Mbps:
                            resultTable.Items[row.ServiceID - 1].SubItems[0].Text = EvaluateValue(m_doubleFormatter.GetString(Ralsanex.Protocol.Design.Presentation.SuiConversion.ConvertBitpsToBandwidthRateUnit(row.ThroughputResult.Value, 7)), row.ThroughputResult.ValueDisplayValue);
                            break;
                        case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Gbps:
                            resultTable.Items[row.ServiceID - 1].SubItems[0].Text = EvaluateValue(m_doubleFormatter.GetString(Ralsanex.Protocol.Design.Presentation.SuiConversion.ConvertBitpsToBandwidthRateUnit(row.ThroughputResult.Value, 8)), row.ThroughputResult.ValueDisplayValue);
                            break;
                    }
                }
                else if (serviceEnableStatus == ServiceEnableStatus.Disable)
                {
                    // set the test result
                    for (int j = 0; j < 4; j++)
                    {
                        // A disabled service blanks the four value cells and drops the verdict
                        // icon.
                        resultTable.Items[row.ServiceID - 1].SubItems[j].ForeColor = Color.Black;
                        resultTable.Items[row.ServiceID - 1].SubItems[j].Text = "";
                        resultTable.Items[row.ServiceID - 1].SubItems[j].Icon = null;
                    }

                    // set the test status
                    resultTable.Items[row.ServiceID - 1].SubItems[4].Icon = null;
                }
                else if (serviceEnableStatus == ServiceEnableStatus.Pending)
                {
                    // set the test result
                    for (int j = 0; j < 4; j++)
                    {
                        // A pending service shows "--" in the four value cells, with black text
                        // and no icons.
                        resultTable.Items[row.ServiceID - 1].SubItems[j].ForeColor = Color.Black;
                        resultTable.Items[row.ServiceID - 1].SubItems[j].Text = "--";
                        resultTable.Items[row.ServiceID - 1].SubItems[j].Icon = null;
                    }

                    // set the test status
                    resultTable.Items[row.ServiceID - 1].SubItems[4].Icon = null;
                }

            }
            else
            {
                // set the test result
                for (int j = 0; j < 4; j++)
                {
                    // An idle test blanks the row exactly as for a disabled service.
                    resultTable.Items[row.ServiceID - 1].SubItems[j].ForeColor = Color.Black;
                    resultTable.Items[row.ServiceID - 1].SubItems[j].Text = "";
                    resultTable.Items[row.ServiceID - 1].SubItems[j].Icon = null;
                }

                // set the test status
                resultTable.Items[row.ServiceID - 1].SubItems[4].Icon = null;

            }
        }

        /// <summary>
        /// Reset the ListView results.
        /// </summary>
        private void ResetServicesTestListView(bool isServicesTestEnable)
        {
            // Only the services grid is reset. The layout flag picks the reset that matches its
            // row shape.
            if (m_IsDualTestSetup)
                ResetServicesTestDTSResultListView(isServicesTestEnable);
            else
                ResetServicesTestResultListView(isServicesTestEnable);
        }

        /// <summary>
        /// Reset the DTS ListView results.
        /// </summary>
        private void ResetServicesTestDTSResultListView(bool isServicesTestEnable)
        {
            string text = "";
            for (int i = 0; i < 10; i++)
            {
                // For each of the ten services, cells 1 to 5 of both rows in the pair are cleared,
                // which keeps the direction text at index 0.
                for (int j = 1; j < 6; j++)
                {
                    this.m_servicesTestdataGridResult.Items[2*i].SubItems[j].Text = text;
                    this.m_servicesTestdataGridResult.Items[2*i].SubItems[j].Icon = null;
                    this.m_servicesTestdataGridResult.Items[2*i+1].SubItems[j].Text = text;
                    this.m_servicesTestdataGridResult.Items[2*i+1].SubItems[j].Icon = null;
                }
                // Puts back the single-space latency cell of the R->L row that
                // InitializeDTSResultListView set up.
                this.m_servicesTestdataGridResult.Items[2*i+1].SubItems[4].Text = " ";
            }
        }

        /// <summary>
        /// Reset the ListView results.
        /// </summary>
        private void ResetServicesTestResultListView(bool isServicesTestEnable)
        {
            string text = "";
            for (int i = 0; i < 10; i++)
            {
                // Clears the text and icon of all five result cells in each of the ten rows.
                for (int j = 0; j < 5; j++)
                {
                    this.m_servicesTestdataGridResult.Items[i].SubItems[j].Text = text;
                    this.m_servicesTestdataGridResult.Items[i].SubItems[j].Icon = null;
                }
            }
        }

        /// <summary>
        /// Update the status texts of the network configuration and services subtests.
        /// </summary>
        private void populateTestStatus(ESatGlobalStatus globalStatus, ESatSubTest currentSubtest, bool networkTestCompletion, bool servicesTestCompletion)
        {
            // Chooses the status text of both subtests from the current subtest and the global
            // status. Completion flags decide whether an enabled subtest shows Completed plus its
            // verdict.
            switch (currentSubtest)
            {
                // When no subtest is running, the global status tells whether the test completed,
                // had nothing to do, has not started, or ended some other way.
                case ESatSubTest.SatSubTestNone:
                    // On completion, an enabled subtest whose completion flag is set shows
                    // Completed with its verdict, such as "<Completed>, <Pass>". An enabled
                    // subtest without the flag shows "--".
                    if (globalStatus == ESatGlobalStatus.SatGlobalStatusCompleted)
                    {
                        if (m_IsSubtest1Enable == true)
                        {
                            if (networkTestCompletion == true)
                            {
                                m_txtNetworkConfig.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusCompleted;
                                m_txtNetworkConfig.Text += appendTestVerdictStatus(SubTest.NetworkConfiguration);
                            }
                            else
                                this.m_txtNetworkConfig.Text = "--";
                        }
                        else
                        {
                            m_txtNetworkConfig.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SubTestDisabled;
                        }

                        if (m_IsSubtest2Enable == true)
                        {
                            if (servicesTestCompletion == true)
                            {
                                m_txtServices.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusCompleted;
                                m_txtServices.Text += appendTestVerdictStatus(SubTest.Services);
                            }
                            else
                                this.m_txtServices.Text = "--";
                        }
                        else
                        {
                            m_txtServices.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SubTestDisabled;
                        }
                    }
                    else if (globalStatus == ESatGlobalStatus.SatGlobalStatusFinishedHadNothingToDo)
                    {
                        // When there is nothing to do, each enabled subtest shows that text and
                        // each disabled one shows SubTestDisabled.
                        if (m_IsSubtest1Enable == true)
                        {
                            m_txtNetworkConfig.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusFinishedHadNothingToDo;
                        }
                        else
                        {
                            m_txtNetworkConfig.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SubTestDisabled;
                        }

                        if (m_IsSubtest2Enable == true)
                        {
                            this.m_txtServices.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusFinishedHadNothingToDo;
                        }
                        else
                        {
                            m_txtServices.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SubTestDisabled;
                        }

                        // With both subtests disabled, the nothing-to-do text replaces both
                        // SubTestDisabled texts.
                        if ((m_IsSubtest1Enable == false) && (m_IsSubtest2Enable == false))
                        {
                            m_txtNetworkConfig.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusFinishedHadNothingToDo;
                            this.m_txtServices.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusFinishedHadNothingToDo;
                        }
                    }
                    else if (globalStatus == ESatGlobalStatus.SatGlobalStatusNone)
                    {
                        // Before any status exists, enabled subtests show "--" and disabled ones
                        // show SubTestDisabled.
                        if (m_IsSubtest1Enable == true)
                        {
                            this.m_txtNetworkConfig.Text = "--";
                        }
                        else
                        {
                            m_txtNetworkConfig.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SubTestDisabled;
                        }

                        if (m_IsSubtest2Enable == true)
                        {
                            this.m_txtServices.Text = "--";
                        }
                        else
                        {
                            m_txtServices.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SubTestDisabled;
                        }
                    }
                    else
                    {
                        // For other statuses such as aborts, an enabled but incomplete network
                        // configuration subtest takes the status text. The services box then shows
                        // "--" or SubTestDisabled, and the flag keeps the services box from being
                        // overwritten below.
                        bool updateBothTextFields = true;

                        if (m_IsSubtest1Enable == true)
                        {
                            if (networkTestCompletion)
                            {
                                m_txtNetworkConfig.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusCompleted;
                                m_txtNetworkConfig.Text += appendTestVerdictStatus(SubTest.NetworkConfiguration);
                            }
                            else
                            {
                                updateTestStatus(globalStatus, networkTestCompletion, servicesTestCompletion, this.m_txtNetworkConfig);
                                updateBothTextFields = false;

                                if (m_IsSubtest2Enable == true)
                                {
                                    this.m_txtServices.Text = "--";
                                }
                                else
                                {
                                    m_txtServices.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SubTestDisabled;
                                }
                            }
                        }
                        else
                        {
                            m_txtNetworkConfig.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SubTestDisabled;
                        }

                        if (updateBothTextFields == true)
                        {
                            // Reached when network configuration is complete or disabled. The
                            // services box then shows Completed plus its verdict, the live status
                            // text, or SubTestDisabled.
                            if (m_IsSubtest2Enable == true)
                            {
                                if (servicesTestCompletion)
                                {
                                    m_txtServices.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusCompleted;
                                    m_txtServices.Text += appendTestVerdictStatus(SubTest.Services);
                                }
                                else
                                {
                                    updateTestStatus(globalStatus, networkTestCompletion, servicesTestCompletion, this.m_txtServices);
                                }
                            }
                            else
                            {
                                m_txtServices.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SubTestDisabled;
                            }
                        }
                    }
                    break;

                case ESatSubTest.SatSubTestSingleService:
                    // The single-service phase belongs to the network configuration subtest, so
                    // its box shows the live status while the services box shows "--" or
                    // SubTestDisabled.
                    updateTestStatus(globalStatus, networkTestCompletion, servicesTestCompletion, this.m_txtNetworkConfig);

                    if (globalStatus == ESatGlobalStatus.SatGlobalStatusWaitingIterationStartSingleService || globalStatus == ESatGlobalStatus.SatGlobalStatusWaitingTrafficReceptionSingleService || globalStatus == ESatGlobalStatus.SatGlobalStatusWaitingIterationEndSingleService)
                    {
                        // During the three single-service waiting states a positive step is
                        // appended, so step 3 adds "/" followed by the SatStep text and "3".
                        if (this.m_etherSamOverviewStatisticsPageModel.CurrentStep.Value > 0)
                        {
                            m_txtNetworkConfig.Text += "/" + this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatStep + this.m_etherSamOverviewStatisticsPageModel.CurrentStep.Value.ToString();
                        }
                    }

                    if (m_IsSubtest2Enable == true)
                    {
                        this.m_txtServices.Text = "--";
                    }
                    else
                    {
                        m_txtServices.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SubTestDisabled;
                    }
                    break;

                case ESatSubTest.SatSubTestMultiService:
                    
                    // The multi-service phase belongs to the services subtest. The network
                    // configuration box is rewritten only when that subtest reports completion,
                    // and otherwise keeps its previous text.
                    if (networkTestCompletion == true)
                    {
                        if (m_IsSubtest1Enable == true)
                        {
                            m_txtNetworkConfig.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusCompleted;
                            m_txtNetworkConfig.Text += appendTestVerdictStatus(SubTest.NetworkConfiguration);
                        }
                        else
                        {
                            m_txtNetworkConfig.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SubTestDisabled;
                        }
                    }
                    // The services box always takes the live status during the multi-service
                    // phase.
                    updateTestStatus(globalStatus, networkTestCompletion, servicesTestCompletion, this.m_txtServices);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Maps a global status to its loader string and writes it into the given box. Unlisted
        /// statuses leave the text unchanged.
        /// </summary>
        private void updateTestStatus(ESatGlobalStatus globalStatus, bool networkTestCompletion, bool servicesTestCompletion, A200CompUIReadOnlyTextBox testStatusDisplay)
        {
            switch (globalStatus)
            {
                // No status yet shows "--".
                case ESatGlobalStatus.SatGlobalStatusNone:
                    testStatusDisplay.Text = "--";
                    break;

                case ESatGlobalStatus.SatGlobalStatusAbortedMacResolution:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusAbortedMacResolution;
                    break;

                case ESatGlobalStatus.SatGlobalStatusStartingSatStateMachine:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusStartingSatStateMachine;
                    break;

                // Nothing-to-do writes both status boxes, not only testStatusDisplay.
                case ESatGlobalStatus.SatGlobalStatusFinishedHadNothingToDo:
                    this.m_txtNetworkConfig.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusFinishedHadNothingToDo;
                    this.m_txtServices.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusFinishedHadNothingToDo;
                    break;

                case ESatGlobalStatus.SatGlobalStatusAbortedLinkDown:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusAbortedLinkDown;
                    break;

                case ESatGlobalStatus.SatGlobalStatusAbortedLossOfSignal:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusAbortedLossOfSignal;
                    break;

                case ESatGlobalStatus.SatGlobalStatusAbortedStartIterationExpired:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusAbortedStartIterationExpired;
                    break;

                case ESatGlobalStatus.SatGlobalStatusWaitingIterationStartSingleService:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusWaitingIterationStartSingleService;
                    break;

                case ESatGlobalStatus.SatGlobalStatusWaitingTrafficReceptionSingleService:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusWaitingTrafficReceptionSingleService;
                    break;

                case ESatGlobalStatus.SatGlobalStatusWaitingIterationEndSingleService:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusWaitingIterationEndSingleService;
                    break;

                case ESatGlobalStatus.SatGlobalStatusConfiguringServiceSingleService:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusConfiguringServiceSingleService;
                    break;

                case ESatGlobalStatus.SatGlobalStatusCompleted:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusCompleted;
                    break;

                case ESatGlobalStatus.SatGlobalStatusConfiguringServicesMultiService:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusConfiguringServicesMultiService;
                    break;

                case ESatGlobalStatus.SatGlobalStatusAnalyzingServicesMultiService:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusAnalyzingServicesMultiService;
                    break;

                case ESatGlobalStatus.SatGlobalStatusWaitingTrafficEndingMultiService:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusWaitingTrafficEndingMultiService;
                    break;

                case ESatGlobalStatus.SatGlobalStatusEvaluatingServiceSingleService:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusEvaluatingServiceSingleService;
                    break;

                case ESatGlobalStatus.SatGlobalStatusWaitingTransmissionMultiService:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusWaitingTransmissionMultiService;
                    break;

                case ESatGlobalStatus.SatGlobalStatusAbortedConnectionLoss:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusAbortedConnectionLoss;
                    break;

                // A user stop shows Completed with the services verdict when network configuration
                // has completed or is disabled, and the user-stopped text otherwise.
                case ESatGlobalStatus.SatGlobalStatusAbortedUserStopped:
                    if ((networkTestCompletion == true) || (m_IsSubtest1Enable == false))
                    {
                        testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusCompleted;
                        testStatusDisplay.Text += appendTestVerdictStatus(SubTest.Services);
                    }
                    else
                    {
                        testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusAbortedUserStopped;
                    }
                    break;

                case ESatGlobalStatus.SatGlobalStatusLatchingStatisticsSingleService:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusLatchingStatisticsSingleService;
                    break;

                case ESatGlobalStatus.SatGlobalStatusLatchingStatisticsMultiService:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusLatchingStatisticsMultiService;
                    break;

                case ESatGlobalStatus.SatGlobalStatusEvaluatingServicesMultiService:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusEvaluatingServicesMultiService;
                    break;

                case ESatGlobalStatus.SatGlobalStatusAbortedBecauseOfSynchronizationError:
                    testStatusDisplay.Text = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatGlobalStatusAbortedBecauseOfSynchronizationError;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the pass text for a verdict value of 1 and the fail text for 2. A value of 0,
        /// any other value, or a display state other than ReadOnly or Editable gives an empty
        /// string. Unlike the icon helpers, it does not consult m_showVerdicts.
        /// </summary>
        private string updateTestVerdictStatus(SubTest subTest)
        {
            string subTestVerdictStatus = "";
            int subTestVerdictValue = 0;
            DisplayState subTestDisplayState = DisplayState.ReadOnly;
            if (subTest == SubTest.NetworkConfiguration)
            {
                // In a dual setup the value comes from the DTS status, but the display state is
                // read from the other status in both setups.
                if (m_IsDualTestSetup)
                    subTestVerdictValue = this.m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestResultDTSStatus.Value;
                else
                    subTestVerdictValue = this.m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestResultStatus.Value;

                subTestDisplayState = this.m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestResultStatus.DisplayState;

                if ((subTestDisplayState == DisplayState.ReadOnly) || (subTestDisplayState == DisplayState.Editable))
                {
                    switch (subTestVerdictValue)
                    {
                        case 0:
                            subTestVerdictStatus = "";
                            break;
                        case 1:
                            subTestVerdictStatus = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatTestVerdictStatusPass;
                            break;
                        case 2:
                            subTestVerdictStatus = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatTestVerdictStatusFail;
                            break;
                        default:
                            subTestVerdictStatus = "";
                            break;
                    }
                }
            }
            else if (subTest == SubTest.Services)
            {
                // The services verdict follows the same rule, with the value from the DTS status
                // in a dual setup and the display state from ServicesTestResultStatus.
                if (m_IsDualTestSetup)
                    subTestVerdictValue = this.m_etherSamOverviewStatisticsPageModel.ServicesTestResultDTSStatus.Value;
                else
                    subTestVerdictValue = this.m_etherSamOverviewStatisticsPageModel.ServicesTestResultStatus.Value;

                subTestDisplayState = this.m_etherSamOverviewStatisticsPageModel.ServicesTestResultStatus.DisplayState; 

                if ((subTestDisplayState == DisplayState.ReadOnly) || (subTestDisplayState == DisplayState.Editable))
                {
                    switch (subTestVerdictValue)
                    {
                        case 0:
                            subTestVerdictStatus = "";
                            break;
                        case 1:
                            subTestVerdictStatus = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatTestVerdictStatusPass;
                            break;
                        case 2:
                            subTestVerdictStatus = this.m_etherSamOverviewStatisticsPageModel.StringLoader.SatTestVerdictStatusFail;
                            break;
                        default:
                            subTestVerdictStatus = "";
                            break;
                    }
                }
            }

            return subTestVerdictStatus;
        }

        private string appendTestVerdictStatus(SubTest subTest)
        {
            string verdict = "";
            string appendVerdict = "";
            // Prefixes a non-empty verdict with ", " so callers can append it directly to the
            // Completed text. An empty verdict adds nothing.
            appendVerdict = updateTestVerdictStatus(subTest);
            if (appendVerdict.Length > 0)
            {
                verdict = verdict + ", " + appendVerdict;
            }
            return verdict;
        }

        /// <summary>
        /// Disposes the sub-items of each item, then the items, then the columns and finally the
        /// grid itself.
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

            foreach (XColumnHeader column in resultTable.Columns)
            {
                column.Dispose();
            }

            resultTable.Dispose();
        }

        /// <summary>
        /// The order of steps matters. The models, flags, setting and scenario provider must all be
        /// assigned before InitializeSubtestListView, which reads service names, enable status, the
        /// selected table and the rate unit.
        /// </summary>
        protected override void OnInitializeView()
        {
            base.OnInitializeView();

            PageModelID expertModePageModelId = new PageModelID(typeof(ExpertModePageModel), 1);
            m_expertModePageModel = (ExpertModePageModel)this.PageModelProvider.GetPageModel(expertModePageModelId);

            // Verdicts are shown only when the expert-mode status equals its Max value.
            if ((m_expertModePageModel.ExpertModeStatus.Value).Equals(m_expertModePageModel.ExpertModeStatus.Max))
            {
                m_showVerdicts = true;
            }
            else
            {
                m_showVerdicts = false;
            }

            PageModelID etherSamOverviewPageModelId = new PageModelID(typeof(EtherSamOverviewPageModel), 1);
            m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)this.PageModelProvider.GetPageModel(etherSamOverviewPageModelId);

            // The subtest flags are captured here and the fields are not reassigned later. Model
            // fetching, event registration and table layout all depend on these values.
            m_IsSubtest1Enable = m_etherSamOverviewPageModel.NetworkConfigurationStatusTyped.Value;
            m_IsSubtest2Enable = m_etherSamOverviewPageModel.ServicesTestStatusTyped.Value;

            PageModelID etherSamOverviewStatisticsPageModelId = new PageModelID(typeof(EtherSamOverviewStatisticsPageModel), 1);
            m_etherSamOverviewStatisticsPageModel = (EtherSamOverviewStatisticsPageModel)this.PageModelProvider.GetPageModel(etherSamOverviewStatisticsPageModelId);

            PageModelID testStatisticsPageModelId = new PageModelID(typeof(TestStatisticsPageModel), 1);
            m_testStatisticsPageModel = (TestStatisticsPageModel)this.PageModelProvider.GetPageModel(testStatisticsPageModelId);

            // The dual flag must be known before the result models are fetched, because it decides
            // their instance numbers.
            m_IsDualTestSetup = m_etherSamOverviewPageModel.DualTestStatusTyped.Value;

            // A single setup uses instance 1 as the LR model. A dual setup uses instance 1 as the
            // RL model and instance 2 as the LR model.
            if (!m_IsDualTestSetup)
            {
                if (m_IsSubtest2Enable)
                {
                    PageModelID etherSamServicesTestResultSummaryPageModelIdLR = new PageModelID(typeof(EtheSamServicesTestResultSummaryPageModel), 1);
                    this.m_serviceTestResultSummaryPageModelLR = (EtheSamServicesTestResultSummaryPageModel)this.PageModelProvider.GetPageModel(etherSamServicesTestResultSummaryPageModelIdLR);
                }

                if (m_IsSubtest1Enable)
                {
                    PageModelID etherSamNetworkConfigTestResultSummaryPageModelIdLR = new PageModelID(typeof(EtheSamNetworkConfigTestResultSummaryPageModel), 1);
                    this.m_networkConfigTestResultSummaryPageModelLR = (EtheSamNetworkConfigTestResultSummaryPageModel)this.PageModelProvider.GetPageModel(etherSamNetworkConfigTestResultSummaryPageModelIdLR);
                }
            }
            else
            {
                if (m_IsSubtest2Enable)
                {
                    PageModelID etherSamServicesTestResultSummaryPageModelIdRL = new PageModelID(typeof(EtheSamServicesTestResultSummaryPageModel), 1);
                    this.m_serviceTestResultSummaryPageModelRL = (EtheSamServicesTestResultSummaryPageModel)this.PageModelProvider.GetPageModel(etherSamServicesTestResultSummaryPageModelIdRL);

                    PageModelID etherSamServicesTestResultSummaryPageModelIdLR = new PageModelID(typeof(EtheSamServicesTestResultSummaryPageModel), 2);
                    this.m_serviceTestResultSummaryPageModelLR = (EtheSamServicesTestResultSummaryPageModel)this.PageModelProvider.GetPageModel(etherSamServicesTestResultSummaryPageModelIdLR);
                }

                if (m_IsSubtest1Enable)
                {
                    PageModelID etherSamNetworkConfigTestResultSummaryPageModelIdRL = new PageModelID(typeof(EtheSamNetworkConfigTestResultSummaryPageModel), 1);
                    this.m_networkConfigTestResultSummaryPageModelRL = (EtheSamNetworkConfigTestResultSummaryPageModel)this.PageModelProvider.GetPageModel(etherSamNetworkConfigTestResultSummaryPageModelIdRL);

                    PageModelID etherSamNetworkConfigTestResultSummaryPageModelIdLR = new PageModelID(typeof(EtheSamNetworkConfigTestResultSummaryPageModel), 2);
                    this.m_networkConfigTestResultSummaryPageModelLR = (EtheSamNetworkConfigTestResultSummaryPageModel)this.PageModelProvider.GetPageModel(etherSamNetworkConfigTestResultSummaryPageModelIdLR);
                }
            }

            // Status models use instance numbers 0 to 9, unlike the 1 and 2 of the result models.
            this.m_etherSamServicesStatusPageModel = new EtherSamServicesStatusPageModel[10];
            for (int i = 0; i < m_etherSamServicesStatusPageModel.Length; ++i)
            {
                PageModelID etherSamServicesStatusPageModelId = new PageModelID(typeof(EtherSamServicesStatusPageModel), i);
                m_etherSamServicesStatusPageModel[i] = (EtherSamServicesStatusPageModel)this.PageModelProvider.GetPageModel(etherSamServicesStatusPageModelId);
            }

            // The scenario provider supplies the rate unit and speeds read by UpdateTableHeaders
            // and the populate methods.
            this.m_scenarioUIElementsProvider = PageModelProvider.GetModelProvider<IEtherSamScenarioModelProvider>().ScenarioUIElementsProvider;
            // The setting is looked up by key through the settings service. The button handlers
            // write the table choice back to it.
            this.m_selectedSummaryTable = (SuiSetting<bool>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("EtherSam_SelectedSummaryTable");

            // Guards the setting before InitializeSubtestListView reads its Value.
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(this.m_selectedSummaryTable, "m_selectedSummaryTable");

            this.InitializeSubtestListView();
        }

        void m_serviceTestResultSummaryPageModelLR_ModelChanged(object sender, EventArgs e)
        {
            // Services changes are applied only after the statistics handler has switched to the
            // services phase. Before that, this grid is not touched.
            if (m_showSubTest2Result)
            {
                updateServiceTestResultSummary(SubTest.Services, m_servicesTestdataGridResult, m_IsDualTestSetup, Direction.LocalToRemote);
            }
        }       

        void m_serviceTestResultSummaryPageModelRL_ModelChanged(object sender, EventArgs e)
        {
            if (m_showSubTest2Result)
            {
                updateServiceTestResultSummary(SubTest.Services, m_servicesTestdataGridResult, m_IsDualTestSetup, Direction.RemoteToLocal);
            }
        }

        /// <summary>
        /// The two buttons act as a radio pair. The clicked button is forced to stay checked and
        /// the other is unchecked. True is stored in the shared setting, and then the headers and
        /// visible grid switch to services.
        /// </summary>
        private void m_pbtnServicesTest_CheckedChangeCommitted(object sender, EventArgs e)
        {
            PushDownButton updatedDisplayModeExtended = sender as PushDownButton;
            if (updatedDisplayModeExtended != null)
            {
                // make check box checked.
                if (!updatedDisplayModeExtended.Checked)
                {
                    updatedDisplayModeExtended.Checked = true;
                }

                m_pbtnNetworkTest.Checked = false;

                m_selectedSummaryTable.Value = true;
                updatedDisplayModeExtended.Invalidate();
                this.m_pbtnNetworkTest.Invalidate();

                UpdateTableHeaders(SubTest.Services, m_IsDualTestSetup);

                this.m_NetworkConfigTestDataGridResult.Visible = false;
                this.m_networkConfigTestdataGridScroller.Visible = false;
                this.m_servicesTestdataGridResult.Visible = true;
                if (!m_IsDualTestSetup)
                    this.m_servicesTestdataGridScroller.Visible = false;
                else
                    this.m_servicesTestdataGridScroller.Visible = true;
            }

        }

        /// <summary>
        /// Same as the services handler with the roles swapped, storing false and showing the
        /// network configuration grid.
        /// </summary>
        private void m_pbtnNetworkTest_CheckedChangeCommitted(object sender, EventArgs e)
        {
            PushDownButton updatedDisplayModeExtended = sender as PushDownButton;
            if (updatedDisplayModeExtended != null)
            {
                // make check box checked.
                if (!updatedDisplayModeExtended.Checked)
                {
                    updatedDisplayModeExtended.Checked = true;
                }

                m_pbtnServicesTest.Checked = false;

                m_selectedSummaryTable.Value = false;
                updatedDisplayModeExtended.Invalidate();
                this.m_pbtnServicesTest.Invalidate();

                UpdateTableHeaders(SubTest.NetworkConfiguration, m_IsDualTestSetup);
                this.m_servicesTestdataGridResult.Visible = false;
                this.m_servicesTestdataGridScroller.Visible = false;
                this.m_NetworkConfigTestDataGridResult.Visible = true;
                if (!m_IsDualTestSetup)
                    this.m_networkConfigTestdataGridScroller.Visible = false;
                else
                    this.m_networkConfigTestdataGridScroller.Visible = true;
            }
        }

        /// <summary>
        /// Builds a snapshot of the subtest state, current subtest, enable and dual flags, global
        /// status and completion flags. When it differs from the previous snapshot, the page
        /// switches which result models it listens to.
        /// </summary>
        void etherSamOverviewStatisticsPageModel_ModelChanged(object sender, EventArgs e)
        {
            EObjectState subtestStatus = m_etherSamOverviewStatisticsPageModel.CurrentSubtestState.Value;
            EtherSamOverviewStatisticsData etherSamOverviewStatisticsData = new EtherSamOverviewStatisticsData(subtestStatus, m_etherSamOverviewStatisticsPageModel.CurrentSubtest.Value, this.m_IsSubtest1Enable, this.m_IsSubtest2Enable, m_etherSamOverviewStatisticsPageModel.CurrentGlobalStatus.Value, this.m_IsDualTestSetup, this.m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestCompletionStatus.Value, this.m_etherSamOverviewStatisticsPageModel.ServicesTestTestCompletionStatus.Value);

            if (!etherSamOverviewStatisticsData.Compare(m_oldEtherSamOverviewStatisticsData))
            {
                // In the services phase the services handlers start writing. The network
                // configuration handlers are detached so that table keeps its final values.
                if (etherSamOverviewStatisticsData.ShowStatisticSubTest2())
                {
                    m_showSubTest2Result = true;

                    // Null checks cover the subtests that were disabled when OnInitializeView ran.
                    if (m_networkConfigTestResultSummaryPageModelLR != null)
                        m_networkConfigTestResultSummaryPageModelLR.ModelChanged -= m_networkConfigTestResultSummaryPageModelLR_ModelChanged;

                    if (m_IsDualTestSetup && m_networkConfigTestResultSummaryPageModelRL != null)
                        m_networkConfigTestResultSummaryPageModelRL.ModelChanged -= m_networkConfigTestResultSummaryPageModelRL_ModelChanged;

                    m_unsubscribedNetworkInterfaces = true;
                }
                else
                {
                    // Other phases stop services updates. If the network handlers were detached
                    // earlier, the services grid is cleared and those handlers are reattached
                    // once.
                    m_showSubTest2Result = false;

                    if (m_unsubscribedNetworkInterfaces)
                    {
                        ResetServicesTestListView(m_IsSubtest2Enable);

                        if (m_networkConfigTestResultSummaryPageModelLR != null)
                            m_networkConfigTestResultSummaryPageModelLR.ModelChanged += m_networkConfigTestResultSummaryPageModelLR_ModelChanged;

                        if (m_IsDualTestSetup && m_networkConfigTestResultSummaryPageModelRL != null)
                            m_networkConfigTestResultSummaryPageModelRL.ModelChanged += m_networkConfigTestResultSummaryPageModelRL_ModelChanged;

                        m_unsubscribedNetworkInterfaces = false;
                    }
                }
            }

            // Stored after the comparison so that the next change compares against this snapshot.
            m_oldEtherSamOverviewStatisticsData = etherSamOverviewStatisticsData;

            // Status texts and indicators are refreshed on every change, including changes where
            // the snapshot stayed the same.
            this.populateTestStatus(m_etherSamOverviewStatisticsPageModel.CurrentGlobalStatus.Value, m_etherSamOverviewStatisticsPageModel.CurrentSubtest.Value, this.m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestCompletionStatus.Value, this.m_etherSamOverviewStatisticsPageModel.ServicesTestTestCompletionStatus.Value);

            UpdateTestVerdictsAndStatus();
        }


        /// <summary>
        /// Sets the two pass/fail indicators from the subtest verdict values. As in
        /// updateTestVerdictsStatus, the value is the DTS one in a dual setup, while the display
        /// state comes from the other status in both setups.
        /// </summary>
        private void UpdateTestVerdictsAndStatus()
        {
            DisplayState networkTestVerdictStatusDisplayState = m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestResultStatus.DisplayState;
            DisplayState serviceTestVerdictStatusDisplayState = m_etherSamOverviewStatisticsPageModel.ServicesTestResultStatus.DisplayState;

            if (m_IsDualTestSetup)
            {
                m_networkResultStatus.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(EvaluateSubtestVerdict(m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestResultDTSStatus.Value, networkTestVerdictStatusDisplayState));
                m_servicesResultStatus.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(EvaluateSubtestVerdict(m_etherSamOverviewStatisticsPageModel.ServicesTestResultDTSStatus.Value, serviceTestVerdictStatusDisplayState));
            }
            else
            {
                m_networkResultStatus.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(EvaluateSubtestVerdict(m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestResultStatus.Value, networkTestVerdictStatusDisplayState));
                m_servicesResultStatus.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(EvaluateSubtestVerdict(m_etherSamOverviewStatisticsPageModel.ServicesTestResultStatus.Value, serviceTestVerdictStatusDisplayState));
            }
        }

        /// <summary>
        /// Network configuration changes are written straight to the grid. While the services phase
        /// runs, this handler and its LR twin are detached.
        /// </summary>
        private void m_networkConfigTestResultSummaryPageModelRL_ModelChanged(object sender, EventArgs e)
        {
            //update subTest1Result
            updateServiceTestResultSummary(SubTest.NetworkConfiguration, m_NetworkConfigTestDataGridResult, m_IsDualTestSetup, Direction.RemoteToLocal);
        }

        private void m_networkConfigTestResultSummaryPageModelLR_ModelChanged(object sender, EventArgs e)
        {
            //update subTest1Result
            updateServiceTestResultSummary(SubTest.NetworkConfiguration, m_NetworkConfigTestDataGridResult, m_IsDualTestSetup, Direction.LocalToRemote);
        }
    }



    #region Designer

    partial class EtherSamResultSummaryPage
    {
        /// <summary>
        /// Container for non-visual designer components, disposed together with the page.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the components container only when disposing is requested and the container
        /// exists, then lets the base class finish.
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
        /// Creates the controls with their starting layout. Both grids and both scrollers share the
        /// position (4,137), and the header labels sit in front of the grids. The remote notice and
        /// lock image start outside the 662x408 page. The two push-down button handlers are
        /// attached here and detached in UnregisterForEvents.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EtherSamResultSummaryPage));
            this.m_subTestSelector = new Ralsanex.Protocol.Services.UI.Controls.GradientStrip();
            this.m_lblSubTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_pbtnNetworkTest = new Ralsanex.Protocol.Services.UI.Controls.PushDownButton();
            this.m_pbtnServicesTest = new Ralsanex.Protocol.Services.UI.Controls.PushDownButton();
            this.m_servicesResultStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_networkResultStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_lblNetworkTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblServices = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtServices = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtNetworkConfig = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblStartLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_startTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblDTSRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_LockImage = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_servicesTestdataGridResult = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_servicesTestdataGridScroller = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.m_NetworkConfigTestDataGridResult = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_networkConfigTestdataGridScroller = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.m_lblServiceName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblDirection = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblMaxJitter = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblFrameLoss = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblRTLatency = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblMaxThroughput = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblServiceVerdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_subTestSelector.SuspendLayout();
            this.SuspendLayout();
            // 
            // subTestSelector
            // 
            this.m_subTestSelector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(230)))), ((int)(((byte)(238)))));
            this.m_subTestSelector.Controls.Add(this.m_lblSubTest);
            this.m_subTestSelector.Controls.Add(this.m_pbtnNetworkTest);
            this.m_subTestSelector.Controls.Add(this.m_pbtnServicesTest);
            this.m_subTestSelector.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(230)))), ((int)(((byte)(238)))));
            this.m_subTestSelector.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(230)))), ((int)(((byte)(238)))));
            this.m_subTestSelector.Location = new System.Drawing.Point(4, 89);
            this.m_subTestSelector.Name = "m_subTestSelector";
            this.m_subTestSelector.Size = new System.Drawing.Size(645, 42);
            this.m_subTestSelector.TabIndex = 315;
            // 
            // m_lblSubTest
            // 
            this.m_lblSubTest.AvsRegistrationName = null;
            this.m_lblSubTest.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSubTest.ControlIDString = "m_lblBackToBackTest";
            this.m_lblSubTest.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblSubTest.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSubTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSubTest.Location = new System.Drawing.Point(4, 9);
            this.m_lblSubTest.Name = "m_lblSubTest";
            this.m_lblSubTest.Size = new System.Drawing.Size(69, 22);
            this.m_lblSubTest.TabIndex = 318;
            // 
            // m_pbtnNetworkTest
            // 
            this.m_pbtnNetworkTest.BackColor = System.Drawing.Color.Transparent;
            this.m_pbtnNetworkTest.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(68)))));
            this.m_pbtnNetworkTest.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_pbtnNetworkTest.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pbtnNetworkTest.ForeColor = System.Drawing.Color.Black;
            this.m_pbtnNetworkTest.Location = new System.Drawing.Point(76, 3);
            this.m_pbtnNetworkTest.Name = "m_pbtnNetworkTest";
            this.m_pbtnNetworkTest.Size = new System.Drawing.Size(250, 32);
            this.m_pbtnNetworkTest.TabIndex = 85;
            this.m_pbtnNetworkTest.CheckedChangeCommitted += new System.EventHandler(this.m_pbtnNetworkTest_CheckedChangeCommitted);
            // 
            // m_pbtnServicesTest
            // 
            this.m_pbtnServicesTest.BackColor = System.Drawing.Color.Transparent;
            this.m_pbtnServicesTest.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(68)))));
            this.m_pbtnServicesTest.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_pbtnServicesTest.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pbtnServicesTest.ForeColor = System.Drawing.Color.Black;
            this.m_pbtnServicesTest.Location = new System.Drawing.Point(357, 3);
            this.m_pbtnServicesTest.Name = "m_pbtnServicesTest";
            this.m_pbtnServicesTest.Size = new System.Drawing.Size(250, 32);
            this.m_pbtnServicesTest.TabIndex = 85;
            this.m_pbtnServicesTest.CheckedChangeCommitted += new System.EventHandler(this.m_pbtnServicesTest_CheckedChangeCommitted);
            // 
            // m_servicesResultStatus
            // 
            this.m_servicesResultStatus.AvsRegistrationName = null;
            this.m_servicesResultStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_servicesResultStatus.ControlIDString = "XPassFailIndicator";
            this.m_servicesResultStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_servicesResultStatus.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_servicesResultStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_servicesResultStatus.Image = ((System.Drawing.Image)(resources.GetObject("m_servicesResultStatus.Image")));
            this.m_servicesResultStatus.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_servicesResultStatus.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_servicesResultStatus.ImageVisible = true;
            this.m_servicesResultStatus.Location = new System.Drawing.Point(426, 42);
            this.m_servicesResultStatus.Name = "m_servicesResultStatus";
            this.m_servicesResultStatus.Result = false;
            this.m_servicesResultStatus.ResultFailText = "";
            this.m_servicesResultStatus.ResultNoneText = "";
            this.m_servicesResultStatus.ResultPassText = "";
            this.m_servicesResultStatus.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_servicesResultStatus.Size = new System.Drawing.Size(26, 21);
            this.m_servicesResultStatus.TabIndex = 323;
            this.m_servicesResultStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_servicesResultStatus.TextVisible = false;
            // 
            // m_networkResultStatus
            // 
            this.m_networkResultStatus.AvsRegistrationName = null;
            this.m_networkResultStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_networkResultStatus.ControlIDString = "XPassFailIndicator";
            this.m_networkResultStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_networkResultStatus.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_networkResultStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_networkResultStatus.Image = ((System.Drawing.Image)(resources.GetObject("m_networkResultStatus.Image")));
            this.m_networkResultStatus.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_networkResultStatus.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_networkResultStatus.ImageVisible = true;
            this.m_networkResultStatus.Location = new System.Drawing.Point(426, 21);
            this.m_networkResultStatus.Name = "m_networkResultStatus";
            this.m_networkResultStatus.Result = false;
            this.m_networkResultStatus.ResultFailText = "";
            this.m_networkResultStatus.ResultNoneText = "";
            this.m_networkResultStatus.ResultPassText = "";
            this.m_networkResultStatus.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_networkResultStatus.Size = new System.Drawing.Size(26, 21);
            this.m_networkResultStatus.TabIndex = 322;
            this.m_networkResultStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_networkResultStatus.TextVisible = false;
            // 
            // m_lblNetworkTest
            // 
            this.m_lblNetworkTest.AvsRegistrationName = null;
            this.m_lblNetworkTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblNetworkTest.ControlIDString = "m_lblBackToBackTest";
            this.m_lblNetworkTest.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblNetworkTest.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblNetworkTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblNetworkTest.Location = new System.Drawing.Point(8, 20);
            this.m_lblNetworkTest.Name = "m_lblNetworkTest";
            this.m_lblNetworkTest.Size = new System.Drawing.Size(175, 22);
            this.m_lblNetworkTest.TabIndex = 318;
            // 
            // m_lblServices
            // 
            this.m_lblServices.AvsRegistrationName = null;
            this.m_lblServices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblServices.ControlIDString = "m_lblBackToBackTest";
            this.m_lblServices.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblServices.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblServices.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblServices.Location = new System.Drawing.Point(8, 42);
            this.m_lblServices.Name = "m_lblServices";
            this.m_lblServices.Size = new System.Drawing.Size(178, 20);
            this.m_lblServices.TabIndex = 319;
            // 
            // m_txtServices
            // 
            this.m_txtServices.AvsRegistrationName = null;
            this.m_txtServices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtServices.ControlIDString = "m_contRxFrame";
            this.m_txtServices.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtServices.Label = this.m_lblServices;
            this.m_txtServices.Location = new System.Drawing.Point(189, 41);
            this.m_txtServices.Name = "m_txtServices";
            this.m_txtServices.ReadOnly = true;
            this.m_txtServices.Size = new System.Drawing.Size(231, 22);
            this.m_txtServices.TabIndex = 321;
            this.m_txtServices.TabStop = false;
            this.m_txtServices.TextInputManager = null;
            // 
            // m_txtNetworkConfig
            // 
            this.m_txtNetworkConfig.AvsRegistrationName = null;
            this.m_txtNetworkConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtNetworkConfig.ControlIDString = "m_contTxFrame";
            this.m_txtNetworkConfig.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_txtNetworkConfig.Label = this.m_lblNetworkTest;
            this.m_txtNetworkConfig.Location = new System.Drawing.Point(189, 20);
            this.m_txtNetworkConfig.Name = "m_txtNetworkConfig";
            this.m_txtNetworkConfig.ReadOnly = true;
            this.m_txtNetworkConfig.Size = new System.Drawing.Size(231, 22);
            this.m_txtNetworkConfig.TabIndex = 320;
            this.m_txtNetworkConfig.TabStop = false;
            this.m_txtNetworkConfig.TextInputManager = null;
            // 
            // m_lblStartLabel
            // 
            this.m_lblStartLabel.AutoSize = true;
            this.m_lblStartLabel.AvsRegistrationName = null;
            this.m_lblStartLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblStartLabel.ControlIDString = "m_lblStartLabel";
            this.m_lblStartLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblStartLabel.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblStartLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblStartLabel.Location = new System.Drawing.Point(461, 23);
            this.m_lblStartLabel.Name = "m_lblStartLabel";
            this.m_lblStartLabel.Size = new System.Drawing.Size(69, 16);
            this.m_lblStartLabel.TabIndex = 315;
            // 
            // m_startTime
            // 
            this.m_startTime.AvsRegistrationName = null;
            this.m_startTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_startTime.ControlIDString = "m_startTime";
            this.m_startTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_startTime.Enabled = false;
            this.m_startTime.Label = null;
            this.m_startTime.Location = new System.Drawing.Point(539, 20);
            this.m_startTime.Name = "m_startTime";
            this.m_startTime.ReadOnly = true;
            this.m_startTime.Size = new System.Drawing.Size(110, 22);
            this.m_startTime.TabIndex = 316;
            this.m_startTime.TextInputManager = null;
            // 
            // m_lblDTSRemote
            // 
            this.m_lblDTSRemote.AvsRegistrationName = null;
            this.m_lblDTSRemote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDTSRemote.ControlIDString = "a200CompUILabel4";
            this.m_lblDTSRemote.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblDTSRemote.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.m_lblDTSRemote.ForeColor = System.Drawing.Color.Black;
            this.m_lblDTSRemote.Location = new System.Drawing.Point(738, 161);
            this.m_lblDTSRemote.Name = "m_lblDTSRemote";
            this.m_lblDTSRemote.Size = new System.Drawing.Size(557, 45);
            this.m_lblDTSRemote.TabIndex = 323;
            this.m_lblDTSRemote.Text = "Remote unit in use and locked for Dual test set";
            this.m_lblDTSRemote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_LockImage
            // 
            this.m_LockImage.AvsRegistrationName = null;
            this.m_LockImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_LockImage.ControlIDString = "a200CompUILabel4";
            this.m_LockImage.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_LockImage.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_LockImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_LockImage.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.RfcSummaryDtsLock256x256;
            this.m_LockImage.Location = new System.Drawing.Point(970, 206);
            this.m_LockImage.Name = "m_LockImage";
            this.m_LockImage.Size = new System.Drawing.Size(284, 271);
            this.m_LockImage.TabIndex = 325;
            // 
            // m_servicesTestdataGridResult
            // 
            this.m_servicesTestdataGridResult.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_servicesTestdataGridResult.AlignmentItems = System.Drawing.StringAlignment.Far;
            this.m_servicesTestdataGridResult.AutoAlternateRowsBackColor = false;
            this.m_servicesTestdataGridResult.ColumnHeadersHeight = 30;
            this.m_servicesTestdataGridResult.DrawEditionArrow = true;
            this.m_servicesTestdataGridResult.ItemHeight = 21;
            this.m_servicesTestdataGridResult.Location = new System.Drawing.Point(4, 137);
            this.m_servicesTestdataGridResult.MultiSelectable = false;
            this.m_servicesTestdataGridResult.Name = "m_servicesTestdataGridResult";
            this.m_servicesTestdataGridResult.ScrollerControl = this.m_servicesTestdataGridScroller;
            this.m_servicesTestdataGridResult.Selectable = false;
            this.m_servicesTestdataGridResult.SelectItemOnMouseMove = false;
            this.m_servicesTestdataGridResult.ShowColumnHeaders = true;
            this.m_servicesTestdataGridResult.Size = new System.Drawing.Size(625, 268);
            this.m_servicesTestdataGridResult.TabIndex = 87;
            this.m_servicesTestdataGridResult.TimedUpdates = false;
            this.m_servicesTestdataGridResult.UpdatesInterval = 1000;
            // 
            // m_servicesTestdataGridScroller
            // 
            this.m_servicesTestdataGridScroller.AvsRegistrationName = null;
            this.m_servicesTestdataGridScroller.LineScrolling = true;
            this.m_servicesTestdataGridScroller.Location = new System.Drawing.Point(627, 137);
            this.m_servicesTestdataGridScroller.MaxPosition = 0;
            this.m_servicesTestdataGridScroller.Name = "m_servicesTestdataGridScroller";
            this.m_servicesTestdataGridScroller.Size = new System.Drawing.Size(40, 268);
            this.m_servicesTestdataGridScroller.TabIndex = 85;
            this.m_servicesTestdataGridScroller.TabStop = false;
            this.m_servicesTestdataGridScroller.Visible = false;
            // 
            // m_NetworkConfigTestDataGridResult
            // 
            this.m_NetworkConfigTestDataGridResult.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_NetworkConfigTestDataGridResult.AlignmentItems = System.Drawing.StringAlignment.Far;
            this.m_NetworkConfigTestDataGridResult.AutoAlternateRowsBackColor = false;
            this.m_NetworkConfigTestDataGridResult.ColumnHeadersHeight = 30;
            this.m_NetworkConfigTestDataGridResult.DrawEditionArrow = true;
            this.m_NetworkConfigTestDataGridResult.ItemHeight = 21;
            this.m_NetworkConfigTestDataGridResult.Location = new System.Drawing.Point(4, 137);
            this.m_NetworkConfigTestDataGridResult.MultiSelectable = false;
            this.m_NetworkConfigTestDataGridResult.Name = "m_NetworkConfigTestDataGridResult";
            this.m_NetworkConfigTestDataGridResult.ScrollerControl = this.m_networkConfigTestdataGridScroller;
            this.m_NetworkConfigTestDataGridResult.Selectable = false;
            this.m_NetworkConfigTestDataGridResult.SelectItemOnMouseMove = false;
            this.m_NetworkConfigTestDataGridResult.ShowColumnHeaders = true;
            this.m_NetworkConfigTestDataGridResult.Size = new System.Drawing.Size(625, 268);
            this.m_NetworkConfigTestDataGridResult.TabIndex = 87;
            this.m_NetworkConfigTestDataGridResult.TimedUpdates = false;
            this.m_NetworkConfigTestDataGridResult.UpdatesInterval = 1000;
            // 
            // m_networkConfigTestdataGridScroller
            // 
            this.m_networkConfigTestdataGridScroller.AvsRegistrationName = null;
            this.m_networkConfigTestdataGridScroller.LineScrolling = true;
            this.m_networkConfigTestdataGridScroller.Location = new System.Drawing.Point(627, 137);
            this.m_networkConfigTestdataGridScroller.MaxPosition = 0;
            this.m_networkConfigTestdataGridScroller.Name = "m_networkConfigTestdataGridScroller";
            this.m_networkConfigTestdataGridScroller.Size = new System.Drawing.Size(40, 268);
            this.m_networkConfigTestdataGridScroller.TabIndex = 85;
            this.m_networkConfigTestdataGridScroller.TabStop = false;
            // 
            // m_lblServiceName
            // 
            this.m_lblServiceName.AvsRegistrationName = null;
            this.m_lblServiceName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblServiceName.ControlIDString = "a200CompUILabel6";
            this.m_lblServiceName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblServiceName.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblServiceName.ForeColor = System.Drawing.Color.White;
            this.m_lblServiceName.Location = new System.Drawing.Point(5, 137);
            this.m_lblServiceName.Name = "m_lblServiceName";
            this.m_lblServiceName.Size = new System.Drawing.Size(105, 28);
            this.m_lblServiceName.TabIndex = 326;
            this.m_lblServiceName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblDirection
            // 
            this.m_lblDirection.AvsRegistrationName = null;
            this.m_lblDirection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblDirection.ControlIDString = "a200CompUILabel1";
            this.m_lblDirection.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblDirection.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_lblDirection.ForeColor = System.Drawing.Color.White;
            this.m_lblDirection.Location = new System.Drawing.Point(110, 137);
            this.m_lblDirection.Name = "m_lblDirection";
            this.m_lblDirection.Size = new System.Drawing.Size(80, 28);
            this.m_lblDirection.TabIndex = 327;
            this.m_lblDirection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMaxJitter
            // 
            this.m_lblMaxJitter.AvsRegistrationName = null;
            this.m_lblMaxJitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblMaxJitter.ControlIDString = "a200CompUILabel2";
            this.m_lblMaxJitter.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblMaxJitter.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_lblMaxJitter.ForeColor = System.Drawing.Color.White;
            this.m_lblMaxJitter.Location = new System.Drawing.Point(190, 137);
            this.m_lblMaxJitter.Name = "m_lblMaxJitter";
            this.m_lblMaxJitter.Size = new System.Drawing.Size(90, 28);
            this.m_lblMaxJitter.TabIndex = 328;
            this.m_lblMaxJitter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblFrameLoss
            // 
            this.m_lblFrameLoss.AvsRegistrationName = null;
            this.m_lblFrameLoss.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblFrameLoss.ControlIDString = "a200CompUILabel3";
            this.m_lblFrameLoss.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblFrameLoss.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_lblFrameLoss.ForeColor = System.Drawing.Color.White;
            this.m_lblFrameLoss.Location = new System.Drawing.Point(280, 137);
            this.m_lblFrameLoss.Name = "m_lblFrameLoss";
            this.m_lblFrameLoss.Size = new System.Drawing.Size(90, 28);
            this.m_lblFrameLoss.TabIndex = 329;
            this.m_lblFrameLoss.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblRTLatency
            // 
            this.m_lblRTLatency.AvsRegistrationName = null;
            this.m_lblRTLatency.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblRTLatency.ControlIDString = "a200CompUILabel4";
            this.m_lblRTLatency.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblRTLatency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblRTLatency.ForeColor = System.Drawing.Color.White;
            this.m_lblRTLatency.Location = new System.Drawing.Point(370, 137);
            this.m_lblRTLatency.Name = "m_lblRTLatency";
            this.m_lblRTLatency.Size = new System.Drawing.Size(90, 28);
            this.m_lblRTLatency.TabIndex = 330;
            this.m_lblRTLatency.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMaxThroughput
            // 
            this.m_lblMaxThroughput.AvsRegistrationName = null;
            this.m_lblMaxThroughput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblMaxThroughput.ControlIDString = "a200CompUILabel5";
            this.m_lblMaxThroughput.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblMaxThroughput.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_lblMaxThroughput.ForeColor = System.Drawing.Color.White;
            this.m_lblMaxThroughput.Location = new System.Drawing.Point(460, 137);
            this.m_lblMaxThroughput.Name = "m_lblMaxThroughput";
            this.m_lblMaxThroughput.Size = new System.Drawing.Size(90, 28);
            this.m_lblMaxThroughput.TabIndex = 331;
            this.m_lblMaxThroughput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblServiceVerdict
            // 
            this.m_lblServiceVerdict.AvsRegistrationName = null;
            this.m_lblServiceVerdict.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblServiceVerdict.ControlIDString = "a200CompUILabel7";
            this.m_lblServiceVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblServiceVerdict.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_lblServiceVerdict.ForeColor = System.Drawing.Color.White;
            this.m_lblServiceVerdict.Location = new System.Drawing.Point(550, 137);
            this.m_lblServiceVerdict.Name = "m_lblServiceVerdict";
            this.m_lblServiceVerdict.Size = new System.Drawing.Size(61, 28);
            this.m_lblServiceVerdict.TabIndex = 332;
            this.m_lblServiceVerdict.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EtherSamResultSummaryPage
            // 
            this.Controls.Add(this.m_lblServiceVerdict);
            this.Controls.Add(this.m_lblMaxThroughput);
            this.Controls.Add(this.m_lblRTLatency);
            this.Controls.Add(this.m_lblFrameLoss);
            this.Controls.Add(this.m_lblMaxJitter);
            this.Controls.Add(this.m_lblDirection);
            this.Controls.Add(this.m_lblServiceName);
            this.Controls.Add(this.m_lblStartLabel);
            this.Controls.Add(this.m_startTime);
            this.Controls.Add(this.m_lblDTSRemote);
            this.Controls.Add(this.m_LockImage);
            this.Controls.Add(this.m_servicesResultStatus);
            this.Controls.Add(this.m_networkResultStatus);
            this.Controls.Add(this.m_lblNetworkTest);
            this.Controls.Add(this.m_lblServices);
            this.Controls.Add(this.m_txtServices);
            this.Controls.Add(this.m_txtNetworkConfig);
            this.Controls.Add(this.m_subTestSelector);
            this.Controls.Add(this.m_servicesTestdataGridResult);
            this.Controls.Add(this.m_servicesTestdataGridScroller);
            this.Controls.Add(this.m_NetworkConfigTestDataGridResult);
            this.Controls.Add(this.m_networkConfigTestdataGridScroller);
            this.Name = "EtherSamResultSummaryPage";
            this.Size = new System.Drawing.Size(662, 408);
            this.m_subTestSelector.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Strip holding the subtest label and the two table buttons. UpdateTestDisplay uses its
        /// visibility to tell the locked layout from the normal one.
        /// </summary>
        private GradientStrip m_subTestSelector;

        private PushDownButton m_pbtnNetworkTest;
        private PushDownButton m_pbtnServicesTest;
        private A200CompUILabel m_lblStartLabel;
        private A200CompUITextBox m_startTime;
        private A200CompUILabel m_lblSubTest;
        private A200CompUILabel m_lblDTSRemote;
        private A200CompUILabel m_LockImage;

        /* ListView DataGrid UI Element */
        private XSortableDetailedListView m_servicesTestdataGridResult;
        /// <summary>
        /// Both grids occupy the same place, so the buttons and the setting make at most one of
        /// them visible at a time.
        /// </summary>
        private XSortableDetailedListView m_NetworkConfigTestDataGridResult;
        private ScrollerControl m_servicesTestdataGridScroller;
        private ScrollerControl m_networkConfigTestdataGridScroller;
        /// <summary>
        /// Pass/fail indicators set by UpdateTestVerdictsAndStatus and made read-only by the locked
        /// layout.
        /// </summary>
        private A200CompUIPassFailIndicator m_servicesResultStatus;
        private A200CompUIPassFailIndicator m_networkResultStatus;

        private A200CompUILabel m_lblNetworkTest;
        private A200CompUILabel m_lblServices;
        private A200CompUIReadOnlyTextBox m_txtServices;
        private A200CompUIReadOnlyTextBox m_txtNetworkConfig;

        /// <summary>
        /// Header labels drawn in front of the grids. The two table builders rewrite their
        /// positions and widths, and UpdateTableHeaders sets their texts.
        /// </summary>
        private A200CompUILabel m_lblServiceName;
        private A200CompUILabel m_lblDirection;
        private A200CompUILabel m_lblMaxJitter;
        private A200CompUILabel m_lblFrameLoss;
        private A200CompUILabel m_lblRTLatency;
        private A200CompUILabel m_lblMaxThroughput;
        private A200CompUILabel m_lblServiceVerdict;

        #endregion
    }

    #endregion
}

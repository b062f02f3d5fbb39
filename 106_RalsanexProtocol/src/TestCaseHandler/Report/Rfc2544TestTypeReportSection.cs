/*
 * Builds the test configuration part of an RFC 2544 report out of the application's page models.
 * The constructor fetches ten page models by type, refreshes each with Update, sets the expert
 * throughput model's unit from the scenario's current rate unit, and then calls
 * AddConfigReportSection. That method reads the overview page model's status flags and adds one
 * titled section per enabled test: throughput, back-to-back, frame loss and latency. Each section
 * wraps a table whose rows are written by AddReportRow. When dual testing is on and remote testing
 * is off, a Local/Remote header row is added and a third column of remote values is filled. For
 * TXT output every row label is indented by two spaces.
 */
using System;
using System.Linq;
using System.Text;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rfc.Presentation;
using BandwidthRateUnit = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit;
using PortSpeed = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Report section whose children are the per-test configuration tables. All content is built
    /// inside the constructor, so the report shows the page model values as they stood at
    /// construction time.
    /// </summary>
    public class Rfc2544TestTypeReportSection : ReportSection
    {
        #region Constants
        /// <summary>
        /// Appended to every row label, so a label reads like "Test time:".
        /// </summary>
        private const string COLON_SEPERATOR = ":";
        /// <summary>
        /// Prefixed to row labels only when m_fileType is TXT, so the labels sit indented under the
        /// section title in plain text output.
        /// </summary>
        private const string DOUBLEBLANKSPACE = "  ";
        #endregion

        #region Fields
        /// <summary>
        /// Supplies the test time and the maximum rate values (local and Flow2) for the throughput
        /// table.
        /// </summary>
        private readonly Rfc2544ThroughputPageModel m_rfc2544ThroughputPageModel;
        /// <summary>
        /// Supplies the maximum burst duration, its label and its value, for the back-to-back
        /// table.
        /// </summary>
        private readonly Rfc2544BackToBackPageModel m_rfc2544BackToBackPageModel;
        /// <summary>
        /// Supplies the test time and the maximum rate values (local and remote) for the frame loss
        /// table.
        /// </summary>
        private readonly Rfc2544FrameLossPageModel m_rfc2544FrameLossPageModel;
        /// <summary>
        /// Supplies the test time and the global and remote maximum rate values for the latency
        /// table.
        /// </summary>
        private readonly Rfc2544LatencyPageModel m_rfc2544LatencyPageModel;
        /// <summary>
        /// Supplies the throughput verdict threshold values. The constructor also overwrites its
        /// UnitTyped from the scenario's rate unit.
        /// </summary>
        private readonly ExpertModeRfc2544ThroughputPageModel m_expertModeRfc2544ThroughputPageModel;
        /// <summary>
        /// Its selected speed is cast to PortSpeed and passed to every rate conversion GetValue
        /// call in the report.
        /// </summary>
        private readonly EthernetPortPageModel m_portPageModel;
        private readonly ExpertModeRfc2544BackToBackPageModel m_expertModeRfc2544BackToBackPageModel;
        private readonly ExpertModeRfc2544FrameLossPageModel m_expertModeRfc2544FrameLossPageModel;
        /// <summary>
        /// Decides which test sections appear, through their status flags, and whether the remote
        /// column is filled, through the dual and remote test status flags. It also supplies the
        /// unit text for rate labels.
        /// </summary>
        private readonly Rfc2544OverviewPageModel m_rfc2544OverviewPageModel;
        private readonly ExpertModeRfc2544LatencyPageModel m_expertModeRfc2544LatencyPageModel;
        /// <summary>
        /// Supplies CurrentRateUnit, which sets both the unit text in the rate labels and the unit
        /// most rate values are converted into.
        /// </summary>
        private readonly IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;
        /// <summary>
        /// Chosen report output format. Here it only affects whether labels get the two-space
        /// indent.
        /// </summary>
        public readonly EReportFileType m_fileType;
        #endregion

        #region Constructors
        /// <summary>
        /// Order matters: page models are fetched, then updated, then the throughput unit is set,
        /// and only then is the content built. AddConfigReportSection reads values that depend on
        /// the earlier steps.
        /// </summary>
        public Rfc2544TestTypeReportSection(IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider,
            IPageModelProvider provider, ICommonServicesProvider servicesProvider, EReportFileType fileType)
            : base(provider, servicesProvider)
        {
            // The section title is the localized "test configuration" string from the design
            // language resources.
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.TestConfiguration");
            m_rfc2544ScenarioUIElementsProvider = scenarioUIElementsProvider;
            //RFC2544 page models from pagemodelprovider
            var rfc2544ThroughPageModelId = new PageModelID(typeof(Rfc2544ThroughputPageModel), 1);
            // Each page model is requested with instance index 1. The result is then cast
            // explicitly, so a model of another type from the provider would throw
            // InvalidCastException here.
            m_rfc2544ThroughputPageModel = (Rfc2544ThroughputPageModel)PageModelProvider.GetPageModel(rfc2544ThroughPageModelId);

            var rfc2544BackToBackPageId = new PageModelID(typeof(Rfc2544BackToBackPageModel), 1);
            m_rfc2544BackToBackPageModel = (Rfc2544BackToBackPageModel)PageModelProvider.GetPageModel(rfc2544BackToBackPageId);

            var rfc2544FrameLossPageId = new PageModelID(typeof(Rfc2544FrameLossPageModel), 1);
            m_rfc2544FrameLossPageModel = (Rfc2544FrameLossPageModel)PageModelProvider.GetPageModel(rfc2544FrameLossPageId);

            var rfc2544LatencyPageId = new PageModelID(typeof(Rfc2544LatencyPageModel), 1);
            m_rfc2544LatencyPageModel = (Rfc2544LatencyPageModel)PageModelProvider.GetPageModel(rfc2544LatencyPageId);

            var expertModeRfc2544ThroughId = new PageModelID(typeof(ExpertModeRfc2544ThroughputPageModel), 1);
            m_expertModeRfc2544ThroughputPageModel = (ExpertModeRfc2544ThroughputPageModel)PageModelProvider.GetPageModel(expertModeRfc2544ThroughId);

            var portPageModelId = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(portPageModelId);

            var expertModeRfc2544BackToBackId = new PageModelID(typeof(ExpertModeRfc2544BackToBackPageModel), 1);
            m_expertModeRfc2544BackToBackPageModel = (ExpertModeRfc2544BackToBackPageModel)PageModelProvider.GetPageModel(expertModeRfc2544BackToBackId);

            var rfc2544OverviewPageId = new PageModelID(typeof(Rfc2544OverviewPageModel), 1);
            m_rfc2544OverviewPageModel = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(rfc2544OverviewPageId);

            var expertModeRfc2544FrameLossId = new PageModelID(typeof(ExpertModeRfc2544FrameLossPageModel), 1);
            m_expertModeRfc2544FrameLossPageModel = (ExpertModeRfc2544FrameLossPageModel)PageModelProvider.GetPageModel(expertModeRfc2544FrameLossId);

            var expertModeRfc2544LatencyId = new PageModelID(typeof(ExpertModeRfc2544LatencyPageModel), 1);
            m_expertModeRfc2544LatencyPageModel = (ExpertModeRfc2544LatencyPageModel)PageModelProvider.GetPageModel(expertModeRfc2544LatencyId);

            m_fileType = fileType;

            //will used to get all view property values and eliminates the use of condition for port and rate
            m_rfc2544BackToBackPageModel.Update();
            // Every page model fetched above is updated before any value is read from it, the
            // overview model included.
            m_rfc2544FrameLossPageModel.Update();
            m_rfc2544LatencyPageModel.Update();
            m_rfc2544ThroughputPageModel.Update();
            m_portPageModel.Update();
            m_expertModeRfc2544ThroughputPageModel.Update();
            m_expertModeRfc2544BackToBackPageModel.Update();
            m_expertModeRfc2544FrameLossPageModel.Update();
            m_expertModeRfc2544LatencyPageModel.Update();
            // The overview model is refreshed too, since its status flags and threshold unit drive
            // the whole layout in AddConfigReportSection.
            m_rfc2544OverviewPageModel.Update();

            // The expert throughput unit is only remapped when a scenario provider is given.
            // Percent maps to the percent unit, fps maps to the fps unit, and any other rate unit
            // falls to bps.
            if (scenarioUIElementsProvider != null)
                switch (this.m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit)
                {
                    case BandwidthRateUnit.Percent:
                        m_expertModeRfc2544ThroughputPageModel.UnitTyped.Value = SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitPercent;
                        break;
                    case BandwidthRateUnit.fps:
                        m_expertModeRfc2544ThroughputPageModel.UnitTyped.Value = SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitFps;
                        break;
                    // Every rate unit other than Percent and fps, for example Mbps, ends up as the
                    // bps throughput unit.
                    default:
                        m_expertModeRfc2544ThroughputPageModel.UnitTyped.Value = SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitBps;
                        break;
                }

            // Add the config section to the root section
            AddConfigReportSection();
        }
        #endregion

        #region Functions - Private

        /// <summary>
        /// Builds the report content. Four test sections, each gated by an overview status flag,
        /// are appended to this section in the order throughput, back-to-back, frame loss, latency.
        /// Each section is its own nested title section and table. A Local/Remote header table goes
        /// ahead of them in dual-port mode.
        /// </summary>
        private void AddConfigReportSection()
        {
            // The port speed is read once here for the throughput maximum rate row. The later rows
            // cast SpeedTyped.SelectedValue again in place.
            PortSpeed port = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue);
            // This starts from the integer "Rfc2544_RateUnit" setting cast to BandwidthRateUnit.
            // In the end bwUnit is only used to convert the latency maximum rate values.
            BandwidthRateUnit bwUnit = (BandwidthRateUnit)((Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<int>)Services.SettingManager.GetSuiSetting("Rfc2544_RateUnit")).Value;
            if (m_rfc2544OverviewPageModel != null)
            {
                // The overview's throughput threshold unit overrides the setting. Bps becomes Mbps
                // and Percent becomes Percent, while any other unit leaves the setting's value in
                // bwUnit.
                ERFC2544ThroughputUnit unit = m_rfc2544OverviewPageModel.InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance.Unit;
                switch (unit)
                {
                    case ERFC2544ThroughputUnit.RFC2544ThroughputUnitBps:
                        bwUnit = BandwidthRateUnit.Mbps;
                        break;
                    case ERFC2544ThroughputUnit.RFC2544ThroughputUnitPercent:
                        bwUnit = BandwidthRateUnit.Percent;
                        break;
                }
            }

            // Created with no children and appended last, after all the test sections.
            ReportSection testTypeReportSection = new ReportSection(Services);
            ReportSection rfc2544ThroughputSection = new ReportSection(Services);
            // The first size is the row count, matching the three AddReportRow calls for
            // throughput. Three columns give label, local and remote.
            ReportTable throughputReportTable = new ReportTable(Services, 3, 3);
            ReportSection rfc2544OverviewThroughputSection = new ReportSection(Services);
            ReportSection rfc2544Backtoback = new ReportSection(Services);
            ReportSection rfc2544OverviewBackToBackSection = new ReportSection(Services);
            // Two rows, because the back-to-back section writes only burst duration and verdict
            // threshold.
            ReportTable b2bReportTable = new ReportTable(Services, 2, 3);
            ReportSection rfc2544FLReportSection = new ReportSection(Services);
            ReportSection rfc2544OverviewFLSection = new ReportSection(Services);
            ReportTable flReportTable = new ReportTable(Services, 3, 3);
            ReportSection rfc2544LatencyReportSection = new ReportSection(Services);
            ReportSection rfc2544OverviewLatencySection = new ReportSection(Services);
            ReportTable latencyTable = new ReportTable(Services, 3, 3);


            //Get local and remote common overview
            if (m_rfc2544OverviewPageModel != null)
            {
                //for dualport case
                if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
                {
                    String local = Services.Globalization.GetString(LanguageRfc.ID, "Rfc.ERscMode.Local");
                    String remote = Services.Globalization.GetString(LanguageRfc.ID, "Rfc.ERscMode.Remote");

                    ReportSection rfc2544OverviewSection = new ReportSection(Services);
                    // A one-row, three-column header table whose cells are all read only.
                    ReportTable rfc2544OverviewReportTable = new ReportTable(Services, 1, 3, false,false);
                    // The empty first cell sits above the label column, so "Local" and "Remote"
                    // head columns 1 and 2.
                    rfc2544OverviewReportTable[0][0] = new ReportTableRowItem("");
                    rfc2544OverviewReportTable[0].State = EObjectState.ObjectStateReadOnly;
                    rfc2544OverviewReportTable[0][1] = new ReportTableRowItem(local);
                    rfc2544OverviewReportTable[0][1].State = EObjectState.ObjectStateReadOnly;
                    rfc2544OverviewReportTable[0][2] = new ReportTableRowItem(remote);
                    rfc2544OverviewReportTable[0][2].State = EObjectState.ObjectStateReadOnly;
                    rfc2544OverviewSection.AddComponent(rfc2544OverviewReportTable);
                    AddComponent(rfc2544OverviewSection);
                }

                //For Throughput section
                //Add the heading
                if (m_rfc2544OverviewPageModel != null && m_rfc2544OverviewPageModel.ThroughputStatus != null && m_rfc2544OverviewPageModel.ThroughputStatus.Value)
                {
                    string value = Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput");
                    // The localized test type name becomes the section title. The same variable is
                    // then reused for each row label.
                    rfc2544ThroughputSection.Title = value;

                    if (m_fileType == EReportFileType.TXT)
                        value = DOUBLEBLANKSPACE + m_rfc2544ThroughputPageModel.StringLoader.TestTime + COLON_SEPERATOR;
                    else
                        value = m_rfc2544ThroughputPageModel.StringLoader.TestTime + COLON_SEPERATOR;
                    // Test time has no separate remote value, so the same string and state are
                    // passed for both the local and remote columns.
                    string strColBlock1 = m_rfc2544ThroughputPageModel.TestTime.Value;
                    EObjectState state = (EObjectState)(m_rfc2544ThroughputPageModel.TestTime.DisplayState);
                    int rowIndex = 0;
                    // Row 0 holds the test time. With dual-port on, cells [0][1] and [0][2] get
                    // the same value.
                    AddReportRow(rowIndex, value, strColBlock1, strColBlock1, state, state, ref throughputReportTable);

                    if (m_fileType == EReportFileType.TXT)
                        value = DOUBLEBLANKSPACE + String.Format("{0} ({1})", m_rfc2544ThroughputPageModel.StringLoader.MaximumRate,
                            m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit)) + COLON_SEPERATOR;
                    else
                        value = String.Format("{0} ({1})", m_rfc2544ThroughputPageModel.StringLoader.MaximumRate,
                            m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit)) + COLON_SEPERATOR;
                    // Maximum rate values are converted for the port speed and current rate unit.
                    // Local comes from MaximumRate and remote from MaximumRateFlow2, each with its
                    // own display state.
                    strColBlock1 = m_rfc2544ThroughputPageModel.MaximumRate.GetValue(port, m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit);
                    string strColBlock2 = m_rfc2544ThroughputPageModel.MaximumRateFlow2.GetValue(port, m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit);
                    state = (EObjectState)(m_rfc2544ThroughputPageModel.MaximumRate.DisplayState);
                    var stateRemote = m_rfc2544ThroughputPageModel.MaximumRateFlow2.DisplayState;
                    rowIndex++;
                    AddReportRow(rowIndex, value, strColBlock1, strColBlock2, state, (EObjectState)(stateRemote), ref throughputReportTable);

                    // Unlike the maximum rate label, the verdict threshold label has no space
                    // before the unit in parentheses.
                    if (m_fileType == EReportFileType.TXT)
                        value = DOUBLEBLANKSPACE + String.Format("{0}({1})", m_expertModeRfc2544ThroughputPageModel.StringLoader.VerdictThreshold,
                            m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit)) + COLON_SEPERATOR;
                    else
                        value = String.Format("{0}({1})", m_expertModeRfc2544ThroughputPageModel.StringLoader.VerdictThreshold,
                            m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit)) + COLON_SEPERATOR;

                    // The throughput thresholds are converted with the same port speed and current
                    // rate unit as the maximum rate row. Flow2 again supplies the remote column.
                    strColBlock1 = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit);
                    strColBlock2 = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverageFlow2.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit);
                    state = (EObjectState)(m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.DisplayState);
                    stateRemote = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverageFlow2.DisplayState;
                    rowIndex++;
                    AddReportRow(rowIndex, value, strColBlock1, strColBlock2, state, (EObjectState)(stateRemote), ref throughputReportTable);

                    // Nesting is title section, then inner section, then table. The titled section
                    // is then appended to this report section.
                    rfc2544ThroughputSection.AddComponent(rfc2544OverviewThroughputSection);
                    rfc2544OverviewThroughputSection.AddComponent(throughputReportTable);
                    AddComponent(rfc2544ThroughputSection);
                }
                //for back to back section
                if (m_rfc2544OverviewPageModel != null)
                {
                    // The back-to-back section appears only when the overview's back-to-back flag
                    // is set.
                    if (m_rfc2544OverviewPageModel.BackToBackStatus.Value)
                    {
                        string value = Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack"); ;
                        rfc2544Backtoback.Title = value;

                        // The burst duration label always carries a fixed "(s)" unit, whatever
                        // rate unit is selected.
                        if (m_fileType == EReportFileType.TXT)
                            value = DOUBLEBLANKSPACE + String.Format("{0} (s)", m_rfc2544BackToBackPageModel.MaxBurstDuration.Label) + COLON_SEPERATOR;
                        else
                            value = String.Format("{0} (s)", m_rfc2544BackToBackPageModel.MaxBurstDuration.Label) + COLON_SEPERATOR;

                        // Burst duration, like test time, fills both value columns with the same
                        // string and state.
                        string strColBlock1 = m_rfc2544BackToBackPageModel.MaxBurstDuration.Value;
                        EObjectState state = (EObjectState)(m_rfc2544BackToBackPageModel.MaxBurstDuration.DisplayState);
                        int rowIndex = 0;
                        AddReportRow(rowIndex, value, strColBlock1, strColBlock1, state, state, ref b2bReportTable);

                        if (m_fileType == EReportFileType.TXT)
                            value = DOUBLEBLANKSPACE + String.Format("{0} (%)", m_expertModeRfc2544BackToBackPageModel.StringLoader.VerdictThreshold) + COLON_SEPERATOR;
                        else
                            value = String.Format("{0} (%)", m_expertModeRfc2544BackToBackPageModel.StringLoader.VerdictThreshold) + COLON_SEPERATOR;
                        // The back-to-back threshold is always converted into Percent, which
                        // matches the fixed "(%)" in its label. The current rate unit is not used
                        // here.
                        strColBlock1 = m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), BandwidthRateUnit.Percent);//set the value from the model
                        string strColBlock2 = m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverageRemote.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), BandwidthRateUnit.Percent);
                        state = (EObjectState)(m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage.DisplayState);
                        var stateRemote = m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverageRemote.DisplayState;
                        rowIndex++;
                        AddReportRow(rowIndex, value, strColBlock1, strColBlock2, state, (EObjectState)(stateRemote), ref b2bReportTable);

                        rfc2544Backtoback.AddComponent(rfc2544OverviewBackToBackSection);
                        rfc2544OverviewBackToBackSection.AddComponent(b2bReportTable);
                        AddComponent(rfc2544Backtoback);
                    }

                    //For FrameLoss Section
                    //Add the heading
                    if (m_rfc2544OverviewPageModel.FrameLossStatus.Value)
                    {
                        // The frame loss section appears only when the overview's frame loss flag
                        // is set.
                        string value = Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss"); ;
                        rfc2544FLReportSection.Title = value;

                        // Here String.Format("{0}") wraps a string that already includes the
                        // colon, so the label text is the same as plain concatenation.
                        if (m_fileType == EReportFileType.TXT)
                            value = DOUBLEBLANKSPACE + String.Format("{0}", m_rfc2544FrameLossPageModel.StringLoader.TestTime + COLON_SEPERATOR);
                        else
                            value = String.Format("{0}", m_rfc2544FrameLossPageModel.StringLoader.TestTime + COLON_SEPERATOR);

                        string strColBlock1 = m_rfc2544FrameLossPageModel.TestTime.Value;
                        EObjectState state = (EObjectState)(m_rfc2544FrameLossPageModel.TestTime.DisplayState);
                        int rowIndex = 0;
                        AddReportRow(rowIndex, value, strColBlock1, strColBlock1, state, state, ref flReportTable);

                        if (m_fileType == EReportFileType.TXT)
                            value = DOUBLEBLANKSPACE + String.Format("{0} ({1})", m_rfc2544FrameLossPageModel.MaximumRate.Label,
                                m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit)) + COLON_SEPERATOR;
                        else
                            value = String.Format("{0} ({1})", m_rfc2544FrameLossPageModel.MaximumRate.Label,
                                m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit)) + COLON_SEPERATOR;
                        // The frame loss maximum rate follows the throughput pattern: port speed
                        // plus current rate unit, with MaximumRateRemote for the remote column.
                        strColBlock1 = m_rfc2544FrameLossPageModel.MaximumRate.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue),m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit);
                        state = (EObjectState)(m_rfc2544FrameLossPageModel.MaximumRate.DisplayState);
                        string strColBlock2 = m_rfc2544FrameLossPageModel.MaximumRateRemote.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit);
                        var stateRemote = m_rfc2544FrameLossPageModel.MaximumRateRemote.DisplayState;
                        rowIndex++;
                        AddReportRow(rowIndex, value, strColBlock1, strColBlock2, state, (EObjectState)(stateRemote), ref flReportTable);

                        if (m_fileType == EReportFileType.TXT)
                            value = DOUBLEBLANKSPACE + String.Format("{0} (%)", m_expertModeRfc2544FrameLossPageModel.StringLoader.VerdictThreshold) + COLON_SEPERATOR;
                        else
                            value = String.Format("{0} (%)", m_expertModeRfc2544FrameLossPageModel.StringLoader.VerdictThreshold) + COLON_SEPERATOR;
                        // Frame loss thresholds use the raw Value strings with no port speed or
                        // unit conversion, labelled with a fixed "(%)".
                        strColBlock1 = m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage.Value;
                        state = (EObjectState)(m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage.DisplayState);
                        strColBlock2 = m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverageRemote.Value;
                        stateRemote = m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverageRemote.DisplayState;
                        rowIndex++;
                        AddReportRow(rowIndex, value, strColBlock1, strColBlock2, state, (EObjectState)(stateRemote), ref flReportTable);

                        rfc2544FLReportSection.AddComponent(rfc2544OverviewFLSection);
                        rfc2544OverviewFLSection.AddComponent(flReportTable);
                        AddComponent(rfc2544FLReportSection);
                    }
                    //For Latency Section
                    //Add the heading
                    if (m_rfc2544OverviewPageModel.LatencyStatus.Value)
                    {
                        // The latency section appears only when the overview's latency flag is
                        // set.
                        string value = Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency");
                        rfc2544LatencyReportSection.Title = value;
                        if (m_fileType == EReportFileType.TXT)
                            value = DOUBLEBLANKSPACE + String.Format("{0}", m_rfc2544LatencyPageModel.StringLoader.TestTime + COLON_SEPERATOR);
                        else
                            value = String.Format("{0}", m_rfc2544LatencyPageModel.StringLoader.TestTime + COLON_SEPERATOR);
                        string strColBlock1 = m_rfc2544LatencyPageModel.TestTime.Value;
                        EObjectState state = (EObjectState)(m_rfc2544LatencyPageModel.TestTime.DisplayState);
                        int rowIndex = 0;
                        AddReportRow(rowIndex, value, strColBlock1, strColBlock1, state, state, ref latencyTable);

                        if (m_fileType == EReportFileType.TXT)
                            value = DOUBLEBLANKSPACE + String.Format("{0} ({1})", m_rfc2544LatencyPageModel.MaximumRateGlobal.Label,
                                m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit)) + COLON_SEPERATOR;
                        else
                            value = String.Format("{0} ({1})", m_rfc2544LatencyPageModel.MaximumRateGlobal.Label,
                                m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit)) + COLON_SEPERATOR;
                        // The latency maximum rate values are converted into bwUnit, taken from
                        // the setting or the overview threshold unit. The unit text in their label
                        // comes from CurrentRateUnit.
                        strColBlock1 = m_rfc2544LatencyPageModel.MaximumRateGlobal.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), bwUnit);
                        state = (EObjectState)(m_rfc2544LatencyPageModel.MaximumRateGlobal.DisplayState);
                        string strColBlock2 = m_rfc2544LatencyPageModel.MaximumRateRemote.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), bwUnit);
                        var stateRemote = m_rfc2544LatencyPageModel.MaximumRateRemote.DisplayState;
                        rowIndex++;
                        AddReportRow(rowIndex, value, strColBlock1, strColBlock2, state, (EObjectState)(stateRemote), ref latencyTable);

                        if (m_fileType == EReportFileType.TXT)
                            value = DOUBLEBLANKSPACE + String.Format("{0} (ms)", m_expertModeRfc2544LatencyPageModel.StringLoader.VerdictThreshold) + COLON_SEPERATOR;
                        else
                            value = String.Format("{0} (ms)", m_expertModeRfc2544LatencyPageModel.StringLoader.VerdictThreshold) + COLON_SEPERATOR;
                        // The latency threshold is converted into milliseconds, matching the
                        // "(ms)" in its label.
                        strColBlock1 = m_expertModeRfc2544LatencyPageModel.GlobalThresholdAverage.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), SuiConversionEthernet.RfcLatencyResultsUnits.ms);
                        state = (EObjectState)(m_expertModeRfc2544LatencyPageModel.GlobalThresholdAverage.DisplayState);
                        // The remote column for the latency threshold repeats the local value, and
                        // its state is fixed to editable, cast through DisplayState back to
                        // EObjectState.
                        stateRemote = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(EObjectState.ObjectStateEditable);
                        rowIndex++;
                        AddReportRow(rowIndex, value, strColBlock1, strColBlock1, state, (EObjectState)(stateRemote), ref latencyTable);

                        rfc2544LatencyReportSection.AddComponent(rfc2544OverviewLatencySection);
                        rfc2544OverviewLatencySection.AddComponent(latencyTable);
                        AddComponent(rfc2544LatencyReportSection);
                    }
                }
            }
            // Appended after every test section, with no components of its own.
            AddComponent(testTypeReportSection);
        }

        /// <summary>
        /// Writes one table row. Column 0 holds the label, marked unapplicable. In dual-port mode,
        /// columns 1 and 2 get the local and remote values with their own states. Otherwise only
        /// column 1 is written and column 2 is left untouched. For example, with dual-port on and
        /// currentIndex 1 in the throughput table, cell [1][1] gets the MaximumRate text and cell
        /// [1][2] gets the MaximumRateFlow2 text.
        /// </summary>
        private void AddReportRow(int currentIndex, string columnName, string value, string valueRemote, EObjectState state, EObjectState stateRemote, ref ReportTable reportTable)
        {
            reportTable[currentIndex][0] = new ReportTableRowItem(columnName) { State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateUnapplicable };
            // Dual-port mode means dual testing is on and remote testing is off. It is checked
            // again for every row against the overview model.
            if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
            {
                reportTable[currentIndex][1] = new ReportTableRowItem(value) { State = state };
                reportTable[currentIndex][2] = new ReportTableRowItem(valueRemote) { State = stateRemote };
            }
            else
                reportTable[currentIndex][1] = new ReportTableRowItem(value) { State = state };
        }
        #endregion
    }
}

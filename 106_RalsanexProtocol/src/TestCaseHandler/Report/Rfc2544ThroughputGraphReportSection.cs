/*
 * Builds a report section that lists RFC 2544 throughput averages for each user frame size. The
 * constructor fetches four page models (each with instance number 1) and refreshes them with
 * Update. It builds the table only when the overview model's throughput status is true. Rows have
 * a frame-size label plus one result column, or two result columns (local-to-remote and
 * remote-to-local) when a dual test runs locally, meaning dual is true and remote is false. Each
 * value is rendered with the port speed, unit and RFC layer taken from the scenario provider and
 * the expert page model, and the table is wrapped in a titled outer section.
 */
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.A300.Ethernet;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
	internal class Rfc2544ThroughputGraphReportSection : ReportSection
	{
        private const string COLON_SEPERATOR = ":";
        private const string BLANK_SPACE = " ";
		private readonly Rfc2544OverviewPageModel m_overviewPageModel;
        private readonly Rfc2544ThroughputPageModel m_throughputPageModel;
        private readonly EthernetPortPageModel m_portPageModel;
        private readonly ExpertModeRfc2544ThroughputPageModel m_expertModeThroughputPageModel;
        /// <summary>
        /// Not readonly because SetThroughputRateUnitToRfcUnit assigns it just before the table is
        /// built; GetValue reads it for every result cell.
        /// </summary>
        private RfcUnits m_rfcThroughputUnits;
        private readonly IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;
        private readonly PortSpeed m_speed;

        public Rfc2544ThroughputGraphReportSection(IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
		{
            m_throughputPageModel = (Rfc2544ThroughputPageModel) PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544ThroughputPageModel), 1));
            m_overviewPageModel = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544OverviewPageModel), 1));
            m_portPageModel = (EthernetPortPageModel) PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
            m_expertModeThroughputPageModel = (ExpertModeRfc2544ThroughputPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544ThroughputPageModel), 1));

			m_rfc2544ScenarioUIElementsProvider = scenarioUIElementsProvider;
            // A plain enum cast of the provider's current speed; the numeric value is kept as is
            // and passed to every GetValue call.
            m_speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_rfc2544ScenarioUIElementsProvider.CurrentSpeed);

            // All four models are refreshed before the status flags are read, so the check below
            // and the table contents use current values.
            m_expertModeThroughputPageModel.Update();
            m_throughputPageModel.Update();
            m_overviewPageModel.Update();
            m_portPageModel.Update();

            // When throughput status is false, nothing is added and this section stays empty.
            if (m_overviewPageModel.ThroughputStatusTyped.Value)
		    {
                AddReportSectionThroughputStatistic();
		    }
		}

        /// <summary>
        /// Maps the scenario provider's bandwidth unit onto the matching RfcUnits member. A unit
        /// outside these four cases leaves the field unchanged, which is the enum's default value
        /// if it was never set.
        /// </summary>
        private void SetThroughputRateUnitToRfcUnit()
        {
            switch (m_rfc2544ScenarioUIElementsProvider.CurrentThroughputRateUnit)
            {
                case global::Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent:
                    m_rfcThroughputUnits = RfcUnits.Percent;
                    break;
                case global::Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Mbps:
                    m_rfcThroughputUnits = RfcUnits.Mbps;
                    break;
                case global::Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Gbps:
                    m_rfcThroughputUnits = RfcUnits.Gbps;
                    break;
                case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.fps:
                    m_rfcThroughputUnits = RfcUnits.fps;
                    break;
            }
        }

        protected virtual void AddReportSectionThroughputStatistic()
        {
            // Must run before the row loop, because every GetValue call below reads
            // m_rfcThroughputUnits.
            SetThroughputRateUnitToRfcUnit();            
                    
            // The list's SelectedIndex is cast numerically, so index 0 becomes the Rfc2544Layer
            // member with value 0, and so on.
            var selectedRFCLayer = (Rfc2544Layer)m_expertModeThroughputPageModel.RFCLayer.SelectedIndex;
            
            // The unit label is looked up by the enum member's name string and is used only in the
            // outer section title.
            string throughputUnitString = m_throughputPageModel.StringLoader.GetRfcUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentThroughputRateUnit.ToString());

            var reportSection = new ReportSection(Services);
            var reportTable = new ReportTable(Services, 0, 0, false, false);
            
            // The header row is added only in the local dual-test case, where two direction
            // columns follow; its first cell holds a "." over the frame-size column.
            if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
            {
                var headerRow = new ReportTableRow(3, Services);
                
                headerRow[0] = new ReportTableRowItem(".");
                headerRow[1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.LocalToRemote"));
                headerRow[2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.RemoteToLocal"));

                headerRow.State = global::Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;

                reportTable.AddComponent(headerRow);
            }
            
            // Runs once per configured user frame size; a quantity of 0 yields no data rows. Each
            // pass adds a one-cell blank spacer row, then a data row. For example, 3 frame sizes
            // give 6 rows, plus the header in the dual case.
            for (int i = 0; i < m_overviewPageModel.UserFrameSizeQuantityTyped.Value; i++)
            {
                var reportTableRow2 = new ReportTableRow(1, Services);

                reportTableRow2[0] = new ReportTableRowItem( " " );
                reportTable.AddComponent(reportTableRow2);

                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    var reportTableRow = new ReportTableRow(3, Services);
                    // The loop index is cast to both Rfc2544FrameSize and Rfc2544UserFrameSize, so
                    // the label and the result for row i are matched by the same numeric value.
                    reportTableRow[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)i).Value + ":");
                    reportTableRow[1] = new ReportTableRowItem(m_throughputPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)i).GetValue(m_speed, m_rfcThroughputUnits, selectedRFCLayer));
                    // Each cell's state is copied from the result element's DisplayState, so the
                    // report shows the same state the result carries.
                    reportTableRow[1].State = ((global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughputPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)i).DisplayState));
                    // The third column uses the overload that takes Rfc2544FlowDirectionFlow2; the
                    // second column uses the overload without a direction.
                    reportTableRow[2] = new ReportTableRowItem(m_throughputPageModel.GetAverageResultModelElement(global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)i).GetValue(m_speed, m_rfcThroughputUnits,  selectedRFCLayer));
                    reportTableRow[2].State = ((global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughputPageModel.GetAverageResultModelElement(global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)i).DisplayState));

                    reportTableRow.State = global::Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;

                    reportTable.AddComponent(reportTableRow);
                }
                else
                {
                    var reportTableRow = new ReportTableRow(2, Services);
                    reportTableRow[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)i).Value + ":");
                    reportTableRow[1] = new ReportTableRowItem(m_throughputPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)i).GetValue(m_speed, m_rfcThroughputUnits, selectedRFCLayer));
                    reportTableRow[1].State = ((global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughputPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)i).DisplayState));
                    
                    reportTableRow.State = global::Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;

                    reportTable.AddComponent(reportTableRow);
                }
            }               

            reportSection.AddComponent(reportTable);                

            // The same SelectedIndex is cast again, this time to ERFC2544Layer, because the layer
            // text for the title is looked up by that enum's member name.
            var reportSection2 = new ReportSection(Services);
            var selectedRFCLayer1 = (global::Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer)m_expertModeThroughputPageModel.RFCLayer.SelectedIndex;
            var title = m_expertModeThroughputPageModel.StringLoader.GetRFCLayerItem(selectedRFCLayer1.ToString());

            // Produces a title such as "<throughput test name> (<unit>,<layer> <layer word>)".
            reportSection2.Title = Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput") 
                + string.Format(" ({0},{1} {2})", throughputUnitString, title, Services.Globalization.GetString(LanguageRfc.ID, "Rfc.Result.Layer"));

            // The table's section is nested inside the titled section, and only that outer section
            // is added to this one.
            reportSection2.AddComponent(reportSection);

            AddComponent(reportSection2);
        }
	}
}

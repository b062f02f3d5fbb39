/*
 * Builds the report block for the RFC 2544 latency test. The constructor fetches and refreshes the
 * setup-page latency, overview and port models, then adds a section only if the overview's latency
 * status is set. For each user frame size, the section lists a spacer row and a two-cell row
 * holding the frame size and the average latency; there is no direction column. The result unit
 * and the latency mode are read from saved settings and shape both the values and the title.
 */
namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.Presentation.CF;
    using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
    using Ralsanex.Protocol.Design.Report;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Port.Presentation;
    using Ralsanex.Protocol.Rfc.Presentation;

    internal class Rfc2544LatencyReportSection : ReportSection
    {
        // Models
        private readonly Rfc2544OverviewPageModel          m_overviewPageModel;
        private readonly Rfc2544LatencyPageModel           m_latencyPageModel;
        private readonly EthernetPortPageModel             m_portPageModel;

        // String separators
        private const    string                            COLON_SEPERATOR = ":";
        private const    string                            BLANK_SPACE     = " ";

        /// <summary>
        /// Takes no scenario provider, since nothing in the latency rows depends on port speed or
        /// rate unit.
        /// </summary>
        public Rfc2544LatencyReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // Initialize Models
            PageModelID latencyModelID       = new PageModelID(typeof(Rfc2544LatencyPageModel),       (int)RfcMainViewID.MAIN_SETUP_PAGE);
            m_latencyPageModel               = (Rfc2544LatencyPageModel)PageModelProvider.GetPageModel(latencyModelID);

            PageModelID overviewPageModelID  = new PageModelID(typeof(Rfc2544OverviewPageModel),      (int)RfcMainViewID.MAIN_SETUP_PAGE);
            m_overviewPageModel              = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(overviewPageModelID);

            PageModelID portPageModelId      = new PageModelID(typeof(EthernetPortPageModel),          (int)PortMainViewID.MAIN_SETUP_PAGE);
            m_portPageModel                  = (EthernetPortPageModel)PageModelProvider.GetPageModel(portPageModelId);

            // All three models are refreshed before any row is read.
            m_latencyPageModel.Update();
            m_overviewPageModel.Update();
            m_portPageModel.Update();

            // Add statistics
            if (m_overviewPageModel.LatencyStatus.Value)
            {
                // When latency is off, no components are added.
                AddReportSectionLatencyStatistic();
            }
        }

        protected virtual void AddReportSectionLatencyStatistic()
        {
            // Statistic (cell) which is always visible

            RfcLatencyResultsUnits currentResultsUnit = (RfcLatencyResultsUnits)((SuiSetting<int>)Services.SettingManager.GetSuiSetting("Rfc2544Latency_ResultUnit")).Value;
            
            // Both settings are read by name, cast to int settings and then to enums, so the
            // stored ints must match RfcLatencyResultsUnits and Rfc2544LatencyMode values. They
            // are read once per build and used for every row and for the title.
            Rfc2544LatencyMode currentMode = (Rfc2544LatencyMode)((SuiSetting<int>)Services.SettingManager.GetSuiSetting("Rfc2544Latency_Mode")).Value;

            ReportSection latencyStatisticSection = new ReportSection(Services);

            ReportTable   latencyStatisticTable = new ReportTable(Services, 0, 0, false, false);

            // Each frame size gives a spacer row, then a value row; for example, a quantity of 4
            // gives 8 rows. k is cast to both frame-size enums, so their values must line up from
            // 0.
            for (int k = 0; k < m_overviewPageModel.UserFrameSizeQuantityTyped.Value; k++)
            {
                // Empty statistic (cell) with a button in normal state used for formatting
                ReportTableRow statisticRowEmpty = new ReportTableRow(1, Services);
                statisticRowEmpty[0] = new ReportTableRowItem(BLANK_SPACE);

                ReportTableRow statisticRow = new ReportTableRow(2, Services);
                statisticRow[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)k).Value + COLON_SEPERATOR);
                // The average is formatted for the chosen mode and unit, and the cell state
                // follows the element's DisplayState.
                statisticRow[1] = new ReportTableRowItem(m_latencyPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)k).GetValue(currentMode, currentResultsUnit));
                statisticRow[1].State = (EObjectState)(m_latencyPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)k).DisplayState);
                statisticRow.State = EObjectState.ObjectStateReadOnly | EObjectState.ObjectStateEditable;
                latencyStatisticTable.AddComponent(statisticRowEmpty);
                latencyStatisticTable.AddComponent(statisticRow);
            }

            latencyStatisticSection.AddComponent(latencyStatisticTable);

            ReportSection latencyStatisticDisplayedSection = new ReportSection(Services);
            // The title is the test name plus " (unit, mode)", with both labels looked up by enum
            // name.
            string currentResultsUnitLabel = m_latencyPageModel.StringLoader.GetRfcUnitItem(currentResultsUnit.ToString());
            string latencyModeLabel = m_latencyPageModel.StringLoader.GetModeItem(currentMode.ToString());
            latencyStatisticDisplayedSection.Title = Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency") +
                                                        string.Format(" ({0}, {1})", currentResultsUnitLabel, latencyModeLabel);
            latencyStatisticDisplayedSection.AddComponent(latencyStatisticSection);

            AddComponent(latencyStatisticDisplayedSection);
        }
    }
}

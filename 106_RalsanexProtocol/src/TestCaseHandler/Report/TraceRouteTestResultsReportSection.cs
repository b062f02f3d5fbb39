/*
 * Builds the "test results" part of a trace-route report: a four-column table with a header row
 * and one row per record in the trace-route page model's results table. The constructor sets the
 * localized title, fetches and refreshes the page model, then fills the table. There is no
 * file-type switch, so every format gets the same table.
 */
using System.Collections.ObjectModel;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Instrument;
using Ralsanex.Protocol.Ping.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    public class TraceRouteTestResultsReportSection : ReportSection
    {
        #region Private Local Fields

        private readonly TraceRoutePageModel m_traceRoutePageModel;

        #endregion

        /// <summary>
        /// Initializes a new instance of the TraceRouteTestResultsReportSection class.
        /// </summary>
        /// <param name="provider">The provider<see cref="IPageModelProvider"/></param>
        /// <param name="servicesProvider">The servicesProvider<see cref="ICommonServicesProvider"/></param>
        public TraceRouteTestResultsReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.TestResults");

            var id = new PageModelID(typeof (TraceRoutePageModel), 1);
            var traceRoutePageModel = PageModelProvider.GetPageModel(id) as TraceRoutePageModel;
            m_traceRoutePageModel = traceRoutePageModel;

            // Update runs before the rows are read, so the table reflects the model's refreshed
            // results; a null model from the as-cast above would throw here.
            m_traceRoutePageModel.Update();

            // Virtual call from the constructor; an override runs before a derived class's own
            // constructor body.
            AddReportSectionTraceRouteResults();
        }

        /// <summary>
        /// The AddReportSectionTraceRouteResults.
        /// </summary>
        protected virtual void AddReportSectionTraceRouteResults()
        {
            var testResultSection = new ReportSection(Services);

            // Create data table
            var testResultTable = new ReportTable(Services, 1, 4, false, true);

            // Create headers
            testResultTable[0][0] = new ReportTableRowItem(m_traceRoutePageModel.StringLoader.Number);
            testResultTable[0][1] = new ReportTableRowItem(m_traceRoutePageModel.StringLoader.Status);
            testResultTable[0][2] = new ReportTableRowItem(m_traceRoutePageModel.StringLoader.RepliedFrom);
            testResultTable[0][3] = new ReportTableRowItem(m_traceRoutePageModel.StringLoader.Time);

            // With no records, only the header row is written.
            ReadOnlyCollection<TraceRouteRecord> resultsTable = m_traceRoutePageModel.ResultsTable.Rows;
            if (resultsTable.Count > 0)
            {
                foreach (TraceRouteRecord resultRow in resultsTable)
                {
                    // Row width 4 matches the four header columns created above.
                    var traceRow = new ReportTableRow(4, Services);
                    traceRow[0] = new ReportTableRowItem(resultRow.AttemptNumber.ToString());
                    // Status text comes from the string loader, keyed by the ToString name of
                    // AttemptState.
                    traceRow[1] = new ReportTableRowItem(m_traceRoutePageModel.StringLoader.GetTraceRouteStateItem(resultRow.AttemptState.ToString()));
                    traceRow[2] = new ReportTableRowItem(resultRow.ReplierIp);
                    traceRow[3] = new ReportTableRowItem(resultRow.RoundTrip.ToString());
                    traceRow.State = EObjectState.ObjectStateEditable;
                    testResultTable.AddComponent(traceRow);
                }
            }
            testResultSection.AddComponent(testResultTable);
            AddComponent(testResultSection);
        }
    }
}

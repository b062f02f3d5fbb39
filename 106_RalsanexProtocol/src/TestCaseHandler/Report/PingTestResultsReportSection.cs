/*
 * Produces the "test results" part of a ping report from the rows of the ping page model's results
 * table, one entry per attempt. For every file type except TXT, the constructor renders the
 * results as fixed-width, space-padded text in a single ReportLine and then appends a
 * PingStatisticsReportSection. For TXT it instead builds a six-column ReportTable and adds no
 * statistics section. The IP version read from the Ethernet port page model sets the replier
 * column width in the text form and picks the TTL or HopLimit header in both forms. addTabInString
 * does the padding for every text cell.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Instrument;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using System;
using System.Text;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Ping test results report section class.
    /// </summary>
    public sealed class PingTestResultsReportSection : ReportSection
    {
        #region Private Local Fields

        /// <summary>
        /// Serves two roles: the width of the number column in the text layout and the column count
        /// of the table layout, so changing it affects both.
        /// </summary>
        private const short ID_COL_LENGHT = 6;
        private const short ID_STATUS_LENGHT = 16;
        private const short ID_REPLIER_LENGHT = 19;
        private const short ID_REPLIERIPV6_LENGHT = 42;
        private const short ID_ALL_LENGHT = 9;
        /// <summary>
        /// Explicit CRLF ends each text line whatever the platform's newline is.
        /// </summary>
        private const string NEW_LINE = "\r\n";

        private readonly PingPageModel m_pingPageModel;

        private readonly EthernetPortPageModel m_portPageModel;

        private readonly EIpVersion m_ipVersion;

        private readonly EReportFileType m_fileType;

        #endregion

        /// <summary>
        /// Initializes a new instance of the PingTestResultsReportSection class.
        /// </summary>
        /// <param name="provider">The provider<see cref="IPageModelProvider"/></param>
        /// <param name="servicesProvider">The servicesProvider<see cref="ICommonServicesProvider"/></param>
        /// <param name="fileType">The fileType<see cref="EReportFileType"/></param>
        public PingTestResultsReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider, EReportFileType fileType)
            : base(provider, servicesProvider)
        {
            // The title is the localized "Design.Statistics.TestResults" string and is set before
            // any component is added.
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.TestResults");

            var id = new PageModelID(typeof(PingPageModel), 1);
            var pingPageModel = PageModelProvider.GetPageModel(id) as PingPageModel;
            m_pingPageModel = pingPageModel;

            var id2 = new PageModelID(typeof(EthernetPortPageModel), 1);
            var portPageModel = PageModelProvider.GetPageModel(id2) as EthernetPortPageModel;
            m_portPageModel = portPageModel;

            // The index is cast straight to EIpVersion; anything other than IpVersionV4 gets the
            // IPv6 widths and the HopLimit header in both rendering paths.
            m_ipVersion = (EIpVersion) m_portPageModel.IPVersion.SelectedIndex;
            m_pingPageModel.Update();

            m_fileType = fileType;

            // Non-TXT formats get the padded text block followed by the statistics section; the
            // early return keeps them from also getting the table built for TXT.
            if (m_fileType != EReportFileType.TXT)
            {
                ReportLine pingResultSection = new ReportLine(AddTextPingResultSection(), string.Empty, false,
                                                              Services);
                AddComponent(pingResultSection);
                AddStatisticsReportSection();
                return;
            }
            AddReportSectionPingResults();
        }

        /// <summary>
        /// The AddReportSectionPingResults.
        /// </summary>
        private void AddReportSectionPingResults()
        {
            // Section wrapping the results table; it is added to this section once the table is
            // filled.
            var testResultSection = new ReportSection(Services);

            // Create data table
            var testResultTable = new ReportTable(Services, 1, ID_COL_LENGHT, false, true);

            // Create headers
            testResultTable[0][0] = new ReportTableRowItem(m_pingPageModel.StringLoader.Number);
            // Header row 0 lists number, status, replier, bytes and round-trip time; column 5's
            // header switches between TTL and HopLimit, but the data rows always take the record's
            // Ttl value.
            testResultTable[0][1] = new ReportTableRowItem(m_pingPageModel.StringLoader.Status);
            testResultTable[0][2] = new ReportTableRowItem(m_pingPageModel.StringLoader.RepliedFrom);
            testResultTable[0][3] = new ReportTableRowItem(m_pingPageModel.StringLoader.Bytes);
            testResultTable[0][4] = new ReportTableRowItem(m_pingPageModel.StringLoader.Time);

            if (m_ipVersion == EIpVersion.IpVersionV4)
            {
                testResultTable[0][5] = new ReportTableRowItem(m_pingPageModel.StringLoader.TTL);
            }
            else
            {
                testResultTable[0][5] = new ReportTableRowItem(m_pingPageModel.StringLoader.HopLimit);
            }

            // An empty results table leaves only the header row.
            ReadOnlyCollection<PingRecord> resultsTable = m_pingPageModel.ResultsTable.Rows;
            if (resultsTable.Count > 0)
            {
                foreach (PingRecord resultRow in resultsTable)
                {
                    var pingRow = new ReportTableRow(ID_COL_LENGHT, Services);
                    pingRow[0] = new ReportTableRowItem(resultRow.AttemptNumber.ToString());
                    // Status text is looked up in the string loader by the ToString name of the
                    // attempt state.
                    pingRow[1] = new ReportTableRowItem(m_pingPageModel.StringLoader.GetPingStateItem(resultRow.AttemptState.ToString()));
                    pingRow[2] = new ReportTableRowItem(resultRow.ReplierIp);
                    pingRow[3] = new ReportTableRowItem(resultRow.DataByteCount.ToString());
                    pingRow[4] = new ReportTableRowItem(resultRow.RoundTrip.ToString());
                    pingRow[5] = new ReportTableRowItem(resultRow.Ttl.ToString());
                    pingRow.State = EObjectState.ObjectStateEditable;

                    testResultTable.AddComponent(pingRow);
                }
            }

            testResultSection.AddComponent(testResultTable);
            AddComponent(testResultSection);
        }

        /// <summary>
        /// The AddStatisticsReportSection.
        /// </summary>
        private void AddStatisticsReportSection()
        {
            // Passes the same provider, services and file type on; only the non-TXT constructor
            // path calls this.
            AddComponent(new PingStatisticsReportSection(PageModelProvider, Services, m_fileType));
        }

        /// <summary>
        /// The AddTextPingResultSection.
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public string AddTextPingResultSection()
        {
            // builder collects finished lines; tabStringBuilder assembles one line at a time and
            // is cleared before each data row.
            var builder = new StringBuilder();
            var tabStringBuilder = new StringBuilder();

            // If any exception is thrown while building, the loop stops and the text already in
            // builder is returned; it holds only complete lines, since a partial line stays in
            // tabStringBuilder.
            try
            {
                // Header cells are padded to their column widths, e.g. a 3-character number header
                // in the 6-wide column gets 3 trailing spaces.
                addTabInString(m_pingPageModel.StringLoader.Number, tabStringBuilder, ID_COL_LENGHT);
                addTabInString(m_pingPageModel.StringLoader.Status, tabStringBuilder, ID_STATUS_LENGHT);

                if (m_ipVersion == EIpVersion.IpVersionV4)
                {
                    addTabInString(m_pingPageModel.StringLoader.RepliedFrom, tabStringBuilder, ID_REPLIER_LENGHT);
                }
                else
                {
                    addTabInString(m_pingPageModel.StringLoader.RepliedFrom, tabStringBuilder, ID_REPLIERIPV6_LENGHT);
                }

                addTabInString(m_pingPageModel.StringLoader.Bytes, tabStringBuilder, ID_ALL_LENGHT);
                addTabInString(m_pingPageModel.StringLoader.Time, tabStringBuilder, ID_ALL_LENGHT);

                if (m_ipVersion == EIpVersion.IpVersionV4)
                {
                    addTabInString(m_pingPageModel.StringLoader.TTL, tabStringBuilder, ID_ALL_LENGHT);
                }
                else
                {
                    addTabInString(m_pingPageModel.StringLoader.HopLimit, tabStringBuilder, ID_ALL_LENGHT);
                }

                builder.Append(tabStringBuilder.ToString());
                builder.Append(NEW_LINE);

                ReadOnlyCollection<PingRecord> resultsTable = m_pingPageModel.ResultsTable.Rows;
                if (resultsTable.Count > 0)
                {
                    foreach (PingRecord resultRow in resultsTable)
                    {
                        // Clearing lets the one builder be reused for every row.
                        tabStringBuilder.Remove(0, tabStringBuilder.Length);

                        addTabInString(resultRow.AttemptNumber.ToString(), tabStringBuilder, ID_COL_LENGHT);
                        addTabInString(m_pingPageModel.StringLoader.GetPingStateItem(resultRow.AttemptState.ToString()), tabStringBuilder,
                            ID_STATUS_LENGHT);

                        if (m_ipVersion == EIpVersion.IpVersionV4)
                        {
                            addTabInString(resultRow.ReplierIp, tabStringBuilder, ID_REPLIER_LENGHT);
                        }
                        else
                        {
                            addTabInString(resultRow.ReplierIp, tabStringBuilder, ID_REPLIERIPV6_LENGHT);
                        }

                        addTabInString(resultRow.DataByteCount.ToString(), tabStringBuilder, ID_ALL_LENGHT);
                        addTabInString(resultRow.RoundTrip.ToString(), tabStringBuilder, ID_ALL_LENGHT);
                        // The last column always holds Ttl, under whichever of TTL or HopLimit was
                        // written in the header.
                        addTabInString(resultRow.Ttl.ToString(), tabStringBuilder, ID_ALL_LENGHT);

                        builder.Append(tabStringBuilder.ToString());
                        builder.Append(NEW_LINE);
                    }
                }
            }
            catch (Exception)
            {
            }
            return builder.ToString();
        }

        /// <summary>
        /// The addTabInString.
        /// </summary>
        /// <param name="p">The p<see cref="string"/></param>
        /// <param name="stringBuilder">The stringBuilder<see cref="StringBuilder"/></param>
        /// <param name="maxLength">The maxLength<see cref="short"/></param>
        private void addTabInString(string p, StringBuilder stringBuilder, short maxLength)
        {
            // A null or empty cell becomes maxLength spaces so the columns after it stay aligned.
            if (String.IsNullOrEmpty(p))
            {
                stringBuilder.Append(Convert.ToChar(' '), maxLength);
                return;
            }

            // Text longer than maxLength is appended whole, not cut, so that row's later columns
            // shift right; e.g. "12" at width 6 becomes "12    ", while a 20-character address at
            // width 19 gets no padding.
            stringBuilder.Append(p);
            int lengthToBeFilled = maxLength - p.Length;

            if (lengthToBeFilled > 0)
            {
                stringBuilder.Append(Convert.ToChar(' '), lengthToBeFilled);
            }
        }
    }
}

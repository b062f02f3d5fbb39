/*
 * Builds the statistics part of a ping report from the ping page model. The constructor gets the
 * ping page model with instance 1 from the provider, refreshes it with Update, stores the file
 * type and then builds the content. That content is a titled section holding a six-row, two-column
 * table of label and value pairs for packets transmitted and received, percentage lost and
 * minimum, maximum and average round trip time. For TXT reports each label is indented, and each
 * value cell carries its element's display state.
 */
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
namespace Ralsanex.Protocol.TestCaseHandler.Report
{
/// <summary>
/// Define the layout and format of the Ping Statistics report section.
/// </summary>
    public sealed class PingStatisticsReportSection : ReportSection
    {
        #region Fields

        /// <summary>
        /// Indent put in front of each label, used only when the report file type is TXT.
        /// </summary>
        private const string BLANKSPACE = "   ";
        private const string COLON_SEPERATOR = ":";

        private readonly PingPageModel m_pingPageModel;
        private readonly EReportFileType m_fileType;
        #endregion

        #region Constructors / Destructor

/// <summary>
/// Initialises a new instance of the <see cref="PingStatisticsReportSection"/> class.
/// </summary>
        public PingStatisticsReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider, EReportFileType filetype)
            : base(provider,servicesProvider)
        {
            // The page model is looked up by type and instance 1; the cast throws if the provider
            // returns a different type.
            PageModelID ID = new PageModelID(typeof(PingPageModel), 1);
            m_pingPageModel = (PingPageModel)PageModelProvider.GetPageModel(ID);
            // Update runs before any values are read, and the fields are assigned before
            // AddReportSectionPingStats, which reads both of them.
            m_pingPageModel.Update();
            m_fileType = filetype;

            AddReportSectionPingStats();
        }

        #endregion

        #region Methods


        private void AddReportSectionPingStats()
        {
            //statistics section
            ReportTable reportTableStats = new ReportTable(Services, 6, 2, false, false);
            ReportSection reportSectionStats = new ReportSection(Services);
            reportSectionStats.Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Statistics");

            // Column 0 holds the label with a colon, indented for TXT, for example "   label:".
            // Column 1 holds the element's value, and its state is the display state converted
            // numerically to EObjectState. The next five rows follow the same layout.
            reportTableStats[0][0] = m_fileType == EReportFileType.TXT ? new ReportTableRowItem(BLANKSPACE + m_pingPageModel.PacketsTransmitted.Label + COLON_SEPERATOR) : new ReportTableRowItem(m_pingPageModel.PacketsTransmitted.Label + COLON_SEPERATOR);
            reportTableStats[0][1] = new ReportTableRowItem(m_pingPageModel.PacketsTransmitted.Value);
            reportTableStats[0][1].State = (EObjectState)(m_pingPageModel.PacketsTransmitted.DisplayState);
            // Every row is marked editable no matter what state its value cell has.
            reportTableStats[0].State = EObjectState.ObjectStateEditable;

            reportTableStats[1][0] = m_fileType == EReportFileType.TXT ? new ReportTableRowItem(BLANKSPACE + m_pingPageModel.PacketsReceived.Label + COLON_SEPERATOR) : new ReportTableRowItem(m_pingPageModel.PacketsReceived.Label + COLON_SEPERATOR);
            reportTableStats[1][1] = new ReportTableRowItem(m_pingPageModel.PacketsReceived.Value);
            reportTableStats[1][1].State = (EObjectState)(m_pingPageModel.PacketsReceived.DisplayState);
            reportTableStats[1].State = EObjectState.ObjectStateEditable;

            reportTableStats[2][0] = m_fileType == EReportFileType.TXT ? new ReportTableRowItem(BLANKSPACE + m_pingPageModel.PercentageLost.Label + COLON_SEPERATOR) : new ReportTableRowItem(m_pingPageModel.PercentageLost.Label + COLON_SEPERATOR);
            reportTableStats[2][1] = new ReportTableRowItem(m_pingPageModel.PercentageLost.Value);
            reportTableStats[2][1].State = (EObjectState)(m_pingPageModel.PercentageLost.DisplayState);
            reportTableStats[2].State = EObjectState.ObjectStateEditable;

            reportTableStats[3][0] = m_fileType == EReportFileType.TXT ? new ReportTableRowItem(BLANKSPACE + m_pingPageModel.MinimumRoundTripTime.Label + COLON_SEPERATOR) : new ReportTableRowItem(m_pingPageModel.MinimumRoundTripTime.Label + COLON_SEPERATOR);
            reportTableStats[3][1] = new ReportTableRowItem(m_pingPageModel.MinimumRoundTripTime.Value);
            reportTableStats[3][1].State = (EObjectState)(m_pingPageModel.MinimumRoundTripTime.DisplayState);
            reportTableStats[3].State = EObjectState.ObjectStateEditable;

            reportTableStats[4][0] = m_fileType == EReportFileType.TXT ? new ReportTableRowItem(BLANKSPACE + m_pingPageModel.MaximumRoundTripTime.Label + COLON_SEPERATOR) : new ReportTableRowItem(m_pingPageModel.MaximumRoundTripTime.Label + COLON_SEPERATOR);
            reportTableStats[4][1] = new ReportTableRowItem(m_pingPageModel.MaximumRoundTripTime.Value);
            reportTableStats[4][1].State = (EObjectState)(m_pingPageModel.MaximumRoundTripTime.DisplayState);
            reportTableStats[4].State = EObjectState.ObjectStateEditable;

            reportTableStats[5][0] = m_fileType == EReportFileType.TXT ? new ReportTableRowItem(BLANKSPACE + m_pingPageModel.AverageRoundTripTime.Label + COLON_SEPERATOR) : new ReportTableRowItem(m_pingPageModel.AverageRoundTripTime.Label + COLON_SEPERATOR);
            reportTableStats[5][1] = new ReportTableRowItem(m_pingPageModel.AverageRoundTripTime.Value);
            reportTableStats[5][1].State = (EObjectState)(m_pingPageModel.AverageRoundTripTime.DisplayState);
            reportTableStats[5].State = EObjectState.ObjectStateEditable;

            // The table is placed in an inner section without a title, and that section goes
            // inside the titled statistics section.
            ReportSection reportTable = new ReportSection(Services);
            reportTable.AddComponent(reportTableStats);
            reportSectionStats.AddComponent(reportTable);

            this.AddComponent(reportSectionStats);
        }
#endregion
    }
}

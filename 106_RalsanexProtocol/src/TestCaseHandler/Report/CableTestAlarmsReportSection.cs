/*
 * Builds an Alarms report section whose content is a nested section holding a two-row table. The
 * table has a header row of alarm and seconds labels and a row of link-down values read from a
 * PcsPageModel. The constructor fetches and updates that page model before building the table,
 * because the helper method reads it.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Pcs.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// The Report Section that lists alarms at the Report for Cable Test.
    /// </summary>
    public sealed class CableTestAlarmsReportSection : ReportSection
    {
        private readonly ReportTable m_table;
        private readonly PcsPageModel m_pcsPageModel;

        /// <summary>
        /// Ctor(Constructor).
        /// </summary>
        /// <param name="provider">Page Model Provider - Provides Page Models</param>
        /// <param name="servicesProvider">Common Services Provider - Provides Common Services</param>
        public CableTestAlarmsReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Alarms");
            // The first two numeric arguments are rows and columns, matching the 2-row, 2-column
            // table below, which is indexed as [row][column].
            m_table = new ReportTable(Services, 1, 2, true, false);
            m_table[0][0] = new ReportTableRowItem(
                        Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Alarm"));
            m_table[0][1] = new ReportTableRowItem(
                        Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.Seconds"));
            
            #region Page Model
            // Fetches instance 1 of PcsPageModel; Update is called on it before the link-down
            // values are read below.
            PageModelID pageModelId = new PageModelID(typeof(PcsPageModel), 1);
            m_pcsPageModel = (PcsPageModel)PageModelProvider.GetPageModel(pageModelId);
            m_pcsPageModel.Update();
            #endregion

            // Must stay after the page-model assignment, since the method dereferences
            // m_pcsPageModel.
            AddReportSectionAlarmLinkDown();
        }

        private void AddReportSectionAlarmLinkDown()
        {
            ReportSection rs = new ReportSection(Services);
            ReportTable table = new ReportTable(Services, 2, 2, false, false);

            #region header info.
            table[0][0] = new ReportTableRowItem(
                        Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Alarm"));
            table[0][1] = new ReportTableRowItem(
                        Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.Seconds"));
            table[0].State = EObjectState.ObjectStateEditable;
            #endregion

            #region Link Down

            table[1][0] = new ReportTableRowItem(m_pcsPageModel.LinkDown.Label);
            table[1][1] = new ReportTableRowItem(m_pcsPageModel.LinkDown.Seconds);
            // The cast keeps the numeric value, so DisplayState values must line up with
            // EObjectState members.
            table[1].State = (EObjectState)(m_pcsPageModel.LinkDown.DisplayState);
            #endregion

            table.State = EObjectState.ObjectStateEditable;

            rs.AddComponent(table);
            // The table goes into a fresh child section, which is then added to this section.
            AddComponent(rs);
        }
    }
}

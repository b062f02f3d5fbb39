/*
 * Builds the shared alarms table for a test report. At construction it fetches the electrical
 * RJ45, optical and PCS page models by type and refreshes each with Update. It then appends one
 * row per alarm below a two-cell heading row, in a fixed order: loss of signal, link down,
 * frequency, then faults. Every builder writes into the protected table, which this constructor
 * does not add to the section, so a subclass has to attach it. The builders are virtual and called
 * from this constructor, so an override runs before the subclass constructor body and cannot use
 * fields that body assigns.
 */
using Ralsanex.Protocol.Electrical.Presentation;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Optical.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Pcs.Presentation;
using Ralsanex.Protocol.Mac.Presentation;



namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Recapitulate Alarms section for inclusion in a test report.
    /// </summary>
    public abstract class AlarmsReportSection : ReportSection
    {
        /// <summary>
        /// Shared with subclasses, which append their own rows and attach it. Row 0 holds the
        /// column headings, and every alarm row has two cells: a label and a seconds value.
        /// </summary>
        protected readonly ReportTable m_table;

        private readonly ElectricalRJ45PageModel m_electricalRJ45PageModel;
        private readonly OpticalPageModel m_opticalPageModel;
        private readonly PcsPageModel m_pcsPageModel;

        /// <summary>
        /// Creation Constructor
        /// </summary>
        /// <param name="provider">PageModel provider.</param>
        /// <param name="servicesProvider">Services provider.</param>
        public AlarmsReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Alarms");

            // Row 0 of the new table is filled straight away as the heading row (interface menu
            // name, seconds).
            m_table = new ReportTable(Services, 1, 2, true, false);
            m_table[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEthernet.ID, "Ethernet.Menu"));
            m_table[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.Seconds"));

            PageModelID electricalRJ45PageModelID = new PageModelID(typeof(ElectricalRJ45PageModel), 1);
            m_electricalRJ45PageModel = (ElectricalRJ45PageModel)PageModelProvider.GetPageModel(electricalRJ45PageModelID);

            PageModelID opticalPageModelID = new PageModelID(typeof(OpticalPageModel), 1);
            m_opticalPageModel = (OpticalPageModel)PageModelProvider.GetPageModel(opticalPageModelID);

            PageModelID pcsPageModelID = new PageModelID(typeof(PcsPageModel), 1);
            m_pcsPageModel = (PcsPageModel)PageModelProvider.GetPageModel(pcsPageModelID);

            // Refreshed before any row is built, so the labels, seconds and display states read by
            // the builders are current.
            m_electricalRJ45PageModel.Update();
            m_opticalPageModel.Update();
            m_pcsPageModel.Update();

            // This call order fixes the row order in the table, and subclass rows are appended
            // after these.
            AddReportSectionAlarmLOS();
            AddReportSectionAlarmLinkDown();
            AddReportSectionAlarmFrequency();
            AddReportSectionAlarmFaults();
        }

        /// <summary>
        /// Add Loss of Signals alarms in the table.
        /// </summary>
        protected virtual void AddReportSectionAlarmLOS()
        {
            ReportTableRow reportTableRow = new ReportTableRow(2, Services);
            reportTableRow[0] = new ReportTableRowItem(m_opticalPageModel.LOS.Label);
            // Seconds are shown only while the alarm is live. For ReadOnly or Unapplicable the
            // cell is left blank, but it still receives the alarm's state below.
            if (m_opticalPageModel.LOS.DisplayState != DisplayState.ReadOnly && m_opticalPageModel.LOS.DisplayState != DisplayState.Unapplicable)
            {
                reportTableRow[1] = new ReportTableRowItem(m_opticalPageModel.LOS.Seconds);
            }
            else
            {
                reportTableRow[1] = new ReportTableRowItem(string.Empty);
            }
            // The cast goes by numeric value, so DisplayState and EObjectState must keep matching
            // underlying values for the cell to get the intended state.
            reportTableRow[1].State = (EObjectState)(m_opticalPageModel.LOS.DisplayState);            
            // The row itself is always editable, and only the value cell carries the alarm's
            // state.
            reportTableRow.State = EObjectState.ObjectStateEditable;

            m_table.AddComponent(reportTableRow);
        }

        /// <summary>
        /// Add Link Down alarms in the table.
        /// </summary>
        protected virtual void AddReportSectionAlarmLinkDown()
        {
            ReportTableRow reportTableRow = new ReportTableRow(2, Services);
            reportTableRow[0] = new ReportTableRowItem(m_pcsPageModel.LinkDown.Label);
            // Unlike loss of signal, link-down seconds are written whatever the display state.
            reportTableRow[1] = new ReportTableRowItem(m_pcsPageModel.LinkDown.Seconds);
            reportTableRow[1].State = (EObjectState)(m_pcsPageModel.LinkDown.DisplayState);
            reportTableRow.State = EObjectState.ObjectStateEditable;

            m_table.AddComponent(reportTableRow);
        }

        /// <summary>
        /// Add Frequency Out of Range alarms in the table.
        /// </summary>
        protected virtual void AddReportSectionAlarmFrequency()
        {
            ReportTableRow reportTableRow = new ReportTableRow(2, Services);
            reportTableRow[0] = new ReportTableRowItem(m_electricalRJ45PageModel.FrequencyAlarm.Label);
            // The electrical RJ45 alarm is used when it is live, and otherwise the optical one.
            // Example: electrical Unapplicable and optical Editable gives the optical seconds and
            // the optical state. When neither is live, nothing is written to the value cell.
            if (m_electricalRJ45PageModel.FrequencyAlarm.DisplayState != DisplayState.ReadOnly && m_electricalRJ45PageModel.FrequencyAlarm.DisplayState != DisplayState.Unapplicable)
            {
                reportTableRow[1] = new ReportTableRowItem(m_electricalRJ45PageModel.FrequencyAlarm.Seconds);
                reportTableRow[1].State = (EObjectState)(m_electricalRJ45PageModel.FrequencyAlarm.DisplayState);
            }
            else if (m_opticalPageModel.FrequencyAlarm.DisplayState != DisplayState.ReadOnly && m_opticalPageModel.FrequencyAlarm.DisplayState != DisplayState.Unapplicable)
            {
                reportTableRow[1] = new ReportTableRowItem(m_opticalPageModel.FrequencyAlarm.Seconds);
                reportTableRow[1].State = (EObjectState)(m_opticalPageModel.FrequencyAlarm.DisplayState);
            }
            reportTableRow.State = EObjectState.ObjectStateEditable;

            m_table.AddComponent(reportTableRow);
        }

        /// <summary>
        /// Add faults alarms in the table.
        /// </summary>
        protected virtual void AddReportSectionAlarmFaults()
        {
            ReportTableRow strGoodState;
            // The local-fault row is added only for Editable or ReadOnly, and any other state
            // skips it.
            if (m_pcsPageModel.LocalFault.DisplayState == DisplayState.Editable || m_pcsPageModel.LocalFault.DisplayState == DisplayState.ReadOnly)
            {
                strGoodState = new ReportTableRow(2, Services);
                strGoodState[0] = new ReportTableRowItem(m_pcsPageModel.LocalFault.Label);
                strGoodState[1] = new ReportTableRowItem(m_pcsPageModel.LocalFault.Seconds);
                strGoodState[1].State = (EObjectState)(m_pcsPageModel.LocalFault.DisplayState);
                strGoodState.State = EObjectState.ObjectStateEditable;
                
                m_table.AddComponent(strGoodState);
            }
            
            // This applies the same local-fault test as above, so the remote-fault row appears
            // exactly when the local one does. Unlike the other rows, its label cell also takes
            // the remote fault's display state.
            if (m_pcsPageModel.LocalFault.DisplayState == DisplayState.Editable || m_pcsPageModel.LocalFault.DisplayState == DisplayState.ReadOnly)
            {
                strGoodState = new ReportTableRow(2, Services);
                strGoodState[0] = new ReportTableRowItem(m_pcsPageModel.RemoteFault.Label);
                strGoodState[0].State = (EObjectState)(m_pcsPageModel.RemoteFault.DisplayState);
                strGoodState[1] = new ReportTableRowItem(m_pcsPageModel.RemoteFault.Seconds);
                strGoodState[1].State = (EObjectState)(m_pcsPageModel.RemoteFault.DisplayState);
                strGoodState.State = EObjectState.ObjectStateEditable;

                m_table.AddComponent(strGoodState);            
            }
        }
    }
}

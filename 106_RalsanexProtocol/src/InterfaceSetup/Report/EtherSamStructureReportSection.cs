/*
 * Builds the network part of the EtherSam configuration report from two page models. The
 * constructor only passes the "TrafficGen" key to the base class. The AddReportSectionNetwork
 * override first fetches and updates the traffic stream model. It then adds one section holding a
 * one-row IP version table. A second section follows with a three-row table: the address rows are
 * chosen by the selected IP version, and the last row shows the source UDP port. Each cell or row
 * state is taken from the display state of the field it shows.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.InterfaceSetup.Report
{
    /// <summary>
    /// Class of the Configuration result page of EtherSam
    /// </summary>
    public class EtherSamStructureReportSection : StructureReportSection 
    {
        #region Protected Constants

        /// <summary>
        /// Passed to the base constructor as its third argument, so every instance of this section
        /// is built with this key.
        /// </summary>
        protected const string m_trafficGen = "TrafficGen";

        #endregion Protected Constants

        #region Private Constants

        /// <summary>
        /// Appended after every label text in both tables.
        /// </summary>
        private const string COLON_SEPERATOR = ":";
        /// <summary>
        /// Two spaces put in front of every label, including the source UDP port labels, so the
        /// labels stand indented.
        /// </summary>
        private const string BLANK_SPACE = "  ";

        #endregion

        /// <summary>
        /// No table is built here; the report content comes from the AddReportSectionNetwork
        /// override.
        /// </summary>
        public EtherSamStructureReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider, m_trafficGen)
        {

        }

        protected override void AddReportSectionNetwork(ref ReportTable reportTable, ref int currentRowNumber)
        {
            // Instance 1 of the traffic stream model is updated before any of its fields are read,
            // so the UDP port row shows current values.
            PageModelID trafficStreamPageModelID = new PageModelID(typeof(TrafficStreamPageModel), 1);
            TrafficStreamPageModel trafficStreamPageModel = 
                (TrafficStreamPageModel)(PageModelProvider.GetPageModel(trafficStreamPageModelID)); 
 
            trafficStreamPageModel.Update();
            var reportSection = new ReportSection(Services);
            // One row, two columns: the localized label, then the selected IP version text.
            ReportTable reportTable2 = new ReportTable(Services, 1, 2, false, false);
            reportTable2[0][0] = new ReportTableRowItem(BLANK_SPACE + Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.IpVersion") + COLON_SEPERATOR);
            reportTable2[0].State = EObjectState.ObjectStateEditable;
            reportTable2[0][1] = new ReportTableRowItem(m_portPageModel.IPVersion.SelectedValue);
            // The row state ends up as the IP version field's display state, cast by value from
            // DisplayState to EObjectState; it replaces the Editable state set two lines above.
            reportTable2[0].State = (EObjectState)((DisplayState)m_portPageModel.IPVersion.DisplayState);
            reportSection.AddComponent(reportTable2);
            AddComponent(reportSection);

            // Three rows are allocated for either IP version: rows 0 and 1 hold addresses and row
            // 2 holds the source UDP port.
            reportTable2 = new ReportTable(Services, 3, 2, false, false);
            // Index 1 takes the branch with link-local and global IPv6 address rows; any other
            // index takes the branch with a single IP address row.
            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                reportTable2[0][0] = new ReportTableRowItem(BLANK_SPACE +
                      Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address") + COLON_SEPERATOR);
                reportTable2[0][0].State = EObjectState.ObjectStateEditable;
                reportTable2[0][1] = new ReportTableRowItem((m_portPageModel.IPv6LinkLocalAddress).Value);
                reportTable2[0][1].State = (EObjectState)((DisplayState)m_portPageModel.IPv6LinkLocalAddress.DisplayState);

                reportTable2[1][0] = new ReportTableRowItem(BLANK_SPACE + 
                    Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address") + COLON_SEPERATOR);
                reportTable2[1][0].State = EObjectState.ObjectStateEditable;
                // When InterfaceIDStatusTyped is false, the global address cell holds an empty
                // editable text instead of the address value.
                if (!(m_portPageModel.InterfaceIDStatusTyped.Value))
                {
                    reportTable2[1][1] = new ReportTableRowItem("");
                    reportTable2[1][1].State = EObjectState.ObjectStateEditable;
                }
                else
                {
                    reportTable2[1][1] = new ReportTableRowItem((m_portPageModel.IPv6GlobalAddress).Value);
                    reportTable2[1][1].State = (EObjectState)((DisplayState)m_portPageModel.IPv6GlobalAddress.DisplayState);
                }
            }
            else
            {
                reportTable2[0][0] = new ReportTableRowItem(BLANK_SPACE + Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress") + COLON_SEPERATOR);
                reportTable2[0][0].State = EObjectState.ObjectStateEditable;
                reportTable2[0][1] = new ReportTableRowItem((m_portPageModel.IpAddress).Value);
                reportTable2[0][1].State = (EObjectState)((DisplayState)m_portPageModel.IpAddress.DisplayState);
                // In this branch no cells of row 1 are set; the whole row is marked unsupported
                // instead.
                reportTable2[1].State = EObjectState.ObjectStateUnsupported;

            }
            // The port row uses the field's own label, value and state only while the field is
            // neither Unsupported nor Unapplicable. Otherwise it shows a localized label with the
            // localized "Disabled" text, read-only.
            if (trafficStreamPageModel.SourceUdpPort.DisplayState != DisplayState.Unsupported && trafficStreamPageModel.SourceUdpPort.DisplayState != DisplayState.Unapplicable)
            {
                reportTable2[2][0] = new ReportTableRowItem(BLANK_SPACE + trafficStreamPageModel.SourceUdpPort.Label + COLON_SEPERATOR);
                reportTable2[2][1] = new ReportTableRowItem((trafficStreamPageModel.SourceUdpPort).Value);
                reportTable2[2].State = (EObjectState)((DisplayState)trafficStreamPageModel.SourceUdpPort.DisplayState);
            }
            else
            {
                reportTable2[2][0] = new ReportTableRowItem(BLANK_SPACE + Services.Globalization.GetString(LanguageStream.ID, "Stream.SourceUdpPort") + COLON_SEPERATOR);
                reportTable2[2][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                reportTable2[2].State = EObjectState.ObjectStateReadOnly;

            }
            // The address and port table goes into a second section, added after the IP version
            // section.
            var reportSection1 = new ReportSection(Services);
            reportSection1.AddComponent(reportTable2);
            AddComponent(reportSection1);
        }
    }
}

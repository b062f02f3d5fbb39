/*
 * Adds the RFC 2544 rows to the network part of a structure report table: the IP version, the
 * port's source address or addresses, and the source UDP port of traffic stream 1. The single
 * override writes into a table and a row counter owned by the caller. It advances the counter by
 * four, so later rows continue after the last one written. The IPv4 and IPv6 paths each take two
 * address rows, so the UDP port row lands in the same place either way.
 */
using System.Text;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.InterfaceSetup.Report;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.A300.Ethernet;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Structure subsection used by the RFC 2544 test configuration section; only the network part
    /// is overridden here.
    /// </summary>
    public class Rfc2544StructureReportSection : StructureReportSection
    {
        /// <summary>
        /// Appended to most label texts written below, so those label cells end with a colon.
        /// </summary>
        private const string COLON_SEPERATOR = ":";

        public Rfc2544StructureReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) :
            base(provider, servicesProvider)
        {
        }

        /// <summary>
        /// Row counter convention: on entry currentRowNumber is the last row already used, and each
        /// block increments it before writing. On return it points at the last row this method
        /// filled. Example: entering with 5 writes the IP version at 6, the addresses at 7 and 8
        /// and the UDP port at 9, and leaves 9 behind for the caller.
        /// </summary>
        protected override void AddReportSectionNetwork(ref ReportTable reportTable, ref int currentRowNumber)
        {
            //
            // Traffic stream page model
            //
            PageModelID trafficStreamPageModelId = new PageModelID(typeof(TrafficStreamPageModel), 1);
            // Instance 1 of the traffic stream page model is fetched and refreshed, so the source
            // UDP port read below reflects current settings.
            TrafficStreamPageModel trafficStreamPageModel = (TrafficStreamPageModel)PageModelProvider.GetPageModel(trafficStreamPageModelId);
            trafficStreamPageModel.Update();
            

            //
            // IP version
            //
            currentRowNumber = currentRowNumber+1;
            reportTable[currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageInterfaceSetup.ID, "InterfaceSetup.IpVersion"));
            reportTable[currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.IPVersion.SelectedValue);
            // The row state mirrors the IP version element's display state through a numeric cast
            // between the two enums.
            reportTable[currentRowNumber].State = (EObjectState)(((IModelElement)m_portPageModel.IPVersion).DisplayState);
            currentRowNumber = currentRowNumber+1;
            // Selected index 1 of the IP version list is treated as IPv6; any other index takes
            // the IPv4 path.
            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                reportTable[currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address") + COLON_SEPERATOR);
                reportTable[currentRowNumber][0].State = EObjectState.ObjectStateReadOnly;
                reportTable[currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.IPv6LinkLocalAddress.Value);
                reportTable[currentRowNumber][1].State = (EObjectState)(((IModelElement)m_portPageModel.IPv6LinkLocalAddress).DisplayState);

                currentRowNumber = currentRowNumber+1;
                reportTable[currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address") + COLON_SEPERATOR);
                reportTable[currentRowNumber][0].State = EObjectState.ObjectStateReadOnly;
                // When the interface-ID status is false, the global IPv6 address cell is left
                // blank and marked unapplicable instead of showing the model value.
                if(m_portPageModel.InterfaceIDStatusTyped.Value == false)
                {
                    reportTable[currentRowNumber][1] = new ReportTableRowItem("");
                    reportTable[currentRowNumber][1].State = EObjectState.ObjectStateUnapplicable;
                    
                }
                else
                {
                    reportTable[currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.IPv6GlobalAddress.Value); 
                    reportTable[currentRowNumber][1].State = (EObjectState)(((IModelElement)m_portPageModel.IPv6GlobalAddress).DisplayState);
                }
            }
            else
            {
                reportTable[currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress") + COLON_SEPERATOR);
                reportTable[currentRowNumber][0].State = EObjectState.ObjectStateReadOnly;
                reportTable[currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.IpAddress.Value);
                reportTable[currentRowNumber][1].State = (EObjectState)(((IModelElement)m_portPageModel.IpAddress).DisplayState);

                // The IPv4 path has only one address row, so an empty editable row is consumed to
                // keep the UDP port row at the same position as in the IPv6 path.
                currentRowNumber = currentRowNumber+1;
                reportTable[currentRowNumber].State = EObjectState.ObjectStateEditable;
            }

            //
            // Source UDP port
            //
            currentRowNumber = currentRowNumber+1;
            // The port row shows its own label and value only when its display state is neither
            // Unsupported nor Unapplicable; the display state is then cast numerically to
            // EObjectState for the row state.
            if ((((IModelElement)trafficStreamPageModel.SourceUdpPort).DisplayState != DisplayState.Unsupported) && (((IModelElement)trafficStreamPageModel.SourceUdpPort).DisplayState != DisplayState.Unapplicable))
            {
                reportTable[currentRowNumber][0] = new ReportTableRowItem(((IModelElement)trafficStreamPageModel.SourceUdpPort).Label + COLON_SEPERATOR);
                reportTable[currentRowNumber][1] = new ReportTableRowItem(((IValueModelElement<string>)trafficStreamPageModel.SourceUdpPort).Value);
                reportTable[currentRowNumber].State = (EObjectState)(((IModelElement)trafficStreamPageModel.SourceUdpPort).DisplayState);
                
            }
            else
            {
                // Otherwise a localized label and the localized "disabled" text are shown, and the
                // row is marked unapplicable.
                reportTable[currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.SourceUdpPort") + COLON_SEPERATOR);
                reportTable[currentRowNumber][1] = new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Presentation.Disabled"));
                reportTable[currentRowNumber].State = EObjectState.ObjectStateUnapplicable;
            }
        }
    }
}

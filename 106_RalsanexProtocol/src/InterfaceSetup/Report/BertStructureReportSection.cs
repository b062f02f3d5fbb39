/*
 * Fills the network part of a structure report with rows for the IP version, the interface address
 * or addresses and the source UDP port. The override reads the port page model held by the base
 * class and a traffic stream page model that it fetches and refreshes itself. It writes label text
 * in column 0 and values in column 1 of the shared report table. The row counter is passed by
 * reference and advanced before each row, so the caller continues after the last row this section
 * wrote.
 */
namespace Ralsanex.Protocol.InterfaceSetup.Report {
    public class BertStructureReportSection : StructureReportSection {
        protected const string M_BERT = "bert";

        private const string COLON_SEPERATOR = ":";

        public BertStructureReportSection(Design.Presentation.IPageModelProvider provider, Design.Presentation.ICommonServicesProvider servicesProvider) : base(provider, servicesProvider, M_BERT) {
        }

        protected override void AddReportSectionNetwork(ref Design.Report.ReportTable reportTable,
            ref int currentRowNumber) {
            // The traffic stream page model is looked up through the provider and refreshed with
            // Update before any of its layer status or UDP port fields are read, so the rows
            // reflect its current values.
            var trafficStreamPmPageModelId = new Design.Presentation.PageModelID(typeof (Protocol.Stream.Presentation.TrafficStreamPageModel), 1);
            var trafficStreamPageModel = (Protocol.Stream.Presentation.TrafficStreamPageModel)PageModelProvider.GetPageModel(trafficStreamPmPageModelId);
            trafficStreamPageModel.Update();

            // The counter is moved before writing, so it points at the row just filled. Starting
            // from 5, the IP version lands on row 6, the address rows on 7 and 8, and the UDP port
            // on 9.
            currentRowNumber++;
            reportTable[currentRowNumber][0] =
                new Design.Report.ReportTableRowItem(
                    Services.Globalization.GetString(Design.Presentation.LanguageInterfaceSetup.ID, ("InterfaceSetup.IpVersion")) +
                    COLON_SEPERATOR);
            reportTable[currentRowNumber][1] =
                new Design.Report.ReportTableRowItem(m_portPageModel.IPVersion.SelectedValue);
            // The cast maps the display state to the interop object state by underlying numeric
            // value, so the two enums must keep matching numbers.
            reportTable[currentRowNumber].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_portPageModel.IPVersion.DisplayState);

            currentRowNumber++;
            // Only index 1 takes the IPv6 path; every other index falls through to the IPv4 rows.
            if (m_portPageModel.IPVersion.SelectedIndex == 1) //IPv6
            {
                reportTable[currentRowNumber][0] =
                    new Design.Report.ReportTableRowItem(
                        (Services.Globalization.GetString(Design.Presentation.LanguageInterfaceSetup.ID, ("InterfaceSetup.Link-LocalIPv6Address")) + COLON_SEPERATOR));
                // Label cells of the address rows are marked pending, and the value cell gets its
                // own state below.
                reportTable[currentRowNumber][0].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStatePending;

                // This compares two localized strings. The link-local address is shown only when
                // the stream's IPv6 layer status text equals the Ethernet VI label in the current
                // language; anything else shows Disabled.
                if (trafficStreamPageModel.IpV6LayerStatus.Value == Services.Globalization.GetString(Protocol.Design.Presentation.LanguageStream.ID, ("Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetVI")))
                {
                    reportTable[currentRowNumber][1] =
                        new Design.Report.ReportTableRowItem(m_portPageModel.IPv6LinkLocalAddress.Value);
                    reportTable[currentRowNumber][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_portPageModel.IPv6LinkLocalAddress.DisplayState);
                }
                else
                {
                    reportTable[currentRowNumber][1] =
                        new Design.Report.ReportTableRowItem(Services.Globalization.GetString(Design.Presentation.LanguageDesign.ID, ("Design.Presentation.Disabled")));
                    reportTable[currentRowNumber][1].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;
                }

                currentRowNumber++;
                reportTable[currentRowNumber][0] =
                    new Design.Report.ReportTableRowItem(
                        ((Services.Globalization.GetString(Design.Presentation.LanguageInterfaceSetup.ID, ("InterfaceSetup.GlobalIPv6Address"))) +
                         COLON_SEPERATOR));
                reportTable[currentRowNumber][0].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStatePending;

                // When the interface ID status is false, the global address row is left blank and
                // marked unapplicable, and this takes precedence over the layer check that
                // follows.
                if (!m_portPageModel.InterfaceIDStatusTyped.Value)
                {
                    reportTable[currentRowNumber][1] =
                        new Design.Report.ReportTableRowItem("");
                    reportTable[currentRowNumber][1].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateUnapplicable;
                }
                else if (trafficStreamPageModel.IpV6LayerStatus.Value == Services.Globalization.GetString(Protocol.Design.Presentation.LanguageStream.ID, ("Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetVI")))
                {
                    reportTable[currentRowNumber][1] =
                        new Design.Report.ReportTableRowItem(m_portPageModel.IPv6GlobalAddress.Value);
                    reportTable[currentRowNumber][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_portPageModel.IPv6GlobalAddress.DisplayState);
                }
                else
                {
                    reportTable[currentRowNumber][1] =
                        new Design.Report.ReportTableRowItem(Services.Globalization.GetString(Design.Presentation.LanguageDesign.ID, ("Design.Presentation.Disabled")));
                    reportTable[currentRowNumber][1].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;
                }
            }
            else //IPv4
            {
                reportTable[currentRowNumber][0] =
                    new Design.Report.ReportTableRowItem(
                        ((Services.Globalization.GetString(Design.Presentation.LanguageInterfaceSetup.ID, ("InterfaceSetup.IpAddress"))) +
                         COLON_SEPERATOR));
                reportTable[currentRowNumber][0].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStatePending;

                // This is the same text comparison as in the IPv6 branch, but it uses the IPv4
                // layer status and the Ethernet III label.
                if (trafficStreamPageModel.IpLayerStatus.Value == Services.Globalization.GetString(Protocol.Design.Presentation.LanguageStream.ID, ("Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetIII"))) {
                    reportTable[currentRowNumber][1] =
                        new Design.Report.ReportTableRowItem(m_portPageModel.IpAddress.Value);
                    reportTable[currentRowNumber][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_portPageModel.IpAddress.DisplayState);
                }
                else
                {
                    reportTable[currentRowNumber][1] =
                        new Design.Report.ReportTableRowItem(Services.Globalization.GetString(Design.Presentation.LanguageDesign.ID, ("Design.Presentation.Disabled")));
                    reportTable[currentRowNumber][1].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;
                }
                // The IPv4 path fills only one address row, so an extra row is skipped and only
                // its state is set. This keeps both branches two rows long and puts the UDP port
                // row at the same position either way.
                currentRowNumber++;
                reportTable[currentRowNumber].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;
            }

            currentRowNumber++;
            // The port's own label, value and state are used only when its display state is
            // neither Unsupported nor Unapplicable.
            if ((trafficStreamPageModel.SourceUdpPort.DisplayState != Protocol.Services.UI.Controls.DisplayState.Unsupported) && (trafficStreamPageModel.SourceUdpPort.DisplayState != Protocol.Services.UI.Controls.DisplayState.Unapplicable))
            {
                reportTable[currentRowNumber][0] =
                    new Design.Report.ReportTableRowItem(trafficStreamPageModel.SourceUdpPort.Label +
                                                          COLON_SEPERATOR);
                reportTable[currentRowNumber][1] =
                    new Design.Report.ReportTableRowItem(trafficStreamPageModel.SourceUdpPort.Value);
                reportTable[currentRowNumber].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(trafficStreamPageModel.SourceUdpPort.DisplayState);
            }
            else
            {
                // Otherwise the label comes from the localized stream resource rather than the
                // control, and the value reads Disabled with an editable state.
                reportTable[currentRowNumber][0] =
                       new Design.Report.ReportTableRowItem(
                           (Services.Globalization.GetString(Design.Presentation.LanguageStream.ID, ("Stream.SourceUdpPort")) + COLON_SEPERATOR));
                reportTable[currentRowNumber][1] =
                    new Design.Report.ReportTableRowItem(Services.Globalization.GetString(Design.Presentation.LanguageDesign.ID, ("Design.Presentation.Disabled")));
                reportTable[currentRowNumber].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;
            }
        }
    } // End of class
} // End of Namespace

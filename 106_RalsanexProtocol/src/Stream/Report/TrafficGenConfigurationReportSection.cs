/*
 * Builds the traffic-generator configuration part of a test report as nested ReportSection and
 * two-column ReportTable components, filling each label/value pair from three page models. The
 * constructor fetches and refreshes the models, fixes the port speed and IP version, and then
 * appends three blocks in order: the pass/fail thresholds for the main stream, a "Stream" block
 * with one sub-section per reported stream, and the remote ID. Every builder reads the shared
 * fields m_ipVersion, m_speed and m_fileType, and several of them overwrite the scratch strings
 * m_unit and m_title before use. The first stream gets a nested layout of shaping, payload, source
 * and destination sub-sections. Each other stream whose frame transmission reads as enabled gets
 * one flat table, which also lists its VLAN tags.
 */
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Report;

namespace Ralsanex.Protocol.Stream.Report
{
    /// <summary>
    /// Handles the display of TrafficGenConfiguration Report Section.
    /// </summary>
    public sealed class TrafficGenConfigurationReportSection: TestConfigurationReportSection
    {
        #region Private Fields
        /// <summary>
        /// Remote-control page model, looked up in the constructor with index 1 and read only by
        /// AddReportSectionRemoteId for the connection status and the connected-remotes table.
        /// </summary>
        private readonly RscPageModel m_rscPageModel;
        /// <summary>
        /// Ethernet port page model. It supplies the IP version, the MAC and IP address labels, and
        /// the port-level source MAC and IP addresses that the first stream's Source sub-section
        /// reports.
        /// </summary>
        private readonly EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// Multi-stream page model. Most of its values are read per stream with an
        /// ETrafficStreamIdentifier. Shaping mode, ramp/burst settings and all pass/fail threshold
        /// settings are read without one, so they are shared by every stream.
        /// </summary>
        private readonly TrafficGenMultiStreamConfigPageModel m_multiStreamPageModel;
        /// <summary>
        /// Outer "Stream" container created by AddReportSectionStreams. CreateStreamReportSection
        /// appends to it, so it must exist before any stream is processed.
        /// </summary>
        private ReportSection m_reportStreamSection;
        /// <summary>
        /// Section for the additional stream currently being built. CreateStreamReportSection
        /// reassigns it for each enabled stream, and AddStreamInformation appends its table to
        /// whatever section this field holds at that moment.
        /// </summary>
        private ReportSection m_reportSectionMultiStream;
        /// <summary>
        /// Set once in the constructor from the port model's selected IP version index, after
        /// Update. It chooses between the IPv4 and IPv6 rows in the framing, source and destination
        /// tables.
        /// </summary>
        private readonly EIpVersion m_ipVersion;
        /// <summary>
        /// Port speed taken from the scenario provider at construction. It is passed with the
        /// current rate unit to every rate GetValue call so that the transmit rate, maximum rate
        /// and throughput thresholds are rendered for this speed.
        /// </summary>
        private readonly SuiConversionEthernet.PortSpeed m_speed;
        private readonly IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        /// <summary>
        /// Target report format. TXT branches prefix the source, destination and threshold labels
        /// with spaces so that they appear indented under their headings in plain text.
        /// </summary>
        private readonly EReportFileType m_fileType;
        /// <summary>
        /// Appended to most labels so they read as "Label:"; the threshold labels in the pass/fail
        /// tables are used without it.
        /// </summary>
        private const string COLON_SEPRATOR = ":";
        /// <summary>
        /// TWOSPACE and THREESPACE prefixes indent the labels in AddStreamInformation: two spaces
        /// for address rows and VLAN tag titles, three for VLAN ID and priority rows nested under a
        /// tag title.
        /// </summary>
        private const string TWOSPACE_SEPRATOR = "  ";
        private const string THREESPACE_SEPRATOR = "   ";
        private const string ONESPACE_SEPRATOR = " ";
        private const string FOURSPACE_SEPRATOR = "";
        /// <summary>
        /// Single space used as the value cell of VLAN tag title rows when VLAN is on, so that the
        /// value cell holds a single space.
        /// </summary>
        private const string BLANK_SPACE_ONE = " ";
        /// <summary>
        /// Scratch strings shared by several builders. m_unit is recomputed from the current rate
        /// unit before each use, and m_title holds one label at a time, so neither keeps meaning
        /// between calls.
        /// </summary>
        private string m_unit, m_title;
        #endregion
        #region Private functions
        /// <summary>
        /// Builds the first stream's four-row summary: frame transmission, framing, frame size in
        /// bytes and transmit rate. Each value is read for the given stream, and its display state
        /// is cast to EObjectState. The table is wrapped in its own section so that the caller can
        /// add it as a single component.
        /// </summary>
        private ReportComponent CreateReportSectionStream(ETrafficStreamIdentifier TrafficStreamIdentifier)
        {
            // Four rows by two columns: label in column 0, value in column 1. Rows 0 to 3 are
            // filled below in a fixed order.
            var report = new ReportTable(Services, 4, 2, false, false);
            
            // Recomputed here so that the transmit-rate label in row 3 shows the unit currently
            // selected in the scenario, not one left over from an earlier builder.
            m_unit = m_multiStreamPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
            if (m_fileType == EReportFileType.TXT)
            {
                report[0][0] = new ReportTableRowItem(m_multiStreamPageModel.FrameTransmission.Label + COLON_SEPRATOR);
            }
            else
            {
                report[0][0] = new ReportTableRowItem(m_multiStreamPageModel.FrameTransmission.Label + COLON_SEPRATOR);
            }
            // Value text and display state both come from the same per-stream property, so a
            // disabled setting is reported with its own state rather than being hidden.
            report[0][1] = new ReportTableRowItem(m_multiStreamPageModel.FrameTransmission.GetValue(TrafficStreamIdentifier));
            report[0][1].State = (EObjectState)(m_multiStreamPageModel.FrameTransmission.GetDisplayState(TrafficStreamIdentifier));
            // The row is always marked editable, independent of the value cell's state set just
            // above.
            report[0].State = EObjectState.ObjectStateEditable;

            // IPv4 reports the IPv4 layer status as the framing, and every other version reports
            // the IPv6 layer status; the label is the same in both branches.
            if (m_ipVersion == EIpVersion.IpVersionV4)
            {
                if (m_fileType == EReportFileType.TXT)
                {
                    report[1][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Framing") + COLON_SEPRATOR);
                }
                else
                {
                    report[1][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Framing") + COLON_SEPRATOR);
                }
                report[1][1] = new ReportTableRowItem(m_multiStreamPageModel.IpLayerStatus.GetValue(TrafficStreamIdentifier));
                report[1][1].State = (EObjectState)(m_multiStreamPageModel.IpLayerStatus.GetDisplayState(TrafficStreamIdentifier));
                report[1].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                if (m_fileType == EReportFileType.TXT)
                {
                    report[1][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Framing") + COLON_SEPRATOR);
                }
                else
                {
                    report[1][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Framing") + COLON_SEPRATOR);
                }
                report[1][1] = new ReportTableRowItem(m_multiStreamPageModel.IpV6LayerStatus.GetValue(TrafficStreamIdentifier));
                report[1][1].State = (EObjectState)(m_multiStreamPageModel.IpV6LayerStatus.GetDisplayState(TrafficStreamIdentifier));
                report[1].State = EObjectState.ObjectStateEditable;
            }
            if (m_fileType == EReportFileType.TXT)
            {
                // The label combines two localized strings as "{0} ({1})" plus a colon, so a
                // frame-size text F and a unit text B give "F (B):".
                report[2][0] = new ReportTableRowItem(string.Format("{0} ({1})", Services.Globalization.GetString(LanguageStream.ID, "Stream.FrameSize"), Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Bytes")) + COLON_SEPRATOR);
            }
            else
            {
                report[2][0] = new ReportTableRowItem(string.Format("{0} ({1})", Services.Globalization.GetString(LanguageStream.ID, "Stream.FrameSize"), Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Bytes")) + COLON_SEPRATOR);
            }
            report[2][1] = new ReportTableRowItem(m_multiStreamPageModel.FrameSize.GetValue(TrafficStreamIdentifier));
            report[2][1].State = (EObjectState)(m_multiStreamPageModel.FrameSize.GetDisplayState(TrafficStreamIdentifier));
            report[2].State = EObjectState.ObjectStateEditable;

            if (m_fileType == EReportFileType.TXT)
            {
                // With a transmit-rate label R and a unit text U from GetBandwidthUnitItem, this
                // yields "R (U):".
                report[3][0] = new ReportTableRowItem(string.Format("{0} ({1})", m_multiStreamPageModel.TransmitRate.Label, m_unit) + COLON_SEPRATOR);
            }
            else
            {
                report[3][0] = new ReportTableRowItem(string.Format("{0} ({1})", m_multiStreamPageModel.TransmitRate.Label, m_unit) + COLON_SEPRATOR);
            }
            // The rate is converted for display with the port speed and the current rate unit, so
            // the same stored rate can read differently at another speed or unit.
            report[3][1] = new ReportTableRowItem(m_multiStreamPageModel.TransmitRate.GetValue(TrafficStreamIdentifier, m_speed, m_scenarioUIElementsProvider.CurrentRateUnit));
            report[3][1].State = (EObjectState)(m_multiStreamPageModel.TransmitRate.GetDisplayState(TrafficStreamIdentifier));
            report[3].State = EObjectState.ObjectStateEditable;

            var reportSection = new ReportSection(Services);
            reportSection.AddComponent(report);

            return reportSection;
        }
        /// <summary>
        /// Builds the shaping part of the first stream: a one-row table with the selected shaping
        /// mode. For ramp or burst mode, it then appends a second section with that mode's
        /// parameters. Shaping values are read without a stream identifier.
        /// </summary>
        private ReportComponent CreateShapingReportSection()
        {
            var reportSectionShaping = new ReportSection(Services);
            var report = new ReportTable(Services, 1, 2, false, false);
            if (m_fileType == EReportFileType.TXT)
            {
                report[0][0] = new ReportTableRowItem(m_multiStreamPageModel.ShapingMode.Label + COLON_SEPRATOR);
            }
            else
            {
                report[0][0] = new ReportTableRowItem(m_multiStreamPageModel.ShapingMode.Label + COLON_SEPRATOR);
            }
            // The displayed text is the selected entry's value, while the branch below tests the
            // selected index against the shaping-mode enum.
            report[0][1] = new ReportTableRowItem(m_multiStreamPageModel.ShapingMode.SelectedValue);
            report[0][1].State = (EObjectState)(m_multiStreamPageModel.ShapingMode.DisplayState);
            report[0].State = EObjectState.ObjectStateEditable;
            reportSectionShaping.AddComponent(report);
            // Only ramp and burst append the parameter table. Any other mode leaves this section
            // with only the mode row.
            if (m_multiStreamPageModel.ShapingMode.SelectedIndex == (int)ETrafficStreamShapingMode.TrafficStreamShapingModeRamp ||
                m_multiStreamPageModel.ShapingMode.SelectedIndex == (int)ETrafficStreamShapingMode.TrafficStreamShapingModeBurst)
            {
                reportSectionShaping.AddComponent(CreateReportSectionBurstRamp());
            }
            return reportSectionShaping;
        }

        /// <summary>
        /// Builds a one-row section with the payload setting of the given stream and that setting's
        /// display state.
        /// </summary>
        private ReportComponent CreatePayloadReportSection(ETrafficStreamIdentifier TrafficStreamIdentifier)
        {
            var reportSection = new ReportSection(Services);
            var report = new ReportTable(Services, 1, 2, false, false);
            if (m_fileType == EReportFileType.TXT)
            {
                report[0][0] = new ReportTableRowItem(m_multiStreamPageModel.Payload.Label + COLON_SEPRATOR);
            }
            else
            {
                report[0][0] = new ReportTableRowItem(m_multiStreamPageModel.Payload.Label + COLON_SEPRATOR);
            }
            report[0][1] = new ReportTableRowItem(m_multiStreamPageModel.Payload.GetValue(TrafficStreamIdentifier));
            report[0][1].State = (EObjectState)(m_multiStreamPageModel.Payload.GetDisplayState(TrafficStreamIdentifier));
            report[0].State = EObjectState.ObjectStateEditable;
            reportSection.AddComponent(report);
            return reportSection;
        }
        /// <summary>
        /// Builds a three-row table of shaping parameters. For ramp it lists the number of steps,
        /// step time and maximum transmit rate. For burst it lists the duty cycle, burst period and
        /// maximum transmit rate. It is called only when one of those two modes is selected, so one
        /// branch always fills the rows.
        /// </summary>
        private ReportComponent CreateReportSectionBurstRamp()
        {
            var report = new ReportTable(Services, 3, 2, false, false);
            if (m_multiStreamPageModel.ShapingMode.SelectedIndex == (int)ETrafficStreamShapingMode.TrafficStreamShapingModeRamp)
            {
                report[0][0] = new ReportTableRowItem(m_multiStreamPageModel.RampNbOfSteps.Label + COLON_SEPRATOR);
                report[0][1] = new ReportTableRowItem(m_multiStreamPageModel.RampNbOfSteps.Value);
                report[0][1].State = (EObjectState)(m_multiStreamPageModel.RampNbOfSteps.DisplayState);
                report[0].State = EObjectState.ObjectStateEditable;
                // The step-time label comes from the model's string loader rather than from the
                // StepTime property's own label.
                report[1][0] = new ReportTableRowItem(m_multiStreamPageModel.StringLoader.RampStepTime + COLON_SEPRATOR);
                report[1][1] = new ReportTableRowItem(m_multiStreamPageModel.StepTime.Value);
                report[1][1].State = (EObjectState)(m_multiStreamPageModel.StepTime.DisplayState);
                report[1].State = EObjectState.ObjectStateEditable;
                report[2][0] = new ReportTableRowItem(m_multiStreamPageModel.MaxTransmitRate.Label + COLON_SEPRATOR);
                // The maximum transmit rate is read without a stream identifier, converted with
                // the port speed and current rate unit like the per-stream rates.
                report[2][1] = new ReportTableRowItem(m_multiStreamPageModel.MaxTransmitRate.GetValue(m_speed, m_scenarioUIElementsProvider.CurrentRateUnit));
                report[2][1].State = (EObjectState)(m_multiStreamPageModel.MaxTransmitRate.DisplayState);
                report[2].State = EObjectState.ObjectStateEditable;
            }
            else if (m_multiStreamPageModel.ShapingMode.SelectedIndex == (int)ETrafficStreamShapingMode.TrafficStreamShapingModeBurst)
            {
                // Burst layout uses the same three row slots as ramp: duty cycle, then burst
                // period, then maximum rate.
                report[0][0] = new ReportTableRowItem(m_multiStreamPageModel.BurstDutyCycle.Label + COLON_SEPRATOR);
                report[0][1] = new ReportTableRowItem(m_multiStreamPageModel.BurstDutyCycle.Value);
                report[0][1].State = (EObjectState)(m_multiStreamPageModel.BurstDutyCycle.DisplayState);
                report[0].State = EObjectState.ObjectStateEditable;
                // As with ramp step time, the burst-period label comes from the string loader, not
                // from the BurstTime property.
                report[1][0] = new ReportTableRowItem(m_multiStreamPageModel.StringLoader.BurstPeriod + COLON_SEPRATOR);
                report[1][1] = new ReportTableRowItem(m_multiStreamPageModel.BurstTime.Value);
                report[1][1].State = (EObjectState)(m_multiStreamPageModel.BurstTime.DisplayState);
                report[1].State = EObjectState.ObjectStateEditable;
                report[2][0] = new ReportTableRowItem(m_multiStreamPageModel.MaxTransmitRate.Label + COLON_SEPRATOR);
                report[2][1] = new ReportTableRowItem(m_multiStreamPageModel.MaxTransmitRate.GetValue(m_speed, m_scenarioUIElementsProvider.CurrentRateUnit));
                report[2][1].State = (EObjectState)(m_multiStreamPageModel.MaxTransmitRate.DisplayState);
                report[2].State = EObjectState.ObjectStateEditable;
            }
            // The table is wrapped in a section so that CreateShapingReportSection can append it
            // after the mode row.
            var reportSection = new ReportSection(Services);
            reportSection.AddComponent(report);
            return reportSection;
        }

        /// <summary>
        /// Creates the titled "Stream" container, lets CreateStreamReportSection append one
        /// sub-section per reported stream, and then adds the container to this report section. The
        /// container must be assigned before the loop because each iteration appends to it.
        /// </summary>
        private void AddReportSectionStreams()
        {
            m_reportStreamSection = new ReportSection(Services);
            m_reportStreamSection.Title = Services.Globalization.GetString(LanguageStream.ID, "Stream.Stream");
            // Iterates over the stream count reported by the model's interface loader, casting
            // each index to ETrafficStreamIdentifier. A count of zero adds the "Stream" container
            // with no sub-sections.
            for (int i = 0; i < m_multiStreamPageModel.InterfaceLoader.NumberOfStream; i++)
            {
                CreateStreamReportSection((ETrafficStreamIdentifier)i);
            }
            // Added only after every stream has been appended, so the container is complete when
            // it joins the report.
            AddComponent(m_reportStreamSection);
        }
        /// <summary>
        /// Chooses the layout for one stream. The stream whose identifier equals
        /// TrafficStreamIdentifier1 is always reported, using the nested builders. Every other
        /// stream is reported only when its frame transmission reads as enabled, using the flat
        /// table from AddStreamInformation.
        /// </summary>
        private void CreateStreamReportSection(ETrafficStreamIdentifier streamIdentifier)
        {
            if (streamIdentifier == ETrafficStreamIdentifier.TrafficStreamIdentifier1)
            {
                var reportSectionStream = new ReportSection(Services);
                reportSectionStream.Title = (m_fileType == EReportFileType.TXT)
                    ? FOURSPACE_SEPRATOR + Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stream1Main")
                    : Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stream1Main");
                // Sub-sections appear in this order: summary, shaping, payload, source and
                // destination. The shaping section reads no stream identifier.
                reportSectionStream.AddComponent(CreateReportSectionStream(streamIdentifier));
                reportSectionStream.AddComponent(CreateShapingReportSection());
                reportSectionStream.AddComponent(CreatePayloadReportSection(streamIdentifier));
                reportSectionStream.AddComponent(CreateReportSectionSource(streamIdentifier));
                reportSectionStream.AddComponent(CreateReportSectionDestination(streamIdentifier));
                m_reportStreamSection.AddComponent(reportSectionStream);
            }
            else
            {
                // The test compares the rendered frame-transmission text with the localized
                // "Enabled" string. It therefore depends on both texts coming from the same
                // language resources. A disabled stream adds nothing at all, not even a title.
                if (m_multiStreamPageModel.FrameTransmission.GetValue(streamIdentifier) ==
                    Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Enabled"))
                {
                    m_reportSectionMultiStream = new ReportSection(Services);
                    // The title is the localized stream word followed by the identifier's integer
                    // value plus one. For example, identifier value 2 gives the stream word
                    // followed by "3".
                    m_reportSectionMultiStream.Title =
                        string.Format("{0} {1}",
                                      Services.Globalization.GetString(LanguageStream.ID, "Stream.Stream"),
                                      ((int)streamIdentifier + 1).ToString());
                    // This call must follow the assignment above, because AddStreamInformation
                    // writes into m_reportSectionMultiStream rather than returning a component.
                    AddStreamInformation(streamIdentifier);
                    // Appended only after AddStreamInformation has filled the section.
                    m_reportStreamSection.AddComponent(m_reportSectionMultiStream);
                }
            }
        }

        /// <summary>
        /// Adds a one-row section with the remote ID label and value. The value is the "RemoteId"
        /// column of the first connected-remote row when the connection status is true and at least
        /// one row exists. Otherwise it is the localized "Disabled" text.
        /// </summary>
        private void AddReportSectionRemoteId()
        {
            var section = new ReportSection(Services);
            var table = new ReportTable(Services, 1, 2, false, false);
            table[0][0] = new ReportTableRowItem(m_rscPageModel.RemoteId.Label);
            table[0][0].State = EObjectState.ObjectStateEditable;
            // Checking the row count before reading Rows[0] avoids an index error when the status
            // is true but the table is empty.
            if (m_rscPageModel.ConnectionStatusTyped.Value && (m_rscPageModel.ConnectedRemotesTable.Rows.Count > 0))
            {
                // Only the first connected remote is reported, even if the table holds several
                // rows.
                table[0][1] = new ReportTableRowItem(m_rscPageModel.ConnectedRemotesTable.Rows[0]["RemoteId"]);
            }
            else
            {
                table[0][1] =
                    new ReportTableRowItem(
                        Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
            }
            // Both cells are marked editable whichever branch supplied the value.
            table[0][1].State = EObjectState.ObjectStateEditable;
            
            section.AddComponent(table);
            // Added directly to this report section. Because of the constructor's call order, it
            // comes after the stream block.
            AddComponent(section);
        }
        /// <summary>
        /// Builds the first stream's Source block. It is a section holding a one-row heading table
        /// (label with an empty value) followed by a nested section with a four-row address table:
        /// MAC, IP or IPv6 link-local, IPv6 global, and UDP port. The MAC and IP addresses are
        /// port-level values from the port model, and the UDP port is read per stream.
        /// </summary>
        private ReportComponent CreateReportSectionSource(ETrafficStreamIdentifier TrafficStreamIdentifier)
        {
            var reportSection = new ReportSection(Services);
            var reportSectionSource = new ReportSection(Services);
            // Heading row: the "Source" label with an empty, editable value cell, so that the
            // address rows below read as its children.
            var report = new ReportTable(Services, 1, 2, false, false);
            if (m_fileType == EReportFileType.TXT)
            {
                // In TXT output the single-space prefix indents the heading under the stream
                // title.
                report[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Source"));
            }
            else
            {
                report[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Source"));
            }
            report[0][1] = new ReportTableRowItem();
            report[0][1].State = EObjectState.ObjectStateEditable;
            report[0].State = EObjectState.ObjectStateEditable;
            reportSection.AddComponent(report);

            // Row 2 is filled only for IPv6. IPv4 leaves it empty and marks it unapplicable, so
            // both versions use the same four-row table.
            var reportAddress = new ReportTable(Services, 4, 2, false, false);
            if (m_fileType == EReportFileType.TXT)
            {
                reportAddress[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_portPageModel.StringLoader.MacAddress);
            }
            else
            {
                reportAddress[0][0] = new ReportTableRowItem(m_portPageModel.StringLoader.MacAddress);
            }
            // The source MAC is the port's own address, read without a stream identifier.
            reportAddress[0][1] = new ReportTableRowItem(m_portPageModel.MacAddress.Value);
            reportAddress[0][1].State = (EObjectState)(m_portPageModel.MacAddress.DisplayState);
            reportAddress[0].State = EObjectState.ObjectStateEditable;
            // IPv6 reports both the port's link-local address (row 1) and its global address (row
            // 2).
            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                if (m_fileType == EReportFileType.TXT)
                {
                    reportAddress[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address")+ COLON_SEPRATOR);
                }
                else
                {
                    reportAddress[1][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address") + COLON_SEPRATOR);
                }
                // Label cells for the IPv6 rows are marked editable explicitly because these rows
                // get no row-level state.
                reportAddress[1][0].State = EObjectState.ObjectStateEditable;
                reportAddress[1][1] = new ReportTableRowItem(m_portPageModel.IPv6LinkLocalAddress.Value);
                reportAddress[1][1].State = (EObjectState)(m_portPageModel.IPv6LinkLocalAddress.DisplayState);
                if (m_fileType == EReportFileType.TXT)
                {
                    reportAddress[2][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address")+ COLON_SEPRATOR);
                }
                else
                {
                    reportAddress[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address")+ COLON_SEPRATOR);
                }
                reportAddress[2][0].State = EObjectState.ObjectStateEditable;
                reportAddress[2][1] = new ReportTableRowItem(m_portPageModel.IPv6GlobalAddress.Value);
                reportAddress[2][1].State = (EObjectState)(m_portPageModel.IPv6GlobalAddress.DisplayState);
            }
            else
            {
                // IPv4 reports one address row. Its value depends on the stream's framing.
                if (m_fileType == EReportFileType.TXT)
                {
                    reportAddress[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_multiStreamPageModel.StringLoader.IpAddress);
                }
                else
                {
                    reportAddress[1][0] = new ReportTableRowItem(m_multiStreamPageModel.StringLoader.IpAddress);
                }
                reportAddress[1][0].State = EObjectState.ObjectStateEditable;
                // When the stream's IPv4 layer status reads as the localized Ethernet II data-link
                // label, the IP row shows "Disabled" instead of an address. Like the
                // frame-transmission test, this compares rendered strings.
                if (m_multiStreamPageModel.IpLayerStatus.GetValue(TrafficStreamIdentifier) == Services.Globalization.GetString(LanguageStream.ID,"Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII"))
                {
                    if (m_fileType == EReportFileType.TXT)
                    {
                        reportAddress[1][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                    }
                    else
                    {
                        reportAddress[1][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                    }
                    reportAddress[1].State=EObjectState.ObjectStateEditable;
                }
                else
                {
                    // For any other framing, the port's IPv4 address is reported with its display
                    // state.
                    reportAddress[1][1] = new ReportTableRowItem(m_portPageModel.IpAddress.Value);
                    reportAddress[1][1].State = (EObjectState)(m_portPageModel.IpAddress.DisplayState);
                }
                // Row 2 has no cells in the IPv4 case and is marked with ObjectStateUnapplicable.
                reportAddress[2].State = EObjectState.ObjectStateUnapplicable;
            }
            if (m_fileType == EReportFileType.TXT)
            {
                reportAddress[3][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_multiStreamPageModel.StringLoader.UdpPort);
            }
            else
            {
                reportAddress[3][0] = new ReportTableRowItem(m_multiStreamPageModel.StringLoader.UdpPort);
            }
            // Unlike the addresses above, the source UDP port is read per stream.
            reportAddress[3][1] = new ReportTableRowItem(m_multiStreamPageModel.SourceUdpPort.GetValue(TrafficStreamIdentifier));
            reportAddress[3][1].State = (EObjectState)(m_multiStreamPageModel.SourceUdpPort.GetDisplayState(TrafficStreamIdentifier));
            reportAddress[3].State = EObjectState.ObjectStateEditable;
            // The address table is nested one level below the heading so that the source fields
            // sit under the "Source" row.
            reportSectionSource.AddComponent(reportAddress);
            reportSection.AddComponent(reportSectionSource);

            return reportSection;
        }
        /// <summary>
        /// Builds the first stream's Destination block in the same heading-plus-nested-table shape
        /// as the source block. Here every value is read per stream from the multi-stream model:
        /// MAC, IPv4 or IPv6 address, and UDP port.
        /// </summary>
        private ReportComponent CreateReportSectionDestination(ETrafficStreamIdentifier TrafficStreamIdentifier)
        {
            var reportSection = new ReportSection(Services);
            var reportSectionDestination = new ReportSection(Services);

            var report = new ReportTable(Services, 1, 2, false, false);
            if (m_fileType == EReportFileType.TXT)
            {
                report[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Destination"));
            }
            else
            {
                report[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Destination"));
            }
            report[0][1] = new ReportTableRowItem();
            report[0][1].State = EObjectState.ObjectStateEditable;
            report[0].State = EObjectState.ObjectStateEditable;
            reportSection.AddComponent(report);

            // Three rows because the destination has a single IP row for either version: MAC, IP
            // and UDP port.
            var reportAddress = new ReportTable(Services, 3, 2, false, false);
            if (m_fileType == EReportFileType.TXT)
            {
                reportAddress[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_portPageModel.StringLoader.MacAddress);
            }
            else
            {
                reportAddress[0][0] = new ReportTableRowItem(m_portPageModel.StringLoader.MacAddress);
            }
            // The destination MAC is per stream, whereas the source MAC above is the port's
            // address. Only the label text is shared with the port model.
            reportAddress[0][1] = new ReportTableRowItem(m_multiStreamPageModel.DestinationMacAddress.GetValue(TrafficStreamIdentifier));
            reportAddress[0][1].State = (EObjectState)(m_multiStreamPageModel.DestinationMacAddress.GetDisplayState(TrafficStreamIdentifier));
            reportAddress[0].State = EObjectState.ObjectStateEditable;
            // IPv6 reports the stream's destination IPv6 address, and any other version reports
            // the IPv4 destination. Both use the same IP address label.
            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                if (m_fileType == EReportFileType.TXT)
                {
                    reportAddress[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_multiStreamPageModel.StringLoader.IpAddress);
                }
                else
                {
                    reportAddress[1][0] = new ReportTableRowItem(m_multiStreamPageModel.StringLoader.IpAddress);
                }
                reportAddress[1][1] = new ReportTableRowItem(m_multiStreamPageModel.DestinationIpV6Address.GetValue(TrafficStreamIdentifier));
                reportAddress[1][1].State = (EObjectState)(m_multiStreamPageModel.DestinationIpV6Address.GetDisplayState(TrafficStreamIdentifier));
                reportAddress[1].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                if (m_fileType == EReportFileType.TXT)
                {
                    reportAddress[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_multiStreamPageModel.StringLoader.IpAddress);
                }
                else
                {
                    reportAddress[1][0] = new ReportTableRowItem(m_multiStreamPageModel.StringLoader.IpAddress);
                }
                reportAddress[1][1] = new ReportTableRowItem(m_multiStreamPageModel.DestinationIpAddress.GetValue(TrafficStreamIdentifier));
                reportAddress[1][1].State = (EObjectState)(m_multiStreamPageModel.DestinationIpAddress.GetDisplayState(TrafficStreamIdentifier));
                reportAddress[1].State = EObjectState.ObjectStateEditable;
            }
            if (m_fileType == EReportFileType.TXT)
            {
                reportAddress[2][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_multiStreamPageModel.StringLoader.UdpPort);
            }
            else
            {
                reportAddress[2][0] = new ReportTableRowItem(m_multiStreamPageModel.StringLoader.UdpPort);
            }
            // Destination UDP port is read per stream together with its display state.
            reportAddress[2][1] = new ReportTableRowItem(m_multiStreamPageModel.DestinationUdpPort.GetValue(TrafficStreamIdentifier));
            reportAddress[2][1].State = (EObjectState)(m_multiStreamPageModel.DestinationUdpPort.GetDisplayState(TrafficStreamIdentifier));
            reportAddress[2].State = EObjectState.ObjectStateEditable;
            reportSectionDestination.AddComponent(reportAddress);

            // The nested address table goes below the heading row, matching the source layout.
            reportSection.AddComponent(reportSectionDestination);
            return reportSection;
        }

        /// <summary>
        /// Builds the "Test Configuration" section with five pass/fail sub-sections in fixed order:
        /// throughput, frame loss, out of sequence, jitter and latency. The threshold settings are
        /// read without a stream identifier, and each sub-section title names the main stream.
        /// </summary>
        private ReportComponent CtreateReportSectionPassFailVerdictThreshold()
        {
            var reportSection = new ReportSection(Services);
            reportSection.Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.TestConfiguration");
            reportSection.AddComponent(CreateReportSectionThroughput());
            reportSection.AddComponent(CreateReportSectionFrameLoss());
            reportSection.AddComponent(CreateReportSectionOutOfSequence());
            reportSection.AddComponent(CreateReportSectionJitter());
            reportSection.AddComponent(CreateReportSectionLatency());
            return reportSection;
        }
        /// <summary>
        /// Wraps the throughput threshold table in a section titled with the throughput label
        /// followed by the main-stream label in parentheses. The table is added before the title is
        /// set, which does not change the result.
        /// </summary>
        private ReportComponent CreateReportSectionThroughput()
        {
            var reportSection = new ReportSection(Services);
            reportSection.AddComponent(CreateSectionThroughputValue());
            if (m_fileType == EReportFileType.TXT)
            {
                reportSection.Title = Services.Globalization.GetString(LanguageMac.ID, "Mac.Stats.Throughput") +
                                      " (" +
                                      Services.Globalization.GetString(LanguageTrafficAnalyzer.ID,
                                                                       "TrafficAnalyzer.Stream1Main") + ")";
            }
            else
            {
                reportSection.Title = Services.Globalization.GetString(LanguageMac.ID, "Mac.Stats.Throughput") +
                                      " (" +
                                      Services.Globalization.GetString(LanguageTrafficAnalyzer.ID,
                                                                       "TrafficAnalyzer.Stream1Main") + ")";
            }
            return reportSection;
        }
        /// <summary>
        /// Builds a two-row throughput table: verdict criterion, then minimum/maximum thresholds.
        /// When the throughput verdict is off, both value cells show the localized "Disabled" text
        /// and the threshold label omits the unit.
        /// </summary>
        private ReportComponent CreateSectionThroughputValue()
        {
            var report = new ReportTable(Services, 2, 2, false, false);
            // Recomputed so that the threshold label and value carry the current rate unit.
            m_unit =
                m_multiStreamPageModel.StringLoader.GetBandwidthUnitItem(
                    m_scenarioUIElementsProvider.CurrentRateUnit);
            // The enabled flag decides the whole table. No row keeps values from the other branch.
            if (m_multiStreamPageModel.ThroughputPassFailVerdictStatusTyped.Value)
            {
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.PassFailVerdict");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[0][0] = new ReportTableRowItem(m_title);
                }
                report[0][0].State = EObjectState.ObjectStateEditable;
                // When enabled, the verdict row shows the selected throughput criterion and that
                // selector's display state.
                report[0][1] =
                    new ReportTableRowItem(m_multiStreamPageModel.ThroughputCriteria.SelectedValue);
                report[0][1].State = (EObjectState)(m_multiStreamPageModel.ThroughputCriteria.DisplayState);
                report[0].State = EObjectState.ObjectStateEditable;
                // The threshold label gets the unit in parentheses. With a label T and unit U it
                // reads "T (U)".
                m_title =
                    string.Format("{0} ({1})",
                                  Services.Globalization.GetString(LanguageStream.ID, "Stream.MinMaxThreshold"), m_unit);
                if (m_fileType == EReportFileType.TXT)
                {
                    report[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[1][0] = new ReportTableRowItem(m_title);
                }
                report[1][0].State = EObjectState.ObjectStateEditable;
                // Both thresholds are converted with the port speed and current rate unit. For
                // example, if the minimum renders as "10", the maximum as "900" and the unit as U,
                // the cell reads "10 / 900 U".
                report[1][1] =
                    new ReportTableRowItem(string.Format("{0} / {1} {2}",
                                                         m_multiStreamPageModel.ThresholdMin.GetValue(m_speed,
                                                                                                      m_scenarioUIElementsProvider
                                                                                                          .
                                                                                                          CurrentRateUnit),
                                                         m_multiStreamPageModel.ThresholdMax.GetValue(m_speed,
                                                                                                      m_scenarioUIElementsProvider
                                                                                                          .
                                                                                                          CurrentRateUnit),
                                                         m_unit));
                // The combined cell takes its state from the minimum threshold alone.
                report[1][1].State = (EObjectState)(m_multiStreamPageModel.ThresholdMin.DisplayState);
                report[1].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                // The disabled branch keeps the same two labels, so the table shape does not
                // depend on the flag.
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.PassFailVerdict");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[0][0] = new ReportTableRowItem(m_title);
                }
                report[0][0].State = EObjectState.ObjectStateEditable;
                // Value cells in this branch get no state of their own; only the row state is set.
                report[0][1] =
                    new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID,
                                                                            "Design.Presentation.Disabled"));
                report[0].State = EObjectState.ObjectStateEditable;
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.MinMaxThreshold");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[1][0] = new ReportTableRowItem(m_title);
                }
                report[1][0].State = EObjectState.ObjectStateEditable;
                report[1][1] =
                    new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID,
                                                                            "Design.Presentation.Disabled"));
                report[1].State = EObjectState.ObjectStateEditable;
            }
            var reportSection = new ReportSection(Services);
            reportSection.AddComponent(report);
            return reportSection;
        }
        /// <summary>
        /// Wraps the frame-loss threshold table in a section titled with the frame-loss label
        /// followed by the main-stream label in parentheses.
        /// </summary>
        private ReportComponent CreateReportSectionFrameLoss()
        {
            var reportSection = new ReportSection(Services);
            reportSection.AddComponent(CtreateSectionFrameLossValue());
            if (m_fileType == EReportFileType.TXT)
            {
                reportSection.Title = Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.Tab.FrameLoss") +
                                      " (" +
                                      Services.Globalization.GetString(LanguageTrafficAnalyzer.ID,
                                                                       "TrafficAnalyzer.Stream1Main") + ")";
            }
            else
            {
                reportSection.Title = Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.Tab.FrameLoss") +
                                      " (" +
                                      Services.Globalization.GetString(LanguageTrafficAnalyzer.ID,
                                                                       "TrafficAnalyzer.Stream1Main") + ")";
            }
            return reportSection;
        }
        /// <summary>
        /// Builds a two-row frame-loss table: verdict, then threshold. When the frame-loss
        /// threshold status is off, both values show "Disabled".
        /// </summary>
        private ReportComponent CtreateSectionFrameLossValue()
        {
            var report = new ReportTable(Services, 2, 2, false, false);
            if (m_multiStreamPageModel.FrameLossThresholdStatusTyped.Value)
            {
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.PassFailVerdict");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[0][0] = new ReportTableRowItem(m_title);
                }
                report[0][0].State = EObjectState.ObjectStateEditable;
                // The verdict text is looked up by passing the threshold unit's ToString result to
                // GetVerdictItem, so the row shows the unit-based verdict rather than an on/off
                // flag.
                report[0][1] = new ReportTableRowItem(m_multiStreamPageModel.StringLoader.GetVerdictItem(m_multiStreamPageModel.FrameLossThresholdUnitTyped.Value.ToString()));
                report[0][1].State = (EObjectState)(m_multiStreamPageModel.FrameLossThresholdUnitTyped.DisplayState);
                report[0].State = EObjectState.ObjectStateEditable;
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.Threshold");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[1][0] = new ReportTableRowItem(m_title);
                }
                report[1][0].State = EObjectState.ObjectStateEditable;
                // The threshold is shown as the property's raw Value, with no rate conversion and
                // no unit in the label.
                report[1][1] = new ReportTableRowItem(m_multiStreamPageModel.FrameLossThreshold.Value);
                report[1][1].State = (EObjectState)(m_multiStreamPageModel.FrameLossThreshold.DisplayState);
                report[1].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                // The disabled branch keeps the verdict and threshold labels so that the two-row
                // shape stays the same.
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.PassFailVerdict");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[0][0] = new ReportTableRowItem(m_title);
                }
                report[0][0].State = EObjectState.ObjectStateEditable;
                report[0][1] =
                    new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID,
                                                                            "Design.Presentation.Disabled"));
                report[0].State = EObjectState.ObjectStateEditable;
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.Threshold");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[1][0] = new ReportTableRowItem(m_title);
                }
                report[1][0].State = EObjectState.ObjectStateEditable;
                report[1][1] =
                    new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID,
                                                                            "Design.Presentation.Disabled"));
                report[1].State = EObjectState.ObjectStateEditable;
            }
            var reportSection = new ReportSection(Services);
            reportSection.AddComponent(report);
            return reportSection;
        }
       
        /// <summary>
        /// Wraps the out-of-sequence threshold table in a section titled with the out-of-sequence
        /// label followed by the main-stream label in parentheses.
        /// </summary>
        private ReportComponent CreateReportSectionOutOfSequence()
        {
            var reportSection = new ReportSection(Services);
            reportSection.AddComponent(CtreateSectionOutOfSequenceValue());
            if (m_fileType == EReportFileType.TXT)
            {
                reportSection.Title = Services.Globalization.GetString(LanguageStream.ID, "Stream.Stats.OutOfSequence") +
                                      " (" +
                                      Services.Globalization.GetString(LanguageTrafficAnalyzer.ID,
                                                                       "TrafficAnalyzer.Stream1Main") + ")";
            }
            else
            {
                reportSection.Title = Services.Globalization.GetString(LanguageStream.ID, "Stream.Stats.OutOfSequence") +
                                      " (" +
                                      Services.Globalization.GetString(LanguageTrafficAnalyzer.ID,
                                                                       "TrafficAnalyzer.Stream1Main") + ")";
            }
            return reportSection;
        }
        /// <summary>
        /// Builds a two-row out-of-sequence table in the same shape as frame loss. When the status
        /// flag is off, both values show "Disabled".
        /// </summary>
        private ReportComponent CtreateSectionOutOfSequenceValue()
        {
            var report = new ReportTable(Services, 2, 2, false, false);
            if (m_multiStreamPageModel.OutOfSequenceThresholdStatusTyped.Value)
            {
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.PassFailVerdict");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[0][0] = new ReportTableRowItem(m_title);
                }
                report[0][0].State = EObjectState.ObjectStateEditable;
                // The verdict text comes from the threshold unit via GetVerdictItem, while the
                // cell state is copied from the status flag's display state.
                report[0][1] = new ReportTableRowItem(m_multiStreamPageModel.StringLoader.GetVerdictItem(m_multiStreamPageModel.OutOfSequenceThresholdUnitTyped.Value.ToString()));
                report[0][1].State = (EObjectState)(m_multiStreamPageModel.OutOfSequenceThresholdStatusTyped.DisplayState);
                report[0].State = EObjectState.ObjectStateEditable;
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.Threshold");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[1][0] = new ReportTableRowItem(m_title);
                }
                report[1][0].State = EObjectState.ObjectStateEditable;
                // The threshold is shown as its raw Value, with its own display state.
                report[1][1] = new ReportTableRowItem(m_multiStreamPageModel.OutOfSequenceThreshold.Value);
                report[1][1].State = (EObjectState)(m_multiStreamPageModel.OutOfSequenceThreshold.DisplayState);
                report[1].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                // In the disabled branch the labels stay the same and both values become
                // "Disabled".
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.PassFailVerdict");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[0][0] = new ReportTableRowItem(m_title);
                }
                report[0][0].State = EObjectState.ObjectStateEditable;
                report[0][1] =
                    new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID,
                                                                            "Design.Presentation.Disabled"));
                report[0].State = EObjectState.ObjectStateEditable;
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.Threshold");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[1][0] = new ReportTableRowItem(m_title);
                }
                report[1][0].State = EObjectState.ObjectStateEditable;
                report[1][1] =
                    new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID,
                                                                            "Design.Presentation.Disabled"));
                report[1].State = EObjectState.ObjectStateEditable;
            }
            var reportSection = new ReportSection(Services);
            reportSection.AddComponent(report);
            return reportSection;
        }
        /// <summary>
        /// Wraps the jitter threshold table in a section titled with the jitter label followed by
        /// the main-stream label in parentheses.
        /// </summary>
        private ReportComponent CreateReportSectionJitter()
        {
            var reportSection = new ReportSection(Services);
            reportSection.AddComponent(CtreateSectionJitterValue());
            if (m_fileType == EReportFileType.TXT)
            {
                reportSection.Title = Services.Globalization.GetString(LanguageStream.ID, "Stream.Jitter") +
                                      " (" +
                                      Services.Globalization.GetString(LanguageTrafficAnalyzer.ID,
                                                                       "TrafficAnalyzer.Stream1Main") + ")";
            }
            else
            {
                reportSection.Title = Services.Globalization.GetString(LanguageStream.ID, "Stream.Jitter") +
                                      " (" +
                                      Services.Globalization.GetString(LanguageTrafficAnalyzer.ID,
                                                                       "TrafficAnalyzer.Stream1Main") + ")";
            }
            return reportSection;
        }
        /// <summary>
        /// Builds a two-row jitter table. When enabled, it shows "Enabled" and the threshold
        /// labelled with a millisecond unit. When disabled, both values show "Disabled" and the
        /// threshold label has no unit.
        /// </summary>
        private ReportComponent CtreateSectionJitterValue()
        {
            var report = new ReportTable(Services, 2, 2, false, false);
            if (m_multiStreamPageModel.JitterPassFailVerdictStatusTyped.Value)
            {
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.PassFailVerdict");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[0][0] = new ReportTableRowItem(m_title);
                }
                report[0][0].State = EObjectState.ObjectStateEditable;
                // When enabled, the verdict row shows the localized "Enabled" text, not a selected
                // criterion as throughput does.
                report[0][1] =
                    new ReportTableRowItem(
                        Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Enabled"));
                report[0].State = EObjectState.ObjectStateEditable;
                // The label is built as threshold text + "(" + millisecond text + ")", with no
                // space before the parenthesis.
                m_title =
                    Services.Globalization.GetString(LanguageStream.ID, "Stream.Threshold") +
                    "(" +
                    Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Unit.Millisecond") +
                    ")";
                if (m_fileType == EReportFileType.TXT)
                {
                    report[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[1][0] = new ReportTableRowItem(m_title);
                }
                report[1][0].State = EObjectState.ObjectStateEditable;
                // The threshold value is the raw Value, with no conversion.
                report[1][1] = new ReportTableRowItem(m_multiStreamPageModel.JitterThreshold.Value);
                report[1][1].State = (EObjectState)(m_multiStreamPageModel.JitterThreshold.DisplayState);
                report[1].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.PassFailVerdict");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[0][0] = new ReportTableRowItem(m_title);
                }
                report[0][0].State = EObjectState.ObjectStateEditable;
                report[0][1] =
                    new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID,
                                                                            "Design.Presentation.Disabled"));
                report[0].State = EObjectState.ObjectStateEditable;
                // Here the label has no millisecond unit, unlike the enabled branch.
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.Threshold");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[1][0] = new ReportTableRowItem(m_title);
                }
                report[1][0].State = EObjectState.ObjectStateEditable;
                report[1][1] =
                    new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID,
                                                                            "Design.Presentation.Disabled"));
                report[1].State = EObjectState.ObjectStateEditable;
            }
            var reportSection = new ReportSection(Services);
            reportSection.AddComponent(report);
            return reportSection;
        }
        /// <summary>
        /// Wraps the latency threshold table in a section titled with the latency test-type label
        /// followed by the main-stream label in parentheses.
        /// </summary>
        private ReportComponent CreateReportSectionLatency()
        {
            var reportSection = new ReportSection(Services);
            reportSection.AddComponent(CtreateSectionLatencyValue());
            if (m_fileType == EReportFileType.TXT)
            {
                reportSection.Title = Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency") +
                                      " (" +
                                      Services.Globalization.GetString(LanguageTrafficAnalyzer.ID,
                                                                       "TrafficAnalyzer.Stream1Main") + ")";
            }
            else
            {
                reportSection.Title = Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency") +
                                      " (" +
                                      Services.Globalization.GetString(LanguageTrafficAnalyzer.ID,
                                                                       "TrafficAnalyzer.Stream1Main") + ")";
            }
            return reportSection;
        }
        /// <summary>
        /// Builds a two-row latency table like jitter. Unlike jitter, both branches label the
        /// threshold with the millisecond unit.
        /// </summary>
        private ReportComponent CtreateSectionLatencyValue()
        {
            var report = new ReportTable(Services, 2, 2, false, false);
            if (m_multiStreamPageModel.LatencyPassFailVerdictStatusTyped.Value)
            {
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.PassFailVerdict");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[0][0] = new ReportTableRowItem(m_title);
                }
                report[0][0].State = EObjectState.ObjectStateEditable;
                // The enabled verdict is shown as the localized "Enabled" text.
                report[0][1] =
                    new ReportTableRowItem(
                        Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Enabled"));
                report[0].State = EObjectState.ObjectStateEditable;
                m_title =
                    Services.Globalization.GetString(LanguageStream.ID, "Stream.Threshold") +
                    "(" +
                    Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Unit.Millisecond") +
                    ")";
                if (m_fileType == EReportFileType.TXT)
                {
                    report[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[1][0] = new ReportTableRowItem(m_title);
                }
                report[1][0].State = EObjectState.ObjectStateEditable;
                // The threshold is reported as its raw Value with its display state.
                report[1][1] = new ReportTableRowItem(m_multiStreamPageModel.LatencyThreshold.Value);
                report[1][1].State = (EObjectState)(m_multiStreamPageModel.LatencyThreshold.DisplayState);
                report[1].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                m_title = Services.Globalization.GetString(LanguageStream.ID, "Stream.PassFailVerdict");
                if (m_fileType == EReportFileType.TXT)
                {
                    report[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[0][0] = new ReportTableRowItem(m_title);
                }
                report[0][0].State = EObjectState.ObjectStateEditable;
                report[0][1] =
                    new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID,
                                                                            "Design.Presentation.Disabled"));
                report[0].State = EObjectState.ObjectStateEditable;
                // The disabled branch keeps the unit in the threshold label; only the value
                // changes to "Disabled".
                m_title =
                    Services.Globalization.GetString(LanguageStream.ID, "Stream.Threshold") +
                    "(" +
                    Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Unit.Millisecond") +
                    ")";
                if (m_fileType == EReportFileType.TXT)
                {
                    report[1][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + m_title);
                }
                else
                {
                    report[1][0] = new ReportTableRowItem(m_title);
                }
                report[1][0].State = EObjectState.ObjectStateEditable;
                report[1][1] =
                    new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID,
                                                                            "Design.Presentation.Disabled"));
                report[1].State = EObjectState.ObjectStateEditable;
            }
            var reportSection = new ReportSection(Services);
            reportSection.AddComponent(report);
            return reportSection;
        }

        /// <summary>
        /// Builds the flat table for one additional stream and appends it to
        /// m_reportSectionMultiStream, which the caller must set first. Rows 0 to 15 are common:
        /// summary rows, source header and rows, destination header and rows, and the VLAN header
        /// and C-VLAN title. Then come two VLAN rows, or five when a second tag is present. The
        /// table size must match the rows written, because rows are indexed directly.
        /// </summary>
        private void AddStreamInformation(ETrafficStreamIdentifier streamIdentifier)
        {
            var reportSectionStream = new ReportSection(Services);
            ReportTable report;
            // The stacked-VLAN selector's index plus one is used as the tag count: index 0 means
            // one tag and index 1 means two.
            int numberOfTag = m_multiStreamPageModel.StackedVlan.GetSelectedIndex(streamIdentifier);
            bool vlanStatus = m_multiStreamPageModel.VlanStatus.GetValue(streamIdentifier);
            numberOfTag = numberOfTag + 1;

            // With VLAN off, or with VLAN on and one tag, rows 0 to 17 are written, so 18 rows are
            // allocated. Every other case allocates 21. Rows 18 to 20 are filled only when
            // numberOfTag is 2.
            if (vlanStatus)
            {
                report = numberOfTag == 1
                             ? new ReportTable(Services, 18, 2, false, false)
                             : new ReportTable(Services, 21, 2, false, false);
            }
            else
            {
                report = new ReportTable(Services, 18, 2, false, false);
            }

            // The running row index is advanced before each new field, so the order of the blocks
            // below fixes the layout.
            int row = 0;
            report[row][0] =
                new ReportTableRowItem(
                    Services.Globalization.GetString(LanguageStream.ID, "Stream.FrameTransmission"));
            report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.FrameTransmission.GetValue(streamIdentifier));
            report[row][1].State = (EObjectState)(m_multiStreamPageModel.FrameTransmission.GetDisplayState(streamIdentifier));
            // For the first five rows, the row state is copied from the label cell instead of
            // being set to editable explicitly, as the address rows do.
            report[row].State = report[row][0].State;

            row++;
            report[row][0] =
                new ReportTableRowItem(
                    Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Framing"));
            // Row 1 is framing: IPv6 shows the IPv6 layer status, and anything else shows the IPv4
            // layer status. The check order is the reverse of CreateReportSectionStream.
            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.IpV6LayerStatus.GetValue(streamIdentifier));
                report[row][1].State = (EObjectState)(m_multiStreamPageModel.IpV6LayerStatus.GetDisplayState(streamIdentifier));
            }
            else
            {
                report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.IpLayerStatus.GetValue(streamIdentifier));
                report[row][1].State = (EObjectState)(m_multiStreamPageModel.IpLayerStatus.GetDisplayState(streamIdentifier));
            }
            report[row].State = report[row][0].State;

            row++;
            report[row][0] =
                new ReportTableRowItem(string.Format("{0} ({1})", Services.Globalization.GetString(LanguageStream.ID, "Stream.FrameSize"), Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Bytes")));
            report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.FrameSize.GetValue(streamIdentifier));
            report[row][1].State = (EObjectState)(m_multiStreamPageModel.FrameSize.GetDisplayState(streamIdentifier));
            report[row].State = report[row][0].State;

            row++;

            // Recomputed so that the row 3 transmit-rate label carries the current rate unit, as
            // in CreateReportSectionStream.
            m_unit = m_multiStreamPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
            report[row][0] =
                new ReportTableRowItem(string.Format("{0} ({1})", m_multiStreamPageModel.TransmitRate.Label, m_unit));
            // The per-stream rate is converted with the port speed and current rate unit.
            report[row][1] =
                new ReportTableRowItem(m_multiStreamPageModel.TransmitRate.GetValue(streamIdentifier, m_speed,
                                                                                    m_scenarioUIElementsProvider.
                                                                                        CurrentRateUnit));
            report[row][1].State = (EObjectState)(m_multiStreamPageModel.TransmitRate.GetDisplayState(streamIdentifier));
            report[row].State = report[row][0].State;

            row++;
            report[row][0] =
                new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.Payload"));
            report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.Payload.GetValue(streamIdentifier));
            report[row][1].State = (EObjectState)(m_multiStreamPageModel.Payload.GetDisplayState(streamIdentifier));
            report[row].State = report[row][0].State;

            // Row 5 is the "Source" heading, with an empty editable value cell. The address rows
            // under it are indented with two spaces.
            row++;
            report[row][0] =
                new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Source"));
            report[row][1] = new ReportTableRowItem();
            report[row][1].State = EObjectState.ObjectStateEditable;
            report[row].State = EObjectState.ObjectStateEditable;

            row++;
            report[row][0] =
                 new ReportTableRowItem(TWOSPACE_SEPRATOR + m_portPageModel.StringLoader.MacAddress);
            // Row 6 is the source MAC, which is the port's address, as in the first stream's
            // source block.
            report[row][1] = new ReportTableRowItem(m_portPageModel.MacAddress.Value);
            report[row][1].State = (EObjectState)(m_portPageModel.MacAddress.DisplayState);
            report[row].State =EObjectState.ObjectStateEditable;

            row++;
            // Rows 7 and 8 hold IPv6 addresses. Unlike CreateReportSectionSource, the link-local
            // and global addresses here are read per stream from the multi-stream model.
            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                report[row][0] =
                    new ReportTableRowItem(TWOSPACE_SEPRATOR + Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address")+ COLON_SEPRATOR);
                report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.IpV6LinkAddress.GetValue(streamIdentifier));
                report[row][1].State = (EObjectState)(m_multiStreamPageModel.IpV6LinkAddress.GetDisplayState(streamIdentifier));
                report[row].State = EObjectState.ObjectStateEditable;

                row++;
                report[row][0] =
                    new ReportTableRowItem(TWOSPACE_SEPRATOR + Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address")+ COLON_SEPRATOR);
                report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.IpV6GlobalAddress.GetValue(streamIdentifier));
                report[row][1].State = (EObjectState)(m_multiStreamPageModel.IpV6GlobalAddress.GetDisplayState(streamIdentifier));
                report[row].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                // IPv4 writes only row 7, with the stream's own source IPv4 address rather than
                // the port's.
                report[row][0] =
                    new ReportTableRowItem(TWOSPACE_SEPRATOR + m_multiStreamPageModel.StringLoader.IpAddress);
                report[row][0].State = EObjectState.ObjectStateEditable;
                // A stream whose IPv4 layer status reads as the localized Ethernet II label shows
                // "Disabled" instead of an address, the same rendered-string test as in
                // CreateReportSectionSource.
                if (m_multiStreamPageModel.IpLayerStatus.GetValue(streamIdentifier) == Services.Globalization.GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII"))
                {
                    report[row][1]=new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                    report[row].State = EObjectState.ObjectStateEditable;
                }
                else
                {
                    report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.IpAddress.GetValue(streamIdentifier));
                    report[row][1].State = (EObjectState)(m_multiStreamPageModel.IpAddress.GetDisplayState(streamIdentifier));
                }
                // Skipping row 8 and marking it unapplicable keeps both IP versions aligned. IPv6
                // fills rows 7 and 8, IPv4 fills row 7 only, and the UDP row lands on row 9 either
                // way.
                row++;
                report[row].State = EObjectState.ObjectStateUnapplicable;
            }
            row++;
            // Row 9 is the per-stream source UDP port.
            report[row][0] =
                new ReportTableRowItem(TWOSPACE_SEPRATOR + m_multiStreamPageModel.StringLoader.UdpPort);
            report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.SourceUdpPort.GetValue(streamIdentifier));
            report[row][1].State = (EObjectState)(m_multiStreamPageModel.SourceUdpPort.GetDisplayState(streamIdentifier));
            report[row].State =  EObjectState.ObjectStateEditable;

            row++;
            // Row 10 is the "Destination" heading. Rows 11 to 13 below it hold the destination
            // MAC, IP and UDP port, all read per stream.
            report[row][0] =
                new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Destination"));
            report[row][1] = new ReportTableRowItem();
            report[row][1].State = EObjectState.ObjectStateEditable;
            report[row].State = EObjectState.ObjectStateEditable;

            row++;
            report[row][0] =
                new ReportTableRowItem(TWOSPACE_SEPRATOR + m_portPageModel.StringLoader.MacAddress);
            report[row][1] =
                new ReportTableRowItem(m_multiStreamPageModel.DestinationMacAddress.GetValue(streamIdentifier));
            report[row][1].State = (EObjectState)(m_multiStreamPageModel.DestinationMacAddress.GetDisplayState(streamIdentifier));
            report[row].State = EObjectState.ObjectStateEditable;

            row++;
            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                // For IPv6 the row 12 label comes from the ping language resources, not from the
                // multi-stream string loader used for IPv4.
                report[row][0] =
                    new ReportTableRowItem(TWOSPACE_SEPRATOR + Services.Globalization.GetString(LanguagePing.ID, "Ping.IPv6Address") + COLON_SEPRATOR);
                report[row][1] =
                    new ReportTableRowItem(m_multiStreamPageModel.DestinationIpV6Address.GetValue(streamIdentifier));
                report[row][1].State = (EObjectState)(m_multiStreamPageModel.DestinationIpV6Address.GetDisplayState(streamIdentifier));
                report[row].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                report[row][0] =
                    new ReportTableRowItem(TWOSPACE_SEPRATOR + m_multiStreamPageModel.StringLoader.IpAddress);
                report[row][1] =
                    new ReportTableRowItem(m_multiStreamPageModel.DestinationIpAddress.GetValue(streamIdentifier));
                report[row][1].State = (EObjectState)(m_multiStreamPageModel.DestinationIpAddress.GetDisplayState(streamIdentifier));
                report[row].State = EObjectState.ObjectStateEditable;
            }

            row++;
            // Row 13 is the destination UDP port with its display state.
            report[row][0] =
                new ReportTableRowItem(TWOSPACE_SEPRATOR + m_multiStreamPageModel.StringLoader.UdpPort);
            report[row][1] =
                 new ReportTableRowItem(m_multiStreamPageModel.DestinationUdpPort.GetValue(streamIdentifier));
            report[row][1].State = (EObjectState)(m_multiStreamPageModel.DestinationUdpPort.GetDisplayState(streamIdentifier));
            report[row].State =  EObjectState.ObjectStateEditable;

            row++;
            // Row 14 is the VLAN heading, with an empty editable value cell.
            report[row][0] =
                 new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Vlan") + COLON_SEPRATOR);
            report[row][1] = new ReportTableRowItem();
            report[row][1].State = EObjectState.ObjectStateEditable;
            report[row].State = EObjectState.ObjectStateEditable;

            row++;
            // Row 15 is the C-VLAN title. It is read-only, and only the VLAN-on branch below gives
            // it a value cell.
            report[row][0] =
                new ReportTableRowItem(TWOSPACE_SEPRATOR + m_multiStreamPageModel.StringLoader.CVLanTitle);
            report[row].State = EObjectState.ObjectStateReadOnly;

            // With VLAN off, rows 16 and 17 show the localized "None" text for ID and priority.
            // They are the last rows of the 18-row table.
            if (!vlanStatus)
            {
                row++;
                report[row][0] =
                    new ReportTableRowItem(THREESPACE_SEPRATOR + Services.Globalization.GetString(LanguageVlan.ID, "Vlan.ID") + COLON_SEPRATOR);
                report[row][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageVlan.ID, "Vlan.StackedVlan.None"));
                report[row].State = EObjectState.ObjectStateReadOnly;

                row++;

                report[row][0] =
                    new ReportTableRowItem(THREESPACE_SEPRATOR + Services.Globalization.GetString(LanguageVlan.ID, "Vlan.Priority") + COLON_SEPRATOR);
                report[row][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageVlan.ID, "Vlan.StackedVlan.None"));
                report[row].State = EObjectState.ObjectStateReadOnly;
            }
            else
            {
                // With VLAN on, the C-VLAN title row gets a single-space value.
                report[row][1] = new ReportTableRowItem(BLANK_SPACE_ONE); 
                report[row].State = EObjectState.ObjectStateReadOnly;
                row++;
                report[row][0] =
                    new ReportTableRowItem(THREESPACE_SEPRATOR + Services.Globalization.GetString(LanguageVlan.ID, "Vlan.ID") + COLON_SEPRATOR);
                // Row 16 shows the first tag's ID. The row takes its state from the property's
                // display state.
                report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.Vlan1Id.GetValue(streamIdentifier));
                report[row].State =(EObjectState)(m_multiStreamPageModel.Vlan1Id.GetDisplayState(streamIdentifier));
                

                row++;
                report[row][0] =
                    new ReportTableRowItem(THREESPACE_SEPRATOR + Services.Globalization.GetString(LanguageVlan.ID, "Vlan.Priority") + COLON_SEPRATOR);
                // Row 17 shows the first tag's selected priority value.
                report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.Vlan1Priority.GetSelectedValue(streamIdentifier));
                report[row].State = (EObjectState)(m_multiStreamPageModel.Vlan1Priority.GetDisplayState(streamIdentifier));

                // A second tag adds the S-VLAN title and its ID and priority in rows 18 to 20,
                // filling the last three rows of the 21-row table.
                if (numberOfTag == 2)
                {
                    row++;

                    report[row][0] =
                        new ReportTableRowItem(TWOSPACE_SEPRATOR + m_multiStreamPageModel.StringLoader.SVLanTitle);
                    report[row][1] = new ReportTableRowItem(BLANK_SPACE_ONE);
                    report[row].State = EObjectState.ObjectStateReadOnly;

                    row++;
                    report[row][0] =
                        new ReportTableRowItem(THREESPACE_SEPRATOR + Services.Globalization.GetString(LanguageVlan.ID, "Vlan.ID") + COLON_SEPRATOR);
                    report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.Vlan2Id.GetValue(streamIdentifier));
                    report[row].State = (EObjectState)(m_multiStreamPageModel.Vlan2Id.GetDisplayState(streamIdentifier));

                    row++;
                    report[row][0] =
                        new ReportTableRowItem(THREESPACE_SEPRATOR + Services.Globalization.GetString(LanguageVlan.ID, "Vlan.Priority") + COLON_SEPRATOR);
                    report[row][1] = new ReportTableRowItem(m_multiStreamPageModel.Vlan2Priority.GetSelectedValue(streamIdentifier));
                    report[row].State = (EObjectState)(m_multiStreamPageModel.Vlan2Priority.GetDisplayState(streamIdentifier));
                }
            }
            // The table is wrapped in its own section and appended to the current
            // additional-stream section. That section is already titled "Stream N" by the caller.
            reportSectionStream.AddComponent(report);
            m_reportSectionMultiStream.AddComponent(reportSectionStream);
        }

        #endregion
        #region Constructor

        ///<summary>
        /// Initializes a new instance
        ///</summary>
        public TrafficGenConfigurationReportSection(IScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider, EReportFileType fileType)
            : base(provider, servicesProvider)
        {
            // Each page model is looked up by type with index 1 and cast to its concrete type. The
            // cast relies on the provider returning that type for the ID.
            PageModelID id = new PageModelID(typeof(RscPageModel), 1);
            m_rscPageModel = (RscPageModel)PageModelProvider.GetPageModel(id);
            id = new PageModelID(typeof(TrafficGenMultiStreamConfigPageModel), 1);
            m_multiStreamPageModel = (TrafficGenMultiStreamConfigPageModel)PageModelProvider.GetPageModel(id);
            id = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(id);
            m_scenarioUIElementsProvider = scenarioUIElementsProvider;
            m_fileType = fileType;
            // The models are refreshed before any value is read. m_speed, m_ipVersion and all
            // builders below therefore see current data.
            m_rscPageModel.Update();
            m_multiStreamPageModel.Update();
            m_portPageModel.Update();
            // The scenario's current speed is cast to the Ethernet PortSpeed enum and used by
            // every rate conversion.
            m_speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
            // The IP version is the port model's selected index cast to EIpVersion, so the order
            // of the selector's entries must match the enum's values.
            m_ipVersion = (EIpVersion)m_portPageModel.IPVersion.SelectedIndex;
            // Section order in the report follows these calls: thresholds, streams, remote ID.
            // They must stay after the assignments above, because every builder reads m_speed,
            // m_ipVersion and the refreshed models.
            AddComponent(CtreateReportSectionPassFailVerdictThreshold());
            AddReportSectionStreams();
            AddReportSectionRemoteId();
        }
        ///<summary>
        /// method provides functionality for generating structure configuration report as part of A1 report section.
        ///</summary>
        protected override void AddReportSectionStructure()
        {
            // Adds a TrafficGenStructureReportSection built from the same page-model provider and
            // services that this section uses.
            AddComponent(new TrafficGenStructureReportSection(PageModelProvider, Services));
        }
        #endregion
    }
}

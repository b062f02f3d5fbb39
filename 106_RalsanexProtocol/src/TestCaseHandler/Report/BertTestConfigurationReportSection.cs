/*
 * Builds the BERT test-configuration report from four page models (RSC, traffic stream, pattern
 * and Ethernet port), each fetched from the provider with instance number 1 and refreshed in the
 * constructor. The constructor then adds two sections: a fixed 14-row, two-column stream table and
 * a one-row remote-id table. A chain of private methods fills the stream table in a fixed order,
 * sharing m_currentRow as a write cursor. Each method except the framing one advances the cursor
 * before it writes, so calling them in another order shifts every later row. Rows the chain does
 * not reach are marked unsupported. The structure and test-type sections come from overrides that
 * add BERT-specific section objects.
 */
#region

using System.Windows.Forms;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.InterfaceSetup.Report;
using Ralsanex.Protocol.Pattern.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;
using SuiConversion = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;

#endregion

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    public sealed class BertTestConfigurationReportSection : TestConfigurationReportSection
    {
        #region Constants

        /// <summary>
        /// Appended to most label cells. The source and destination MAC labels, the destination
        /// IPv6 label and the destination IPv4 label are written without it.
        /// </summary>
        private const string COLON_SEPERATOR = ":";
        private const string NEW_LINE = "\r\n";

        #endregion

        #region Global Variables

        /// <summary>
        /// Source of the remote-id label and of the connection state read by
        /// AddReportSectionRemoteId.
        /// </summary>
        private readonly RscPageModel m_rscPageModel;
        /// <summary>
        /// Supplies framing, frame size, transmit rate, source IP and UDP, and destination MAC, IP
        /// and UDP values.
        /// </summary>
        private readonly TrafficStreamPageModel m_streamPageModel;
        private readonly PatternPageModel m_patternPageModel;
        private readonly EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// Created in AddReportSectionStream and written by every CreateStream method through
        /// m_currentRow.
        /// </summary>
        private ReportTable m_reportTable;
        /// <summary>
        /// Write cursor into m_reportTable. It starts at 0, framing writes row 0, and each later
        /// writer increments it first, so it always holds the last row written.
        /// </summary>
        private int m_currentRow;
        /// <summary>
        /// Captured once in the constructor and used only by the framing row; the other methods
        /// re-read IPVersion.SelectedIndex directly.
        /// </summary>
        private readonly EIpVersion m_ipVersion;
        /// <summary>
        /// Port speed that TransmitRate.GetValue needs to convert the rate into the current rate
        /// unit.
        /// </summary>
        private readonly SuiConversion.PortSpeed speed;
        private readonly IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        /// <summary>
        /// Set by CreateStreamTXRateReportSection and used only for that row's label.
        /// </summary>
        private string m_unit;

        #endregion

        /// <summary>
        /// Order matters here: the page models must be updated before IPVersion and the other
        /// values are read, and m_ipVersion and speed must be set before AddReportSectionStream
        /// runs.
        /// </summary>
        public BertTestConfigurationReportSection(IScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
        {
            var rscPageModelId = new PageModelID(typeof(RscPageModel), 1);
            m_rscPageModel = (RscPageModel)PageModelProvider.GetPageModel(rscPageModelId);

            var streamPageModelId = new PageModelID(typeof(TrafficStreamPageModel), 1);
            m_streamPageModel = (TrafficStreamPageModel)PageModelProvider.GetPageModel(streamPageModelId);

            var patternPageModelId = new PageModelID(typeof(PatternPageModel), 1);
            m_patternPageModel = (PatternPageModel)PageModelProvider.GetPageModel(patternPageModelId);

            var portPageModelId = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(portPageModelId);

            m_scenarioUIElementsProvider = scenarioUIElementsProvider;
            // Reinterprets the provider's current speed as the Ethernet SuiConversion PortSpeed
            // enum through a plain cast, so the two enums must share numeric values.
            speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);

            m_rscPageModel.Update();
            m_streamPageModel.Update();
            m_patternPageModel.Update();
            m_portPageModel.Update();

            // Treats the combo box's selected index as an EIpVersion value, so the list order has
            // to match the enum.
            m_ipVersion = (EIpVersion)m_portPageModel.IPVersion.SelectedIndex;

            AddReportSectionStream();
            AddReportSectionRemoteId();
        }

        /// <summary>
        /// Builds the stream section as a titled section containing an untitled inner section that
        /// holds the table. A missing localized title becomes an empty string.
        /// </summary>
        private void AddReportSectionStream()
        {
            var reportSection = new ReportSection(Services) { Title = Services.Globalization.GetString(LanguageStream.ID, "Stream.Stream") ?? "" };
            var topologyReportSection = new ReportSection(Services);

            // Fourteen rows is exactly what the IPv6 path uses. Framing, frame size, rate, pattern
            // and user pattern take rows 0–4. Source takes rows 5–9: a header, MAC, link-local,
            // global and UDP. Destination takes rows 10–13: a header, MAC, IP and UDP.
            m_reportTable = new ReportTable(Services, 14, 2, false, false);

            CreateStreamFramingReportSection();
            CreateStreamFrameSizeReportSection();
            CreateStreamTXRateReportSection();
            CreateStreamPatternReportSection();
            CreateStreamUserPatternReportSection();
            CreateStreamSourceReportSection();
            CreateStreamDestinationMacReportSection();
            CreateStreamDestinationIpReportSection();

            // Hides whatever the chain left unused. On IPv4 the source block has one address row
            // instead of two, so the cursor ends at 12 and row 13 is marked unsupported. On IPv6
            // it ends at 13 and the loop does nothing.
            for (var i = m_currentRow + 1; i < m_reportTable.NumberOfRows; i++)
                m_reportTable[i].State = EObjectState.ObjectStateUnsupported;

            topologyReportSection.AddComponent(m_reportTable);
            reportSection.AddComponent(topologyReportSection);
            AddComponent(reportSection);
        }

        /// <summary>
        /// Writes row 0 without advancing the cursor. The displayed framing value comes from the
        /// IPv6 layer status when IPv6 is selected, otherwise from the IPv4 layer status.
        /// </summary>
        private void CreateStreamFramingReportSection()
        {
            m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Framing") + COLON_SEPERATOR);

            var framingModelElement = m_ipVersion == EIpVersion.IpVersionV6 ? m_streamPageModel.IpV6LayerStatus : m_streamPageModel.IpLayerStatus;
            m_reportTable[m_currentRow][1] = new ReportTableRowItem(framingModelElement.Value);
            m_reportTable[m_currentRow][1].State = (EObjectState)(framingModelElement.DisplayState);
            // The row itself is always editable; only the value cell takes the model's display
            // state.
            m_reportTable[m_currentRow].State = EObjectState.ObjectStateEditable;
        }

        private void CreateStreamFrameSizeReportSection()
        {
            m_currentRow += 1;
            m_reportTable[m_currentRow][0] = new ReportTableRowItem(string.Format("{0} ({1})", Services.Globalization.GetString(LanguageStream.ID, "Stream.FrameSize"), Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Bytes")) + COLON_SEPERATOR);
            m_reportTable[m_currentRow][0].State = (EObjectState)(m_streamPageModel.FrameSize.DisplayState);
            m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_streamPageModel.FrameSize.Value);
            m_reportTable[m_currentRow][1].State = (EObjectState)(m_streamPageModel.FrameSize.DisplayState);
            // Row state is copied from the first cell of row 0. Framing never assigns that cell a
            // state, so the row gets whatever state the ReportTableRowItem was created with.
            m_reportTable[m_currentRow].State = m_reportTable[0][0].State;
        }

        private void CreateStreamTXRateReportSection()
        {
            m_currentRow += 1;

            // The unit text is looked up from the provider's current rate unit. The same unit is
            // passed to GetValue below, so the label and the number agree.
            m_unit = m_streamPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);

            m_reportTable[m_currentRow][0] = new ReportTableRowItem(string.Format("{0} ({1})", m_streamPageModel.TransmitRate.Label, m_unit) + COLON_SEPERATOR);
            m_reportTable[m_currentRow][0].State = (EObjectState)(m_streamPageModel.TransmitRate.DisplayState);
            m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_streamPageModel.TransmitRate.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit));
            m_reportTable[m_currentRow][1].State = (EObjectState)(m_streamPageModel.TransmitRate.DisplayState);
            m_reportTable[m_currentRow].State = m_reportTable[0][0].State;
        }

        private void CreateStreamPatternReportSection()
        {
            m_currentRow += 1;
            m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.Tab.Pattern") + COLON_SEPERATOR);

            // For an inverted pattern the value reads "<pattern>, Inverted", and the cell takes
            // the invert flag's display state instead of the pattern selector's.
            if (m_patternPageModel.InvertPatternTyped.Value)
            {
                // When the selected entry equals the loader's user-pattern string, the
                // LanguageTestCaseHandler resource string is shown in its place. The non-inverted
                // branch shows the selected value unchanged.
                var pattern = m_patternPageModel.TestPattern.SelectedValue == m_patternPageModel.StringLoader.UserPattern ? LanguageTestCaseHandler.TestCaseHandler_TestTimer_Duration_TestTimerDurationTypeUserDefined : m_patternPageModel.TestPattern.SelectedValue;

                m_reportTable[m_currentRow][1] = new ReportTableRowItem(pattern + ", " + Services.Globalization.GetString(LanguagePattern.ID, "Pattern.Configuration.Inverted"));
                m_reportTable[m_currentRow][1].State = (EObjectState)(m_patternPageModel.InvertPatternTyped.DisplayState);
            }
            else
            {
                m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_patternPageModel.TestPattern.SelectedValue);
                m_reportTable[m_currentRow][1].State = (EObjectState)(m_patternPageModel.TestPattern.DisplayState);
            }

            m_reportTable[m_currentRow].State = m_reportTable[0][0].State;
        }

        private void CreateStreamUserPatternReportSection()
        {
            m_currentRow += 1;
            m_reportTable[m_currentRow][0] = new ReportTableRowItem(m_patternPageModel.UserPattern.Label + COLON_SEPERATOR);

            // The user pattern value appears only while the user-pattern index selector is
            // editable; in any other state the row reads "Not applicable" and stays editable.
            if (m_patternPageModel.CurrentUserPatternIndex.DisplayState == DisplayState.Editable)
            {
                m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_patternPageModel.UserPattern.Value);
                m_reportTable[m_currentRow][1].State = (EObjectState)(m_patternPageModel.UserPattern.DisplayState);
            }
            else
            {
                m_reportTable[m_currentRow][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.NotApplicable"));
                m_reportTable[m_currentRow][1].State = EObjectState.ObjectStateEditable;
            }
        }

        /// <summary>
        /// Writes a "Source" header row and then one row per source field. The header's label cell
        /// follows the port MAC display state, and its value cell is left unset.
        /// </summary>
        private void CreateStreamSourceReportSection()
        {
            m_currentRow += 1;
            m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Source") + COLON_SEPERATOR);
            m_reportTable[m_currentRow][0].State = (EObjectState)(m_portPageModel.MacAddress.DisplayState);

            m_currentRow += 1;
            m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.MacAddress"));
            m_reportTable[m_currentRow][0].State = (EObjectState)(m_portPageModel.MacAddress.DisplayState);
            m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_portPageModel.MacAddress.Value);
            m_reportTable[m_currentRow][1].State = (EObjectState)(m_portPageModel.MacAddress.DisplayState);
            m_reportTable[m_currentRow].State = m_reportTable[0][0].State;

            // IPv6 adds two address rows (link-local and global) while IPv4 adds one. This is why
            // the IPv4 table ends one row short.
            if (m_portPageModel.IPVersion.SelectedIndex == (int)EIpVersion.IpVersionV6)
            {
                m_currentRow += 1;
                m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address") + COLON_SEPERATOR);
                m_reportTable[m_currentRow][0].State = EObjectState.ObjectStateEditable;
                m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_portPageModel.IPv6LinkLocalAddress.Value);
                m_reportTable[m_currentRow][1].State = (EObjectState)(m_portPageModel.IPv6LinkLocalAddress.DisplayState);

                m_currentRow += 1;
                m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address") + COLON_SEPERATOR);
                m_reportTable[m_currentRow][0].State = EObjectState.ObjectStateEditable;
                m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_portPageModel.IPv6GlobalAddress.Value);
                m_reportTable[m_currentRow][1].State = (EObjectState)(m_portPageModel.IPv6GlobalAddress.DisplayState);
            }
            else
            {
                m_currentRow += 1;
                m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress") + COLON_SEPERATOR);
                m_reportTable[m_currentRow][0].State = EObjectState.ObjectStateEditable;

                // The localized string comparison detects Ethernet II framing, which has no IP
                // layer. In that case the source IP shows "Disabled" rather than the stream's
                // address.
                if (m_streamPageModel.IpLayerStatus.Value == Services.Globalization.GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII"))
                {
                    m_reportTable[m_currentRow][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                    m_reportTable[m_currentRow].State = EObjectState.ObjectStateEditable;
                }
                else
                {
                    m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_streamPageModel.SourceIpAddress.Value);
                    m_reportTable[m_currentRow][1].State = (EObjectState)(m_streamPageModel.SourceIpAddress.DisplayState);
                }
            }

            // The source UDP port row is written for both IP versions. Its value cell follows the
            // model state, and the row itself is forced editable.
            m_currentRow += 1;
            m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.UdpPort") + COLON_SEPERATOR);
            m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_streamPageModel.SourceUdpPort.Value);
            m_reportTable[m_currentRow][1].State = (EObjectState)(m_streamPageModel.SourceUdpPort.DisplayState);
            m_reportTable[m_currentRow].State = EObjectState.ObjectStateEditable;
        }

        /// <summary>
        /// Adds a "Destination" header row and the destination MAC row taken from the stream model,
        /// using two rows in total.
        /// </summary>
        private void CreateStreamDestinationMacReportSection()
        {
            m_currentRow += 1;
            m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Destination") + COLON_SEPERATOR);
            m_reportTable[m_currentRow][0].State = EObjectState.ObjectStateEditable;

            m_currentRow += 1;
            m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.MacAddress"));
            m_reportTable[m_currentRow][0].State = (EObjectState)(m_streamPageModel.DestinationMacAddress.DisplayState);
            m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_streamPageModel.DestinationMacAddress.Value);
            m_reportTable[m_currentRow][1].State = (EObjectState)(m_streamPageModel.DestinationMacAddress.DisplayState);
            m_reportTable[m_currentRow].State = m_reportTable[0][0].State;
        }

        /// <summary>
        /// Either branch uses exactly two rows, IP address and UDP port. When the address is
        /// unsupported or read-only, both rows read "Disabled" and are editable. Otherwise both
        /// rows take their states from the stream model's address and port display states.
        /// </summary>
        private void CreateStreamDestinationIpReportSection()
        {
            m_currentRow += 1;

            if (m_portPageModel.IPVersion.SelectedIndex == (int)EIpVersion.IpVersionV6)
            {
                m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.Ipv6Address"));

                if(m_streamPageModel.DestinationIpV6Address.DisplayState != DisplayState.Unsupported && m_streamPageModel.DestinationIpV6Address.DisplayState != DisplayState.ReadOnly)
                {
                    m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_streamPageModel.DestinationIpV6Address.Value);
                    m_reportTable[m_currentRow].State = (EObjectState)(m_streamPageModel.DestinationIpV6Address.DisplayState);
                    m_currentRow += 1;
                    m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.UdpPort") + COLON_SEPERATOR);
                    m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_streamPageModel.DestinationUdpPort.Value);
                    m_reportTable[m_currentRow].State = (EObjectState)(m_streamPageModel.DestinationUdpPort.DisplayState);
                }
                else
                {
                    m_reportTable[m_currentRow][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                    m_reportTable[m_currentRow].State = EObjectState.ObjectStateEditable;
                    m_currentRow += 1;
                    m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.UdpPort") + COLON_SEPERATOR);
                    m_reportTable[m_currentRow][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                    m_reportTable[m_currentRow].State = EObjectState.ObjectStateEditable;
                }
                // Ends the method here so the IPv4 rows below are not written over the IPv6 rows
                // just filled.
                return;
            }

            m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress"));

            if(m_streamPageModel.DestinationIpAddress.DisplayState != DisplayState.Unsupported && m_streamPageModel.DestinationIpAddress.DisplayState != DisplayState.ReadOnly)
            {
                m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_streamPageModel.DestinationIpAddress.Value);
                m_reportTable[m_currentRow].State = (EObjectState)(m_streamPageModel.DestinationIpAddress.DisplayState);
                m_currentRow += 1;
                m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.UdpPort") + COLON_SEPERATOR);
                m_reportTable[m_currentRow][1] = new ReportTableRowItem(m_streamPageModel.DestinationUdpPort.Value);
                m_reportTable[m_currentRow].State = (EObjectState)(m_streamPageModel.DestinationUdpPort.DisplayState);
            }
            else
            {
                m_reportTable[m_currentRow][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                m_reportTable[m_currentRow].State = EObjectState.ObjectStateEditable;
                m_currentRow += 1;
                m_reportTable[m_currentRow][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.UdpPort") + COLON_SEPERATOR);
                m_reportTable[m_currentRow][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                m_reportTable[m_currentRow].State = EObjectState.ObjectStateEditable;
            }
            
        }

        /// <summary>
        /// Adds a separate one-row table, not part of the stream table, pairing the remote-id label
        /// with a value.
        /// </summary>
        private void AddReportSectionRemoteId()
        {
            var reportSection = new ReportSection(Services);
            var reportTable = new ReportTable(Services, 1, 2, false, false);
            reportTable[0][0] = new ReportTableRowItem(m_rscPageModel.RemoteId.Label);
            reportTable[0][0].State = EObjectState.ObjectStateEditable;

            // A remote id is shown only while connected and at least one connected remote exists;
            // it is taken from the "RemoteId" column of the first row. Otherwise the value reads
            // "Disabled".
            if (m_rscPageModel.ConnectionStatusTyped.Value && m_rscPageModel.ConnectedRemotesTable.Rows.Count > 0)
                reportTable[0][1] = new ReportTableRowItem(m_rscPageModel.ConnectedRemotesTable.Rows[0]["RemoteId"]);
            else
                reportTable[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));

            reportTable[0][1].State = EObjectState.ObjectStateEditable;

            reportSection.AddComponent(reportTable);
            AddComponent(reportSection);
        }

        /// <summary>
        /// Overrides the base hook to supply the BERT structure section, built from the same
        /// page-model provider and services.
        /// </summary>
        protected override void AddReportSectionStructure()
        {
            AddComponent(new BertStructureReportSection(PageModelProvider, Services));
        }

        /// <summary>
        /// Overrides the base hook to supply the BERT test-type section, built from the same
        /// provider and services.
        /// </summary>
        protected override void AddReportSectionType()
        {
            AddComponent(new BertTestTypeReportSection(PageModelProvider, Services));
        }
    }
}

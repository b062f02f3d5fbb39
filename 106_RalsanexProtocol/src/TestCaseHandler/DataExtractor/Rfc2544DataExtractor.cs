/*
 * Fills the test summary for an RFC 2544 test from the current page models. Each value is read
 * from a page model and passed through GetValidValueFromMDF with its node name. The result is
 * written with SetTestSummaryNode, usually together with the control's display state cast to
 * EObjectState. Branches that do not report a value call RemoveNode on its node instead.
 * Rfc2544TestConfigurationDataExtractorSection does all its work in its constructor: it fetches
 * and refreshes four page models and then runs its section methods in a fixed order. Its
 * AddReportSectionStructure override creates Rfc2544StructureDataExtractorSection, which writes
 * the port addressing and the source UDP port status.
 */
using System;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.InterfaceSetup.DataExtractor;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    #region Class Rfc2544StructureDataExtractorSection

    /// <summary>
    /// The data extractor section for the structure area
    /// </summary>
    public class Rfc2544StructureDataExtractorSection : StructureDataExtractorSection
    {
        #region Public

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="provider">The page model provider</param>
        /// <param name="servicesProvider">The common services provider</param>
        public Rfc2544StructureDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        { }

        #endregion

        #region Private

        /// <summary>
        /// Adds the network section of the structure section.
        /// </summary>
        protected override void AddSectionNetwork()
        {
            // Only the stream page model is fetched here, as instance 1, because PortPageModel
            // comes from the base class; Update refreshes it before its SourceUdpPort display
            // state is checked at the end of this method.
            PageModelID trafficStreamPageModelID = new PageModelID(typeof(TrafficStreamPageModel), 1);
            TrafficStreamPageModel trafficStreamPageModel = (TrafficStreamPageModel)PageModelProvider.GetPageModel(trafficStreamPageModelID);
            trafficStreamPageModel.Update();

            // Every node in this method is written with the flag true; the IP version is written
            // first, and its display state is cast straight from the control's DisplayState to the
            // interop EObjectState.
            string nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("ipVersion", PortPageModel.IPVersion.SelectedValue); 
            TestSummaryHelper.GetInstance().SetTestSummaryNode("ipVersion", nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(PortPageModel.IPVersion.DisplayState));

            // SelectedIndex 1 is handled as IPv6, since this branch reads only the IPv6 link-local
            // and global addresses; any other index reports the IPv4 source address instead.
            if (PortPageModel.IPVersion.SelectedIndex == 1)
            {
                // The link-local address is always reported in the IPv6 case, whatever the
                // interface ID status.
                nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("linkLocalIPv6Address", PortPageModel.IPv6LinkLocalAddress.Value); 
                TestSummaryHelper.GetInstance().SetTestSummaryNode("linkLocalIPv6Address", nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(PortPageModel.IPv6LinkLocalAddress.DisplayState));

                // The global IPv6 address is reported only when InterfaceIDStatusTyped is true;
                // when it is false, the node is removed.
                if (!PortPageModel.InterfaceIDStatusTyped.Value)
                {
                    TestSummaryHelper.GetInstance().RemoveNode("globalIPv6Address");
                }
                else
                {
                    nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("globalIPv6Address", PortPageModel.IPv6GlobalAddress.Value); 
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("globalIPv6Address", nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(PortPageModel.IPv6GlobalAddress.DisplayState));
                }
            }
            else
            {
                // Reached for index 0 or any index other than 1, so srcIPAddress is written for
                // every non-IPv6 selection.
                nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("srcIPAddress", PortPageModel.IpAddress.Value); 
                TestSummaryHelper.GetInstance().SetTestSummaryNode("srcIPAddress", nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(PortPageModel.IpAddress.DisplayState));
            }

            // Report whether the Source UDP Port is enabled or disabled...
            if (trafficStreamPageModel.SourceUdpPort.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable
                && trafficStreamPageModel.SourceUdpPort.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported)
            {
                // The status counts as enabled unless the display state is Unapplicable or
                // Unsupported; a control that is merely hidden or read-only still reports Enabled.
                // The value is the localized LanguageDesign text, not the port number.
                nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("srcUDPPortStatus",
                            GetString(LanguageDesign.ID, "Design.Presentation.Enabled"));
                // Unlike the address nodes, the status node is written without a display state
                // argument.
                TestSummaryHelper.GetInstance().SetTestSummaryNode("srcUDPPortStatus", nodeValue, true);
            }
            else
            {
                // Reached when the source UDP port display state is Unapplicable or Unsupported;
                // the node gets the localized Disabled text.
                nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("srcUDPPortStatus",
                            GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("srcUDPPortStatus", nodeValue, true);
            }
        }

        #endregion
    }

    #endregion

    #region Class Rfc2544TestConfigurationDataExtractorSection

    /// <summary>
    /// Ethernet test configuration data extractor that collect the ethernet specific values and insert them in the test summary.
    /// </summary>
    public sealed class Rfc2544TestConfigurationDataExtractorSection : TestConfigurationDataExtractorSection
    {
        #region Private Member Variable

        /// <summary>
        /// These models are fetched once in the constructor, each as instance 1, and are only read
        /// afterwards; all section methods share them.
        /// </summary>
        private readonly Rfc2544OverviewPageModel m_overviewPageModel;
        private readonly RscPageModel m_rscPageModel;
        private readonly TrafficStreamPageModel m_streamPageModel;
        private readonly EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// Stored only to be handed to the test type section created in AddReportSectionTestType.
        /// </summary>
        private readonly A300.Ethernet.IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;

        /// <summary>
        /// Caching for the string variable.
        /// </summary>
        private string m_nodeValue = String.Empty;

        #endregion

        #region Public

        #region Constructor

        /// <summary>
        /// Constructor of Rfc2544TestConfigurationDataExtractorSection
        /// </summary>
        /// <param name="scenarioUIElementsProvider">The provider of the RFC 2544 scenario UI elements</param>
        /// <param name="provider">The provider for the plug-ins.</param>
        /// <param name="servicesProvider">The common service provider provides common service interface.</param>
        public Rfc2544TestConfigurationDataExtractorSection(Ralsanex.Protocol.A300.Ethernet.IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider,
                                                            ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // Initialize page model
            PageModelID rscPageModelID = new PageModelID(typeof(RscPageModel), 1);
            // Each model is looked up by its type with instance number 1, and the returned object
            // is cast to that type.
            m_rscPageModel = (RscPageModel)PageModelProvider.GetPageModel(rscPageModelID);

            PageModelID trafficStreamPageModelID = new PageModelID(typeof(TrafficStreamPageModel), 1);
            m_streamPageModel = (TrafficStreamPageModel)PageModelProvider.GetPageModel(trafficStreamPageModelID);

            PageModelID portPageModelID = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(portPageModelID);

            PageModelID overviewPageModelPageModelID = new PageModelID(typeof(Rfc2544OverviewPageModel), 1);
            m_overviewPageModel = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(overviewPageModelPageModelID);

            m_rfc2544ScenarioUIElementsProvider = scenarioUIElementsProvider;

            // Update Page Model
            m_rscPageModel.Update();
            // Together with the RSC update just above, these refreshes run before any section
            // method below reads Value or DisplayState. A section method called before them would
            // read whatever state the models held when fetched.
            m_streamPageModel.Update();
            m_portPageModel.Update();
            m_overviewPageModel.Update();

            // Add the different sections
            AddReportSectionTestType();
            // The source, destination, remote ID and frame size sections follow the test type
            // section in this order. Each writes its own nodes; the only state they share is the
            // models and the m_nodeValue scratch string.
            AddReportSectionSourceStream();
            AddReportSectionDestinationStream();
            AddReportSectionRemoteId();
            AddDataExtractorSectionFrameSize();
        }

        #endregion

        #endregion

        #region Private

        /// <summary>
        /// Method to add the Data Extractor Section for Source Stream. Method is used for creating the data extractor 
        /// section for MAC Address, IP Address and UDP Port (only for RFC 2544).
        /// </summary>
        private void AddReportSectionSourceStream()
        {
            // The source MAC comes from the port model, not from the stream model, and is reported
            // for every IP version.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("streamSrcMacAddress",
                                                                                       m_portPageModel.MacAddress.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamSrcMacAddress", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_portPageModel.MacAddress.DisplayState));

            // For any IP version index other than 1, the source IP address depends on the stream's
            // IP layer. With index 1, streamSrcIPAddress is neither written nor removed here.
            if (m_portPageModel.IPVersion.SelectedIndex != 1)
            {
                // Retrieve the IP layer status to determine if the source ip address is available
                if (m_streamPageModel.IpLayerStatus.Value ==
                     GetString(LanguageStream.ID,
                               "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII"))
                {
                    // An IP layer status equal to the localized Ethernet II data link text is
                    // taken to mean the stream carries no IP address to report.
                    TestSummaryHelper.GetInstance().RemoveNode("streamSrcIPAddress");
                }
                else
                {
                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("streamSrcIPAddress",
                                                                                       m_streamPageModel.SourceIpAddress.Value);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("streamSrcIPAddress", m_nodeValue, true, 
                        (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_streamPageModel.SourceIpAddress.DisplayState));
                }
            }
            // The source UDP port is written after the IP branch, whatever the IP version or IP
            // layer status.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("streamSrcUDPPort",
                                                                                       m_streamPageModel.SourceUdpPort.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamSrcUDPPort", m_nodeValue, true,
                (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_streamPageModel.SourceUdpPort.DisplayState));
        }

        /// <summary>
        /// Method to add the Data Extractor Section for Destination Stream. Method is used for creating the data extractor 
        /// section for MAC Address, IP Address and UDP Port (only for RFC 2544).
        /// </summary>
        private void AddReportSectionDestinationStream()
        {
            // The destination MAC is read from the stream model, while the source MAC above is
            // read from the port model.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("streamDestMacAddress",
                                                                                       m_streamPageModel.DestinationMacAddress.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestMacAddress", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_streamPageModel.DestinationMacAddress.DisplayState));

            // Both branches write the same node name, streamDestIPAddress. The IP version in the
            // port model only chooses whether the IPv6 or the IPv4 destination field of the stream
            // is read.
            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("streamDestIPAddress",
                                                                                       m_streamPageModel.DestinationIpV6Address.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestIPAddress", m_nodeValue, true,
                    (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_streamPageModel.DestinationIpV6Address.DisplayState));

            }
            else
            {
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("streamDestIPAddress",
                                                                                       m_streamPageModel.DestinationIpAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestIPAddress", m_nodeValue, true,
                    (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_streamPageModel.DestinationIpAddress.DisplayState));
            }
            // The destination UDP port is reported for every IP version.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("streamDestUDPPort",
                                                                                       m_streamPageModel.DestinationUdpPort.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestUDPPort", m_nodeValue, true,
                (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_streamPageModel.DestinationUdpPort.DisplayState));
        }

        /// <summary>
        /// Adds the data extractor section for the remote ID.
        /// </summary>
        private void AddReportSectionRemoteId()
        {
            // A remote ID is reported only when the connection status is true and the remotes
            // table has at least one row. The RemoteId column of the first row is used, and any
            // further rows are ignored.
            if (m_rscPageModel.ConnectionStatusTyped.Value && m_rscPageModel.ConnectedRemotesTable.Rows.Count > 0)
            {
                string remoteId;
                // The node name depends on the test mode. For example, dual test true with remote
                // test false gives dtsRemoteId, while dual test true with remote test true, or
                // dual test false, gives loopbackRemoteId.
                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    remoteId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("dtsRemoteId",
                        m_rscPageModel.ConnectedRemotesTable.Rows[0]["RemoteId"]);
                    // These remote ID nodes are written without the flag and display state used by
                    // the stream nodes.
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("dtsRemoteId", remoteId);
                }
                else
                {
                    remoteId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>("loopbackRemoteId",
                        m_rscPageModel.ConnectedRemotesTable.Rows[0]["RemoteId"]);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("loopbackRemoteId", remoteId);
                }
            }
            else
            {
                // The same dual and remote test check decides which node is removed. Only that one
                // node is removed, and the node for the other mode is left as it is.
                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    TestSummaryHelper.GetInstance().RemoveNode("dtsRemoteId");
                }
                else
                {
                    TestSummaryHelper.GetInstance().RemoveNode("loopbackRemoteId");
                }
            }
        }

        /// <summary>
        /// Method to create the test configuration section showing the test type
        /// </summary>
        private void AddReportSectionTestType()
        {
            // Initialize section data extractor
            new Rfc2544TestTypeDataExtractorSection(
                this.m_rfc2544ScenarioUIElementsProvider,
                PageModelProvider, Services);
        }

        /// <summary>
        /// Adds the report structure section.
        /// </summary>
        protected override void AddReportSectionStructure()
        {
            // The created section object is not stored.
            new Rfc2544StructureDataExtractorSection(PageModelProvider, Services);
        }

        /// <summary>
        /// Method to create the test configuration section showing the user defined frame sizes
        /// </summary>
        private void AddDataExtractorSectionFrameSize()
        {
            // With a quantity of zero or less, no frame size node is written or removed, and
            // numberOfFrameSize is not written either.
            if (m_overviewPageModel.UserFrameSizeQuantityTyped.Value > 0)
            {
                string nodeName;

                // The quantity goes through GetValidValueFromMDF as an int, and the result is kept
                // in the string scratch field.
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<int>("numberOfFrameSize",
                                                                                         m_overviewPageModel.UserFrameSizeQuantityTyped.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("numberOfFrameSize", m_nodeValue);

                // The loop writes one node for each index below the quantity. For example, a
                // quantity of 3 writes frameSize1, frameSize2 and frameSize3.
                for (int iFrameSizeIndex = 0; iFrameSizeIndex < m_overviewPageModel.UserFrameSizeQuantityTyped.Value;
                     iFrameSizeIndex++)
                {
                    // The loop index is cast directly to Rfc2544FrameSize, so index 0 selects the
                    // enum member with value 0, index 1 the member with value 1, and so on.
                    string userFrameSize =
                        m_overviewPageModel.GetUserFrameSize(
                            (Ralsanex.Protocol.Rfc.Presentation.Rfc2544FrameSize) iFrameSizeIndex).Value;
                    nodeName = string.Empty;

                    // Indexes 0 to 6 map to frameSize1 to frameSize7. The name is one more than
                    // the index.
                    switch (iFrameSizeIndex)
                    {
                        case 0x00:
                            nodeName = "frameSize1";
                            break;
                        case 0x01:
                            nodeName = "frameSize2";
                            break;
                        case 0x02:
                            nodeName = "frameSize3";
                            break;
                        case 0x03:
                            nodeName = "frameSize4";
                            break;
                        case 0x04:
                            nodeName = "frameSize5";
                            break;
                        case 0x05:
                            nodeName = "frameSize6";
                            break;
                        case 0x06:
                            nodeName = "frameSize7";
                            break;
                    }

                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<String>(nodeName, userFrameSize);
                    // This call passes the display state without the boolean flag used by the
                    // stream and port nodes. It reads the frame size control again to get the
                    // display state.
                    TestSummaryHelper.GetInstance().SetTestSummaryNode(nodeName, m_nodeValue,
                        (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_overviewPageModel.GetUserFrameSize((Ralsanex.Protocol.Rfc.Presentation.Rfc2544FrameSize) (iFrameSizeIndex)).DisplayState));
                }

                // User has not defined all FrameSize's so need to remove nodes from TestSummary.

                if (m_overviewPageModel.UserFrameSizeQuantityTyped.Value < m_overviewPageModel.UserFrameSizeQuantityTyped.Max)
                {
                    // Nodes from the quantity up to Max minus 1 are removed. For example, a
                    // quantity of 3 with a Max of 7 removes frameSize4 to frameSize7.
                    for (int iFrameSizeIndex = m_overviewPageModel.UserFrameSizeQuantityTyped.Value;
                        iFrameSizeIndex < m_overviewPageModel.UserFrameSizeQuantityTyped.Max;
                     iFrameSizeIndex++)
                    {
                        nodeName = string.Empty;

                        // The same index-to-name mapping as in the writing loop, so a removed node
                        // name matches the name that index would be written under.
                        switch (iFrameSizeIndex)
                        {
                            case 0x00:
                                nodeName = "frameSize1";
                                break;
                            case 0x01:
                                nodeName = "frameSize2";
                                break;
                            case 0x02:
                                nodeName = "frameSize3";
                                break;
                            case 0x03:
                                nodeName = "frameSize4";
                                break;
                            case 0x04:
                                nodeName = "frameSize5";
                                break;
                            case 0x05:
                                nodeName = "frameSize6";
                                break;
                            case 0x06:
                                nodeName = "frameSize7";
                                break;
                        }

                        // This loop only runs when the quantity is below Max; at Max no node is
                        // removed.
                        TestSummaryHelper.GetInstance().RemoveNode(nodeName);
                    }
                }
            }
        }
        #endregion
    }

    #endregion
}

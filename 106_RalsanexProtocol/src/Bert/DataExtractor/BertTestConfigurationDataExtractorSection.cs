/*
 * Fills the BERT test configuration part of the test summary from the current stream, pattern,
 * port and remote-control page models. The constructor fetches instance 1 of each page model,
 * refreshes it, and then runs the stream sections followed by the remote ID section. Each section
 * reads one page-model value, passes it with its node key to
 * TestSummaryHelper.GetValidValueFromMDF, and writes the result under that same key with
 * SetTestSummaryNode. When the data does not fit the current setup, a section calls RemoveNode for
 * its key instead of writing it. The structure and test-type parts are handed to separate BERT
 * extractor objects.
 */
namespace Ralsanex.Protocol.Bert.DataExtractor
{
    using Ralsanex.Protocol.Design.Presentation;
    using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
    using Ralsanex.Protocol.Pattern.Presentation;
    using Ralsanex.Protocol.Port.Presentation;
    using Ralsanex.Protocol.Rsc.Presentation;
    using Ralsanex.Protocol.Services.UI.Controls;
    using Ralsanex.Protocol.Stream.Presentation;
    using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
    using Ralsanex.Protocol.Design.DataExtractor;
    using Ralsanex.Protocol.A300.Ethernet;
    using Ralsanex.Protocol.InterfaceSetup.DataExtractor;

    public class BertTestConfigurationDataExtractorSection : Ralsanex.Protocol.TestCaseHandler.DataExtractor.TestConfigurationDataExtractorSection
    {
        private readonly RscPageModel m_rscPageModel;
        private readonly TrafficStreamPageModel m_streamPageModel;
        private readonly PatternPageModel m_patternPageModel;
        private readonly EthernetPortPageModel m_portPageModel;
        private readonly PortSpeed m_speed;
        private readonly IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        /// <summary>
        /// Scratch holder for values computed in the IPv6 branch of
        /// CreateStreamSourceReportSection; no other method reads it.
        /// </summary>
        private string m_nodeValue;
        public BertTestConfigurationDataExtractorSection(IScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            :
            base(provider, servicesProvider)
        {
            m_nodeValue = string.Empty;

            var rscPageModelId = new PageModelID(typeof(RscPageModel), 1);
            // Every page model is looked up by its type together with instance number 1, and the
            // result is cast to the concrete page model type.
            m_rscPageModel = (RscPageModel)PageModelProvider.GetPageModel(rscPageModelId);

            var streamPageModelId = new PageModelID(typeof(TrafficStreamPageModel), 1);
            m_streamPageModel = (TrafficStreamPageModel)PageModelProvider.GetPageModel(streamPageModelId);

            var patternsPageModelId = new PageModelID(typeof(PatternPageModel), 1);
            m_patternPageModel = (PatternPageModel)PageModelProvider.GetPageModel(patternsPageModelId);

            var portPageModelId = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(portPageModelId);

            m_scenarioUIElementsProvider = scenarioUIElementsProvider;
            // The explicit cast turns the scenario's current speed into the SuiConversionEthernet
            // PortSpeed that the transmit-rate conversion in CreateStreamTXRateReportSection
            // expects.
            m_speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);

            // The page models are refreshed before any report section runs, so the sections below
            // read values taken after these Update calls.
            m_rscPageModel.Update();
            m_streamPageModel.Update();
            m_patternPageModel.Update();
            m_portPageModel.Update();

            // The stream sections run before the remote ID section, and the stream sections run in
            // the order listed in AddReportSectionStream.
            AddReportSectionStream();
            AddReportSectionRemoteId();
        }

        protected virtual void AddReportSectionStream()
        {
            CreateStreamFramingReportSection();
            CreateStreamFrameSizeReportSection();
            CreateStreamTXRateReportSection();
            CreateStreamPatternReportSection();
            CreateStreamUserPatternReportSection();
            CreateStreamSourceReportSection();
            CreateStreamDestinationMacReportSection();
            CreateStreamDestinationIpReportSection();
        }

        private void CreateStreamFramingReportSection()
        {
            var compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("streamFramingFormat", m_streamPageModel.IpLayerStatus.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamFramingFormat", compareValue, true);
        }

        private void CreateStreamFrameSizeReportSection()
        {
            var compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("streamEthernetFrameSize", m_streamPageModel.FrameSize.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamEthernetFrameSize", compareValue, true);
        }

        private void CreateStreamTXRateReportSection()
        {
            // The rate is requested in percent of the current port speed, so the stored node is a
            // percentage and not an absolute bandwidth.
            var compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("streamTxRatePercent", m_streamPageModel.TransmitRate.GetValue(m_speed, Design.Presentation.SuiConversion.BandwidthRateUnit.Percent));
            // The rate's display state is passed along, cast by numeric value from the page
            // model's state enum to EObjectState.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamTxRatePercent", compareValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_streamPageModel.TransmitRate.DisplayState));
        }

        private void CreateStreamPatternReportSection()
        {
            // When inversion is on, the node holds the localized "Inverted" text instead of the
            // selected pattern name.
            if (m_patternPageModel.InvertPatternTyped.Value)
            {
                var invertPattern = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("testPattern", GetString(LanguagePattern.ID, "Pattern.Configuration.Inverted"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("testPattern", invertPattern, true);
            }
            else
            {
                var compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("testPattern", m_patternPageModel.TestPattern.SelectedValue);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("testPattern", compareValue, true);
            }
                   
        }

        private void CreateStreamUserPatternReportSection()
        {
            // The user pattern is written only while the user pattern index is editable, and its
            // node is removed in every other display state.
            if (m_patternPageModel.CurrentUserPatternIndex.DisplayState == DisplayState.Editable)
            {
                var compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("userPattern", m_patternPageModel.UserPattern.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("userPattern", compareValue, true);
            }
            else
            {
                TestSummaryHelper.GetInstance().RemoveNode("userPattern");
            }
        }

        private void CreateStreamSourceReportSection()
        {
            var compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("streamSrcMacAddress", m_portPageModel.MacAddress.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamSrcMacAddress", compareValue, true);

            // Selected index 1 of the port's IP version choice is treated as IPv6. In that branch
            // the global and link-local IPv6 nodes are written without the third argument, and the
            // streamSrcIPAddress node is neither written nor removed.
            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("globalIPv6Address", m_portPageModel.IPv6GlobalAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("globalIPv6Address", m_nodeValue);
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("linkLocalIPv6Address", m_portPageModel.IPv6LinkLocalAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("linkLocalIPv6Address", m_nodeValue);
            }
            else if (m_streamPageModel.IpLayerStatus.Value == GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII"))
            {
                TestSummaryHelper.GetInstance().RemoveNode("streamSrcIPAddress");
            }
            else
            {
                // This reuses the compareValue variable declared for the source MAC address.
                compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("streamSrcIPAddress", m_streamPageModel.SourceIpAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamSrcIPAddress", compareValue, true);
            }
           
            // The source UDP port is written on every path, and its display state is passed along
            // so the node carries that state.
            compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("streamSrcUDPPort", m_streamPageModel.SourceUdpPort.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamSrcUDPPort", compareValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_streamPageModel.SourceUdpPort.DisplayState));
        }

        private void CreateStreamDestinationMacReportSection()
        {
            var compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("streamDestMacAddress", m_streamPageModel.DestinationMacAddress.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestMacAddress", compareValue, true);
        }

        private void CreateStreamDestinationIpReportSection()
        {
            // The same index-1 IPv6 test as in the source section picks which destination address
            // field is reported.
            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                if (m_streamPageModel.DestinationIpV6Address.DisplayState != DisplayState.Unapplicable &&
                   m_streamPageModel.DestinationIpV6Address.DisplayState != DisplayState.Unsupported)
                {
                    string compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("streamDestIPAddress", m_streamPageModel.DestinationIpV6Address.Value);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestIPAddress", compareValue, true);

                    // Despite its name, displaystate holds the destination UDP port value and not
                    // a display state.
                    string displaystate = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("streamDestUDPPort", m_streamPageModel.DestinationUdpPort.Value);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestUDPPort", displaystate, true);
                }
                else
                {
                    // In IPv6 mode with the address unavailable, both destination nodes are
                    // removed.
                    TestSummaryHelper.GetInstance().RemoveNode("streamDestIPAddress");
                    TestSummaryHelper.GetInstance().RemoveNode("streamDestUDPPort");
                }                
            }
            else
            {
                // The destination UDP port node follows the address: if the IPv4 address is
                // Unapplicable or Unsupported, both nodes are removed, and otherwise both are
                // written.
                if (m_streamPageModel.DestinationIpAddress.DisplayState != DisplayState.Unapplicable &&
                   m_streamPageModel.DestinationIpAddress.DisplayState != DisplayState.Unsupported)
                {
                    string compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("streamDestIPAddress", m_streamPageModel.DestinationIpAddress.Value);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestIPAddress", compareValue, true);

                    compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("streamDestUDPPort", m_streamPageModel.DestinationUdpPort.Value);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestUDPPort", compareValue, true);
                }
                else
                {
                    TestSummaryHelper.GetInstance().RemoveNode("streamDestIPAddress");
                    TestSummaryHelper.GetInstance().RemoveNode("streamDestUDPPort");
                }            
            }          
        }

        protected virtual void AddReportSectionRemoteId()
        {
            // The row-count check makes sure Rows[0] exists. When several remotes are connected,
            // only the RemoteId of the first row is reported.
            if (m_rscPageModel.ConnectionStatusTyped.Value && m_rscPageModel.ConnectedRemotesTable.Rows.Count > 0)
            {
                string compareValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("loopbackRemoteID", m_rscPageModel.ConnectedRemotesTable.Rows[0]["RemoteId"]);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("loopbackRemoteID", compareValue);
            }
            else
            {
                TestSummaryHelper.GetInstance().RemoveNode("loopbackRemoteID");
            }
        }

        protected override void AddReportSectionStructure()
        {
            // The new extractor is not stored, so anything it adds to the summary has to happen
            // while it is being constructed.
            new BertStructureDataExtractor(PageModelProvider, Services);
        }

        protected override void AddReportSectionType()
        {
            // As with the structure extractor, only the construction takes effect, and the
            // instance is discarded.
            new BertTestTypeDataExtractorSection(PageModelProvider, Services);
        }
    }
}

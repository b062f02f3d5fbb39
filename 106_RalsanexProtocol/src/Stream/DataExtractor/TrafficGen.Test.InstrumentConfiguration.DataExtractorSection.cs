/*
 * Builds the traffic-generator part of a test summary from the current settings of three page
 * models: RSC, Ethernet port and multi-stream configuration. The constructor fetches instance 1 of
 * each model, refreshes it, and captures the port speed and IP version. It then writes nodes in a
 * fixed order: pass/fail verdict thresholds, then per-stream settings, then the loopback remote
 * ID. Every value goes through TestSummaryHelper's GetValidValueFromMDF before SetTestSummaryNode
 * stores it. Streams get repeated groups through CloneGroup, and unused nodes or groups are
 * dropped with RemoveNode or RemoveGroup.
 */
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.Stream.DataExtractor
{
    //Additionnal data extractor section ... beyond MDF
    public sealed class TrafficGenConfigurationDataExtractorSection : TestCaseHandler.DataExtractor.TestConfigurationDataExtractorSection
    {
        /// <summary>
        /// Read only by AddDataExtractorSectionRemoteId, which uses its connection flag and its
        /// connected remotes table.
        /// </summary>
        private readonly RscPageModel m_rscPageModel;
        /// <summary>
        /// Supplies the MAC address, the IP version selector, and the port-wide IPv4 and IPv6
        /// addresses used for stream 1's source fields.
        /// </summary>
        private readonly EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// Source of nearly every reported value: per-stream settings are read with a stream
        /// identifier, while shaping and threshold settings are shared by all streams.
        /// </summary>
        private readonly TrafficGenMultiStreamConfigPageModel m_multiStreamPageModel;
        /// <summary>
        /// Captured once in the constructor, so every method that branches on the IP version sees
        /// the same value.
        /// </summary>
        private readonly EIpVersion m_ipVersion;
        /// <summary>
        /// Passed to every rate and threshold conversion so that the values can be expressed in
        /// Mbps.
        /// </summary>
        private readonly Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed m_speed;
        private readonly IScenarioUIElementsProvider m_scenarioUIElementsProvider;

        /// <summary>
        /// Scratch buffer shared by the stream 1, shaping, source, destination and threshold
        /// methods. Each write overwrites it, so it only holds the value between one
        /// GetValidValueFromMDF call and the SetTestSummaryNode call that follows.
        /// AddStreamInformation uses a local variable instead.
        /// </summary>
        private string m_nodeValue;
        /// <summary>
        /// All summary nodes are written from this constructor, so creating an instance is enough
        /// to fill the section. The calls below depend on the fields set first, so reordering them
        /// would read null models or default speed and IP version values.
        /// </summary>
        public TrafficGenConfigurationDataExtractorSection(IScenarioUIElementsProvider scenarioUIElementsProvider,
                                                           IPageModelProvider provider,
                                                           ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
        {
            m_nodeValue = string.Empty;

            // Each model is looked up as instance 1 of its type. The casts throw if the provider
            // returns a different type.
            var id = new PageModelID(typeof (RscPageModel), 1);
            m_rscPageModel = (RscPageModel) PageModelProvider.GetPageModel(id);

            id = new PageModelID(typeof (TrafficGenMultiStreamConfigPageModel), 1);
            m_multiStreamPageModel = (TrafficGenMultiStreamConfigPageModel) PageModelProvider.GetPageModel(id);

            id = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(id);

            m_scenarioUIElementsProvider = scenarioUIElementsProvider;

            // Refreshes all three models before anything is read, so the speed, IP version and
            // stream values reflect their latest state.
            m_rscPageModel.Update();
            m_multiStreamPageModel.Update();
            m_portPageModel.Update();

            // Converts the scenario provider's current speed into the Ethernet PortSpeed enum by a
            // plain cast. Both types therefore need matching numeric values.
            m_speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
            // The combo's selected index is cast straight to EIpVersion. This relies on the combo
            // items being in the same order as the enum values.
            m_ipVersion = (EIpVersion)m_portPageModel.IPVersion.SelectedIndex;

            //Pass and Fail Verdict Thresholds
            CtreateDataExtractorSectionPassFailVerdictThreshold();

            //Streams
            AddDataExtractorSectionStreams();

            //Remote Ids
            AddDataExtractorSectionRemoteId();
        }
        /// <summary>
        /// Writes the identification, framing, frame size and rate nodes for stream 1 only. The
        /// source, destination, shaping and payload nodes come from separate helpers that the
        /// caller runs right after this one.
        /// </summary>
        private void CreateDataExtractorSectionStream(ETrafficStreamIdentifier TrafficStreamIdentifier)
        {
            //Stream Id
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamId", (int)TrafficStreamIdentifier + 1);
            // The stream number shown is the enum value plus one. For loop index 0 the value
            // passed is 1.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamId", m_nodeValue, true, true);

            //Transmit Stream
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("tx", m_multiStreamPageModel.FrameTransmission.GetValue(TrafficStreamIdentifier));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("tx", m_nodeValue, true, true);

            //Wired Framing Format
            if (m_ipVersion == EIpVersion.IpVersionV4)
            {
                // Only an exact IPv4 match reads the IPv4 layer status. Every other EIpVersion
                // value falls through to the IPv6 branch.
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamFramingFormat", m_multiStreamPageModel.IpLayerStatus.GetValue(TrafficStreamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamFramingFormat", m_nodeValue, true, true,
                    (EObjectState)(m_multiStreamPageModel.IpLayerStatus.GetDisplayState(TrafficStreamIdentifier)));

            }
            else
            {
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamFramingFormat", m_multiStreamPageModel.IpV6LayerStatus.GetValue(TrafficStreamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamFramingFormat", m_nodeValue, true, true,
                    (EObjectState)(m_multiStreamPageModel.IpV6LayerStatus.GetDisplayState(TrafficStreamIdentifier)));
            }

            //Frame Size
            m_nodeValue = string.Empty;
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamEthernetFrameSize", m_multiStreamPageModel.FrameSize.GetValue(TrafficStreamIdentifier));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamEthernetFrameSize", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.FrameSize.GetDisplayState(TrafficStreamIdentifier)));

            //Transmit Rate
            m_nodeValue = string.Empty;
            // The rate is converted for the captured port speed, in Mbps, and written to the same
            // "txRateMbps" node that AddStreamInformation uses for other streams.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("txRateMbps", m_multiStreamPageModel.TransmitRate.GetValue(TrafficStreamIdentifier, m_speed, SuiConversion.BandwidthRateUnit.Mbps));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("txRateMbps", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.TransmitRate.GetDisplayState(TrafficStreamIdentifier)));
        }
        /// <summary>
        /// Called only from the stream 1 path, so the shaping mode and its burst or ramp parameters
        /// appear once in the summary, not once per stream.
        /// </summary>
        private void CreateShapingDataExtractorSection()
        {
            m_nodeValue = string.Empty;
            // The node shows the selected text of the combo, while the branch below tests its
            // index.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("shapingMode", m_multiStreamPageModel.ShapingMode.SelectedValue);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("shapingMode", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.ShapingMode.DisplayState));


            // Only indices 1 and 2 have extra parameters. Any other index writes just the shaping
            // mode node.
            if (m_multiStreamPageModel.ShapingMode.SelectedIndex == 2 || m_multiStreamPageModel.ShapingMode.SelectedIndex == 1)
            {
                CreateDataExtractorSectionBurstRamp();
            }
        }
        private void CreatePayloadDataExtractorSection(ETrafficStreamIdentifier TrafficStreamIdentifier)
        {
            m_nodeValue = string.Empty;
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("payload", m_multiStreamPageModel.Payload.GetValue(TrafficStreamIdentifier));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("payload", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.Payload.GetDisplayState(TrafficStreamIdentifier)));
        }
        /// <summary>
        /// Index 2 writes the ramp nodes and index 1 writes the burst nodes. Both branches end with
        /// the same "maxTxRateMbps" node, converted at the captured speed. Any other index writes
        /// nothing, so the caller's index check only skips the call.
        /// </summary>
        private void CreateDataExtractorSectionBurstRamp()
        {
            if (m_multiStreamPageModel.ShapingMode.SelectedIndex == 2)
            {
                //rampNumberOfSteps
                m_nodeValue = string.Empty; 
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("rampNumberOfSteps", m_multiStreamPageModel.RampNbOfSteps.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("rampNumberOfSteps", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.RampNbOfSteps.DisplayState));

                //rampStepTimeMs
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("rampStepTimeMs", m_multiStreamPageModel.StepTime.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("rampStepTimeMs", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.StepTime.DisplayState));

                //maxTxRateMbps
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("maxTxRateMbps", m_multiStreamPageModel.MaxTransmitRate.GetValue(m_speed, SuiConversion.BandwidthRateUnit.Mbps));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("maxTxRateMbps", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.MaxTransmitRate.DisplayState));
            }
            else if(m_multiStreamPageModel.ShapingMode.SelectedIndex == 1)
            {
                //burstDutyCyclePercent
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("burstDutyCyclePercent", m_multiStreamPageModel.BurstDutyCycle.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("burstDutyCyclePercent", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.BurstDutyCycle.DisplayState));

                //burstPeriodMs
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("burstPeriodMs", m_multiStreamPageModel.BurstTime.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("burstPeriodMs", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.BurstTime.DisplayState));

                //maxTxRateMbps
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("maxTxRateMbps", m_multiStreamPageModel.MaxTransmitRate.GetValue(m_speed, SuiConversion.BandwidthRateUnit.Mbps));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("maxTxRateMbps", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.MaxTransmitRate.DisplayState));               
            }
        }

        /// <summary>
        /// Visits identifiers 0 through NumberOfStream minus one by casting the loop index to
        /// ETrafficStreamIdentifier. With NumberOfStream at zero no stream nodes are written, but
        /// the group removal below still runs.
        /// </summary>
        private void AddDataExtractorSectionStreams()
        {
            for (int i = 0; i < m_multiStreamPageModel.InterfaceLoader.NumberOfStream; ++i)
            {
                CreateStreamDataExtractorSection((ETrafficStreamIdentifier)i);
            }
            // Runs once, after every stream has called CloneGroup for "streamFramingFormat", so no
            // clone happens after this removal.
            TestSummaryHelper.GetInstance().RemoveGroup("streamFramingFormat");
        }
        /// <summary>
        /// Stream 1 is always reported through the separate helper methods. Every other stream is
        /// reported through AddStreamInformation, and only if it is enabled.
        /// </summary>
        private void CreateStreamDataExtractorSection(ETrafficStreamIdentifier streamIdentifier)
        {
            if (streamIdentifier != ETrafficStreamIdentifier.TrafficStreamIdentifier1)
            {
                //if the current stream is not visible, do not go further
                if (m_multiStreamPageModel.FrameTransmission.GetValue(streamIdentifier) != GetString(LanguageDesign.ID, "Design.Presentation.Enabled"))
                    return;

                // Returns right after so the stream 1 steps below run only for the first
                // identifier.
                AddStreamInformation(streamIdentifier);
                return;
            }
            // Clones the group before any node is written, so stream 1's values land in the new
            // copy.
            TestSummaryHelper.GetInstance().CloneGroup("streamFramingFormat", true, true);

            //Stream1
            CreateDataExtractorSectionStream(streamIdentifier);

            //Shaping Mode
            CreateShapingDataExtractorSection();

            //Payload
            CreatePayloadDataExtractorSection(streamIdentifier);

            //Source
            CreateDataExtractorSectionSource(streamIdentifier);

            //Destination
            CreateDataExtractorSectionDestination(streamIdentifier);

            //Remove the "VLAN" Node
            TestSummaryHelper.GetInstance().RemoveGroup("streamVlanID", true);            
        }
        /// <summary>
        /// Reports only the first connected remote. If the connection flag is false or the table is
        /// empty, the node is removed instead of being left with a default value.
        /// </summary>
        private void AddDataExtractorSectionRemoteId()
        {
            if (m_rscPageModel.ConnectionStatusTyped.Value &&
                m_rscPageModel.ConnectedRemotesTable.Rows.Count > 0)
            {
                // Row 0 is safe to index here because the condition above has just checked that
                // the table has at least one row.
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("loopbackRemoteID", m_rscPageModel.ConnectedRemotesTable.Rows[0]["RemoteId"]);
                // Uses the two-argument overload, unlike the stream nodes, which pass extra flags
                // and a display state.
                TestSummaryHelper.GetInstance().SetTestSummaryNode("loopbackRemoteID", m_nodeValue);
            }
            else
            {
                TestSummaryHelper.GetInstance().RemoveNode("loopbackRemoteID");
            }
        }

        /// <summary>
        /// Source fields for stream 1. The MAC address and the IP addresses come from the port
        /// model, not from per-stream settings, while the UDP port is read for the given stream.
        /// </summary>
        private void CreateDataExtractorSectionSource(ETrafficStreamIdentifier TrafficStreamIdentifier)
        {
            //MAC Address
            m_nodeValue = string.Empty;
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamSrcMacAddress", m_portPageModel.MacAddress.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamSrcMacAddress", m_nodeValue, true, true, (EObjectState)(m_portPageModel.MacAddress.DisplayState));

            // With IPv6 both the link-local and the global address are written, and
            // "streamSrcIPAddress" is left untouched.
            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamlinkLocalIPv6Address", m_portPageModel.IPv6LinkLocalAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamlinkLocalIPv6Address", m_nodeValue, true, true, (EObjectState)(m_portPageModel.IPv6LinkLocalAddress.DisplayState));

                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamglobalIPv6Address", m_portPageModel.IPv6GlobalAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamglobalIPv6Address", m_nodeValue,
                                                    true, true, (EObjectState)(m_portPageModel.IPv6GlobalAddress.DisplayState));
            }
            else if (m_multiStreamPageModel.IpLayerStatus.GetValue(TrafficStreamIdentifier) == GetString(LanguageStream.ID,
                                                 "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII"))
            {
                // Called without the extra flag that the same removal passes in
                // AddStreamInformation.
                TestSummaryHelper.GetInstance().RemoveNode("streamSrcIPAddress");
            }
            else
            {
                //IP Address
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamSrcIPAddress", m_portPageModel.IpAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamSrcIPAddress", m_nodeValue, true, true, (EObjectState)(m_portPageModel.IpAddress.DisplayState));
            }

            //UDP Port
            m_nodeValue = string.Empty;
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamSrcUDPPort", m_multiStreamPageModel.SourceUdpPort.GetValue(TrafficStreamIdentifier));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamSrcUDPPort", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.SourceUdpPort.GetDisplayState(TrafficStreamIdentifier)));
        }
        /// <summary>
        /// Destination fields for stream 1, all read per stream. Both IP versions write to the same
        /// "streamDestIPAddress" node, so the summary has one destination IP field whatever the
        /// version.
        /// </summary>
        private void CreateDataExtractorSectionDestination(ETrafficStreamIdentifier TrafficStreamIdentifier)
        {           
            m_nodeValue = string.Empty;
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamDestMacAddress", m_multiStreamPageModel.DestinationMacAddress.GetValue(TrafficStreamIdentifier));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestMacAddress", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.DestinationMacAddress.GetDisplayState(TrafficStreamIdentifier)));

            // As in the framing branch, anything other than IPv6 is treated as IPv4 here.
            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamDestIPAddress", m_multiStreamPageModel.DestinationIpV6Address.GetValue(TrafficStreamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestIPAddress", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.DestinationIpV6Address.GetDisplayState(TrafficStreamIdentifier)));
            }
            else
            {
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamDestIPAddress", m_multiStreamPageModel.DestinationIpAddress.GetValue(TrafficStreamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestIPAddress", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.DestinationIpAddress.GetDisplayState(TrafficStreamIdentifier)));
            }
            m_nodeValue = string.Empty;
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamDestUDPPort", m_multiStreamPageModel.DestinationUdpPort.GetValue(TrafficStreamIdentifier));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestUDPPort", m_nodeValue, true, true, (EObjectState)(m_multiStreamPageModel.DestinationUdpPort.GetDisplayState(TrafficStreamIdentifier)));
        }
        
        /// <summary>
        /// Writes the five threshold sections in a fixed order: throughput, frame loss, out of
        /// sequence, jitter, latency. Each one checks its own status flag on the multi-stream
        /// model.
        /// </summary>
        private void CtreateDataExtractorSectionPassFailVerdictThreshold()
        {
            // These calls run before any stream nodes are written, because the constructor calls
            // this method first.
            CreateSectionThroughput();
            CtreateSectionFrameLoss();
            CreateSectionOutOfSequence();
            CreateSectionJitter();
            CreateSectionLatency();
        }
        /// <summary>
        /// When enabled, the criteria text and both limits are written, converted to Mbps at the
        /// captured speed. When disabled, the verdict reads the localized "Disabled" text and both
        /// limit nodes are removed.
        /// </summary>
        private void CreateSectionThroughput()
        {
            if (m_multiStreamPageModel.ThroughputPassFailVerdictStatusTyped.Value)
            {
                //throughputPassFailVerdict
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputPassFailVerdict", m_multiStreamPageModel.ThroughputCriteria.SelectedValue);
                // Threshold nodes use the overload with one flag plus a display state, unlike the
                // two-flag stream nodes.
                TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputPassFailVerdict", m_nodeValue, true, (EObjectState)(m_multiStreamPageModel.ThroughputCriteria.DisplayState));

                //throughputMinThresholdMbps
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputMinThresholdMbps", m_multiStreamPageModel.ThresholdMin.GetValue(m_speed, SuiConversion.BandwidthRateUnit.Mbps));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputMinThresholdMbps", m_nodeValue, true, (EObjectState)(m_multiStreamPageModel.ThresholdMin.DisplayState));

                //throughputMaxThresholdMbps
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputMaxThresholdMbps", m_multiStreamPageModel.ThresholdMax.GetValue(m_speed, SuiConversion.BandwidthRateUnit.Mbps));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputMaxThresholdMbps", m_nodeValue, true, (EObjectState)(m_multiStreamPageModel.ThresholdMax.DisplayState));
            }
            else
            {
                //throughputPassFailVerdict
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputPassFailVerdict", GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputPassFailVerdict", m_nodeValue, true);

                //throughputMinThresholdMbps
                TestSummaryHelper.GetInstance().RemoveNode("throughputMinThresholdMbps");

                //throughputMaxThresholdMbps
                TestSummaryHelper.GetInstance().RemoveNode("throughputMaxThresholdMbps");
            }
        }
        /// <summary>
        /// When enabled, the verdict text comes from StringLoader.GetVerdictItem applied to the
        /// string form of the threshold unit. When disabled, both nodes are kept and each shows
        /// "Disabled"; the throughput, out-of-sequence, jitter and latency sections remove their
        /// threshold nodes instead.
        /// </summary>
        private void CtreateSectionFrameLoss()
        {
            if (m_multiStreamPageModel.FrameLossThresholdStatusTyped.Value)
            {
                //framelossPassFailVerdict
                m_nodeValue = string.Empty;
                // The unit value is turned into a string before lookup, so GetVerdictItem is given
                // the textual form, not the typed value.
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("framelossPassFailVerdict", m_multiStreamPageModel.StringLoader.GetVerdictItem(m_multiStreamPageModel.FrameLossThresholdUnitTyped.Value.ToString()));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("framelossPassFailVerdict", m_nodeValue, true, (EObjectState)(m_multiStreamPageModel.FrameLossThresholdUnitTyped.DisplayState));

                //framelossThreshold
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("framelossThreshold", m_multiStreamPageModel.FrameLossThreshold.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("framelossThreshold", m_nodeValue, true, (EObjectState)(m_multiStreamPageModel.FrameLossThreshold.DisplayState));
            }
            else
            {
                //framelossPassFailVerdict
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("framelossPassFailVerdict", GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("framelossPassFailVerdict", m_nodeValue, true);

                //framelossThreshold
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("framelossThreshold", GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));               
                TestSummaryHelper.GetInstance().SetTestSummaryNode("framelossThreshold", m_nodeValue, true);                
            }
        }
        /// <summary>
        /// The verdict follows the same GetVerdictItem lookup as frame loss, but it is written
        /// without a display state. The threshold node carries one.
        /// </summary>
        private void CreateSectionOutOfSequence()
        {
            if (m_multiStreamPageModel.OutOfSequenceThresholdStatusTyped.Value)
            {
                //outOfSequencePassFailVerdict
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("outOfSequencePassFailVerdict",
                    m_multiStreamPageModel.StringLoader.GetVerdictItem(
                        m_multiStreamPageModel.OutOfSequenceThresholdUnitTyped.Value.ToString()));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("outOfSequencePassFailVerdict", m_nodeValue, true);

                //outOfSequenceThreshold
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("outOfSequenceThreshold", m_multiStreamPageModel.OutOfSequenceThreshold.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("outOfSequenceThreshold", m_nodeValue, true, (EObjectState)(m_multiStreamPageModel.OutOfSequenceThreshold.DisplayState));
            }
            else
            {
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("outOfSequencePassFailVerdict", GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("outOfSequencePassFailVerdict", m_nodeValue, true);

                //outOfSequenceThreshold
                TestSummaryHelper.GetInstance().RemoveNode("outOfSequenceThreshold");
            }
        }
        /// <summary>
        /// The enabled verdict shows the localized "Enabled" text rather than a chosen criterion.
        /// The threshold node is removed when the verdict is disabled.
        /// </summary>
        private void CreateSectionJitter()
        {
            if (m_multiStreamPageModel.JitterPassFailVerdictStatusTyped.Value)
            {
                //jitterPassFailVerdict
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("jitterPassFailVerdict", GetString(LanguageDesign.ID, "Design.Presentation.Enabled"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("jitterPassFailVerdict", m_nodeValue, true);

                //jitterThresholdMs
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("jitterThresholdMs", m_multiStreamPageModel.JitterThreshold.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("jitterThresholdMs", m_nodeValue, true, (EObjectState)(m_multiStreamPageModel.JitterThreshold.DisplayState));
            }
            else
            {
                //jitterPassFailVerdict
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("jitterPassFailVerdict", GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("jitterPassFailVerdict", m_nodeValue, true);

                //jitterThresholdMs
                TestSummaryHelper.GetInstance().RemoveNode("jitterThresholdMs");
            }

        }
        /// <summary>
        /// Same pattern as jitter: when enabled, the verdict shows "Enabled" plus a threshold; when
        /// disabled, it shows "Disabled" and the threshold node is removed.
        /// </summary>
        private void CreateSectionLatency()
        {
            if (m_multiStreamPageModel.LatencyPassFailVerdictStatusTyped.Value)
            {
                //latencyPassFailVerdict
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("latencyPassFailVerdict", GetString(LanguageDesign.ID, "Design.Presentation.Enabled"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyPassFailVerdict", m_nodeValue, true);

                //latencyThresholdMs
                m_nodeValue = string.Empty;
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("latencyThresholdMs", m_multiStreamPageModel.LatencyThreshold.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyThresholdMs", m_nodeValue, true, (EObjectState)(m_multiStreamPageModel.LatencyThreshold.DisplayState));
            }
            else
            {
                //latencyPassFailVerdict
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("latencyPassFailVerdict", GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyPassFailVerdict", m_nodeValue, true);

                //latencyThresholdMs
                TestSummaryHelper.GetInstance().RemoveNode("latencyThresholdMs");
            }
        }

        /// <summary>
        /// Reports one enabled stream other than stream 1 in a single pass. It writes the same
        /// fields as the stream 1 helpers, except for shaping, but takes addresses from the
        /// per-stream settings. It also adds one or two VLAN tags.
        /// </summary>
        private void AddStreamInformation(ETrafficStreamIdentifier streamIdentifier)
        {
            // The stacked VLAN selection is an index. The increment below turns it into a tag
            // count, so index 1 becomes 2 and triggers the second VLAN block.
            int enabledVlans = m_multiStreamPageModel.StackedVlan.GetSelectedIndex(streamIdentifier);
            // Read before any node is written. When false, the VLAN group is removed at the end
            // and the tag count is ignored.
            bool vlanEnabled = m_multiStreamPageModel.VlanStatus.GetValue(streamIdentifier);

            enabledVlans++;

            // Each stream gets its own copy of the group before its nodes are filled, as in the
            // stream 1 path.
            TestSummaryHelper.GetInstance().CloneGroup("streamFramingFormat", true, true);

            //Stream Id
            string node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamId", (int)streamIdentifier + 1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamId", node, true, true);

            //Transmit Stream
            node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("tx", m_multiStreamPageModel.FrameTransmission.GetValue(streamIdentifier));
            // Unlike stream 1, the transmission node here also carries the field's display state.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("tx", node, true, true, (EObjectState)(m_multiStreamPageModel.FrameTransmission.GetDisplayState(streamIdentifier)));

            //Wired Framing Format
            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamFramingFormat", m_multiStreamPageModel.IpV6LayerStatus.GetValue(streamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamFramingFormat", node, true, true,
                    (EObjectState)(m_multiStreamPageModel.IpV6LayerStatus.GetDisplayState(streamIdentifier)));
            }
            else
            {
                node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamFramingFormat", m_multiStreamPageModel.IpLayerStatus.GetValue(streamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamFramingFormat", node, true, true,
                    (EObjectState)(m_multiStreamPageModel.IpLayerStatus.GetDisplayState(streamIdentifier)));
            }

            //frame size
            node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamEthernetFrameSize", m_multiStreamPageModel.FrameSize.GetValue(streamIdentifier));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamEthernetFrameSize", node, true, true, (EObjectState)(m_multiStreamPageModel.FrameSize.GetDisplayState(streamIdentifier)));

            //transmit rate
            node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("txRateMbps", m_multiStreamPageModel.TransmitRate.GetValue(streamIdentifier, m_speed, SuiConversion.BandwidthRateUnit.Mbps));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("txRateMbps", node, true, true, (EObjectState)(m_multiStreamPageModel.TransmitRate.GetDisplayState(streamIdentifier)));

            //payload
            node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("payload", m_multiStreamPageModel.Payload.GetValue(streamIdentifier));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("payload", node, true, true, (EObjectState)(m_multiStreamPageModel.Payload.GetDisplayState(streamIdentifier)));

            //MAC Address
            node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamSrcMacAddress", m_portPageModel.MacAddress.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamSrcMacAddress", node, true, true, (EObjectState)(m_portPageModel.MacAddress.DisplayState));


            // IPv6 addresses are read per stream from the multi-stream model, whereas stream 1
            // uses the port-wide addresses.
            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamlinkLocalIPv6Address", m_multiStreamPageModel.IpV6LinkAddress.GetValue(streamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamlinkLocalIPv6Address", node, true, true, (EObjectState)(m_multiStreamPageModel.IpV6LinkAddress.GetDisplayState(streamIdentifier)));

                node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamglobalIPv6Address", m_multiStreamPageModel.IpV6GlobalAddress.GetValue(streamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamglobalIPv6Address", node, true, true,
                                                    (EObjectState)(m_multiStreamPageModel.IpV6GlobalAddress.GetDisplayState(streamIdentifier)));

            }
            else if (m_multiStreamPageModel.IpLayerStatus.GetValue(streamIdentifier) == GetString(LanguageStream.ID,
                                                 "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII"))
            {
                // Same Ethernet II rule as for stream 1: a stream with no IP layer has its source
                // IP node removed, here with the extra flag set.
                TestSummaryHelper.GetInstance().RemoveNode("streamSrcIPAddress", true);
            }
            else
            {
                //IP Address
                node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamSrcIPAddress", m_multiStreamPageModel.IpAddress.GetValue(streamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamSrcIPAddress", node, true, true, (EObjectState)(m_multiStreamPageModel.IpAddress.GetDisplayState(streamIdentifier)));
            }

            //UDP Port
            node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamSrcUDPPort", m_multiStreamPageModel.SourceUdpPort.GetValue(streamIdentifier));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamSrcUDPPort", node, true, true, (EObjectState)(m_multiStreamPageModel.SourceUdpPort.GetDisplayState(streamIdentifier)));

            //Destination
            node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamDestMacAddress", m_multiStreamPageModel.DestinationMacAddress.GetValue(streamIdentifier));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestMacAddress", node, true, true, (EObjectState)(m_multiStreamPageModel.DestinationMacAddress.GetDisplayState(streamIdentifier)));

            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamDestIPAddress", m_multiStreamPageModel.DestinationIpV6Address.GetValue(streamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestIPAddress", node, true, true, (EObjectState)(m_multiStreamPageModel.DestinationIpV6Address.GetDisplayState(streamIdentifier)));
            }
            else
            {
                node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamDestIPAddress", m_multiStreamPageModel.DestinationIpAddress.GetValue(streamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestIPAddress", node, true, true, (EObjectState)(m_multiStreamPageModel.DestinationIpAddress.GetDisplayState(streamIdentifier)));
            }
            node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamDestUDPPort", m_multiStreamPageModel.DestinationUdpPort.GetValue(streamIdentifier));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamDestUDPPort", node, true, true, (EObjectState)(m_multiStreamPageModel.DestinationUdpPort.GetDisplayState(streamIdentifier)));

            //Vlan                        
            if (!vlanEnabled)
            {
                // Drops the VLAN group that was cloned with the framing group, so a stream without
                // VLAN shows no VLAN ID or priority.
                TestSummaryHelper.GetInstance().RemoveGroup("streamVlanID", true);                
                return;
            }

            //VLAN-ID-1
            node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamVlanID", m_multiStreamPageModel.Vlan1Id.GetValue(streamIdentifier));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamVlanID", node, true, true, (EObjectState)(m_multiStreamPageModel.Vlan1Id.GetDisplayState(streamIdentifier)));

            //VLAN-Priority-1
            node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamVlanPriority", m_multiStreamPageModel.Vlan1Priority.GetSelectedValue(streamIdentifier));
            // The priority uses the selected value text, not the index.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamVlanPriority", node, true, true, (EObjectState)(m_multiStreamPageModel.Vlan1Priority.GetDisplayState(streamIdentifier)));
            
            // Only a count of exactly 2 adds a second tag. A selected index of 0 gives a count of
            // 1, and any other count writes just the first tag.
            if (enabledVlans == 2) //Multiple VLAN tags are supported and 2 VLANs are enabled
            {
                // Cloning first gives the second tag its own ID and priority nodes, so they do not
                // overwrite the first tag's values.
                TestSummaryHelper.GetInstance().CloneGroup("streamVlanID", true, true);

                //VLAN-ID-2
                node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamVlanID", m_multiStreamPageModel.Vlan2Id.GetValue(streamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamVlanID", node, true, true, (EObjectState)(m_multiStreamPageModel.Vlan2Id.GetDisplayState(streamIdentifier)));

                //VLAN-Priority-2
                node = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamVlanPriority", m_multiStreamPageModel.Vlan2Priority.GetSelectedValue(streamIdentifier));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("streamVlanPriority", node, true, true, (EObjectState)(m_multiStreamPageModel.Vlan2Priority.GetDisplayState(streamIdentifier)));
            }
        }

        /// <summary>
        /// Only constructs the structure section with the same page model provider and services,
        /// then discards the instance. Any effect comes from that constructor.
        /// </summary>
        protected override void AddReportSectionStructure()
        {
            new TrafficGenStructureDataExtractorSection(PageModelProvider, Services);
        }
     }
}

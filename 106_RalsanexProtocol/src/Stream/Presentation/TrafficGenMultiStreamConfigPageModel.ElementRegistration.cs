/*
 * Connects the Multi Stream traffic generator configuration page model to its page elements during
 * initialization. OnInitialize first runs the base initialization. It then binds each element
 * field to the method that applies a user change, through RegisterModelElement or, for two rate
 * fields, BandwidthValidationMethod. Finally it attaches the getter callbacks each element reads
 * back: display state, value or selected value and, for bounded inputs, minimum and maximum. The
 * first group covers stream addressing (frame size, MAC, IPv4, UDP, VLAN, IPv6); the second covers
 * rates, shaping, burst and ramp timing, thresholds and pass/fail verdicts.
 */
namespace Ralsanex.Protocol.Stream.Presentation
{
    #region Using Directives

    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.ExpertMode.Presentation;
    using Ralsanex.Protocol.Instrument.Interop;

    #endregion // Using Directives

    /// <summary>
    /// The model of the Multi Stream traffic gen configuration page.
    /// </summary>
    public partial class TrafficGenMultiStreamConfigPageModel : InstrumentPageModel<ITrafficGenStringLoader,
                                                                            ITrafficGenMultiStreamConfigInterfaceLoader>
    {
        #region Overrides

        /// <summary>
        /// Every statement after the base call only stores a delegate, and none of the bound
        /// methods is called here. Each element field therefore has to hold its element object
        /// before this runs, or the first property assignment on it throws NullReferenceException.
        /// Adding an element means adding its registration in the matching block and its getters in
        /// the configuration region.
        /// </summary>
        protected override void OnInitialize()
        {
            // Call the base class first.
            base.OnInitialize();

            #region Register model elements
            // RegisterModelElement pairs an element with the method that pushes its edits into the
            // model. m_stream uses SetStream, and the rest of this group use setters whose names
            // end in Stream. The group registered after the element configuration uses setters
            // without that suffix.
            RegisterModelElement(m_stream, SetStream);
            RegisterModelElement(m_frameSize, SetFrameSizeStream);
            RegisterModelElement(m_resolveMacAddressStatus, SetResolveMacAddressStatusStream);
            RegisterModelElement(m_destinationMacAddress, SetDestinationMacAddressStream);
            RegisterModelElement(m_tosDsStatus, SetTosDSStatusStream);
            RegisterModelElement(m_destinationIpAddress, SetDestinationIpAddressStream);
            RegisterModelElement(m_ttl, SetTtlStream);
            RegisterModelElement(m_tosDsValue, SetTosDSValueStream);
            RegisterModelElement(m_ipLayerStatus, SetIpLayerStatusStream);
            // m_copyBackground is paired with an action sender rather than a value setter, so
            // using that element triggers SendActionCopyMainToAllBackgrounds instead of storing a
            // value. It is the one field in this group that gets no getter in the configuration
            // region below.
            RegisterModelElement(m_copyBackground, SendActionCopyMainToAllBackgrounds);
            RegisterModelElement(m_destinationUdpPort, SetDestinationUdpPortStream);
            RegisterModelElement(m_sourceUdpPort, SetSourceUdpPortStream);

            // IPv4 address, subnet mask and gateway use Stream-suffixed setters here, but the
            // getters attached below (GetIpAddress, GetSubnetMask, GetGatewayAddress,
            // GetGatewayStatus) have no suffix, so a search on one naming pattern finds only half
            // of each pair.
            RegisterModelElement(m_ipAddress, SetIpAddressStream);
            RegisterModelElement(m_subnetMask, SetSubnetMaskStream);
            RegisterModelElement(m_gatewayAddress, SetGatewayAddressStream);
            RegisterModelElement(m_gatewayStatus, SetGatewayStatusStream);
            // m_vlanStatus and m_stackedVlan have no numbered counterpart. The elements after them
            // come in two parallel sets, suffixed 1 and 2, each with ID, priority, type and
            // eligible-bit fields, so a change to one set normally needs the same change in the
            // other.
            RegisterModelElement(m_vlanStatus, SetVlanStatusStream);
            RegisterModelElement(m_stackedVlan, SetStackedVlanStream);
            RegisterModelElement(m_vlan1Id, SetVlan1IdStream);
            RegisterModelElement(m_vlan2Id, SetVlan2IdStream);
            RegisterModelElement(m_vlan1Priority, SetVlan1PriorityStream);
            RegisterModelElement(m_vlan2Priority, SetVlan2PriorityStream);
            RegisterModelElement(m_vlan1Type, SetVlan1TypeStream);
            RegisterModelElement(m_vlan2Type, SetVlan2TypeStream);
            RegisterModelElement(m_vlan1EligibleBitStatus, SetVlan1EligibleBitStream);
            RegisterModelElement(m_vlan2EligibleBitStatus, SetVlan2EligibleBitStream);

            // Per-stream IPv6 settings. m_ipv6LinkAddress and m_ipv6PrefixMask here are different
            // fields from m_IpV6LinkAddress and m_IpV6PrefixMask registered just after this group.
            RegisterModelElement(m_ipV6LayerStatus, SetIpV6LayerStatusStream);
            RegisterModelElement(m_ipv6LinkAddress, SetIpV6LinkAddressStream);
            RegisterModelElement(m_ipv6GlobalAddress, SetIpV6GlobalAddressStream);
            RegisterModelElement(m_ipv6DefaultGatewayAddress, SetIpV6DefaultGatewayAddressStream);
            RegisterModelElement(m_interfaceIdStatus, SetInterfaceIdStatusStream);
            RegisterModelElement(m_ipv6PrefixMask, SetIpV6PrefixMaskStream);
            RegisterModelElement(m_globalMode, SetGlobalAddressModeStream);
            RegisterModelElement(m_linkLocalMode, SetLinkLocalAddressStream);
            RegisterModelElement(m_flowLabel, SetFlowLabelStream);
            RegisterModelElement(m_hopLimit, SetHopLimitStream);
            RegisterModelElement(m_destinationIpV6Address, SetDestinationIpv6AddressStream);
            RegisterModelElement(m_defaultGatewayAddressMode, SetDefaultGatewayAddressModeStream);

            // These two fields differ from m_ipv6PrefixMask and m_ipv6LinkAddress only in letter
            // case, which C# treats as distinct members. They bind to SetIpV6PrefixMask and
            // SetIpV6LinkAddress instead of the Stream variants and receive their own getters near
            // the end of the configuration region, so editing one spelling never affects the
            // other.
            RegisterModelElement(m_IpV6PrefixMask, SetIpV6PrefixMask);
            RegisterModelElement(m_IpV6LinkAddress, SetIpV6LinkAddress);
            #endregion Register model elements

            #region Element configurations

            // Every element configured from here on gets a display-state getter. It then gets
            // either a SelectedValueGetterCallback, for elements read as a chosen entry, or a
            // ValueGetterCallback, with MinGetterCallback and MaxGetterCallback on those that take
            // a bounded value. Every field registered in the group above except m_copyBackground
            // is configured somewhere in this region.
            m_stream.DisplayStateCallback = GetStreamDisplayState;
            m_stream.SelectedValueGetterCallback = GetStream;

            // m_stackedVlan, like m_stream, is read through a selected-value getter. So are the
            // VLAN priority and type elements and, later, the IPv6 address modes, shaping mode,
            // throughput criteria and jitter packets.
            m_stackedVlan.DisplayStateCallback = GetStackedVlanStreamDisplayState;
            m_stackedVlan.SelectedValueGetterCallback = GetStackedVlanStreamSelectedValue;

            m_vlan1Priority.DisplayStateCallback = GetVlan1PriorityStreamDisplayState;
            m_vlan1Priority.SelectedValueGetterCallback = GetVlan1PriorityStreamSelectedValue;

            m_vlan2Priority.DisplayStateCallback = GetVlan2PriorityStreamDisplayState;
            m_vlan2Priority.SelectedValueGetterCallback = GetVlan2PriorityStreamSelectedValue;

            m_vlan1Type.DisplayStateCallback = GetVlan1TypeStreamDisplayState;
            m_vlan1Type.SelectedValueGetterCallback = GetVlan1TypeStreamSelectedValue;

            m_vlan2Type.DisplayStateCallback = GetVlan2TypeStreamDisplayState;
            m_vlan2Type.SelectedValueGetterCallback = GetVlan2TypeStreamSelectedValue;

            // VLAN IDs are bounded inputs with max, min and value getters. The set 1 getters are
            // named GetVlanStream1Id... and the set 2 getters GetVlan2StreamId..., with the number
            // in a different place, so search for both spellings when changing ID limits.
            m_vlan1Id.DisplayStateCallback = GetVlan1IdStreamDisplayState;
            m_vlan1Id.MaxGetterCallback = GetVlanStream1IdMax;
            m_vlan1Id.MinGetterCallback = GetVlanStream1IdMin;
            m_vlan1Id.ValueGetterCallback = GetVlanStream1Id;

            m_vlan2Id.DisplayStateCallback = GetVlan2IdStreamDisplayState;
            m_vlan2Id.MaxGetterCallback = GetVlan2StreamIdMax;
            m_vlan2Id.MinGetterCallback = GetVlan2StreamIdMin;
            m_vlan2Id.ValueGetterCallback = GetVlan2StreamId;

            m_vlan1EligibleBitStatus.DisplayStateCallback = GetVlan1EligibleBitStatusStreamDisplayState;
            m_vlan1EligibleBitStatus.ValueGetterCallback = GetVlan1EligibleBitStatusStream;

            m_vlan2EligibleBitStatus.DisplayStateCallback = GetVlan2EligibleBitStatusStreamDisplayState;
            m_vlan2EligibleBitStatus.ValueGetterCallback = GetVlan2EligibleBitStatusStream;

            // m_vlanStatus takes a plain value getter, GetVlanStreamStatus, and none of the
            // selected-value or range callbacks the numbered VLAN elements use.
            m_vlanStatus.DisplayStateCallback = GetVlanStatusStreamDisplayState;
            m_vlanStatus.ValueGetterCallback = GetVlanStreamStatus;

            m_ipLayerStatus.DisplayStateCallback = GetIpLayerStatusStreamDisplayState;
            m_ipLayerStatus.ValueGetterCallback = GetIpLayerStatusStreamValue;

            // Frame size takes its allowed range from the model through the min and max getters,
            // not from fixed values on the element.
            m_frameSize.DisplayStateCallback = GetFrameSizeStreamDisplayState;
            m_frameSize.ValueGetterCallback = GetFrameSizeStream;
            m_frameSize.MinGetterCallback = GetFrameSizeStreamMin;
            m_frameSize.MaxGetterCallback = GetFrameSizeStreamMax;

            // Destination MAC here, and destination IPv4 below, are configured like numeric
            // inputs, with min and max getters alongside the value getter.
            m_destinationMacAddress.DisplayStateCallback = GetDestinationMacAddressStreamDisplayState;
            m_destinationMacAddress.ValueGetterCallback = GetDestinationMacAddressStream;
            m_destinationMacAddress.MinGetterCallback = GetDestinationMacAddressMinStream;
            m_destinationMacAddress.MaxGetterCallback = GetDestinationMacAddressMaxStream;

            // m_sourceMacAddress and m_resolveMacAddressState receive getters only. The registered
            // m_resolveMacAddressStatus is a separate field whose name ends in Status rather than
            // State, with its own pair of getters below.
            m_sourceMacAddress.DisplayStateCallback = GetSourceMacAddressStreamDisplayState;
            m_sourceMacAddress.ValueGetterCallback = GetSourceMacAddressStream;

            // ToS/DS uses two elements: m_tosDsStatus, read through GetTosDsStatusStream, and the
            // bounded m_tosDsValue further down. Their display-state getters are different methods
            // (GetTosDsDisplayStateStream and GetTosDsStreamDisplayState).
            m_tosDsStatus.DisplayStateCallback = GetTosDsDisplayStateStream;
            m_tosDsStatus.ValueGetterCallback = GetTosDsStatusStream;

            m_resolveMacAddressState.DisplayStateCallback = GetResolveMacAddressStateStreamDisplayState;
            m_resolveMacAddressState.ValueGetterCallback = GetResolveMacAddressStateStream;

            m_resolveMacAddressStatus.DisplayStateCallback = GetResolveMacAddressStatusStreamDisplayState;
            m_resolveMacAddressStatus.ValueGetterCallback = GetResolveMacAddressStatusStream;

            m_destinationIpAddress.DisplayStateCallback = GetDestinationIPAddressStreamDisplayState;
            m_destinationIpAddress.ValueGetterCallback = GetDestinationIPAddressStream;
            m_destinationIpAddress.MinGetterCallback = GetDestinationIPAddressMinStream;
            m_destinationIpAddress.MaxGetterCallback = GetDestinationIPAddressMaxStream;

            m_ttl.DisplayStateCallback = GetTtlStreamDisplayState;
            m_ttl.ValueGetterCallback = GetTtlStream;
            m_ttl.MaxGetterCallback = GetTtlMaxStream;
            m_ttl.MinGetterCallback = GetTtlMinStream;

            m_tosDsValue.DisplayStateCallback = GetTosDsStreamDisplayState;
            m_tosDsValue.ValueGetterCallback = GetTosDsValueStream;
            m_tosDsValue.MaxGetterCallback = GetTosDsMaxStream;
            m_tosDsValue.MinGetterCallback = GetTosDsMinStream;

            m_gatewayStatus.DisplayStateCallback = GetGatewayStatusDisplayState;
            m_gatewayStatus.ValueGetterCallback = GetGatewayStatus;

            // Address fields here are treated as bounded values: IP address, subnet mask and
            // gateway address each take max and min getters as well as a value getter.
            m_ipAddress.DisplayStateCallback = GetIpAddressDisplayState;
            m_ipAddress.MaxGetterCallback = GetIpAddressMax;
            m_ipAddress.MinGetterCallback = GetIpAddressMin;
            m_ipAddress.ValueGetterCallback = GetIpAddress;

            m_subnetMask.DisplayStateCallback = GetSubnetMaskDisplayState;
            m_subnetMask.MaxGetterCallback = GetSubnetMaskMax;
            m_subnetMask.MinGetterCallback = GetSubnetMaskMin;
            m_subnetMask.ValueGetterCallback = GetSubnetMask;

            m_gatewayAddress.DisplayStateCallback = GetGatewayAddressDisplayState;
            m_gatewayAddress.MaxGetterCallback = GetGatewayAddressMax;
            m_gatewayAddress.MinGetterCallback = GetGatewayAddressMin;
            m_gatewayAddress.ValueGetterCallback = GetGatewayAddress;

            // Destination and source UDP ports are configured the same way, each with its own
            // display, value, max and min getters; keep both in step when changing port handling.
            m_destinationUdpPort.DisplayStateCallback = GetDestinationUdpStreamDisplayState;
            m_destinationUdpPort.ValueGetterCallback = GetDestinationUdpPortStream;
            m_destinationUdpPort.MaxGetterCallback = GetDestinationUdpPortMaxStream;
            m_destinationUdpPort.MinGetterCallback = GetDestinationUdpPortMinStream;

            m_sourceUdpPort.DisplayStateCallback = GetSourceUdpStreamDisplayState;
            m_sourceUdpPort.ValueGetterCallback = GetSourceUdpPortStream;
            m_sourceUdpPort.MaxGetterCallback = GetSourceUdpPortMaxStream;
            m_sourceUdpPort.MinGetterCallback = GetSourceUdpPortMinStream;


            // In the IPv6 group, m_ipV6LayerStatus and m_interfaceIdStatus are plain value
            // elements. The link, global, prefix-mask, default-gateway and destination addresses,
            // flow label and hop limit are bounded. The link-local, global and default-gateway
            // address modes use selected-value getters.
            m_ipV6LayerStatus.DisplayStateCallback = GetIpV6LayerStatusStreamDisplayState;
            m_ipV6LayerStatus.ValueGetterCallback = GetIpV6LayerStatusStreamValue;

            m_ipv6LinkAddress.DisplayStateCallback = GetIpV6LinkAddressStreamDisplayState;
            m_ipv6LinkAddress.MaxGetterCallback = GetIpV6LinkAddressStreamMax;
            m_ipv6LinkAddress.MinGetterCallback = GetIpV6LinkAddressStreamMin;
            m_ipv6LinkAddress.ValueGetterCallback = GetIpV6LinkAddressStream;

            m_ipv6GlobalAddress.DisplayStateCallback = GetIpV6GlobalAddressStreamDisplayState;
            m_ipv6GlobalAddress.MaxGetterCallback = GetIpV6GlobalAddressStreamMax;
            m_ipv6GlobalAddress.MinGetterCallback = GetIpV6GlobalAddressStreamMin;
            m_ipv6GlobalAddress.ValueGetterCallback = GetIpV6GlobalAddressStream;

            m_ipv6PrefixMask.DisplayStateCallback = GetIpV6PrefixMaskStreamDisplayState;
            m_ipv6PrefixMask.MaxGetterCallback = GetIpV6PrefixMaskStreamMax;
            m_ipv6PrefixMask.MinGetterCallback = GetIpV6PrefixMaskStreamMin;
            m_ipv6PrefixMask.ValueGetterCallback = GetIpV6PrefixMaskStream;

            m_linkLocalMode.DisplayStateCallback = GetLinkLocalModeStreamDisplayState;
            m_linkLocalMode.SelectedValueGetterCallback = GetLinkLocalModeStreamSelectedValue;

            m_globalMode.DisplayStateCallback = GetGlobalModeStreamDisplayState;
            m_globalMode.SelectedValueGetterCallback = GetGlobalModeStreamSelectedValue;

            m_interfaceIdStatus.DisplayStateCallback = GetInterfaceIDStatusStreamDisplayState;
            m_interfaceIdStatus.ValueGetterCallback = GetInterfaceIDStatusStream;

            m_ipv6DefaultGatewayAddress.DisplayStateCallback = GetIpV6DefaultGatewayStreamDisplayState;
            m_ipv6DefaultGatewayAddress.MaxGetterCallback = GetIpV6DefaultGatewayStreamMax;
            m_ipv6DefaultGatewayAddress.MinGetterCallback = GetIpV6DefaultGatewayStreamMin;
            m_ipv6DefaultGatewayAddress.ValueGetterCallback = GetIpV6DefaultGatewayStream;

            m_flowLabel.DisplayStateCallback = GetFlowLabelStreamDisplayState;
            m_flowLabel.ValueGetterCallback = GetFlowLabelStream;
            m_flowLabel.MinGetterCallback = GetFlowLabelStreamMin;
            m_flowLabel.MaxGetterCallback = GetFlowLabelStreamMax;

            m_destinationIpV6Address.DisplayStateCallback = GetDestinationIPV6AddressStreamDisplayState;
            m_destinationIpV6Address.ValueGetterCallback = GetDestinationIPV6AddressStream;
            m_destinationIpV6Address.MinGetterCallback = GetDestinationIPV6AddressMinStream;
            m_destinationIpV6Address.MaxGetterCallback = GetDestinationIPV6AddressMaxStream;

            m_defaultGatewayAddressMode.DisplayStateCallback = GetDefaultGatewayAddressModeStreamDisplayState;
            m_defaultGatewayAddressMode.SelectedValueGetterCallback = GetDefaultGatewayAddressModeStreamSelectedValue;

            m_hopLimit.DisplayStateCallback = GetHopLimitStreamDisplayState;
            m_hopLimit.ValueGetterCallback = GetHopLimitStream;
            m_hopLimit.MinGetterCallback = GetHopLimitStreamMin;
            m_hopLimit.MaxGetterCallback = GetHopLimitStreamMax;

            // These three lowercase status fields, and the capitalised m_IpV6... status fields
            // configured after the prefix mask and link address, only receive getters in this
            // method; none of them is passed to RegisterModelElement above.
            m_ipV6LinkAddressStatus.DisplayStateCallback = GetLinkAddressStatusStreamDisplayState;
            m_ipV6LinkAddressStatus.ValueGetterCallback = GetLinkAddressStatusStreamValue;

            m_ipV6GlobalAddressStatus.DisplayStateCallback = GetGlobalAddressStatusStreamDisplayState;
            m_ipV6GlobalAddressStatus.ValueGetterCallback = GetGlobalAddressStatusStreamValue;

            m_ipV6DefaultGatewayStatus.DisplayStateCallback = GetDefaultGatewayStatusStreamDisplayState;
            m_ipV6DefaultGatewayStatus.ValueGetterCallback = GetDefaultGatewayStatusStreamValue;

            // Getters for the case-distinct m_IpV6PrefixMask and m_IpV6LinkAddress fields, which
            // pair with SetIpV6PrefixMask and SetIpV6LinkAddress; the getter names drop the Stream
            // suffix used for the lowercase fields.
            m_IpV6PrefixMask.DisplayStateCallback = GetIpV6PrefixMaskDisplayState;
            m_IpV6PrefixMask.MaxGetterCallback = GetIpV6PrefixMaskMax;
            m_IpV6PrefixMask.MinGetterCallback = GetIpV6PrefixMaskMin;
            m_IpV6PrefixMask.ValueGetterCallback = GetIpV6PrefixMask;

            m_IpV6LinkAddress.DisplayStateCallback = GetIpV6LinkAddressDisplayState;
            m_IpV6LinkAddress.MaxGetterCallback = GetIpV6LinkAddressMax;
            m_IpV6LinkAddress.MinGetterCallback = GetIpV6LinkAddressMin;
            m_IpV6LinkAddress.ValueGetterCallback = GetIpV6LinkAddress;

            // The capitalised status fields mirror the three lowercase ones above but read
            // GetLinkAddressStatusValue, GetGlobalAddressStatusValue and
            // GetDefaultGatewayStatusValue instead of the ...StreamValue getters.
            m_IpV6LinkAddressStatus.DisplayStateCallback = GetLinkAddressStatusDisplayState;
            m_IpV6LinkAddressStatus.ValueGetterCallback = GetLinkAddressStatusValue;

            m_IpV6GlobalAddressStatus.DisplayStateCallback = GetGlobalAddressStatusDisplayState;
            m_IpV6GlobalAddressStatus.ValueGetterCallback = GetGlobalAddressStatusValue;

            m_IpV6DefaultGatewayStatus.DisplayStateCallback = GetDefaultGatewayStatusDisplayState;
            m_IpV6DefaultGatewayStatus.ValueGetterCallback = GetDefaultGatewayStatusValue;



            // Second registration group, with setters that carry no Stream suffix: threshold
            // limits, shaping, throughput criteria, jitter, burst and ramp timing, sequence
            // tracking, frame transmission, payload, latency and the pass/fail verdict status and
            // unit elements.
            RegisterModelElement(m_thresholdMin, SetThresholdMin);
            RegisterModelElement(m_thresholdMax, SetThresholdMax);
            RegisterModelElement(m_shapingMode, SetShapingMode);
            RegisterModelElement(m_throughputCriteria, SetThroughputCriteria);
            RegisterModelElement(m_throughputPassFailVerdictStatus, SetThroughputPassFailVerdictStatus);
            RegisterModelElement(m_throughputPassFailVerdictUnit, SetThroughputPassFailVerdictUnit);
            // m_jitterPackets is registered here with a setter but read back below through a
            // selected-value getter, GetJitterPackets, like m_shapingMode and
            // m_throughputCriteria.
            RegisterModelElement(m_jitterPackets, SetJiterPackets);
            RegisterModelElement(m_burstDutyCycle, SetBurstDutyCycle);
            RegisterModelElement(m_burstTime, SetBurtTime);
            RegisterModelElement(m_rampNbOfSteps, SetRampNbOfSteps);
            RegisterModelElement(m_stepTime, SetStepTime);
            RegisterModelElement(m_sequenceTrackingStatus, SetSequenceTrackingStatus);
            RegisterModelElement(m_jitterStatus, SetJitterStatus);
            RegisterModelElement(m_frameTransmission, SetFrameTransmissionStatus);
            RegisterModelElement(m_payload, SetPayload);
            RegisterModelElement(m_latencyStatus, SetLatencyStatus);
            RegisterModelElement(m_frameLossThreshold, SetFrameLossThreshold);
            RegisterModelElement(m_outOfSequenceThreshold, SetOutOfSequenceThreshold);
            RegisterModelElement(m_jitterThreshold, SetJitterThreshold);
            RegisterModelElement(m_latencyThreshold, SetLatencyThreshold);
            RegisterModelElement(m_jitterPassFailVerdictStatus, SetJitterPassFailVerdictStatus);
            RegisterModelElement(m_latencyPassFailVerdictStatus, SetLatencyPassFailVerdictStatus);
            RegisterModelElement(m_frameLossPassFailVerdictUnit, SetFrameLossPassFailVerdictUnit);
            RegisterModelElement(m_outOfSequencePassFailVerdictUnit, SetOutOfSequencePassFailVerdictUnit);
            RegisterModelElement(m_frameLossPassFailVerdictStatus, SetFrameLossPassFailVerdictStatus);
            RegisterModelElement(m_outOfSequencePassFailVerdictStatus, SetOutOfSequencePassFailVerdictStatus);
            // m_restoreDefaults, like m_copyBackground, is bound to an action sender, and no
            // getter is attached to it in this method.
            RegisterModelElement(m_restoreDefaults, SendActionRestoreDefaults);

            // The setter methods of m_maxTransmitRate and m_transmitRate are attached as
            // BandwidthValidationMethod rather than through RegisterModelElement.
            // m_totalTransmitRate receives no setter in this method, only display, value, max and
            // min getters.
            m_maxTransmitRate.BandwidthValidationMethod = SetMaxTransmitRate;
            m_maxTransmitRate.DisplayStateCallback = GetMaxTransmitRateDisplayState;
            m_maxTransmitRate.MaxGetterCallback = GetMaxTransmitRateMax;
            m_maxTransmitRate.MinGetterCallback = GetMaxTransmitRateMin;
            m_maxTransmitRate.ValueGetterCallback = GetMaxTransmitRate;

            m_totalTransmitRate.DisplayStateCallback = GetTotalTransmitRateDisplayState;
            m_totalTransmitRate.ValueGetterCallback = GetTotalTransmitRate;
            m_totalTransmitRate.MaxGetterCallback = GetTotalTransmitRateMax;
            m_totalTransmitRate.MinGetterCallback = GetTotalTransmitRateMin;

            m_transmitRate.BandwidthValidationMethod = SetTransmitRate;
            m_transmitRate.DisplayStateCallback = GetTransmitRateDisplayState;
            m_transmitRate.MaxGetterCallback = GetTransmitRateMax;
            m_transmitRate.MinGetterCallback = GetTransmitRateMin;
            m_transmitRate.ValueGetterCallback = GetTransmitRate;

            // The frame-loss and out-of-sequence verdict statuses registered at the end of the
            // group above receive display and value getters here; the remaining verdict elements
            // are configured at the end of the method in the same way.
            m_frameLossPassFailVerdictStatus.DisplayStateCallback = GetFrameLossPassFailVerdictStatusDisplayState;
            m_frameLossPassFailVerdictStatus.ValueGetterCallback = GetFrameLossPassFailVerdictStatus;

            m_outOfSequencePassFailVerdictStatus.DisplayStateCallback = GetOutOfSequencePassFailVerdictStatusDisplayState;
            m_outOfSequencePassFailVerdictStatus.ValueGetterCallback = GetOutOfSequencePassFailVerdictStatus;

            m_shapingMode.DisplayStateCallback = GetShapingModeDisplayState;
            m_shapingMode.SelectedValueGetterCallback = GetShapingMode;

            m_throughputCriteria.DisplayStateCallback = GetThroughputCriteriaDisplayState;
            m_throughputCriteria.SelectedValueGetterCallback = GetThroughputCriteria;

            m_throughputPassFailVerdictStatus.DisplayStateCallback = GetThroughputPassFailVerdictStatusDisplayState;
            m_throughputPassFailVerdictStatus.ValueGetterCallback = GetThroughputPassFailVerdictStatusCriteria;

            m_throughputPassFailVerdictUnit.DisplayStateCallback = GetThroughputPassFailVerdictUnitDisplayState;
            m_throughputPassFailVerdictUnit.ValueGetterCallback = GetThroughputPassFailVerdictUnit;

            // m_jitterPackets reads through SelectedValueGetterCallback, not ValueGetterCallback,
            // which matches the other chosen-entry elements.
            m_jitterPackets.DisplayStateCallback = GetJitterPacketsDisplayState;
            m_jitterPackets.SelectedValueGetterCallback = GetJitterPackets;

            m_burstDutyCycle.DisplayStateCallback = GetBurstDutyCycleDisplayState;
            m_burstDutyCycle.ValueGetterCallback = GetBurstDutyCycle;
            m_burstDutyCycle.MaxGetterCallback = GetBurstDutyCycleMax;
            m_burstDutyCycle.MinGetterCallback = GetBurstDutyCycleMin;

            m_burstTime.DisplayStateCallback = GetBurstTimeDisplayState;
            m_burstTime.ValueGetterCallback = GetBurstTime;
            m_burstTime.MaxGetterCallback = GetBurstTimeMax;
            m_burstTime.MinGetterCallback = GetBurstTimeMin;

            m_stepTime.DisplayStateCallback = GetStepTimeDisplayState;
            m_stepTime.ValueGetterCallback = GetStepTime;
            m_stepTime.MaxGetterCallback = GetStepTimeMax;
            m_stepTime.MinGetterCallback = GetStepTimeMin;

            // Sequence tracking, jitter, frame transmission and latency take value getters only.
            // Ramp step count, burst duty cycle, burst time and step time also take min and max
            // getters.
            m_sequenceTrackingStatus.DisplayStateCallback = GetSequenceTrackingStatusDisplayState;
            m_sequenceTrackingStatus.ValueGetterCallback = GetSequenceTrackingStatus;

            m_rampNbOfSteps.DisplayStateCallback = GetRampNbOfStepsDisplayState;
            m_rampNbOfSteps.ValueGetterCallback = GetRampNbOfSteps;
            m_rampNbOfSteps.MinGetterCallback = GetRampNbOfStepsMin;
            m_rampNbOfSteps.MaxGetterCallback = GetRampNbOfStepsMax;

            m_jitterStatus.DisplayStateCallback = GetJitterStatusDisplayState;
            m_jitterStatus.ValueGetterCallback = GetJitterStatusStatus;

            m_frameTransmission.DisplayStateCallback = GetFrameTransmissionStatusDisplayState;
            m_frameTransmission.ValueGetterCallback = GetFrameTransmissionStatus;

            // Payload is bounded like the timing fields, with its min and max supplied through
            // getters.
            m_payload.DisplayStateCallback = GetPayloadDisplayState;
            m_payload.ValueGetterCallback = GetPayload;
            m_payload.MinGetterCallback = GetPayloadMin;
            m_payload.MaxGetterCallback = GetPayloadMax;

            m_latencyStatus.DisplayStateCallback = GetLatencyStatusDisplayState;
            m_latencyStatus.ValueGetterCallback = GetLatencyStatusStatus;

            // The two threshold-limit elements use a separate callback set:
            // GetThresholdValueCallback, GetThresholdMaxValueCallback and
            // GetThresholdMinValueCallback stand in for the value, max and min getters used on the
            // other elements.
            m_thresholdMin.DisplayStateCallback = GetThresholdMinDisplayState;
            m_thresholdMin.GetThresholdValueCallback = GetThresholdMin;
            m_thresholdMin.GetThresholdMaxValueCallback = GetThresholdMinMaximumValue;
            m_thresholdMin.GetThresholdMinValueCallback = GetThresholdMinMinimumValue;

            m_thresholdMax.DisplayStateCallback = GetThresholdMaxDisplayState;
            m_thresholdMax.GetThresholdValueCallback = GetThresholdMax;
            m_thresholdMax.GetThresholdMaxValueCallback = GetThresholdMaxMaximumValue;
            m_thresholdMax.GetThresholdMinValueCallback = GetThresholdMaxMinimumValue;

            // The jitter, latency, frame-loss and out-of-sequence thresholds use the ordinary
            // value, max and min getters, unlike m_thresholdMin and m_thresholdMax above.
            m_jitterThreshold.DisplayStateCallback = GetJitterThresholdDisplayState;
            m_jitterThreshold.ValueGetterCallback = GetJitterThreshold;
            m_jitterThreshold.MaxGetterCallback = GetJitterThresholdMax;
            m_jitterThreshold.MinGetterCallback = GetJitterThresholdMin;


            m_latencyThreshold.DisplayStateCallback = GetLatencyThresholdDisplayState;
            m_latencyThreshold.ValueGetterCallback = GetLatencyThreshold;
            m_latencyThreshold.MaxGetterCallback = GetLatencyThresholdMax;
            m_latencyThreshold.MinGetterCallback = GetLatencyThresholdMin;

            m_frameLossThreshold.DisplayStateCallback = GetFrameLossThresholdDisplayState;
            m_frameLossThreshold.ValueGetterCallback = GetFrameLossThreshold;
            m_frameLossThreshold.MaxGetterCallback = GetFrameLossThresholdMax;
            m_frameLossThreshold.MinGetterCallback = GetFrameLossThresholdMin;

            m_outOfSequenceThreshold.DisplayStateCallback = GetOutOfSequenceThresholdDisplayState;
            m_outOfSequenceThreshold.ValueGetterCallback = GetOutOfSequenceThreshold;
            m_outOfSequenceThreshold.MaxGetterCallback = GetOutOfSequenceThresholdMax;
            m_outOfSequenceThreshold.MinGetterCallback = GetOutOfSequenceThresholdMin;

            // With these verdict status and unit getters, every field registered in the second
            // group except m_restoreDefaults has a display-state getter and a value or
            // selected-value getter.
            m_jitterPassFailVerdictStatus.DisplayStateCallback = GetJitterPassFailVerdictStatusDisplayState;
            m_jitterPassFailVerdictStatus.ValueGetterCallback = GetJitterPassFailVerdictStatus;

            m_latencyPassFailVerdictStatus.DisplayStateCallback = GetLatencyPassFailVerdictStatusDisplayState;
            m_latencyPassFailVerdictStatus.ValueGetterCallback = GetLatencyPassFailVerdictStatus;

            m_frameLossPassFailVerdictUnit.DisplayStateCallback = GetFrameLossPassFailVerdictUnitDisplayState;
            m_frameLossPassFailVerdictUnit.ValueGetterCallback = GetFrameLossPassFailVerdictUnit;

            // The last assignment of the method. A new element from the second group needs its
            // RegisterModelElement call in that group and its getters placed with the related
            // settings here.
            m_outOfSequencePassFailVerdictUnit.DisplayStateCallback = GetOutOfSequencePassFailVerdictUnitDisplayState;
            m_outOfSequencePassFailVerdictUnit.ValueGetterCallback = GetOutOfSequencePassFailVerdictUnit;
            #endregion Element configurations
        }

        #endregion Overrides
    }
}

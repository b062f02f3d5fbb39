/*
 * Builds the view-model behind a traffic generator stream configuration page as a set of model
 * elements, one per setting, each created once in the constructor and then handed out through
 * read-only properties typed by the interface a consumer needs. Page-wide settings such as shaping
 * mode, burst timing, thresholds and verdicts use the Design.Presentation element classes.
 * Settings such as addresses, VLAN tags, ports, TTL and frame size use the MultiStream element
 * classes. After every element exists, an optional configuration loader receives the finished page
 * model. Several elements are exposed twice, once as a string range and once as a typed value, so
 * both views share one element's state.
 */
using System;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public partial class TrafficGenMultiStreamConfigPageModel : Design.Presentation.InstrumentPageModel<ITrafficGenStringLoader, ITrafficGenMultiStreamConfigInterfaceLoader>
    {
        #region Constructor

        /// <summary>
        /// Every element is built with the same m_cloneAccessKey, and the configuration loader runs
        /// last so it only ever sees a page model whose fields are all assigned. A null
        /// configurationLoader is accepted and just skips that final step, leaving every element as
        /// its constructor made it. The exception observer, page id, string loader and interface
        /// loader go to the base constructor, while configurationLoader and multiStreamSupported
        /// are used only in this constructor.
        /// </summary>
        public TrafficGenMultiStreamConfigPageModel(Design.UI.IExceptionObserver exceptionObserver, Design.Presentation.PageModelID pageModelID, ITrafficGenStringLoader stringLoader, Design.Presentation.IConfigurationLoader<TrafficGenMultiStreamConfigPageModel, Design.Instrument.ProtocolInstrument> configurationLoader, ITrafficGenMultiStreamConfigInterfaceLoader interfaceLoader, bool multiStreamSupported) :
            base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Stored before any element is built, but nothing in this constructor branches on it,
            // so the same set of elements is created whether or not multi-stream is supported.
            IsMultiStreamSupported = multiStreamSupported;

            // The Design.Presentation and Rfc elements in this block pass true as their first
            // argument alongside the clone key, whereas the MultiStream classes and
            // BandwidthModelElement take the key as their only argument.
            m_shapingMode = new Design.Presentation.ListValueModelElement<Ralsanex.Protocol.Instrument.Interop.ETrafficStreamShapingMode>(true, m_cloneAccessKey);
            m_throughputCriteria = new Design.Presentation.ListValueModelElement<Ralsanex.Protocol.Instrument.Interop.ETrafficStreamThroughputCriteria>(true, m_cloneAccessKey);
            // Throughput, jitter, latency, frame loss and out-of-sequence each get their own
            // verdict status element, so enabling one verdict leaves the others unchanged.
            m_throughputPassFailVerdictStatus = new Design.Presentation.BoolModelElement(true, m_cloneAccessKey);
            // Burst duty cycle, burst time, ramp steps and step time are Int32 elements, but their
            // properties expose them as IRangeValueModelElement<String>, so the page reads and
            // writes them as text through the same object.
            m_burstDutyCycle = new Design.Presentation.Int32ModelElement(true, m_cloneAccessKey);
            m_burstTime = new Design.Presentation.Int32ModelElement(true, m_cloneAccessKey);
            m_rampNbOfSteps = new Design.Presentation.Int32ModelElement(true, m_cloneAccessKey);
            m_stepTime = new Design.Presentation.Int32ModelElement(true, m_cloneAccessKey);
            // Sequence tracking, jitter and latency status are each exposed twice, as a string
            // range and as a typed Boolean value, both returning this same element.
            m_sequenceTrackingStatus = new Design.Presentation.BoolModelElement(true, m_cloneAccessKey);
            m_jitterStatus = new Design.Presentation.BoolModelElement(true, m_cloneAccessKey);
            // These two sit among the page-wide settings yet use MultiStream classes, so they are
            // built like the block further down, with the clone key as the only argument.
            m_frameTransmission = new MultiStreamBoolModelElement(m_cloneAccessKey);
            m_payload = new MultiStreamInt32ModelElement(m_cloneAccessKey);
            // Restore-defaults and copy-to-backgrounds are action elements rather than values;
            // what they do when triggered is not set up in this constructor.
            m_restoreDefaults = new Design.Presentation.ActionModelElement(true, m_cloneAccessKey);
            // Maximum and total transmit rate are plain bandwidth elements, separate from
            // m_transmitRate, which uses the MultiStream bandwidth class.
            m_maxTransmitRate = new Design.Presentation.BandwidthModelElement(m_cloneAccessKey);
            m_totalTransmitRate = new Design.Presentation.BandwidthModelElement(m_cloneAccessKey);
            m_latencyStatus = new Design.Presentation.BoolModelElement(true, m_cloneAccessKey);
            // Threshold elements hold doubles but are exposed as IRangeValueModelElement<String>,
            // so a value such as 0.5 is entered and shown as text.
            m_frameLossThreshold = new Design.Presentation.DoubleModelElement(true, m_cloneAccessKey);
            m_outOfSequenceThreshold = new Design.Presentation.DoubleModelElement(true, m_cloneAccessKey);
            // Exposed as IMultiStreamBandwidthModelElement<String> through TransmitRate.
            m_transmitRate = new MultiStreamBandwidthModelElement(m_cloneAccessKey);
            // Minimum and maximum are two separate instances of the same class, exposed through
            // IThresholdInjectionModelElement typed by PortSpeed and BandwidthRateUnit.
            m_thresholdMin = new Rfc.Presentation.Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_thresholdMax = new Rfc.Presentation.Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_jitterThreshold = new Design.Presentation.DoubleModelElement(true, m_cloneAccessKey);
            m_latencyThreshold = new Design.Presentation.DoubleModelElement(true, m_cloneAccessKey);
            m_jitterPassFailVerdictStatus = new Design.Presentation.BoolModelElement(true, m_cloneAccessKey);
            m_latencyPassFailVerdictStatus = new Design.Presentation.BoolModelElement(true, m_cloneAccessKey);
            // The three unit elements hold a TrafficGenThresholdUnit each and are created like the
            // other page-wide value elements.
            m_frameLossPassFailVerdictUnit = new Design.Presentation.ValueModelElement<TrafficGenThresholdUnit>(true, m_cloneAccessKey);
            m_outOfSequencePassFailVerdictUnit = new Design.Presentation.ValueModelElement<TrafficGenThresholdUnit>(true, m_cloneAccessKey);
            m_outOfSequencePassFailVerdictStatus = new Design.Presentation.BoolModelElement(true, m_cloneAccessKey);
            m_frameLossPassFailVerdictStatus = new Design.Presentation.BoolModelElement(true, m_cloneAccessKey);
            // Frame loss and out-of-sequence verdicts share the EStreamControllerSequenceCriteria
            // type but are distinct instances, so changing one does not change the other.
            m_frameLossPassFailVerdict = new Design.Presentation.ListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EStreamControllerSequenceCriteria>(true, m_cloneAccessKey);
            m_outOfSequencePassFailVerdict = new Design.Presentation.ListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EStreamControllerSequenceCriteria>(true, m_cloneAccessKey);
            // Exposed through JitterPacket as an untyped IListValueModelElement, not the typed
            // list interface.
            m_jitterPackets = new Design.Presentation.ListValueModelElement<Ralsanex.Protocol.Instrument.Interop.ETrafficStreamJitterPacket>(true, m_cloneAccessKey);
            m_throughputPassFailVerdictUnit = new Design.Presentation.ValueModelElement<TrafficGenThresholdUnit>(true, m_cloneAccessKey);
            m_copyBackground = new Design.Presentation.ActionModelElement(true, m_cloneAccessKey);
            // Exposed through Stream as a typed list over ETrafficStreamIdentifier, unlike
            // ShapingMode and ThroughputCriteria, which are exposed untyped.
            m_stream = new Design.Presentation.ListValueModelElement<Ralsanex.Protocol.Instrument.Interop.ETrafficStreamIdentifier>(true, m_cloneAccessKey);

            //Multistream 
            m_ipLayerStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
            // An Int32 element exposed through FrameSize as
            // IMultiStreamRangeValueModelElement<String>, the same object seen as text.
            m_frameSize = new MultiStreamInt32ModelElement(m_cloneAccessKey);
            // MAC and IP addresses use String range elements, so an address stays text in the
            // element rather than being held as a number.
            m_destinationMacAddress = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            m_sourceMacAddress = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            // These capitalised m_IpV6… fields are separate objects from the lowercase m_ipv6… and
            // m_ipV6… fields assigned further down; the IpV6PrefixMask, IpV6LinkAddress and IPv6
            // status properties return the lowercase ones.
            m_IpV6PrefixMask = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            m_IpV6LinkAddress = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            // The capitalised status fields are declared as MultiStreamValueModelElement but
            // assigned range elements here, so a range element can be stored wherever the value
            // type is declared.
            m_IpV6LinkAddressStatus = new MultiStreamRangeValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6AddressState>(m_cloneAccessKey);
            m_IpV6GlobalAddressStatus = new MultiStreamRangeValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6AddressState>(m_cloneAccessKey);
            m_IpV6DefaultGatewayStatus = new MultiStreamRangeValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6NeighborState>(m_cloneAccessKey);
            m_tosDsStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
            // A string value element exposed through ResolveMacAddressState without a range
            // interface, next to the Boolean m_resolveMacAddressStatus.
            m_resolveMacAddressState = new MultiStreamValueModelElement<string>(m_cloneAccessKey);
            m_resolveMacAddressStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
            m_destinationIpAddress = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            // Exposed as TTLStatus, a string range view of this Int32 element.
            m_ttl = new MultiStreamInt32ModelElement(m_cloneAccessKey);
            // Exposed both as TOSDSValueTyped (int) and as TOSDSValue (string range), which return
            // this one element.
            m_tosDsValue = new MultiStreamInt32ModelElement(m_cloneAccessKey);
            m_vlanStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
            // Stacked VLAN selection plus two parallel sets of VLAN fields: id, priority, type and
            // eligible bit for the first and second tag.
            m_stackedVlan = new MultiStreamListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EStackedVlan>(m_cloneAccessKey);
            m_vlan1Id = new MultiStreamInt32ModelElement(m_cloneAccessKey);
            m_vlan2Id = new MultiStreamInt32ModelElement(m_cloneAccessKey);
            // Priorities use the VlanPriority type from SuiConversion, while VLAN types use the
            // interop EVlanTypes enum.
            m_vlan1Priority = new MultiStreamListValueModelElement<Design.Presentation.SuiConversion.VlanPriority>(m_cloneAccessKey);
            m_vlan2Priority = new MultiStreamListValueModelElement<Design.Presentation.SuiConversion.VlanPriority>(m_cloneAccessKey);
            m_vlan1Type = new MultiStreamListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EVlanTypes>(m_cloneAccessKey);
            m_vlan2Type = new MultiStreamListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EVlanTypes>(m_cloneAccessKey);
            m_vlan1EligibleBitStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
            m_vlan2EligibleBitStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
            // IPv4 address, subnet mask and gateway address are String range elements; the gateway
            // on/off setting is the separate Boolean m_gatewayStatus.
            m_ipAddress = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            m_subnetMask = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            m_gatewayAddress = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            m_gatewayStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
            // UDP ports are Int32 elements exposed as string ranges through DestinationUdpPort and
            // SourceUdpPort.
            m_destinationUdpPort = new MultiStreamInt32ModelElement(m_cloneAccessKey);
            m_sourceUdpPort = new MultiStreamInt32ModelElement(m_cloneAccessKey);
            m_ipV6LayerStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
            m_ipv6LinkAddress = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            m_ipv6GlobalAddress = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            m_ipv6PrefixMask = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            // The address mode lists are exposed through GlobalModeType and LinkLocalModeType as
            // untyped IMultiStreamListValueModelElement.
            m_globalMode = new MultiStreamListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6GlobalAddressMode>(m_cloneAccessKey);
            m_linkLocalMode = new MultiStreamListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6LinkLocalAddressMode>(m_cloneAccessKey); 
            // Exposed twice, as InterfaceIdStatus (string range) and InterfaceIdStatusTyped
            // (bool), both returning this element.
            m_interfaceIdStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
            // Returned by both DefaultGatewayAddress and IpV6DefaultGatewayAddress, so the two
            // properties always yield the same element.
            m_ipv6DefaultGatewayAddress = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            // Flow label and hop limit are Int32 elements exposed as string ranges.
            m_flowLabel = new MultiStreamInt32ModelElement(m_cloneAccessKey);
            m_hopLimit = new MultiStreamInt32ModelElement(m_cloneAccessKey);
            m_destinationIpV6Address = new MultiStreamRangeValueModelElement<String>(m_cloneAccessKey);
            m_defaultGatewayAddressMode = new MultiStreamListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6DefaultGatewayAddressMode>(m_cloneAccessKey);
            // These lowercase status fields are the ones LinkAddressStatus, GlobalAddressStatus
            // and DefaultGatewayAddressStatus return, each as a plain IValueModelElement.
            m_ipV6LinkAddressStatus = new MultiStreamValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6AddressState>(m_cloneAccessKey);
            m_ipV6GlobalAddressStatus = new MultiStreamValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6AddressState>(m_cloneAccessKey);
            m_ipV6DefaultGatewayStatus = new MultiStreamValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6NeighborState>(m_cloneAccessKey);

            // Placed after every assignment so the loader reads no null element; moving it earlier
            // would let its properties return null for elements not yet built.
            if (configurationLoader != null) configurationLoader.LoadConfiguration(this);
        }

        /// <summary>
        /// As a field-like event, only code inside this class can raise it; outside code can only
        /// add or remove TosDsFormatChangeCallback handlers.
        /// </summary>
        public event TosDsFormatChangeCallback TosDsFormatChange;

        #endregion

        #region Properties

        /// <summary>
        /// Set once from the constructor argument; being private, it cannot be changed from
        /// outside.
        /// </summary>
        private bool IsMultiStreamSupported { get; set; }

        #region Property Stream

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IListValueModelElementTyped<Ralsanex.Protocol.Instrument.Interop.ETrafficStreamIdentifier> Stream { get { return m_stream; } }

        #endregion

        #region Property CopyMainToAllBackgroundsAction

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IActionModelElement CopyMainToAllBackgroundsAction { get { return m_copyBackground; } }

        #endregion

        #region Property IPV6 Status

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6AddressState> LinkAddressStatus { get { return m_ipV6LinkAddressStatus; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6AddressState> GlobalAddressStatus { get { return m_ipV6GlobalAddressStatus; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6NeighborState> DefaultGatewayAddressStatus { get { return m_ipV6DefaultGatewayStatus; } }

        #endregion

        #region Property IPV6 Address

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> DefaultGatewayAddress { get {return m_ipv6DefaultGatewayAddress;}}

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> FlowLabel { get {return m_flowLabel;} }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> HopLimit { get {return m_hopLimit;} }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> DestinationIpV6Address { get {return m_destinationIpV6Address;} }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> IpV6DefaultGatewayAddress { get {return m_ipv6DefaultGatewayAddress;} }

        #endregion

        #region Port Numbers

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> DestinationUdpPort { get {return m_destinationUdpPort; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> SourceUdpPort { get {return m_sourceUdpPort;}}

        #endregion

        #region IPV4 Gateway

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> GatewayStatus { get { return m_gatewayStatus; } }

        #endregion

        #region IPV4 Configuration

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> IpAddress { get { return m_ipAddress; } }

        #endregion

        #region IPV6 Link Local Addr, Global Addr, prefix

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> IpV6LinkAddress { get { return m_ipv6LinkAddress; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> IpV6PrefixMask { get { return m_ipv6PrefixMask; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> IpV6GlobalAddress { get { return m_ipv6GlobalAddress; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> InterfaceIdStatus
        {
            // Returns m_interfaceIdStatus, the same element InterfaceIdStatusTyped returns, seen
            // as a string range.
            get
            {
                return m_interfaceIdStatus;
            }
        }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamValueModelElement<bool> InterfaceIdStatusTyped
        {
            // Typed bool view of m_interfaceIdStatus, so a value set here is what
            // InterfaceIdStatus shows as text.
            get
            {
                return m_interfaceIdStatus;
            }
        }

        #endregion

        #region IPV4 Gateway and SubNet Mask

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> SubnetMask { get { return m_subnetMask; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> GatewayAddress { get { return m_gatewayAddress; } }

        #endregion

        #region IPV4 VLAN

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> Vlan1Id { get { return m_vlan1Id; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> Vlan2Id { get { return m_vlan2Id; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> Vlan1EligibleBitStatus { get { return m_vlan1EligibleBitStatus; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> Vlan2EligibleBitStatus {get {return m_vlan2EligibleBitStatus;}}
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamListValueModelElement Vlan1Type { get { return m_vlan1Type; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamListValueModelElement GlobalModeType { get { return m_globalMode; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamListValueModelElement LinkLocalModeType { get { return m_linkLocalMode; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamListValueModelElement Vlan2Type { get { return m_vlan2Type; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamListValueModelElement Vlan1Priority { get { return m_vlan1Priority; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamListValueModelElement Vlan2Priority { get { return m_vlan2Priority; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamListValueModelElement StackedVlan { get { return m_stackedVlan; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<bool> VlanStatus { get { return m_vlanStatus; } }

        #endregion

        #region IPV4 TOSDS

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamValueModelElement<int> TOSDSValueTyped { get { return m_tosDsValue; } }
        //Same as TOSDSValueTyped (Used in the conversion file)
        public IMultiStreamRangeValueModelElement<String> TOSDSValue { get { return m_tosDsValue; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamValueModelElement<bool> TosDsStatusTyped { get { return m_tosDsStatus; } }
        /// <summary>
        /// Only a plain string value view is exposed here, with no range interface.
        /// </summary>
        public IMultiStreamValueModelElement<String> ResolveMacAddressState { get { return m_resolveMacAddressState; } }
        /// <summary>
        /// Returns m_ttl, the Int32 TTL element, viewed as a string range.
        /// </summary>
        public IMultiStreamRangeValueModelElement<String> TTLStatus { get { return m_ttl; } }

        #endregion

        #region IPV4 Destination

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> DestinationIpAddress { get { return m_destinationIpAddress; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<bool> ResolveMacAddressStatus { get { return m_resolveMacAddressStatus; } }
        //Same as TosDsStatusTyped (Used in the conversion file)
        public IMultiStreamRangeValueModelElement<String> TosDSStatus { get { return m_tosDsStatus; } }

        #endregion

        #region MacDestination MacAddress

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> DestinationMacAddress { get { return m_destinationMacAddress; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> SourceMacAddress { get { return m_sourceMacAddress; } }

        #endregion

        #region IPLayerStatus

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> IpLayerStatus { get { return m_ipLayerStatus; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> IpV6LayerStatus { get { return m_ipV6LayerStatus; } }

        #endregion

        #region FrameSize

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> FrameSize { get { return m_frameSize; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IRangeValueModelElement<String> JitterThreshold { get { return m_jitterThreshold; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IRangeValueModelElement<String> LatencyThreshold { get { return m_latencyThreshold; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public ExpertMode.Presentation.IThresholdInjectionModelElement<Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed, Design.Presentation.SuiConversion.BandwidthRateUnit> ThresholdMin { get { return m_thresholdMin; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public ExpertMode.Presentation.IThresholdInjectionModelElement<Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed, Design.Presentation.SuiConversion.BandwidthRateUnit> ThresholdMax { get { return m_thresholdMax; } }

        #endregion

        #region Property ShapingMode

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IListValueModelElement ShapingMode { get { return m_shapingMode; } }

        #endregion

        #region ThroughputCriteria

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IListValueModelElement ThroughputCriteria { get { return m_throughputCriteria; } }

        #endregion

        #region JitterPacket

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IListValueModelElement JitterPacket { get { return m_jitterPackets;} }

        #endregion

        #region BurstDutyCycle

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IRangeValueModelElement<String> BurstDutyCycle { get { return m_burstDutyCycle; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IRangeValueModelElement<String> RampNbOfSteps { get { return m_rampNbOfSteps; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IRangeValueModelElement<String> BurstTime { get { return m_burstTime; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IRangeValueModelElement<String> StepTime { get { return m_stepTime; } }

        #endregion

        #region SequenceStatus

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IRangeValueModelElement<String> SequenceTracking { get { return m_sequenceTrackingStatus; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IValueModelElement<Boolean> SequenceTrackingTyped { get { return m_sequenceTrackingStatus; } }

        #endregion

        #region JitterStatus

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IRangeValueModelElement<String> JitterStatus { get { return m_jitterStatus; } }
        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IValueModelElement<Boolean> JitterStatusTyped { get { return m_jitterStatus; } }

        #endregion

        #region FrameTransmission

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> FrameTransmission { get { return m_frameTransmission; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamValueModelElement<bool> FrameTransmissionTyped { get { return m_frameTransmission; } }

        #endregion

        #region Property Payload

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamRangeValueModelElement<String> Payload { get { return m_payload; } }

        #endregion

        #region RestoreDefaultsAction

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IActionModelElement RestoreDefaultsAction { get { return m_restoreDefaults; } }

        #endregion

        #region Property MaxTransmitRate

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IBandwidthModelElement MaxTransmitRate { get { return m_maxTransmitRate; } }

        #endregion

        #region Property TotalTransmitRate

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IBandwidthModelElement TotalTransmitRate { get { return m_totalTransmitRate; } }

        #endregion

        #region Property LatencyStatus

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IRangeValueModelElement<String> LatecyStatus { get { return m_latencyStatus; } }

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IValueModelElement<Boolean> LatencyStatusTyped { get { return m_latencyStatus; } }

        #endregion

        #region Property LowThreshold

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IRangeValueModelElement<String> FrameLossThreshold { get { return m_frameLossThreshold; } }

        #endregion

        #region Property HighThreshold

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public Design.Presentation.IRangeValueModelElement<String> OutOfSequenceThreshold { get { return m_outOfSequenceThreshold; } }

        #endregion

        #region Property TransmitRate

        //TrafficGen -> TrafficGenConfigPageModel.Load
        public IMultiStreamBandwidthModelElement<String> TransmitRate { get { return m_transmitRate; } }

        #endregion

        #endregion

        #region Member variables

        /// <summary>
        /// Every field here is readonly and assigned only in the constructor, so a reference a
        /// consumer takes from a property stays the same element for the page model's lifetime.
        /// </summary>
        private readonly Design.Presentation.Int32ModelElement m_burstDutyCycle;
        private readonly Design.Presentation.Int32ModelElement m_burstTime;
        /// <summary>
        /// Action element exposed as CopyMainToAllBackgroundsAction.
        /// </summary>
        private readonly Design.Presentation.ActionModelElement m_copyBackground;
        private readonly MultiStreamListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6DefaultGatewayAddressMode> m_defaultGatewayAddressMode;
        private readonly MultiStreamRangeValueModelElement<String> m_destinationIpAddress;
        private readonly MultiStreamRangeValueModelElement<String> m_destinationIpV6Address;
        private readonly MultiStreamRangeValueModelElement<String> m_destinationMacAddress;
        /// <summary>
        /// Capitalised fields, distinct from the lowercase m_ipv6PrefixMask, m_ipv6LinkAddress and
        /// status fields below, which the properties return.
        /// </summary>
        private readonly MultiStreamRangeValueModelElement<String> m_IpV6PrefixMask;
        private readonly MultiStreamRangeValueModelElement<String> m_IpV6LinkAddress;
        private readonly MultiStreamValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6AddressState> m_IpV6LinkAddressStatus;
        private readonly MultiStreamValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6AddressState> m_IpV6GlobalAddressStatus;
        private readonly MultiStreamValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6NeighborState> m_IpV6DefaultGatewayStatus;
        private readonly MultiStreamInt32ModelElement m_destinationUdpPort;
        private readonly MultiStreamInt32ModelElement m_flowLabel;
        /// <summary>
        /// Paired with m_frameLossPassFailVerdictStatus, m_frameLossPassFailVerdictUnit and
        /// m_frameLossThreshold; the out-of-sequence set further down mirrors this group.
        /// </summary>
        private readonly Design.Presentation.ListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EStreamControllerSequenceCriteria> m_frameLossPassFailVerdict;
        private readonly Design.Presentation.BoolModelElement m_frameLossPassFailVerdictStatus;
        private readonly Design.Presentation.ValueModelElement<TrafficGenThresholdUnit> m_frameLossPassFailVerdictUnit;
        private readonly Design.Presentation.DoubleModelElement m_frameLossThreshold;
        private readonly MultiStreamInt32ModelElement m_frameSize;
        /// <summary>
        /// Backs both FrameTransmission and FrameTransmissionTyped.
        /// </summary>
        private readonly MultiStreamBoolModelElement m_frameTransmission;
        private readonly MultiStreamRangeValueModelElement<String> m_gatewayAddress;
        private readonly MultiStreamBoolModelElement m_gatewayStatus;
        private readonly MultiStreamListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6GlobalAddressMode> m_globalMode;
        private readonly MultiStreamInt32ModelElement m_hopLimit;
        /// <summary>
        /// Backs InterfaceIdStatus and InterfaceIdStatusTyped.
        /// </summary>
        private readonly MultiStreamBoolModelElement m_interfaceIdStatus;
        private readonly MultiStreamRangeValueModelElement<String> m_ipAddress;
        private readonly MultiStreamBoolModelElement m_ipLayerStatus;
        /// <summary>
        /// Shared by DefaultGatewayAddress and IpV6DefaultGatewayAddress.
        /// </summary>
        private readonly MultiStreamRangeValueModelElement<String> m_ipv6DefaultGatewayAddress;
        /// <summary>
        /// Backs DefaultGatewayAddressStatus, not the capitalised m_IpV6DefaultGatewayStatus.
        /// </summary>
        private readonly MultiStreamValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6NeighborState>  m_ipV6DefaultGatewayStatus;
        private readonly MultiStreamRangeValueModelElement<String> m_ipv6GlobalAddress;
        private readonly MultiStreamValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6AddressState> m_ipV6GlobalAddressStatus;
        private readonly MultiStreamBoolModelElement m_ipV6LayerStatus;
        private readonly MultiStreamRangeValueModelElement<String> m_ipv6LinkAddress;
        private readonly MultiStreamValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6AddressState> m_ipV6LinkAddressStatus;
        private readonly MultiStreamRangeValueModelElement<String> m_ipv6PrefixMask;
        /// <summary>
        /// Backs JitterPacket.
        /// </summary>
        private readonly Design.Presentation.ListValueModelElement<Ralsanex.Protocol.Instrument.Interop.ETrafficStreamJitterPacket> m_jitterPackets;
        private readonly Design.Presentation.BoolModelElement m_jitterPassFailVerdictStatus;
        /// <summary>
        /// Backs JitterStatus and JitterStatusTyped.
        /// </summary>
        private readonly Design.Presentation.BoolModelElement m_jitterStatus;
        private readonly Design.Presentation.DoubleModelElement m_jitterThreshold;
        private readonly Design.Presentation.BoolModelElement m_latencyPassFailVerdictStatus;
        /// <summary>
        /// Backs LatecyStatus and LatencyStatusTyped.
        /// </summary>
        private readonly Design.Presentation.BoolModelElement m_latencyStatus;
        private readonly Design.Presentation.DoubleModelElement m_latencyThreshold;
        private readonly MultiStreamListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EIpv6LinkLocalAddressMode> m_linkLocalMode;
        /// <summary>
        /// Page-wide bandwidth, apart from the MultiStream m_transmitRate.
        /// </summary>
        private readonly Design.Presentation.BandwidthModelElement m_maxTransmitRate;
        private readonly Design.Presentation.ListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EStreamControllerSequenceCriteria> m_outOfSequencePassFailVerdict;
        private readonly Design.Presentation.BoolModelElement m_outOfSequencePassFailVerdictStatus;
        private readonly Design.Presentation.ValueModelElement<TrafficGenThresholdUnit> m_outOfSequencePassFailVerdictUnit;
        private readonly Design.Presentation.DoubleModelElement m_outOfSequenceThreshold;
        private readonly MultiStreamInt32ModelElement m_payload;
        private readonly Design.Presentation.Int32ModelElement m_rampNbOfSteps;
        /// <summary>
        /// Backs ResolveMacAddressState.
        /// </summary>
        private readonly MultiStreamValueModelElement<String> m_resolveMacAddressState;
        private readonly MultiStreamBoolModelElement m_resolveMacAddressStatus;
        private readonly Design.Presentation.ActionModelElement m_restoreDefaults;
        /// <summary>
        /// Backs SequenceTracking and SequenceTrackingTyped.
        /// </summary>
        private readonly Design.Presentation.BoolModelElement m_sequenceTrackingStatus;
        private readonly Design.Presentation.ListValueModelElement<Ralsanex.Protocol.Instrument.Interop.ETrafficStreamShapingMode> m_shapingMode;
        private readonly MultiStreamRangeValueModelElement<String> m_sourceMacAddress;
        private readonly MultiStreamInt32ModelElement m_sourceUdpPort;
        private readonly MultiStreamListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EStackedVlan> m_stackedVlan;
        private readonly Design.Presentation.Int32ModelElement m_stepTime;
        /// <summary>
        /// Backs Stream, the typed stream selector.
        /// </summary>
        private readonly Design.Presentation.ListValueModelElement<Ralsanex.Protocol.Instrument.Interop.ETrafficStreamIdentifier> m_stream;
        private readonly MultiStreamRangeValueModelElement<String> m_subnetMask;
        /// <summary>
        /// Backs ThresholdMax; m_thresholdMin below backs ThresholdMin.
        /// </summary>
        private readonly Rfc.Presentation.Rfc2544ThresholdInjectionModelElement m_thresholdMax;
        private readonly Rfc.Presentation.Rfc2544ThresholdInjectionModelElement m_thresholdMin;
        private readonly Design.Presentation.ListValueModelElement<Ralsanex.Protocol.Instrument.Interop.ETrafficStreamThroughputCriteria> m_throughputCriteria;
        private readonly Design.Presentation.BoolModelElement m_throughputPassFailVerdictStatus;
        private readonly Design.Presentation.ValueModelElement<TrafficGenThresholdUnit> m_throughputPassFailVerdictUnit;
        /// <summary>
        /// Backs TosDSStatus and TosDsStatusTyped.
        /// </summary>
        private readonly MultiStreamBoolModelElement m_tosDsStatus;
        /// <summary>
        /// Backs TOSDSValue and TOSDSValueTyped.
        /// </summary>
        private readonly MultiStreamInt32ModelElement m_tosDsValue;
        private readonly Design.Presentation.BandwidthModelElement m_totalTransmitRate;
        /// <summary>
        /// Backs TransmitRate.
        /// </summary>
        private readonly MultiStreamBandwidthModelElement m_transmitRate;
        /// <summary>
        /// Backs TTLStatus.
        /// </summary>
        private readonly MultiStreamInt32ModelElement m_ttl;
        private readonly MultiStreamBoolModelElement m_vlan1EligibleBitStatus;
        private readonly MultiStreamInt32ModelElement m_vlan1Id;
        private readonly MultiStreamListValueModelElement<Design.Presentation.SuiConversion.VlanPriority> m_vlan1Priority;
        private readonly MultiStreamListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EVlanTypes> m_vlan1Type;
        private readonly MultiStreamBoolModelElement m_vlan2EligibleBitStatus;
        private readonly MultiStreamInt32ModelElement m_vlan2Id;
        private readonly MultiStreamListValueModelElement<Design.Presentation.SuiConversion.VlanPriority> m_vlan2Priority;
        private readonly MultiStreamListValueModelElement<Ralsanex.Protocol.Instrument.Interop.EVlanTypes> m_vlan2Type;
        /// <summary>
        /// Backs VlanStatus, exposed as IMultiStreamRangeValueModelElement&lt;bool&gt;.
        /// </summary>
        private readonly MultiStreamBoolModelElement m_vlanStatus;

        #endregion
    }
}

using System;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// Page model for per-stream MAC, IPv4, IPv6 and UDP header settings. Values are read through
    /// the wrapper clones and written to the live instrument instances returned by the interface
    /// loader.
    /// </summary>
    public class EtherSamMacIpUdpPageModel :
        InstrumentPageModel<IEtherSamMacIpUdpVlanStringLoader, IEtherSamMacIpUdpInterfaceLoader>
    {
        /// <summary>
        /// Represents the method called when the TOS/DS format changes.
        /// </summary>
        public delegate void TosDsFormatChangeCallback();

        /// <summary>
        /// Occurs when the TOS/DS format changes.
        /// </summary>
        public event TosDsFormatChangeCallback TosDsFormatChange;

        // ReSharper disable InconsistentNaming
        private readonly ListValueModelElement<ETrafficStreamShapingMode> m_shapingMode;
        private readonly ListValueModelElement<ETrafficStreamThroughputCriteria> m_throughputCriteria;
        private readonly BoolModelElement m_throughputPassFailVerdictStatus;
        private readonly Int32ModelElement m_rampNbOfSteps;

        private readonly Int32ModelElement m_stepTime;
        private readonly BoolModelElement m_sequenceTrackingStatus;
        private readonly ActionModelElement m_restoreDefaults;
        private readonly BandwidthModelElement m_totalTransmitRate;
        private readonly MultiStreamBandwidthModelElement m_transmitRate;
        private readonly MultiStreamBoolModelElement m_frameTransmission;

        private readonly ListValueModelElement<ETrafficStreamIdentifier> m_stream;
        private readonly MultiStreamBoolModelElement m_ipLayerStatus;
        private readonly MultiStreamRangeValueModelElement<string> m_destinationMacAddress;
        private readonly MultiStreamRangeValueModelElement<string> m_sourceMacAddress;
        private readonly MultiStreamRangeValueModelElement<string> m_IpV6PrefixMask;
        private readonly MultiStreamRangeValueModelElement<string> m_IpV6LinkAddress;
        private readonly MultiStreamValueModelElement<EIpv6AddressState> m_IpV6LinkAddressStatus;
        private readonly MultiStreamValueModelElement<EIpv6AddressState> m_IpV6GlobalAddressStatus;
        private readonly MultiStreamValueModelElement<EIpv6NeighborState> m_IpV6DefaultGatewayStatus;

        private readonly MultiStreamValueModelElement<EIpv6AddressState> m_ipV6LinkAddressStatus;
        private readonly MultiStreamValueModelElement<EIpv6AddressState> m_ipV6GlobalAddressStatus;
        private readonly MultiStreamValueModelElement<EIpv6NeighborState> m_ipV6DefaultGatewayStatus;
        private readonly MultiStreamBoolModelElement m_tosDsStatus;
        private readonly MultiStreamValueModelElement<string> m_resolveMacAddressState;
        private readonly MultiStreamRangeValueModelElement<string> m_destinationIpAddress;
        private readonly MultiStreamBoolModelElement m_resolveMacAddressStatus;
        private readonly MultiStreamInt32ModelElement m_ttl;
        private readonly MultiStreamInt32ModelElement m_tosDsValue;
        private readonly MultiStreamInt32ModelElement m_flowLabel;
        private readonly MultiStreamListValueModelElement<EStackedVlan> m_stackedVlan;
        private readonly MultiStreamRangeValueModelElement<string> m_ipAddress;
        private readonly MultiStreamRangeValueModelElement<string> m_subnetMask;
        private readonly MultiStreamRangeValueModelElement<string> m_gatewayAddress;
        private readonly MultiStreamBoolModelElement m_gatewayStatus;

        private readonly MultiStreamInt32ModelElement m_destinationUdpPort;
        private readonly MultiStreamInt32ModelElement m_sourceUdpPort;
        private readonly MultiStreamBoolModelElement m_ipV6LayerStatus;
        private readonly MultiStreamRangeValueModelElement<string> m_ipv6LinkAddress;
        private readonly MultiStreamRangeValueModelElement<string> m_ipv6GlobalAddress;
        private readonly MultiStreamRangeValueModelElement<string> m_ipv6PrefixMask;
        private readonly MultiStreamListValueModelElement<EIpv6GlobalAddressMode> m_globalMode;
        private readonly MultiStreamListValueModelElement<EIpv6LinkLocalAddressMode> m_linkLocalMode;
        private readonly MultiStreamBoolModelElement m_interfaceIdStatus;
        private readonly MultiStreamRangeValueModelElement<string> m_ipv6DefaultGatewayAddress;
        private readonly MultiStreamInt32ModelElement m_hopLimit;
        private readonly MultiStreamRangeValueModelElement<string> m_destinationIpV6Address;
        private readonly MultiStreamListValueModelElement<EIpv6DefaultGatewayAddressMode> m_defaultGatewayAddressMode;
        // ReSharper restore InconsistentNaming

        /// <summary>
        /// Initializes a new instance of the <see cref="EtherSamMacIpUdpPageModel"/> class.
        /// </summary>
        /// <param name="exceptionObserver">
        /// The exception observer.
        /// </param>
        /// <param name="pageModelID">
        /// The page model ID.
        /// </param>
        /// <param name="stringLoader">
        /// The string loader.
        /// </param>
        /// <param name="configurationLoader">
        /// The configuration loader.
        /// </param>
        /// <param name="interfaceLoader">
        /// The interface loader.
        /// </param>
        public EtherSamMacIpUdpPageModel(IExceptionObserver exceptionObserver,
            PageModelID pageModelID,
            IEtherSamMacIpUdpVlanStringLoader stringLoader,
            IConfigurationLoader<EtherSamMacIpUdpPageModel, ProtocolInstrument> configurationLoader,
            IEtherSamMacIpUdpInterfaceLoader interfaceLoader)
            : base(
            exceptionObserver,
            pageModelID,
            stringLoader,
            interfaceLoader)
        {
            // The page-wide elements (shaping, throughput criteria, ramp, step time, sequence
            // tracking, restore defaults, stream selector) take the extra true argument. The
            // per-stream elements below take only the clone access key.
            this.m_shapingMode = new ListValueModelElement<ETrafficStreamShapingMode>(
                true,
                this.m_cloneAccessKey);

            this.m_throughputCriteria = new ListValueModelElement<ETrafficStreamThroughputCriteria>(
                true,
                this.m_cloneAccessKey);

            this.m_throughputPassFailVerdictStatus = new BoolModelElement(
                true,
                this.m_cloneAccessKey);

            this.m_rampNbOfSteps = new Int32ModelElement(
                true,
                this.m_cloneAccessKey);

            this.m_stepTime = new Int32ModelElement(
                true,
                this.m_cloneAccessKey);

            this.m_sequenceTrackingStatus = new BoolModelElement(
                true,
                this.m_cloneAccessKey);

            this.m_restoreDefaults = new ActionModelElement(
                true,
                this.m_cloneAccessKey);

            this.m_totalTransmitRate = new BandwidthModelElement(
                this.m_cloneAccessKey);

            // Multi-stream elements hold one value per traffic stream. Their callbacks receive the
            // stream identifier to read from.
            this.m_frameTransmission = new MultiStreamBoolModelElement(
                this.m_cloneAccessKey);

            this.m_transmitRate = new MultiStreamBandwidthModelElement(
                this.m_cloneAccessKey);

            this.m_stream = new ListValueModelElement<ETrafficStreamIdentifier>(
                true,
                this.m_cloneAccessKey);

            this.m_ipLayerStatus = new MultiStreamBoolModelElement(
                this.m_cloneAccessKey);

            this.m_destinationMacAddress = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_sourceMacAddress = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            // This element and the next one map the same instrument members as m_ipv6PrefixMask
            // and m_ipv6LinkAddress. Each pair is wired to its own set of callbacks in
            // OnInitialize.
            this.m_IpV6PrefixMask = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_IpV6LinkAddress = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_IpV6LinkAddressStatus = new MultiStreamRangeValueModelElement<EIpv6AddressState>(
                this.m_cloneAccessKey);

            this.m_IpV6GlobalAddressStatus = new MultiStreamRangeValueModelElement<EIpv6AddressState>(
                this.m_cloneAccessKey);

            this.m_IpV6DefaultGatewayStatus = new MultiStreamRangeValueModelElement<EIpv6NeighborState>(
                this.m_cloneAccessKey);

            this.m_tosDsStatus = new MultiStreamBoolModelElement(
                this.m_cloneAccessKey);

            this.m_resolveMacAddressState = new MultiStreamValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_resolveMacAddressStatus = new MultiStreamBoolModelElement(
                this.m_cloneAccessKey);

            this.m_destinationIpAddress = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_ttl = new MultiStreamInt32ModelElement(
                this.m_cloneAccessKey);

            this.m_tosDsValue = new MultiStreamInt32ModelElement(
                this.m_cloneAccessKey);

            this.m_flowLabel = new MultiStreamInt32ModelElement(
                this.m_cloneAccessKey);

            this.m_stackedVlan = new MultiStreamListValueModelElement<EStackedVlan>(
                this.m_cloneAccessKey);

            this.m_ipAddress = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_subnetMask = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_gatewayAddress = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_gatewayStatus = new MultiStreamBoolModelElement(
                this.m_cloneAccessKey);

            this.m_destinationUdpPort = new MultiStreamInt32ModelElement(
                this.m_cloneAccessKey);

            this.m_sourceUdpPort = new MultiStreamInt32ModelElement(
                this.m_cloneAccessKey);

            this.m_ipV6LayerStatus = new MultiStreamBoolModelElement(
                this.m_cloneAccessKey);

            this.m_ipv6LinkAddress = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_ipv6GlobalAddress = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_ipv6PrefixMask = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_globalMode = new MultiStreamListValueModelElement<EIpv6GlobalAddressMode>(
                this.m_cloneAccessKey);

            this.m_linkLocalMode = new MultiStreamListValueModelElement<EIpv6LinkLocalAddressMode>(
                this.m_cloneAccessKey);

            this.m_interfaceIdStatus = new MultiStreamBoolModelElement(
                this.m_cloneAccessKey);

            this.m_ipv6DefaultGatewayAddress = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_hopLimit = new MultiStreamInt32ModelElement(
                this.m_cloneAccessKey);

            this.m_destinationIpV6Address = new MultiStreamRangeValueModelElement<string>(
                this.m_cloneAccessKey);

            this.m_defaultGatewayAddressMode = new MultiStreamListValueModelElement<EIpv6DefaultGatewayAddressMode>(
                this.m_cloneAccessKey);

            // These three status elements are read from the IPv6 transmit-statistics object, not
            // the injection object. The public LinkAddressStatus, GlobalAddressStatus and
            // DefaultGatewayAddressStatus properties expose them.
            this.m_ipV6LinkAddressStatus = new MultiStreamValueModelElement<EIpv6AddressState>(
                this.m_cloneAccessKey);

            this.m_ipV6GlobalAddressStatus = new MultiStreamValueModelElement<EIpv6AddressState>(
                this.m_cloneAccessKey);

            this.m_ipV6DefaultGatewayStatus = new MultiStreamValueModelElement<EIpv6NeighborState>(
                this.m_cloneAccessKey);

            // The configuration loader is optional. It runs last so it can see every model element
            // created above.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        /// <summary>
        /// Gets an interface to the SelectedStream member list model element.
        /// </summary>
        /// <returns>
        /// The SelectedStream member list model element.
        /// </returns>
        public IListValueModelElementTyped<ETrafficStreamIdentifier> Stream
        {
            get
            {
                return this.m_stream;
            }
        }

        /// <summary>
        /// Gets an interface to the LinkAddressStatus member model element.
        /// </summary>
        /// <returns>
        /// The LinkAddressStatus member model element.
        /// </returns>
        public IValueModelElement<EIpv6AddressState> LinkAddressStatus
        {
            get
            {
                return m_ipV6LinkAddressStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the GlobalAddressStatus member model element.
        /// </summary>
        /// <returns>
        /// The GlobalAddressStatus member model element.
        /// </returns>
        public IValueModelElement<EIpv6AddressState> GlobalAddressStatus
        {
            get
            {
                return m_ipV6GlobalAddressStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the DefaultGatewayAddressStatus member model element.
        /// </summary>
        /// <returns>
        /// The DefaultGatewayAddressStatus member model element.
        /// </returns>
        public IValueModelElement<EIpv6NeighborState> DefaultGatewayAddressStatus
        {
            get
            {
                return m_ipV6DefaultGatewayStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the DefaultGatewayAddress member model element.
        /// </summary>
        /// <returns>
        /// The DefaultGatewayAddress member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> DefaultGatewayAddress
        {
            get
            {
                return m_ipv6DefaultGatewayAddress;
            }
        }

        /// <summary>
        /// Gets an interface to the HopLimit member model element.
        /// </summary>
        /// <returns>
        /// The HopLimit member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> HopLimit
        {
            get
            {
                return m_hopLimit;
            }
        }

        /// <summary>
        /// Gets an interface to the DestinationIpV6Address member model element.
        /// </summary>
        /// <returns>
        /// The DestinationIpV6Address member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> DestinationIpV6Address
        {
            get
            {
                return m_destinationIpV6Address;
            }
        }

        /// <summary>
        /// Gets an interface to the IpV6DefaultGatewayAddress member model element.
        /// </summary>
        /// <returns>
        /// The IpV6DefaultGatewayAddress member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> IpV6DefaultGatewayAddress
        {
            get
            {
                return m_ipv6DefaultGatewayAddress;
            }
        }

        /// <summary>
        /// Gets an interface to the DestinationUdpPort member model element.
        /// </summary>
        /// <returns>
        /// The DestinationUdpPort member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> DestinationUdpPort
        {
            get
            {
                return this.m_destinationUdpPort;
            }
        }

        /// <summary>
        /// Gets an interface to the SourceUdpPort member model element.
        /// </summary>
        /// <returns>
        /// The SourceUdpPort member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> SourceUdpPort
        {
            get
            {
                return this.m_sourceUdpPort;
            }
        }

        /// <summary>
        /// Gets an interface to the GatewayStatus member model element.
        /// </summary>
        /// <returns>
        /// The GatewayStatus member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> GatewayStatus
        {
            get
            {
                return this.m_gatewayStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the IpAddress member model element.
        /// </summary>
        /// <returns>
        /// The IpAddress member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> IpAddress
        {
            get
            {
                return this.m_ipAddress;
            }
        }

        /// <summary>
        /// Gets an interface to the IpV6LinkAddress member model element.
        /// </summary>
        /// <returns>
        /// The IpV6LinkAddress member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> IpV6LinkAddress
        {
            get
            {
                return this.m_ipv6LinkAddress;
            }
        }

        /// <summary>
        /// Gets an interface to the IpV6PrefixMask member model element.
        /// </summary>
        /// <returns>
        /// The IpV6PrefixMask member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> IpV6PrefixMask
        {
            get
            {
                return this.m_ipv6PrefixMask;
            }
        }

        /// <summary>
        /// Gets an interface to the FrameTransmission member model element.
        /// </summary>
        /// <returns>
        /// The FrameTransmission member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> FrameTransmission
        {
            get
            {
                return this.m_frameTransmission;
            }
        }

        /// <summary>
        /// Gets an interface to the IpV6GlobalAddress member model element.
        /// </summary>
        /// <returns>
        /// The IpV6GlobalAddress member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> IpV6GlobalAddress
        {
            get
            {
                return this.m_ipv6GlobalAddress;
            }
        }

        /// <summary>
        /// Gets an interface to the InterfaceIdStatus member model element.
        /// </summary>
        /// <returns>
        /// The InterfaceIdStatus member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> InterfaceIdStatus
        {
            get
            {
                return this.m_interfaceIdStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the InterfaceIdStatusTyped member model element.
        /// </summary>
        /// <returns>
        /// The InterfaceIdStatusTyped member model element.
        /// </returns>
        public IMultiStreamValueModelElement<bool> InterfaceIdStatusTyped
        {
            get
            {
                return this.m_interfaceIdStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the SubnetMask member model element.
        /// </summary>
        /// <returns>
        /// The SubnetMask member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> SubnetMask
        {
            get
            {
                return this.m_subnetMask;
            }
        }

        /// <summary>
        /// Gets an interface to the GatewayAddress member model element.
        /// </summary>
        /// <returns>
        /// The GatewayAddress member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> GatewayAddress
        {
            get
            {
                return this.m_gatewayAddress;
            }
        }

        /// <summary>
        /// Gets an interface to the GlobalModeType member model element.
        /// </summary>
        /// <returns>
        /// The GlobalModeType member model element.
        /// </returns>
        public IMultiStreamListValueModelElement GlobalModeType
        {
            get
            {
                return this.m_globalMode;
            }
        }

        /// <summary>
        /// Gets an interface to the StackedVlan member model element.
        /// </summary>
        /// <returns>
        /// The StackedVlan member model element.
        /// </returns>
        public IMultiStreamListValueModelElement StackedVlan
        {
            get
            {
                return this.m_stackedVlan;
            }
        }

        /// <summary>
        /// Gets an interface to the TOSDSValueTyped member model element.
        /// </summary>
        /// <returns>
        /// The TOSDSValueTyped member model element.
        /// </returns>
        public IMultiStreamValueModelElement<int> TOSDSValueTyped
        {
            get
            {
                return this.m_tosDsValue;
            }
        }

        /// <summary>
        /// Gets an interface to the TOSDSValue member model element.
        /// </summary>
        /// <returns>
        /// The TOSDSValue member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> TOSDSValue
        {
            get
            {
                return this.m_tosDsValue;
            }
        }

        /// <summary>
        /// Gets an interface to the TosDsStatusTyped member model element.
        /// </summary>
        /// <returns>
        /// The TosDsStatusTyped member model element.
        /// </returns>
        public IMultiStreamValueModelElement<bool> TosDsStatusTyped
        {
            get
            {
                return this.m_tosDsStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the ResolveMacAddressState member model element.
        /// </summary>
        /// <returns>
        /// The ResolveMacAddressState member model element.
        /// </returns>
        public IMultiStreamValueModelElement<string> ResolveMacAddressState
        {
            get
            {
                return this.m_resolveMacAddressState;
            }
        }

        /// <summary>
        /// Gets an interface to the TTLStatus member model element.
        /// </summary>
        /// <returns>
        /// The TTLStatus member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> TTLStatus
        {
            get
            {
                return this.m_ttl;
            }
        }

        /// <summary>
        /// Gets an interface to the DestinationIpAddress member model element.
        /// </summary>
        /// <returns>
        /// The DestinationIpAddress member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> DestinationIpAddress
        {
            get
            {
                return this.m_destinationIpAddress;
            }
        }

        /// <summary>
        /// Gets an interface to the ResolveMacAddressStatus member model element.
        /// </summary>
        /// <returns>
        /// The ResolveMacAddressStatus member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<bool> ResolveMacAddressStatus
        {
            get
            {
                return this.m_resolveMacAddressStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the TosDSStatus member model element.
        /// </summary>
        /// <returns>
        /// The TosDSStatus member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> TosDSStatus
        {
            get
            {
                return this.m_tosDsStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the DestinationMacAddress member model element.
        /// </summary>
        /// <returns>
        /// The DestinationMacAddress member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> DestinationMacAddress
        {
            get
            {
                return this.m_destinationMacAddress;
            }
        }

        /// <summary>
        /// Gets an interface to the SourceMacAddress member model element.
        /// </summary>
        /// <returns>
        /// The SourceMacAddress member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> SourceMacAddress
        {
            get
            {
                return this.m_sourceMacAddress;
            }
        }

        /// <summary>
        /// Gets an interface to the IpLayerStatus member model element.
        /// </summary>
        /// <returns>
        /// The IpLayerStatus member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> IpLayerStatus
        {
            get
            {
                return this.m_ipLayerStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the IpV6LayerStatus member model element.
        /// </summary>
        /// <returns>
        /// The IpV6LayerStatus member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> IpV6LayerStatus
        {
            get
            {
                return this.m_ipV6LayerStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the FlowLabel member model element.
        /// </summary>
        /// <returns>
        /// The FlowLabel member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> FlowLabel
        {
            get
            {
                return this.m_flowLabel;
            }
        }

        /// <summary>
        /// Gets an interface to the ShapingMode member list model element.
        /// </summary>
        /// <returns>
        /// The ShapingMode member list model element.
        /// </returns>
        public IListValueModelElement ShapingMode
        {
            get
            {
                return this.m_shapingMode;
            }
        }

        /// <summary>
        /// Gets an interface to the ThroughputCriteria member list model element.
        /// </summary>
        /// <returns>
        /// The ThroughputCriteria member list model element.
        /// </returns>
        public IListValueModelElement ThroughputCriteria
        {
            get
            {
                return this.m_throughputCriteria;
            }
        }

        /// <summary>
        /// Gets an interface to the RampNbOfSteps member model element.
        /// </summary>
        /// <returns>
        /// The RampNbOfSteps member model element.
        /// </returns>
        public IRangeValueModelElement<string> RampNbOfSteps
        {
            get
            {
                return this.m_rampNbOfSteps;
            }
        }

        /// <summary>
        /// Gets an interface to the StepTime member model element.
        /// </summary>
        /// <returns>
        /// The StepTime member model element.
        /// </returns>
        public IRangeValueModelElement<string> StepTime
        {
            get
            {
                return this.m_stepTime;
            }
        }

        /// <summary>
        /// Gets an interface to the SequenceTracking member model element.
        /// </summary>
        /// <returns>
        /// The SequenceTracking member model element.
        /// </returns>
        public IRangeValueModelElement<string> SequenceTracking
        {
            get
            {
                return this.m_sequenceTrackingStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the SequenceTrackingTyped member model element.
        /// </summary>
        /// <returns>
        /// The SequenceTrackingTyped member model element.
        /// </returns>
        public IValueModelElement<bool> SequenceTrackingTyped
        {
            get
            {
                return this.m_sequenceTrackingStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the LinkLocalModeType member model element.
        /// </summary>
        /// <returns>
        /// The LinkLocalModeType member model element.
        /// </returns>
        public IMultiStreamListValueModelElement LinkLocalModeType
        {
            get
            {
                return this.m_linkLocalMode;
            }
        }

        /// <summary>
        /// Gets an interface to the LinkLocalMode member model element.
        /// </summary>
        /// <returns>
        /// The LinkLocalMode member model element.
        /// </returns>
        public IMultiStreamListValueModelElement LinkLocalMode
        {
            get
            {
                return this.m_linkLocalMode;
            }
        }

        /// <summary>
        /// Gets an interface to the RestoreDefaultsAction member model element.
        /// </summary>
        /// <returns>
        /// The RestoreDefaultsAction member model element.
        /// </returns>
        public IActionModelElement RestoreDefaultsAction
        {
            get
            {
                return this.m_restoreDefaults;
            }
        }

        /// <summary>
        /// Gets an interface to the TotalTransmitRate member model element.
        /// </summary>
        /// <returns>
        /// The TotalTransmitRate member model element.
        /// </returns>
        public IBandwidthModelElement TotalTransmitRate
        {
            get
            {
                return this.m_totalTransmitRate;
            }
        }

        /// <summary>
        /// Gets an interface to the TransmitRate member model element.
        /// </summary>
        /// <returns>
        /// The TransmitRate member model element.
        /// </returns>
        public IMultiStreamBandwidthModelElement<string> TransmitRate
        {
            get
            {
                return this.m_transmitRate;
            }
        }

        /// <summary>
        /// Gets an interface to the ThroughputPassFailVerdictStatusTyped member model element.
        /// </summary>
        /// <returns>
        /// The ThroughputPassFailVerdictStatusTyped member model element.
        /// </returns>
        public IRangeValueModelElement<bool> ThroughputPassFailVerdictStatusTyped
        {
            get
            {
                return this.m_throughputPassFailVerdictStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the GlobalMode member model element.
        /// </summary>
        /// <returns>
        /// The GlobalMode member model element.
        /// </returns>
        public IMultiStreamListValueModelElement GlobalMode
        {
            get
            {
                return this.m_globalMode;
            }
        }

        /// <summary>
        /// Gets an interface to the DefaultGatewayAddressMode member model element.
        /// </summary>
        /// <returns>
        /// The DefaultGatewayAddressMode member model element.
        /// </returns>
        public IMultiStreamListValueModelElement DefaultGatewayAddressMode
        {
            get
            {
                return this.m_defaultGatewayAddressMode;
            }
        }

        /// <summary>
        /// Gets an interface to the IPv6PrefixMaskAddress member model element.
        /// </summary>
        /// <returns>
        /// The IPv6PrefixMaskAddress member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> IPv6PrefixMaskAddress
        {
            get
            {
                return this.m_IpV6PrefixMask;
            }
        }

        /// <summary>
        /// Gets an interface to the IPv6LinkLocalAddress member model element.
        /// </summary>
        /// <returns>
        /// The IPv6LinkLocalAddress member model element.
        /// </returns>
        public IMultiStreamRangeValueModelElement<string> IPv6LinkLocalAddress
        {
            get
            {
                return this.m_IpV6LinkAddress;
            }
        }

        /// <summary>
        /// Gets an interface to the IPv6LinkLocalAddressStatus member model element.
        /// </summary>
        /// <returns>
        /// The IPv6LinkLocalAddressStatus member model element.
        /// </returns>
        public IMultiStreamValueModelElement<EIpv6AddressState> IPv6LinkLocalAddressStatus
        {
            get
            {
                return this.m_IpV6LinkAddressStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the IPv6GlobalAddressStatus member model element.
        /// </summary>
        /// <returns>
        /// The IPv6GlobalAddressStatus member model element.
        /// </returns>
        public IMultiStreamValueModelElement<EIpv6AddressState> IPv6GlobalAddressStatus
        {
            get
            {
                return this.m_IpV6GlobalAddressStatus;
            }
        }

        /// <summary>
        /// Gets an interface to the IPv6DefaultGatewayStatus member model element.
        /// </summary>
        /// <returns>
        /// The IPv6DefaultGatewayStatus member model element.
        /// </returns>
        public IMultiStreamValueModelElement<EIpv6NeighborState> IPv6DefaultGatewayStatus
        {
            get
            {
                return this.m_IpV6DefaultGatewayStatus;
            }
        }

        /// <summary>
        /// Gets a pointer to the TrafficStreamInjection clone for the main tree.
        /// </summary>
        /// <returns>
        /// The TrafficStreamInjection clone for the main tree.
        /// </returns>
        private ITrafficStreamInjection GetTrafficStreamInjectionMainClone()
        {
            // Uses the clone registered for the main injection wrapper when there is one,
            // otherwise the live instance. The ?? only covers a null clone; a null main instance
            // still comes back null.
            return
                this.GetCloneForWrapper<ITrafficStreamInjection>(
                    this.InterfaceLoader.TrafficStreamInjectionMainInstance)
                ?? this.InterfaceLoader.TrafficStreamInjectionMainInstance;
        }

        /// <summary>
        /// Gets a pointer to the TrafficStreamInjection clone for the given stream.
        /// </summary>
        /// <returns>
        /// The TrafficStreamInjection clone for the given stream.
        /// </returns>
        private ITrafficStreamInjection GetTrafficStreamInjectionClone(ETrafficStreamIdentifier streamIdentifier)
        {
            // The same clone-or-live fallback as the main getter, keyed by stream. The loader is
            // called again for the fallback, so it must return the same instance for the same
            // identifier.
            return
                this.GetCloneForWrapper<ITrafficStreamInjection>(
                    this.InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifier))
                ?? this.InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifier);
        }

        /// <summary>
        /// Gets pointer to the TrafficStreamMacInjection clone for main tree.
        /// </summary>
        /// <param name="streamNumber">
        /// The stream number.
        /// </param>
        /// <returns>
        /// The TrafficStreamMacInjection clone for main tree.
        /// </returns>
        private ITrafficStreamMacInjection GetTrafficStreamMacInjectionClone(
            ETrafficStreamIdentifier streamNumber)
        {
            return
                this.GetCloneForWrapper<ITrafficStreamMacInjection>(
                    this.InterfaceLoader.TrafficStreamMacInjectionInstance(streamNumber))
                ?? this.InterfaceLoader.TrafficStreamMacInjectionInstance(streamNumber);
        }

        /// <summary>
        /// Gets pointer to the TrafficStreamIpv4Injection clone for main tree.
        /// </summary>
        /// <param name="streamNumber">
        /// The stream number.
        /// </param>
        /// <returns>
        /// The TrafficStreamIpv4Injection clone for main tree.
        /// </returns>
        private ITrafficStreamIpv4Injection GetTrafficStreamIpv4InjectionClone(ETrafficStreamIdentifier streamNumber)
        {
            return
                this.GetCloneForWrapper<ITrafficStreamIpv4Injection>(
                    this.InterfaceLoader.TrafficStreamIpv4InjectionInstance(streamNumber))
                ?? this.InterfaceLoader.TrafficStreamIpv4InjectionInstance(streamNumber);
        }

        /// <summary>
        /// Gets the TrafficStreamIpv6Injection clone.
        /// </summary>
        /// <param name="streamNumber">
        /// The stream number.
        /// </param>
        /// <returns>
        /// The TrafficStreamIpv6Injection clone for main tree.
        /// </returns>
        private ITrafficStreamIpv6Injection GetTrafficStreamIpv6InjectionClone(ETrafficStreamIdentifier streamNumber)
        {
            return
                this.GetCloneForWrapper<ITrafficStreamIpv6Injection>(
                    this.InterfaceLoader.TrafficStreamIpv6InjectionInstance(streamNumber))
                ?? this.InterfaceLoader.TrafficStreamIpv6InjectionInstance(streamNumber);
        }

        /// <summary>
        /// Get a clone of TrafficStreamMacStatisticTx intf.
        /// </summary>
        /// <param name="streamNumber">
        /// The stream number.
        /// </param>
        /// <returns>
        /// The TrafficStreamMacStatisticTx intf.
        /// </returns>
        private ITrafficStreamMacStatisticTx GetTrafficStreamMacStatisticTxClone(
            ETrafficStreamIdentifier streamNumber)
        {
            return
                this.GetCloneForWrapper<ITrafficStreamMacStatisticTx>(
                    this.InterfaceLoader.TrafficStreamMacStatisticTxInstance(streamNumber))
                ?? this.InterfaceLoader.TrafficStreamMacStatisticTxInstance(streamNumber);
        }

        /// <summary>
        /// Gets pointer to the TrafficStreamUdpInjection clone for main tree.
        /// </summary>
        /// <param name="streamNumber">
        /// The stream number.
        /// </param>
        /// <returns>
        /// The TrafficStreamUdpInjection clone for main tree.
        /// </returns>
        private ITrafficStreamUdpInjection GetTrafficStreamUdpInjectionClone(
            ETrafficStreamIdentifier streamNumber)
        {
            return
                this.GetCloneForWrapper<ITrafficStreamUdpInjection>(
                    this.InterfaceLoader.TrafficStreamUdpInjectionInstance(streamNumber))
                ?? this.InterfaceLoader.TrafficStreamUdpInjectionInstance(streamNumber);
        }

        /// <summary>
        /// Gets the TrafficStreamIpv6StatisticTx clone.
        /// </summary>
        /// <param name="streamNumber">
        /// The stream number.
        /// </param>
        /// <returns>
        /// The TrafficStreamIpv6StatisticTx clone for main tree.
        /// </returns>
        private ITrafficStreamIpv6StatisticTx GetTrafficStreamIpv6StatisticTxClone(
            ETrafficStreamIdentifier streamNumber)
        {
            return
                this.GetCloneForWrapper<ITrafficStreamIpv6StatisticTx>(
                    this.InterfaceLoader.TrafficStreamIpv6StatisticTxInstance(streamNumber))
                ?? this.InterfaceLoader.TrafficStreamIpv6StatisticTxInstance(streamNumber);
        }

        /// <summary>
        /// Manages events called when the TOS/DS switch button from the gui is pressed.
        /// </summary>
        public void TosDsFormater()
        {
            // The event is raised only when at least one handler is attached. With no subscribers,
            // a press of the TOS/DS switch does nothing.
            if (this.TosDsFormatChange != null)
            {
                this.TosDsFormatChange();
            }
        }

        /// <summary>
        /// Loads strings.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();

            this.m_stream.SetLabel(
                this.StringLoader.TitleStream);

            this.m_shapingMode.SetLabel(
                this.StringLoader.Shaping);

            this.m_throughputCriteria.SetLabel(
                this.StringLoader.ThroughputPassFailVerdict);

            this.m_rampNbOfSteps.SetLabel(
                this.StringLoader.RampNbofSteps);

            this.m_stepTime.SetLabel(
                this.StringLoader.StepTime);

            this.m_sequenceTrackingStatus.SetLabel(
                this.StringLoader.FrameLossOutOfSequence);

            this.m_frameTransmission.SetLabel(
                this.StringLoader.FrameTransmission);

            this.m_restoreDefaults.SetLabel(
                this.StringLoader.RestoreDefaults);

            this.m_transmitRate.SetLabel(
                this.StringLoader.TXRate);

            this.m_totalTransmitRate.SetLabel(
                this.StringLoader.TotalTXRate);

            // The link-local and global address elements both use the generic Address label, and
            // both mode lists use AddressMode. The page layout is what tells them apart.
            this.m_IpV6PrefixMask.SetLabel(
                this.StringLoader.GlobalPrefixMask);

            this.m_IpV6LinkAddress.SetLabel(
                this.StringLoader.Address);

            this.m_ipAddress.SetLabel(
                this.StringLoader.IPAddress);

            this.m_subnetMask.SetLabel(
                this.StringLoader.SubnetMask);

            this.m_linkLocalMode.SetLabel(
                this.StringLoader.AddressMode);

            this.m_globalMode.SetLabel(
                this.StringLoader.AddressMode);

            this.m_interfaceIdStatus.SetLabel(
                this.StringLoader.InterfaceID);

            this.m_gatewayStatus.SetLabel(
                this.StringLoader.DefaultGateway);

            this.m_ipv6GlobalAddress.SetLabel(
                this.StringLoader.Address);
        }

        /// <summary>
        /// Called when the traffic gen object changes.
        /// </summary>
        private void OnTrafficGenInjectionNotify()
        {
            // Rebuilds the shaping-mode choices whenever stream 0's injection object notifies a
            // change. The list comes from the main injection clone, so the available modes can
            // change at run time.
            var trafficStreamInjectionMain =
                this.GetTrafficStreamInjectionMainClone();

            m_shapingMode.FillFromList(
                trafficStreamInjectionMain.GetAvailableShapingModes(),
                this.StringLoader.GetShapingModeItem);
        }

        /// <summary>
        /// The get stream identifier list items.
        /// </summary>
        private void GetStreamIdentifierListItems()
        {
            var trafficStreamInjectionMain =
                this.GetTrafficStreamInjectionMainClone();

            // The stream selector lists whatever identifiers the main injection object reports. It
            // is not derived from NumberOfStream.
            m_stream.FillFromList(
                trafficStreamInjectionMain.GetStreamIdentifierList(),
                this.StringLoader.GetStreamItem);
        }

        /// <summary>
        /// The get traffic stream ipv 6 injection list items.
        /// </summary>
        private void GetTrafficStreamIpv6InjectionListItems()
        {
            // The IPv6 mode choices are taken from stream 0 only and used for every stream. This
            // assumes all streams offer the same link-local, global and default-gateway modes.
            var trafficStreamIpv6Injection =
                this.GetTrafficStreamIpv6InjectionClone(ETrafficStreamIdentifier.TrafficStreamIdentifier1);

            m_linkLocalMode.FillFromList(
                trafficStreamIpv6Injection.GetAvailableIpv6LinkLocalAddressMode(),
                this.StringLoader.GetIpv6LinkLocalAddressModeItem);

            m_globalMode.FillFromList(
                trafficStreamIpv6Injection.GetAvailableIpv6GlobalAddressMode(),
                this.StringLoader.GetIpv6GlobalAddressModeItem);

            m_defaultGatewayAddressMode.FillFromList(
                trafficStreamIpv6Injection.GetAvailableIpv6DefaultGatewayAddressMode(),
                this.StringLoader.GetDefaultGatewayAddressModeItem);
        }

        /// <summary>
        /// Actions were taken to initialize datamodel for data retrieval.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Each registered element gets a setter that writes to the live instrument instance.
            // Value, display-state and range callbacks are attached separately below and read
            // through the clones.
            this.RegisterModelElement(
                this.m_stream,
                this.SetStream);

            this.RegisterModelElement(
                this.m_resolveMacAddressStatus,
                this.SetResolveMacAddressStatusStream);

            this.RegisterModelElement(
                this.m_destinationMacAddress,
                this.SetDestinationMacAddressStream);

            this.RegisterModelElement(
                this.m_tosDsStatus,
                this.SetTosDSStatusStream);

            this.RegisterModelElement(
                this.m_destinationIpAddress,
                this.SetDestinationIpAddressStream);

            this.RegisterModelElement(
                this.m_ttl,
                this.SetTtlStream);

            this.RegisterModelElement(
                this.m_flowLabel,
                this.SetFlowLabelStream);

            this.RegisterModelElement(
                this.m_tosDsValue,
                this.SetTosDSValueStream);

            this.RegisterModelElement(
                this.m_ipLayerStatus,
                this.SetIpLayerStatusStream);

            this.RegisterModelElement(
                this.m_destinationUdpPort,
                this.SetDestinationUdpPortStream);

            this.RegisterModelElement(
                this.m_sourceUdpPort,
                this.SetSourceUdpPortStream);

            this.RegisterModelElement(
                this.m_ipAddress,
                this.SetIpAddressStream);

            this.RegisterModelElement(
                this.m_subnetMask,
                this.SetSubnetMaskStream);

            this.RegisterModelElement(
                this.m_gatewayAddress,
                this.SetGatewayAddressStream);

            this.RegisterModelElement(
                this.m_gatewayStatus,
                this.SetGatewayStatusStream);

            this.RegisterModelElement(
                this.m_ipV6LayerStatus,
                this.SetIpV6LayerStatusStream);

            this.RegisterModelElement(
                this.m_ipv6LinkAddress,
                this.SetIpV6LinkAddressStream);

            this.RegisterModelElement(
                this.m_ipv6GlobalAddress,
                this.SetIpV6GlobalAddressStream);

            this.RegisterModelElement(
                this.m_ipv6DefaultGatewayAddress,
                this.SetIpV6DefaultGatewayAddressStream);

            this.RegisterModelElement(
                this.m_interfaceIdStatus,
                this.SetInterfaceIdStatusStream);

            this.RegisterModelElement(
                this.m_ipv6PrefixMask,
                this.SetIpV6PrefixMaskStream);

            this.RegisterModelElement(
                this.m_globalMode,
                this.SetGlobalAddressModeStream);

            this.RegisterModelElement(
                this.m_linkLocalMode,
                this.SetLinkLocalAddressStream);

            this.RegisterModelElement(
                this.m_hopLimit,
                this.SetHopLimitStream);

            this.RegisterModelElement(
                this.m_destinationIpV6Address,
                this.SetDestinationIpv6AddressStream);

            this.RegisterModelElement(
                this.m_defaultGatewayAddressMode,
                this.SetDefaultGatewayAddressModeStream);

            // The second prefix-mask and link-address elements get separate setters. Those setters
            // write the same instrument members as SetIpV6PrefixMaskStream and
            // SetIpV6LinkAddressStream.
            this.RegisterModelElement(
                this.m_IpV6PrefixMask,
                this.SetIpV6PrefixMask);

            this.RegisterModelElement(
                this.m_IpV6LinkAddress,
                this.SetIpV6LinkAddress);

            // The stream selector is page-wide, so its getters take no stream argument.
            m_stream.DisplayStateCallback = GetStreamDisplayState;

            m_stream.SelectedValueGetterCallback = GetStream;

            // The IPv4 and IPv6 layer toggles both take their display state from the
            // TransportLayerType member, not from NetworkLayerType.
            m_ipLayerStatus.DisplayStateCallback = GetIpLayerStatusStreamDisplayState;

            m_ipLayerStatus.ValueGetterCallback = GetIpLayerStatusStreamValue;

            m_destinationMacAddress.DisplayStateCallback =
                GetDestinationMacAddressStreamDisplayState;

            m_destinationMacAddress.ValueGetterCallback = GetDestinationMacAddressStream;

            m_destinationMacAddress.MinGetterCallback = GetDestinationMacAddressMinStream;

            m_destinationMacAddress.MaxGetterCallback = GetDestinationMacAddressMaxStream;

            m_sourceMacAddress.DisplayStateCallback = GetSourceMacAddressStreamDisplayState;

            m_sourceMacAddress.ValueGetterCallback = GetSourceMacAddressStream;

            m_tosDsStatus.DisplayStateCallback = GetTosDsDisplayStateStream;

            m_tosDsStatus.ValueGetterCallback = GetTosDsStatusStream;

            m_resolveMacAddressState.DisplayStateCallback =
                GetResolveMacAddressStateStreamDisplayState;

            m_resolveMacAddressState.ValueGetterCallback = GetResolveMacAddressStateStream;

            m_resolveMacAddressStatus.DisplayStateCallback =
                GetResolveMacAddressStatusStreamDisplayState;

            m_resolveMacAddressStatus.ValueGetterCallback = GetResolveMacAddressStatusStream;

            m_destinationIpAddress.DisplayStateCallback = GetDestinationIPAddressStreamDisplayState;

            m_destinationIpAddress.ValueGetterCallback = GetDestinationIPAddressStream;

            m_destinationIpAddress.MinGetterCallback = GetDestinationIPAddressMinStream;

            m_destinationIpAddress.MaxGetterCallback = GetDestinationIPAddressMaxStream;

            m_ttl.DisplayStateCallback = GetTtlStreamDisplayState;

            m_ttl.ValueGetterCallback = GetTtlStream;

            m_ttl.MaxGetterCallback = GetTtlMaxStream;

            m_ttl.MinGetterCallback = GetTtlMinStream;

            m_flowLabel.DisplayStateCallback = GetFlowLabelStreamDisplayState;

            m_flowLabel.ValueGetterCallback = GetFlowLabelStream;

            m_flowLabel.MinGetterCallback = GetFlowLabelStreamMin;

            m_flowLabel.MaxGetterCallback = GetFlowLabelStreamMax;

            m_tosDsValue.DisplayStateCallback = GetTosDsStreamDisplayState;

            m_tosDsValue.ValueGetterCallback = GetTosDsValueStream;

            m_tosDsValue.MaxGetterCallback = GetTosDsMaxStream;

            m_tosDsValue.MinGetterCallback = GetTosDsMinStream;

            m_gatewayStatus.DisplayStateCallback = GetGatewayStatusDisplayState;

            m_gatewayStatus.ValueGetterCallback = GetGatewayStatus;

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

            m_destinationUdpPort.DisplayStateCallback = GetDestinationUdpStreamDisplayState;

            m_destinationUdpPort.ValueGetterCallback = GetDestinationUdpPortStream;

            m_destinationUdpPort.MaxGetterCallback = GetDestinationUdpPortMaxStream;

            m_destinationUdpPort.MinGetterCallback = GetDestinationUdpPortMinStream;

            m_sourceUdpPort.DisplayStateCallback = GetSourceUdpStreamDisplayState;

            m_sourceUdpPort.ValueGetterCallback = GetSourceUdpPortStream;

            m_sourceUdpPort.MaxGetterCallback = GetSourceUdpPortMaxStream;

            m_sourceUdpPort.MinGetterCallback = GetSourceUdpPortMinStream;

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

            m_ipv6DefaultGatewayAddress.DisplayStateCallback = GetIpV6DefaultGatewayStreamDisplayState;

            m_ipv6DefaultGatewayAddress.MaxGetterCallback = GetIpV6DefaultGatewayStreamMax;

            m_ipv6DefaultGatewayAddress.MinGetterCallback = GetIpV6DefaultGatewayStreamMin;

            m_ipv6DefaultGatewayAddress.ValueGetterCallback = GetIpV6DefaultGatewayStream;

            m_destinationIpV6Address.DisplayStateCallback = GetDestinationIPV6AddressStreamDisplayState;

            m_destinationIpV6Address.ValueGetterCallback = GetDestinationIPV6AddressStream;

            m_destinationIpV6Address.MinGetterCallback = GetDestinationIPV6AddressMinStream;

            m_destinationIpV6Address.MaxGetterCallback = GetDestinationIPV6AddressMaxStream;

            m_defaultGatewayAddressMode.DisplayStateCallback =
                GetDefaultGatewayAddressModeStreamDisplayState;

            m_defaultGatewayAddressMode.SelectedValueGetterCallback =
                GetDefaultGatewayAddressModeStreamSelectedValue;

            m_linkLocalMode.DisplayStateCallback =
                GetLinkLocalModeStreamDisplayState;

            m_linkLocalMode.SelectedValueGetterCallback = GetLinkLocalModeStreamSelectedValue;

            m_hopLimit.DisplayStateCallback =
                GetHopLimitStreamDisplayState;

            m_hopLimit.ValueGetterCallback = GetHopLimitStream;

            m_hopLimit.MinGetterCallback = GetHopLimitStreamMin;

            m_hopLimit.MaxGetterCallback = GetHopLimitStreamMax;

            m_globalMode.DisplayStateCallback =
                GetGlobalModeStreamDisplayState;

            m_globalMode.SelectedValueGetterCallback = GetGlobalModeStreamSelectedValue;
            m_interfaceIdStatus.DisplayStateCallback = GetInterfaceIDStatusStreamDisplayState;

            m_interfaceIdStatus.ValueGetterCallback = GetInterfaceIDStatusStream;

            m_ipV6LinkAddressStatus.DisplayStateCallback = GetLinkAddressStatusStreamDisplayState;

            m_ipV6LinkAddressStatus.ValueGetterCallback = GetLinkAddressStatusStreamValue;

            m_ipV6GlobalAddressStatus.DisplayStateCallback = GetGlobalAddressStatusStreamDisplayState;

            m_ipV6GlobalAddressStatus.ValueGetterCallback = GetGlobalAddressStatusStreamValue;

            m_ipV6DefaultGatewayStatus.DisplayStateCallback = GetDefaultGatewayStatusStreamDisplayState;

            m_ipV6DefaultGatewayStatus.ValueGetterCallback = GetDefaultGatewayStatusStreamValue;

            m_IpV6PrefixMask.DisplayStateCallback = GetIpV6PrefixMaskDisplayState;

            m_IpV6PrefixMask.MaxGetterCallback = GetIpV6PrefixMaskMax;

            m_IpV6PrefixMask.MinGetterCallback = GetIpV6PrefixMaskMin;

            m_IpV6PrefixMask.ValueGetterCallback = GetIpV6PrefixMask;

            m_IpV6LinkAddress.DisplayStateCallback = GetIpV6LinkAddressDisplayState;

            m_IpV6LinkAddress.MaxGetterCallback = GetIpV6LinkAddressMax;

            m_IpV6LinkAddress.MinGetterCallback = GetIpV6LinkAddressMin;

            m_IpV6LinkAddress.ValueGetterCallback = GetIpV6LinkAddress;

            m_IpV6LinkAddressStatus.DisplayStateCallback = GetLinkAddressStatusDisplayState;

            m_IpV6LinkAddressStatus.ValueGetterCallback = GetLinkAddressStatusValue;

            m_IpV6GlobalAddressStatus.DisplayStateCallback = GetGlobalAddressStatusDisplayState;

            m_IpV6GlobalAddressStatus.ValueGetterCallback = GetGlobalAddressStatusValue;

            m_IpV6DefaultGatewayStatus.DisplayStateCallback = GetDefaultGatewayStatusDisplayState;

            m_IpV6DefaultGatewayStatus.ValueGetterCallback = GetDefaultGatewayStatusValue;

            // Step time, restore defaults and frame transmission are registered after the callback
            // wiring. The order is only grouping; nothing here reads them earlier.
            this.RegisterModelElement(
                this.m_stepTime,
                this.SetStepTime);

            this.RegisterModelElement(
                this.m_restoreDefaults,
                this.SendActionRestoreDefaults);

            this.RegisterModelElement(
                this.m_frameTransmission,
                this.SetFrameTransmissionStatus);

            this.m_stepTime.DisplayStateCallback = GetStepTimeDisplayState;

            this.m_stepTime.ValueGetterCallback = GetStepTime;

            this.m_stepTime.MaxGetterCallback = GetStepTimeMax;

            this.m_stepTime.MinGetterCallback = GetStepTimeMin;

            this.m_frameTransmission.DisplayStateCallback = GetFrameTransmissionStatusDisplayState;

            this.m_frameTransmission.ValueGetterCallback = GetFrameTransmissionStatus;
        }

        /// <summary>
        /// The on connection to interface done.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();

            // Runs once for each stream the loader reports, from identifier 0 up to NumberOfStream
            // - 1. The loop counts by casting the enum, so the stream identifiers must be
            // consecutive from 0.
            for (var streamidentifier = ETrafficStreamIdentifier.TrafficStreamIdentifier1;
               (int)streamidentifier < this.InterfaceLoader.NumberOfStream;
               streamidentifier++)
            {
                // Get data injection interfaces clone object for receiving model object changed notification.
                switch (streamidentifier)
                {
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier1:

                        // Only stream 0's injection wrapper gets a change callback. It refreshes
                        // the shaping-mode list, which is shared by all streams.
                        this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamInjectionInstance(streamidentifier), this.OnTrafficGenInjectionNotify);
                        break;

                    default:

                        this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamInjectionInstance(streamidentifier));
                        break;
                }

                // All six wrapper kinds are registered for every stream so that each one has a
                // clone to read from. Any wrapper left out here falls back to the live instance in
                // the clone getters.
                this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamMacInjectionInstance(streamidentifier));
                this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamIpv6InjectionInstance(streamidentifier));
                this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamIpv6StatisticTxInstance(streamidentifier));
                this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamIpv4InjectionInstance(streamidentifier));
                this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamMacStatisticTxInstance(streamidentifier));
                this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamUdpInjectionInstance(streamidentifier));
            }

            // The lists are filled after every wrapper is registered, so they read from clones
            // rather than live instances.
            this.GetTrafficStreamIpv6InjectionListItems();
            this.GetStreamIdentifierListItems();
        }

        /// <summary>
        /// Gets the stream display state.
        /// </summary>
        /// <returns>
        /// The is DataLinkLayertype available.
        /// </returns>
        private DisplayState GetStreamDisplayState()
        {
            // Reads the display state of the StreamIdentifier member on the injection object of
            // whichever stream is currently selected in the main instance.
            var trafficStreamId = GetTrafficStreamInjectionClone(GetTrafficStreamInjectionMainClone().StreamIdentifier).GetMemberState("StreamIdentifier");
            return (DisplayState)(trafficStreamId);
        }

        /// <summary>
        /// Gets the stream.
        /// </summary>
        /// <returns>ETrafficStreamIdentifier.</returns>
        private ETrafficStreamIdentifier GetStream()
        {
            return GetTrafficStreamInjectionMainClone().StreamIdentifier;
        }

        /// <summary>
        /// Gets the stream display state.
        /// </summary>
        /// <returns>
        /// The is DataLinkLayertype available.
        /// </returns>
        private DisplayState GetIpLayerStatusStreamDisplayState(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamInjectionClone(streamIdentifier).GetMemberState("TransportLayerType"));
        }

        /// <summary>
        /// The get frame transmission status display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetFrameTransmissionStatusDisplayState(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamInjectionClone(streamIdentifier).GetMemberState("GenerationStatus"));
        }

        /// <summary>
        /// The get frame transmission status.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool GetFrameTransmissionStatus(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamInjectionClone(streamIdentifier).GenerationStatus;
        }


        /// <summary>
        /// Gets the stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// </param>
        /// <returns>
        /// The is Network layertype available.
        /// </returns>
        private DisplayState GetIpV6LayerStatusStreamDisplayState(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamInjectionClone(streamIdentifier).GetMemberState("TransportLayerType"));
        }



        /// <summary>
        /// The get ip v4 layer status stream value.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool GetIpLayerStatusStreamValue(
            ETrafficStreamIdentifier streamIdentifier)
        {
            ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);

            // The IPv4 toggle reads as on only for the exact stack Ethernet + IPv4 + UDP. Any
            // other transport or data-link layer shows it off, even when the network layer is
            // IPv4.
            return (trafficStreamInjection.DataLinkLayerType ==
                    ETrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII
                    && trafficStreamInjection.NetworkLayerType ==
                    ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv4
                    && trafficStreamInjection.TransportLayerType ==
                    ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp);
        }

        /// <summary>
        /// Gets the ip v6 layer status for stream
        /// </summary>
        /// <param name="streamIdentifier">
        /// </param>
        /// <returns>
        /// The ip v6 layer status.
        /// </returns>
        private bool GetIpV6LayerStatusStreamValue(
            ETrafficStreamIdentifier streamIdentifier)
        {
            ITrafficStreamInjection trafficStreamInjection =
                GetTrafficStreamInjectionClone(streamIdentifier);

            // The same three-layer test as the IPv4 toggle, but for IPv6. At most one of the two
            // toggles can read as on for a stream.
            return (trafficStreamInjection.DataLinkLayerType ==
                    ETrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII
                    && trafficStreamInjection.NetworkLayerType ==
                    ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv6
                    && trafficStreamInjection.TransportLayerType ==
                    ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp);
        }

        /// <summary>
        /// The get destination mac address stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetDestinationMacAddressStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamMacInjectionClone(streamIdentifier).DestinationAddress;
        }

        /// <summary>
        /// Gets the mac destination address stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// </param>
        /// <returns>
        /// The is mac destination address available.
        /// </returns>
        private DisplayState GetDestinationMacAddressStreamDisplayState(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("DestinationAddress"));
        }

        /// <summary>
        /// The get destination mac address min stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetDestinationMacAddressMinStream(ETrafficStreamIdentifier streamIdentifier)
        {
            // The (string) cast throws InvalidCastException if the instrument reports a limit of
            // another type. A null limit passes through as null.
            return
                (string)
                this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberMinValue("DestinationAddress");
        }

        /// <summary>
        /// The get destination mac address max stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetDestinationMacAddressMaxStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberMaxValue("DestinationAddress");
        }

        /// <summary>
        /// Gets the tos ds display state stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetTosDsDisplayStateStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("TosDs"));
        }

        /// <summary>
        /// The get tos status stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool GetTosDsStatusStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).DifferentiatedServicesStatus;
        }

        /// <summary>
        /// The get resolve destination mac address state stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetResolveMacAddressStateStream(ETrafficStreamIdentifier streamIdentifier)
        {
            // The resolution state enum is turned into its name with ToString, and that name is
            // the key passed to the string loader. Renaming an enum member changes the lookup key.
            return
                this.StringLoader.GetResolveMacAddressStateItem(
                    this.GetTrafficStreamMacStatisticTxClone(streamIdentifier).ResolvedDestinationAddressState.ToString());
        }

        /// <summary>
        /// The get resolve destination mac address state stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetResolveMacAddressStateStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            // The member name queried here, ResolveDestinationMacAddressState, differs from the
            // property read for the value, ResolvedDestinationAddressState.
            return
                (DisplayState)(this.GetTrafficStreamMacStatisticTxClone(streamIdentifier).GetMemberState(
                    "ResolveDestinationMacAddressState"));
        }

        /// <summary>
        /// The get resolve destination mac address status stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool GetResolveMacAddressStatusStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamMacInjectionClone(streamIdentifier).ResolveDestinationAddressStatus;
        }

        /// <summary>
        /// The get resolve destination mac address status stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetResolveMacAddressStatusStreamDisplayState(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState(
                    "ResolveDestinationAddressStatus"));
        }

        /// <summary>
        /// The get ip destination address stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetDestinationIPAddressStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).DestinationAddress;
        }

        /// <summary>
        /// Gets the destination IP address stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The is ip destination address available.
        /// </returns>
        private DisplayState GetDestinationIPAddressStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("DestinationAddress"));
        }

        /// <summary>
        /// The get destination ip address min stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetDestinationIPAddressMinStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMinValue("DestinationAddress");
        }

        /// <summary>
        /// The get destination ip address max stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetDestinationIPAddressMaxStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMaxValue("DestinationAddress");
        }

        /// <summary>
        /// The get ttl stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetTtlStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).Ttl;
        }

        /// <summary>
        /// The get ttl min stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetTtlMinStream(ETrafficStreamIdentifier streamIdentifier)
        {
            // Convert.ToInt32 accepts any boxed numeric or numeric string. A null limit becomes 0,
            // and a fractional limit is rounded to the nearest integer, with halves rounded to
            // even.
            return Convert.ToInt32(
                this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMinValue("Ttl"));
        }

        /// <summary>
        /// The get ttl max stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetTtlMaxStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(
                this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMaxValue("Ttl"));
        }

        /// <summary>
        /// The get ttl status stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetTtlStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("Ttl"));
        }

        /// <summary>
        /// The get flow label stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetFlowLabelStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).FlowLabel;
        }

        /// <summary>
        /// The get flow label stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetFlowLabelStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("FlowLabel"));
        }

        /// <summary>
        /// The get flow label stream min.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetFlowLabelStreamMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("FlowLabel"));
        }

        /// <summary>
        /// The get flow label stream max.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetFlowLabelStreamMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("FlowLabel"));
        }

        /// <summary>
        /// The get tos value stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetTosDsValueStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).TosDs;
        }

        /// <summary>
        /// The get tos ds min stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetTosDsMinStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(
                this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMinValue("TosDs"));
        }

        /// <summary>
        /// The get tos ds max stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetTosDsMaxStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(
                this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMaxValue("TosDs"));
        }

        /// <summary>
        /// The get tos ds stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetTosDsStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("TosDs"));
        }

        /// <summary>
        /// The get gateway address max.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetGatewayAddressMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMaxValue("GatewayAddress");
        }

        /// <summary>
        /// The get gateway address min.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetGatewayAddressMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMinValue("GatewayAddress");
        }

        /// <summary>
        /// The get gateway address display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetGatewayAddressDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            // The gateway address, subnet mask and source address are read as strings. The
            // instrument supplies their min and max as strings too, and the control uses those as
            // its range.
            DisplayState displayState =
                (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("GatewayAddress"));

            return displayState;
        }

        /// <summary>
        /// The get gateway address.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetGatewayAddress(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GatewayAddress;
        }

        /// <summary>
        /// The get subnet mask max.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetSubnetMaskMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return (string)this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMaxValue("SubnetMask");
        }

        /// <summary>
        /// The get subnet mask min.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetSubnetMaskMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return (string)this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMinValue("SubnetMask");
        }

        /// <summary>
        /// The get subnet mask display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetSubnetMaskDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            DisplayState displayState =
                (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("SubnetMask"));

            return displayState;
        }

        /// <summary>
        /// The get subnet mask.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetSubnetMask(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).SubnetMask;
        }

        /// <summary>
        /// The get gateway status display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetGatewayStatusDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("GatewayStatus"));
        }

        /// <summary>
        /// The get gateway status.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool GetGatewayStatus(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GatewayStatus;
        }

        /// <summary>
        /// The get ip address max.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpAddressMax(ETrafficStreamIdentifier streamIdentifier)
        {
            // The IP Address field edits the IPv4 SourceAddress member.
            return (string)this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMaxValue("SourceAddress");
        }

        /// <summary>
        /// The get ip address min.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpAddressMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return (string)this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMinValue("SourceAddress");
        }

        /// <summary>
        /// The get ip address display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetIpAddressDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            DisplayState displayState =
                (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("SourceAddress"));

            return displayState;
        }

        /// <summary>
        /// The get ip address.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpAddress(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).SourceAddress;
        }

        /// <summary>
        /// The get destination udp port stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetDestinationUdpPortStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamUdpInjectionClone(streamIdentifier).DestinationPort;
        }

        /// <summary>
        /// The get destination udp stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetDestinationUdpStreamDisplayState(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamUdpInjectionClone(streamIdentifier).GetMemberState("DestinationPort"));
        }

        /// <summary>
        /// The get destination udp port min stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetDestinationUdpPortMinStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(
                this.GetTrafficStreamUdpInjectionClone(streamIdentifier).GetMemberMinValue("DestinationPort"));
        }

        /// <summary>
        /// The get destination udp port max stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetDestinationUdpPortMaxStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(
                this.GetTrafficStreamUdpInjectionClone(streamIdentifier).GetMemberMaxValue("DestinationPort"));
        }

        /// <summary>
        /// The get source udp port stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetSourceUdpPortStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamUdpInjectionClone(streamIdentifier).SourcePort;
        }

        /// <summary>
        /// The get source udp stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetSourceUdpStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamUdpInjectionClone(streamIdentifier).GetMemberState("SourcePort"));
        }

        /// <summary>
        /// The get source udp port min stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetSourceUdpPortMinStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(
                this.GetTrafficStreamUdpInjectionClone(streamIdentifier).GetMemberMinValue("SourcePort"));
        }

        /// <summary>
        /// The get source udp port max stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetSourceUdpPortMaxStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(
                this.GetTrafficStreamUdpInjectionClone(streamIdentifier).GetMemberMaxValue("SourcePort"));
        }

        /// <summary>
        /// The get ip v 6 link address max.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6LinkAddressStreamMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("SourceLinkLocalAddress");
        }

        /// <summary>
        /// The get ip v 6 link address min.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6LinkAddressStreamMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("SourceLinkLocalAddress");
        }

        /// <summary>
        /// The get ip v 6 link address display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetIpV6LinkAddressStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            DisplayState displayState =
                (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("SourceLinkLocalAddress"));

            return displayState;
        }

        /// <summary>
        /// The get ip v 6 link address.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6LinkAddressStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceLinkLocalAddress;
        }

        /// <summary>
        /// The get ip v 6 global address max.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6GlobalAddressStreamMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("SourceGlobalAddress");
        }

        /// <summary>
        /// The get ip v 6 global address min.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6GlobalAddressStreamMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("SourceGlobalAddress");
        }

        /// <summary>
        /// The get ip v 6 global address display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetIpV6GlobalAddressStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            DisplayState displayState =
                (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("SourceGlobalAddress"));

            return displayState;
        }

        /// <summary>
        /// The get ip v 6 global address.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6GlobalAddressStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceGlobalAddress;
        }

        /// <summary>
        /// The get ip v 6 prefix mask max.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6PrefixMaskStreamMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("SourceGlobalPrefixMask");
        }

        /// <summary>
        /// The get ip v 6 prefix mask min.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6PrefixMaskStreamMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("SourceGlobalPrefixMask");
        }

        /// <summary>
        /// The get ip v 6 prefix mask display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetIpV6PrefixMaskStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            DisplayState displayState =
                (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("SourceGlobalPrefixMask"));

            return displayState;
        }

        /// <summary>
        /// The get ip v 6 prefix mask.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6PrefixMaskStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceGlobalPrefixMask;
        }

        /// <summary>
        /// The get link local mode stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetLinkLocalModeStreamDisplayState(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState(
                "SourceLinkLocalAddressMode"));
        }

        /// <summary>
        /// The get link local mode stream selected value.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="EIpv6LinkLocalAddressMode"/>.
        /// </returns>
        private EIpv6LinkLocalAddressMode GetLinkLocalModeStreamSelectedValue(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceLinkLocalAddressMode;
        }

        /// <summary>
        /// The get hop limit stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetHopLimitStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).HopLimit;
        }

        /// <summary>
        /// The get hop limit stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetHopLimitStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("HopLimit"));
        }

        /// <summary>
        /// The get hop limit stream min.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetHopLimitStreamMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("HopLimit"));
        }

        /// <summary>
        /// The get hop limit stream max.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetHopLimitStreamMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("HopLimit"));
        }

        /// <summary>
        /// The get global mode stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetGlobalModeStreamDisplayState(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("SourceGlobalAddressMode"));
        }

        /// <summary>
        /// The get global mode stream selected value.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="EIpv6GlobalAddressMode"/>.
        /// </returns>
        private EIpv6GlobalAddressMode GetGlobalModeStreamSelectedValue(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceGlobalAddressMode;
        }

        /// <summary>
        /// Gets the display state.
        /// </summary>
        /// <param name="streamIdentifier">The selected stream</param>
        /// <returns>Display state</returns>
        private DisplayState GetInterfaceIDStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            // Interface ID maps to GlobalToLocalAddressCoupledStatus on the IPv6 injection object.
            return
                (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState(
                    "GlobalToLocalAddressCoupledStatus"));
        }

        /// <summary>
        /// Gets the Interface ID status stream value.
        /// </summary>
        /// <param name="streamIdentifier">The selected stream.</param>
        /// <returns>Interface ID status</returns>
        private bool GetInterfaceIDStatusStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GlobalToLocalAddressCoupledStatus;
        }

        /// <summary>
        /// The get ip v6 default gateway address display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetIpV6DefaultGatewayStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState(
                    "DefaultGatewayAddress"));
        }

        /// <summary>
        /// The get ip v6 default gateway address stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6DefaultGatewayStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).DefaultGatewayAddress;
        }

        /// <summary>
        /// The get ip v 6 default gateway address max.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6DefaultGatewayStreamMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("DefaultGatewayAddress");
        }

        /// <summary>
        /// The get ip v 6 default gateway address min.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6DefaultGatewayStreamMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("DefaultGatewayAddress");
        }

        /// <summary>
        /// The get destination ipv 6 address stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetDestinationIPV6AddressStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).DestinationAddress;
        }

        /// <summary>
        /// The get destination ipv 6 address stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetDestinationIPV6AddressStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("DestinationAddress"));
        }

        /// <summary>
        /// The get destination ipv 6 address min stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetDestinationIPV6AddressMinStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("DestinationAddress");
        }

        /// <summary>
        /// The get destination ipv 6 address max stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetDestinationIPV6AddressMaxStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("DestinationAddress");
        }

        /// <summary>
        /// The get default gateway address mode stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetDefaultGatewayAddressModeStreamDisplayState(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState(
                    "DefaultGatewayAddressMode"));
        }

        /// <summary>
        /// The get default gateway address mode stream selected value.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="EIpv6DefaultGatewayAddressMode"/>.
        /// </returns>
        private EIpv6DefaultGatewayAddressMode GetDefaultGatewayAddressModeStreamSelectedValue(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).DefaultGatewayAddressMode;
        }

        /// <summary>
        /// The get link address status stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetLinkAddressStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (DisplayState)(this.GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).GetMemberState(
                    "SourceLinkLocalAddressState"));
        }

        /// <summary>
        /// The get link address status stream value.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="EIpv6AddressState"/>.
        /// </returns>
        private EIpv6AddressState GetLinkAddressStatusStreamValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).SourceLinkLocalAddressState;
        }

        /// <summary>
        /// The get global address status stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetGlobalAddressStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (DisplayState)(this.GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).GetMemberState(
                    "SourceGlobalAddressState"));
        }

        /// <summary>
        /// The get global address status stream value.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="EIpv6AddressState"/>.
        /// </returns>
        private EIpv6AddressState GetGlobalAddressStatusStreamValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).SourceGlobalAddressState;
        }

        /// <summary>
        /// The get default gateway status stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetDefaultGatewayStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (DisplayState)(this.GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).GetMemberState(
                    "DefaultGatewayAddressState"));
        }

        /// <summary>
        /// The get default gateway status stream value.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="EIpv6NeighborState"/>.
        /// </returns>
        private EIpv6NeighborState GetDefaultGatewayStatusStreamValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).DefaultGatewayAddressState;
        }

        /// <summary>
        /// The get source mac address stream.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetSourceMacAddressStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamMacInjectionClone(streamIdentifier).SourceAddress;
        }

        /// <summary>
        /// Gets the mac source address stream display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The is mac source address available.
        /// </returns>
        private DisplayState GetSourceMacAddressStreamDisplayState(
            ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("SourceAddress"));
        }

        /// <summary>
        /// Gets the shaping mode display state.
        /// </summary>
        /// <returns>The is shaping mode available.</returns>
        private DisplayState GetShapingModeDisplayState()
        {
            // Only this display-state getter checks the main instance for null. It reports Hidden
            // instead of letting the clone getter return null.
            if (InterfaceLoader.TrafficStreamInjectionMainInstance != null)
            {
                return (DisplayState)(GetTrafficStreamInjectionMainClone().GetMemberState("ShapingMode"));
            }

            return DisplayState.Unsupported;
        }

        /// <summary>
        /// Gets the shaping mode.
        /// </summary>
        /// <returns>The shaping mode.</returns>
        private ETrafficStreamShapingMode GetShapingMode()
        {
            return GetTrafficStreamInjectionMainClone().ShapingMode;
        }

        /// <summary>
        /// Gets the burst duty cycle.
        /// </summary>
        /// <returns>The burst duty cycle.</returns>
        private int GetBurstDutyCycle()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionMainClone().BurstDutyCycle);
        }

        /// <summary>
        /// Gets the burst duty cycle max.
        /// </summary>
        /// <returns>The burst duty cycle max.</returns>
        private int GetBurstDutyCycleMax()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionMainClone().GetMemberMaxValue("BurstDutyCycle"));
        }

        /// <summary>
        /// Gets the burst duty cycle min.
        /// </summary>
        /// <returns>The burst duty cycle min.</returns>
        private int GetBurstDutyCycleMin()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionMainClone().GetMemberMinValue("BurstDutyCycle"));
        }

        /// <summary>
        /// Gets the burst duty cycle display state.
        /// </summary>
        /// <returns>The is burst duty cycle available.</returns>
        private DisplayState GetBurstDutyCycleDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionMainClone().GetMemberState("BurstDutyCycle"));
        }

        /// <summary>
        /// Gets the burst time display state.
        /// </summary>
        /// <returns>The is burst time available.</returns>
        private DisplayState GetBurstTimeDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionMainClone().GetMemberState("BurstDuration"));
        }

        /// <summary>
        /// Gets the burst time.
        /// </summary>
        /// <returns>The burst time</returns>
        private int GetBurstTime()
        {
            // BurstDuration is in seconds and is shown as whole milliseconds. For example, 0.125
            // becomes 125.
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionMainClone().BurstDuration) * 1000);
        }

        /// <summary>
        /// Gets the burst time max.
        /// </summary>
        /// <returns>The burst time max.</returns>
        private int GetBurstTimeMax()
        {
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionMainClone().GetMemberMaxValue("BurstDuration")) * 1000);
        }

        /// <summary>
        /// Gets the burst time min.
        /// </summary>
        /// <returns>The burst time min.</returns>
        private int GetBurstTimeMin()
        {
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionMainClone().GetMemberMinValue("BurstDuration")) * 1000);
        }

        /// <summary>
        /// Gets the step time display state.
        /// </summary>
        /// <returns>The is step time available.</returns>
        private DisplayState GetStepTimeDisplayState()
        {
            return (DisplayState)(this.GetTrafficStreamInjectionMainClone().GetMemberState("RampStepDuration"));
        }

        /// <summary>
        /// Gets the step time.
        /// </summary>
        /// <returns>The step time.</returns>
        private int GetStepTime()
        {
            // RampStepDuration is held in seconds as a double, and the page shows whole
            // milliseconds. For example, 0.25 s shows as 250. Durations below 0.5 ms round to 0,
            // and exactly 0.5 ms also rounds to 0 because halves round to even.
            return Convert.ToInt32(
                Convert.ToDouble(this.GetTrafficStreamInjectionMainClone().RampStepDuration) * 1000);
        }

        /// <summary>
        /// Gets the step time max.
        /// </summary>
        /// <returns>The step time max.</returns>
        private int GetStepTimeMax()
        {
            // The max and min are scaled by 1000 the same way as the value, so the range check
            // happens in milliseconds.
            return
                Convert.ToInt32(
                    Convert.ToDouble(this.GetTrafficStreamInjectionMainClone().GetMemberMaxValue("RampStepDuration"))
                    * 1000);
        }

        /// <summary>
        /// Gets the step time min.
        /// </summary>
        /// <returns>The step time min.</returns>
        private int GetStepTimeMin()
        {
            return
                Convert.ToInt32(
                    Convert.ToDouble(this.GetTrafficStreamInjectionMainClone().GetMemberMinValue("RampStepDuration"))
                    * 1000);
        }

        /// <summary>
        /// Gets the latency status display state.
        /// </summary>
        /// <returns>The is latency status available.</returns>
        private DisplayState GetLatencyStatusDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionMainClone().GetMemberState("LatencyModeStatus"));
        }

        /// <summary>
        /// Gets the latency status status.
        /// </summary>
        /// <returns>The latency status status.</returns>
        private bool GetLatencyStatusStatus()
        {
            return GetTrafficStreamInjectionMainClone().LatencyStatus;
        }

        /// <summary>
        /// The get ip v 6 prefix mask display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetIpV6PrefixMaskDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            DisplayState displayState =
                (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("SourceGlobalPrefixMask"));

            return displayState;
        }

        /// <summary>
        /// The get ip v 6 prefix mask max.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6PrefixMaskMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("SourceGlobalPrefixMask");
        }

        /// <summary>
        /// The get ip v 6 prefix mask min.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6PrefixMaskMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("SourceGlobalPrefixMask");
        }

        /// <summary>
        /// The get ip v 6 prefix mask.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6PrefixMask(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceGlobalPrefixMask;
        }

        /// <summary>
        /// The get ip v 6 link address display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetIpV6LinkAddressDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            DisplayState displayState =
                (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("SourceLinkLocalAddress"));

            return displayState;
        }

        /// <summary>
        /// The get ip v 6 link address max.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6LinkAddressMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("SourceLinkLocalAddress");
        }

        /// <summary>
        /// The get ip v 6 link address min.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6LinkAddressMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (string)
                this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("SourceLinkLocalAddress");
        }

        /// <summary>
        /// The get ip v 6 link address.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetIpV6LinkAddress(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceLinkLocalAddress;
        }

        /// <summary>
        /// The get link address status display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetLinkAddressStatusDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (DisplayState)(this.GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).GetMemberState(
                    "SourceLinkLocalAddressState"));
        }

        /// <summary>
        /// The get link address status value.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="EIpv6AddressState"/>.
        /// </returns>
        private EIpv6AddressState GetLinkAddressStatusValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).SourceLinkLocalAddressState;
        }

        /// <summary>
        /// The get global address status display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetGlobalAddressStatusDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (DisplayState)(this.GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).GetMemberState(
                    "SourceGlobalAddressState"));
        }

        /// <summary>
        /// The get global address status value.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="EIpv6AddressState"/>.
        /// </returns>
        private EIpv6AddressState GetGlobalAddressStatusValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).SourceGlobalAddressState;
        }

        /// <summary>
        /// The get default gateway status display state.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="DisplayState"/>.
        /// </returns>
        private DisplayState GetDefaultGatewayStatusDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return
                (DisplayState)(this.GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).GetMemberState(
                    "DefaultGatewayAddressState"));
        }

        /// <summary>
        /// The get default gateway status value.
        /// </summary>
        /// <param name="streamIdentifier">
        /// The stream identifier.
        /// </param>
        /// <returns>
        /// The <see cref="EIpv6NeighborState"/>.
        /// </returns>
        private EIpv6NeighborState GetDefaultGatewayStatusValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return this.GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).DefaultGatewayAddressState;
        }

        /// <summary>
        /// The set stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The setter args.
        /// </param>
        private void SetStream(ISetterArgs setterArgs)
        {
            // Selecting a stream writes to the live main instance, not to a clone. The page-wide
            // getters then follow the newly selected stream.
            SetterArgs<ETrafficStreamIdentifier> typedSetterArgs =
                (SetterArgs<ETrafficStreamIdentifier>)setterArgs;

            InterfaceLoader.TrafficStreamInjectionMainInstance.StreamIdentifier = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set ip layer status.
        /// </summary>
        /// <param name="setterArgs">
        /// The setter args.
        /// </param>
        private void SetIpLayerStatusStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<bool> typedSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

            // Turning IPv4 on sets both the network layer and UDP. Turning it off clears only the
            // network layer and leaves TransportLayerType as it was.
            if (typedSetterArgs.Value)
            {
                // The loader is called twice, so both assignments rely on it returning the same
                // instance for the same stream.
                this.InterfaceLoader.TrafficStreamInjectionInstance(typedSetterArgs.StreamIdentifier).NetworkLayerType =
                    ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv4;
                this.InterfaceLoader.TrafficStreamInjectionInstance(typedSetterArgs.StreamIdentifier).TransportLayerType
                    = ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
            }
            else
            {
                InterfaceLoader.TrafficStreamInjectionInstance(typedSetterArgs.StreamIdentifier).NetworkLayerType =
                    ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone;
            }
        }

        /// <summary>
        /// The set ipv 6 layer status.
        /// </summary>
        /// <param name="setterArgs">
        /// The setter args.
        /// </param>
        private void SetIpV6LayerStatusStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<bool> typedSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

            if (typedSetterArgs.Value)
            {
                InterfaceLoader.TrafficStreamInjectionInstance(typedSetterArgs.StreamIdentifier).NetworkLayerType =
                    ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv6;
                InterfaceLoader.TrafficStreamInjectionInstance(typedSetterArgs.StreamIdentifier).TransportLayerType =
                    ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
            }
            else
            {
                // Clearing the IPv6 toggle sets the network layer to None. This also clears IPv4
                // if it happened to be selected.
                InterfaceLoader.TrafficStreamInjectionInstance(typedSetterArgs.StreamIdentifier).NetworkLayerType =
                    ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone;
            }
        }

        /// <summary>
        /// The set frame size stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetFrameSizeStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<int> typedSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

            // DataLinkLayerSize is written as given. The range limits are left to the instrument
            // object.
            InterfaceLoader.TrafficStreamInjectionInstance(typedSetterArgs.StreamIdentifier).DataLinkLayerSize =
                typedSetterArgs.Value;
        }

        /// <summary>
        /// The set destination mac address stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetDestinationMacAddressStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> typedSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

            InterfaceLoader.TrafficStreamMacInjectionInstance(typedSetterArgs.StreamIdentifier).DestinationAddress =
                typedSetterArgs.Value;
        }

        /// <summary>
        /// The set tos ds status stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetTosDSStatusStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<bool> typedSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

            InterfaceLoader.TrafficStreamIpv4InjectionInstance(typedSetterArgs.StreamIdentifier)
                .DifferentiatedServicesStatus = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set resolve mac address status stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetResolveMacAddressStatusStream(
            ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<bool> typedSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

            InterfaceLoader.TrafficStreamMacInjectionInstance(typedSetterArgs.StreamIdentifier)
                .ResolveDestinationAddressStatus = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set destination ip address stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetDestinationIpAddressStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> typedSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

            InterfaceLoader.TrafficStreamIpv4InjectionInstance(typedSetterArgs.StreamIdentifier)
                .DestinationAddress = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set ttl stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetTtlStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<int> typedSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

            this.InterfaceLoader.TrafficStreamIpv4InjectionInstance(typedSetterArgs.StreamIdentifier).Ttl =
                typedSetterArgs.Value;
        }

        /// <summary>
        /// The set tos ds value stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetTosDSValueStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<int> typedSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

            this.InterfaceLoader.TrafficStreamIpv4InjectionInstance(typedSetterArgs.StreamIdentifier).TosDs =
                typedSetterArgs.Value;
        }

        /// <summary>
        /// The set frame transmission status.
        /// </summary>
        /// <param name="setterArgs">
        /// The setter args.
        /// </param>
        private void SetFrameTransmissionStatus(ISetterArgs setterArgs)
        {
            var typedSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

            // The GenerationStatus flag turns frame transmission on or off for this stream alone.
            this.InterfaceLoader.TrafficStreamInjectionInstance(typedSetterArgs.StreamIdentifier).GenerationStatus =
                typedSetterArgs.Value;
        }

        /// <summary>
        /// The set ip address stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetIpAddressStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> typedSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

            InterfaceLoader.TrafficStreamIpv4InjectionInstance(typedSetterArgs.StreamIdentifier)
                .SourceAddress = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set ip v 6 link address stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetIpV6LinkAddressStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> typedSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

            InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .SourceLinkLocalAddress = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set ip v 6 global address stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetIpV6GlobalAddressStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> typedSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

            InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .SourceGlobalAddress = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set ip v 6 prefix mask stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetIpV6PrefixMaskStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> typedSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

            InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .SourceGlobalPrefixMask = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set global address mode stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetGlobalAddressModeStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<EIpv6GlobalAddressMode> typedSetterArgs =
                (MultiStreamSetterArgs<EIpv6GlobalAddressMode>)
                setterArgs;

            InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .SourceGlobalAddressMode = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set link local address stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetLinkLocalAddressStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<EIpv6LinkLocalAddressMode> typedSetterArgs =
                (MultiStreamSetterArgs<EIpv6LinkLocalAddressMode>)setterArgs;

            InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .SourceLinkLocalAddressMode = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set subnet mask stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetSubnetMaskStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> typedSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

            InterfaceLoader.TrafficStreamIpv4InjectionInstance(typedSetterArgs.StreamIdentifier)
                .SubnetMask = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set gateway address stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetGatewayAddressStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> typedSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

            InterfaceLoader.TrafficStreamIpv4InjectionInstance(typedSetterArgs.StreamIdentifier)
                .GatewayAddress = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set gateway status stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetGatewayStatusStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<bool> typedSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

            InterfaceLoader.TrafficStreamIpv4InjectionInstance(typedSetterArgs.StreamIdentifier)
                .GatewayStatus = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set destination udp port stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetDestinationUdpPortStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<int> typedSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

            InterfaceLoader.TrafficStreamUdpInjectionInstance(typedSetterArgs.StreamIdentifier)
                .DestinationPort = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set source udp port stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetSourceUdpPortStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<int> typedSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

            InterfaceLoader.TrafficStreamUdpInjectionInstance(typedSetterArgs.StreamIdentifier)
                .SourcePort = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set interface id status stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The setter args.
        /// </param>
        private void SetInterfaceIdStatusStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<bool> typedSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

            InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .GlobalToLocalAddressCoupledStatus = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set ip v 6 default gateway address stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetIpV6DefaultGatewayAddressStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> typedSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

            InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .DefaultGatewayAddress = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set flow label stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetFlowLabelStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<int> typedSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

            InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .FlowLabel = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set hop limit stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetHopLimitStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<int> typedSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

            InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .HopLimit = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set destination ipv 6 address stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetDestinationIpv6AddressStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> typedSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

            InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .DestinationAddress = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set default gateway address mode stream.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetDefaultGatewayAddressModeStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<EIpv6DefaultGatewayAddressMode> typedSetterArgs =
                (MultiStreamSetterArgs<EIpv6DefaultGatewayAddressMode>)setterArgs;

            InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .DefaultGatewayAddressMode = typedSetterArgs.Value;
        }

        /// <summary>
        /// The send action restore defaults.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SendActionRestoreDefaults(ISetterArgs setterArgs)
        {
            // The argument is ignored. Every stream from 0 to NumberOfStream - 1 is reset on the
            // live instance, whichever stream is selected.
            for (ETrafficStreamIdentifier streamidentifier =
                ETrafficStreamIdentifier.TrafficStreamIdentifier1;
                (int)streamidentifier < InterfaceLoader.NumberOfStream;
                streamidentifier++)
            {
                InterfaceLoader.TrafficStreamInjectionInstance(streamidentifier).RestoreDefaults();
            }
        }

        /// <summary>
        /// The set shaping mode.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetShapingMode(ISetterArgs setterArgs)
        {
            SetterArgs<ETrafficStreamShapingMode> typedSetterArgs =
                (SetterArgs<ETrafficStreamShapingMode>)setterArgs;
            InterfaceLoader.TrafficStreamInjectionMainInstance.ShapingMode = typedSetterArgs.Value;
        }

        /// <summary>
        /// The set jitter packet.
        /// </summary>
        /// <param name="setterArgs">
        /// The int setter args.
        /// </param>
        private void SetJiterPackets(ISetterArgs setterArgs)
        {
            SetterArgs<ETrafficStreamJitterPacket> typedSetterArgs =
                (SetterArgs<ETrafficStreamJitterPacket>)setterArgs;

            InterfaceLoader.TrafficStreamInjectionMainInstance.JitterPacketType = typedSetterArgs.Value;
        }

        /// <summary>
        /// Sets the burst duty cycle.
        /// </summary>
        /// <param name="setterArgs">The setter value.</param>
        private void SetBurstDutyCycle(ISetterArgs setterArgs)
        {
            SetterArgs<int> typedSetterArgs = (SetterArgs<int>)setterArgs;

            InterfaceLoader.TrafficStreamInjectionMainInstance.BurstDutyCycle = typedSetterArgs.Value;
        }

        /// <summary>
        /// Sets the burst time.
        /// </summary>
        /// <param name="setterArgs">The setter value.</param>
        private void SetBurtTime(ISetterArgs setterArgs)
        {
            SetterArgs<int> typedSetterArgs = (SetterArgs<int>)setterArgs;

            // The page value is in milliseconds and is divided by 1000 to give seconds. For
            // example, 125 becomes 0.125.
            InterfaceLoader.TrafficStreamInjectionMainInstance.BurstDuration =
                Convert.ToDouble(typedSetterArgs.Value) / 1000;
        }

        /// <summary>
        /// Sets the step time.
        /// </summary>
        /// <param name="setterArgs">The setter value.</param>
        private void SetStepTime(ISetterArgs setterArgs)
        {
            var typedSetterArgs = (SetterArgs<int>)setterArgs;

            // The inverse of GetStepTime: 250 ms is stored as 0.25 s. Dividing a double avoids
            // integer truncation, so 1 ms becomes 0.001 and not 0.
            this.InterfaceLoader.TrafficStreamInjectionMainInstance.RampStepDuration =
                Convert.ToDouble(typedSetterArgs.Value) / 1000;
        }

        /// <summary>
        /// Sets the latency status.
        /// </summary>
        /// <param name="setterArgs">The setter value.</param>
        private void SetLatencyStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> typedSetterArgs = (SetterArgs<bool>)setterArgs;

            InterfaceLoader.TrafficStreamInjectionMainInstance.LatencyStatus = typedSetterArgs.Value;
        }

        /// <summary>
        /// Sets the ipv6 prefix mask.
        /// </summary>
        /// <param name="setterArgs">The setter value.</param>
        private void SetIpV6PrefixMask(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> typedSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

            this.InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .SourceGlobalPrefixMask = typedSetterArgs.Value;
        }

        /// <summary>
        /// Sets the ipv6 link address.
        /// </summary>
        /// <param name="setterArgs">The setter value.</param>
        private void SetIpV6LinkAddress(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> typedSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

            this.InterfaceLoader.TrafficStreamIpv6InjectionInstance(typedSetterArgs.StreamIdentifier)
                .SourceLinkLocalAddress = typedSetterArgs.Value;
        }
    }
}

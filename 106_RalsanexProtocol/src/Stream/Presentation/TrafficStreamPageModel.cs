/*
 * Exposes an instrument's traffic-stream generator settings as model elements a page can bind to:
 * frame size, transmit rate, MAC, IPv4, IPv6 and UDP header fields. The constructor builds the
 * elements and optionally applies a configuration. OnInitialize then ties each element to getter
 * callbacks for value, range and display state, and to a setter. OnConnect registers the six
 * interop wrapper instances that the getters read. Reads go through GetCloneForWrapper, which
 * yields a clone when one is available and the live instance otherwise, while every setter writes
 * straight to the live InterfaceLoader instance. Range and state queries name interop members by
 * string, so those strings must match the interop member names.
 */
using System;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// The two generic arguments fix the types of StringLoader and InterfaceLoader, which every
    /// getter, setter and label step below relies on.
    /// </summary>
    public class TrafficStreamPageModel : InstrumentPageModel<ITrafficStreamStringLoader, ITrafficStreamInterfaceLoader>
    {
        /// <summary>
        /// All elements are built here with the base class's m_cloneAccessKey before any callbacks
        /// exist. Callbacks and setters are attached later in OnInitialize, so an element read
        /// before then has nothing wired to it.
        /// </summary>
        public TrafficStreamPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, ITrafficStreamStringLoader stringLoader, IConfigurationLoader<TrafficStreamPageModel, ProtocolInstrument> configurationLoader, ITrafficStreamInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // The transmit rate element takes only the access key, and it is not passed to
            // RegisterModelElement later. Its writes arrive instead through
            // BandwidthValidationMethod, which takes a unit and a value.
            m_transmitRate = new BandwidthModelElement(m_cloneAccessKey);
            m_ipLayerStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_frameSize = new Int32ModelElement(true, m_cloneAccessKey);
            m_destinationMacAddress = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_resolveMacAddressStatus = new BoolModelElement(true, m_cloneAccessKey);
            // This is a plain value element, not a range one, and no setter is registered for it
            // in OnInitialize. It only reflects the resolution state read from the transmit
            // statistics wrapper.
            m_resolveMacAddressState = new ValueModelElement<string>(true, m_cloneAccessKey);
            m_destinationIpAddress = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_sourceIpAddress = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_ttl = new Int32ModelElement(true, m_cloneAccessKey);
            m_tosDSStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_tosDSValue = new Int32ModelElement(true, m_cloneAccessKey);
            m_destinationUdpPort = new Int32ModelElement(true, m_cloneAccessKey);
            m_sourceUdpPort = new Int32ModelElement(true, m_cloneAccessKey);
            m_destinationIpV6Address = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_ipV6LayerStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_flowLabel = new Int32ModelElement(true, m_cloneAccessKey);
            m_hopLimit = new Int32ModelElement(true, m_cloneAccessKey);
            m_ipv6SourceLinkAddress = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_ipv6SourceGlobalAddress = new RangeValueModelElement<string>(true, m_cloneAccessKey);

            // The configuration loader is optional; with null the elements keep whatever state
            // their constructors gave them. It runs last, so the configuration can reach every
            // element created above.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        /// <summary>
        /// The IPv6 layer flag and the IPv4 flag below both map onto the one NetworkLayerType of
        /// the injection wrapper, so at most one of them reads true at a time.
        /// </summary>
        private BoolModelElement m_ipV6LayerStatus;
        private Int32ModelElement m_flowLabel;
        /// <summary>
        /// The readonly elements and the others are used the same way; the readonly ones cannot be
        /// reassigned after construction.
        /// </summary>
        private readonly RangeValueModelElement<string> m_destinationIpV6Address;
        private Int32ModelElement m_hopLimit;

        private BoolModelElement m_ipLayerStatus;
        private BandwidthModelElement m_transmitRate;
        private Int32ModelElement m_frameSize;
        private RangeValueModelElement<string> m_destinationMacAddress;
        private BoolModelElement m_resolveMacAddressStatus;
        private ValueModelElement<string> m_resolveMacAddressState;
        private RangeValueModelElement<string> m_destinationIpAddress;
        private RangeValueModelElement<string> m_sourceIpAddress;
        private Int32ModelElement m_ttl;
        private BoolModelElement m_tosDSStatus;
        /// <summary>
        /// The constructor assigns this field again, and that later instance is the one registered
        /// and exposed.
        /// </summary>
        private Int32ModelElement m_tosDSValue = new Int32ModelElement();
        private Int32ModelElement m_destinationUdpPort;
        private Int32ModelElement m_sourceUdpPort;
        private readonly RangeValueModelElement<string> m_ipv6SourceLinkAddress;
        private readonly RangeValueModelElement<string> m_ipv6SourceGlobalAddress;

        /// <summary>
        /// The two IPv6 source address elements are registered with setters and getters in
        /// OnInitialize, but LoadStrings gives them no label.
        /// </summary>
        public IRangeValueModelElement<string> IpV6SourceLinkAddress { get { return m_ipv6SourceLinkAddress; } }
        public IRangeValueModelElement<string> IpV6SourceGlobalAddress { get { return m_ipv6SourceGlobalAddress; } }

        /// <summary>
        /// HopLimit and HopLimitTyped return the same Int32ModelElement under a string view and an
        /// int view. A value set through either view is what the other reports.
        /// </summary>
        public IRangeValueModelElement<string> HopLimit
        {
            get { return m_hopLimit; }
        }

        public IRangeValueModelElement<int> HopLimitTyped
        {
            get { return m_hopLimit; }
        }

        /// <summary>
        /// FlowLabel and FlowLabelTyped share one element in the same way as the hop limit pair.
        /// </summary>
        public IRangeValueModelElement<string> FlowLabel
        {
            get { return m_flowLabel; }
        }

        public IRangeValueModelElement<int> FlowLabelTyped
        {
            get { return m_flowLabel; }
        }

        public IRangeValueModelElement<string> DestinationIpV6Address
        {
            get { return m_destinationIpV6Address; }
        }

        /// <summary>
        /// A bool element exposed through a string range view; its value is computed by
        /// GetIPV6LayerStatus from three layer types rather than stored in one member.
        /// </summary>
        public IRangeValueModelElement<string> IpV6LayerStatus { get { return m_ipV6LayerStatus; } }

        /// <summary>
        /// Same shape as the IPv6 flag, with the value computed by GetIPLayerStatus.
        /// </summary>
        public IRangeValueModelElement<string> IpLayerStatus { get { return m_ipLayerStatus; } }

        /// <summary>
        /// The bandwidth element carries its own unit, so its value and range come back as
        /// IBandwidthRate instead of a number.
        /// </summary>
        public IBandwidthModelElement TransmitRate { get { return m_transmitRate; } }

        /// <summary>
        /// FrameSize and FrameSizeTyped are one element seen as string and as int; it maps to
        /// DataLinkLayerSize on the injection wrapper.
        /// </summary>
        public IRangeValueModelElement<string> FrameSize { get { return m_frameSize; } }

        public IRangeValueModelElement<int> FrameSizeTyped { get { return m_frameSize; } }
        public IRangeValueModelElement<string> DestinationMacAddress { get { return m_destinationMacAddress; } }
        /// <summary>
        /// Only the bool view is exposed for the resolve flag, unlike the IPv4 and IPv6 layer
        /// flags, which are exposed as strings.
        /// </summary>
        public IRangeValueModelElement<bool> ResolveMacAddressStatus { get { return m_resolveMacAddressStatus; } }
        /// <summary>
        /// Read-only display text; see GetResolveMacAddressState for how the interop enum turns
        /// into a string.
        /// </summary>
        public IValueModelElement<string> ResolveMacAddressState { get { return m_resolveMacAddressState; } }
        public IRangeValueModelElement<string> DestinationIpAddress { get { return m_destinationIpAddress; } }
        public IRangeValueModelElement<string> SourceIpAddress { get { return m_sourceIpAddress; } }
        public IRangeValueModelElement<string> TTL { get { return m_ttl; } }
        /// <summary>
        /// The ToS/DS status and value each have a string range view and a typed value view over
        /// the same element.
        /// </summary>
        public IRangeValueModelElement<string> TosDsStatus { get { return m_tosDSStatus; } }
        public IValueModelElement<bool> TosDsStatusTyped { get { return m_tosDSStatus; } }
        public IRangeValueModelElement<string> TosDsValue { get { return m_tosDSValue; } }
        public IValueModelElement<int> TosDsValueTyped { get { return m_tosDSValue; } }
        public IRangeValueModelElement<string> DestinationUdpPort { get { return m_destinationUdpPort; } }
        public IRangeValueModelElement<string> SourceUdpPort { get { return m_sourceUdpPort; } }

        /// <summary>
        /// Base labels are loaded first. The IPv4 and IPv6 layer flags share the Framing label. The
        /// resolve state, ToS/DS value and both IPv6 source address elements get no label here.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();
            m_ipLayerStatus.SetLabel(StringLoader.Framing);
            m_ipV6LayerStatus.SetLabel(StringLoader.Framing);
            m_frameSize.SetLabel(StringLoader.FrameSize);
            m_transmitRate.SetLabel(StringLoader.TxRate);
            m_destinationMacAddress.SetLabel(StringLoader.DestinationMacAddress);
            m_resolveMacAddressStatus.SetLabel(StringLoader.ResolveMacAddress);
            m_destinationIpAddress.SetLabel(StringLoader.DestinationIpAddress);
            m_sourceIpAddress.SetLabel(StringLoader.SourceIPAddress);
            m_destinationIpV6Address.SetLabel(StringLoader.DestinationIpv6Address);
            m_ttl.SetLabel(StringLoader.TTL);
            m_tosDSStatus.SetLabel(StringLoader.TosDsConfig);
            m_destinationUdpPort.SetLabel(StringLoader.DestinationUdpPort);
            m_sourceUdpPort.SetLabel(StringLoader.SourceUdpPort);
            m_flowLabel.SetLabel(StringLoader.FlowLabel);
            m_hopLimit.SetLabel(StringLoader.HopLimit);
        }

        /// <summary>
        /// Returns the clone of the injection wrapper when GetCloneForWrapper yields one, and the
        /// live InterfaceLoader instance when it yields null. Getters therefore get a non-null
        /// object whenever the live instance is set.
        /// </summary>
        private ITrafficStreamInjection GetTrafficStreamInjectionClone()
        {
            ITrafficStreamInjection injection = GetCloneForWrapper<ITrafficStreamInjection>(InterfaceLoader.TrafficStreamInjectionInstance);
            return injection ?? InterfaceLoader.TrafficStreamInjectionInstance;
        }

        /// <summary>
        /// Same clone-or-live fallback, for the IPv4 header wrapper used by the TTL, ToS/DS and
        /// IPv4 address getters.
        /// </summary>
        private ITrafficStreamIpv4Injection GetTrafficStreamIpv4InjectionClone()
        {
            ITrafficStreamIpv4Injection trafficStreamIpv4Injection = GetCloneForWrapper<ITrafficStreamIpv4Injection>(InterfaceLoader.TrafficStreamIpv4InjectionInstance);
            return trafficStreamIpv4Injection ?? InterfaceLoader.TrafficStreamIpv4InjectionInstance;
        }

        /// <summary>
        /// Same fallback for the IPv6 wrapper behind flow label, hop limit and the IPv6 addresses.
        /// </summary>
        private ITrafficStreamIpv6Injection GetTrafficStreamIpv6InjectionClone()
        {
            ITrafficStreamIpv6Injection trafficStreamIpv6Injection = GetCloneForWrapper<ITrafficStreamIpv6Injection>(InterfaceLoader.TrafficStreamIpv6InjectionInstance);
            return trafficStreamIpv6Injection ?? InterfaceLoader.TrafficStreamIpv6InjectionInstance;
        }

        /// <summary>
        /// Same fallback for the MAC wrapper behind the destination MAC and the resolve flag.
        /// </summary>
        private ITrafficStreamMacInjection GetTrafficStreamMacInjectionClone()
        {
            ITrafficStreamMacInjection trafficStreamMacInjection = GetCloneForWrapper<ITrafficStreamMacInjection>(InterfaceLoader.TrafficStreamMacInjectionInstance);
            return trafficStreamMacInjection ?? InterfaceLoader.TrafficStreamMacInjectionInstance;
        }

        /// <summary>
        /// Same fallback for the transmit statistics wrapper, read only by the resolve state
        /// getters.
        /// </summary>
        private ITrafficStreamMacStatisticTx GetTrafficStreamMacStatisticTxClone()
        {
            ITrafficStreamMacStatisticTx trafficStreamMacStatisticTx = GetCloneForWrapper<ITrafficStreamMacStatisticTx>(InterfaceLoader.TrafficStreamMacStatisticTxInstance);
            return trafficStreamMacStatisticTx ?? InterfaceLoader.TrafficStreamMacStatisticTxInstance;
        }

        /// <summary>
        /// Same fallback for the UDP wrapper behind both port getters.
        /// </summary>
        private ITrafficStreamUdpInjection GetTrafficStreamUdpInjectionClone()
        {
            ITrafficStreamUdpInjection trafficStreamUdpInjection = GetCloneForWrapper<ITrafficStreamUdpInjection>(InterfaceLoader.TrafficStreamUdpInjectionInstance);
            return trafficStreamUdpInjection ?? InterfaceLoader.TrafficStreamUdpInjectionInstance;
        }

        /// <summary>
        /// Parameterless delegate type for TosDsFormatChange.
        /// </summary>
        public delegate void delTosDs();

        /// <summary>
        /// Raised only by TosDsFormater; nothing in this class subscribes to it.
        /// </summary>
        public event delTosDs TosDsFormatChange;

        /// <summary>
        /// A public trigger that lets callers ask subscribers to reformat the ToS/DS value.
        /// </summary>
        public void TosDsFormater()
        {
            // With no subscribers the event field is null, and invoking it would throw
            // NullReferenceException.
            if (TosDsFormatChange != null)
            {
                TosDsFormatChange();
            }
        }

        /// <summary>
        /// Base initialization runs first. Each RegisterModelElement call pairs an element with the
        /// setter that writes it to the instrument, and the callback assignments that follow supply
        /// value, range and display state on read.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            RegisterModelElement(m_ipV6LayerStatus, SetIpV6LayerStatus);
            RegisterModelElement(m_ipLayerStatus, SetIpLayerStatus);
            RegisterModelElement(m_frameSize, SetFrameSize);
            RegisterModelElement(m_destinationMacAddress, SetDestinationMacAddress);
            RegisterModelElement(m_resolveMacAddressStatus, SetResolveMacAddressStatus);
            RegisterModelElement(m_destinationIpAddress, SetDestinationIpAddress);
            RegisterModelElement(m_sourceIpAddress, SetSourceIpAddress);
            RegisterModelElement(m_ttl, SetTtl);
            RegisterModelElement(m_tosDSStatus, SetTosDSStatus);
            RegisterModelElement(m_tosDSValue, SetTosDSValue);
            RegisterModelElement(m_destinationUdpPort, SetDestinationUdpPort);
            RegisterModelElement(m_sourceUdpPort, SetSourceUdpPort);
            // The transmit rate is not registered like the others. Its write path is
            // SetTransmitRate, reached through BandwidthValidationMethod with a unit and a value.
            m_transmitRate.BandwidthValidationMethod = SetTransmitRate;
            RegisterModelElement(m_destinationIpV6Address, SetDestinationIpV6Address);
            RegisterModelElement(m_flowLabel, SetFlowLabel);
            RegisterModelElement(m_hopLimit, SetHopLimit);
            RegisterModelElement(m_ipv6SourceLinkAddress, SetIpV6SourceLinkAddress);
            RegisterModelElement(m_ipv6SourceGlobalAddress, SetIpV6SourceGlobalAddress);

            // The bandwidth element gets the full set of four getters: display state, max, min and
            // value.
            m_transmitRate.DisplayStateCallback = GetTransmitRateDisplayState;
            m_transmitRate.MaxGetterCallback = GetTransmitRateMax;
            m_transmitRate.MinGetterCallback = GetTransmitRateMin;
            m_transmitRate.ValueGetterCallback = GetTransmitRate;

            m_ipv6SourceLinkAddress.DisplayStateCallback = GetIpV6SourceLinkAddressDisplayState;
            m_ipv6SourceLinkAddress.MaxGetterCallback = GetIpV6SourceLinkAddressMax;
            m_ipv6SourceLinkAddress.MinGetterCallback = GetIpV6SourceLinkAddressMin;
            m_ipv6SourceLinkAddress.ValueGetterCallback = GetIpV6SourceLinkAddress;

            m_ipv6SourceGlobalAddress.DisplayStateCallback = GetIpV6SourceGlobalAddressDisplayState;
            m_ipv6SourceGlobalAddress.MaxGetterCallback = GetIpV6SourceGlobalAddressMax;
            m_ipv6SourceGlobalAddress.MinGetterCallback = GetIpV6SourceGlobalAddressMin;
            m_ipv6SourceGlobalAddress.ValueGetterCallback = GetIpV6SourceGlobalAddress;

            // The bool layer flags have no min or max getters; only display state and value are
            // wired.
            m_ipLayerStatus.DisplayStateCallback = GetIPLayerStatusDisplayState;
            m_ipLayerStatus.ValueGetterCallback = GetIPLayerStatus;

            m_frameSize.DisplayStateCallback = GetFrameSizeDisplayState;
            m_frameSize.ValueGetterCallback = GetFrameSize;
            m_frameSize.MinGetterCallback = GetFrameSizeMin;
            m_frameSize.MaxGetterCallback = GetFrameSizeMax;

            m_destinationMacAddress.DisplayStateCallback = GetDestinationMacAddressDisplayState;
            m_destinationMacAddress.ValueGetterCallback = GetDestinationMacAddress;
            m_destinationMacAddress.MinGetterCallback = GetDestinationMacAddressMin;
            m_destinationMacAddress.MaxGetterCallback = GetDestinationMacAddressMax;

            m_resolveMacAddressStatus.DisplayStateCallback = GetResolveMacAddressStatusDisplayState;
            m_resolveMacAddressStatus.ValueGetterCallback = GetResolveMacAddressStatus;

            // The resolve state element gets only display state and value, matching the fact that
            // it has no setter.
            m_resolveMacAddressState.DisplayStateCallback = GetResolveMacAddressStateDisplayState;
            m_resolveMacAddressState.ValueGetterCallback = GetResolveMacAddressState;
            m_destinationIpAddress.DisplayStateCallback = GetDestinationIPAddressDisplayState;
            m_destinationIpAddress.ValueGetterCallback = GetDestinationIPAddress;
            m_destinationIpAddress.MinGetterCallback = GetDestinationIPAddressMin;
            m_destinationIpAddress.MaxGetterCallback = GetDestinationIPAddressMax;

            m_sourceIpAddress.DisplayStateCallback = GetSourceIPAddressDisplayState;
            m_sourceIpAddress.ValueGetterCallback = GetSourceIPAddress;
            m_sourceIpAddress.MinGetterCallback = GetSourceIPAddressMin;
            m_sourceIpAddress.MaxGetterCallback = GetSourceIPAddressMax;

            m_ttl.DisplayStateCallback = GetTtlDisplayState;
            m_ttl.ValueGetterCallback = GetTtl;
            m_ttl.MaxGetterCallback = GetTtlMax;
            m_ttl.MinGetterCallback = GetTtlMin;

            // The ToS/DS status and value share GetTosDsDisplayState, so both follow the state of
            // the TosDs member.
            m_tosDSStatus.DisplayStateCallback = GetTosDsDisplayState;
            m_tosDSStatus.ValueGetterCallback = GetTosDsStatus;

            // Range for the ToS/DS value comes from the TosDs member limits via GetTosDsMin and
            // GetTosDsMax.
            m_tosDSValue.DisplayStateCallback = GetTosDsDisplayState;
            m_tosDSValue.ValueGetterCallback = GetTosDsValue;
            m_tosDSValue.MaxGetterCallback = GetTosDsMax;
            m_tosDSValue.MinGetterCallback = GetTosDsMin;

            m_destinationUdpPort.DisplayStateCallback = GetDestinationUdpDisplayState;
            m_destinationUdpPort.ValueGetterCallback = GetDestinationUdpPort;
            m_destinationUdpPort.MaxGetterCallback = GetDestinationUdpPortMax;
            m_destinationUdpPort.MinGetterCallback = GetDestinationUdpPortMin;


            m_sourceUdpPort.DisplayStateCallback = GetSourceUdpDisplayState;
            m_sourceUdpPort.ValueGetterCallback = GetSourceUdpPort;
            m_sourceUdpPort.MaxGetterCallback = GetSourceUdpPortMax;
            m_sourceUdpPort.MinGetterCallback = GetSourceUdpPortMin;

            // Both layer flags take their display state from DataLinkLayerType, so they are shown
            // or hidden together.
            m_ipV6LayerStatus.DisplayStateCallback = GetIPV6LayerStatusDisplayState;
            m_ipV6LayerStatus.ValueGetterCallback = GetIPV6LayerStatus;
            m_destinationIpV6Address.DisplayStateCallback = GetDestinationIPV6AddressDisplayState;
            m_destinationIpV6Address.ValueGetterCallback = GetDestinationIPV6Address;
            m_destinationIpV6Address.MinGetterCallback = GetDestinationIPV6AddressMin;
            m_destinationIpV6Address.MaxGetterCallback = GetDestinationIPV6AddressMax;

            m_flowLabel.DisplayStateCallback = GetFlowLabelDisplayState;
            m_flowLabel.ValueGetterCallback = GetFlowLabel;
            m_flowLabel.MinGetterCallback = GetFlowLabelMin;
            m_flowLabel.MaxGetterCallback = GetFlowLabelMax;

            m_hopLimit.DisplayStateCallback = GetHopLimitDisplayState;
            m_hopLimit.ValueGetterCallback = GetHopLimit;
            m_hopLimit.MinGetterCallback = GetHopLimitMin;
            m_hopLimit.MaxGetterCallback = GetHopLimitMax;
        }

        /// <summary>
        /// Base connect runs first, then the same six instances that the clone helpers look up are
        /// registered, with the IPv6 one last.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamInjectionInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamIpv4InjectionInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamMacInjectionInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamMacStatisticTxInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamUdpInjectionInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamIpv6InjectionInstance);
        }

        #region Getters
        /// <summary>
        /// Range limits come from the interop member named "MaximumRate". The cast throws
        /// InvalidCastException if the returned value is not an IBandwidthRate.
        /// </summary>
        private IBandwidthRate GetTransmitRateMax()
        {
            return (IBandwidthRate)GetTrafficStreamInjectionClone().GetMemberMaxValue("MaximumRate");
        }

        private IBandwidthRate GetTransmitRateMin()
        {
            return (IBandwidthRate)GetTrafficStreamInjectionClone().GetMemberMinValue("MaximumRate");
        }

        /// <summary>
        /// The member state is cast straight to DisplayState, so the interop state values must line
        /// up with that enum.
        /// </summary>
        private DisplayState GetTransmitRateDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("MaximumRate"));
            return  displayState;
        }
        /// <summary>
        /// The value comes from GetMaximumRate, while the write goes through SetMaximumRate with a
        /// unit; see SetTransmitRate.
        /// </summary>
        private IBandwidthRate GetTransmitRate()
        {
            return GetTrafficStreamInjectionClone().GetMaximumRate();
        }

        /// <summary>
        /// True only when all three layers match: Ethernet II, IPv4 and UDP. For example, with IPv4
        /// and UDP set but another data link type, the flag reads false even right after
        /// SetIpLayerStatus(true), because that setter never touches DataLinkLayerType.
        /// </summary>
        private bool GetIPLayerStatus()
        {
            ITrafficStreamInjection interopElement = GetTrafficStreamInjectionClone();
            return interopElement.DataLinkLayerType == ETrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII
                   && interopElement.NetworkLayerType == ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv4
                   && interopElement.TransportLayerType == ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
        }

        /// <summary>
        /// Display state is keyed on DataLinkLayerType, not on the network layer this flag depends
        /// on.
        /// </summary>
        private DisplayState GetIPLayerStatusDisplayState()
        {
            var displayState = GetTrafficStreamInjectionClone().GetMemberState("DataLinkLayerType");
            return (DisplayState)(displayState);
        }

        /// <summary>
        /// Same three-way test with IPv6 in place of IPv4. Since NetworkLayerType holds one value,
        /// this flag and the IPv4 flag cannot both be true.
        /// </summary>
        private bool GetIPV6LayerStatus()
        {
            ITrafficStreamInjection interopElement = GetTrafficStreamInjectionClone();
            return interopElement.DataLinkLayerType == ETrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII
                   && interopElement.NetworkLayerType == ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv6
                   && interopElement.TransportLayerType == ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
        }

        private DisplayState GetIPV6LayerStatusDisplayState()
        {
            var displayState = GetTrafficStreamInjectionClone().GetMemberState("DataLinkLayerType");
            return (DisplayState)(displayState);
        }


        /// <summary>
        /// Frame size is the data link layer size read from the injection wrapper.
        /// </summary>
        private int GetFrameSize()
        {
            return GetTrafficStreamInjectionClone().DataLinkLayerSize;
        }
        private DisplayState GetFrameSizeDisplayState()
        {
            var displayState = GetTrafficStreamInjectionClone().GetMemberState("DataLinkLayerSize");
            return (DisplayState)(displayState);
        }
        /// <summary>
        /// Convert.ToInt32 turns a null limit into 0 and throws if the boxed value cannot be
        /// converted. The same holds for every int min/max getter below.
        /// </summary>
        private int GetFrameSizeMin()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionClone().GetMemberMinValue("DataLinkLayerSize"));
        }
        private int GetFrameSizeMax()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionClone().GetMemberMaxValue("DataLinkLayerSize"));
        }

        /// <summary>
        /// The MAC address travels as a string both ways; its limits come from the
        /// "DestinationAddress" member of the MAC wrapper.
        /// </summary>
        private string GetDestinationMacAddress()
        {
            return GetTrafficStreamMacInjectionClone().DestinationAddress;
        }
        private DisplayState GetDestinationMacAddressDisplayState()
        {
            var displayState = GetTrafficStreamMacInjectionClone().GetMemberState("DestinationAddress");
            return (DisplayState)(displayState);
        }
        private string GetDestinationMacAddressMin()
        {
            // A direct cast, so a null limit stays null and a non-string value throws
            // InvalidCastException. The same holds for every string min/max getter below.
            return (string)GetTrafficStreamMacInjectionClone().GetMemberMinValue("DestinationAddress");
        }
        private string GetDestinationMacAddressMax()
        {
            return (string)GetTrafficStreamMacInjectionClone().GetMemberMaxValue("DestinationAddress");
        }

        /// <summary>
        /// Reads whether destination MAC resolution is turned on, as distinct from the resolution
        /// outcome below.
        /// </summary>
        private bool GetResolveMacAddressStatus()
        {
            return GetTrafficStreamMacInjectionClone().ResolveDestinationAddressStatus;
        }

        private DisplayState GetResolveMacAddressStatusDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetTrafficStreamMacInjectionClone().GetMemberState("ResolveDestinationAddressStatus"));
            return displayState;
        }

        /// <summary>
        /// The outcome is read from the transmit statistics wrapper, not the MAC injection wrapper.
        /// Its enum name from ToString is handed to StringLoader to get the display text.
        /// </summary>
        private string GetResolveMacAddressState()
        {
            return StringLoader.GetResolveMacAddressStateItem(GetTrafficStreamMacStatisticTxClone().ResolvedDestinationAddressState.ToString());
        }

        /// <summary>
        /// The state is looked up under the member name "ResolveDestinationMacAddressState" on the
        /// statistics wrapper.
        /// </summary>
        private DisplayState GetResolveMacAddressStateDisplayState()
        {
            var displayState = GetTrafficStreamMacStatisticTxClone().GetMemberState("ResolveDestinationMacAddressState");
            return (DisplayState)(displayState);
        }

        /// <summary>
        /// The ToS/DS value, range and display state all use the "TosDs" member of the IPv4
        /// wrapper.
        /// </summary>
        private int GetTosDsValue()
        {
            return GetTrafficStreamIpv4InjectionClone().TosDs;
        }

        private int GetTosDsMin()
        {
            return Convert.ToInt32(GetTrafficStreamIpv4InjectionClone().GetMemberMinValue("TosDs"));
        }

        private int GetTosDsMax()
        {
            return Convert.ToInt32(GetTrafficStreamIpv4InjectionClone().GetMemberMaxValue("TosDs"));
        }

        private DisplayState GetTosDsDisplayState()
        {
            return (DisplayState)(GetTrafficStreamIpv4InjectionClone().GetMemberState("TosDs"));
        }

        /// <summary>
        /// The status maps to DifferentiatedServicesStatus, while its display state comes from the
        /// TosDs member through the shared callback.
        /// </summary>
        private bool GetTosDsStatus()
        {
            return GetTrafficStreamIpv4InjectionClone().DifferentiatedServicesStatus;
        }

        /// <summary>
        /// TTL value and limits use the "Ttl" member of the IPv4 wrapper.
        /// </summary>
        private int GetTtl()
        {
            return GetTrafficStreamIpv4InjectionClone().Ttl;
        }

        private int GetTtlMin()
        {
            return Convert.ToInt32(GetTrafficStreamIpv4InjectionClone().GetMemberMinValue("Ttl"));
        }

        private int GetTtlMax()
        {
            return Convert.ToInt32(GetTrafficStreamIpv4InjectionClone().GetMemberMaxValue("Ttl"));
        }

        private DisplayState GetTtlDisplayState()
        {
            return (DisplayState)(GetTrafficStreamIpv4InjectionClone().GetMemberState("Ttl"));
        }

        /// <summary>
        /// The IPv4 addresses are strings, with limits read from the "DestinationAddress" and
        /// "SourceAddress" members.
        /// </summary>
        private string GetDestinationIPAddress()
        {
            return GetTrafficStreamIpv4InjectionClone().DestinationAddress;
        }
        private DisplayState GetDestinationIPAddressDisplayState()
        {
            return (DisplayState)(GetTrafficStreamIpv4InjectionClone().GetMemberState("DestinationAddress"));
        }
        private string GetDestinationIPAddressMin()
        {
            return (string)GetTrafficStreamIpv4InjectionClone().GetMemberMinValue("DestinationAddress");
        }
        /// <summary>
        /// The source and destination max getters are defined out of order here. Only the callback
        /// wiring in OnInitialize decides which element uses which.
        /// </summary>
        private string GetSourceIPAddressMax()
        {
            return (string)GetTrafficStreamIpv4InjectionClone().GetMemberMaxValue("SourceAddress");
        }

        private string GetSourceIPAddress()
        {
            return GetTrafficStreamIpv4InjectionClone().SourceAddress;
        }

        private DisplayState GetSourceIPAddressDisplayState()
        {
            return (DisplayState)(GetTrafficStreamIpv4InjectionClone().GetMemberState("SourceAddress"));
        }
        private string GetSourceIPAddressMin()
        {
            return (string)GetTrafficStreamIpv4InjectionClone().GetMemberMinValue("SourceAddress");
        }
        private string GetDestinationIPAddressMax()
        {
            return (string)GetTrafficStreamIpv4InjectionClone().GetMemberMaxValue("DestinationAddress");
        }
        /// <summary>
        /// UDP ports are ints read from the UDP wrapper's "SourcePort" and "DestinationPort"
        /// members.
        /// </summary>
        private int GetSourceUdpPort()
        {
            return GetTrafficStreamUdpInjectionClone().SourcePort;
        }
        private DisplayState GetSourceUdpDisplayState()
        {
            return (DisplayState)(GetTrafficStreamUdpInjectionClone().GetMemberState("SourcePort"));
        }
        private int GetSourceUdpPortMin()
        {
            return Convert.ToInt32(GetTrafficStreamUdpInjectionClone().GetMemberMinValue("SourcePort"));
        }
        private int GetSourceUdpPortMax()
        {
            return Convert.ToInt32(GetTrafficStreamUdpInjectionClone().GetMemberMaxValue("SourcePort"));
        }
        private int GetDestinationUdpPort()
        {
            return GetTrafficStreamUdpInjectionClone().DestinationPort;
        }
        private DisplayState GetDestinationUdpDisplayState()
        {
            return (DisplayState)(GetTrafficStreamUdpInjectionClone().GetMemberState("DestinationPort"));
        }
        private int GetDestinationUdpPortMin()
        {
            return Convert.ToInt32(GetTrafficStreamUdpInjectionClone().GetMemberMinValue("DestinationPort"));
        }
        private int GetDestinationUdpPortMax()
        {
            return Convert.ToInt32(GetTrafficStreamUdpInjectionClone().GetMemberMaxValue("DestinationPort"));
        }

        /// <summary>
        /// The link-local source address uses the "SourceLinkLocalAddress" member of the IPv6
        /// wrapper.
        /// </summary>
        private string GetIpV6SourceLinkAddress()
        {
            return  GetTrafficStreamIpv6InjectionClone().SourceLinkLocalAddress;
        }

        private DisplayState GetIpV6SourceLinkAddressDisplayState()
        {
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone().GetMemberState("SourceLinkLocalAddress"));
        }
        private string GetIpV6SourceLinkAddressMin()
        {
            return (string)GetTrafficStreamIpv6InjectionClone().GetMemberMinValue("SourceLinkLocalAddress");
        }
        private string GetIpV6SourceLinkAddressMax()
        {
            return (string)GetTrafficStreamIpv6InjectionClone().GetMemberMaxValue("SourceLinkLocalAddress");
        }
        /// <summary>
        /// The global source address uses the "SourceGlobalAddress" member of the IPv6 wrapper.
        /// </summary>
        private string GetIpV6SourceGlobalAddress()
        {
            return GetTrafficStreamIpv6InjectionClone().SourceGlobalAddress;
        }
        private DisplayState GetIpV6SourceGlobalAddressDisplayState()
        {
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone().GetMemberState("SourceGlobalAddress"));
        }
        private string GetIpV6SourceGlobalAddressMin()
        {
            return (string)GetTrafficStreamIpv6InjectionClone().GetMemberMinValue("SourceGlobalAddress");
        }
        private string GetIpV6SourceGlobalAddressMax()
        {
            return (string)GetTrafficStreamIpv6InjectionClone().GetMemberMaxValue("SourceGlobalAddress");
        }
        /// <summary>
        /// The IPv6 destination uses a member named "DestinationAddress", the same name as on the
        /// MAC and IPv4 wrappers, but on the IPv6 wrapper.
        /// </summary>
        private string GetDestinationIPV6Address()
        {
            return GetTrafficStreamIpv6InjectionClone().DestinationAddress;
        }

        private DisplayState GetDestinationIPV6AddressDisplayState()
        {
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone().GetMemberState("DestinationAddress"));
        }
        private string GetDestinationIPV6AddressMin()
        {
            return (string)GetTrafficStreamIpv6InjectionClone().GetMemberMinValue("DestinationAddress");
        }
        private string GetDestinationIPV6AddressMax()
        {
            return (string)GetTrafficStreamIpv6InjectionClone().GetMemberMaxValue("DestinationAddress");
        }
        /// <summary>
        /// The flow label is read and limited through the "FlowLabel" member.
        /// </summary>
        private int GetFlowLabel()
        {
            return GetTrafficStreamIpv6InjectionClone().FlowLabel;
        }
        private DisplayState GetFlowLabelDisplayState()
        {
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone().GetMemberState("FlowLabel"));
        }
        private int GetFlowLabelMin()
        {
            return Convert.ToInt32(GetTrafficStreamIpv6InjectionClone().GetMemberMinValue("FlowLabel"));
        }
        private int GetFlowLabelMax()
        {
            return Convert.ToInt32(GetTrafficStreamIpv6InjectionClone().GetMemberMaxValue("FlowLabel"));
        }
        /// <summary>
        /// Unlike the other int getters, the value itself passes through Convert.ToInt32.
        /// </summary>
        private int GetHopLimit()
        {
            return Convert.ToInt32(GetTrafficStreamIpv6InjectionClone().HopLimit);
        }
        private DisplayState GetHopLimitDisplayState()
        {
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone().GetMemberState("HopLimit"));
        }

        private int GetHopLimitMin()
        {
            return Convert.ToInt32(GetTrafficStreamIpv6InjectionClone().GetMemberMinValue("HopLimit"));
        }
        private int GetHopLimitMax()
        {
            return Convert.ToInt32(GetTrafficStreamIpv6InjectionClone().GetMemberMaxValue("HopLimit"));
        }
        #endregion

        #region Setters
        /// <summary>
        /// Writes go to the live instance, not a clone. True selects IPv6 at the network layer and
        /// UDP at the transport layer. False sets the network layer to None and leaves transport
        /// and data link as they were.
        /// </summary>
        private void SetIpV6LayerStatus(ISetterArgs setterArgs)
        {
            // A setter argument of any other type makes this cast throw InvalidCastException; the
            // same holds for each setter below.
            var args = (SetterArgs<bool>)setterArgs;

            if (args.Value)
            {
                // Turning IPv6 on overwrites an IPv4 network layer, so the IPv4 flag reads false
                // afterwards.
                InterfaceLoader.TrafficStreamInjectionInstance.NetworkLayerType = ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv6;
                InterfaceLoader.TrafficStreamInjectionInstance.TransportLayerType = ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
            }
            else
            {
                // Setting None also clears the IPv4 case. Turning either flag off leaves both
                // reading false.
                InterfaceLoader.TrafficStreamInjectionInstance.NetworkLayerType = ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone;
            }
        }

        /// <summary>
        /// Mirrors SetIpV6LayerStatus with IPv4. For example, with IPv6 active, calling this with
        /// true sets the network layer to IPv4, GetIPV6LayerStatus turns false and GetIPLayerStatus
        /// turns true, provided the data link is Ethernet II.
        /// </summary>
        private void SetIpLayerStatus(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<bool>)setterArgs;

            if (args.Value)
            {
                InterfaceLoader.TrafficStreamInjectionInstance.NetworkLayerType = ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv4;
                InterfaceLoader.TrafficStreamInjectionInstance.TransportLayerType = ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
            }
            else
            {
                InterfaceLoader.TrafficStreamInjectionInstance.NetworkLayerType = ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone;
            }
        }

        /// <summary>
        /// Writes the frame size to DataLinkLayerSize on the live injection instance.
        /// </summary>
        private void SetFrameSize(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<int>)setterArgs;
            InterfaceLoader.TrafficStreamInjectionInstance.DataLinkLayerSize = args.Value;
        }

        /// <summary>
        /// The flow label and hop limit setters write the int unchanged to the live IPv6 instance.
        /// </summary>
        private void SetFlowLabel(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<int>)setterArgs;
            InterfaceLoader.TrafficStreamIpv6InjectionInstance.FlowLabel = args.Value;
        }

        private void SetHopLimit(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<int>)setterArgs;
            InterfaceLoader.TrafficStreamIpv6InjectionInstance.HopLimit = args.Value;
        }

        /// <summary>
        /// Only the resolve flag is written; the resolution outcome shown by the state element is
        /// read from the statistics wrapper.
        /// </summary>
        private void SetResolveMacAddressStatus(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.TrafficStreamMacInjectionInstance.ResolveDestinationAddressStatus = args.Value;
        }
        /// <summary>
        /// TTL and both ToS/DS setters write to the live IPv4 instance.
        /// </summary>
        private void SetTtl(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<int>)setterArgs;
            InterfaceLoader.TrafficStreamIpv4InjectionInstance.Ttl = args.Value;
        }

        private void SetTosDSStatus(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.TrafficStreamIpv4InjectionInstance.DifferentiatedServicesStatus = args.Value;
        }

        private void SetTosDSValue(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<int>)setterArgs;
            InterfaceLoader.TrafficStreamIpv4InjectionInstance.TosDs = args.Value;
        }

        /// <summary>
        /// The port setters write the int unchanged to the live UDP instance.
        /// </summary>
        private void SetDestinationUdpPort(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<int>)setterArgs;
            InterfaceLoader.TrafficStreamUdpInjectionInstance.DestinationPort = args.Value;
        }

        private void SetSourceUdpPort(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<int>)setterArgs;
            InterfaceLoader.TrafficStreamUdpInjectionInstance.SourcePort = args.Value;
        }

        /// <summary>
        /// The address setters pass the string through unchanged, with no parsing here, to the MAC,
        /// IPv4 or IPv6 live instance.
        /// </summary>
        private void SetDestinationMacAddress(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<string>)setterArgs;
            InterfaceLoader.TrafficStreamMacInjectionInstance.DestinationAddress = args.Value;
        }
        private void SetDestinationIpAddress(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<string>)setterArgs;
            InterfaceLoader.TrafficStreamIpv4InjectionInstance.DestinationAddress = args.Value;
        }
        private void SetSourceIpAddress(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<string>)setterArgs;
            InterfaceLoader.TrafficStreamIpv4InjectionInstance.SourceAddress = args.Value;
        }
        private void SetDestinationIpV6Address(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<string>)setterArgs;
            InterfaceLoader.TrafficStreamIpv6InjectionInstance.DestinationAddress = args.Value;
        }
        private void SetIpV6SourceLinkAddress(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<string>)setterArgs;
            InterfaceLoader.TrafficStreamIpv6InjectionInstance.SourceLinkLocalAddress = args.Value;
        }
        private void SetIpV6SourceGlobalAddress(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<string>)setterArgs;
            InterfaceLoader.TrafficStreamIpv6InjectionInstance.SourceGlobalAddress = args.Value;
        }

        /// <summary>
        /// Called through BandwidthValidationMethod with the chosen unit and number. It writes only
        /// after confirmation, and it turns COM failures into the framework's exceptions.
        /// </summary>
        private void SetTransmitRate(EBandwidthRate bandwidthRateUnit, double value)
        {
            // Defaults to true, so without a confirmation manager the rate is written at once.
            bool confirmed = true;

            if (m_transmitRate.OperationConfirmationManager != null)
            {
                // The manager's answer decides whether the write happens.
                confirmed = m_transmitRate.OperationConfirmationManager.GetConfirmation();
            }

            if (confirmed)
            {
                try
                {
                    // Writes to the live instance, so the next GetTransmitRate reads back the new
                    // rate unless a clone is in use.
                    InterfaceLoader.TrafficStreamInjectionInstance.SetMaximumRate(bandwidthRateUnit, value);
                }
                catch (COMException exception)
                {
                    // The COMException is converted by ComExceptionConverterService and thrown
                    // through Guard. Callers see the converted exception, not the raw COM one.
                    Guard.Throw(ComExceptionConverterService.Convert(exception));
                }
            }
            else
            {
                // When the change is declined nothing is written. Listeners are still notified of
                // a model change, so bound views can re-read the unchanged rate.
                OnModelChanged(EventArgs.Empty);
            }
        }
        #endregion
    }
}

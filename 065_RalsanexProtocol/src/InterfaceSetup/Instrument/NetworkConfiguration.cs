/*
 * Wraps the instrument's network settings: addressing, DHCP and gateway, up to three stacked VLAN
 * tags, MPLS labels, MAC-in-MAC fields, IPv6 addressing and data-link framing. Instances are
 * obtained either by path through a ProtocolInstrument, using the creator at the end of this file,
 * or from the interface factory keyed by port number, test number or neither. Every route returns
 * the object as wrapped by WrapBaseObjectInEventProxy. Nothing is cached: each getter reads the
 * interop object and each setter writes to it at once, so a read returns whatever that object
 * reports at that moment. The GetAvailable methods turn the instrument's option lists into managed
 * list objects.
 */
using System;

using Ralsanex.Protocol.Instrument.Interop;

using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
    public class NetworkConfiguration : BaseConfiguration, INetworkConfiguration
    {
        /// <summary>
        /// Typed view of the same object the base constructor receives; every member below goes
        /// through it.
        /// </summary>
        private readonly INetworkConfiguration comObject;

        /// <summary>
        /// The base constructor runs first with the untyped object; the cast in the body then
        /// throws InvalidCastException if the object lacks INetworkConfiguration.
        /// </summary>
        internal NetworkConfiguration(object comObject)
            : base(comObject)
        {
            this.comObject = (INetworkConfiguration)comObject;
        }

        internal NetworkConfiguration(INetworkConfiguration comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Shared creator handed to GetInterfaceInstance so a path lookup can build this wrapper;
        /// one creator instance serves all calls.
        /// </summary>
        private static IBaseObjectCreatable m_baseObjectCreatable = new NetworkConfigurationCreator();
        public static INetworkConfiguration GetInstanceWithPath(ProtocolInstrument instrument, string path)
        {
            // The as-cast gives null when the object found at the path is not a
            // NetworkConfiguration, and that null goes on to the proxy wrapper.
            NetworkConfiguration instance = instrument.GetInterfaceInstance(path, m_baseObjectCreatable) as NetworkConfiguration;
            return BaseObject.WrapBaseObjectInEventProxy(instance, instrument);
        }

        /// <summary>
        /// Registers the proxy returned by GetInstanceWithPath, cast to IBaseObjectNotification,
        /// rather than the unwrapped instance, and returns that same proxy.
        /// </summary>
        public static INetworkConfiguration GetInstanceWithPathAndRegister(ProtocolInstrument instrument, string path, ISafeObjectNotification safeObjectNotification)
        {
            INetworkConfiguration instance = GetInstanceWithPath(instrument, path);
            safeObjectNotification.Register(instance as IBaseObjectNotification);
            return instance;
        }

        /// <summary>
        /// Accepts a raw uint, wraps it in FilterPortNumber and delegates to the overload below.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static NetworkConfiguration GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

        /// <summary>
        /// Selects the configuration by port; the test-number and parameterless overloads below
        /// differ only in the factory call used.
        /// </summary>
        public static NetworkConfiguration GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            NetworkConfiguration instance = factoryProvider.InterfaceFactory.GetNetworkConfiguration(portNumber) as NetworkConfiguration;
            return BaseObject.WrapBaseObjectInEventProxy(instance, factoryProvider.InterfaceFactory.Instrument);
        }

        public static NetworkConfiguration GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            NetworkConfiguration instance = factoryProvider.InterfaceFactory.GetNetworkConfiguration(testNumber) as NetworkConfiguration;
            return BaseObject.WrapBaseObjectInEventProxy(instance, factoryProvider.InterfaceFactory.Instrument);
        }


        public static NetworkConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            NetworkConfiguration instance = factoryProvider.InterfaceFactory.GetNetworkConfiguration() as NetworkConfiguration;
            return BaseObject.WrapBaseObjectInEventProxy(instance, factoryProvider.InterfaceFactory.Instrument);
        }

        #region INetworkConfiguration Members

        /// <summary>
        /// MAC address, IP address and subnet mask travel as plain strings in both directions; this
        /// class neither parses nor checks their format.
        /// </summary>
        public string MacAddress
        {
            get
            {
                return this.comObject.MacAddress;
            }
            set
            {
                this.comObject.MacAddress = value;
            }
        }

        public string IpAddress
        {
            get
            {
                return this.comObject.IpAddress;
            }
            set
            {
                this.comObject.IpAddress = value;
            }
        }

        public string SubnetMask
        {
            get
            {
                return this.comObject.SubnetMask;
            }
            set
            {
                this.comObject.SubnetMask = value;
            }
        }

        /// <summary>
        /// Read-only here: the wrapper offers no setter for the DHCP server address.
        /// </summary>
        public string DHCPServerIpAddress
        {
            get { return this.comObject.DHCPServerIpAddress; }
        }

        /// <summary>
        /// Typed as object: the interop currency value is converted by
        /// Utility.ConvertComCurrencyToDateTime on each read and returned boxed, so callers must
        /// cast it.
        /// </summary>
        public object LeaseTimeStart
        {
            get
            {
                return Utility.ConvertComCurrencyToDateTime(this.comObject.LeaseTimeStart);
            }
        }

        /// <summary>
        /// Converted the same way as LeaseTimeStart, again on every read.
        /// </summary>
        public object LeaseTimeEnd
        {
            get
            {
                return Utility.ConvertComCurrencyToDateTime(this.comObject.LeaseTimeEnd);
            }
        }

        /// <summary>
        /// The gateway flag and the gateway address are separate properties; writing one does not
        /// change the other here.
        /// </summary>
        public bool GatewayStatus
        {
            get
            {
                return this.comObject.GatewayStatus;
            }
            set { this.comObject.GatewayStatus = value; }
        }

        public string GatewayAddress
        {
            get { return this.comObject.GatewayAddress; }
            set { this.comObject.GatewayAddress = value; }
        }

        /// <summary>
        /// First VLAN tag: this status, VlanId and VlanPriority, plus VlanCurrentType,
        /// VlanEligibleBit and VlanTypeUser further down. Integer values are passed on without any
        /// range check.
        /// </summary>
        public bool VlanStatus
        {
            get
            {
                return this.comObject.VlanStatus;
            }
            set { this.comObject.VlanStatus = value; }
        }

        public int VlanId
        {
            get
            {
                return this.comObject.VlanId;
            }
            set { this.comObject.VlanId = value; }
        }

        public int VlanPriority
        {
            get
            {
                return this.comObject.VlanPriority;
            }
            set { this.comObject.VlanPriority = value; }
        }

        /// <summary>
        /// Selects among stacked VLAN values; GetAvailableStackedVlan returns the list the
        /// instrument offers.
        /// </summary>
        public EStackedVlan CurrentStackedVlan
        {
            get
            {
                return this.comObject.CurrentStackedVlan;
            }
            set { this.comObject.CurrentStackedVlan = value; }
        }

        /// <summary>
        /// Second tag group: Vlan2CurrentType, Vlan2EligibleBit, Vlan2Id, Vlan2Priority and
        /// Vlan2TypeUser mirror the first tag's fields.
        /// </summary>
        public EVlanTypes Vlan2CurrentType
        {
            get
            {
                return this.comObject.Vlan2CurrentType;
            }
            set { this.comObject.Vlan2CurrentType = value; }
        }

        public bool Vlan2EligibleBit
        {
            get
            {
                return this.comObject.Vlan2EligibleBit;
            }
            set { this.comObject.Vlan2EligibleBit = value; }
        }

        public int Vlan2Id
        {
            get
            {
                return this.comObject.Vlan2Id;
            }
            set { this.comObject.Vlan2Id = value; }
        }

        public int Vlan2Priority
        {
            get
            {
                return this.comObject.Vlan2Priority;
            }
            set { this.comObject.Vlan2Priority = value; }
        }

        /// <summary>
        /// An integer kept beside the EVlanTypes value Vlan2CurrentType; the two are set
        /// independently.
        /// </summary>
        public int Vlan2TypeUser
        {
            get
            {
                return this.comObject.Vlan2TypeUser;
            }
            set { this.comObject.Vlan2TypeUser = value; }
        }

        /// <summary>
        /// Third tag group, with the same five fields as the second.
        /// </summary>
        public EVlanTypes Vlan3CurrentType
        {
            get
            {
                return this.comObject.Vlan3CurrentType;
            }
            set { this.comObject.Vlan3CurrentType = value; }
        }

        public bool Vlan3EligibleBit
        {
            get
            {
                return this.comObject.Vlan3EligibleBit;
            }
            set { this.comObject.Vlan3EligibleBit = value; }
        }

        public int Vlan3Id
        {
            get
            {
                return this.comObject.Vlan3Id;
            }
            set { this.comObject.Vlan3Id = value; }
        }

        public int Vlan3Priority
        {
            get
            {
                return this.comObject.Vlan3Priority;
            }
            set { this.comObject.Vlan3Priority = value; }
        }

        public int Vlan3TypeUser
        {
            get
            {
                return this.comObject.Vlan3TypeUser;
            }
            set { this.comObject.Vlan3TypeUser = value; }
        }

        /// <summary>
        /// The remaining fields of the first tag, declared apart from VlanStatus, VlanId and
        /// VlanPriority above; GetAvailableVlanType lists the EVlanTypes choices.
        /// </summary>
        public EVlanTypes VlanCurrentType
        {
            get
            {
                return this.comObject.VlanCurrentType;
            }
            set { this.comObject.VlanCurrentType = value; }
        }

        public bool VlanEligibleBit
        {
            get
            {
                return this.comObject.VlanEligibleBit;
            }
            set { this.comObject.VlanEligibleBit = value; }
        }

        public int VlanTypeUser
        {
            get
            {
                return this.comObject.VlanTypeUser;
            }
            set { this.comObject.VlanTypeUser = value; }
        }

        /// <summary>
        /// DHCP on or off; the server address and lease times above are read-only results next to
        /// it.
        /// </summary>
        public bool DHCPStatus
        {
            get
            {
                return this.comObject.DHCPStatus;
            }
            set { this.comObject.DHCPStatus = value; }
        }

        /// <summary>
        /// MPLS: an on/off flag and separate integer labels for transmit and receive.
        /// </summary>
        public bool MplsStatus
        {
            get
            {
                return this.comObject.MplsStatus;
            }
            set { this.comObject.MplsStatus = value; }
        }

        public int MplsLabelTx
        {
            get
            {
                return this.comObject.MplsLabelTx;
            }
            set { this.comObject.MplsLabelTx = value; }
        }

        public int MplsLabelRx
        {
            get
            {
                return this.comObject.MplsLabelRx;
            }
            set { this.comObject.MplsLabelRx = value; }
        }

        /// <summary>
        /// MAC-in-MAC group: this flag, the B-MAC source and destination addresses as strings, the
        /// I-Tag fields and the B-VLAN fields down to BVlanEligibleBit.
        /// </summary>
        public bool MacInMacStatus
        {
            get
            {
                return this.comObject.MacInMacStatus;
            }
            set { this.comObject.MacInMacStatus = value; }
        }

        public string BMacSourceAddress
        {
            get
            {
                return this.comObject.BMacSourceAddress;
            }
            set { this.comObject.BMacSourceAddress = value; }
        }

        public string BMacDestinationAddress
        {
            get
            {
                return this.comObject.BMacDestinationAddress;
            }
            set { this.comObject.BMacDestinationAddress = value; }
        }

        /// <summary>
        /// I-Tag fields: an integer SID, a priority and an eligible bit, each written straight
        /// through.
        /// </summary>
        public int ITagSid
        {
            get
            {
                return this.comObject.ITagSid;
            }
            set { this.comObject.ITagSid = value; }
        }

        public int ITagPriority
        {
            get
            {
                return this.comObject.ITagPriority;
            }
            set { this.comObject.ITagPriority = value; }
        }

        public bool ITagEligibleBit
        {
            get
            {
                return this.comObject.ITagEligibleBit;
            }
            set { this.comObject.ITagEligibleBit = value; }
        }

        /// <summary>
        /// B-VLAN tag: status, ID, priority and eligible bit, kept apart from the customer VLAN
        /// tags above.
        /// </summary>
        public bool BVlanStatus
        {
            get
            {
                return this.comObject.BVlanStatus;
            }
            set { this.comObject.BVlanStatus = value; }
        }

        public int BVlanId
        {
            get
            {
                return this.comObject.BVlanId;
            }
            set { this.comObject.BVlanId = value; }
        }

        public int BVlanPriority
        {
            get
            {
                return this.comObject.BVlanPriority;
            }
            set { this.comObject.BVlanPriority = value; }
        }

        public bool BVlanEligibleBit
        {
            get
            {
                return this.comObject.BVlanEligibleBit;
            }
            set { this.comObject.BVlanEligibleBit = value; }
        }

        /// <summary>
        /// IP version in use; GetAvailableIpVersion lists the values offered.
        /// </summary>
        public EIpVersion IpVersion
        {
            get
            {
                return this.comObject.IpVersion;
            }
            set { this.comObject.IpVersion = value; }
        }

        /// <summary>
        /// IPv6 settings come as mode and address pairs for link-local, global and default gateway;
        /// each mode enum has a matching GetAvailable list below.
        /// </summary>
        public EIpv6LinkLocalAddressMode Ipv6SourceLinkLocalAddressMode
        {
            get
            {
                return this.comObject.Ipv6SourceLinkLocalAddressMode;
            }
            set { this.comObject.Ipv6SourceLinkLocalAddressMode = value; }
        }

        public string Ipv6SourceLinkLocalAddress
        {
            get
            {
                return this.comObject.Ipv6SourceLinkLocalAddress;
            }
            set { this.comObject.Ipv6SourceLinkLocalAddress = value; }
        }

        public EIpv6GlobalAddressMode Ipv6SourceGlobalAddressMode
        {
            get
            {
                return this.comObject.Ipv6SourceGlobalAddressMode;
            }
            set { this.comObject.Ipv6SourceGlobalAddressMode = value; }
        }

        public string Ipv6SourceGlobalAddress
        {
            get
            {
                return this.comObject.Ipv6SourceGlobalAddress;
            }
            set { this.comObject.Ipv6SourceGlobalAddress = value; }
        }

        /// <summary>
        /// The global prefix mask is a string like the addresses and is passed without checks.
        /// </summary>
        public string Ipv6SourceGlobalPrefixMask
        {
            get
            {
                return this.comObject.Ipv6SourceGlobalPrefixMask;
            }
            set { this.comObject.Ipv6SourceGlobalPrefixMask = value; }
        }

        /// <summary>
        /// A boolean that couples the global and link-local addresses; setting it does nothing else
        /// in this class.
        /// </summary>
        public bool Ipv6GlobalToLocalAddressCoupledStatus
        {
            get
            {
                return this.comObject.Ipv6GlobalToLocalAddressCoupledStatus;
            }
            set { this.comObject.Ipv6GlobalToLocalAddressCoupledStatus = value; }
        }

        public EIpv6DefaultGatewayAddressMode Ipv6DefaultGatewayAddressMode
        {
            get
            {
                return this.comObject.Ipv6DefaultGatewayAddressMode;
            }
            set { this.comObject.Ipv6DefaultGatewayAddressMode = value; }
        }

        public string Ipv6DefaultGatewayAddress
        {
            get
            {
                return this.comObject.Ipv6DefaultGatewayAddress;
            }
            set { this.comObject.Ipv6DefaultGatewayAddress = value; }
        }

        /// <summary>
        /// Data-link framing type; GetAvailableDataLinkLayerType and
        /// GetAvailableIeee8023SnapOuiType list the choices for this and the SNAP OUI type.
        /// </summary>
        public EDataLinkLayerType DataLinkLayerType
        {
            get
            {
                return this.comObject.DataLinkLayerType;
            }
            set { this.comObject.DataLinkLayerType = value; }
        }

        public EIeee8023SnapOuiType Ieee8023SnapOuiType
        {
            get
            {
                return this.comObject.Ieee8023SnapOuiType;
            }
            set { this.comObject.Ieee8023SnapOuiType = value; }
        }

        /// <summary>
        /// Plain boolean pass-through, read and written on the interop object.
        /// </summary>
        public bool CouplingStatus
        {
            get
            {
                return this.comObject.CouplingStatus;
            }
            set { this.comObject.CouplingStatus = value; }
        }

        /// <summary>
        /// Each GetAvailable call fetches a fresh list from the interop object and wraps it in a
        /// new list object; nothing is cached between calls.
        /// </summary>
        public ComNetworkStackedVlanList GetAvailableStackedVlan()
        {
            return new NetworkStackedVlanList(this.comObject.GetAvailableStackedVlan());
        }

        public ComIpVersionList GetAvailableIpVersion()
        {
            return new NetworkIpVersionList(this.comObject.GetAvailableIpVersion());
        }

        public ComIpv6SourceDefaultGatewayAddressModeList GetAvailableIpv6DefaultGatewayAddressMode()
        {
            return new Ipv6SourceDefaultGatewayAddressModeList(this.comObject.GetAvailableIpv6DefaultGatewayAddressMode());
        }

        /// <summary>
        /// This list's constructor copies every value into an IntList and then releases the interop
        /// list, so the returned object holds its own copy of the values.
        /// </summary>
        public ComIpv6SourceLinkLocalAddressModeList GetAvailableIpv6LinkLocalAddressMode()
        {
            return new Ipv6SourceLinkLocalAddressModeList(this.comObject.GetAvailableIpv6LinkLocalAddressMode());
        }

        public ComIpv6SourceGlobalAddressModeList GetAvailableIpv6GlobalAddressMode()
        {
            return new Ipv6SourceGlobalAddressModeList(this.comObject.GetAvailableIpv6GlobalAddressMode());
        }

        public ComNetworkVlanTypeList GetAvailableVlanType()
        {
            return new NetworkVlanTypeList(this.comObject.GetAvailableVlanType());
        }

        public ComNetworkDataLinkLayerTypeList GetAvailableDataLinkLayerType()
        {
            return new NetworkDataLinkLayerTypeList(this.comObject.GetAvailableDataLinkLayerType());
        }

        public ComNetworkIeee8023SnapOuiTypeList GetAvailableIeee8023SnapOuiType()
        {
            return new NetworkIeee8023SnapOuiTypeList(this.comObject.GetAvailableIeee8023SnapOuiType());
        }

        #endregion
    }

    /// <summary>
    /// Lets the instrument's path lookup build this wrapper: Create goes through the internal
    /// constructor that takes object, and GetWrapperType names the resulting class.
    /// </summary>
    public class NetworkConfigurationCreator : IBaseObjectCreatable
    {
        public IBaseObject Create(object comObject)
        {
            return new NetworkConfiguration(comObject);
        }

        public Type GetWrapperType()
        {
            return typeof(NetworkConfiguration);
        }
    }
}

/*
 * Wraps the IP overhead settings, IPv4 overhead settings, IPv4 traffic stream injection and stream
 * controller receive statistics held by instrument COM objects. Each class stores its own COM
 * interface in a readonly field, and each subclass passes the same object up the constructor
 * chain, so IpOverhead, Ipv4Overhead and TrafficStreamIpv4Injection each keep a reference typed to
 * their own level. Properties read and write straight through to that object, and the GetAvailable
 * methods wrap the COM lists of allowed values in managed list classes. Static GetInstance
 * overloads fetch an instance from the interface factory by port, stream, test or service filters
 * and pass it to WrapBaseObjectInEventProxy with the factory's instrument.
 */
using System;

namespace Ralsanex.Protocol.Stream.Instrument
{
    using Instrument = Ralsanex.Protocol.Instrument;

    public class IpOverhead : Design.Instrument.BaseObject, Instrument.Interop.IIpOverhead
    {
        /// <summary>
        /// Typed handle to the same COM object that the base BaseObject receives; subclasses keep
        /// their own more specific field alongside it.
        /// </summary>
        private readonly Instrument.Interop.IIpOverhead comObject;

        /// <summary>
        /// The object overload casts once for the base and once for this field, and throws
        /// InvalidCastException if the object lacks either interface.
        /// </summary>
        internal IpOverhead(object comObject) : base((Instrument.Interop.IBaseObject)comObject)
        {
            this.comObject = (Instrument.Interop.IIpOverhead)comObject;
        }

        internal IpOverhead(Instrument.Interop.IIpOverhead comObject) : base((Instrument.Interop.IBaseObject)comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Setters here and below forward the value unchanged; no value is checked in this layer
        /// before it reaches the COM object.
        /// </summary>
        public bool DifferentiatedServicesStatus
        {
            get { return comObject.DifferentiatedServicesStatus; }
            set { comObject.DifferentiatedServicesStatus = value; }
        }

        public Instrument.Interop.EIpOverheadDscpCodePoint DsDscpCodePoint
        {
            get { return comObject.DsDscpCodePoint; }
            set { comObject.DsDscpCodePoint = value; }
        }

        /// <summary>
        /// Plain integer alongside the DsDscpCodePoint enumeration; nothing in this class links the
        /// two or limits the integer's range.
        /// </summary>
        public int DsDscpCodePointUser
        {
            get { return comObject.DsDscpCodePointUser; }
            set { comObject.DsDscpCodePointUser = value; }
        }

        public Instrument.Interop.EIpOverheadEcn DsEcn
        {
            get { return comObject.DsEcn; }
            set { comObject.DsEcn = value; }
        }

        /// <summary>
        /// Builds a new managed list from the COM list on every call, so two calls return two
        /// separate objects.
        /// </summary>
        public Instrument.Interop.ComIpOverheadDsDscpCodePointList GetAvailableDsDscpCodePoints()
        {
            return new IpOverheadDsDscpCodePointList(comObject.GetAvailableDsDscpCodePoints());
        }

        public Instrument.Interop.ComIpOverheadDsEcnList GetAvailableDsEcns()
        {
            return new IpOverheadDsEcnList(comObject.GetAvailableDsEcns());
        }
    }

    /// <summary>
    /// Adds IPv4 addressing, gateway, TTL, type-of-service and DHCP settings to IpOverhead, and
    /// keeps an IIpv4Overhead reference to the same COM object.
    /// </summary>
    public class Ipv4Overhead : IpOverhead, Instrument.Interop.IIpv4Overhead
    {
        private readonly Instrument.Interop.IIpv4Overhead comObject;

        /// <summary>
        /// Passes the untyped object to the IpOverhead constructor, which casts it again, then
        /// casts it here to IIpv4Overhead.
        /// </summary>
        internal Ipv4Overhead(object comObject) : base(comObject)
        {
            this.comObject = (Instrument.Interop.IIpv4Overhead)comObject;
        }

        internal Ipv4Overhead(Instrument.Interop.IIpv4Overhead comObject) : base((Instrument.Interop.IIpOverhead)comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Addresses and the subnet mask are plain strings passed through as given; no parsing or
        /// format check happens here.
        /// </summary>
        public string SourceAddress
        {
            get { return comObject.SourceAddress; }
            set { comObject.SourceAddress = value; }
        }

        public string DestinationAddress
        {
            get { return comObject.DestinationAddress; }
            set { comObject.DestinationAddress = value; }
        }

        public string SubnetMask
        {
            get { return comObject.SubnetMask; }
            set { comObject.SubnetMask = value; }
        }

        /// <summary>
        /// GatewayStatus and GatewayAddress are separate properties; nothing in this class ties
        /// setting one to the other.
        /// </summary>
        public bool GatewayStatus
        {
            get { return comObject.GatewayStatus; }
            set { comObject.GatewayStatus = value; }
        }

        public string GatewayAddress
        {
            get { return comObject.GatewayAddress; }
            set { comObject.GatewayAddress = value; }
        }

        public int Ttl
        {
            get { return comObject.Ttl; }
            set { comObject.Ttl = value; }
        }

        /// <summary>
        /// TosDs is a bare integer, while the type-of-service enumeration properties below each
        /// have their own type and a matching GetAvailable method.
        /// </summary>
        public int TosDs
        {
            get { return comObject.TosDs; }
            set { comObject.TosDs = value; }
        }

        public Instrument.Interop.EIpv4OverheadTosPrecedence TosPrecedence
        {
            get { return comObject.TosPrecedence; }
            set { comObject.TosPrecedence = value; }
        }

        public Instrument.Interop.EIpv4OverheadTosDelay TosDelay
        {
            get { return comObject.TosDelay; }
            set { comObject.TosDelay = value; }
        }

        public Instrument.Interop.EIpv4OverheadTosThroughput TosThroughput
        {
            get { return comObject.TosThroughput; }
            set { comObject.TosThroughput = value; }
        }

        public Instrument.Interop.EIpv4OverheadTosReliability TosReliability
        {
            get { return comObject.TosReliability; }
            set { comObject.TosReliability = value; }
        }

        public Instrument.Interop.EIpv4OverheadTosMonetaryCost TosMonetaryCost
        {
            get { return comObject.TosMonetaryCost; }
            set { comObject.TosMonetaryCost = value; }
        }

        public Instrument.Interop.EIpv4OverheadTosReservedBit TosReservedBit
        {
            get { return comObject.TosReservedBit; }
            set { comObject.TosReservedBit = value; }
        }

        /// <summary>
        /// Each GetAvailable method here wraps a fresh COM list in its managed list class; the
        /// throughput list class copies the items into a zero-based list and then releases the COM
        /// list.
        /// </summary>
        public Instrument.Interop.ComIpv4OverheadTosPrecedenceList GetAvailableTosPrecedences()
        {
            return new Ipv4OverheadTosPrecedenceList(comObject.GetAvailableTosPrecedences());
        }

        public Instrument.Interop.ComIpv4OverheadTosDelayList GetAvailableTosDelays()
        {
            return new Ipv4OverheadTosDelayList(comObject.GetAvailableTosDelays());
        }

        public Instrument.Interop.ComIpv4OverheadTosThroughputList GetAvailableTosThroughputs()
        {
            return new Ipv4OverheadTosThroughputList(comObject.GetAvailableTosThroughputs());
        }

        public Instrument.Interop.ComIpv4OverheadTosReliabilityList GetAvailableTosReliabilities()
        {
            return new Ipv4OverheadTosReliabilityList(comObject.GetAvailableTosReliabilities());
        }

        public Instrument.Interop.ComIpv4OverheadTosMonetaryCostList GetAvailableTosMonetaryCosts()
        {
            return new Ipv4OverheadTosMonetaryCostList(comObject.GetAvailableTosMonetaryCosts());
        }

        public Instrument.Interop.ComIpv4OverheadTosReservedBitList GetAvailableTosReservedBits()
        {
            return new Ipv4OverheadTosReservedBitList(comObject.GetAvailableTosReservedBits());
        }

        public bool DHCPStatus
        {
            get { return comObject.DHCPStatus; }
            set { comObject.DHCPStatus = value; }
        }

        /// <summary>
        /// Read only: the DHCP server address and lease times have getters but no setters.
        /// </summary>
        public string DHCPServerIpAddress
        {
            get { return comObject.DHCPServerIpAddress; }
        }

        /// <summary>
        /// Returns, typed as object, the value obtained by converting the raw COM lease start time;
        /// the end time below is handled the same way.
        /// </summary>
        public object DHCPLeaseTimeStart
        {
            get { return Design.Instrument.Utility.ConvertComCurrencyToDateTime(comObject.DHCPLeaseTimeStart); }
        }

        public object DHCPLeaseTimeEnd
        {
            get { return Design.Instrument.Utility.ConvertComCurrencyToDateTime(comObject.DHCPLeaseTimeEnd); }
        }
    }

    /// <summary>
    /// Extends Ipv4Overhead with a source address multiplicator and adds the factory lookups for
    /// stream injections.
    /// </summary>
    public class TrafficStreamIpv4Injection : Ipv4Overhead, Instrument.Interop.ITrafficStreamIpv4Injection
    {
        private readonly Instrument.Interop.ITrafficStreamIpv4Injection comObject;

        internal TrafficStreamIpv4Injection(object comObject) : base(comObject)
        {
            this.comObject = (Instrument.Interop.ITrafficStreamIpv4Injection)comObject;
        }

        internal TrafficStreamIpv4Injection(Instrument.Interop.ITrafficStreamIpv4Injection comObject) : base((Instrument.Interop.IIpv4Overhead)comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Converts the raw numbers to FilterPortNumber and FilterStreamNumber and forwards to the
        /// filter overload, so the lookup logic lives in one place.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public new static TrafficStreamIpv4Injection GetInstance(uint portNumber,
                                                                 uint streamNumber,
                                                                 Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new Design.Instrument.FilterPortNumber(portNumber),
                               new Design.Instrument.FilterStreamNumber(streamNumber),
                               factoryProvider);
        }

        /// <summary>
        /// Wraps only the stream number and forwards to the stream-only overload, which takes no
        /// port filter.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public new static TrafficStreamIpv4Injection GetInstance(uint streamNumber,
                                                                 Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new Design.Instrument.FilterStreamNumber(streamNumber),
                               factoryProvider);
        }

        public new static TrafficStreamIpv4Injection GetInstance(Design.Instrument.FilterPortNumber portNumber,
                                                                 Design.Instrument.FilterStreamNumber streamNumber,
                                                                 Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // If the factory returns an object that is not a TrafficStreamIpv4Injection, the as
            // cast gives null, and that null is passed to the proxy wrapper.
            var trafficStreamIpv4Injection = factoryProvider.InterfaceFactory.GetTrafficStreamIpv4Injection(portNumber, streamNumber) as TrafficStreamIpv4Injection;

            return WrapBaseObjectInEventProxy<TrafficStreamIpv4Injection>(trafficStreamIpv4Injection, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Selects by test number instead of port; the filter types passed decide which factory
        /// overload is called.
        /// </summary>
        public new static TrafficStreamIpv4Injection GetInstance(Design.Instrument.FilterTestNumber testNumber, Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            var trafficStreamIpv4Injection = factoryProvider.InterfaceFactory.GetTrafficStreamIpv4Injection(testNumber, streamNumber) as TrafficStreamIpv4Injection;

            return WrapBaseObjectInEventProxy<TrafficStreamIpv4Injection>(trafficStreamIpv4Injection, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamIpv4Injection GetInstance(Design.Instrument.FilterStreamNumber streamNumber,
                                                             Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            var trafficStreamIpv4Injection = factoryProvider.InterfaceFactory.GetTrafficStreamIpv4Injection(streamNumber) as TrafficStreamIpv4Injection;

            return WrapBaseObjectInEventProxy<TrafficStreamIpv4Injection>(trafficStreamIpv4Injection, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamIpv4Injection GetInstance(Design.Instrument.FilterTestNumber testNumber,
                                                             Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            var trafficStreamIpv4Injection = factoryProvider.InterfaceFactory.GetTrafficStreamIpv4Injection(testNumber) as TrafficStreamIpv4Injection;

            return WrapBaseObjectInEventProxy<TrafficStreamIpv4Injection>(trafficStreamIpv4Injection, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Pairs the port with a service number rather than a stream number, which reaches a
        /// different factory overload.
        /// </summary>
        public static TrafficStreamIpv4Injection GetInstance(Design.Instrument.FilterPortNumber portNumber,
                                                             Design.Instrument.FilterServiceNumber serviceNumber,
                                                             Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            var trafficStreamIpv4Injection = factoryProvider.InterfaceFactory.GetTrafficStreamIpv4Injection(portNumber, serviceNumber) as TrafficStreamIpv4Injection;

            return WrapBaseObjectInEventProxy<TrafficStreamIpv4Injection>(trafficStreamIpv4Injection, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Lists the multiplicator ranges the COM object offers; SourceAddressMultiplicatorRange
        /// takes values of the matching enumeration.
        /// </summary>
        public Instrument.Interop.ComTrafficStreamIpv4SrcAddrMultRangeList GetAvailableSourceAddressMultiplicatorRanges()
        {
            return new TrafficStreamIpv4SrcAddrMultRangeList(comObject.GetAvailableSourceAddressMultiplicatorRanges());
        }

        public bool SourceAddressMultiplicatorStatus
        {
            get { return comObject.SourceAddressMultiplicatorStatus; }
            set { comObject.SourceAddressMultiplicatorStatus = value; }
        }

        public Instrument.Interop.ETrafficStreamIpv4SrcAddrMultiplicatorRange SourceAddressMultiplicatorRange
        {
            get { return comObject.SourceAddressMultiplicatorRange; }
            set { comObject.SourceAddressMultiplicatorRange = value; }
        }
    }

    /// <summary>
    /// Receive-side stream controller statistics that return counters and errors by type; unlike
    /// the overhead classes, this class has no settable properties.
    /// </summary>
    public class StreamControllerStatisticRx : Design.Instrument.BaseObject, Instrument.Interop.IStreamControllerStatisticRx
    {
        private readonly Instrument.Interop.IStreamControllerStatisticRx comObject;
        object syncRoot = new object();

        internal StreamControllerStatisticRx(Instrument.Interop.IStreamControllerStatisticRx comObject) : base((Instrument.Interop.IBaseObject)comObject)
        {
            this.comObject = comObject;
        }

        internal StreamControllerStatisticRx(object comObject) : base((Instrument.Interop.IBaseObject)comObject)
        {
            this.comObject = (Instrument.Interop.IStreamControllerStatisticRx)comObject;
        }

        /// <summary>
        /// Wraps the raw port number in FilterPortNumber and forwards to that overload.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
        public new static StreamControllerStatisticRx GetInstance(uint portNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new Design.Instrument.FilterPortNumber(portNumber), factoryProvider);
        }

        public static StreamControllerStatisticRx GetInstance(Design.Instrument.FilterPortNumber portNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            var streamControllerStatisticRx = factoryProvider.InterfaceFactory.GetStreamControllerStatisticRx(portNumber) as StreamControllerStatisticRx;

            return WrapBaseObjectInEventProxy<StreamControllerStatisticRx>(streamControllerStatisticRx, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Asks the factory for the statistic without any filter.
        /// </summary>
        public static StreamControllerStatisticRx GetInstance(Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            var streamControllerStatisticRx = factoryProvider.InterfaceFactory.GetStreamControllerStatisticRx() as StreamControllerStatisticRx;

            return WrapBaseObjectInEventProxy<StreamControllerStatisticRx>(streamControllerStatisticRx, factoryProvider.InterfaceFactory.Instrument);
        }

        public new static StreamControllerStatisticRx GetInstance(Design.Instrument.FilterTestNumber testNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            var streamControllerStatisticRx = factoryProvider.InterfaceFactory.GetStreamControllerStatisticRx(testNumber) as StreamControllerStatisticRx;

            return WrapBaseObjectInEventProxy<StreamControllerStatisticRx>(streamControllerStatisticRx, factoryProvider.InterfaceFactory.Instrument);
        }

        public new static StreamControllerStatisticRx GetInstance(Design.Instrument.FilterTestNumber testNumber, Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            var streamControllerStatisticRx = factoryProvider.InterfaceFactory.GetStreamControllerStatisticRx(testNumber, streamNumber) as StreamControllerStatisticRx;

            return WrapBaseObjectInEventProxy<StreamControllerStatisticRx>(streamControllerStatisticRx, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Wraps the COM counter for the given type in a new Counter on each call; GetError below
        /// does the same with Error.
        /// </summary>
        public Instrument.Interop.ICounter GetCounter(Instrument.Interop.EStreamControllerCounterType counterType)
        {
            return new Design.Instrument.Counter(comObject.GetCounter(counterType));
        }

        public Instrument.Interop.ComError GetError(Instrument.Interop.EStreamControllerErrorType errorType)
        {
            return new Design.Instrument.Error(comObject.GetError(errorType));
        }
    }
}

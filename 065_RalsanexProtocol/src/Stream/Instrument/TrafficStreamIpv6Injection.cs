using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.InterfaceSetup.Instrument;

namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary>
	/// Summary description for TrafficStreamIpv6Injection. 
    /// This is just a wrapper class for the instrument COM object.
	/// </summary>
	public class TrafficStreamIpv6Injection : Ipv6Overhead, ITrafficStreamIpv6Injection
	{
        /// <summary>
        /// The COM object instance
        /// </summary>
        private readonly ITrafficStreamIpv6Injection comObject;

        /// <summary>
        /// Creator. 
        /// </summary>
        /// <param name="comObject">The COM object associated with this instance.</param>
        internal TrafficStreamIpv6Injection(object comObject)
            : base(comObject)
        {
            // The direct cast throws InvalidCastException if the object does not implement
            // ITrafficStreamIpv6Injection, so a wrong object fails here rather than on first use.
            this.comObject = (ITrafficStreamIpv6Injection) comObject;
        }

        /// <summary>
        /// Creator. 
        /// This is just a convenience function.
        /// </summary>
        /// <param name="comObject">The COM object associated with this instance.</param>
        internal TrafficStreamIpv6Injection(ITrafficStreamIpv6Injection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Wrapper API file method.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static TrafficStreamIpv6Injection GetInstance(uint portNumber, uint streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Each uint is wrapped in its typed filter and passed on, so this path creates the
            // object exactly as the typed overload does.
            return GetInstance(new FilterPortNumber(portNumber), new FilterStreamNumber(streamNumber), factoryProvider);
        }

        /// <summary>
        /// Wrapper API file method.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static TrafficStreamIpv6Injection GetInstance(uint streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new FilterStreamNumber(streamNumber), factoryProvider);
        }

        /// <summary>
        /// Wrapper API file method. 
        /// </summary>
        /// <param name="testNumber">The test number (instrument "number" in GUI
        /// speak) associated with this object. Valid range [1..10].  For network
        /// tests, use TestNumber 5 regardless of which port number you want.</param>
        /// <param name="streamNumber">Corresponds to GUI Filter/Injection
        /// "Stream number".
        /// Valid streams for Filter=[1..8], Valid streams for Injection=[1..NUM_FILTERS].</param>
        /// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
        public static TrafficStreamIpv6Injection GetInstance(FilterTestNumber testNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The "as" cast yields null if the factory returns some other type, and that null is
            // what reaches WrapBaseObjectInEventProxy.
            TrafficStreamIpv6Injection obj = factoryProvider.InterfaceFactory.
                GetTrafficStreamIpv6Injection(testNumber, streamNumber) as TrafficStreamIpv6Injection;

            // Sets up an EventProxy for the object.
            return WrapBaseObjectInEventProxy(obj, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// This API file method specifies which port number to use.
        /// </summary>
        /// <param name="portNumber">Used to associate the object with a particular port.</param>
        /// <param name="serviceNumber">The service number (instrument "number" in GUI speak) of this injection.</param>
        /// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
        public static TrafficStreamIpv6Injection GetInstance(FilterPortNumber portNumber, FilterServiceNumber serviceNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // This overload passes a port and a service number, not a stream number, to the
            // factory.
            TrafficStreamIpv6Injection obj = factoryProvider.InterfaceFactory.
                GetTrafficStreamIpv6Injection(portNumber, serviceNumber) as TrafficStreamIpv6Injection;

            // Sets up an EventProxy for the object.
            return WrapBaseObjectInEventProxy(obj, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// This API file method specifies which port and stream number to use.
        /// </summary>
        /// <param name="portNumber">Used to associate the object with a particular port.</param>
        /// <param name="streamNumber">Corresponds to GUI Filter/Injection
        /// "Stream number".
        /// Valid streams for Filter=[1..8], Valid streams for Injection=[1..NUM_FILTERS].</param>
        /// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
        public static TrafficStreamIpv6Injection GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            TrafficStreamIpv6Injection obj = factoryProvider.InterfaceFactory.
                GetTrafficStreamIpv6Injection(portNumber, streamNumber) as TrafficStreamIpv6Injection;

            // Sets up an EventProxy for the object.
            return WrapBaseObjectInEventProxy(obj, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// This API file method does not require a port, it just assigns the input to this object.
        /// </summary>
        /// <param name="streamNumber">Contains the TestId, (Network, Slot 1 or Slot 2) and the Port Number desired.</param>
        /// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
        public static TrafficStreamIpv6Injection GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Only the stream number is passed; the factory chooses which port and test it belongs
            // to.
            TrafficStreamIpv6Injection obj = factoryProvider.InterfaceFactory.
                GetTrafficStreamIpv6Injection(streamNumber) as TrafficStreamIpv6Injection;

            // Sets up an EventProxy for the object.
            return WrapBaseObjectInEventProxy(obj, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// This API file method specifies which test number to use.  The API on
        /// the server side will determine which is the intended port.  This method
        /// assumes that you are using one port and thus only one stream.  To
        /// specify the stream, use another overloaded GetInstance method.
        /// </summary>
        /// <param name="testNumber">The test number (instrument "number" in GUI
        /// speak) associated with this object. Valid range [1..10].  For network
        /// tests, use TestNumber 5 regardless of which port number you want.</param>
        /// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
        public static TrafficStreamIpv6Injection GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Only the test number is passed, so the server side picks the port and the single
            // stream.
            TrafficStreamIpv6Injection obj = factoryProvider.InterfaceFactory.
                GetTrafficStreamIpv6Injection(testNumber) as TrafficStreamIpv6Injection;

            // Sets up an EventProxy for the object.
            return WrapBaseObjectInEventProxy(obj, factoryProvider.InterfaceFactory.Instrument);
        }
        /// <summary>
        /// Wrapper API file method returns a ComTrafficStreamIpv6SrcAddrMultRangeList
        /// See ITrafficStreamIpv6Injection.
        /// </summary>
        /// <returns>The methods return value.</returns>
        public ComTrafficStreamIpv6SrcAddrMultRangeList GetAvailableSourceAddressMultiplicatorRanges()
        {
            // The COM list is copied into a managed list, and that copy releases the COM list, so
            // the returned value no longer holds it.
            return new TrafficStreamIpv6SrcAddrMultRangeList(comObject.GetAvailableSourceAddressMultiplicatorRanges());
        }

        /// <summary>
        /// Wrapper API file method. 
        /// See ITrafficStreamIpv6Injection.
        /// </summary>
        public void CopyFromNetwork()
        {
            // The call goes straight to the COM object; this wrapper adds no checks or state of
            // its own.
            comObject.CopyFromNetwork();
        }

        /// <summary>
        /// Wrapper API file property.
        /// See ITrafficStreamIpv6Injection.
        /// </summary>
        public bool SourceAddressMultiplicatorStatus
        {
            set
            {
                comObject.SourceAddressMultiplicatorStatus = value;
            }
            get
            {
                return comObject.SourceAddressMultiplicatorStatus;
            }
        }

        /// <summary>
        /// Wrapper API file property.
        /// See ITrafficStreamIpv6Injection.
        /// </summary>
        public ETrafficStreamIpv6SrcAddrMultiplicatorRange SourceAddressMultiplicatorRange
        {
            set
            {
                comObject.SourceAddressMultiplicatorRange = value;
            }

            get
            {
                return comObject.SourceAddressMultiplicatorRange;
            }
        }

        /// <summary>
        /// Wrapper API file method returns a ComIpv6SourceLinkLocalAddressModeList.
        /// See ITrafficStreamIpv6Injection.
        /// </summary>
        /// <returns>The methods return value.</returns>
        public ComIpv6SourceLinkLocalAddressModeList GetAvailableIpv6LinkLocalAddressMode()
        {
            // Copied into a managed list in the same way as the multiplicator ranges above.
            return new Ipv6SourceLinkLocalAddressModeList(comObject.GetAvailableIpv6LinkLocalAddressMode());
        }

        /// <summary>
        /// Wrapper API file method returns a ComIpv6SourceGlobalAddressModeList.
        /// See ITrafficStreamIpv6Injection.
        /// </summary>
        /// <returns>The methods return value.</returns>
        public ComIpv6SourceGlobalAddressModeList GetAvailableIpv6GlobalAddressMode()
        {
            return new Ipv6SourceGlobalAddressModeList(comObject.GetAvailableIpv6GlobalAddressMode());
        }

        /// <summary>
        /// Wrapper API file method returns a Ipv6SourceDefaultGatewayAddressModeList.
        /// See ITrafficStreamIpv6Injection.
        /// </summary>
        /// <returns>The methods return value.</returns>
        public ComIpv6SourceDefaultGatewayAddressModeList GetAvailableIpv6DefaultGatewayAddressMode()
        {
            return new Ipv6SourceDefaultGatewayAddressModeList(comObject.GetAvailableIpv6DefaultGatewayAddressMode());
        }
	}
}

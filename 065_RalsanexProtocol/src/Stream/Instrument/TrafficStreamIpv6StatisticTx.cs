namespace Ralsanex.Protocol.Stream.Instrument
{
    using KernosPlatform;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;
    using System;

    /// <summary>
    /// Real-time statistic about the IPv6 traffic transmitted by the instrument.
    /// </summary>
    public class TrafficStreamIpv6StatisticTx : BaseObject, ITrafficStreamIpv6StatisticTx
    {
        /// <summary>
        /// Every property reads through this interface, so values come live from the instrument on
        /// each access rather than from a cached copy.
        /// </summary>
        private readonly ITrafficStreamIpv6StatisticTx comObject;

        /// <summary>
        /// Creation of a high level encapsulation for an interface.
        /// </summary>
        internal TrafficStreamIpv6StatisticTx(object comObject) : base(comObject)
        {
            // The cast throws InvalidCastException when the object does not implement the
            // interface, so a wrong object fails here at construction, not at the first property
            // read.
            this.comObject = (ITrafficStreamIpv6StatisticTx)comObject;
        }

        /// <summary>
        /// Creation of a high level encapsulation for an interface.
        /// </summary>
        internal TrafficStreamIpv6StatisticTx(ITrafficStreamIpv6StatisticTx comObject) : base(comObject)
        {
            // The typed overload needs no cast; both constructors must leave the field set,
            // because every getter dereferences it.
            this.comObject = comObject;
        }

        /// <summary>
        /// Get a <see cref="TrafficStreamIpv6StatisticTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="portNumber"><see cref="FilterPortNumber" /> to set/retrieve filtered information.</param>
        /// <param name="streamNumber"><see cref="FilterStreamNumber" /> to set/retrieve filtered information.</param> 
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param> 
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static TrafficStreamIpv6StatisticTx GetInstance(uint portNumber, uint streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Kept only for older callers; the raw numbers are wrapped into filter types so lookup
            // goes through the same path as the typed overload.
            return GetInstance(new FilterPortNumber(portNumber), new FilterStreamNumber(streamNumber), factoryProvider);
        }

        /// <summary>
        /// Get a <see cref="TrafficStreamIpv6StatisticTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="streamNumber"><see cref="FilterStreamNumber" /> to set/retrieve filtered information.</param> 
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param> 
        [Obsolete("Should use GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static TrafficStreamIpv6StatisticTx GetInstance(uint streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Obsolete shim that forwards to the stream-only overload after wrapping the raw
            // number.
            return GetInstance(new FilterStreamNumber(streamNumber), factoryProvider);
        }

        /// <summary>
        /// Get a <see cref="TrafficStreamIpv6StatisticTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="portNumber"><see cref="FilterPortNumber" /> to set/retrieve filtered information.</param> 
        /// <param name="streamNumber"><see cref="FilterStreamNumber" /> to set/retrieve filtered information.</param> 
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param> 
        public static TrafficStreamIpv6StatisticTx GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The "as" cast yields null, not an exception, when the factory hands back some other
            // wrapper type, so a null can reach the proxy call below.
            TrafficStreamIpv6StatisticTx baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamIpv6StatisticTx(portNumber, streamNumber) as TrafficStreamIpv6StatisticTx;
            // Callers receive the event-proxy wrapper, not the raw wrapper, so instrument
            // notifications are routed through the instrument that created it.
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Get a <see cref="TrafficStreamIpv6StatisticTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="testNumber"><see cref="FilterTestNumber" /> to set/retrieve filtered information.</param> 
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param> 
        public static TrafficStreamIpv6StatisticTx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Same pattern as the port-and-stream overload, but selected by test number alone.
            TrafficStreamIpv6StatisticTx baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamIpv6StatisticTx(testNumber) as TrafficStreamIpv6StatisticTx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Get a <see cref="TrafficStreamIpv6StatisticTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="streamNumber"><see cref="FilterStreamNumber" /> to set/retrieve filtered information.</param> 
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param> 
        public static TrafficStreamIpv6StatisticTx GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Stream-only lookup; which port or test applies is left to the factory.
            TrafficStreamIpv6StatisticTx baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamIpv6StatisticTx(streamNumber) as TrafficStreamIpv6StatisticTx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Get a <see cref="TrafficStreamIpv6StatisticTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="testNumber"><see cref="FilterTestNumber" /> to set/retrieve filtered information.</param>
        /// <param name="streamNumber"><see cref="FilterStreamNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param> 
        public static TrafficStreamIpv6StatisticTx GetInstance(FilterTestNumber testNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Test and stream together narrow the lookup further than either alone.
            TrafficStreamIpv6StatisticTx baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamIpv6StatisticTx(testNumber, streamNumber) as TrafficStreamIpv6StatisticTx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Get a <see cref="TrafficStreamIpv6StatisticTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="portNumber"><see cref="FilterPortNumber" /> to set/retrieve filtered information.</param>
        /// <param name="serviceNumber"><see cref="FilterServiceNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param> 
        public static TrafficStreamIpv6StatisticTx GetInstance(FilterPortNumber portNumber, FilterServiceNumber serviceNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The stream is chosen by service number on the given port instead of by stream
            // number.
            TrafficStreamIpv6StatisticTx baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamIpv6StatisticTx(portNumber, serviceNumber) as TrafficStreamIpv6StatisticTx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Global address state.
        /// </summary>
        public EIpv6AddressState SourceGlobalAddressState
        {
            get
            {
                // Read through on each call, so two reads can differ while traffic runs.
                return this.comObject.SourceGlobalAddressState;
            }
        }

        /// <summary>
        /// Link local address state.
        /// </summary>
        public EIpv6AddressState SourceLinkLocalAddressState
        {
            get
            {
                return this.comObject.SourceLinkLocalAddressState;
            }
        }

        /// <summary>
        /// Defautl gateway address state.
        /// </summary>
        public EIpv6NeighborState DefaultGatewayAddressState
        {
            get
            {
                // Unlike the two source states, this reports a neighbor state, so it uses
                // EIpv6NeighborState rather than EIpv6AddressState.
                return this.comObject.DefaultGatewayAddressState;
            }
        }

        /// <summary>
        /// Static creator that builds this wrapper from a raw COM object and reports the wrapper
        /// type.
        /// </summary>
        private static IBaseObjectCreatable m_baseObjectCreatable = new TrafficStreamIpv6StatisticTxCreator();
        /// <summary>
        /// TrafficStreamIpv6StatisticTxCreator
        /// </summary>
        public class TrafficStreamIpv6StatisticTxCreator : IBaseObjectCreatable
        {
            /// <summary>
            /// Creatable object
            /// </summary>
            /// <param name="comObject">COM object.</param>
            /// <returns>Base COM object.</returns>
            public IBaseObject Create(object comObject)
            {
                // Goes through the object constructor, so the cast there decides whether creation
                // succeeds.
                return new TrafficStreamIpv6StatisticTx(comObject);
            }

            /// <summary>
            /// Type getter
            /// </summary>
            /// <returns>Object type.</returns>
            public Type GetWrapperType()
            {
                return typeof(TrafficStreamIpv6StatisticTx);
            }
        }
    }
}

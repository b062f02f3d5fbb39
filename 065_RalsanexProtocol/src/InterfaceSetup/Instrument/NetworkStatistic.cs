using System;

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
    /// <summary>
    ///  Instrument WrapperAssembly for INetworkStatistic.
    /// </summary>
    /// <remarks>
    ///   This class is automatically generated. <br/>
    ///   Do not modify this file. Any changes to this file will be lost on next code generation.
    /// </remarks>
    public class NetworkStatistic : BaseObject, INetworkStatistic
    {
        /// <summary>
        /// Implementation of IBaseObjectCreatable for wrapping inherited BaseObject interface,
        /// allows correct wrapper's base constructor to be called from Colony.
        /// </summary>
        public class NetworkStatisticCreator : IBaseObjectCreatable
        {
            public IBaseObject Create(object comObject)
            {
                return new NetworkStatistic(comObject);
            }

            public Type  GetWrapperType()
            {
                return typeof(NetworkStatistic);
            }
        }

        /// <summary>
        /// Static instance of NetworkStatisticCreator to be used when a direct call is made
        /// on the colony such as:
        /// EventHander newEventHandler = myColony.AddEventHandler(myObject, myType.ObjectCreator);
        /// </summary>
        private static IBaseObjectCreatable m_baseObjectCreatable = new NetworkStatisticCreator();

        private readonly INetworkStatistic comObject;

        /// <summary>
        /// This overload passes the object to base uncast, unlike the typed overload, which casts
        /// to IBaseObject.
        /// </summary>
        internal NetworkStatistic (object comObject) : base(comObject)
		{
			this.comObject = (INetworkStatistic)comObject;
		}

        internal NetworkStatistic (INetworkStatistic comObject) : base((IBaseObject)comObject)
		{
			this.comObject = comObject;
		}

        /// <summary>
        /// Gets an instance of BaseObject from path and handles cache functionality.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static INetworkStatistic GetInstanceWithPath(ProtocolInstrument instrument, string path)
        {
            // The instrument looks up the wrapper by path and may return a cached one; the creator
            // is used only when it has to be built.
            NetworkStatistic d = instrument.GetInterfaceInstance(path, m_baseObjectCreatable) as NetworkStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<NetworkStatistic>(d, instrument);
        }

        /// <summary>
        /// The proxied instance is registered for notifications before it is returned, so the
        /// caller receives it already registered.
        /// </summary>
        public static INetworkStatistic GetInstanceWithPathAndRegister(ProtocolInstrument instrument, string path, ISafeObjectNotification safeObjectNotification)
        {
            INetworkStatistic val = GetInstanceWithPath(instrument, path);
            safeObjectNotification.Register((IBaseObjectNotification)val);
            return val;
        }

        /// <summary>
        /// Kept for existing callers; it only wraps the port in FilterPortNumber and forwards.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static NetworkStatistic GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

        public static NetworkStatistic GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The filter overloads differ only in which factory lookup they call: by port, by test
            // or unfiltered.
            NetworkStatistic d = factoryProvider.InterfaceFactory.GetNetworkStatistic(portNumber) as NetworkStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<NetworkStatistic>(d, factoryProvider.InterfaceFactory.Instrument);
        }

        public static NetworkStatistic GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            NetworkStatistic d = factoryProvider.InterfaceFactory.GetNetworkStatistic(testNumber) as NetworkStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<NetworkStatistic>(d, factoryProvider.InterfaceFactory.Instrument);
        }

        public static NetworkStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            NetworkStatistic d = factoryProvider.InterfaceFactory.GetNetworkStatistic() as NetworkStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<NetworkStatistic>(d, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        ///  Get or Set the property Ipv6SourceLinkLocalAddressState.
        /// </summary>
        public EIpv6AddressState Ipv6SourceLinkLocalAddressState
        {
            get { return comObject.Ipv6SourceLinkLocalAddressState; }
            set { comObject.Ipv6SourceLinkLocalAddressState = value; }
        }

        /// <summary>
        ///  Get or Set the property Ipv6SourceGlobalAddressState.
        /// </summary>
        public EIpv6AddressState Ipv6SourceGlobalAddressState
        {
            get { return comObject.Ipv6SourceGlobalAddressState; }
            set { comObject.Ipv6SourceGlobalAddressState = value; }
        }

        /// <summary>
        ///  Get or Set the property Ipv6DefaultGatewayAddressState.
        /// </summary>
        public EIpv6NeighborState Ipv6DefaultGatewayAddressState
        {
            get { return comObject.Ipv6DefaultGatewayAddressState; }
            set { comObject.Ipv6DefaultGatewayAddressState = value; }
        }
    }
}

using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    /// <summary>
    /// Controls the Traffic Stream Transmit Destination Mac Address Statistics on an Instrument.
    /// </summary>
    public class TrafficStreamMacStatisticTx : BaseObject, ITrafficStreamMacStatisticTx
    {
        private readonly ITrafficStreamMacStatisticTx comObject;

        /// <summary>
        /// Accepts an untyped COM object and casts it to ITrafficStreamMacStatisticTx. An object
        /// that does not implement that interface throws InvalidCastException here, before any
        /// state is stored.
        /// </summary>
        internal TrafficStreamMacStatisticTx( object comObject )
            : base( (IBaseObject)(ITrafficStreamMacStatisticTx)comObject )
        {
            // The same cast repeated for the field, so the base class and this wrapper hold the
            // same COM object.
            this.comObject = (ITrafficStreamMacStatisticTx)comObject;
        }

        /// <summary>
        /// Typed overload, used when the caller already holds the interface, so only the
        /// IBaseObject cast is needed.
        /// </summary>
        internal TrafficStreamMacStatisticTx( ITrafficStreamMacStatisticTx comObject )
            : base( (IBaseObject)comObject )
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Gets the instance of TrafficStreamMacStatisticTx object on the specified port and stream.
        /// </summary>
        /// <param name="portNumber">The port number to get the object from.</param>
        /// <param name="streamNumber">The stream number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamMacStatisticTx.</returns>
        [Obsolete( "Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.", false )]
        public static TrafficStreamMacStatisticTx GetInstance( uint portNumber, uint streamNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // Kept only for older callers. It wraps the raw numbers in their filter types and
            // forwards them, so both overloads resolve through the same factory call.
            return GetInstance( new FilterPortNumber( portNumber ), new FilterStreamNumber( streamNumber ), factoryProvider );
        }

        /// <summary>
        /// Gets the instance of TrafficStreamMacStatisticTx object on the receive port with specified stream.
        /// </summary>
        /// <param name="streamNumber">The stream number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamMacStatisticTx.</returns>
        [Obsolete( "Should use GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.", false )]
        public static TrafficStreamMacStatisticTx GetInstance( uint streamNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // Same forwarding as the port-and-stream overload, with no port number given.
            return GetInstance( new FilterStreamNumber( streamNumber ), factoryProvider );
        }

        /// <summary>
        /// Gets the instance of TrafficStreamMacStatisticTx object on the specified port and stream.
        /// </summary>
        /// <param name="portNumber">The port number to get the object from.</param>
        /// <param name="streamNumber">The stream number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamMacStatisticTx.</returns>
        public static TrafficStreamMacStatisticTx GetInstance( FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // The 'as' cast yields null when the factory returns an object that is not a
            // TrafficStreamMacStatisticTx. That null goes on to the proxy wrap unchanged.
            TrafficStreamMacStatisticTx trafficStreamMacStatisticTx = factoryProvider.InterfaceFactory.GetTrafficStreamMacStatisticTx( portNumber, streamNumber ) as TrafficStreamMacStatisticTx;

            // Callers receive the event-proxy wrapper tied to the factory's Instrument, not the
            // bare object returned by the factory.
            return WrapBaseObjectInEventProxy<TrafficStreamMacStatisticTx>( trafficStreamMacStatisticTx, factoryProvider.InterfaceFactory.Instrument );
        }

        /// <summary>
        /// Gets the instance of TrafficStreamMacStatisticTx object on the test of form with specified test type and stream.
        /// </summary>
        /// <param name="testNumber">The test number to get the object from.</param>
        /// <param name="streamNumber">The stream number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamMacStatisticTx.</returns>
        public static TrafficStreamMacStatisticTx GetInstance( FilterTestNumber testNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // Looks up the object by test number and stream instead of port and stream. The null
            // behaviour of the 'as' cast is the same as in the port overload.
            TrafficStreamMacStatisticTx trafficStreamMacStatisticTx = factoryProvider.InterfaceFactory.GetTrafficStreamMacStatisticTx( testNumber, streamNumber ) as TrafficStreamMacStatisticTx;

            return WrapBaseObjectInEventProxy<TrafficStreamMacStatisticTx>( trafficStreamMacStatisticTx, factoryProvider.InterfaceFactory.Instrument );
        }

        /// <summary>
        /// Gets the instance of TrafficStreamMacStatisticTx object on the test of form with specified test type and stream at index 0.
        /// </summary>
        /// <param name="testNumber">The test number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamMacStatisticTx.</returns>
        public static TrafficStreamMacStatisticTx GetInstance( FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // No stream filter is passed here; the factory alone chooses which stream of the test
            // is returned.
            TrafficStreamMacStatisticTx trafficStreamMacStatisticTx = factoryProvider.InterfaceFactory.GetTrafficStreamMacStatisticTx( testNumber ) as TrafficStreamMacStatisticTx;

            return WrapBaseObjectInEventProxy<TrafficStreamMacStatisticTx>( trafficStreamMacStatisticTx, factoryProvider.InterfaceFactory.Instrument );
        }

        /// <summary>
        /// Gets the instance of TrafficStreamMacStatisticTx object on the receive port with specified stream.
        /// </summary>
        /// <param name="streamNumber">The stream number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamMacStatisticTx.</returns>
        public static TrafficStreamMacStatisticTx GetInstance( FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // Only the stream is given; the factory chooses the port.
            TrafficStreamMacStatisticTx trafficStreamMacStatisticTx = factoryProvider.InterfaceFactory.GetTrafficStreamMacStatisticTx( streamNumber ) as TrafficStreamMacStatisticTx;

            return WrapBaseObjectInEventProxy<TrafficStreamMacStatisticTx>( trafficStreamMacStatisticTx, factoryProvider.InterfaceFactory.Instrument );
        }

        /// <summary>
        /// Gets the instance of TrafficStreamMacStatisticTx object on the service loop with specified stream.
        /// </summary>
        /// <param name="portNumber">The port number to get the object from.</param>
        /// <param name="serviceNumber">The service number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamMacStatisticTx.</returns>
        public static TrafficStreamMacStatisticTx GetInstance( FilterPortNumber portNumber, FilterServiceNumber serviceNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // Looks up the object by port and service number, so the service overload reaches the
            // same wrapper type as the stream overloads.
            TrafficStreamMacStatisticTx trafficStreamMacStatisticTx = factoryProvider.InterfaceFactory.GetTrafficStreamMacStatisticTx( portNumber, serviceNumber ) as TrafficStreamMacStatisticTx;

            return WrapBaseObjectInEventProxy<TrafficStreamMacStatisticTx>( trafficStreamMacStatisticTx, factoryProvider.InterfaceFactory.Instrument );
        }

        #region ITrafficStreamMacStatisticTx Members

        /// <summary>
        /// Gets the resolved destination address of the transmitted analyze stream.
        /// </summary>
        /// <value>The resolved destination address of the transmitted analyze stream.</value>
        public string ResolvedDestinationAddress
        {
            get
            {
                // Read straight from the COM object on every access, with no caching, so each read
                // reflects the instrument's current state.
                return comObject.ResolvedDestinationAddress;
            }
        }

        /// <summary>
        /// Gets the state of the resolved destination address of the transmitted analyze stream.
        /// </summary>
        /// <value>The state of the resolved destination address of the transmitted analyze stream.</value>
        public ETrafficStreamMacResolvedDestAddrState ResolvedDestinationAddressState
        {
            get
            {
                return comObject.ResolvedDestinationAddressState;
            }
        }

        /// <summary>
        /// Gets the list of the possible states of the resolved destination address of the transmitted analyze stream.
        /// </summary>
        /// <returns>The list of the possible states of the resolved destination address of the transmitted analyze stream.</returns>
        public ComTrafficStreamMacResolvedDestAddrStateList GetAvailableResolvedDestAddrStates()
        {
            // Copies the COM list into a managed list. The list constructors shown in this program
            // release the COM list after copying, so the caller never holds the COM list.
            return new TrafficStreamMacResolvedDestAddrStateList( comObject.GetAvailableResolvedDestAddrStates() );
        }

        #endregion
    }
}

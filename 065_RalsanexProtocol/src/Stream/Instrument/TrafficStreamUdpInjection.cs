/*
 * Wraps an instrument-side UDP injection setting for a traffic stream. It extends UdpOverhead, so
 * the source and destination ports come from the base, while this class keeps its own typed
 * reference to the same object. Each GetInstance overload selects the stream by a different
 * combination of port, test, service and stream filters. Each asks the provider's interface
 * factory for the object and wraps it in an event proxy tied to the factory's Instrument. The two
 * obsolete overloads taking raw uint numbers only wrap them in filter objects and delegate.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class TrafficStreamUdpInjection : UdpOverhead, ITrafficStreamUdpInjection
    {
        private readonly ITrafficStreamUdpInjection comObject;

        /// <summary>
        /// UdpOverhead first casts the object to IUdpOverhead, and it is then cast to
        /// ITrafficStreamUdpInjection here, so it must implement both or InvalidCastException is
        /// thrown.
        /// </summary>
        internal TrafficStreamUdpInjection(object comObject) :
                    base(comObject)
        {
            this.comObject = (ITrafficStreamUdpInjection)comObject;
        }

        internal TrafficStreamUdpInjection(ITrafficStreamUdpInjection comObject)
                : base(comObject)
        {
            this.comObject = comObject;
        }

        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static TrafficStreamUdpInjection GetInstance(
            uint portNumber, 
            uint streamNumber, 
            IInterfaceFactoryProvider factoryProvider)
        {
            // For example, GetInstance(1, 3, provider) becomes GetInstance(new
            // FilterPortNumber(1), new FilterStreamNumber(3), provider).
            return GetInstance(new FilterPortNumber(portNumber), new FilterStreamNumber(streamNumber), factoryProvider);
        }

        [Obsolete("Should use GetInstance(FilterStreamNumber streamNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
        public static TrafficStreamUdpInjection GetInstance(uint streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The uint is wrapped in a FilterStreamNumber, and the call goes to the stream-only
            // overload.
            return GetInstance(new FilterStreamNumber(streamNumber), factoryProvider);
        }


        public static TrafficStreamUdpInjection GetInstance(
            FilterPortNumber portNumber,
            FilterStreamNumber streamNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            // A factory result of another type becomes null through the as cast, and that null is
            // what gets wrapped; each overload below does the same.
            TrafficStreamUdpInjection baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamUdpInjection(portNumber, streamNumber) as TrafficStreamUdpInjection;
            return WrapBaseObjectInEventProxy<TrafficStreamUdpInjection>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamUdpInjection GetInstance(
            FilterTestNumber testNumber,
            FilterStreamNumber streamNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            TrafficStreamUdpInjection baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamUdpInjection(testNumber, streamNumber) as TrafficStreamUdpInjection;
            return WrapBaseObjectInEventProxy<TrafficStreamUdpInjection>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamUdpInjection GetInstance(
            FilterStreamNumber streamNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            TrafficStreamUdpInjection baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamUdpInjection(streamNumber) as TrafficStreamUdpInjection;
            return WrapBaseObjectInEventProxy<TrafficStreamUdpInjection>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }


        public static TrafficStreamUdpInjection GetInstance(
            FilterTestNumber testNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            TrafficStreamUdpInjection baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamUdpInjection(testNumber) as TrafficStreamUdpInjection;
            return WrapBaseObjectInEventProxy<TrafficStreamUdpInjection>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// This overload selects by a service number on a port instead of a stream number.
        /// </summary>
        public static TrafficStreamUdpInjection GetInstance(
            FilterPortNumber portNumber,
            FilterServiceNumber serviceNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            TrafficStreamUdpInjection baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamUdpInjection(portNumber, serviceNumber) as TrafficStreamUdpInjection;
            return WrapBaseObjectInEventProxy<TrafficStreamUdpInjection>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }
    }
}

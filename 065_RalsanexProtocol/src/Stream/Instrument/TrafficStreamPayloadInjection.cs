/*
 * Wraps a traffic stream payload injection object on top of the Payload base and keeps a typed
 * reference to it. Several GetInstance overloads locate the object through the interface factory
 * by port and stream, stream only, test only, or test and stream. Each wraps the result in an
 * event proxy tied to the factory's instrument. The obsolete overloads take raw uint numbers and
 * forward to the typed ones.
 */
#region Using directives

using System;

using Ralsanex.Kernos.Communication;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class TrafficStreamPayloadInjection : Payload, ITrafficStreamPayloadInjection
    {
        #region Fields

        /// <summary>
        /// Typed copy of the object passed to the base constructor.
        /// </summary>
        private readonly ITrafficStreamPayloadInjection comObject;

        #endregion

        #region Constructors

        #region internal TrafficStreamPayloadInjection(object comObject)

        internal TrafficStreamPayloadInjection(object comObject)
            : base(comObject)
        {
            // Throws when a non-null argument does not implement ITrafficStreamPayloadInjection.
            this.comObject = (ITrafficStreamPayloadInjection)comObject;
        }
        #endregion

        #region internal TrafficStreamPayloadInjection(ITrafficStreamPayloadInjection comObject)

        internal TrafficStreamPayloadInjection(ITrafficStreamPayloadInjection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }
        #endregion

        #endregion

        #region Methods

        #region GetInstance

        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]        
        public static TrafficStreamPayloadInjection GetInstance(uint portNumber, uint streamNumber,
			IInterfaceFactoryProvider factoryProvider)
        {
            // Wraps both numbers in their filter types, so this call behaves exactly like the
            // typed port-and-stream overload.
            return GetInstance(new FilterPortNumber(portNumber), new FilterStreamNumber(streamNumber), factoryProvider);
        }        

        [Obsolete("Should use GetInstance(FilterStreamNumber streamNumber,  IInterfaceFactoryProvider factoryProvider) instead.")]        
        public static TrafficStreamPayloadInjection GetInstance(uint streamNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            // Forwards to the stream-only overload after wrapping the number.
            return GetInstance(new FilterStreamNumber(streamNumber), factoryProvider);
        }

		public static TrafficStreamPayloadInjection GetInstance(FilterPortNumber portNumber,
			FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The as cast gives null when the factory returns another type. That null is what gets
            // wrapped.
            TrafficStreamPayloadInjection instance = factoryProvider.InterfaceFactory.GetTrafficStreamPayloadInjection(
                portNumber, streamNumber) as TrafficStreamPayloadInjection;

            return WrapBaseObjectInEventProxy<TrafficStreamPayloadInjection>(instance, factoryProvider.InterfaceFactory.Instrument); 
        }        

        public static TrafficStreamPayloadInjection GetInstance(FilterStreamNumber streamNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            // Same pattern as above with the factory's stream-only lookup.
            TrafficStreamPayloadInjection instance = factoryProvider.InterfaceFactory.GetTrafficStreamPayloadInjection(
                streamNumber) as TrafficStreamPayloadInjection;

            return WrapBaseObjectInEventProxy<TrafficStreamPayloadInjection>(instance, factoryProvider.InterfaceFactory.Instrument); 
        }

		public static TrafficStreamPayloadInjection GetInstance(FilterTestNumber testNumber,
			IInterfaceFactoryProvider factoryProvider)
		{
			// Looks up the object by test number alone. No port or stream is given.
			TrafficStreamPayloadInjection instance = factoryProvider.InterfaceFactory.GetTrafficStreamPayloadInjection(
				testNumber) as TrafficStreamPayloadInjection;

			return WrapBaseObjectInEventProxy<TrafficStreamPayloadInjection>(instance, factoryProvider.InterfaceFactory.Instrument); 
		}

		public static TrafficStreamPayloadInjection GetInstance(FilterTestNumber testNumber,
			FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Test-and-stream lookup. Its result is cast and wrapped like the other overloads.
			TrafficStreamPayloadInjection instance = factoryProvider.InterfaceFactory.GetTrafficStreamPayloadInjection(
				testNumber, streamNumber) as TrafficStreamPayloadInjection;

			return WrapBaseObjectInEventProxy<TrafficStreamPayloadInjection>(instance, factoryProvider.InterfaceFactory.Instrument); 
		}
		#endregion

        #endregion
    }
}

/*
 * Wraps an interop IStreamControllerThresholdInjection object on top of the BaseThresholdInjection
 * behaviour and holds the typed interface for its own use. Callers obtain instances through the
 * GetInstance overloads, which ask the provider's interface factory for an object selected by port
 * and stream, by test, by stream, or by test and stream, cast it with as, and pass it with the
 * factory's Instrument to BaseObject.WrapBaseObjectInEventProxy. The two obsolete overloads only
 * wrap raw uint numbers in FilterPortNumber and FilterStreamNumber and forward to the typed ones.
 */
#region Using Directives

using System;

using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Design.Instrument;

using Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary>
	/// This class provides an interface for using Advanced Protocol features related
	/// to controlling the stream configuration.
	/// </summary>
    public class StreamControllerThresholdInjection : BaseThresholdInjection, IStreamControllerThresholdInjection, IBaseThresholdInjection
	{
        /// <summary>
        /// Typed reference to the wrapped object, held in addition to the reference passed to the
        /// base class.
        /// </summary>
        private readonly IStreamControllerThresholdInjection comObject;

        /// <summary>
        /// Obsolete with false only warns at compile time; the call converts both numbers and
        /// forwards to the port-and-stream overload.
        /// </summary>
        [System.Obsolete("Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.", false)]
        public static StreamControllerThresholdInjection GetInstance(uint portNumber, uint streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return StreamControllerThresholdInjection.GetInstance(new FilterPortNumber(portNumber), new FilterStreamNumber(streamNumber), factoryProvider);
        }

        /// <summary>
        /// Converts the raw stream number and forwards to the stream-only overload.
        /// </summary>
        [System.Obsolete("Should use GetInstance(FilterStreamNumber streamNumber,IInterfaceFactoryProvider factoryProvider) instead.", false)]
        public static StreamControllerThresholdInjection GetInstance(uint streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return StreamControllerThresholdInjection.GetInstance(new FilterStreamNumber(streamNumber), factoryProvider);
        }

		public static StreamControllerThresholdInjection GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber,
			IInterfaceFactoryProvider factoryProvider)
		{
			// as gives null rather than an exception when the factory's result is not a
			// StreamControllerThresholdInjection, and that null is passed on to be wrapped.
			StreamControllerThresholdInjection obj = factoryProvider.InterfaceFactory.GetStreamControllerThresholdInjection(portNumber, streamNumber) as StreamControllerThresholdInjection;
			return BaseObject.WrapBaseObjectInEventProxy<StreamControllerThresholdInjection>(obj, factoryProvider.InterfaceFactory.Instrument);
		}

		public static StreamControllerThresholdInjection GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Selects the object by test number alone.
			StreamControllerThresholdInjection obj = factoryProvider.InterfaceFactory.GetStreamControllerThresholdInjection(testNumber) as StreamControllerThresholdInjection;
			return BaseObject.WrapBaseObjectInEventProxy<StreamControllerThresholdInjection>(obj, factoryProvider.InterfaceFactory.Instrument);
		}

		public static StreamControllerThresholdInjection GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Selects the object by stream number alone, with no port or test.
			StreamControllerThresholdInjection obj = factoryProvider.InterfaceFactory.GetStreamControllerThresholdInjection(streamNumber) as StreamControllerThresholdInjection;
			return BaseObject.WrapBaseObjectInEventProxy<StreamControllerThresholdInjection>(obj, factoryProvider.InterfaceFactory.Instrument);
		}

		public static StreamControllerThresholdInjection GetInstance(FilterTestNumber testNumber,
			FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Selects the object by both test and stream number.
			StreamControllerThresholdInjection obj = factoryProvider.InterfaceFactory.GetStreamControllerThresholdInjection(testNumber, streamNumber) as StreamControllerThresholdInjection;
			return BaseObject.WrapBaseObjectInEventProxy<StreamControllerThresholdInjection>(obj, factoryProvider.InterfaceFactory.Instrument);
		}

		#region Private constructors

		/// <summary>
		/// Casting to IStreamControllerThresholdInjection first means an object lacking that
		/// interface fails with InvalidCastException before the base constructor runs.
		/// </summary>
		internal StreamControllerThresholdInjection(object comObject)
			: base((IBaseThresholdInjection)(IStreamControllerThresholdInjection)comObject)
		{
			this.comObject = (IStreamControllerThresholdInjection)comObject;
		}

		/// <summary>
		/// Used when the caller already holds the typed interface, so no casts are needed.
		/// </summary>
		internal StreamControllerThresholdInjection(IStreamControllerThresholdInjection comObject)
			: base(comObject)
		{
			this.comObject = comObject;
		}

        #endregion
	}
}

/*
 * Wraps an instrument-side cable-test threshold injection object and hands out instances through
 * static GetInstance overloads. Each overload asks the provider's interface factory for the
 * object, selected by test number, port number or neither, casts it to this class and returns it
 * as wrapped by BaseObject.WrapBaseObjectInEventProxy together with the factory's instrument.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.ExpertMode.Instrument;

namespace Ralsanex.Protocol.CableTest.Instrument
{
    public class CableTestThresholdInjection : BaseThresholdInjection, ICableTestThresholdInjection
    {
        /// <summary>
        /// Typed view of the same object handed to the base constructor.
        /// </summary>
        readonly ICableTestThresholdInjection comObject;

        /// <summary>
        /// The base constructor runs first; the cast in the body then throws InvalidCastException
        /// if the object lacks ICableTestThresholdInjection.
        /// </summary>
        internal CableTestThresholdInjection(object comObject)
            : base(comObject)
        {
            this.comObject = (ICableTestThresholdInjection)comObject;
        }

        public CableTestThresholdInjection(ICableTestThresholdInjection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        public static CableTestThresholdInjection GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The as-cast gives null when the factory returns some other type, and that null is
            // what reaches the proxy wrapper.
            CableTestThresholdInjection instance = factoryProvider.InterfaceFactory.GetCableTestThresholdInjection(testNumber) as CableTestThresholdInjection;
            return BaseObject.WrapBaseObjectInEventProxy(instance, factoryProvider.InterfaceFactory.Instrument);
        }

        public static CableTestThresholdInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            CableTestThresholdInjection instance = factoryProvider.InterfaceFactory.GetCableTestThresholdInjection() as CableTestThresholdInjection;
            return BaseObject.WrapBaseObjectInEventProxy(instance, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Kept for callers holding a raw uint; it only converts it to FilterPortNumber and
        /// delegates.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
        public static CableTestThresholdInjection GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

        public static CableTestThresholdInjection GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            CableTestThresholdInjection instance = factoryProvider.InterfaceFactory.GetCableTestThresholdInjection(portNumber) as CableTestThresholdInjection;
            return BaseObject.WrapBaseObjectInEventProxy(instance, factoryProvider.InterfaceFactory.Instrument);
        }
    }
}

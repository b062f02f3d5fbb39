/*
 * Wraps a COM stream threshold injection and offers GetInstance overloads that select it by port,
 * stream and test number filters. Each filter-based overload asks the interface factory for the
 * object with its filters, casts the result with as, and wraps it in an event proxy bound to the
 * factory's instrument. The obsolete overloads take raw uint numbers, turn them into filter
 * objects and delegate, so they behave exactly like the overload they call. The constructors give
 * the COM object to BaseThresholdInjection and keep a typed reference for forwarding.
 */
using System;

using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    /// <seealso cref="Ralsanex.Protocol.Instrument.Interop.IStreamThresholdInjection"/>
    /// <seealso cref="Ralsanex.Protocol.Instrument.Interop.ComStreamThresholdInjection"/>
    public class StreamThresholdInjection : BaseThresholdInjection, IStreamThresholdInjection
    {
        /// <summary>Gets StreamThresholdInjection from server, belonging to port and stream number</summary>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static StreamThresholdInjection GetInstance(uint portNumber,
            uint streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // Wraps both numbers in FilterPortNumber and FilterStreamNumber and hands them to the
            // port-and-stream filter overload.
            return GetInstance(new Design.Instrument.FilterPortNumber(portNumber),
                new Design.Instrument.FilterStreamNumber(streamNumber), factoryProvider);
        }

        /// <summary>Gets StreamThresholdInjection from server, belonging to stream number</summary>
        [Obsolete("Should use GetInstance(FilterStreamNumber streamNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
        public static StreamThresholdInjection GetInstance(uint streamNumber,
            Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // A lone uint is always taken as a stream number, never as a test number.
            return GetInstance(new Design.Instrument.FilterStreamNumber(streamNumber), factoryProvider);
        }

        /// <summary>Gets StreamThresholdInjection from server, belonging to port and stream number</summary>
        public static StreamThresholdInjection GetInstance(Design.Instrument.FilterPortNumber portNumber,
            Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // Selects by port and stream; if the factory returns a different type, the as cast
            // gives null instead of throwing.
            StreamThresholdInjection result = factoryProvider.InterfaceFactory.GetStreamThresholdInjection(portNumber,
                streamNumber) as StreamThresholdInjection;
            return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<StreamThresholdInjection>(result, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>Gets StreamThresholdInjection from server, belonging to test and matching filters</summary>
        public static StreamThresholdInjection GetInstance(Design.Instrument.FilterTestNumber testNumber,
            Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // Selects by test number alone, with no stream or port filter.
            StreamThresholdInjection result = factoryProvider.InterfaceFactory.GetStreamThresholdInjection(testNumber)
                as StreamThresholdInjection;
            return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<StreamThresholdInjection>(result, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>Gets StreamThresholdInjection from server, belonging to matching filters</summary>
        public static StreamThresholdInjection GetInstance(Design.Instrument.FilterStreamNumber streamNumber,
            Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // Selects by stream number only, with no port or test filter.
            StreamThresholdInjection result = factoryProvider.InterfaceFactory.GetStreamThresholdInjection(streamNumber)
                as StreamThresholdInjection;
            return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<StreamThresholdInjection>(result, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>Gets StreamThresholdInjection from server, belonging to test, stream and matching filters</summary>
        public static StreamThresholdInjection GetInstance(Design.Instrument.FilterTestNumber testNumber,
            Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // Combines test and stream filters in one factory call, then wraps the result in the
            // same way as the other overloads.
            StreamThresholdInjection result = factoryProvider.InterfaceFactory.GetStreamThresholdInjection(testNumber,
                streamNumber) as StreamThresholdInjection;
            return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<StreamThresholdInjection>(result, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// the COM object to which the calls are forwarded
        /// </summary>
        private readonly IStreamThresholdInjection comObject;

        /// <summary>
        /// The argument is cast before the base constructor runs, so an object that is not
        /// IStreamThresholdInjection throws InvalidCastException before any base state is set.
        /// </summary>
        internal StreamThresholdInjection(object comObject)
            : base((IStreamThresholdInjection)comObject)
        {
            this.comObject = (IStreamThresholdInjection)comObject;
        }

        /// <summary>
        /// Used when the caller already holds the typed interface, so no cast is needed.
        /// </summary>
        internal StreamThresholdInjection(IStreamThresholdInjection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }
    }
}

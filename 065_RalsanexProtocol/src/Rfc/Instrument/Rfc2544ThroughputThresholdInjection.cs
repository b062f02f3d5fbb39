/*
 * Wraps an IRFC2544ThroughputThresholdInjection COM object on top of BaseThresholdInjection,
 * adding no members of its own beyond construction and lookup. GetInstance asks the provider's
 * interface factory for the injection selected by flow number and frame size, or by frame size
 * alone. It then wraps the result in an event proxy tied to the factory's instrument and casts the
 * proxy back to this type.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.ExpertMode.Instrument;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    public class Rfc2544ThroughputThresholdInjection : BaseThresholdInjection, IRFC2544ThroughputThresholdInjection
    {
        private readonly IRFC2544ThroughputThresholdInjection comObject;

        /// <summary>
        /// The base constructor runs first; the cast afterwards throws InvalidCastException if the
        /// object does not implement the interface.
        /// </summary>
        internal Rfc2544ThroughputThresholdInjection(object comObject)
            : base(comObject)
        {
            this.comObject = (IRFC2544ThroughputThresholdInjection)comObject;
        }


        /// <summary>
        /// Typed overload; no cast is needed.
        /// </summary>
        internal Rfc2544ThroughputThresholdInjection(IRFC2544ThroughputThresholdInjection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        [Obsolete("Should use GetInstance(FilterFlowNumber, FilterFrameSizeNumber, ProtocolInstrument) instead.")]
        public static Rfc2544ThroughputThresholdInjection GetInstance(uint flowNumber, uint frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Raw numbers become FilterFlowNumber and FilterFrameSize before delegating to the
            // typed overload.
            return GetInstance(new FilterFlowNumber(flowNumber), new FilterFrameSize(frameSizeNumber), factoryProvider);
        }

        public static Rfc2544ThroughputThresholdInjection GetInstance(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
           
            // The "as" cast yields null for any other returned type, and that null is handed to
            // the proxy wrapper.
            var baseObject = factoryProvider.InterfaceFactory.GetRfc2544ThroughputThresholdInjection(flowNumber, frameSizeNumber) as Rfc2544ThroughputThresholdInjection;

            // The direct cast throws InvalidCastException unless the proxy is of this type.
            return (Rfc2544ThroughputThresholdInjection)BaseObject.WrapBaseObjectInEventProxy<Rfc2544ThroughputThresholdInjection>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static Rfc2544ThroughputThresholdInjection GetInstance(FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Same steps as the flow and frame size overload, selected by frame size only.
            var baseObject = factoryProvider.InterfaceFactory.GetRfc2544ThroughputThresholdInjection(frameSizeNumber) as Rfc2544ThroughputThresholdInjection;

            return (Rfc2544ThroughputThresholdInjection)BaseObject.WrapBaseObjectInEventProxy<Rfc2544ThroughputThresholdInjection>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }
    }
}

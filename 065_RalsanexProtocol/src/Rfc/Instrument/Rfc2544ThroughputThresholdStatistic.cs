/*
 * Provides a threshold statistic for RFC 2544 throughput tests, built on BaseThresholdStatistic
 * and holding the matching COM interface. The static GetInstance overloads ask the interface
 * factory for the statistic selected by flow and frame size, or by frame size alone. Each passes
 * the result to WrapBaseObjectInEventProxy with the factory's instrument. The obsolete overload
 * and the two-filter overload hide base GetInstance methods with new.
 */
using System;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    using Instrument = Ralsanex.Protocol.Instrument;

    public class Rfc2544ThroughputThresholdStatistic : ExpertMode.Instrument.BaseThresholdStatistic, Instrument.Interop.IRFC2544ThroughputThresholdStatistic
    {
        private readonly Instrument.Interop.IRFC2544ThroughputThresholdStatistic comObject;

        /// <summary>
        /// Passes the untyped object straight to the base constructor and casts it here to the
        /// throughput interface; the typed constructor below casts to IBaseThresholdStatistic for
        /// the base instead.
        /// </summary>
        internal Rfc2544ThroughputThresholdStatistic(object comObject)
            : base(comObject)
        {
            this.comObject = (Instrument.Interop.IRFC2544ThroughputThresholdStatistic)comObject;
        }

        internal Rfc2544ThroughputThresholdStatistic(Instrument.Interop.IRFC2544ThroughputThresholdStatistic comObject)
            : base((Instrument.Interop.IBaseThresholdStatistic)comObject)
        {
            this.comObject = comObject;
        }


        /// <summary>
        /// Wraps the raw numbers in FilterFlowNumber and FilterFrameSize and forwards to the
        /// filter-typed overload, so both entry points share one factory lookup.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterFlowNumber, FilterFrameSizeNumber, ProtocolInstrument) instead.")]
        public new static Rfc2544ThroughputThresholdStatistic GetInstance(UInt32 flowNumber, UInt32 frameSizeNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new Design.Instrument.FilterFlowNumber(flowNumber),
                               new Design.Instrument.FilterFrameSize(frameSizeNumber),
                               factoryProvider);
        }

        public new static Rfc2544ThroughputThresholdStatistic GetInstance(Design.Instrument.FilterFlowNumber flowNumber, Design.Instrument.FilterFrameSize frameSizeNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // A factory result that is not this class becomes null through the as cast before it
            // reaches the proxy wrapper.
            var rfc2544ThroughputThresholdStatistic = factoryProvider.InterfaceFactory.GetRfc2544ThroughputThresholdStatistic(flowNumber, frameSizeNumber) as Rfc2544ThroughputThresholdStatistic;

            return WrapBaseObjectInEventProxy<Rfc2544ThroughputThresholdStatistic>(rfc2544ThroughputThresholdStatistic, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Selects by frame size only, with no flow number; unlike the other overloads, this one
        /// carries no new modifier.
        /// </summary>
        public static Rfc2544ThroughputThresholdStatistic GetInstance(Design.Instrument.FilterFrameSize frameSizeNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            var rfc2544ThroughputThresholdStatistic = factoryProvider.InterfaceFactory.GetRfc2544ThroughputThresholdStatistic(frameSizeNumber) as Rfc2544ThroughputThresholdStatistic;

            return WrapBaseObjectInEventProxy<Rfc2544ThroughputThresholdStatistic>(rfc2544ThroughputThresholdStatistic, factoryProvider.InterfaceFactory.Instrument);
        }
    }
}

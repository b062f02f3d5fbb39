/*
 * Wraps the instrument's RFC 2544 latency threshold statistic on top of the shared
 * threshold-statistic base. The GetInstance overloads ask the provider's interface factory for the
 * statistic, selected either by flow and frame size or by frame size alone. They hand the result
 * to WrapBaseObjectInEventProxy together with the factory's instrument.
 */
using System;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    /// <summary>
    /// Handle a IRFC2544LatencyThresholdStatistic.
    /// </summary>
    public class Rfc2544LatencyThresholdStatistic : ExpertMode.Instrument.BaseThresholdStatistic, IRFC2544LatencyThresholdStatistic
    {
        /// <summary>
        /// Typed view of the same object that is passed to the base constructor.
        /// </summary>
        private readonly IRFC2544LatencyThresholdStatistic comObject;

        #region Constructor

        internal Rfc2544LatencyThresholdStatistic(object comObject)
            : base(comObject)
        {
            this.comObject = (IRFC2544LatencyThresholdStatistic)comObject;
        }

        internal Rfc2544LatencyThresholdStatistic(IRFC2544LatencyThresholdStatistic comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #endregion

        /// <summary>
        /// Converts the raw numbers into filter objects and delegates to the filter-based overload,
        /// so both paths return the same kind of wrapped object.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterFlowNumber, FilterFrameSizeNumber, ProtocolInstrument) instead.")]
        public static Rfc2544LatencyThresholdStatistic GetInstance(uint flowNumber, uint frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new FilterFlowNumber(flowNumber), new FilterFrameSize(frameSizeNumber), factoryProvider);
        }

        public static Rfc2544LatencyThresholdStatistic GetInstance(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The as cast yields null when the factory returns anything other than this wrapper
            // type. That null is passed on unchanged to WrapBaseObjectInEventProxy.
            Rfc2544LatencyThresholdStatistic comObject = factoryProvider.InterfaceFactory.GetRfc2544LatencyThresholdStatistic(flowNumber, frameSizeNumber) as Rfc2544LatencyThresholdStatistic;

            return WrapBaseObjectInEventProxy<Rfc2544LatencyThresholdStatistic>(comObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static Rfc2544LatencyThresholdStatistic GetInstance(FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            Rfc2544LatencyThresholdStatistic comObject = factoryProvider.InterfaceFactory.GetRfc2544LatencyThresholdStatistic(frameSizeNumber) as Rfc2544LatencyThresholdStatistic;

            return WrapBaseObjectInEventProxy<Rfc2544LatencyThresholdStatistic>(comObject, factoryProvider.InterfaceFactory.Instrument);
        }

    }

}

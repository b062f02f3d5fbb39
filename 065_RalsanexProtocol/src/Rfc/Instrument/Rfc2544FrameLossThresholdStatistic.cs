/*
 * Gives a typed handle to an RFC 2544 frame-loss threshold statistic COM object; its behaviour
 * comes from BaseThresholdStatistic, which receives the same object. GetInstance overloads ask the
 * interface factory for it by flow and frame size or by frame size alone, cast the result and wrap
 * it with WrapBaseObjectInEventProxy.
 */
namespace Ralsanex.Protocol.Rfc.Instrument
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class Rfc2544FrameLossThresholdStatistic : Ralsanex.Protocol.ExpertMode.Instrument.BaseThresholdStatistic, Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossThresholdStatistic {
        #region Fields (1)

        /// <summary>
        /// Typed view of the object also held by the base class.
        /// </summary>
        private readonly Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossThresholdStatistic comObject;

        #endregion Fields

        #region Constructors (2)

        [System.Obsolete("Should use GetInstance(FilterFlowNumber, FilterFrameSizeNumber, ProtocolInstrument) instead.")]
        public static Rfc2544FrameLossThresholdStatistic GetInstance(uint flowNumber, uint frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Wraps the raw numbers as FilterFlowNumber and FilterFrameSize and uses the typed
            // overload.
            return GetInstance(new FilterFlowNumber(flowNumber), new FilterFrameSize(frameSizeNumber), factoryProvider);
        }

        public static Rfc2544FrameLossThresholdStatistic GetInstance(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The as cast turns a factory result of any other type into null before wrapping.
            Rfc2544FrameLossThresholdStatistic thresholdStatistic = factoryProvider.InterfaceFactory.GetRfc2544FrameLossThresholdStatistic(flowNumber, frameSizeNumber) as Rfc2544FrameLossThresholdStatistic;

            return WrapBaseObjectInEventProxy(thresholdStatistic, factoryProvider.InterfaceFactory.Instrument);
        }

        public static Rfc2544FrameLossThresholdStatistic GetInstance(FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            Rfc2544FrameLossThresholdStatistic thresholdStatistic = factoryProvider.InterfaceFactory.GetRfc2544FrameLossThresholdStatistic(frameSizeNumber) as Rfc2544FrameLossThresholdStatistic;

            return WrapBaseObjectInEventProxy(thresholdStatistic, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// The base constructor gets the object first; the cast here then throws
        /// InvalidCastException if it lacks IRFC2544FrameLossThresholdStatistic.
        /// </summary>
        internal Rfc2544FrameLossThresholdStatistic(object comObject)
            : base(comObject)
        {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossThresholdStatistic)comObject;
        }

        internal Rfc2544FrameLossThresholdStatistic(Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossThresholdStatistic comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #endregion Constructors
    }
}

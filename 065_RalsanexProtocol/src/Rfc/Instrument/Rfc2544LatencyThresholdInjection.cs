/*
 * Gives a typed handle to an RFC 2544 latency threshold injection COM object, with its behaviour
 * inherited from BaseThresholdInjection, which receives the same object. GetInstance asks the
 * provider's interface factory for it by flow and frame size or by frame size alone, casts the
 * result to this class and wraps it with WrapBaseObjectInEventProxy using the factory's
 * Instrument.
 */
namespace Ralsanex.Protocol.Rfc.Instrument
{
	using Ralsanex.Protocol.Design.Instrument;
	using Ralsanex.Protocol.Instrument.Interop;

    public class Rfc2544LatencyThresholdInjection : Ralsanex.Protocol.ExpertMode.Instrument.BaseThresholdInjection, Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyThresholdInjection
	{
        #region Fields (1)

        private readonly Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyThresholdInjection comObject;

        #endregion Fields

        #region Constructors (2)

        [System.Obsolete("Should use GetInstance(FilterFlowNumber, FilterFrameSizeNumber, ProtocolInstrument) instead.")]
        public static Rfc2544LatencyThresholdInjection GetInstance(uint flowNumber, uint frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Converts the raw flow and frame size numbers to filter objects and defers to the
            // typed overload.
            return GetInstance(new FilterFlowNumber(flowNumber), new FilterFrameSize(frameSizeNumber), factoryProvider);
        }

        public static Rfc2544LatencyThresholdInjection GetInstance(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // A factory result of another type becomes null through the as cast.
            Rfc2544LatencyThresholdInjection thresholdInjection = factoryProvider.InterfaceFactory.GetRfc2544LatencyThresholdInjection(flowNumber, frameSizeNumber) as Rfc2544LatencyThresholdInjection;

            return WrapBaseObjectInEventProxy(thresholdInjection, factoryProvider.InterfaceFactory.Instrument);
        }

        public static Rfc2544LatencyThresholdInjection GetInstance(FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            Rfc2544LatencyThresholdInjection thresholdInjection = factoryProvider.InterfaceFactory.GetRfc2544LatencyThresholdInjection(frameSizeNumber) as Rfc2544LatencyThresholdInjection;

            return WrapBaseObjectInEventProxy(thresholdInjection, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// The base constructor runs with the uncast object; only afterwards does the cast to
        /// IRFC2544LatencyThresholdInjection throw if the interface is missing.
        /// </summary>
        internal Rfc2544LatencyThresholdInjection(object comObject)
            : base(comObject)
        {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyThresholdInjection)comObject;
        }

        internal Rfc2544LatencyThresholdInjection(Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyThresholdInjection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #endregion Constructors
    }
}

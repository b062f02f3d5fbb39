using System;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument
{
	/// <summary>
	/// Summary description for Rfc2544FrameLossThresholdInjection. This is just a wrapper
	/// class for the instrument COM object.
	/// </summary>
    public class Rfc2544FrameLossThresholdInjection : BaseThresholdInjection, IRFC2544FrameLossThresholdInjection
	{
        /// <summary>
        /// The COM object instance 
        /// </summary>
        private readonly IRFC2544FrameLossThresholdInjection comObject;

        /// <summary>
        /// Creator. 
        /// </summary>
        /// <param name="comObject">The COM object associated with this instance.</param>
        internal Rfc2544FrameLossThresholdInjection(object comObject)
            :base(comObject)
        {
            // The direct cast throws if the object is not an IRFC2544FrameLossThresholdInjection.
            this.comObject = (IRFC2544FrameLossThresholdInjection) comObject;
        }

        /// <summary>
        /// Creator. 
        /// This is just a convenience function.
        /// </summary>
        /// <param name="comObject">The COM object associated with this instance.</param>
        internal Rfc2544FrameLossThresholdInjection(IRFC2544FrameLossThresholdInjection comObject)
            :base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Wrapper API file method.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterFlowNumber, FilterFrameSizeNumber, ProtocolInstrument) instead.")]
        public static Rfc2544FrameLossThresholdInjection GetInstance(uint flowNumber, uint frameSizeNumber,
            IInterfaceFactoryProvider  factoryProvider)
        {
            // The frame size number is wrapped in FilterFrameSize, which keeps any uint; the 1 to
            // 10 range is not checked here.
            return GetInstance(new FilterFlowNumber(flowNumber), new FilterFrameSize(frameSizeNumber), factoryProvider);
        }

        /// <summary>
        /// The RFC2544 Frame Loss test uses an instance of this API file, created with this method.
        /// </summary>
        /// <param name="flowNumber">The Flow to filter. (valid 1-2 for EF). \n
        /// Not applicable for Generic Services and Test thread API's</param>
        /// <param name="frameSizeNumber">The Frame Size to filter. 1-10 </param>
        /// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
        public static Rfc2544FrameLossThresholdInjection GetInstance(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            // A null from the "as" cast, when the factory returns another type, is passed on to
            // the proxy wrapper.
            Rfc2544FrameLossThresholdInjection obj = factoryProvider.InterfaceFactory.
                GetRfc2544FrameLossThresholdInjection(flowNumber, frameSizeNumber) as Rfc2544FrameLossThresholdInjection;

            // Sets up an EventProxy for the object.
            return WrapBaseObjectInEventProxy(obj, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// The RFC2544 Frame Loss test uses an instance of this API file, created with this method.
        /// </summary>
        /// <param name="frameSizeNumber">The Frame Size to filter. 1-10 </param>
        /// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
        public static Rfc2544FrameLossThresholdInjection GetInstance(FilterFrameSize frameSizeNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            // With no flow number the factory picks the flow, which fits tests that have only one.
            Rfc2544FrameLossThresholdInjection obj = factoryProvider.InterfaceFactory.
                GetRfc2544FrameLossThresholdInjection(frameSizeNumber) as Rfc2544FrameLossThresholdInjection;

            // Sets up an EventProxy for the object.
            return WrapBaseObjectInEventProxy(obj, factoryProvider.InterfaceFactory.Instrument);
        }
	}
}

using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;

namespace Ralsanex.Protocol.Sdt.Instrument
{
    /// <summary>
    /// Managed wrapper for the SDT receive threshold statistic. The shared threshold members are
    /// handled by BaseThresholdStatistic through the base interface.
    /// </summary>
    public class SdtThresholdStatisticRx : BaseThresholdStatistic, ISdtThresholdStatisticRx
    {
        private readonly ISdtThresholdStatisticRx comObject;

        /// <summary>
        /// Gets an instance of this instrument.
        /// </summary>
        /// <param name="factoryProvider"></param>
        /// <param name="portNumber"></param>
        /// <returns></returns>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static SdtThresholdStatisticRx GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }


        /// <summary>
        /// Gets an instance of this instrument.
        /// </summary>
        /// <param name="factoryProvider"></param>
        /// <param name="portNumber"></param>
        /// <returns></returns>
        public static SdtThresholdStatisticRx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // If the factory returns anything other than an SdtThresholdStatisticRx, the "as" cast
            // gives null, and that null is what gets passed to the proxy wrap.
            SdtThresholdStatisticRx sdtRx = factoryProvider.InterfaceFactory.GetSdtThresholdStatisticRx(portNumber) as SdtThresholdStatisticRx;

            // wrap base object in this interface so that we bind to our COM proxy of SDT threshold statistic
            return BaseObject.WrapBaseObjectInEventProxy<SdtThresholdStatisticRx>(sdtRx, factoryProvider.InterfaceFactory.Instrument);

        }

        /// <summary>
        /// Gets an instance of this instrument.
        /// </summary>
        /// <param name="factoryProvider"></param>
        /// <returns></returns>
        public static SdtThresholdStatisticRx GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            SdtThresholdStatisticRx sdtRx = factoryProvider.InterfaceFactory.GetSdtThresholdStatisticRx() as SdtThresholdStatisticRx;

            // wrap base object in this interface so that we bind to our COM proxy of SDT threshold statistic
            return BaseObject.WrapBaseObjectInEventProxy<SdtThresholdStatisticRx>(sdtRx, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// SdtThresholdStatisticRx constructor.
        /// </summary>
        /// <param name="comObject">com object to wrap.</param>
        internal SdtThresholdStatisticRx(object comObject)
            : base((IBaseThresholdStatistic)(ISdtThresholdStatisticRx)comObject)
        {
            this.comObject = (ISdtThresholdStatisticRx)comObject;
        }

        public SdtThresholdStatisticRx(ISdtThresholdStatisticRx comObject)
            : base((IBaseThresholdStatistic)comObject)
        {
            this.comObject = comObject;
        }

    }
}

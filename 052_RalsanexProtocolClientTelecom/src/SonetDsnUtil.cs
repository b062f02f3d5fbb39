using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Implements a utility class for the Sonet and Dsn PDH application.
    /// </summary>
    public static class SonetDsnUtil
    {
        /// <summary>
        /// Determine if an interface type is a sonet/sdh rate.
        /// </summary>
        /// <param name="interfaceType">the interface type to check</param>
        /// <returns>flag to indicate if the interface is a sonet/sdh rate</returns>
        public static bool IsSonetSdhSupportedRate(InterfaceType interfaceType)
        {
            // The SONET/SDH line rates, electrical and optical.
            return (interfaceType == InterfaceType.Sts1e
                 || interfaceType == InterfaceType.Sts3e
                 || interfaceType == InterfaceType.Stm0e
                 || interfaceType == InterfaceType.Stm1e
                 || interfaceType == InterfaceType.Oc3
                 || interfaceType == InterfaceType.Oc12
                 || interfaceType == InterfaceType.Oc48
                 || interfaceType == InterfaceType.Oc192
                 || interfaceType == InterfaceType.Oc768
                 || interfaceType == InterfaceType.Stm1
                 || interfaceType == InterfaceType.Stm4
                 || interfaceType == InterfaceType.Stm16
                 || interfaceType == InterfaceType.Stm64
                 || interfaceType == InterfaceType.Stm256);
        }

        /// <summary>
        /// Determine if the rate type is a sonet/sdh rate.
        /// </summary>
        /// <param name="rateType">the rate type to check</param>
        /// <returns>flag to indicate if the rate is a sonet/sdh rate</returns>
        public static bool IsSonetSdhSupportedRate(RateType rateType)
        {
            // The SONET/SDH line rates, electrical and optical; Stm64 (130) and Stm256 (140) are
            // given by number.
            return (rateType == RateType.Stm1e
                 || rateType == RateType.Oc3
                 || rateType == RateType.Oc12
                 || rateType == RateType.Oc48
                 || rateType == RateType.Oc192
                 || rateType == RateType.Oc768
                 || rateType == RateType.Sts1e
                 || rateType == RateType.Sts3e
                 || rateType == RateType.Stm0e
                 || rateType == RateType.Stm1
                 || rateType == RateType.Stm4
                 || rateType == RateType.Stm16
                 || (int)rateType == 130
                 || (int)rateType == 140);
        }
    }
}

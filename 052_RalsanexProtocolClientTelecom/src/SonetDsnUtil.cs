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
            // Interface selections that carry a SONET/SDH line, including variants that also carry
            // PDH, DSn or other tributaries.
            return (interfaceType == InterfaceType.SonetSdhElectrical155mbps
                 || interfaceType == InterfaceType.SonetSdhElectrical155mbpsWithDualPdh
                 || interfaceType == InterfaceType.SonetSdhElectrical622mbps
                 || interfaceType == InterfaceType.SonetSdhElectrical622mbpsWithDualPdh
                 || interfaceType == InterfaceType.SonetSdhElectrical622mbpsWithSslte
                 || interfaceType == InterfaceType.SonetSdhElectrical622mbpsWith16Pdh
                 || interfaceType == InterfaceType.SonetSdhElectrical2488mbps
                 || interfaceType == InterfaceType.SonetSdhElectrical2488mbpsWithDualPdh
                 || interfaceType == InterfaceType.SonetSdhElectrical622mbpsWith6Mt
                 || interfaceType == InterfaceType.SonetSdhElectrical622mbpsWithDualDsn3Pdh
                 || interfaceType == InterfaceType.SonetSdhElectrical622mbpsWithDualPdh3
                 || interfaceType == InterfaceType.SonetSdhElectrical622mbpsWithMps
                 || interfaceType == InterfaceType.SonetSdhElectrical622mbpsWithDualPdh6
                 || interfaceType == InterfaceType.SonetSdhElectrical622mbpsWith8Pdh);
        }

        /// <summary>
        /// Determine if the rate type is a sonet/sdh rate.
        /// </summary>
        /// <param name="rateType">the rate type to check</param>
        /// <returns>flag to indicate if the rate is a sonet/sdh rate</returns>
        public static bool IsSonetSdhSupportedRate(RateType rateType)
        {
            // Rates accepted as SONET/SDH, optical and electrical from 51 to 2488 Mbps, plus two
            // raw numeric values that match no named member.
            return (rateType == RateType.OpticalClass2Rate155Mbps
                 || rateType == RateType.Optical155Mbps
                 || rateType == RateType.Optical622Mbps
                 || rateType == RateType.OpticalClass1Rate2488Mbps
                 || rateType == RateType.OpticalClass1Rate2488MbpsWithFec
                 || rateType == RateType.OpticalClass1Rate2488MbpsWithDeopsk
                 || rateType == RateType.Electrical51Mbps
                 || rateType == RateType.Electrical155Mbps
                 || rateType == RateType.Electrical622Mbps
                 || rateType == RateType.TerminationFramed622Mbps
                 || rateType == RateType.Electrical2488Mbps
                 || rateType == RateType.TerminationFramed2488Mbps
                 || (int)rateType == 130
                 || (int)rateType == 140);
        }
    }
}

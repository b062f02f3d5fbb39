/*
 * Gives the fixed number of decimal places used when displaying each kind of value. Only Length
 * depends on setup, through SetupApplication.LengthUnit; every other property returns a constant.
 */
using Ralsanex.Otdr.Seda.AppModel.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Seda.AppModel.Instrument;
using static Ralsanex.Otdr.Instrument.Instrument5700;
using static Ralsanex.Otdr.Seda.AppModel.Setup;

namespace Ralsanex.Otdr.Seda.AppModel
{
    ///<summary>
    /// Class used to compute the number of decimal needed on a king of value
    /// This class follows technical specification
    ///</summary>
    public static class SignificativeNumber
    {
        /// <summary>
        /// 0 means the value is shown with no decimal part.
        /// </summary>
        public static long WavelengthRange
        {
            get
            {
                return 0;
            }
        }

        public static long MaxDispersion
        {
            get
            {
                return 2;
            }
        }

        public static long Dispersion
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// The 4-decimal values (Slope, SlopeLambda0, CoefficientPmd, PmdSecondOrder) are shown
        /// with twice as many decimals as Dispersion or Pmd.
        /// </summary>
        public static long Slope
        {
            get
            {
                return 4;
            }
        }

        public static long CoefficientCd
        {
            get
            {
                return 2;
            }
        }

        public static long Lambda0
        {
            get
            {
                return 2;
            }
        }

        public static long SlopeLambda0
        {
            get
            {
                return 4;
            }
        }

        public static long CoefficientPmd
        {
            get
            {
                return 4;
            }
        }

        public static long Pmd
        {
            get
            {
                return 2;
            }
        }

        public static long PmdSecondOrder
        {
            get
            {
                return 4;
            }
        }

        public static long Length
        {
            get
            {
                // Feet and meter read their own properties, both 0 decimals; every other unit,
                // such as kilometer, kilofeet or mile, gets 3 decimals, e.g. 12.345.
                switch (AppModel.Setup.SetupApplication.LengthUnit)
                {
                    case SetupApplication.LengthUnits.feet:
                        return LengthFeets;
                    case SetupApplication.LengthUnits.meter:
                        return lengthMeters;
                    default:
                        return 3;
                }
            }
        }

        public static long Wavelength
        {
            get
            {
                return 0;
            }
        }

        public static long WavelengthDispersionList
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Read by Length for the feet case; changing it changes Length's result for feet.
        /// </summary>
        public static long LengthFeets
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Read by Length for the meter case.
        /// </summary>
        public static long lengthMeters
        {
            get
            {
                return 0;
            }
        }
    }
}

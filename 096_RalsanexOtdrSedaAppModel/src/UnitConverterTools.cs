/*
 * Converts measurement values between the base units held in measures and the units used for
 * display and CSV export. Each method builds its scale by passing 1 through Convert.ToUnit for
 * each unit pair and multiplies the input by the resulting ratio. The BaseUnit methods and
 * ConvertToSByMM use the reversed unit pairs for the opposite direction. Length conversions read
 * the setup's current unit on every call.
 */
using System;
using Ralsanex.Otdr.Seda.AppModel.Properties;
using static Ralsanex.Otdr.Seda.AppModel.Setup;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Otdr.Seda.AppModel
{
    ///<summary>
    /// Class providing  convertion function to export measure in CSV
    /// One fuction by export unit
    ///</summary>
    public static class UnitConverterTools
    {
        /// <summary>
        /// Factors are recomputed on each call, so these methods hold no state and depend only on
        /// Convert.ToUnit.
        /// </summary>
        public static double ConvertToPsByNm(double secondsByMeters)
        {
            double secondsPerPsFactor = Convert.ToUnit(1, Unit.Micro, Unit.ps);
            double nanometersPerMeterFactor = Convert.ToUnit(1, Unit.None, Unit.Nano);
            double returnValue = secondsByMeters * (secondsPerPsFactor / nanometersPerMeterFactor);
            return returnValue;
        }

        /// <summary>
        /// Same as ConvertToPsByNm with the kilometer factor added to the divisor for the extra
        /// per-length term.
        /// </summary>
        public static double ConvertToPsByNmKm(double secondsByMetersMeters)
        {
            double secondsPerPsFactor = Convert.ToUnit(1, Unit.Micro, Unit.ps);
            double nanometersPerMeterFactor = Convert.ToUnit(1, Unit.None, Unit.Nano);
            double metersPerKilometersFactor = Convert.ToUnit(1, Unit.None, Unit.Kilo);
            double returnValue = secondsByMetersMeters * (secondsPerPsFactor / (nanometersPerMeterFactor * metersPerKilometersFactor));
            return returnValue;
        }
        /// <summary>
        /// Divides by the nanometer factor twice, once for each per-wavelength term in the input.
        /// </summary>
        public static double ConvertToPsByNmNm(double secondsByMetersMeters)
        {
            double secondsPerPsFactor = Convert.ToUnit(1, Unit.Micro, Unit.ps);
            double nanometersPerMeterFactor = Convert.ToUnit(1, Unit.None, Unit.Nano);
            double returnValue = secondsByMetersMeters * (secondsPerPsFactor / (nanometersPerMeterFactor * nanometersPerMeterFactor));
            return returnValue;
        }

        /// <summary>
        /// Divides by length first, turning a total into a per-length value before scaling; a zero
        /// length gives an infinite or NaN result.
        /// </summary>
        public static double ConvertToSlopeDisplayUnit(double slopeBaseUnit, double length)
        {
            double secondsPerPsFactor = Convert.ToUnit(1, Unit.Micro, Unit.ps);
            double nanometersPerMeterFactor = Convert.ToUnit(1, Unit.None, Unit.Nano);
            double metersPerKilometersFactor = Convert.ToUnit(1, Unit.None, Unit.Kilo);
            double returnValue = slopeBaseUnit / length * (secondsPerPsFactor / (nanometersPerMeterFactor * nanometersPerMeterFactor * metersPerKilometersFactor));
            return returnValue;
        }

        /// <summary>
        /// Telecom fiber scales by the square root of the kilometer factor; any other coupling
        /// type, including PolarizationMaintaining and Unknown, scales by the full factor.
        /// </summary>
        public static double ConvertToPmdCoefficientDisplayUnit(double secondsBySqrtMeters, FiberCouplingType fiberCouplingType)
        {
            double convertSecondsByPs = Convert.ToUnit(1, Unit.Micro, Unit.ps);
            double convertMetersByKilometers = Convert.ToUnit(1, Unit.None, Unit.Kilo);
            double returnValue;
            if (fiberCouplingType == FiberCouplingType.Telecom)
            {
                returnValue = secondsBySqrtMeters * (convertSecondsByPs / Math.Sqrt(convertMetersByKilometers));
            }
            else
            {
                returnValue = secondsBySqrtMeters * (convertSecondsByPs / convertMetersByKilometers);
            }
            return returnValue;
        }

        /// <summary>
        /// Combines one nanometer factor with the square root of the kilometer factor.
        /// </summary>
        public static double ConvertToPsByNmSqrtKm(double secondsByMetersSqrtMeters)
        {
            double secondsPerPsFactor = Convert.ToUnit(1, Unit.Micro, Unit.ps);
            double nanometersPerMeterFactor = Convert.ToUnit(1, Unit.None, Unit.Nano);
            double metersPerKilometersFactor = Convert.ToUnit(1, Unit.None, Unit.Kilo);
            double returnValue = secondsByMetersSqrtMeters * (secondsPerPsFactor / (nanometersPerMeterFactor * Math.Sqrt(metersPerKilometersFactor)));
            return returnValue;
        }

        public static double ConvertToPsBySqrtKm(double secondsBySqrtMeters)
        {
            double convertSecondsByPs = Convert.ToUnit(1, Unit.Micro, Unit.ps);
            double convertMetersByKilometers = Convert.ToUnit(1, Unit.None, Unit.Kilo);
            double returnValue = secondsBySqrtMeters * (convertSecondsByPs / Math.Sqrt(convertMetersByKilometers));
            return returnValue;
        }

        /// <summary>
        /// ConvertToNm and ConvertToM use opposite unit pairs, None to Nano and Nano to None.
        /// </summary>
        public static double ConvertToNm(double meters)
        {
            double returnValue = Convert.ToUnit(meters, Unit.None, Unit.Nano);
            return returnValue;
        }

        public static double ConvertToPs(double meters)
        {
            double returnValue = Convert.ToUnit(meters, Unit.s, Unit.ps);
            return returnValue;
        }

        public static double ConvertToM(double nanometers)
        {
            double returnValue = Convert.ToUnit(nanometers, Unit.Nano, Unit.None);
            return returnValue;
        }

        /// <summary>
        /// Uses the reversed unit pairs of ConvertToPsByNmKm: one nanometer factor and one
        /// kilometer factor in the divisor.
        /// </summary>
        public static double ConvertToSByMM(double picosecondsByNanometersNanometers)
        {
            double convertPs = Convert.ToUnit(1, Unit.ps, Unit.Micro);
            double convertNm = Convert.ToUnit(1, Unit.Nano, Unit.None);
            double convertKm = Convert.ToUnit(1, Unit.Kilo, Unit.None);
            double returnValue = picosecondsByNanometersNanometers * (convertPs / (convertNm * convertKm));
            return returnValue;
        }

        /// <summary>
        /// Reverse of ConvertToPsByNm, built from the swapped unit pairs.
        /// </summary>
        public static double ConvertToDispersionBaseUnit(double picosecondsByNanometers)
        {
            double convertPs = Convert.ToUnit(1, Unit.ps, Unit.Micro);
            double convertNm = Convert.ToUnit(1, Unit.Nano, Unit.None);
            double returnValue = picosecondsByNanometers * (convertPs / convertNm);
            return returnValue;
        }

        /// <summary>
        /// The passing parameter slopeDisplay must be in User sefine unit (ps.nm^-2.km^-1)
        /// </summary>
        public static double ConvertToSlopeBaseUnit(double slopeDisplay)
        {
            // Reverse of the scaling in ConvertToSlopeDisplayUnit: the nanometer factor twice and
            // the kilometer factor once, with no length term.
            double convertPs = Convert.ToUnit(1, Unit.ps, Unit.Micro);
            double convertNm = Convert.ToUnit(1, Unit.Nano, Unit.None);
            double convertKm = Convert.ToUnit(1, Unit.Kilo, Unit.None);
            double returnValue = slopeDisplay * (convertPs / (convertNm * convertNm * convertKm));
            return returnValue;
        }

        /// <summary>
        /// The target unit is SetupApplication.RalsanexLengthUnit as read at call time, so a change
        /// of setup takes effect on the next call.
        /// </summary>
        public static double ConvertToLengthDisplayUnit(double lengthInMeter)
        {
            return Convert.ToUnit(lengthInMeter, Unit.None, AppModel.Setup.SetupApplication.RalsanexLengthUnit);
        }

        /// <summary>
        /// Maps the selected length unit to its localized label from Resources; a LengthUnits value
        /// with no case here throws ApplicationException instead of returning a label.
        /// </summary>
        public static string GetLengthDisplayUnit()
        {
            string unit;
            switch (AppModel.Setup.SetupApplication.LengthUnit)
            {
                case SetupApplication.LengthUnits.feet:
                    unit = Resources.UnitFeet;
                    break;
                case SetupApplication.LengthUnits.kilofeet:
                    unit = Resources.UnitKilofeet;
                    break;
                case SetupApplication.LengthUnits.kilometer:
                    unit = Resources.UnitKilometer;
                    break;
                case SetupApplication.LengthUnits.meter:
                    unit = Resources.UnitMeter;
                    break;
                case SetupApplication.LengthUnits.mile:
                    unit = Resources.UnitMiles;
                    break;
                default:
                    throw new ApplicationException("Unexpected length unit in ConvertToLengthDisplayUnit");
            }
            return unit;
        }
    }
}

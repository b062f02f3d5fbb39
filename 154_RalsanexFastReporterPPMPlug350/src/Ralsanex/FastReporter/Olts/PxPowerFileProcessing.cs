/*
 * Turns one power-meter reading from the PX1 converter into the text shown in a report.
 * GetPowerValue checks in order: validity flags first, then a missing or NaN value, and finally
 * the display unit. GetPowerUnit picks that unit from a saved user setting. The unit decides
 * whether the reading's linear or its log formatted string is used.
 */
using Com.Dorlerex.Models.Helpers;
using Com.Dorlerex.Models.Impl;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.BusinessFacade;
using Ralsanex.FastReporter.Common.Models.VO;
using Ralsanex.FastReporter.Common.Models.VO.CalibrationHistory;
using Ralsanex.FastReporter.Common.Models.VO.CalibrationHistory.Enums;
using Ralsanex.FastReporter.Common.Models.VO.Commons;
using Ralsanex.FastReporter.Common.Models.VO.Commons.Enums;
using Ralsanex.FastReporter.Common.Models.VO.OPM;
using Ralsanex.FastReporter.Common.Models.VO.Settings;
using Ralsanex.FastReporter.Olts.Models;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.Optical.PX1OpmConverter.PX1;
using com = Com.Dorlerex.Models;
using comInterfaces = Com.Dorlerex.Models.Interfaces;
using model = Ralsanex.FastReporter.Olts.Models;
using opm = Ralsanex.FastReporter.Common.Models.VO.OPM;

using Ralsanex.FastReporter.PPMPlug350.Properties;

namespace Ralsanex.FastReporter.Olts
{
    internal static class PxPowerFileProcessing
    {
        internal static string GetPowerValue(OpmReading reading)
        {
            // Validity is checked before the value, so an overrange or underrange reading shows
            // the high or low power text even when its Value is null or NaN.
            switch (reading.Validity)
            {
                case Ralsanex.Optical.PX1OpmConverter.PX1.Enums.ReadingValidity.Overrange:
                    return Properties.Resource.HighPower;
                case Ralsanex.Optical.PX1OpmConverter.PX1.Enums.ReadingValidity.Underrange:
                    return Properties.Resource.LowPower;
            }

            // The null test short-circuits, so the cast to double only runs on a value that is
            // present.
            if (reading.Value == null || double.IsNaN((double)reading.Value))
            {
                return "---";
            }

            var powerUnit = GetPowerUnit(reading);
            // Only W selects the linear string. Every other unit, including dBm, falls through to
            // the log string.
            switch (powerUnit)
            {
                case Ralsanex.Optical.PX1OpmConverter.PX1.Enums.ReadingUnit.W:
                    return OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(reading.Formatted.Linear);
            }
            return OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(reading.Formatted.Log);
        }

        /// <summary>
        /// Maps the stored integer setting to a unit. For example, a Watt setting applied to a
        /// reading taken in dBm gives W, so the linear string is shown. FromMeasurement, and any
        /// unrecognised setting value, keep the reading's own unit.
        /// </summary>
        private static Ralsanex.Optical.PX1OpmConverter.PX1.Enums.ReadingUnit GetPowerUnit(OpmReading reading)
        {
            var displayUnit = Ralsanex.FastReporter.PPMPlug350.Properties.Settings.Default.DisplayPowerUnit;
            switch (displayUnit)
            {
                case (int)Ralsanex.FastReporter.PPMPlug350.DisplayPowerUnitEnum.FromMeasurement:
                    return reading.Unit;
                case (int)Ralsanex.FastReporter.PPMPlug350.DisplayPowerUnitEnum.Watt:
                    return Ralsanex.Optical.PX1OpmConverter.PX1.Enums.ReadingUnit.W;
                case (int)Ralsanex.FastReporter.PPMPlug350.DisplayPowerUnitEnum.dBm:
                    return Ralsanex.Optical.PX1OpmConverter.PX1.Enums.ReadingUnit.dBm;
                default:
                    return reading.Unit;
            }

        }
    }
}

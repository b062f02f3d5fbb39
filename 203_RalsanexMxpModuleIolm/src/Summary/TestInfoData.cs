/*
 * Fills the test-information fields of the IOLM summary by delegating to the common summary's
 * TestInfoData, choosing unit A or B of the measurement. Calibration values are produced only for
 * units that are Module7000DInformation; a null unit or any other unit type gives an empty string.
 */
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Olm;
using Ralsanex.Otdr;

namespace Ralsanex.Mxp.Module.Iolm.Summary
{
    internal static class TestInfoData
    {
        internal static string GetComment(JobInformation info)
        {
            // Null job information gives an empty comment; otherwise the common helper limits the
            // comment's length.
            return (info != null) ? Common.Summary.TestInfoData.RestrictNumberOfCharaters(info.Comment) : string.Empty;
        }

        internal static string GetSerialNumberA(OlmMeasurement olm)
        {
            return Common.Summary.TestInfoData.GetSerialNumber(olm.UnitA);
        }

        internal static string GetSerialNumberB(OlmMeasurement olm)
        {
            return Common.Summary.TestInfoData.GetSerialNumber(olm.UnitB);
        }

        internal static string GetModelA(OlmMeasurement olm)
        {
            return Common.Summary.TestInfoData.GetModel(olm.UnitA);
        }

        internal static string GetModelB(OlmMeasurement olm)
        {
            return Common.Summary.TestInfoData.GetModel(olm.UnitB);
        }

        internal static string GetCalibrationDateTimeSpamp(UnitInformation unit)
        {
            if (unit == null || unit as Module7000DInformation == null)
                return string.Empty;
            // The last calibration date is converted by Services.GetPeriodNsFrom1970, while
            // GetCalibrationDate below formats the same date with the given metadata.
            return Services.GetPeriodNsFrom1970(((Module7000DInformation)unit).LastCalibrationDate);
        }

        internal static string GetCalibrationDate(UnitInformation unit, Metadata metadata)
        {
            if (unit == null || unit as Module7000DInformation == null)
                return string.Empty;
            return Services.FormatCalibrationDate(((Module7000DInformation)unit).LastCalibrationDate, metadata);
        }
    }
}

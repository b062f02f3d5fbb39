/*
 * Supplies OTDR summary fields: serial number and model for a trace's units A and B come from the
 * Common summary class of the same name, and calibration fields are filled only for a
 * Module7000DInformation unit, otherwise empty.
 */
using Ralsanex.Otdr;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Summary;

namespace Ralsanex.Mxp.Module.Otdr.Summary
{
    /// <summary>
    /// Shares its name with the Common summary class, so calls to that class use the global::
    /// qualifier; without it they would resolve back to this class.
    /// </summary>
    static class TestInfoData
    {
        #region internal static string GetSerialNumberA(Trace trace)
        /// <summary>
        /// The A and B methods differ only in which trace unit they pass on; a null trace throws,
        /// because its unit is read directly.
        /// </summary>
        internal static string GetSerialNumberA(Trace trace)
        {
            return global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetSerialNumber(trace.UnitA);
        }
        #endregion // internal static string GetSerialNumberA(Trace trace)

        #region internal static string GetSerialNumberB(Trace trace)
        internal static string GetSerialNumberB(Trace trace)
        {
            return global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetSerialNumber(trace.UnitB);
        }
        #endregion // internal static string GetSerialNumberB(Trace trace)

        #region internal static string GetModelA(Trace trace)
        internal static string GetModelA(Trace trace)
        {
            return global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetModel(trace.UnitA);
        }
        #endregion // internal static string GetModelA(Trace trace)

        #region internal static string GetModelB(Trace trace)
        internal static string GetModelB(Trace trace)
        {
            return global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetModel(trace.UnitB);
        }
        #endregion // internal static string GetModelB(Trace trace)

        #region internal static string GetCalibrationDateTimeSpamp(UnitInformation unit)
        /// <summary>
        /// Returns the last calibration date converted by Services.GetPeriodNsFrom1970, or an empty
        /// string for a null unit or any other unit type.
        /// </summary>
        internal static string GetCalibrationDateTimeSpamp(Ralsanex.Kernos.Optical.UnitInformation unit)
        {
            if (unit != null && unit is Module7000DInformation)
            {
                return Services.GetPeriodNsFrom1970((unit as Module7000DInformation).LastCalibrationDate);
            }
            return string.Empty;
        }
        #endregion // internal static string GetCalibrationDateTimeSpamp(UnitInformation unit)

        #region internal static string GetCalibrationDate(UnitInformation unit, Metadata metadata)
        /// <summary>
        /// Uses the same type check as the timestamp method, but formats the date with the given
        /// metadata.
        /// </summary>
        internal static string GetCalibrationDate(Ralsanex.Kernos.Optical.UnitInformation unit, Metadata metadata)
        {
            if (unit != null && unit is Module7000DInformation)
            {
                return Services.FormatCalibrationDate((unit as Module7000DInformation).LastCalibrationDate, metadata);
            }
            return string.Empty;
        }
        #endregion // internal static string GetCalibrationDate(UnitInformation unit, Metadata metadata)
    }
}

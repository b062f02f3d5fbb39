/*
 * Builds test-information strings for a summary: the job comment, serial numbers and models of
 * units A and B, calibration date in two forms, PON mode code and configuration name. Most members
 * forward directly to the common summary TestInfoData, which is aliased to avoid a clash with this
 * class's name. The rest convert values locally. Null or non-OLTS input gives empty strings,
 * except in the PON mode and unit getters.
 */
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Oltsx;
using SummaryTestInfoData = Ralsanex.Mxp.Module.Common.Summary.TestInfoData;

namespace Ralsanex.Mxp.Module.Oltsx
{
    static class TestInfoData
    {
        /// <summary>
        /// A null job info gives an empty string. Otherwise the comment is passed through the
        /// common character-limit helper.
        /// </summary>
        internal static string GetComment(JobInformation info)
        {
            if (info == null)
                return string.Empty;

            return SummaryTestInfoData.RestrictNumberOfCharaters(info.Comment);
        }

        /// <summary>
        /// The four unit getters read UnitA or UnitB with no null check, so callers must pass a
        /// non-null Measure.
        /// </summary>
        internal static string GetSerialNumberA(Measure olts)
        {
            return SummaryTestInfoData.GetSerialNumber( olts.UnitA);
        }

        internal static string GetSerialNumberB(Measure olts)
        {
            return SummaryTestInfoData.GetSerialNumber(olts.UnitB);
        }

        internal static string GetModelA(Measure olts)
        {
            return SummaryTestInfoData.GetModel(olts.UnitA);
        }

        internal static string GetModelB(Measure olts)
        {
            return SummaryTestInfoData.GetModel(olts.UnitB);
        }

        // The common summary fields, as the summary of the common module gives them.
        internal static string GetCustomerName(JobInformation info) { return SummaryTestInfoData.GetCustomerName(info); }

        internal static string GetCompanyName(JobInformation info) { return SummaryTestInfoData.GetCompanyName(info); }

        internal static string GetJobId(JobInformation info) { return SummaryTestInfoData.GetJobId(info); }

        internal static string GetCableId(CableInformation cableInfo, CustomIDCollection customIds) { return SummaryTestInfoData.GetCableId(cableInfo, customIds); }

        internal static string GetFiberId(FiberInformation fiberInfo, CustomIDCollection customIds) { return SummaryTestInfoData.GetFiberId(fiberInfo, customIds); }

        internal static string GetLocation(FiberInformation fiberInfo, CustomIDCollection customIds, bool isLocationA) { return SummaryTestInfoData.GetLocation(fiberInfo, customIds, isLocationA); }

        internal static string GetTimeStamp(System.DateTime dateTime) { return SummaryTestInfoData.GetTimeStamp(dateTime); }

        internal static string GetTestDate(System.DateTime dateTime, Metadata metadata) { return SummaryTestInfoData.GetTestDate(dateTime, metadata); }

        /// <summary>
        /// Only an OltsUnitInformation has a calibration date. Null or any other unit type gives an
        /// empty string. The result is the period from 1970 as returned by
        /// Services.GetPeriodNsFrom1970.
        /// </summary>
        internal static string GetCalibrationDateTimeStamp(UnitInformation unit)
        {
            OltsUnitInformation olts = unit as OltsUnitInformation;

            if (olts == null)
                return string.Empty;

            return Services.GetPeriodNsFrom1970(olts.CalibrationDate);
        }

        /// <summary>
        /// Uses the same type check as the timestamp getter above, but formats the date for display
        /// using the metadata.
        /// </summary>
        internal static string GetCalibrationDate(UnitInformation unit, Metadata metadata)
        {
            OltsUnitInformation olts = unit as OltsUnitInformation;

            if (olts == null)
                return string.Empty;

            return Services.FormatCalibrationDate(olts.CalibrationDate, metadata);
        }

        /// <summary>
        /// Extension method. Unlike the other getters, an unknown value gives the word
        /// "Unspecified" rather than an empty string.
        /// </summary>
        internal static string GetPonMode(this PonUnitCloserTo mainUnitCloserTo)
        {
            switch (mainUnitCloserTo)
            {
                case PonUnitCloserTo.CO:
                    return "CO";
                case PonUnitCloserTo.Premises:
                    return "Pr";
                default:
                    return "Unspecified";
            }
        }

        /// <summary>
        /// Extension method that can be called on a null reference. A null config and a null name
        /// both give an empty string, so the result is never null.
        /// </summary>
        internal static string GetConfigurationName(this OltsTestConfiguration config)
        {
            if (config == null || config.Name == null)
                return string.Empty;
            else
                return config.Name;
        }
    }
}

/*
 * Turns measurement results into the strings and states used in reports. The pass/fail helpers
 * combine a fiber inspection state with power meter results into a single MeasureState. GetStatus
 * and GetGlobalPassFail then map that state to the True, False and Unknown strings. Other helpers
 * read column names, criteria counts and dates from the measure objects; column naming relies on
 * TestInfoData for the identifier check it shares with frame labels.
 */
namespace Ralsanex.Fip.Reporting
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Globalization;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Fip.Extensions;
    using Ralsanex.Fip.Models;

    public static class ResultsData
    {
        /// <summary>
        /// These strings are what reports show for Pass, Fail and any other state.
        /// </summary>
        public const string MEASURE_STATE_TRUE = "True";
        public const string MEASURE_STATE_FALSE = "False";
        public const string MEASURE_STATE_UNKNOWN = "Unknown";

        /// <summary>
        /// NaN becomes an empty string and infinities are written as they are. Finite values are
        /// converted from Unit.mm to Unit.um through Kernos and formatted with invariant culture,
        /// so the decimal separator is always a dot.
        /// </summary>
        public static string ConvertFiberDiameter(double diameter)
        {
            if (double.IsNaN(diameter))
            {
                return string.Empty;
            }

            if (double.IsInfinity(diameter))
            {
                return diameter.ToString(CultureInfo.InvariantCulture);
            }

            double d = Ralsanex.Kernos.Convert.ToUnit(diameter, Unit.mm, Unit.um);
            return d.ToString(CultureInfo.InvariantCulture);
        }

        public static string ConvertThreshold(int threshold)
        {
            // int.MaxValue is shown as Any; every other value, negatives included, is printed as
            // its number.
            if (threshold == int.MaxValue)
            {
                return "Any";
            }
            return threshold.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Any failure decides the result. With fipState Pass and no PM results known, this returns
        /// Pass; an Unknown fipState with a passing PM result gives Pass.
        /// </summary>
        public static MeasureState GetGlobalStatus(MeasureState fipState, PMMeasure pmMeasure)
        {
            // A failed inspection decides the result at once, without looking at the power meter
            // results.
            if (fipState == MeasureState.Fail)
            {
                return fipState;
            }

            MeasureState measureState = MeasureState.Unknown;
			
			// Trace: results Unknown, Pass, Fail give Unknown, then Pass, then Fail and stop.
			// Results Unknown, Unknown leave Unknown, which becomes Pass only if fipState is Pass.
			// An empty Measures list behaves like all Unknown.
			foreach (PMMeasureData measureData in pmMeasure.Measures)
			{
				// The check on measureState is always true at this point, because the loop breaks
				// as soon as it becomes Fail.
				if (measureData.MeasureState == MeasureState.Fail && measureState != MeasureState.Fail)
				{
					measureState = MeasureState.Fail;
					break;
				}	
				if (measureData.MeasureState == MeasureState.Pass && measureState == MeasureState.Unknown)
				{
					measureState = MeasureState.Pass;
				}
			}
			
            // Reached only with fipState Pass or Unknown; a known PM result, Pass or Fail,
            // overrides fipState here.
            if (measureState == MeasureState.Unknown && fipState == MeasureState.Pass)
            {
                return fipState;
            }
            return measureState;
        }

        /// <summary>
        /// Same rule across several power meter measures. Each one is reduced with an Unknown
        /// inspection state, so only its own results count. The first failing measure stops the
        /// loop and gives Fail, and fipState Pass only fills in when every measure stayed Unknown.
        /// </summary>
        public static MeasureState GetGlobalStatus(MeasureState fipState, PMMeasureCollection pmMeasures)
        {
            if (fipState == MeasureState.Fail)
            {
                return fipState;
            }

            MeasureState measureState = MeasureState.Unknown;
			
			foreach (PMMeasure pmMeasure in pmMeasures)
			{
                MeasureState pmState = GetGlobalStatus(MeasureState.Unknown, pmMeasure);
				if (pmState == MeasureState.Fail && measureState != MeasureState.Fail)
				{
					measureState = MeasureState.Fail;
					break;
				}	
                if (pmState == MeasureState.Pass && measureState == MeasureState.Unknown)
				{
					measureState = MeasureState.Pass;
				}
							
			}
			
            if (measureState == MeasureState.Unknown && fipState == MeasureState.Pass)
            {
                return fipState;
            }
            return measureState;
        }

        /// <summary>
        /// Pass maps to True, Fail to False, and every other state to Unknown.
        /// </summary>
        public static string GetStatus(MeasureState state)
        {
            switch (state)
            {
                case MeasureState.Pass:
                    return MEASURE_STATE_TRUE;
                case MeasureState.Fail:
                    return MEASURE_STATE_FALSE;
                default:
                    return MEASURE_STATE_UNKNOWN;
            }
        }

        public static MeasureState GetMeasureState(bool state)
        {
            return state ? MeasureState.Pass : MeasureState.Fail;
        }

        public static string GetStatus(bool state)
        {
            return state ? MEASURE_STATE_TRUE : MEASURE_STATE_FALSE;
        }

        /// <summary>
        /// A null from OpticalData.GetGlobalPassFail means the outcome is not known and is reported
        /// as Unknown rather than False.
        /// </summary>
        public static string GetGlobalPassFail(CmaxV2Measure fipMeasure, OpticalData fipData)
        {
            bool? passFail = fipData.GetGlobalPassFail(fipMeasure);

            if (passFail == null)
            {
                return MEASURE_STATE_UNKNOWN;
            }
            return GetStatus((bool)passFail);
        }

        public static string GetGlobalPassFail(CmaxV2MultiMeasures3Images fipMeasure, OpticalData fipData)
        {
            bool? passFail = fipData.GetGlobalPassFail(fipMeasure);

            if (passFail == null)
            {
                return MEASURE_STATE_UNKNOWN;
            }
            return GetStatus((bool)passFail);
        }

        /// <summary>
        /// Returns an empty name unless fipData is a CmaxV2MultiMeasures. When its identifier field
        /// passes TestInfoData.IsEqualIdentifiersFieldId, the column is named after the Frame
        /// auto-naming field. Otherwise it takes the name of the first custom ID in fipMeasure
        /// whose OriginalField matches, and stays empty if none does.
        /// </summary>
        public static string GetColumnName(CmaxV2Measure fipMeasure, OpticalData fipData)
        {
            CmaxV2MultiMeasures multiMeasures = fipData as CmaxV2MultiMeasures;
            string columnName = string.Empty;

            if (multiMeasures != null)
            {
                if (TestInfoData.IsEqualIdentifiersFieldId(multiMeasures.IdentifierFieldID))
                {
                    columnName = FipAutoNamingField.Frame.ToString();
                }
                else
                {
                    foreach (FipCustomID custom in fipMeasure.FipCustomIDList)
                    {
                        if (custom.OriginalField == multiMeasures.IdentifierFieldID)
                        {
                            columnName = custom.Name;
                            break;
                        }
                    }
                }
            }
            return columnName;
        }

        /// <summary>
        /// Same lookup as above, read from the three-image measure itself instead of from fipData.
        /// </summary>
        public static string GetColumnName(CmaxV2MultiMeasures3Images fipMeasure)
        {
            string columnName = string.Empty;

            if (TestInfoData.IsEqualIdentifiersFieldId(fipMeasure.IdentifierFieldID))
            {
                columnName = FipAutoNamingField.Frame.ToString();
            }
            else
            {
                foreach (FipCustomID custom in fipMeasure.FipCustomIDList)
                {
                    if (custom.OriginalField == fipMeasure.IdentifierFieldID)
                    {
                        columnName = custom.Name;
                        break;
                    }
                }
            }
            return columnName;
        }

        /// <summary>
        /// Size of the longest criteria list among the active analyses: with scratches (3 criteria)
        /// and defects (5) both active this returns 5; with only scratches active, 3; with neither,
        /// 0.
        /// </summary>
        public static int GetMaxCriteriaCount(Zone area)
        {
            if (area.IsScratchesAnalysisActive)
            {
                if (area.IsDefectsAnalysisActive)
                {
                    return area.ScratchesCriteria.Count < area.DefectsCriteria.Count ? area.DefectsCriteria.Count : area.ScratchesCriteria.Count;
                }
                return area.ScratchesCriteria.Count;
            }
            if (area.IsDefectsAnalysisActive)
            {
                return area.DefectsCriteria.Count;
            }
            return 0;
        }

        /// <summary>
        /// Same rule applied to the result lists of a zone analysis instead of the configured
        /// criteria.
        /// </summary>
        public static int GetMaxCriteriaCount(FiberZoneAnalysisResult area)
        {
            if (area.IsScratchesAnalysisActive)
            {
                if (area.IsDefectsAnalysisActive)
                {
                    return area.Scratches.Count < area.Defects.Count ? area.Defects.Count : area.Scratches.Count;
                }
                return area.Scratches.Count;
            }
            if (area.IsDefectsAnalysisActive)
            {
                return area.Defects.Count;
            }
            return 0;
        }

        public static bool HasMultiMeasures(OpticalData fipData)
        {
            // If OpticalData has the type CmaxV2MultiMeasures, it only contains this type of data in measures data list.
            if (fipData.GetType() == typeof(CmaxV2MultiMeasures))
            {
                return true;
            }

            // If first measures data have the type CmaxV2MultiMeasures3Images, it only contains this type of data in measures data list.
            if (fipData.Measures.Count > 0
                &&
                fipData.Measures[0].GetType() == typeof(CmaxV2MultiMeasures3Images))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Number of entries in MeasuresInfo, or 0 when fipData is not a CmaxV2MultiMeasures; the
        /// three-image kind that HasMultiMeasures also accepts counts as 0 here.
        /// </summary>
        public static int GetMultiMeasuresCount(OpticalData fipData)
        {
            CmaxV2MultiMeasures multiMeasures = fipData as CmaxV2MultiMeasures;

            if (multiMeasures == null)
            {
                return 0;
            }

            return multiMeasures.MeasuresInfo.Count;
        }

        /// <summary>
        /// Throws for a null or empty collection. Only measures with a valid result count, so if
        /// none has one the DateTime(1, 1, 1) start value is returned.
        /// </summary>
        public static DateTime GetLatestAnalysisDate(ICollection<CmaxV2Measure> measures)
        {
            if (measures == null || measures.Count == 0)
            {
                throw new ArgumentNullException("Measures collection is empty");
            }

            DateTime latestDate = new DateTime(1, 1, 1);
			
			foreach (CmaxV2Measure measure in measures)
			{
				if (measure.HasValidResult()
					&&
					measure.AnalysisDate > latestDate)
				{
					latestDate = measure.AnalysisDate;
				}
			}

            return latestDate;
        }

        /// <summary>
        /// Inspection date is the day of when the test is run
        /// It is required for progression function to work.
        /// </summary>
        public static DateTime GetLatestInspectionDate(ICollection<CmaxV2Measure> measures)
        {
            if (measures == null || measures.Count == 0)
            {
                throw new ArgumentNullException("Measures collection is empty");
            }

            DateTime latestDate = new DateTime(1, 1, 1);

            // Unlike the analysis date, every measure counts here, whether or not its result is
            // valid.
            foreach (CmaxV2Measure measure in measures)
            {
                if (measure.DateTime > latestDate)
                {
                    latestDate = measure.DateTime;
                }
            }

            return latestDate;
        }

        /// <summary>
        /// Returns null for a null or empty collection instead of throwing, and also when no
        /// measure has a valid result; otherwise it returns the first valid one in enumeration
        /// order.
        /// </summary>
        public static CmaxV2Measure GetFirstMeasureWithValidResult(ICollection<CmaxV2Measure> measures)
        {
            if (measures == null || measures.Count == 0)
            {
                return null;
            }

			foreach (CmaxV2Measure measure in measures)
			{
                if (measure.HasValidResult())
				{
					return measure;
				}
			}
			
			return null;
		}

        /// <summary>
        /// Throws for a null or empty collection, unlike GetFirstMeasureWithValidResult, and stops
        /// at the first measure with a valid result.
        /// </summary>
        public static bool HaveAtLeastOneValidResult(ICollection<CmaxV2Measure> measures)
        {
            if (measures == null || measures.Count == 0)
            {
                throw new ArgumentNullException("Measures collection is empty");
            }

			bool resultFound = false;
			foreach (CmaxV2Measure measure in measures)
			{
				if (measure.HasValidResult())
				{
					resultFound = true;
					break;
				}
			}
			
			return resultFound;
		}
    }
}

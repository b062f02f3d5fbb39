using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Measure = Ralsanex.Kernos.Optical.Measure;

namespace Ralsanex.Fip.Extensions
{
    /// <summary>
    /// Extension helpers that classify optical data by format, convert older measures, link
    /// power-meter readings by Link and compute overall pass/fail.
    /// </summary>
    public static class OpticalDataExtensions
    {
        /// <summary>
        /// Wraps a <see cref="CmaxV2Measure"/> into an <see cref="OpticalData"/>.
        /// </summary>
        /// <param name="measure">The <see cref="CmaxV2Measure"/> to wrap. May be <see langword="null"/>.</param>
        /// <returns>An <see cref="OpticalData"/> containing the measure or <see langword="null"/>
        /// if <paramref name="measure"/> is <see langword="null"/>.</returns>
        public static OpticalData AsOpticalData(this CmaxV2Measure measure)
        {
            if (measure == null)
            {
                return null;
            }
            var opticalData = new OpticalData();
            opticalData.Measures.Add(measure);
            return opticalData;
        }

        /// <summary>
        /// Wraps a <see cref="CmaxV2MultiMeasures3Images"/> into an <see cref="OpticalData"/>.
        /// </summary>
        /// <param name="measure">The <see cref="CmaxV2MultiMeasures3Images"/> to wrap. May be <see langword="null"/>.</param>
        /// <returns>An <see cref="OpticalData"/> containing the measure or <see langword="null"/>
        /// if <paramref name="measure"/> is <see langword="null"/>.</returns>
        public static OpticalData AsOpticalData(this CmaxV2MultiMeasures3Images measure)
        {
            if (measure == null)
            {
                return null;
            }
            var opticalData = new OpticalData();
            opticalData.Measures.Add(measure);
            return opticalData;
        }

        /// <summary>
        /// Determines whether this instance contains a CmaxV1 measure.
        /// </summary>
        /// <param name="data">The data to test. May be <see langword="null"/>.</param>
        /// <returns><see langword="true"/> if <paramref name="data"/> contains a CmaxV1 measure.</returns>
        public static bool IsCmaxV1(this OpticalData data)
        {
            // A MultipleFiberOpticalData instance counts as CmaxV1 even when its first measure is
            // not a CmaxV1Measure; only the first measure is checked otherwise.
            return data is Serialization.CmaxV1.Models.MultipleFiberOpticalData
                || GetMeasureAsT<Serialization.CmaxV1.Models.CmaxV1Measure>(data, 0) != null;
        }

        /// <summary>
        /// Determines whether this instance contains a CmaxV2 measure.
        /// </summary>
        /// <param name="data">The data to test. May be <see langword="null"/>.</param>
        /// <returns><see langword="true"/> if <paramref name="data"/> contains a CmaxV2 measure.</returns>
        public static bool IsCmaxV2(this OpticalData data)
        {
            if (data == null)
            {
                return false;
            }
            if (data is CmaxV2MultiMeasures)
            {
                return true;
            }
            // Only the first measure decides, so data whose first entry is another type reads as
            // not CmaxV2 even if later entries are CmaxV2.
            return (GetMeasureAsT<CmaxV2Measure>(data, 0) != null);
        }

        public static bool IsCmaxV2MultiMeasures3Images(this OpticalData data)
        {
            if (data == null)
            {
                return false;
            }

            // Only the first measure is examined; a multi-measure entry at any later index is not
            // detected.
            if (data.Measures.Count > 0 && data.Measures[0] is CmaxV2MultiMeasures3Images)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns an empty list, never null, when data is null or holds no CmaxV2 measures.
        /// </summary>
        public static List<CmaxV2Measure> GetAllCmaxV2(this OpticalData data)
        {
            var measures = new List<CmaxV2Measure>();
            if (data != null)
            {
                for (int i = 0; i < data.Measures.Count; ++i)
                {
                    var measure = GetMeasureAsT<CmaxV2Measure>(data, i);
                    if (measure != null)
                    {
                        measures.Add(measure);
                    }
                }
            }
            return measures;
        }

        public static List<FiberResult> GetAllFiberResults(this OpticalData data)
        {
            var results = new List<FiberResult>();
            if (data != null && data.Measures.Count > 0)
            {
                // Fiber results come only from a multi-measure entry at index 0; anything else
                // yields an empty list.
                var multiLink = data.Measures[0] as CmaxV2MultiMeasures3Images;
                if (multiLink != null)
                {
                    foreach (var result in multiLink.FiberResults)
                    {
                        results.Add(result);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Determines whether this instance results from a FIP <see cref="ProbeType.Probe435B"/>
        /// or later, operating in "legacy mode".
        /// </summary>
        /// <param name="data">The data to test. May be <see langword="null"/>.</param>
        /// <returns><see langword="true"/> if <paramref name="data"/> results from a FIP
        /// <see cref="ProbeType.Probe435B"/> or later operating in "legacy mode";
        /// <see langword="false"/> otherwise.</returns>
        public static bool IsLegacy(this OpticalData data)
        {
            // Multi-measure data is never legacy; this check must come first because such data may
            // hold no CmaxV2Measure, which would otherwise read as legacy.
            if (IsCmaxV2MultiMeasures3Images(data))
            {
                return false;
            }

            var measures = data.GetAllCmaxV2();
            // No CmaxV2 measures at all (including null data) is treated as legacy.
            if (measures.Count == 0)
            {
                return true;
            }

            return measures[0].IsLegacy;
        }

        /// <summary>
        /// Converts the data to CmaxV2, in accordance with the specified parameters.
        /// CmaxV1 data will be converted; CmaxV2 data will be left untouched.
        /// </summary>
        /// <param name="data">The data to convert, if necessary.</param>
        /// <param name="convertParams">The parameters to use for the conversion.</param>
        /// <returns><paramref name="data"/>, with possible modification.</returns>
        public static OpticalData ConvertToCmaxV2(this OpticalData data, ConvertParams convertParams)
        {
            // CmaxV2 data is returned as is, same instance, with no conversion.
            if (IsCmaxV2(data))
            {
                return data;
            }

            var multiDevice = data as Serialization.CmaxV1.Models.MultipleFiberOpticalData;
            if (multiDevice != null)
            {
                // Multi-device V1 data is replaced by the object its Convert returns rather than
                // modified in place.
                return multiDevice.Convert(convertParams);
            }

            var device = GetMeasureAsT<Serialization.CmaxV1.Models.CmaxV1Measure>(data, 0);
            if (device != null)
            {
                var measure = device.Convert(convertParams);
                // The single V1 measure is replaced in place, so the caller's instance changes and
                // the returned reference is the same object.
                data.Measures.Clear();
                data.Measures.Add(measure);
                return data;
            }

            // Data that is neither CmaxV2 nor recognisable CmaxV1, including null, yields null.
            return null;
        }

        internal static void UpdateCustomIDCollections(this OpticalData data)
        {
            if (data != null)
            {
                var measures = data.GetAllCmaxV2();
                foreach (var measure in measures)
                {
                    Extensions.IdentificationExtensions.UpdateNoneField(measure); ;
                    Extensions.IdentificationExtensions.UpdateCustomIDCollections(measure);

                    if (data.PMMeasures != null && data.PMMeasures.Count > 0)
                    {
                        // Power-meter measures belong to a measure only through an equal Link
                        // value.
                        var pmMeasures = data.PMMeasures.Where(m => m.Link == measure.Link);
                        foreach (var pmMeasure in pmMeasures)
                        {
                            Extensions.MeasureExtensions.SynchronizeCustomIDCollections(measure, pmMeasure);
                        }
                    }
                }
            }
        }

        private static T GetMeasureAsT<T>(OpticalData data, int index) where T : class
        {
            // Only emptiness is guarded; an index past the end still throws.
            if (data == null || data.Measures.Count == 0)
            {
                return null;
            }

            var measure = data.Measures[index] as T;
            return measure;
        }

        public static void AssociatePmMeasures(this OpticalData data, CmaxV2Measure measure, PMMeasureCollection pmMeasures)
        {
            // An empty or null collection leaves earlier associations for this Link untouched.
            if (pmMeasures == null || pmMeasures.Count == 0)
            {
                return;
            }

            // Existing entries for this Link are removed before the new ones are added, so
            // repeated calls replace rather than accumulate.
            var foundPmMeasures = data.PMMeasures.Where(x => x.Link == measure.Link).ToList();
            foreach (var item in foundPmMeasures)
            {
                data.PMMeasures.Remove(item);
            }

            foreach (var item in pmMeasures)
            {
                // Each incoming item is relinked to this measure, overwriting whatever Link it
                // had.
                item.Link = measure.Link;
                data.PMMeasures.Add(item);
            }
        }

        public static PMMeasureCollection GetAssociatedPowerMeterMeasure(this CmaxV2Measure measure, OpticalData data)
        {
            var pmMeasures = new PMMeasureCollection(
                data.PMMeasures.Where(x => x.Link == measure.Link).ToList());

            return pmMeasures;
        }

        /// <summary>
        /// Gets the global (i.e. data) pass/fail results, using the specified <see cref="CmaxV2Measure"/>, if
        /// it is part of this <paramref name="data"/>.
        /// The result is <see langword="null"/> if there is no relevant result inside <paramref name="data"/>.
        /// </summary>
        /// <param name="data">The <see cref="OpticalData"/>.</param>
        /// <param name="measure">The <see cref="CmaxV2Measure"/>.</param>
        /// <returns><see langword="true"/> if all test results are "Pass", <see langword="false"/> otherwise;
        /// null if no appropriate result or measure was found.</returns>
        public static bool? GetGlobalPassFail(this OpticalData data, CmaxV2Measure measure)
        {
            bool hasFipResult, hasPowerMeterResult;
            return GetGlobalPassFail(data, measure, out hasFipResult, out hasPowerMeterResult);
        }

        /// <summary>
        /// Gets the global (i.e. data) pass/fail results, using the specified <see cref="CmaxV2Measure"/>, if
        /// it is part of this <paramref name="data"/>.
        /// The result is <see langword="null"/> if there is no relevant result inside <paramref name="data"/>.
        /// </summary>
        /// <param name="data">The <see cref="OpticalData"/>.</param>
        /// <param name="measure">The <see cref="CmaxV2Measure"/>.</param>
        /// <returns><see langword="true"/> if all test results are "Pass", <see langword="false"/> otherwise;
        /// null if no appropriate result or measure was found.</returns>
        public static bool? GetGlobalPassFail(this OpticalData data, CmaxV2MultiMeasures3Images measure)
        {
            // AllPassForGlobalPass makes any fiber with an analysis error turn the outcome into
            // null instead of pass.
            bool hasInspection = (measure.MFConnectorInfo.GlobalPassFailMethod == GlobalPassFailMethod.AllPassForGlobalPass);
            
            var fiberResults = data.GetAllFiberResults();

            bool allEqualNull = false;
            bool atLeastOneResult = false;

            // Start with global pass as true.
            bool globalPass = true;

            // A polarity mismatch fails at once, before any fiber is looked at, unless the
            // expected polarity is Unknown.
            if ((measure.MFConnectorInfo.AnalysisConfiguration & AnalysisConfiguration.PolarityAnalysis) != 0 &&
                (measure.MFConnectorInfo.Polarity != measure.MFConnectorInfo.PolarityExpected) &&
                (measure.MFConnectorInfo.PolarityExpected != Polarity.Unknown))
            {
                return false;
            }

            foreach (var fiberResult in fiberResults)
            {
                // Excluded fibers contribute nothing, neither pass, fail nor error.
                if (measure.MFConnectorInfo.ExcludedIndexes.Contains((uint)fiberResult.Index))
                {
                    continue;
                }

                if ((measure.MFConnectorInfo.AnalysisConfiguration & AnalysisConfiguration.InspectionAnalysis) != 0 &&
                    fiberResult.MFAnalysisResults != null
                    && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults != null
                    && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults.Count > 0)
                {
                    if (fiberResult.MFAnalysisResults.AnalysisError == AnalysisError.NoError)
                    {
                        atLeastOneResult = true;
                        if (!fiberResult.MFAnalysisResults.Pass)
                        {
                            globalPass = false;
                            // The first failing fiber ends the loop, so errors on later fibers are
                            // not recorded; with a fail they would not change the outcome.
                            break;
                        }
                    }
                    else if (hasInspection)
                    {
                        allEqualNull = true;
                    }
                }

                if ((measure.MFConnectorInfo.AnalysisConfiguration & AnalysisConfiguration.ContinuityAnalysis) != 0 &&
                    fiberResult.Continuity == Continuity.NoContinuity)
                {
                    globalPass = false;
                    break;
                }

            }//End Foreach fiberResult.

            // Enabling continuity or polarity counts as having a result even if every fiber was
            // excluded.
            if ((measure.MFConnectorInfo.AnalysisConfiguration & AnalysisConfiguration.ContinuityAnalysis)!= 0 || 
                (measure.MFConnectorInfo.AnalysisConfiguration & AnalysisConfiguration.PolarityAnalysis) !=0)
            {
                atLeastOneResult = true;
            }

            //Full Line/No Analysis Configuration
            if ((measure.MFConnectorInfo.AnalysisConfiguration & AnalysisConfiguration.InspectionAnalysis) == 0 &&
            (measure.MFConnectorInfo.AnalysisConfiguration & AnalysisConfiguration.ContinuityAnalysis) == 0 &&
            (measure.MFConnectorInfo.AnalysisConfiguration & AnalysisConfiguration.PolarityAnalysis) == 0)
            {
                // With no analysis enabled the outcome can only be false or null, never true.
                allEqualNull = true;
            }

            // Strict mode: fail wins, then any error gives null, else pass. Default mode:
            // pass/fail if anything was evaluated, else null.
            if (hasInspection)
            {
                if (globalPass == false)
                {
                    return false;
                }
                else if (allEqualNull == false)
                {
                    return true;
                }
                else
                {
                    return null;
                }
            }
            else //Has not inspection.
            {
                if (atLeastOneResult)
                {
                    return globalPass;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets the global (i.e. data) pass/fail results, using the specified <see cref="CmaxV2Measure"/>, if
        /// it is part of this <paramref name="data"/>.
        /// The result is <see langword="null"/> if there is no relevant result inside <paramref name="data"/>.
        /// </summary>
        /// <param name="data">The <see cref="OpticalData"/>.</param>
        /// <param name="measure">The <see cref="CmaxV2Measure"/>.</param>
        /// <param name="hasFipResult">if set to <c>true</c>, a fip analysis result has been found;
        /// otherwise if <paramref name="measure"/> was not found or a fip result is not found, it is set to <c>false</c>.</param>
        /// <param name="hasPowerMeterResult">if set to <c>true</c>, a power meter analysis result has been found;
        /// otherwise if <paramref name="measure"/> was not found or a power meter result is not found, it is set to <c>false</c>.</param>
        /// <returns><see langword="true"/> if all test results are "Pass", <see langword="false"/> otherwise;
        /// null if no appropriate result or measure was found.</returns>
        public static bool? GetGlobalPassFail(this OpticalData data, CmaxV2Measure measure, out bool hasFipResult, out bool hasPowerMeterResult)
        {
            // Unlike the multi-measure overload, every CmaxV2 measure in data is evaluated; the
            // passed measure only supplies the method, and a failing measure does not stop the
            // loop.
            bool hasInspection = (measure.GlobalPassFailMethod == GlobalPassFailMethod.AllPassForGlobalPass);
            var measures = data.GetAllCmaxV2();
            bool allEqualNull = false;
            bool globalPass = true;
            hasFipResult = false;
            hasPowerMeterResult = false;
            foreach (var m in measures)
            {
                var fipResult = m.GetFipResult();
                if (fipResult != null)
                {
                    hasFipResult = true;
                    if (!fipResult.Value)
                    {
                        globalPass = false;
                    }
                }
                else if (hasInspection)
                {
                    allEqualNull = true;
                }

                bool hasSubMeasure;
                var powerMeterResult = data.GetPowerMeterResult(m, out hasSubMeasure);
                if (powerMeterResult != null)
                {
                    hasPowerMeterResult = true;
                    if (!powerMeterResult.Value)
                    {
                        globalPass = false;
                    }
                }
                else if (hasInspection && hasSubMeasure)
                {
                    allEqualNull = true;
                }
            }

            if (hasInspection)
            {
                if (globalPass == false)
                {
                    return false;
                }
                else if (allEqualNull == false)
                {
                    return true;
                }
                else
                {
                    return null;
                }
            }
            else //Has not inspection.
            {
                if (hasFipResult || hasPowerMeterResult)
                {
                    return globalPass;
                }
                else
                {
                    return null;
                }
            }
        }

        public static bool? GetFipResult(this CmaxV2Measure measure)
        {
            if (!measure.HasValidResult())
            {
                return null;
            }

            return measure.AnalysisSetup.Result.Pass;
        }

        public static bool? GetPowerMeterResult(this OpticalData data, CmaxV2Measure measure, out bool hasPowerMeterMeasure)
        {
            hasPowerMeterMeasure = false;
            var pmMeasures = measure.GetAssociatedPowerMeterMeasure(data);
            if (!pmMeasures.HasPowerMeter())
            {
                return null;
            }

            hasPowerMeterMeasure = true;
            bool hasData = false;
            // Only the first associated power-meter collection entry is examined.
            foreach (var pmMeasureData in pmMeasures[0].Measures)
            {
                switch (pmMeasureData.MeasureState)
                {
                    case MeasureState.Success:
                        hasData = true;
                        break;
                    case MeasureState.Fail:
                        // Any Fail reading fails outright regardless of other readings; states
                        // other than Success and Fail are ignored.
                        return false;
                    default:
                        break;
                }
            }

            // Readings present but none Success give null rather than pass.
            if (!hasData)
            {
                return null;
            }

            return true;
        }

        public static bool HasPowerMeter(this PMMeasureCollection pmMeasures)
        {
            return pmMeasures != null
                && pmMeasures.Count != 0
                && pmMeasures[0].Measures != null;
        }
    }
}

/*
 * Converts a FIP optical measurement into a list of per-fiber report results.
 * BuildResultInformation checks the measurement type and takes the zone count from the first
 * threshold set. It then maps each fiber through FillFiberResult, which maps that fiber's zone
 * results, its defect and scratch criteria, and its area criteria. When ferrule analysis is
 * active, one ferrule zone result is built from the first ferrule and appended to each fiber that
 * has zone results. The methods hold no state, and every call builds new result objects.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Probe.Classes.FIP500.Result;
using System;
using System.Collections.Generic;
using System.Linq;
using AreaCriteriaResult = Ralsanex.FastReporter.Probe.Classes.FIP500.Result.AreaCriteriaResult;
using OpticalMeasurement = Com.Dorlerex.Models.Core.OpticalMeasurement;

namespace Ralsanex.FastReporter.Probe.FIP500.Result
{
    public static class Fip500ResultInformation
    {
        /// <summary>
        /// Returns an empty list when the reader object is not an OpticalMeasurement wrapping a
        /// FipMeasurement; a null reader object also lands here through the null-conditional check.
        /// </summary>
        public static List<FiberResult> BuildResultInformation(IMeasurement measurement)
        {
            var opticalMeasurement = measurement.MeasurementReaderObject as OpticalMeasurement;
            var fiberResults = new List<FiberResult>();
            if (opticalMeasurement?.Measurement is not FipMeasurement fipMeasurement)
                return fiberResults;

            measurement.CustomProperties.TryGet<bool>("IsDuplexMeasurement", out bool isDuplex);
            // The zone count comes only from the first threshold set and stays 0 when there are no
            // sets, no zones or a null first set. With 0, every fiber gets an empty zone list.
            int noOfZones = 0;
            if (fipMeasurement.TestConfiguration is { ThresholdSets.Length: > 0 })
            {
                noOfZones = fipMeasurement.TestConfiguration.ThresholdSets[0]?.Zones?.Length ?? 0;
            }
            // A missing TestConfiguration is treated as ferrule analysis being inactive.
            var isFerruleActive = fipMeasurement.TestConfiguration?.TestSetup?.IsFerruleAnalysisActive == true;
            if (fipMeasurement.Fibers.Length > 0)
            {
                fiberResults.AddRange(fipMeasurement.Fibers.Select(fiber => FillFiberResult(fiber, noOfZones)));
                if (isFerruleActive)
                {
                    // This runs after all fibers are mapped, because the ferrule zone goes only to
                    // fibers whose zone lists are already filled.
                    fiberResults = AddFerruleZoneResults(fipMeasurement, fiberResults);
                }
            }
            else
            {
                // A measurement with no fibers still yields one row: a failing fiber numbered 1
                // with no zone results.
                fiberResults.Add(new FiberResult
                {
                    FiberVerdict = Verdict.Fail,
                    FiberNumber = 1
                });
            }
            return fiberResults;
        }

        /// <summary>
        /// Builds a single ZoneResults from the first ferrule and adds that same instance to every
        /// qualifying fiber. Fibers with a null Result or zero zones are skipped.
        /// </summary>
        private static List<FiberResult> AddFerruleZoneResults(FipMeasurement fipMeasurement, List<FiberResult> fiberResults)
        {
            var zoneResult = GetFerruleZoneResults(fipMeasurement.Ferrules[0].Result.ZoneResults);
            foreach (var fiberResult in fiberResults.Where(f => f.ZoneResults.Count > 0))
            {
                fiberResult.ZoneResults.Add(zoneResult);
            }
            return fiberResults;
        }

        /// <summary>
        /// Reads only the first zone result of the ferrule, mapping it the same way FillZoneResults
        /// maps fiber zones.
        /// </summary>
        private static ZoneResults GetFerruleZoneResults(ZoneResult[] ferruleResults)
        {
            var ferruleZoneResult = new ZoneResults
            {
                Name = ferruleResults[0].Name.ToString(),
                AnalysisCompleted = ferruleResults[0].AnalysisCompleted,
                ZoneVerdict = ferruleResults[0].ZoneVerdict
            };

            ferruleZoneResult.Defects.AddRange(FillDefectsAndScratches(ferruleResults[0].Defects));
            ferruleZoneResult.Scratches.AddRange(FillDefectsAndScratches(ferruleResults[0].Scratches));
            if (ferruleResults[0].DefectsArea != null)
            {
                ferruleZoneResult.SurfaceDefects.Add(FillSurfaceDefectsAndScratches(ferruleResults[0].DefectsArea));
            }
            if (ferruleResults[0].ScratchesArea != null)
            {
                ferruleZoneResult.SurfaceScratches.Add(FillSurfaceDefectsAndScratches(ferruleResults[0].ScratchesArea));
            }
            return ferruleZoneResult;
        }

        private static FiberResult FillFiberResult(Fiber fiber, int noOfZones)
        {
            var fiberResult = new FiberResult
            {
                FiberNumber = fiber.FiberNumber
            };

            // A fiber without an analysis result keeps the verdict property's default and no
            // zones.
            if (fiber.Result == null)
                return fiberResult;

            fiberResult.FiberVerdict = fiber.Result.InspectionVerdict;
            if (fiber.Result.ZoneResults is { Length: > 0 })
            {
                fiberResult.ZoneResults.AddRange(FillZoneResults(fiber.Result.ZoneResults, noOfZones));
            }
            return fiberResult;
        }

        private static List<ZoneResults> FillZoneResults(ZoneResult[] zone, int noOfZones)
        {
            var zoneResults = new List<ZoneResults>();

            // Reads exactly noOfZones entries from the start of the array, whatever its length.
            // Any entries beyond that count are ignored.
            for (int i = 0; i < noOfZones; i++)
            {
                var zoneResult = new ZoneResults
                {
                    Name = zone[i].Name.ToString(),
                    AnalysisCompleted = zone[i].AnalysisCompleted,
                    ZoneVerdict = zone[i].ZoneVerdict
                };

                zoneResult.Defects.AddRange(FillDefectsAndScratches(zone[i].Defects));
                zoneResult.Scratches.AddRange(FillDefectsAndScratches(zone[i].Scratches));
                if (zone[i].DefectsArea != null)
                {
                    zoneResult.SurfaceDefects.Add(FillSurfaceDefectsAndScratches(zone[i].DefectsArea));
                }
                if (zone[i].ScratchesArea != null)
                {
                    zoneResult.SurfaceScratches.Add(FillSurfaceDefectsAndScratches(zone[i].ScratchesArea));
                }
                zoneResults.Add(zoneResult);
            }
            return zoneResults;
        }

        private static AreaCriteriaResult FillSurfaceDefectsAndScratches(AreaCriterionResult areaCriterion)
        {
            // The text gets a ">" prefix when rounding to one decimal went down. For example,
            // 12.34 rounds to 12.3, so it formats as "> 12.3 %". A value of 12.36 rounds up to
            // 12.4 and formats as " 12.4 %". The format includes a literal space before the
            // number.
            return new AreaCriteriaResult
            {
                AreaPercentageString = areaCriterion.AreaPercentage > Math.Round(areaCriterion.AreaPercentage, 1)
                    ? string.Format(">{0: 0.0} %", areaCriterion.AreaPercentage)
                    : string.Format("{0: 0.0} %", areaCriterion.AreaPercentage),
                Verdict = areaCriterion.Verdict
            };
        }

        private static List<AnalysisResult> FillDefectsAndScratches(CriteriaResult[] criteria)
        {
            var analysisResults = new List<AnalysisResult>();
            var index = 0;
            // Select is lazy, so the lambda runs as the loop pulls each item, after the previous
            // index++. Each result therefore gets its position in the array: 0, 1, 2 and so on.
            foreach (var analysisResult in criteria.Select(criteriaResult => new AnalysisResult
            {
                Index = index, Verdict = criteriaResult.CriteriaVerdict, Count = criteriaResult.Count
            }))
            {
                analysisResults.Add(analysisResult);
                index++;
            }
            return analysisResults;
        }
    }
}

/*
 * Turns the first threshold set of a FIP measurement's test configuration into display-ready zone
 * thresholds. BuildThresholds walks each analysis zone, then the first ferrule zone when ferrule
 * analysis is on. For each zone it fills formatted size-criteria lists and optional area criteria.
 * Sizes become micrometer strings, with positive infinity replaced by the "Infinity" marker that
 * Criteria uses to build its text.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;
using Ralsanex.FastReporter.ContractLayer;
using AreaCriterion = Ralsanex.FastReporter.Probe.Classes.FIP500.Thresholds.AreaCriterion;
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Probe.FIP500.Thresholds
{
    public static class Fip500MeasurementThresholds
    {
        /// <summary>
        /// Returns an empty list when the reader object is not an optical FIP measurement or there
        /// is no first threshold set. Otherwise it returns one entry per zone in zone order, with
        /// the ferrule zone last.
        /// </summary>
        public static List<ZoneThresholds> BuildThresholds(IMeasurement measurement, bool isDuplex)
        {
            var thresholds = new List<ZoneThresholds>();
            var opticalMeasurement = measurement.MeasurementReaderObject as OpticalMeasurement;

            if ((opticalMeasurement?.Measurement is not FipMeasurement fipMeasurement))
            {
                return thresholds;
            }

            // The zone count is read through null checks, so a missing Zones array counts as zero
            // zones instead of throwing.
            var length = 0;
            if (fipMeasurement.TestConfiguration?.ThresholdSets?.Length > 0)
            {
                length = fipMeasurement.TestConfiguration.ThresholdSets[0]?.Zones?.Length ?? 0;
            }

            // A missing configuration, threshold set array or first set yields no thresholds at
            // all, not even the ferrule zone.
            if (fipMeasurement.TestConfiguration?.ThresholdSets == null ||
                fipMeasurement.TestConfiguration.ThresholdSets.Length == 0 ||
                fipMeasurement.TestConfiguration.ThresholdSets[0] == null)
            {
                return thresholds;
            }

            var thresholdSet = fipMeasurement.TestConfiguration.ThresholdSets[0];
            if (length > 0)
            {
                for (int i = 0; i < length; i++)
                {
                    var zoneThreshold = FillZoneThresholds(thresholdSet.Zones[i]);
                    thresholds.Add(zoneThreshold);
                }
            }

            if (fipMeasurement.TestConfiguration.TestSetup?.IsFerruleAnalysisActive == true)
            {
                // Only the first ferrule zone is used, so FerruleZones must hold at least one
                // entry when ferrule analysis is active.
                var ferruleZoneThreshold = CreateFerruleZoneThreshold(thresholdSet.FerruleZones[0]);
                thresholds.Add(ferruleZoneThreshold);
            }

            return thresholds;
        }

        /// <summary>
        /// Create FerruleZone threshold
        /// </summary>
        /// <param name="ferruleZone"></param>
        /// <returns></returns>
        private static ZoneThresholds CreateFerruleZoneThreshold(FerruleZone ferruleZone)
        {
            var zoneThresholds = new ZoneThresholds()
            {
                Name = ferruleZone.Name.ToString(),
                IsAreaActive = ferruleZone.IsAreaActive
            };
            zoneThresholds.DefectsCriteria.AddRange(FillScratchDefectsCriteriaList(ferruleZone.DefectsCriteria));
            zoneThresholds.ScratchesCriteria.AddRange(FillScratchDefectsCriteriaList(ferruleZone.ScratchesCriteria));

            if (ferruleZone.DefectsAreaCriterion != null)
            {
                // Ferrule zones carry no diameters here, so their area criteria get empty size
                // bounds.
                var crit = FillSurfaceDefectsAndScratches(ferruleZone.DefectsAreaCriterion, string.Empty, string.Empty);
                zoneThresholds.SurfaceDefectsAreaCriterion.Add(crit);
            }

            if (ferruleZone.ScratchesAreaCriterion != null)
            {
                var crit = FillSurfaceDefectsAndScratches(ferruleZone.ScratchesAreaCriterion, string.Empty, string.Empty);
                zoneThresholds.SurfaceScratchesAreaCriterion.Add(crit);
            }

            return zoneThresholds;
        }

        /// <summary>
        /// Fill zone thresholds
        /// </summary>
        /// <param name="thresholdsZone"></param>
        /// <returns></returns>
        private static ZoneThresholds FillZoneThresholds(Zone thresholdsZone)
        {
            // The diameters are formatted once and then reused below as the area criteria's
            // bounds.
            var zoneThresholds = new ZoneThresholds()
            {
                Name = thresholdsZone.Name.ToString(),
                InternalDiameter = thresholdsZone.InternalDiameter.FormatAsMicrometer(),
                ExternalDiameter = thresholdsZone.ExternalDiameter.FormatAsMicrometer(),
                IsAreaActive = thresholdsZone.IsAreaActive
            };
            zoneThresholds.DefectsCriteria.AddRange(FillScratchDefectsCriteriaList(thresholdsZone.DefectsCriteria));
            zoneThresholds.ScratchesCriteria.AddRange(FillScratchDefectsCriteriaList(thresholdsZone.ScratchesCriteria));

            if (thresholdsZone.DefectsAreaCriterion != null)
            {
                // The external diameter becomes the maximum size and the internal diameter the
                // minimum, so the bounds span the zone from its inner to its outer diameter.
                var crit = FillSurfaceDefectsAndScratches(thresholdsZone.DefectsAreaCriterion, zoneThresholds.ExternalDiameter, zoneThresholds.InternalDiameter);
                zoneThresholds.SurfaceDefectsAreaCriterion.Add(crit);
            }

            if (thresholdsZone.ScratchesAreaCriterion != null)
            {
                var crit = FillSurfaceDefectsAndScratches(thresholdsZone.ScratchesAreaCriterion, zoneThresholds.ExternalDiameter, zoneThresholds.InternalDiameter);
                zoneThresholds.SurfaceScratchesAreaCriterion.Add(crit);
            }


            return zoneThresholds;
        }

        /// <summary>
        /// Fill surface defects and scratches criteria list
        /// </summary>
        /// <param name="thresholdsZoneDefectsAreaCriterion"></param>
        /// <param name="externalDiameter"></param>
        /// <param name="internalDiameter"></param>
        /// <returns></returns>
        private static AreaCriterion FillSurfaceDefectsAndScratches(Com.Dorlerex.Models.Fip.AreaCriterion thresholdsZoneDefectsAreaCriterion,
                                                                                                 string externalDiameter,
                                                                                                 string internalDiameter)
        {
            // A zero limit shows as "0 %" and any other as an upper bound; for example, 5 gives
            // "≤5 %".
            var coveredPercentage = thresholdsZoneDefectsAreaCriterion.MaxCoveredPercentage == 0 ?
                                    $"{thresholdsZoneDefectsAreaCriterion.MaxCoveredPercentage} %" :
                                    $"≤{thresholdsZoneDefectsAreaCriterion.MaxCoveredPercentage} %";

            return new AreaCriterion()
            {
                MaxCoveredPercentage = coveredPercentage,
                FormattedMaximumSize = externalDiameter,
                FormattedMinimumSize = internalDiameter
            };
        }

        /// <summary>
        /// fill the scratches or defects list
        /// </summary>
        /// <param name="scratchesCriteria"></param>
        /// <returns></returns>
        private static List<Criteria> FillScratchDefectsCriteriaList(SizeCriterion[] scratchesCriteria)
        {
            var list = new List<Criteria>();
            int i = 0;
            // Index is the criterion's position in the source array, starting at 0. The array must
            // not be null.
            foreach (var criterion in scratchesCriteria)
            {
                var criteria = new Criteria
                {
                    Index = i,
                    AllowedCount = criterion.AllowedCount,
                    MaximumSize = criterion.MaximumSize.FormatAsMicrometer(),
                    MinimumSize = criterion.MinimumSize.FormatAsMicrometer()
                };
                // Positive infinity is replaced by the "Infinity" marker, which Criteria
                // recognizes to show "≥min" or the any-size text instead of a formatted infinite
                // value.
                if (criterion.MaximumSize.Equals(double.PositiveInfinity))
                {
                    criteria.MaximumSize = "Infinity";
                }

                list.Add(criteria);
                i++;
            }
            return list;
        }
    }
}

/*
 * Scales an analysis setup's zone diameters and criterion sizes by 1,000,000 in place, and
 * optionally the defect and scratch sizes of a fiber analysis result. RestoreFromAnalysis then
 * copies diameters and criterion sizes back from one setup into another, pairing zones and
 * criteria by index. Values are overwritten with copies, not divided back.
 */
using System.Collections.Generic;

namespace Ralsanex.Fip.Models.TestConfiguration
{
    public static class AnalysisSetupConverter
    {
        public static void PrepareForAnalysis(AnalysisSetup analysisSetup)
        {
            // Passing null results means only the setup's zones are scaled.
            PrepareForAnalysis(analysisSetup, null);
        }

        public static void PrepareForAnalysis(AnalysisSetup analysisSetup, FiberAnalysisResult fiberAnalysisResults)
        {

            // Each call multiplies again, and this method keeps no record of earlier scaling, so
            // preparing the same setup twice scales by 10^12.
            foreach (var currentZone in analysisSetup.Zones)
            {
                currentZone.ExternalDiameter *= 1000000;
                currentZone.InternalDiameter *= 1000000;

                FixCriteria(currentZone.DefectsCriteria, 1000000);
                FixCriteria(currentZone.ScratchesCriteria, 1000000);
            }

            // The result sizes get the same factor as the criteria, which keeps the two on one
            // scale.
            if (fiberAnalysisResults != null)
            {
                foreach (var fiberZoneAnalysisResult in fiberAnalysisResults.FiberZoneAnalysisResults)
                {
                    FixCriteria(fiberZoneAnalysisResult.Defects, 1000000);
                    FixCriteria(fiberZoneAnalysisResult.Scratches, 1000000);
                }
            }
        }

        public static void RestoreFromAnalysis(AnalysisSetup analysisSetup, AnalysisSetup measureSetup)
        {
            // The loop runs up to measureSetup's zone count, so analysisSetup needs at least as
            // many zones or the index goes out of range.
            for (int i = 0; i < measureSetup.Zones.Count; i++)
            {
                Zone measureSetupZone = measureSetup.Zones[i];
                Zone analysisSetupZone = analysisSetup.Zones[i];

                // Because values are copied and not divided, measureSetup ends up with exactly
                // analysisSetup's numbers.
                measureSetupZone.ExternalDiameter = analysisSetupZone.ExternalDiameter;
                measureSetupZone.InternalDiameter = analysisSetupZone.InternalDiameter;

                FixCriteria(measureSetupZone.DefectsCriteria, analysisSetupZone.DefectsCriteria);
                FixCriteria(measureSetupZone.ScratchesCriteria, analysisSetupZone.ScratchesCriteria);
            }
        }

        /// <summary>
        /// Null criteria are skipped, and each bound is multiplied in place; for example, with a
        /// multiplier of 1,000,000 a MaximumSize of 0.00005 becomes 50.
        /// </summary>
        private static void FixCriteria<T>(IEnumerable<Criterion<T>> criteria, double multiplier) where T : Imperfection
        {
            if (criteria == null)
            {
                return;
            }

            foreach (Criterion<T> currentDefectsCriterion in criteria)
            {
                currentDefectsCriterion.MaximumSize *= multiplier;
                currentDefectsCriterion.MinimumSize *= multiplier;
            }
        }

        /// <summary>
        /// If either list is null, nothing is copied. Otherwise setupCriteria must be at least as
        /// long as measureCriteria, since both are read by the same index.
        /// </summary>
        private static void FixCriteria<T>(List<Criterion<T>> measureCriteria, List<Criterion<T>> setupCriteria) where T : Imperfection
        {
            if (measureCriteria == null || setupCriteria == null)
            {
                return;
            }

            for (int i = 0; i < measureCriteria.Count; i++)
            {
                Criterion<T> measureSetupZoneCriterion = measureCriteria[i];
                Criterion<T> analysisSetupZoneCriterion = setupCriteria[i];

                measureSetupZoneCriterion.MaximumSize = analysisSetupZoneCriterion.MaximumSize;
                measureSetupZoneCriterion.MinimumSize = analysisSetupZoneCriterion.MinimumSize;
            }
        }
    }
}

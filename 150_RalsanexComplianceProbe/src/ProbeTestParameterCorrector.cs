/*
 * Repairs test parameter failures for a probe file, handling only the configuration name. For each
 * result whose Parameter is the configuration name label, every single or multi-fiber probe
 * measure in the file has its analysis setup renamed to the result's expected value, and the
 * result is marked fixed.
 */
using System.Collections.Generic;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.Probe.Properties;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Compliance.Probe
{
    internal static class ProbeTestParameterCorrector
    {
        #region Methods
        internal static void AutoCorrect(List<ValidatorResults> results, OpticalData fileData)
        {
            foreach (ValidatorResults result in results)
            {
                if (result.Parameter.Equals(Resources.Configuration_name))
                {
                    foreach (Measure probeMeasure in fileData.Measures)
                    {
                        if (probeMeasure is CmaxV2Measure || probeMeasure is CmaxV2MultiMeasures3Images)
                        {
                            AutoCorrectConfigurationName(result, probeMeasure);
                        }
                    }
                }
            }
        }

        private static void AutoCorrectConfigurationName(ValidatorResults result, Measure measure)
        {
            AnalysisSetup analysisSetup = GetAnalysisSetup(measure);
            if (analysisSetup != null)
            {
                analysisSetup.Name = result.ExpectedValue;
            }
            // The combined Correctable - Fixed status is set after every rename, once per matching
            // measure.
            result.AutoCorrectStatus = Ralsanex.Compliance.Common.Properties.Resources.Correctable + " - " + Ralsanex.Compliance.Common.Properties.Resources.Fixed;
        }

        /// <summary>
        /// Creates and attaches an empty AnalysisSetup when a measure has none, so the rename still
        /// sticks; returns null only for other measure types.
        /// </summary>
        private static AnalysisSetup GetAnalysisSetup(Measure measure)
        {
            if (measure is CmaxV2MultiMeasures3Images multiMeasure)
            {
                if (multiMeasure.AnalysisSetup == null)
                {
                    multiMeasure.AnalysisSetup = new AnalysisSetup();
                }
                return multiMeasure.AnalysisSetup;
            }
            else if (measure is CmaxV2Measure cMeasure)
            {
                if (cMeasure.AnalysisSetup == null)
                {
                    cMeasure.AnalysisSetup = new AnalysisSetup();
                }
                return cMeasure.AnalysisSetup;
            }
            return null;
        }
        #endregion
    }
}

/*
 * Writes the expected IOR or backscatter of failed test-setting results back into every
 * measurement of an OlmData. AutoCorrect picks the setting from each result's caption.
 * AutoCorrectAllMeasurements runs CheckFiberType over each single measurement and both directions
 * of each bidirectional pair. CheckFiberType builds fresh OTDR parameters at the caption's
 * wavelength, which AutoCorrectInformation fills and passes to LinkAnalysis.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.OLM.Properties;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;

namespace Ralsanex.Compliance.OLM
{
    internal static class OlmTestSettingCorrector
    {
        internal static void AutoCorrect(List<ValidatorResults> results, OlmData olmData)
        {
            foreach (ValidatorResults result in results)
            {
                // Matching is by substring of the localized caption, for example "IOR (1550)"; a
                // caption containing both names would trigger both corrections.
                if (result.Parameter.Contains(Ralsanex.Compliance.Common.Properties.Resources.IOR))
                {
                    AutoCorrectAllMeasurements(OlmTestSetting.Ior, olmData, result);
                }
                if (result.Parameter.Contains(Ralsanex.Compliance.Common.Properties.Resources.Backscatter))
                {
                    AutoCorrectAllMeasurements(OlmTestSetting.Backscatter, olmData, result);
                }
            }
        }

        private static void AutoCorrectAllMeasurements(OlmTestSetting parameter, OlmData olmData, ValidatorResults result)
        {
            foreach (OlmMeasurement measurement in olmData.OlmMeasures)
            {
                CheckFiberType(parameter, measurement, result);
            }
            foreach (OlmBidirectionalMeasurement bidirectionalMeasurement in olmData.OlmBidirectionalMeasures)
            {
                CheckFiberType(parameter, bidirectionalMeasurement.MeasurementAB, result);
                CheckFiberType(parameter, bidirectionalMeasurement.MeasurementBA, result);
            }
            // The status is set once, after all measurements are processed, so it reads
            // "Correctable - Fixed" only if no call above threw.
            result.AutoCorrectStatus = Ralsanex.Compliance.Common.Properties.Resources.Correctable + " - " + Ralsanex.Compliance.Common.Properties.Resources.Fixed;
        }

        private static void CheckFiberType(OlmTestSetting parameter, OlmMeasurement measurement, ValidatorResults result)
        {
            string waveLength = OlmComplianceUtilities.GetWavelength(result.Parameter);
            // The caption's wavelength is in nanometres: 1E-9 turns "1550" into 1.55E-06 metres,
            // and a caption without a wavelength yields NaN.
            double wavelength = (!string.IsNullOrEmpty(waveLength)) ? Convert.ToDouble(waveLength) : double.NaN;
            OtdrParameters otdrParameters = new OtdrParameters();
            otdrParameters.Wavelength = (1E-9 * wavelength);
            // One empty fiber characteristics entry is added so AutoCorrectInformation has an
            // entry to fill through FirstPhysicalFiberCharacteristics.
            otdrParameters.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());
            AutoCorrectInformation(parameter, measurement, otdrParameters, result);
        }

        private static void AutoCorrectInformation(OlmTestSetting parameter, OlmMeasurement measurement,
            OtdrParameters otdrParameters, ValidatorResults result)
        { 
            LinkAnalysis linkAnalysis = new LinkAnalysis(measurement);
            switch (parameter)
            {
                // Core size is left unchanged; the validator marks it Uncorrectable.
                case OlmTestSetting.FiberCoreSize:
                   break;
                case OlmTestSetting.Ior:
                    otdrParameters.FirstPhysicalFiberCharacteristics.Ior = Convert.ToDouble(result.ExpectedValue);
                    linkAnalysis.ChangeIor(otdrParameters);
                    break;

                case OlmTestSetting.Backscatter:
                    // The validator appends " dB" to a mismatching backscatter value, so it is
                    // stripped before parsing.
                    otdrParameters.FirstPhysicalFiberCharacteristics.Rbs = Convert.ToDouble(result.ExpectedValue.Replace("dB", string.Empty).Trim());
                    linkAnalysis.ChangeRbs(otdrParameters);
                    break;
                default:
                    break;
            }
        }
    }
}

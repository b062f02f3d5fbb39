using System.Collections.Generic;
using System.Resources;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.Probe.Properties;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Compliance.Probe
{

    /// <summary>
    /// Class to auto correct test equipment information
    /// </summary>
    internal static class TestEquipmentInformationCorrector
    {

        /// <summary>
        /// Function to initiate the autocorrect finding 
        /// </summary>
        /// <param name="results">Validation results are the Info that will be used to find the specific measure that requires a correction</param>
        /// <param name="fileData">Test file needed to get the tests collection</param>
        /// <param name="resourceManager">set of resources to be consulted in logs</param>
        internal static void AutoCorrect(List<ValidatorResults> results, OpticalData fileData, ResourceManager resourceManager)
        {
            foreach (ValidatorResults result in results)
            {
                // Only results whose parameter equals the localized Direction text are acted on,
                // so the lookup must use the same resource that the validator used.
                if (result.Parameter.Equals(resourceManager.GetString(nameof(Resources.Direction))))
                {
                    foreach (Measure measure in fileData.Measures)
                    {
                        // Every CmaxV2 measure gets the corrected direction, while the validator
                        // only read the first measure.
                        if (measure is CmaxV2Measure || measure is CmaxV2MultiMeasures3Images)
                        {
                            AutoCorrectMeasurementDirection(result, measure);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Function to autocorrect measurement direction
        /// </summary>
        /// <param name="result">Validation result where the Info will be used to find the specific measure that requires a correction</param>
        /// <param name="measure">Measure to be updated</param>
        private static void AutoCorrectMeasurementDirection(ValidatorResults result, Measure measure)
        {
            if (measure != null && measure.FiberInformation != null)
            {
                // An expected value other than the two arrow strings leaves the direction
                // unchanged, yet the result is still marked as fixed below.
                switch (result.ExpectedValue)
                {
                    case "A -> B":
                        measure.FiberInformation.LocationsDirection = LocationsDirection.AToB;
                        break;

                    case "B -> A":
                        measure.FiberInformation.LocationsDirection = LocationsDirection.BToA;
                        break;
                }

                // Status is set only when the measure has fiber information; otherwise the result
                // keeps its earlier status.
                result.AutoCorrectStatus = Common.Properties.Resources.Correctable + " - " + Common.Properties.Resources.Fixed;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Resources;
using Ralsanex.Compliance.Common;
using Ralsanex.Kernos.Optical;
using IO = System.IO;

namespace Ralsanex.Compliance.Probe
{
    /// <summary>
    /// Class to validate test equipment information
    /// </summary>
    internal static class TestEquipmentInformationValidator
    {
        /// <summary>
        /// Main function to validate the general information of the test equipment
        /// </summary>
        /// <param name="template">Loaded information template</param>
        /// <param name="opticalData">File data for validation</param>
        /// <param name="fileName">File name being validated</param>
        /// <param name="fileType">File type being validated</param>
        /// <param name="resourceManager">validator resource manager that will be used to find result topic for incorrect values</param>
        /// <param name="validatorResults">collection that will be updated in case of validation failure</param>
        internal static void Validate(TestEquipmentInformationTemplate template, OpticalData opticalData, string fileName, string fileType, ResourceManager resourceManager, List<ValidatorResults> validatorResults)
        {
            // Direction is checked only when the template exists and explicitly enables it.
            if (template?.Direction?.ToValidate == true)
            {
                ValidateMeasurementDirection(template.Direction.ExpectedValue, opticalData, fileName, fileType, resourceManager, validatorResults);
            }
        }

        /// <summary>
        /// Function that validates the direction of the measures
        /// </summary>
        /// <param name="expectedValue">Expected direction</param>
        /// <param name="opticalData">OpticalData to be validated</param>
        /// <param name="fileName">File name being validated</param>
        /// <param name="fileType">File type being validated</param>
        /// <param name="resourceManager">Validator resource manager that will be used to find result topic for incorrect values</param>
        /// <param name="validatorResults">Collection that will be updated in case of validation failure</param>
        private static void ValidateMeasurementDirection(MeasurementDirection expectedValue, OpticalData opticalData, string fileName, string fileType, ResourceManager resourceManager, List<ValidatorResults> validatorResults)
        {
            // Only the first measure's direction is read; a file without measures has none to
            // check, and missing FiberInformation counts as A -> B.
            if (opticalData.Measures.Count == 0)
            {
                return;
            }

            MeasurementDirection actualValue;
            switch (opticalData.Measures[0].FiberInformation?.LocationsDirection)
            {
                case LocationsDirection.AToB:
                    actualValue = MeasurementDirection.AB;
                    break;

                case LocationsDirection.BToA:
                    actualValue = MeasurementDirection.BA;
                    break;

                // An unrecognized direction is treated as A -> B, so it matches an expected A -> B
                // and raises no finding.
                default:
                    actualValue = MeasurementDirection.AB;
                    break;
            }

            if (actualValue != expectedValue)
            {
                validatorResults.Add(new ValidatorResults
                {
                    Problem = IO.Path.GetFileName(fileName),
                    Type = fileType,
                    FailedTopic = resourceManager.GetString("Direction"),
                    Parameter = resourceManager.GetString("Direction"),
                    ActualValue = GetDirectionString(actualValue),
                    ExpectedValue = GetDirectionString(expectedValue),
                    AutoCorrectStatus = Common.Properties.Resources.Correctable,
                });
            }
        }

        /// <summary>
        /// Translate direction to string
        /// </summary>
        /// <param name="direction">Direction to be translated to string</param>
        /// <returns>Converted direction string</returns>
        private static string GetDirectionString(MeasurementDirection direction)
        {
            // These strings must match the cases in the corrector and the template XML values
            // exactly, or correction and parsing will not match them.
            switch (direction)
            {
                case MeasurementDirection.AB:
                    return "A -> B";

                case MeasurementDirection.BA:
                    return "B -> A";

                default:
                    return string.Empty;
            }
        }
    }
}

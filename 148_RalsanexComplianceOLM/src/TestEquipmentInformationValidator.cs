/*
 * Checks an OLM measurement against the test equipment section of a template and appends one
 * ValidatorResults row per mismatch. Validate runs the direction check and the calibration date
 * check only when the template has them and their ToValidate flag is true. Direction rows use the
 * localized "Direction" text as Parameter and "A -> B" style strings as values, which the
 * corrector matches to rewrite directions. Calibration dates are read from unit A of the
 * measurements, compared exactly and reported as short date strings.
 */
using Ralsanex.Compliance.Common;
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Text;
using Ralsanex.Olm;
using Ralsanex.Compliance.OLM;

namespace Ralsanex.Compliance.OLM
{
    internal class TestEquipmentInformationValidator
    {
        internal static void Validate(TestEquipmentInformationTemplate template,
                                      OlmData olmData,
                                      string fileName,
                                      string fileType,
                                      ResourceManager resourceManager,
                                      List<ValidatorResults> validatorResults,
                                      bool shouldDateInUtc)
        {
            if (template?.Direction?.ToValidate == true)
            {
                ValidateMeasurementDirection(template.Direction.ExpectedValue, olmData, fileName, fileType, resourceManager, validatorResults);
            }

            if (template?.CalibrationDate?.ToValidate == true)
            {
                ValidateCalibrationDate(template.CalibrationDate.ExpectedValue, olmData, fileName, fileType, resourceManager, validatorResults, shouldDateInUtc);
            }
        }

        private static void ValidateMeasurementDirection(MeasurementDirection expectedValue, OlmData olmData, string fileName, string fileType, ResourceManager resourceManager, ICollection<ValidatorResults> validatorResults)
        {
            MeasurementDirection actualDirection;
            // Any bidirectional measure makes the actual direction Bidir; otherwise the first
            // entry in OlmMeasures decides it, so that list needs at least one entry here, and
            // missing fiber information or an unknown direction counts as AB.
            if (olmData.OlmBidirectionalMeasures.Count > 0)
            {
                actualDirection = MeasurementDirection.Bidir;
            }
            else
            {
                var fiberInformation = olmData.OlmMeasures[0].FiberInformation;
                if (fiberInformation != null)
                {
                    switch (fiberInformation.LocationsDirection)
                    {
                        case Kernos.Optical.LocationsDirection.AToB:
                            actualDirection = MeasurementDirection.AB;
                            break;
                        case Kernos.Optical.LocationsDirection.BToA:
                            actualDirection = MeasurementDirection.BA;
                            break;
                        default:
                            actualDirection = MeasurementDirection.AB;
                            break;
                    }
                }
                else
                {
                    actualDirection = MeasurementDirection.AB;
                }
            }

            if (actualDirection != expectedValue)
            {
                // The corrector only writes A to B or B to A, so a mismatch with Bidir on either
                // side is Uncorrectable, while AB against BA is Correctable and is later marked
                // fixed.
                var autoCorrectStatus = (actualDirection == MeasurementDirection.Bidir || expectedValue == MeasurementDirection.Bidir) ?
                    Common.Properties.Resources.Uncorrectable : Common.Properties.Resources.Correctable;

                validatorResults.Add(new ValidatorResults
                {
                    Problem = Path.GetFileName(fileName),
                    Type = fileType,
                    FailedTopic = resourceManager.GetString("Direction"),
                    Parameter = resourceManager.GetString("Direction"),
                    ActualValue = GetDirectionString(actualDirection),
                    ExpectedValue = GetDirectionString(expectedValue),
                    AutoCorrectStatus = autoCorrectStatus
                });
            }
        }

        /// <summary>
        /// Produces the display strings that also serve as the corrector's keys: AB gives "A -&gt;
        /// B", BA gives "B -&gt; A", Bidir gives "Bidir", and any other value an empty string.
        /// </summary>
        private static string GetDirectionString(MeasurementDirection direction)
        {
            switch (direction)
            {
                case MeasurementDirection.AB:
                    return "A -> B";
                case MeasurementDirection.BA:
                    return "B -> A";
                case MeasurementDirection.Bidir:
                    return "Bidir";
                default:
                    return string.Empty;
            }
        }

        private static void ValidateCalibrationDate(DateTime expectedValue, OlmData otdrData, string fileName, string fileType, ResourceManager resourceManager, ICollection<ValidatorResults> validatorResults, bool shouldDateInUtc)
        {
            // For a bidirectional pair both the AB and the BA measurement are checked through
            // their unit A, reported under LocationA and LocationB, so up to two rows can be
            // added.
            if (otdrData.OlmBidirectionalMeasures.Count > 0)
            {
                var module = otdrData.OlmBidirectionalMeasures[0].MeasurementAB.UnitA as Module7000DInformation;
                var results = CompareCalibrationDate(expectedValue, fileName, fileType, resourceManager, module, resourceManager.GetString("LocationA"), shouldDateInUtc);
                if (results != null)
                {
                    validatorResults.Add(results);
                }

                module = otdrData.OlmBidirectionalMeasures[0].MeasurementBA.UnitA as Module7000DInformation;
                results = CompareCalibrationDate(expectedValue, fileName, fileType, resourceManager, module, resourceManager.GetString("LocationB"), shouldDateInUtc);
                if (results != null)
                {
                    validatorResults.Add(results);
                }
            }
            else
            {
                // A unidirectional measurement has one unit A, labelled LocationB when the fiber
                // runs B to A and LocationA otherwise.
                var module = otdrData.OlmMeasures[0].UnitA as Module7000DInformation;
                var moduleLocation = otdrData.OlmMeasures[0].FiberInformation.LocationsDirection == Kernos.Optical.LocationsDirection.BToA ?
                    resourceManager.GetString("LocationB") : resourceManager.GetString("LocationA");
                var results = CompareCalibrationDate(expectedValue, fileName, fileType, resourceManager, module, moduleLocation, shouldDateInUtc);
                if (results != null)
                {
                    validatorResults.Add(results);
                }
            }
        }

        /// <summary>
        /// Its only caller passes a value built from DateTime.Today, whose Kind is Local, so
        /// ToLocalTime returns it unchanged and the result is that local midnight expressed in UTC.
        /// </summary>
        private static DateTime GetFormattedDateTime(DateTime dateTime)
        {
            DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
            dateTime = dateTime.ToLocalTime();
            return dateTime.ToUniversalTime();
        }

        private static ValidatorResults CompareCalibrationDate(DateTime expectedValue, string fileName, string fileType, ResourceManager resourceManager, Module7000DInformation module, string parameter, bool shouldDateInUtc)
        {
            ValidatorResults validatorResults = null;
            // When the unit is not a Module7000DInformation or has no calibration date, the actual
            // date becomes local midnight one month before today, in UTC; AddMonths clamps the
            // day, so from the 31st it lands on the last day of a shorter month.
            var actualCalibrationDate = module?.LastCalibrationDate ?? GetFormattedDateTime(DateTime.Today.AddMonths(-1));

            // DateTime equality compares ticks and ignores Kind, so a difference in time of day
            // counts as a mismatch even when both printed dates below are the same.
            if (actualCalibrationDate != expectedValue)
            {
                validatorResults = new ValidatorResults
                {
                    Problem = Path.GetFileName(fileName),
                    Type = fileType,
                    FailedTopic = resourceManager.GetString("CalibrationDateFailedTopic"),
                    Parameter = parameter,
                    ActualValue = GetDateFormatForDateFile(actualCalibrationDate, shouldDateInUtc),
                    ExpectedValue = GetDateFormatForDateFile(expectedValue, shouldDateInUtc)
                };
            }

            return validatorResults;

        }

        private static string GetDateFormatForDateFile(DateTime dateTime, bool shouldDateInUtc)
        {
            // In this branch a Utc or Unspecified value prints its own date and a Local value
            // prints its UTC date; the other branch prints local time, treating Unspecified as
            // UTC. Both use the current culture's short date pattern.
            if (shouldDateInUtc == true)
            {
                DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);

                dateTime = dateTime.ToLocalTime();

                return dateTime.ToUniversalTime().ToShortDateString();
            }
            else
            {
                return dateTime.ToLocalTime().ToShortDateString();
            }
        }

    }
}

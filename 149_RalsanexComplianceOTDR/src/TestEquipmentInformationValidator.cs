/*
 * Compares the measurement direction and calibration date found in an OTDR file with the values a
 * TestEquipmentInformationTemplate expects, and appends one entry to the caller's list for each
 * mismatch. Validate runs each check only when its flag is set. The direction check classifies the
 * file as bidirectional, A to B or B to A, and writes its text through GetDirectionString.
 * TestEquipmentInformationCorrector later matches those strings to fix traces. The calibration
 * date check reads the unit information of one or two traces and compares each with the expected
 * date through CompareCalibrationDate.
 */
namespace Ralsanex.Compliance.OTDR
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Resources;

    using Ralsanex.Compliance.Common;

    using Ralsanex.Kernos.Optical;

    using Ralsanex.Otdr;

    internal static class TestEquipmentInformationValidator
    {
        internal static void Validate(TestEquipmentInformationTemplate template, OtdrData otdrData, string fileName, string fileType, ResourceManager resourceManager, List<ValidatorResults> validatorResults)
        {
            if (template.Direction.ToValidate)
            {
                ValidateMeasurementDirection(template.Direction.ExpectedValue, otdrData, fileName, fileType, resourceManager, validatorResults);
            }

            if (template.CalibrationDate.ToValidate)
            {
                ValidateCalibrationDate(template.CalibrationDate.ExpectedValue, otdrData, fileName, fileType, resourceManager, validatorResults);
            }
        }


        #region Direction

        private static void ValidateMeasurementDirection(MeasurementDirection expectedValue, OtdrData otdrData, string fileName, string fileType, ResourceManager resourceManager, List<ValidatorResults> validatorResults)
        {
            MeasurementDirection actualDirection;

            // Any bidirectional trace decides the result. Otherwise only the first OTDR trace is
            // read, and missing fiber information or a direction other than AToB or BToA counts as
            // A -> B, the same default the template uses.
            if (otdrData.BidirectionalTraces.Count > 0)
            {
                actualDirection = MeasurementDirection.Bidir;
            }
            else
            {
                if (otdrData.OtdrTraces[0].FiberInformation != null)
                {
                    switch (otdrData.OtdrTraces[0].FiberInformation.LocationsDirection)
                    {
                        case LocationsDirection.AToB:
                            actualDirection = MeasurementDirection.AB;
                            break;
                        case LocationsDirection.BToA:
                            actualDirection = MeasurementDirection.BA;
                            break;
                        default:
                            actualDirection = MeasurementDirection.AB;
                            break;
                    }
                }
                else
                {
                    actualDirection =  MeasurementDirection.AB;
                }
            }

            if (actualDirection != expectedValue)
            {
                string status  = Compliance.Common.Properties.Resources.Correctable;

                // A mismatch with Bidir on either side is marked uncorrectable, because the
                // corrector only sets AToB or BToA on a trace. For example, expected A -> B and
                // actual B -> A stays correctable.
                if (actualDirection == MeasurementDirection.Bidir || expectedValue == MeasurementDirection.Bidir)
                    status = Compliance.Common.Properties.Resources.Uncorrectable;

                validatorResults.Add(new ValidatorResults()
                {
                    Problem = Path.GetFileName(fileName),
                    Type = fileType,
                    FailedTopic = resourceManager.GetString("Direction"),
                    Parameter = resourceManager.GetString("Direction"),
                    ActualValue = GetDirectionString(actualDirection),
                    ExpectedValue = GetDirectionString(expectedValue),
                    AutoCorrectStatus = status
                });
            }
        }

        /// <summary>
        /// Returns the empty string for any value outside the three listed cases.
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
            }

            return string.Empty;
        }
        #endregion

        #region CalibrationDate
        private static void ValidateCalibrationDate(DateTime expectedValue, OtdrData otdrData, string fileName, string fileType, ResourceManager resourceManager, List<ValidatorResults> validatorResults)
        {
            // For a bidirectional file only the first pair is checked. It is checked once for unit
            // A of its A-to-B trace, labeled location A, and once for unit A of its B-to-A trace,
            // labeled location B, so up to two entries are added.
            if (otdrData.BidirectionalTraces.Count > 0)
            {
                Module7000DInformation moduleInformation = otdrData.BidirectionalTraces[0].TraceAB.UnitA as Module7000DInformation;
                ValidatorResults complianceResult = CompareCalibrationDate(expectedValue, fileName, fileType, resourceManager, moduleInformation, resourceManager.GetString("LocationA"));
                
                if (complianceResult != null)
                {
                    validatorResults.Add(complianceResult);
                }

                moduleInformation = otdrData.BidirectionalTraces[0].TraceBA.UnitA as Module7000DInformation;
                complianceResult = CompareCalibrationDate(expectedValue, fileName, fileType, resourceManager, moduleInformation, resourceManager.GetString("LocationB"));
                
                if (complianceResult != null)
                {
                    validatorResults.Add(complianceResult);
                }
            }
            else
            {
                Module7000DInformation moduleInformation = otdrData.OtdrTraces[0].UnitA as Module7000DInformation;
                // The label follows the trace direction: BToA reports location B, while AToB, any
                // other direction or missing fiber information reports location A.
                var locationsDirection = otdrData.OtdrTraces[0].FiberInformation?.LocationsDirection;
                string location = locationsDirection == LocationsDirection.BToA ? resourceManager.GetString("LocationB") : resourceManager.GetString("LocationA");
                ValidatorResults complianceResult = CompareCalibrationDate(expectedValue, fileName, fileType, resourceManager, moduleInformation, location);

                if (complianceResult != null)
                {
                    validatorResults.Add(complianceResult);
                }
            }

        }

        /// <summary>
        /// The value is marked as UTC, so the round trip keeps its date and time of day.
        /// </summary>
        private static DateTime GetFormattedDateTime(DateTime dateTime)
        {
            dateTime = DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
            dateTime = dateTime.ToLocalTime();
            return dateTime.ToUniversalTime();
        }

        private static ValidatorResults CompareCalibrationDate(DateTime expectedValue, string fileName, string fileType, ResourceManager resourceManager, Module7000DInformation module, string parameter)
        {
            ValidatorResults validatorResults = null;
            // When module is null, which also happens when the unit is not a
            // Module7000DInformation because of the as cast, or when the date read from it is
            // null, the actual date becomes today's date moved back one month at midnight, marked
            // UTC by GetFormattedDateTime.
            DateTime? lastCalibrationDate = module?.LastCalibrationDate ?? GetFormattedDateTime(DateTime.Today.AddMonths(-1));

            // The lifted comparison checks ticks only and ignores DateTimeKind, so the time of day
            // must match as well as the date.
            if (lastCalibrationDate != expectedValue)
            {
                validatorResults = new Common.ValidatorResults()
                {
                    Problem = Path.GetFileName(fileName),
                    Type = fileType,
                    FailedTopic = resourceManager.GetString("CalibrationDateFailedTopic"),
                    Parameter = parameter,
                    ActualValue = lastCalibrationDate.Value.ToShortDateString(),
                    ExpectedValue = expectedValue.ToShortDateString()
                };
            }

            return validatorResults;
        }
        #endregion
    }
}

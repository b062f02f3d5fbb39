/*
 * Checks an iOLM measurement's test parameters against a template and returns one ValidatorResults
 * entry per mismatch. The parameters are the certification flag, optimization mode, configuration
 * name, and launch and receive fiber lengths. Validate passes each template item whose ToValidate
 * flag is set, in a fixed order, to the generic ValidateInformation. That method reads the A-to-B
 * measurement of a bidirectional pair, builds the parameter caption and the expected and measured
 * strings, and returns null when they agree. Fiber lengths are judged against expected length plus
 * or minus tolerance: GetActualValue does the range test and GetFormatedFiberLengthExpectedValue
 * writes the range as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;

using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.OLM.Properties;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// Every method is static, so the class holds no state between calls and each call works only
    /// on its arguments.
    /// </summary>
    internal class OlmTestParameterValidator
    {
        /// <summary>
        /// Selects which branch of ValidateInformation builds the comparison; only Validate uses
        /// it.
        /// </summary>
        private enum OlmParam
        {
            Certification,
            OptiMode,
            ConfigurationName,
            LaunchFiberLength,
            ReceiveFiberLength,
        }

        /// <summary>
        /// Returns an empty list when the template is switched off. Otherwise results appear in the
        /// order optimization mode, certification, configuration name, launch length, receive
        /// length, and only for items whose check failed.
        /// </summary>
        internal static List<ValidatorResults> Validate(TestParametersTemplate template, Measure measure, string fileName, 
                                                       string fileType, Unit distanceUnit, ResourceManager resourceManager)
        {
            List<ValidatorResults> results = new List<ValidatorResults>();
            if (template.ToValidate)
            {
                if (template.OptiMode.ToValidate)
                {
                    // The literal 0 converts to the Unit value zero; the three non-length checks
                    // never read the distance unit.
                    ValidatorResults result = ValidateInformation(OlmParam.OptiMode, template.OptiMode, measure,
                        fileName, fileType, 0, resourceManager);
                    if (result != null)
                    {
                        results.Add(result);
                    }
                }
                if (template.Certification.ToValidate)
                {
                    ValidatorResults result = ValidateInformation(OlmParam.Certification, template.Certification, measure,
                        fileName, fileType, 0, resourceManager);
                    if (result != null)
                    {
                        results.Add(result);
                    }
                }
                if (template.ConfigurationName.ToValidate)
                {
                    ValidatorResults result = ValidateInformation(OlmParam.ConfigurationName, template.ConfigurationName, measure,
                        fileName, fileType, 0, resourceManager);
                    if (result != null)
                    {
                        results.Add(result);
                    }
                }
                if (template.LaunchFiberLength.ToValidate)
                {
                    ValidatorResults result = ValidateInformation(OlmParam.LaunchFiberLength, template.LaunchFiberLength,
                        measure, fileName, fileType, distanceUnit, resourceManager);
                    if (result != null)
                    {
                        results.Add(result);
                    }
                }
                if (template.ReceiveFiberLength.ToValidate)
                {
                    ValidatorResults result = ValidateInformation(OlmParam.ReceiveFiberLength, template.ReceiveFiberLength,
                       measure, fileName, fileType, distanceUnit, resourceManager);
                    if (result != null)
                    {
                        results.Add(result);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Returns null when the measure is neither an OlmMeasurement nor a bidirectional pair,
        /// when the parameter matches, or when a fiber length lies inside its range. Otherwise it
        /// returns a filled result whose Problem is the file name with its extension.
        /// </summary>
        private static ValidatorResults ValidateInformation<T>(OlmParam olmParam, ComplianceInfo<T> complianceInfo, 
                                                Measure measure, string fileName, string fileType, Unit distanceUnit,
                                                ResourceManager resourceManager)
        {
            ValidatorResults result = null;
            string actualValue = null;
            string expectedValue = null;
            string parameter = string.Empty;
            string measureValue = string.Empty;

            OlmMeasurement olmMeasurement = null;
            // A bidirectional pair is judged only by its MeasurementAB side, so the B-to-A
            // direction is never compared here.
            if (measure is OlmBidirectionalMeasurement)
            {
                olmMeasurement = (measure as OlmBidirectionalMeasurement).MeasurementAB;
            }
            else if (measure is OlmMeasurement)
            {
                olmMeasurement = measure as OlmMeasurement;
            }

            if (olmMeasurement != null)
            {
                switch (olmParam)
                {
                    case OlmParam.Certification:
                        parameter = Resources.Certification;
                        expectedValue = complianceInfo.ExpectedValue.ToString();
                        // The flag is turned into "Yes" or "No" and compared trimmed and
                        // case-insensitively, so an expected " yes" matches a certified
                        // measurement.
                        measureValue = olmMeasurement.IsiCERT ? "Yes" : "No";
                        if (expectedValue.Trim().ToLower() != measureValue.Trim().ToLower())
                        {
                            actualValue = measureValue;
                            // Localization happens only after a mismatch. The measured "Yes"/"No"
                            // is used as a resource key, and the expected text is normalized to
                            // the same keys, so "YES" looks up "Yes" while any other text is
                            // looked up as given.
                            actualValue = resourceManager.GetString(actualValue);
                            string expectedKey = expectedValue.Trim().ToLower() == "yes" ? "Yes" :
                                expectedValue.Trim().ToLower() == "no" ? "No" : expectedValue;
                            expectedValue = resourceManager.GetString(expectedKey);
                        }
                        break;

                    case OlmParam.OptiMode:
                        parameter = Resources.Optimode;
                        // An empty expected value stands for "None", the same name
                        // GetOptimodeValue reports when no mode is recognized, so both empty and
                        // "None" match such a measurement.
                        if (!string.IsNullOrEmpty(complianceInfo.ExpectedValue.ToString()))
                        {
                            expectedValue = complianceInfo.ExpectedValue.ToString();
                        }
                        else
                        {
                            expectedValue = "None";
                        }
                        measureValue = GetOptimodeValue(olmMeasurement);
                        if (expectedValue.Trim().ToLower() != measureValue.Trim().ToLower())
                        {
                            actualValue = measureValue;
                            // Both sides are compared by their English names first and only turned
                            // into display text afterwards, so the comparison does not depend on
                            // the current UI language.
                            actualValue = GetLocalizeOptimodeValue(actualValue);
                            expectedValue = GetLocalizeOptimodeValue(expectedValue);
                        }
                        break;

                    case OlmParam.ConfigurationName:
                        parameter = Resources.Configuration_Name;
                        expectedValue = complianceInfo.ExpectedValue.ToString();
                        // A single measurement without link elements is named after its file, so
                        // "Site12.iolm" gives "Site12". Otherwise the configuration name is used,
                        // falling back to the test name when it is empty.
                        if (measure is OlmMeasurement && ((OlmMeasurement)measure).LinkElements.Count == 0)
                        {
                            measureValue = Path.GetFileNameWithoutExtension(fileName);
                        }
                        else if (measure is OlmBidirectionalMeasurement)
                        {
                            OlmBidirectionalMeasurement olmBidirectionalMeasurment = (measure as OlmBidirectionalMeasurement);
                            measureValue = !string.IsNullOrEmpty(olmBidirectionalMeasurment.MeasurementAB.ConfigurationName) ?
                                olmBidirectionalMeasurment.MeasurementAB.ConfigurationName : olmBidirectionalMeasurment.TestName;
                        }
                        else if (measure is OlmMeasurement)
                        {
                            OlmMeasurement mearument = (measure as OlmMeasurement);
                            measureValue = !string.IsNullOrEmpty(mearument.ConfigurationName) ?
                                mearument.ConfigurationName : mearument.TestName;
                        }
                        // Cuts from the last ".iolmcfg" to the end, so "Fast.iolmcfg" becomes
                        // "Fast" and a name that kept its file extension can still match the
                        // template.
                        if (measureValue.Contains(".iolmcfg"))
                        {
                            measureValue = measureValue.Remove(measureValue.LastIndexOf(".iolmcfg"));
                        }
                        // Names are compared trimmed and case-insensitively, and a mismatching
                        // name is reported as measured, without localization.
                        if (expectedValue.Trim().ToLower() != measureValue.Trim().ToLower())
                        {
                            actualValue = measureValue;
                        }
                        break;

                    case OlmParam.LaunchFiberLength:
                        parameter = Resources.LAUNCH_FIBER_LENGTH;
                        // The expected text is the tolerance range, while the measured length is
                        // reported only when it falls outside that range; for a bidirectional pair
                        // the length comes from the A-to-B side.
                        expectedValue = GetFormatedFiberLengthExpectedValue(complianceInfo, distanceUnit);
                        OlmFiberLengthComplianceInfo olmFiber = complianceInfo as OlmFiberLengthComplianceInfo;

                        actualValue = GetActualValue(complianceInfo, measure, distanceUnit, actualValue, olmFiber,
                            olmMeasurement.LaunchFiberLength);
                        break;

                    case OlmParam.ReceiveFiberLength:
                        parameter = Resources.RECEIVE_FIBER_LENGTH;
                        expectedValue = GetFormatedFiberLengthExpectedValue(complianceInfo, distanceUnit);
                        olmFiber = complianceInfo as OlmFiberLengthComplianceInfo;

                        actualValue = GetActualValue(complianceInfo, measure, distanceUnit, actualValue, olmFiber,
                            olmMeasurement.ReceiveFiberLength);
                        break;
                    default:
                        break;
                }
            }

            // A null actualValue is how every branch signals a pass, so no result is created then.
            if (actualValue != null)
            {
                result = new ValidatorResults
                {
                    ActualValue = actualValue,
                    ExpectedValue = expectedValue,
                    FailedTopic = resourceManager.GetString("TEST_PARAMETERS"),
                    Parameter = parameter,
                    Type = "iOLM",
                    Problem = Path.GetFileName(fileName),
                };
            }
            return result;
        }

        /// <summary>
        /// Maps the known English mode names to localized resource strings; any other text, such as
        /// an unusual expected value from the template, is returned unchanged.
        /// </summary>
        private static string GetLocalizeOptimodeValue(string expectedValue)
        {
            string optimode;
            switch (expectedValue)
            {
                case "Fast Short Link":
                    optimode = Resources.Fast_Short_Link;
                    break;
                case "Short Link Close Events":
                    optimode = Resources.Short_Link_Close_Events;
                    break;
                case "PON Last Mile":
                    optimode = Resources.PON_Last_Mile;
                    break;
                case "PON Last Mile Certification":
                    optimode = Resources.PON_Last_Mile_Certification;
                    break;
                case "SFP-Safe Troubleshooting":
                    optimode = Resources.SFP_Safe_Troubleshooting;
                    break;
                case "Fast Medium Range":
                    optimode = Resources.FastMediumRange;
                    break;
                case "None":
                    optimode = Resources.None;
                    break;
                default:
                    optimode = expectedValue;
                    break;
            }
            return optimode;
        }

        /// <summary>
        /// Tests run in order and the first match wins, using either the OlmAnalysis checks or the
        /// measurement type name. Both "PON Last Mile" and "PON Last Mile Certification" types are
        /// reported as "PON Last Mile", and anything unrecognized becomes "None".
        /// </summary>
        private static string GetOptimodeValue(OlmMeasurement measurement)
        {
            string optimode;
            if (OlmAnalysis.IsFastShortLinkMeasurement(measurement) || measurement.MeasurementType.Equals("Fast Short Link"))
            {
                optimode = "Fast Short Link";
            }
            else if (OlmAnalysis.IsPonLastMileMeasurement(measurement) ||
                measurement.MeasurementType.Equals("PON Last Mile Certification") ||
                measurement.MeasurementType.Equals("PON Last Mile"))
            {
                optimode = "PON Last Mile";
            }
            else if (OlmAnalysis.IsShortLinkCloseEventsMeasurement(measurement) ||
                    measurement.MeasurementType.Equals("Short Link Close Events"))
            {
                optimode = "Short Link Close Events";
            }
            else if (measurement.MeasurementType.Equals("SFP-Safe Troubleshooting"))
            {
                optimode = "SFP-Safe Troubleshooting";
            }
            else if (measurement.MeasurementType.Equals("Fast Medium Range"))
            {
                optimode = "Fast Medium Range";
            }
            else
            {
                optimode = "None";
            }
            return optimode;
        }

        /// <summary>
        /// Converts the measured length and both bounds from metres into the display unit, rounded
        /// to four decimals, and tests the inclusive range. Example in metres: expected 100 and
        /// tolerance 5 give bounds 95 and 105. A measured 104.99996 rounds to 105.0000 and passes,
        /// while 105.2 fails and is returned as formatted text. Inside the range the incoming
        /// actualValue is returned untouched.
        /// </summary>
        private static string GetActualValue<T>(ComplianceInfo<T> complianceInfo, Measure measure, Unit distanceUnit,
            string actualValue, OlmFiberLengthComplianceInfo fiberLength, double fiberLengthValue)
        {
            double fiberLengthMeasureValue = GetValueInDouble(fiberLengthValue, Unit.m,
                                                              distanceUnit, "F4");
            double upperFiberTestValue = GetValueInDouble(fiberLength.ExpectedValue + fiberLength.Tolerance, Unit.m,
                                                          distanceUnit, "F4");
            double lowerFiberTestValue = GetValueInDouble(fiberLength.ExpectedValue - fiberLength.Tolerance, Unit.m,
                                                          distanceUnit, "F4");
            if (fiberLengthMeasureValue > upperFiberTestValue || fiberLengthMeasureValue < lowerFiberTestValue)
            {
                actualValue = GetValueInDistanceUnit(fiberLengthValue, distanceUnit, "F4");
            }

            return actualValue;
        }

        /// <summary>
        /// Rounds by formatting with the given pattern, such as "F4", and parsing the text back;
        /// both steps use the current culture, so the decimal separator stays consistent.
        /// </summary>
        private static double GetValueInDouble(double inputValue, Unit originalUnit, Unit newUnit, string precisionFormat)
        {
            double doubleActualValue = System.Convert.ToDouble(Ralsanex.Kernos.Convert.ToUnit(inputValue, originalUnit, newUnit).ToString(precisionFormat));
            return doubleActualValue;
        }

        /// <summary>
        /// Joins the lower and upper bounds with the localized word for "to", so expected 100 m and
        /// tolerance 5 m give 95 and 105 around it. Returns an empty string when the compliance
        /// info is not a fiber length entry.
        /// </summary>
        private static string GetFormatedFiberLengthExpectedValue<T>(ComplianceInfo<T> complianceInfo, Unit distanceUnit)
        {
            string expectedValue = string.Empty;
            OlmFiberLengthComplianceInfo olmFiberLength = complianceInfo as OlmFiberLengthComplianceInfo;
            if (olmFiberLength != null)
            {
                string lowerLimit = GetValueInDistanceUnit(System.Convert.ToDouble(olmFiberLength.ExpectedValue -
                    olmFiberLength.Tolerance), distanceUnit, "F4");

                string upperLimit = GetValueInDistanceUnit(System.Convert.ToDouble(olmFiberLength.ExpectedValue +
                    olmFiberLength.Tolerance), distanceUnit, "F4");

                expectedValue = lowerLimit + " " + Resources.TO + " " + upperLimit;
            }

            return expectedValue;
        }

        /// <summary>
        /// NaN gives an empty string and negative values are clamped to zero, so an expected 3 m
        /// with 5 m tolerance shows a lower bound of 0. The number itself is formatted by the
        /// current OtdrFormatter.
        /// </summary>
        private static string GetValueInDistanceUnit(double paramValue, Unit distanceUnit, string significantDigit)
        {
            if (double.IsNaN(paramValue))
            {
                return string.Empty;
            }
            if (paramValue < 0)
            {
                paramValue = 0;
            }
            return OtdrFormatter.CurrentFormatter.FormatDistance(paramValue, true);
        }
    }
}

/*
 * Checks an OTDR measurement against a compliance template and returns one ValidatorResults entry
 * for each setting that does not match. Validate walks the template's wavelength entries and keeps
 * the one whose whole-nanometre value equals the trace wavelength. For each setting the template
 * enables (range, pulse, duration, launch and receive fiber length), it calls ValidateInformation.
 * That method builds expected and actual display strings with the distance, pulse and localization
 * helpers below, and returns null when they agree, so only failures reach the caller's list. For a
 * bidirectional trace only the A-to-B direction is inspected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;
using Ralsanex.Compliance.Common;
using RalsanexProperties = Ralsanex.Compliance.OTDR.Properties;
using System.IO;
using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.Compliance.OTDR
{
    internal class OtdrTestParameterValidator
    {
        /// <summary>
        /// Selects which comparison branch ValidateInformation runs for a template setting.
        /// </summary>
        private enum OtdrParam
        {
            Wavelength,
            Range,
            Pulse,
            Duration,
            LaunchFiberLength,
            ReceiveFiberLength
        }

        /// <summary>
        /// Returns an empty list when no template wavelength matches, or when the measure is
        /// neither a single-pulse nor a bidirectional trace. Each matching wavelength entry adds at
        /// most one result per enabled setting. distanceUnit goes only to the distance-based
        /// settings; pulse and duration get 0, which their branches never read.
        /// </summary>
        public static List<ValidatorResults> Validate(TestParametersTemplate template, Measure measure, string fileName, string fileType, string wavelengthListFromTemplate, Unit distanceUnit, string failedTopic)
        {
            List<ValidatorResults> results = new List<ValidatorResults>();

            foreach (TestParameterWavelengthTemplate t in template.TestParameterWavelenghts)
            {
                if (measure is SinglePulseTrace || measure is BidirectionalTrace)
                {
                    // Scaling by 1e9 and rounding to zero decimals gives the nanometre text, e.g.
                    // 1.55e-6 becomes "1550". This text must equal WavelengthValue exactly for the
                    // entry to be checked.
                    string tracewavelengh = (measure is SinglePulseTrace ? Math.Round(((SinglePulseTrace)measure).Wavelength * Math.Pow(10, 9), 0).ToString() : Math.Round((((BidirectionalTrace)measure).TraceAB as SinglePulseTrace).Wavelength * Math.Pow(10, 9), 0).ToString());
                    if (tracewavelengh == t.WavelengthValue)
                    {

                        if (template.ToRangeValidate)
                        {
                            ValidatorResults result = ValidateInformation<double>(OtdrParam.Range, t.Range, measure, fileName, fileType, wavelengthListFromTemplate, distanceUnit, failedTopic);
                            if (result != null)
                            {
                                results.Add(result);
                            }
                        }
                        if (template.ToPulseValidate)
                        {
                            ValidatorResults result = ValidateInformation<string>(OtdrParam.Pulse, t.Pulse, measure, fileName, fileType, wavelengthListFromTemplate, 0, failedTopic);
                            if (result != null)
                            {
                                results.Add(result);
                            }
                        }
                        if (template.ToDurationValidate)
                        {
                            ValidatorResults result = ValidateInformation<int>(OtdrParam.Duration, t.Duration, measure, fileName, fileType, wavelengthListFromTemplate, 0, failedTopic);
                            if (result != null)
                            {
                                results.Add(result);
                            }
                        }
                        if (template.ToLaunchFiberLengthValidate)
                        {
                            ValidatorResults result = ValidateInformation<double>(OtdrParam.LaunchFiberLength, t.LaunchFiberLength, measure, fileName, fileType, wavelengthListFromTemplate, distanceUnit, failedTopic);
                            if (result != null)
                            {
                                results.Add(result);
                            }
                        }
                        if (template.ToReceiveFiberLengthValidate)
                        {
                            ValidatorResults result = ValidateInformation<double>(OtdrParam.ReceiveFiberLength, t.ReceiveFiberLength, measure, fileName, fileType, wavelengthListFromTemplate, distanceUnit, failedTopic);
                            if (result != null)
                            {
                                results.Add(result);
                            }
                        }

                    }
                }
            }
            return results;
        }


        /// <summary>
        /// Main validation of otdr measures
        /// </summary>
        /// <typeparam name="T">Genric paramater for compliancetemplate</typeparam>
        private static ValidatorResults ValidateInformation<T>(OtdrParam parameterenum, ComplianceInfo<T> complianceInfo, Measure measure, string fileName, string fileType, string wavelengthListFromTemplate, Unit distanceUnit, string failedTopic)
        {
            // Stays null when the setting complies, which tells Validate to add nothing.
            ValidatorResults otdrvalidatorResults = null;

            string tmpwavelength = string.Empty;
            // A non-null actualValue, even an empty string, marks the setting as failed and
            // produces a result.
            string actualValue = null;
            string expectedValue = null;
            string parameter = string.Empty;

            // Identify the trace and get the wavelenth
            SinglePulseTrace trace = null;

            if (measure is SinglePulseTrace)
            {
                trace = (SinglePulseTrace)measure;
            }
            else if (measure is BidirectionalTrace)
            {
                trace = (SinglePulseTrace)(((BidirectionalTrace)measure).TraceAB);
            }

            if (trace != null)
            {
                // F0 formatting plus " nm" yields text such as "1310 nm". The Contains test below
                // is a substring search in the template's wavelength list, and no comparison runs
                // if that text is absent.
                tmpwavelength = (trace.Wavelength * Math.Pow(10, 9)).ToString("F0") + " nm";

                if (wavelengthListFromTemplate.Contains(tmpwavelength))
                {
                    switch (parameterenum)
                    {
                        case OtdrParam.Range:
                            Double range = Convert.ToDouble(complianceInfo.ExpectedValue);
                            Double.TryParse(range.ToString("F4"), out range);//4 item needs to be rounded on the fly otherwise it wont be equal
                            // The comparison is textual: both sides go through
                            // GetValueInDistanceUnit with F4, so differences below the fourth
                            // decimal in the display unit count as equal.
                            expectedValue = GetValueInDistanceUnit(range, distanceUnit, "F4");
                            parameter = RalsanexProperties.Resources.RANGE;
                            string actualValuerange = GetValueInDistanceUnit(trace.Range, distanceUnit, "F4");
                            if (expectedValue != actualValuerange)
                            {
                                actualValue = actualValuerange;
                            }
                            break;

                        case OtdrParam.Duration:
                            // The expected duration is shown as whole seconds, e.g. 30 becomes "30
                            // s". The mismatch test compares the template value with the trace
                            // duration truncated to whole seconds.
                            expectedValue = TimeSpan.FromSeconds(Convert.ToDouble(complianceInfo.ExpectedValue)).TotalSeconds.ToString("F0") + " s";
                            parameter = RalsanexProperties.Resources.DURATION;
                            TimeSpan duration = trace.Duration;
                            if (Convert.ToInt64(complianceInfo.ExpectedValue) != (int)duration.TotalSeconds)
                            {
                                if (trace.Duration.TotalSeconds > 0)
                                {
                                    actualValue = trace.Duration.TotalSeconds.ToString("F0") + " s";
                                }
                                else
                                {
                                    // A trace duration of zero or less is reported as "Real"
                                    // rather than a number of seconds.
                                    actualValue = "Real";
                                }
                            }
                            break;

                        case OtdrParam.Pulse:
                            parameter = RalsanexProperties.Resources.PULSE;
                            expectedValue = complianceInfo.ExpectedValue.ToString();
                            // Convert the value to seconds
                            double pulseInSeconds = GetPulseValueInSeconds(complianceInfo.ExpectedValue.ToString());

                            // Assign ncessay format and indicat in nano second
                            string tmpActualPulseValue = GetFormatedPulseValue(trace.Pulse * Math.Pow(10, 9));
                            // Both sides are compared as four-decimal scientific notation. For
                            // example, a template "1.5 µs" gives 1.5e-6 s, which prints as
                            // 1.5000E-006. A template with neither a µs nor an ns suffix converts
                            // to 0 and so mismatches any nonzero pulse.
                            if (!pulseInSeconds.ToString("E4").Equals(trace.Pulse.ToString("E4")))
                            {
                                // Decimal points are swapped for the culture separator only on a
                                // mismatch, so both reported strings read the same way.
                                actualValue = UpdateToLocalize(tmpActualPulseValue);
                                expectedValue = UpdateToLocalize(expectedValue);
                            }
                            break;

                        case OtdrParam.LaunchFiberLength:
                            // The expected value is the tolerance window as text. For example,
                            // expected 500 with tolerance 10 gives bounds 490 and 510, each
                            // converted and formatted F4 and joined by the localized TO word.
                            expectedValue = GetFormatedFiberLengthExpectedValue(complianceInfo, distanceUnit);
                            parameter = RalsanexProperties.Resources.LAUNCH_FIBER_LENGTH;
                            double launchFiberPosition = Double.NaN;

                            if (trace.EventTable != null && trace.EventTable.LaunchLevelEvent != null)
                            {
                                OtdrFiberLengthComplianceInfo fiberOdtrComplianceInfo = complianceInfo as OtdrFiberLengthComplianceInfo;
                                // The magnitude of the launch level event position is tested. It
                                // fails when it lies outside expected ± tolerance.
                                launchFiberPosition = Math.Abs((trace.EventTable.LaunchLevelEvent).Position);

                                if (launchFiberPosition > (fiberOdtrComplianceInfo.ExpectedValue + fiberOdtrComplianceInfo.Tolerance) || launchFiberPosition < (fiberOdtrComplianceInfo.ExpectedValue - fiberOdtrComplianceInfo.Tolerance))
                                {
                                    actualValue = GetValueInDistanceUnit(launchFiberPosition, distanceUnit, "F4");
                                }
                            }
                            else
                            {
                                // With no event table or no launch level event, the empty actual
                                // value still yields a failure result with a blank actual field.
                                actualValue = string.Empty;
                            }
                            break;

                        case OtdrParam.ReceiveFiberLength:
                            {
                                expectedValue = GetFormatedFiberLengthExpectedValue(complianceInfo, distanceUnit);
                                parameter = RalsanexProperties.Resources.RECEIVE_FIBER_LENGTH;
                                double receiveFiberPosition = Double.NaN;
                                double receiveFiberSpan = Double.NaN;

                                // As in the launch case, EventTable is checked for null here.
                                if (trace.EventTable != null && trace.EventTable.FiberEndEvent != null)
                                {
                                    receiveFiberPosition = trace.EventTable.FiberEndEvent.Position;
                                }
                                else if (trace.EventTable != null && trace.EventTable.SpanEndEvent != null)
                                {
                                    receiveFiberPosition = trace.EventTable.SpanEndEvent.Position;
                                }

                                if (trace.EventTable != null && trace.EventTable.SpanEndEvent != null)
                                {
                                    receiveFiberSpan = trace.EventTable.SpanEndEvent.Position;
                                }

                                if (!Double.IsNaN(receiveFiberPosition) && !Double.IsNaN(receiveFiberSpan))
                                {
                                    OtdrFiberLengthComplianceInfo fiberOdtrComplianceInfo = complianceInfo as OtdrFiberLengthComplianceInfo;
                                    // For example, a fiber end at 1500 and a span end at 1000 give
                                    // 500. That passes for expected 500 with tolerance 10 and
                                    // fails for expected 480 with tolerance 10.
                                    double tmpPosition = receiveFiberPosition - receiveFiberSpan;
                                    if (tmpPosition > (fiberOdtrComplianceInfo.ExpectedValue + fiberOdtrComplianceInfo.Tolerance) || tmpPosition < (fiberOdtrComplianceInfo.ExpectedValue - fiberOdtrComplianceInfo.Tolerance))
                                    {
                                        actualValue = GetValueInDistanceUnit(tmpPosition, distanceUnit, "F4");
                                    }
                                }
                                else
                                {
                                    // Without a span end no length can be computed, and the empty
                                    // actual value is reported as a failure.
                                    actualValue = string.Empty;
                                }
                            }
                            break;
                    }
                }
            }

            // Parameter combines the localized setting name with the wavelength, e.g. "<name>
            // (1550 nm)". Problem holds the file name without its directory.
            if (actualValue != null)
            {
                otdrvalidatorResults = new ValidatorResults()
                {
                    ActualValue = actualValue,
                    ExpectedValue = expectedValue,
                    FailedTopic = failedTopic,
                    Parameter = parameter + " (" + tmpwavelength + ")",
                    Type = "OTDR",
                    Problem = Path.GetFileName(fileName)
                };
            }
            return otdrvalidatorResults;
        }


        /// <summary>
        /// Convert the given pulse value to seconds
        /// </summary>
        /// <returns>value in seconds</returns>
        private static double GetPulseValueInSeconds(string pulseValue)
        {
            double pulseInSeconds = 0;
            if (pulseValue.Contains("µs"))
            {
                pulseValue = UpdateToLocalize(pulseValue.Replace("µs", string.Empty).Trim());
                pulseInSeconds = Convert.ToDouble(pulseValue) / Math.Pow(10, 6);
            }
            else if (pulseValue.Contains("ns"))
            {
                pulseValue = UpdateToLocalize(pulseValue.Replace("ns", string.Empty).Trim());
                pulseInSeconds = Convert.ToDouble(pulseValue) / Math.Pow(10, 9);
            }

            return pulseInSeconds;
        }

        /// <summary>
        /// Updates the string to localize
        /// Compliance templates comparing values, string with current culture.
        /// </summary>
        private static string UpdateToLocalize(string text)
        {
            // Only '.' is replaced, so text that already uses another separator, or has no decimal
            // point, comes back unchanged.
            if (!string.IsNullOrEmpty(text) && text.Contains(".")) // Only applies if text contains "."
            {
                string currentUseroSystemDecimalString = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                text = text.Replace(".", currentUseroSystemDecimalString);
            }
            return text;
        }

        /// <summary>
        /// Returns an empty string when complianceInfo is not an OtdrFiberLengthComplianceInfo.
        /// Otherwise it formats both ends of expected ± tolerance in the distance unit, joined by
        /// the localized TO word.
        /// </summary>
        private static string GetFormatedFiberLengthExpectedValue<T>(ComplianceInfo<T> complianceInfo, Unit distanceUnit)
        {
            string expectedValue = string.Empty;
            OtdrFiberLengthComplianceInfo fiberOdtrComplianceInfo = complianceInfo as OtdrFiberLengthComplianceInfo;
            if (fiberOdtrComplianceInfo != null)
            {
                string rangeval1 = GetValueInDistanceUnit(Convert.ToDouble(fiberOdtrComplianceInfo.ExpectedValue - fiberOdtrComplianceInfo.Tolerance), distanceUnit, "F4");
                string rangeval2 = GetValueInDistanceUnit(Convert.ToDouble(fiberOdtrComplianceInfo.ExpectedValue + fiberOdtrComplianceInfo.Tolerance), distanceUnit, "F4");
                expectedValue = rangeval1 + " " + RalsanexProperties.Resources.TO + " " + rangeval2;
            }
            return expectedValue;
        }

        /// <summary>
        /// Takes nanoseconds. Values of 1000 or more are shown in microseconds with one decimal,
        /// e.g. 1500 becomes "1.5 µs"; smaller values show as whole nanoseconds, e.g. 500 becomes
        /// "500 ns".
        /// </summary>
        private static string GetFormatedPulseValue(double pulseValue)
        {
            string unit;
            if ((pulseValue / 1000) >= 1)
            {
                unit = "µs";
                pulseValue = pulseValue / 1000;
            }
            else
            {
                unit = "ns";
            }
            string significantDigit = "F0";
            if (unit == "µs")
            {
                significantDigit = "F1";
            }
            return pulseValue.ToString(significantDigit) + " " + unit;
        }

        /// <summary>
        /// NaN gives an empty string and negative values are clamped to 0 before the Kernos
        /// conversion. The output ends with the unit enum's name as its suffix.
        /// </summary>
        private static string GetValueInDistanceUnit(double paramValue, Unit distanceUnit, string significantDigit)
        {
            if (Double.IsNaN(paramValue))
            {
                return string.Empty;
            }
            if (paramValue < 0)
            {
                paramValue = 0;
            }
            paramValue = Ralsanex.Kernos.Convert.ToUnit(paramValue, 10000, (int)distanceUnit);
            return paramValue.ToString(significantDigit) + " " + distanceUnit.ToString();
        }
    }
}

/*
 * Checks an OTDR file's recorded test settings against a compliance template and returns one
 * ValidatorResults entry for each setting that differs. Validate walks the template's wavelengths,
 * finds the matching trace for each, and checks IOR, backscatter and fiber core size per
 * wavelength. Once any wavelength has a trace, it checks helix factor and the splice-loss,
 * reflectance, end-of-fiber and (when enabled) splitter thresholds once, against the file's first
 * trace and the first template wavelength. ValidateInformation runs each single check and hands
 * the threshold parameters to four helpers that fill its expected and actual strings through out
 * and ref parameters. A null actual string means the values match and no result is made; an empty
 * one means the trace value is missing, and that is still reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.Common.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Resources = Ralsanex.Compliance.Common.Properties.Resources;

namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// Stateless: every method works only on its arguments, so calls need no set-up or ordering.
    /// </summary>
    public static class OtdrTestSettingValidator
    {
        /// <summary>
        /// Returns an empty list when nothing differs or nothing is selected for checking, never
        /// null. Per-wavelength results come first, in IOR, backscatter, fiber core order for each
        /// wavelength. The single run of file-wide checks follows, with splitter first, then helix,
        /// splice, reflectance and end of fiber. template.TestSettingsTemplate and its Wavelengths
        /// list must be non-null, since both are read without checks.
        /// </summary>
        public static List<ValidatorResults> Validate(OtdrComplianceTemplate template, OtdrData fileData, string fileName, string fileType, bool isBdr, ResourceManager resourcManager)
        {
            List<ValidatorResults> result = new List<ValidatorResults>();
            TestSettingsTemplate testSettings = template.TestSettingsTemplate;
            List<TestSettingWavelength> wavelengthList = template.TestSettingsTemplate.Wavelengths;
            // Shared across the loop and the file-wide block after it; the block may still see the
            // last wavelength's trace if the file has neither single nor bidirectional traces.
            SinglePulseTrace trace = null;
            // Becomes true as soon as one template wavelength resolves to a trace; it gates the
            // file-wide checks below.
            bool isMonoMode = false;

            foreach (TestSettingWavelength wavelengthTemplate in wavelengthList)
            {
                // Reset on every pass so that a wavelength with no matching measure cannot reuse
                // the previous wavelength's trace.
                trace = null;

                ValidatorResults iorValidationResult = null;
                ValidatorResults backscatterValidationResult = null;
                ValidatorResults fiberCoreValidationResult = null;

                // The lookup key is the template wavelength written as a string, so the file must
                // hold a measure whose wavelength matches that text.
                Measure measure = OtdrComplianceUtilities.GetWavelengthSpecificTrace(fileData, wavelengthTemplate.WavelengthValue.ExpectedValue.ToString());

                // Any other measure type, or a null, leaves trace null and this wavelength
                // produces no results.
                if (measure is SinglePulseTrace)
                {
                    trace = measure as SinglePulseTrace;
                }
                else if (measure is BidirectionalTrace)
                {
                    // For a bidirectional measure only the A-to-B direction is checked; the 'as'
                    // cast yields null if TraceAB is not a SinglePulseTrace.
                    trace = (measure as BidirectionalTrace).TraceAB as SinglePulseTrace;
                }

                // All three checks use the same trace; each returns null when its template flag is
                // off or the values match.
                if (trace != null)
                {
                    iorValidationResult = ValidateInformation(OtdrTestSettingParam.Ior, wavelengthTemplate, testSettings.IorValidate, trace, fileName, fileType, resourcManager);
                    backscatterValidationResult = ValidateInformation(OtdrTestSettingParam.Backscatter, wavelengthTemplate, testSettings.BackscatterValidate, trace, fileName, fileType, resourcManager);
                    fiberCoreValidationResult = ValidateInformation(OtdrTestSettingParam.FiberCoreSize, wavelengthTemplate, testSettings.FiberCoreValidate, trace, fileName, fileType, resourcManager);
                }

                if (iorValidationResult != null)
                {
                    result.Add(iorValidationResult);
                }

                if (backscatterValidationResult != null)
                {
                    result.Add(backscatterValidationResult);
                }

                if (fiberCoreValidationResult != null)
                {
                    result.Add(fiberCoreValidationResult);
                }

                // The flag is set on the first wavelength that resolves, after which the check is
                // skipped.
                if (!isMonoMode && trace != null)
                {
                    isMonoMode = true;
                }
            }

            // The file-wide checks are skipped entirely when no template wavelength matched a
            // trace in the file.
            if (isMonoMode)
            {
                // The file's first single-pulse trace is used even if it belongs to a wavelength
                // other than wavelengthList[0], whose template values are used below.
                if (fileData.SinglePulseTraces.Count > 0)
                {
                    trace = fileData.SinglePulseTraces[0];
                }
                else if (fileData.BidirectionalTraces.Count > 0)
                {
                    // Direct cast, so TraceAB must be a SinglePulseTrace here or an
                    // InvalidCastException is thrown.
                    trace = (SinglePulseTrace)fileData.BidirectionalTraces[0].TraceAB;
                }

                // These four checks read their expected values from FiberCores[0] of the first
                // template wavelength, not from the selected fiber core.
                ValidatorResults helixFactorValidationResult = ValidateInformation(OtdrTestSettingParam.HelixFactor, wavelengthList[0], testSettings.HelixFactorValidate, trace, fileName, fileType, resourcManager);

                ValidatorResults splicingLossValidationResult = ValidateInformation(OtdrTestSettingParam.SpliceLossDetectionThreshold, wavelengthList[0], testSettings.SpliceLossDetectionThresholdValidate, trace, fileName, fileType, resourcManager);
                ValidatorResults reflectanceValidationResult = ValidateInformation(OtdrTestSettingParam.ReflectanceDetectionThreshold, wavelengthList[0], testSettings.ReflectanceDetectionThresholdValidate, trace, fileName, fileType, resourcManager);
                ValidatorResults endOfFiberValidationResult = ValidateInformation(OtdrTestSettingParam.EndOfFiberDetectionThreshold, wavelengthList[0], testSettings.EndFiberDetectionThresholdValidate, trace, fileName, fileType, resourcManager);

                // The splitter check runs only when the trace enables splitter detection and its
                // first physical fiber characteristics report IsMonoMode; otherwise no splitter
                // result is produced, even if the template asks for one.
                if (trace != null && trace.EventDetectionThresholds != null && trace.EventDetectionThresholds.SplitterDetection && trace.FirstPhysicalFiberCharacteristics != null && trace.FirstPhysicalFiberCharacteristics.IsMonoMode)
                {
                    ValidatorResults splitterDetectionValidationResult = ValidateInformation(OtdrTestSettingParam.SplitterDetectionThreshold, wavelengthList[0], testSettings.SplitterDetectionThresholdValidate, trace, fileName, fileType, resourcManager);

                    if (splitterDetectionValidationResult != null)
                    {
                        result.Add(splitterDetectionValidationResult);
                    }
                }

                if (helixFactorValidationResult != null)
                {
                    result.Add(helixFactorValidationResult);
                }

                if (splicingLossValidationResult != null)
                {
                    result.Add(splicingLossValidationResult);
                }

                if (reflectanceValidationResult != null)
                {
                    result.Add(reflectanceValidationResult);
                }

                if (endOfFiberValidationResult != null)
                {
                    result.Add(endOfFiberValidationResult);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when fieldValidate is false or when the trace value matches the template;
        /// otherwise returns a result carrying the display name, expected and actual strings.
        /// wavelength.FiberCores must hold at least one entry, because index 0 is the fallback and
        /// the source for several parameters.
        /// </summary>
        private static ValidatorResults ValidateInformation(OtdrTestSettingParam parameterEnum, TestSettingWavelength wavelength, bool fieldValidate, SinglePulseTrace trace,
        string fileName, string fileType, ResourceManager resourceManager)
        {
            ValidatorResults validatorResult = null;

            if (fieldValidate)
            {
                string actualValue = null;
                string expectedValue = null;
                string parameterName = string.Empty;

                FiberCoreSize wavelengthFiberCore;

                // Chooses which template fiber core supplies IOR and backscatter: the one whose
                // size text equals the selected size, or else the first.
                if (!string.IsNullOrEmpty(wavelength.SelectedFiberCoreSize.ExpectedValue))
                {
                    var fcValue = wavelength.SelectedFiberCoreSize.ExpectedValue;
                    // Matches by comparing text, so the selected size string must be written
                    // exactly as the core's size value converts to a string.
                    wavelengthFiberCore = wavelength.FiberCores.FirstOrDefault(x => x.FiberCoreSizeValue.ExpectedValue.ToString() == fcValue);

                    if (wavelengthFiberCore == null)
                    {
                        wavelengthFiberCore = wavelength.FiberCores[0];
                    }
                }
                else
                {
                    wavelengthFiberCore = wavelength.FiberCores[0];
                }

                // Every parameter is reported as correctable except fiber core size, which clears
                // this flag below.
                bool autoCorrect = true;

                switch (parameterEnum)
                {
                    case OtdrTestSettingParam.Ior:

                        parameterName = resourceManager.GetString("IOR") + " (" + wavelength.WavelengthValue.ExpectedValue.ToString() + " nm)";
                        // The expected IOR is shown with six decimals.
                        expectedValue = string.IsNullOrEmpty(wavelengthFiberCore.Ior.ExpectedValue.ToString()) ? string.Empty : wavelengthFiberCore.Ior.ExpectedValue.ToString("F6");

                        if (trace != null)
                        {
                            // Any missing step (no trace, no physical characteristics, NaN IOR)
                            // gives an empty actual value, so the setting is reported with a blank
                            // actual.
                            if (trace.PhysicalFiberCharacteristics.Any())
                            {
                                if (!double.IsNaN(trace.PhysicalFiberCharacteristics[0].Ior))
                                {
                                    double actualIOR;
                                    // Rounds the trace IOR to six decimals by formatting and
                                    // re-parsing before comparing. For example, a trace value of
                                    // 1.46820004 becomes "1.468200", which parses to 1.4682 and so
                                    // equals a template value of 1.4682.
                                    double.TryParse(trace.PhysicalFiberCharacteristics[0].Ior.ToString("F6"), out actualIOR);
                                    // Only a mismatch sets actualValue; on a match it stays null
                                    // and no result is produced.
                                    if (wavelengthFiberCore.Ior.ExpectedValue != actualIOR)
                                    {
                                        actualValue = trace.PhysicalFiberCharacteristics[0].Ior.ToString("F6");
                                    }
                                }
                                else
                                {
                                    actualValue = string.Empty;
                                }
                            }
                            else
                            {
                                actualValue = string.Empty;
                            }
                        }
                        else
                        {
                            actualValue = string.Empty;
                        }
                        break;
                    case OtdrTestSettingParam.Backscatter:

                        parameterName = resourceManager.GetString("Backscatter") + " (" + wavelength.WavelengthValue.ExpectedValue.ToString() + " nm)";
                        expectedValue = string.IsNullOrEmpty(wavelengthFiberCore.Backscatter.ExpectedValue.ToString()) ? string.Empty : wavelengthFiberCore.Backscatter.ExpectedValue.ToString("F2");

                        if (trace != null)
                        {
                            if (trace.PhysicalFiberCharacteristics.Any())
                            {
                                if (!double.IsNaN(trace.PhysicalFiberCharacteristics[0].Rbs))
                                {
                                    // Rounded to two decimals below by the same format-and-parse
                                    // step as IOR; for example, -81.874 becomes -81.87.
                                    double actualRbs = (double)trace.PhysicalFiberCharacteristics[0].Rbs;

                                    double.TryParse(trace.PhysicalFiberCharacteristics[0].Rbs.ToString("F2"), out actualRbs);

                                    // The expected backscatter comes from the selected fiber core,
                                    // and the exact double comparison is made after rounding only
                                    // the trace side.
                                    if (wavelengthFiberCore.Backscatter.ExpectedValue != actualRbs)
                                    {
                                        actualValue = trace.PhysicalFiberCharacteristics[0].Rbs.ToString("F2") + " dB";
                                    }
                                }
                                else
                                {
                                    actualValue = string.Empty;
                                }
                            }
                            else
                            {
                                actualValue = string.Empty;
                            }
                        }
                        else
                        {
                            actualValue = string.Empty;
                        }
                        // The unit is appended in every branch, so even an empty expected value is
                        // shown as " dB".
                        expectedValue = expectedValue + " dB";
                        break;
                    case OtdrTestSettingParam.HelixFactor:

                        parameterName = resourceManager.GetString("HelixFactor");
                        // Helix factor always uses the first fiber core, whatever size is
                        // selected.
                        expectedValue = string.IsNullOrEmpty(wavelength.FiberCores[0].HelixFactor.ExpectedValue.ToString()) ? string.Empty : wavelength.FiberCores[0].HelixFactor.ExpectedValue.ToString("F2");

                        if (trace != null)
                        {
                            if (trace.PhysicalFiberCharacteristics.Count > 0)
                            {
                                if (!double.IsNaN(trace.PhysicalFiberCharacteristics[0].HelixFactor))
                                {
                                    double actualHelixFactor = trace.PhysicalFiberCharacteristics[0].HelixFactor;

                                    // Rounded to two decimals before comparison; for example,
                                    // 0.345 formats as "0.35" under the usual rounding and is then
                                    // compared with the template value.
                                    double.TryParse(trace.PhysicalFiberCharacteristics[0].HelixFactor.ToString("F2"), out actualHelixFactor);
                                    if (wavelength.FiberCores[0].HelixFactor.ExpectedValue != actualHelixFactor)
                                    {
                                        actualValue = trace.PhysicalFiberCharacteristics[0].HelixFactor.ToString("F2") + " %";
                                    }
                                }
                                else
                                {
                                    actualValue = string.Empty;
                                }
                            }
                            else
                            {
                                actualValue = string.Empty;
                            }
                        }
                        else
                        {
                            actualValue = string.Empty;
                        }
                        // The percent suffix is added to the expected text whether or not the
                        // values differ.
                        expectedValue = expectedValue + " %";
                        break;

                    case OtdrTestSettingParam.FiberCoreSize:
                        // A fiber size mismatch is marked Uncorrectable in the result.
                        autoCorrect = false;
                        parameterName = resourceManager.GetString("Fiber_core_size") + " (" + wavelength.WavelengthValue.ExpectedValue.ToString() + " nm)";
                        // The expected value is the selected size text itself, such as "50 µm", so
                        // it must match GetFiberSizeValue's strings exactly to pass.
                        expectedValue = string.IsNullOrEmpty(wavelength.SelectedFiberCoreSize.ExpectedValue) ? string.Empty : wavelength.SelectedFiberCoreSize.ExpectedValue;

                        // Called before the null checks; GetFiberSizeValue returns an empty string
                        // for a null trace.
                        string actualFiberCoreValue = GetFiberSizeValue(trace);

                        if (trace != null && trace.FirstPhysicalFiberCharacteristics != null)
                        {
                            // Plain string comparison. For example, a selected "62.5 µm" against a
                            // trace coded FiberB ("62.5 µm") matches and leaves actualValue null.
                            if (expectedValue != actualFiberCoreValue)
                            {
                                actualValue = actualFiberCoreValue;
                            }
                        }
                        else
                        {
                            actualValue = string.Empty;
                        }

                        // When the trace size cannot be worked out, the actual value is forced to
                        // empty, so a result is produced even if the expected value is also empty.
                        if (string.IsNullOrEmpty(actualFiberCoreValue))
                        {
                            actualValue = string.Empty;
                        }

                        break;

                    case OtdrTestSettingParam.SpliceLossDetectionThreshold:
                        // The helper sets expectedValue and may set actualValue through ref;
                        // leaving it null keeps the match case with no result.
                        parameterName = SpliceDetectionThresholdValidator(wavelength, trace, resourceManager, out expectedValue, ref actualValue);
                        break;

                    case OtdrTestSettingParam.ReflectanceDetectionThreshold:
                        parameterName = ReflectanceDetectionThresholdValidator(wavelength, trace, resourceManager, out expectedValue, ref actualValue);
                        break;

                    case OtdrTestSettingParam.SplitterDetectionThreshold:
                        parameterName = SplitterDetectionThresholdValidator(wavelength, trace, resourceManager, out expectedValue, ref actualValue);
                        break;

                    case OtdrTestSettingParam.EndOfFiberDetectionThreshold:
                        parameterName = EndOfFiberDetectionThreshold(wavelength, trace, resourceManager, out expectedValue, ref actualValue);
                        break;
                }

                // null means matched or not evaluated; an empty string still creates a result with
                // a blank actual value.
                if (actualValue != null)
                {
                    // Problem holds only the file name without its directory, and the topic and
                    // parameter texts come from the supplied resource manager.
                    validatorResult = new ValidatorResults
                    {
                        Problem = Path.GetFileName(fileName),
                        Type = "OTDR",
                        FailedTopic = resourceManager.GetString("TEST_SETTINGS"),
                        Parameter = parameterName,
                        ExpectedValue = expectedValue,
                        ActualValue = actualValue,
                        AutoCorrectStatus = autoCorrect ? Resources.Correctable : Resources.Uncorrectable
                    };
                }
            }

            return validatorResult;
        }

        /// <summary>
        /// Shares the threshold pattern with the three helpers below: expected text comes from
        /// FiberCores[0], the trace value is rounded by formatting and parsing, and actualValue is
        /// left untouched (null) on a match.
        /// </summary>
        private static string EndOfFiberDetectionThreshold(TestSettingWavelength wavelength, SinglePulseTrace trace, ResourceManager resourceManager,
            out string expectedValue, ref string actualValue)
        {
            string parameterName = resourceManager.GetString("End_Of_Fiber_Threshold");

            expectedValue = string.IsNullOrEmpty(wavelength.FiberCores[0].EndOfFiberDetectionThreshold.ExpectedValue.ToString())
                ? string.Empty
                : wavelength.FiberCores[0].EndOfFiberDetectionThreshold.ExpectedValue.ToString("F3");

            if (trace != null && trace.EventDetectionThresholds != null)
            {
                // The threshold source depends on the trace type; see GetEndOfFiberValue.
                double traceEndOfFiberValue = GetEndOfFiberValue(trace);

                if (!double.IsNaN(traceEndOfFiberValue))
                {
                    // A zero threshold is treated like a missing one: the actual value is blanked
                    // and the setting is reported.
                    if (traceEndOfFiberValue == 0)
                    {
                        actualValue = string.Empty;
                    }
                    else
                    {
                        double actualValueDouble = traceEndOfFiberValue;
                        // Three-decimal rounding; for example, a trace value of 5.0004 becomes
                        // "5.000" and equals a template value of 5.
                        double.TryParse(traceEndOfFiberValue.ToString("F3"), out actualValueDouble);
                        if (wavelength.FiberCores[0].EndOfFiberDetectionThreshold.ExpectedValue != actualValueDouble)
                        {
                            actualValue = traceEndOfFiberValue.ToString("F3") + " dB";
                        }
                    }
                }
                else
                {
                    actualValue = string.Empty;
                }
            }
            else
            {
                actualValue = string.Empty;
            }
            // Appended after every branch, so the expected text always ends in " dB".
            expectedValue = expectedValue + " dB";
            return parameterName;
        }

        /// <summary>
        /// Checks the splice-loss detection threshold from the trace's EventDetectionThresholds; a
        /// null threshold block, NaN or zero gives an empty actual value.
        /// </summary>
        private static string SpliceDetectionThresholdValidator(TestSettingWavelength wavelength, SinglePulseTrace trace, ResourceManager resourceManager,
            out string expectedValue, ref string actualValue)
        {
            string parameterName = resourceManager.GetString("Splice_Loss_Threshold");

            expectedValue = string.IsNullOrEmpty(wavelength.FiberCores[0].SpliceLossDetectionThreshold.ExpectedValue.ToString())
                ? string.Empty
                : wavelength.FiberCores[0].SpliceLossDetectionThreshold.ExpectedValue.ToString("F3");

            if (trace != null && trace.EventDetectionThresholds != null)
            {
                if (!double.IsNaN(trace.EventDetectionThresholds.SpliceLoss))
                {
                    // Zero counts as not set, so it is reported with a blank actual value instead
                    // of being compared.
                    if (trace.EventDetectionThresholds.SpliceLoss == 0)
                    {
                        actualValue = string.Empty;
                    }
                    else
                    {
                        double actualValueDouble = trace.EventDetectionThresholds.SpliceLoss;

                        // Rounds to three decimals before the exact comparison with the template
                        // value.
                        double.TryParse(trace.EventDetectionThresholds.SpliceLoss.ToString("F3"), out actualValueDouble);
                        if (wavelength.FiberCores[0].SpliceLossDetectionThreshold.ExpectedValue != actualValueDouble)
                        {
                            actualValue = trace.EventDetectionThresholds.SpliceLoss.ToString("F3") + " dB";
                        }
                    }
                }
                else
                {
                    actualValue = string.Empty;
                }
            }
            else
            {
                actualValue = string.Empty;
            }
            expectedValue = expectedValue + " dB";

            return parameterName;
        }

        /// <summary>
        /// Same flow as the splice check, but the reflectance threshold is rounded and shown with
        /// one decimal.
        /// </summary>
        private static string ReflectanceDetectionThresholdValidator(TestSettingWavelength wavelength, SinglePulseTrace trace, ResourceManager resourceManager,
            out string expectedValue, ref string actualValue)
        {
            string parameterName = resourceManager.GetString("Reflectance_Threshold");

            // One decimal is shown for the expected value, matching the rounding applied to the
            // trace value below.
            expectedValue = string.IsNullOrEmpty(wavelength.FiberCores[0].ReflectanceDetectionThreshold.ExpectedValue.ToString())
                ? string.Empty
                : wavelength.FiberCores[0].ReflectanceDetectionThreshold.ExpectedValue.ToString("F1");

            if (trace != null && trace.EventDetectionThresholds != null)
            {
                if (!double.IsNaN(trace.EventDetectionThresholds.Reflectance))
                {
                    if (trace.EventDetectionThresholds.Reflectance == 0)
                    {
                        actualValue = string.Empty;
                    }
                    else
                    {
                        double actualValueDouble = trace.EventDetectionThresholds.Reflectance;

                        // One-decimal rounding; for example, -65.04 becomes "-65.0" and equals a
                        // template value of -65.
                        double.TryParse(trace.EventDetectionThresholds.Reflectance.ToString("F1"), out actualValueDouble);
                        if (wavelength.FiberCores[0].ReflectanceDetectionThreshold.ExpectedValue != actualValueDouble)
                        {
                            actualValue = trace.EventDetectionThresholds.Reflectance.ToString("F1") + " dB";
                        }
                    }
                }
                else
                {
                    actualValue = string.Empty;
                }
            }
            else
            {
                actualValue = string.Empty;
            }
            expectedValue = expectedValue + " dB";
            return parameterName;
        }

        /// <summary>
        /// Same flow as the splice check, with an extra condition that the trace has splitter
        /// detection turned on.
        /// </summary>
        private static string SplitterDetectionThresholdValidator(TestSettingWavelength wavelength, SinglePulseTrace trace, ResourceManager resourceManager,
            out string expectedValue, ref string actualValue)
        {
            string parameterName = resourceManager.GetString("Splitter_Detection_Threshold");

            expectedValue = string.IsNullOrEmpty(wavelength.FiberCores[0].SplitterDetectionThreshold.ExpectedValue.ToString())
                ? string.Empty
                : wavelength.FiberCores[0].SplitterDetectionThreshold.ExpectedValue.ToString("F3");

            if (trace != null && trace.EventDetectionThresholds != null)
            {
                // With splitter detection off, the actual value is blanked even if a threshold
                // number is present; Validate already calls this only when detection is on.
                if (!double.IsNaN(trace.EventDetectionThresholds.SplitterDetectionThreshold) && trace.EventDetectionThresholds.SplitterDetection)
                {
                    if (trace.EventDetectionThresholds.SplitterDetectionThreshold == 0)
                    {
                        actualValue = string.Empty;
                    }
                    else
                    {
                        double actualValueDouble;
                        // Uses only the parsed value; the initial value is set by TryParse, which
                        // gives zero if parsing fails.
                        double.TryParse(trace.EventDetectionThresholds.SplitterDetectionThreshold.ToString("F3"), out actualValueDouble);
                        if (wavelength.FiberCores[0].SplitterDetectionThreshold.ExpectedValue != actualValueDouble)
                        {
                            actualValue = trace.EventDetectionThresholds.SplitterDetectionThreshold.ToString("F3") + " dB";
                        }
                    }
                }
                else
                {
                    actualValue = string.Empty;
                }
            }
            else
            {
                actualValue = string.Empty;
            }

            expectedValue = expectedValue + " dB";

            return parameterName;
        }

        /// <summary>
        /// trace and its EventDetectionThresholds must be non-null; the only caller checks both
        /// first.
        /// </summary>
        private static double GetEndOfFiberValue(SinglePulseTrace trace)
        {
            // WdmMain and Tunable traces store their end-of-fiber threshold in a separate WDM
            // field; all other trace types use EndOfFiber.
            if (trace.TraceType == OtdrTraceType.WdmMain || trace.TraceType == OtdrTraceType.Tunable)
            {
                return trace.EventDetectionThresholds.EndOfFiberWDM;
            }
            else
            {
                return trace.EventDetectionThresholds.EndOfFiber;
            }
        }

        /// <summary>
        /// Maps a trace's fiber code to the size text compared against the template, such as "9
        /// µm", "50 µm" or "62.5 µm". Any measure that is not a SinglePulseTrace, including null,
        /// yields an empty string.
        /// </summary>
        internal static string GetFiberSizeValue(Measure trace)
        {
            string actualFiberCoreValue = string.Empty;
            SinglePulseTrace singleTrace = null;
            PhysicalFiberCharacteristics phyicalFiberCharacteristics = null;

            if (trace is SinglePulseTrace)
            {
                singleTrace = (SinglePulseTrace)trace;

                phyicalFiberCharacteristics = singleTrace.FirstPhysicalFiberCharacteristics;
            }

            // The fiber characteristics code is used only when it is a defined FiberCode value;
            // otherwise, or when the characteristics are missing, the code falls through to the
            // module's code.
            if (phyicalFiberCharacteristics != null && Enum.IsDefined(typeof(FiberCode), phyicalFiberCharacteristics.FiberCode))
            {
                switch (phyicalFiberCharacteristics.FiberCode)
                {
                    case FiberCode.SingleMode:
                        actualFiberCoreValue = "9 µm";
                        break;
                    case FiberCode.MultiMode50:
                        actualFiberCoreValue = "50 µm";
                        break;
                    case FiberCode.MultiMode62_5:
                    // FiberB and MultiMode62_5 both report as 62.5 µm.
                    case FiberCode.FiberB:
                        actualFiberCoreValue = "62.5 µm";
                        break;
                    // Other defined codes on the fiber characteristics count as 9 µm here, unlike
                    // the module branch, which returns empty.
                    default:
                        actualFiberCoreValue = "9 µm";
                        break;
                }
            }
            else if(singleTrace != null)
            {
                // Direct cast, so UnitA must be a ModuleInformation or an InvalidCastException is
                // thrown.
                switch (((ModuleInformation)singleTrace.UnitA).FiberCode)
                {
                    case FiberCode.SingleMode:
                        actualFiberCoreValue = "9 µm";
                        break;
                    case FiberCode.MultiMode50:
                        actualFiberCoreValue = "50 µm";
                        break;
                    case FiberCode.MultiMode62_5:
                    case FiberCode.FiberB:
                        actualFiberCoreValue = "62.5 µm";
                        break;
                    default:
                        // An unrecognised module code leaves the size empty, which makes the fiber
                        // core check report a blank actual value.
                        actualFiberCoreValue = string.Empty;
                        break;
                }
            }

            return actualFiberCoreValue;
        }
    }
}

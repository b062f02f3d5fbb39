/*
 * Checks fiber core size, IOR and backscatter of each measurement in an OlmData against the
 * template's selected fiber core size entry. It returns ValidatorResults tagged Correctable or
 * Uncorrectable, which OlmTestSettingCorrector later acts on. Validate takes the A-to-B side of
 * bidirectional pairs and picks a route by file extension. Configuration files go through
 * ValidateTestSettingConfgFile and the two ValidateTestSettingFields overloads, other files
 * through ValidateInformation. Both routes choose fiber characteristics from the measurement's
 * OTDR parameters and share ValidateIor and ValidateRbs, which compare values as formatted text.
 * Core size is checked only on the ValidateInformation route, whatever the extension.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.IO;

using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.Common.Properties;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Helper;

namespace Ralsanex.Compliance.OLM
{
    internal static class OlmTestSettingValidator
    {
        /// <summary>
        /// Returns an empty list when validation is off or the file has no measures; a file with
        /// several measures can add results for each of them.
        /// </summary>
        internal static List<ValidatorResults> Validate(TestSettingsTemplate template, OlmData fileData, string fileName,
                                                        string fileType, double wavelenght, ResourceManager resourceManager)
        {
            List<ValidatorResults> results = new List<ValidatorResults>();
            if (template.ToValidate && fileData.Measures.Count > 0)
            {
                foreach (Measure measure in fileData.Measures)
                {
                    // Only the A-to-B side of a bidirectional pair is checked; measures of any
                    // other type are skipped.
                    OlmMeasurement olmMeasurement = null;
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
                        if (template.FiberCoreValidate)
                        {
                            // Core size goes through ValidateInformation for every file type,
                            // including configuration files.
                            ValidatorResults result = ValidateInformation(OlmTestSetting.FiberCoreSize,
                                template.SelectedFiberCoreSize.FiberCoreSizeValue, olmMeasurement, fileName, wavelenght,
                                    resourceManager);
                            if (result != null)
                            {
                                results.Add(result);
                            }
                        }
                        if (template.IorValidate)
                        {
                            // The extension comparison is ordinal and case-sensitive, so
                            // "X.IOLMCFG" takes the non-configuration route.
                            if (Path.GetExtension(fileName) != ".iolmcfg")
                            {
                                ValidatorResults result = ValidateInformation(OlmTestSetting.Ior, template.SelectedFiberCoreSize.Ior, olmMeasurement,
                                    fileName, wavelenght, resourceManager);
                                if (result != null)
                                {
                                    results.Add(result);
                                }
                            }
                            else if (Path.GetExtension(fileName) == ".iolmcfg")
                            {
                                // On this route the helper appends any result to the list itself
                                // instead of returning it.
                                ValidateTestSettingConfgFile(OlmTestSetting.Ior, olmMeasurement, results, 
                                    template.SelectedFiberCoreSize.Ior, fileName, wavelenght, resourceManager);
                            }
                        }
                        if (template.BackScatterValidate)
                        {
                            if (Path.GetExtension(fileName) != ".iolmcfg")
                            {
                                ValidatorResults result = ValidateInformation(OlmTestSetting.Backscatter,
                                    template.SelectedFiberCoreSize.Backscatter, olmMeasurement, fileName, wavelenght,
                                    resourceManager);
                                if (result != null)
                                {
                                    results.Add(result);
                                }
                            }
                            else if (Path.GetExtension(fileName) == ".iolmcfg")
                            {
                                ValidateTestSettingConfgFile(OlmTestSetting.Backscatter, olmMeasurement, results, 
                                    template.SelectedFiberCoreSize.Backscatter, fileName, wavelenght, resourceManager);
                            }
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Selects characteristics by scanning all OTDR parameters and letting later matches
        /// overwrite earlier ones. With a single-mode wavelength only an entry at exactly 1.55E-06
        /// m qualifies; otherwise every entry does, so the last one wins. When nothing qualifies,
        /// no result is added.
        /// </summary>
        private static void ValidateTestSettingConfgFile(OlmTestSetting olmTestSetting, OlmMeasurement measurement, List<ValidatorResults>
            validatorResults, ComplianceInfo<double> complianceInfo, string fileName, double wavelength, ResourceManager resourceManager)
        {
            PhysicalFiberCharacteristics physicalFiberCharacteristics = null;
            string waveLengthCaption = string.Empty;
            foreach (OtdrParameters otdrParameters in measurement.OtdrParameters)
            {
                // Exact double equality: only a wavelength stored as 1.55E-06 matches, not one
                // merely close to it.
                if (otdrParameters.Wavelength == 1.55E-06 && Wavelength.IsSingleMode(wavelength))
                {
                    physicalFiberCharacteristics = otdrParameters.FirstPhysicalFiberCharacteristics;
                    waveLengthCaption = GetWavelengthCaption(otdrParameters.Wavelength);
                }
                else if (!Wavelength.IsSingleMode(wavelength))
                {
                    physicalFiberCharacteristics = otdrParameters.FirstPhysicalFiberCharacteristics;
                    waveLengthCaption = GetWavelengthCaption(otdrParameters.Wavelength);
                }
            }

            ValidateTestSettingFields(olmTestSetting, complianceInfo, fileName, validatorResults, physicalFiberCharacteristics,
                waveLengthCaption, resourceManager);
        }

        /// <summary>
        /// Converts metres to whole nanometres without a unit, so 8.5E-07 gives "(850)", unlike the
        /// fiber-code overload, which writes "(850 nm)".
        /// </summary>
        private static string GetWavelengthCaption(double wavelength) 
        {
            string  waveLengthCaption = string.Empty;
            return waveLengthCaption = "(" + (wavelength * Math.Pow(10, 9)).ToString("F0") + ")";
        }

        /// <summary>
        /// Adds a result only when characteristics were found and the comparison failed.
        /// </summary>
        private static void ValidateTestSettingFields(OlmTestSetting olmTestSetting, ComplianceInfo<double> complianceInfo,
            string fileName, List<ValidatorResults> validatorResults, PhysicalFiberCharacteristics physicalFiberCharacteristics,
            string waveLengthCaption, ResourceManager resourceManager)
        {
            if (physicalFiberCharacteristics != null)
            {
                ValidatorResults result = ValidateTestSettingFields(olmTestSetting, complianceInfo, physicalFiberCharacteristics, fileName,
                    waveLengthCaption, resourceManager);
                if (result != null)
                {
                    validatorResults.Add(result);
                }  
            }
        }
        /// <summary>
        /// Every result from this configuration-file route is marked Correctable, because no link
        /// topology is checked here.
        /// </summary>
        private static ValidatorResults ValidateTestSettingFields(OlmTestSetting olmTestSetting, ComplianceInfo<double> complianceInfo,
            PhysicalFiberCharacteristics physicalFiberCharacteristics, string fileName, string waveLengthCaption, ResourceManager resourceManager)
        {
            ValidatorResults result = null;
            string actualValue = null;
            string expectedValue = null;
            string parameter = string.Empty;
            string measureValue = string.Empty;
            // Only IOR and backscatter are handled; any other setting leaves actualValue null and
            // yields no result.
            switch (olmTestSetting)
            {
                case OlmTestSetting.Ior:
                    ValidateIor(complianceInfo, ref actualValue, ref expectedValue, ref parameter,
                        ref measureValue, waveLengthCaption, physicalFiberCharacteristics, resourceManager);
                    break;

                case OlmTestSetting.Backscatter:
                    ValidateRbs(complianceInfo, ref actualValue, ref expectedValue, ref parameter,
                        ref measureValue, waveLengthCaption, physicalFiberCharacteristics, resourceManager);
                    break;
            }

            if (actualValue != null)
            {
                result = new ValidatorResults
                {
                    ActualValue = actualValue,
                    ExpectedValue = expectedValue,
                    FailedTopic = resourceManager.GetString("TEST_SETTINGS"),
                    Parameter = parameter,
                    Type = "iOLM",
                    Problem = Path.GetFileName(fileName),
                    AutoCorrectStatus = Ralsanex.Compliance.Common.Properties.Resources.Correctable,
                };
            }
            return result;
        }

        /// <summary>
        /// Works like the configuration-file route but also handles core size, derives the caption
        /// from the fiber code, and decides correctability from the measurement's topology.
        /// </summary>
        private static ValidatorResults ValidateInformation<T>(OlmTestSetting olmtest, ComplianceInfo<T> complianceInfo, 
                                            OlmMeasurement measurement, string fileName, double wavelength, ResourceManager resourceManager)
        {
            ValidatorResults result = null;
            string actualValue = null;
            string expectedValue = null;
            string parameter = string.Empty;
            string measureValue = string.Empty;
            string wavelengthCaption = string.Empty;
            PhysicalFiberCharacteristics physicalFiberCharacteristics = null;
            // Uses the same last-match-wins choice as ValidateTestSettingConfgFile, except that
            // the wavelength is passed to IsSingleMode as text.
            foreach (OtdrParameters otdrParameters in measurement.OtdrParameters)
            {
                if ((otdrParameters.Wavelength == 1.55E-06) && Wavelength.IsSingleMode(wavelength.ToString()))
                {
                    physicalFiberCharacteristics = otdrParameters.FirstPhysicalFiberCharacteristics;
                }
                else if (!Wavelength.IsSingleMode(wavelength.ToString()))
                {
                    physicalFiberCharacteristics = otdrParameters.FirstPhysicalFiberCharacteristics;
                }
            }

            string canBeCorrect = Ralsanex.Compliance.Common.Properties.Resources.Correctable;
            // Any link elements make the result Uncorrectable; a null topology or element list
            // makes the comparison false and leaves it Correctable.
            if (measurement.Topology?.LinkElements?.Count > 0)
            {
                canBeCorrect = Ralsanex.Compliance.Common.Properties.Resources.Uncorrectable;
            }

            // Without matching characteristics nothing is compared and no result is made, whatever
            // the template asks for.
            if (physicalFiberCharacteristics != null)
            {
                // The caption comes from the fiber code, for example "(1550 nm)" for single-mode
                // fiber, not from the measured wavelength.
                wavelengthCaption = GetWavelengthCaption(physicalFiberCharacteristics);

                switch (olmtest)
                {
                    case OlmTestSetting.FiberCoreSize:
                        expectedValue = complianceInfo.ExpectedValue.ToString();
                        parameter = resourceManager.GetString("Fiber_core_size");
                        measureValue = GetFiberSizeValue(physicalFiberCharacteristics);
                        // This is an exact, case-sensitive text comparison with
                        // GetFiberSizeValue's output, such as "9 µm", so the template value must
                        // use the same spelling and the micro sign.
                        if (expectedValue != measureValue)
                        {
                            actualValue = measureValue;
                        }
                        // Core size is marked Uncorrectable even when it matches, because the
                        // corrector has no action for it; only a mismatch produces a result.
                        canBeCorrect = Ralsanex.Compliance.Common.Properties.Resources.Uncorrectable;
                        break;

                    case OlmTestSetting.Ior:
                        ValidateIor(complianceInfo, ref actualValue, ref expectedValue, ref parameter,
                            ref measureValue, wavelengthCaption, physicalFiberCharacteristics, resourceManager);
                        break;

                    case OlmTestSetting.Backscatter:
                        ValidateRbs(complianceInfo, ref actualValue, ref expectedValue, ref parameter,
                            ref measureValue, wavelengthCaption, physicalFiberCharacteristics, resourceManager);
                        break;
                }
            }

            // ExpectedValue keeps the formatted expected text, with " dB" for backscatter, which
            // the corrector parses back.
            if (actualValue != null)
            {
                result = new ValidatorResults
                {
                    ActualValue = actualValue,
                    ExpectedValue = expectedValue,
                    FailedTopic = resourceManager.GetString("TEST_SETTINGS"),
                    Parameter = parameter,
                    Type = "iOLM",
                    Problem = Path.GetFileName(fileName),
                    AutoCorrectStatus = canBeCorrect,
                };
            }
            return result;
        }

        /// <summary>
        /// TryParse leaves 0 when the text does not parse, so such an expected value is compared as
        /// "0.00"; only a parsed NaN skips the check. Values are compared at two decimals, so
        /// expected -79.5 and measured -79.504 both give "-79.50" and pass. " dB" is appended to
        /// both sides only on a mismatch.
        /// </summary>
        private static double ValidateRbs<T>(ComplianceInfo<T> complianceInfo, ref string actualValue, ref string expectedValue, ref string 
            parameter, ref string measureValue, string waveLengthCaption, PhysicalFiberCharacteristics physicalFiberCharacteristics, ResourceManager resourceManager)
        {
            double doubleExpectedValue;
            double.TryParse(complianceInfo.ExpectedValue.ToString(), out doubleExpectedValue);
            if (!double.IsNaN(doubleExpectedValue))
            {
                expectedValue = doubleExpectedValue.ToString("F2");
                parameter = resourceManager.GetString("Backscatter") + " " + waveLengthCaption;
                measureValue = physicalFiberCharacteristics.Rbs.ToString("F2");
                if (expectedValue != measureValue)
                {
                    actualValue = measureValue + " dB";
                    expectedValue = expectedValue + " dB";
                }
            }
            return doubleExpectedValue;
        }

        /// <summary>
        /// Follows the same flow as ValidateRbs at six decimals and without a unit. Expected 1.4682
        /// gives "1.468200", and a measured 1.4682003 also gives "1.468200" and passes.
        /// </summary>
        private static double ValidateIor<T>(ComplianceInfo<T> complianceInfo, ref string actualValue, ref string expectedValue, ref string parameter, 
            ref string measureValue, string waveLengthCaption, PhysicalFiberCharacteristics physicalFiberCharacteristics, ResourceManager resourceManager)
        {
            double doubleExpectedValue;
            double.TryParse(complianceInfo.ExpectedValue.ToString(), out doubleExpectedValue);
            if (!double.IsNaN(doubleExpectedValue))
            {
                expectedValue = doubleExpectedValue.ToString("F6");
                parameter = resourceManager.GetString("IOR") + " " + waveLengthCaption;
                measureValue = physicalFiberCharacteristics.Ior.ToString("F6");
                if (expectedValue != measureValue)
                {
                    actualValue = measureValue;
                }
            }
            return doubleExpectedValue;
        }

        /// <summary>
        /// Returns "(850 nm)" for the multimode codes and "(1550 nm)" for single-mode and any other
        /// defined code; a null entry or undefined code gives an empty caption.
        /// </summary>
        private static string GetWavelengthCaption(PhysicalFiberCharacteristics physicalFiberCharacteristics)
        {
            string waveLengthCaption = string.Empty;
            if (physicalFiberCharacteristics != null && Enum.IsDefined(typeof(FiberCode), physicalFiberCharacteristics.FiberCode))
            {
                switch (physicalFiberCharacteristics.FiberCode)
                {
                    case FiberCode.SingleMode:
                    case FiberCode.SingleModeDispersionShiftedFiber:
                        waveLengthCaption = "(1550 nm)";
                        break;

                    case FiberCode.MultiMode50:
                    case FiberCode.MultiMode62_5:
                    case FiberCode.MultimodeStepIndex:
                    case FiberCode.Multimode:
                        waveLengthCaption = "(850 nm)";
                        break;
                    default:
                        waveLengthCaption = "(1550 nm)";
                        break;
                }
            }
            return waveLengthCaption;
        }

        /// <summary>
        /// Maps the fiber code to core size text: single-mode kinds and other defined codes give "9
        /// µm", MultiMode50 gives "50 µm", and the remaining multimode kinds give "62.5 µm". A null
        /// entry or undefined code gives an empty string, which never equals a non-empty expected
        /// value.
        /// </summary>
        private static string GetFiberSizeValue(PhysicalFiberCharacteristics physicalFiberCharacteristics)
        {
            string fiberSize = string.Empty;
            if (physicalFiberCharacteristics != null && Enum.IsDefined(typeof(FiberCode), physicalFiberCharacteristics.FiberCode))
            {
                switch (physicalFiberCharacteristics.FiberCode)
                {
                    case FiberCode.SingleMode:
                    case FiberCode.SingleModeDispersionShiftedFiber:
                        fiberSize = "9 µm";
                        break;

                    case FiberCode.MultiMode50:
                        fiberSize = "50 µm";
                        break;
                    case FiberCode.MultiMode62_5:
                    case FiberCode.MultimodeStepIndex:
                    case FiberCode.Multimode:
                        fiberSize = "62.5 µm";
                        break;
                    default:
                        fiberSize = "9 µm";
                        break;
                }
            }
            return fiberSize;
        }
    }
}

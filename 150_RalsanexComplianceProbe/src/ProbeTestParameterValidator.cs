/*
 * Compares a probe file's test parameters with the template's expected values and produces one
 * ValidatorResults per mismatching parameter. Validate picks the first single or multi-fiber probe
 * measure, reads its connector type and analysis setup once, then asks ValidateInformation about
 * each ProbeParam in declaration order, keeping only non-null results. Inside ValidateInformation
 * a non-null actualValue signals a mismatch. Both values are localized only after the comparison,
 * and the status is correctable only for a configuration name on a non-multi-fiber measure whose
 * configuration file exists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.Probe.Properties;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Compliance.Probe
{
    internal static class ProbeTestParameterValidator
    {
        #region Class Variables
        /// <summary>
        /// Declaration order sets the order of results in the returned list.
        /// </summary>
        private enum ProbeParam
        {
            ConfigurationName, ConnectorType, FiberType, PolishingType, CladdingDiameter, AnalysisMode
        }
        #endregion

        #region Methood
        internal static List<ValidatorResults> Validate(TestParametersTemplate testParameterTemplate, OpticalData opticalData, string fileName, string configurationPath, string configurationExtension)
        {
            List<ValidatorResults> results = new List<ValidatorResults>();
            // A null file or measure list, or a file with no probe measure, yields an empty list.
            if (opticalData != null && opticalData.Measures != null)
            {
                Measure measure = opticalData.Measures.FirstOrDefault(x => x is CmaxV2Measure || x is CmaxV2MultiMeasures3Images);
                if (measure != null)
                {
                    ConnectorType connectorType = ProbeFileProcessing.GetConnectorTypeValueFromMeasurement(opticalData, measure);
                    AnalysisSetup analysisSetup = ProbeFileProcessing.GetAnalysisSetup(measure);

                    foreach (ProbeParam probeParam in System.Enum.GetValues(typeof(ProbeParam)))
                    {
                        var valResult = ValidateInformation(probeParam, testParameterTemplate, analysisSetup, connectorType, 
                                                            fileName, configurationPath, configurationExtension, 
                                                            measure is CmaxV2MultiMeasures3Images);
                        if (valResult != null)
                        {
                            results.Add(valResult);
                        }
                    }
                }
            }
            return results;
        }

        private static ValidatorResults ValidateInformation(ProbeParam probeParam, 
                                                            TestParametersTemplate testParameterTemplate, 
                                                            AnalysisSetup analysisSetup, 
                                                            ConnectorType connectorType, 
                                                            string fileName, 
                                                            string configurationPath, 
                                                            string configurationExtension,
                                                            bool isMpo)
        {
            ValidatorResults validatorResults = null;
            string actualValue = null;
            string expectedValue = null;
            string parameter = string.Empty;
            string measureValue;
            // Every mismatch is uncorrectable unless the configuration name case raises it.
            string autoCorrectStatus = Ralsanex.Compliance.Common.Properties.Resources.Uncorrectable;

            switch (probeParam)
            {
                case ProbeParam.ConfigurationName:
                    // The expected configuration name is used as given, without the None
                    // substitution the other text parameters get; the file lookup runs even when
                    // the names match, but the status matters only if a mismatch is found.
                    if (testParameterTemplate.ConfigurationName.ToValidate)
                    {
                        expectedValue = testParameterTemplate.ConfigurationName.ExpectedValue;
                        measureValue = ProbeFileProcessing.GetConfigurationValueFromMeasurement(analysisSetup);
                        ValidateField(ref actualValue, expectedValue, ref parameter, measureValue, Resources.Configuration_name);
                        if(!isMpo && IsConfigurationAvailable(expectedValue, configurationPath, configurationExtension))
                        {
                            autoCorrectStatus = Ralsanex.Compliance.Common.Properties.Resources.Correctable;
                        }
                    }
                    break;
                case ProbeParam.ConnectorType:
                    if (testParameterTemplate.ConnectorType.ToValidate)
                    {
                        // An empty or null expected value becomes the None resource text, so a
                        // blank template entry expects the measurement to report that text.
                        expectedValue = HandleEmptyString(testParameterTemplate.ConnectorType.ExpectedValue);
                        measureValue = ProbeFileProcessing.GetConnectorTypeValueFromMeasurement(connectorType);
                        ValidateField(ref actualValue, expectedValue, ref parameter, measureValue, Resources.Connector_type);
                    }
                    break;
                case ProbeParam.FiberType:
                    if (testParameterTemplate.FiberType.ToValidate)
                    {
                        expectedValue = HandleEmptyString(testParameterTemplate.FiberType.ExpectedValue);
                        measureValue = ProbeFileProcessing.GetFiberTypeValueFromMeasurement(analysisSetup);
                        ValidateField(ref actualValue, expectedValue, ref parameter, measureValue, Resources.Fiber_type);
                    }
                    break;
                case ProbeParam.PolishingType:
                    if (testParameterTemplate.PolishingType.ToValidate)
                    {
                        expectedValue = HandleEmptyString(testParameterTemplate.PolishingType.ExpectedValue);
                        measureValue = ProbeFileProcessing.GetPolishingTypeValueFromMeasurement(analysisSetup);
                        ValidateField(ref actualValue, expectedValue, ref parameter, measureValue, Resources.Polishing_type);
                    }
                    break;
                case ProbeParam.CladdingDiameter:
                    if (testParameterTemplate.CladdingDiameter.ToValidate)
                    {
                        expectedValue = ProbeFileProcessing.GetCladdingDiameterValueFromTemplate(testParameterTemplate.CladdingDiameter.ExpectedValue);
                        measureValue = ProbeFileProcessing.GetCladdingDiameterValueFromMeasurement(analysisSetup);
                        // Cladding diameter is compared as exact strings after both sides pass
                        // through the helpers, with no trimming or case folding, unlike
                        // ValidateField.
                        if (expectedValue != measureValue)
                        {
                            actualValue = measureValue;
                            parameter = Resources.Cladding_diameter;
                        }
                    }
                    break;
                case ProbeParam.AnalysisMode:
                    if (testParameterTemplate.AnalysisMode.ToValidate)
                    {
                        expectedValue = HandleEmptyString(testParameterTemplate.AnalysisMode.ExpectedValue);
                        measureValue = ProbeFileProcessing.GetAnalysisModeValueFromMeasurement(analysisSetup);
                        ValidateField(ref actualValue, expectedValue, ref parameter, measureValue, Resources.Analysis_mode);
                    }
                    break;
            }

            // Localizing after the comparison means matching always uses the raw labels, while the
            // report shows the translated ones.
            if (actualValue != null)
            {
                actualValue = GetLocalizedExpectedValue(actualValue);
                expectedValue = GetLocalizedExpectedValue(expectedValue);

                validatorResults = new ValidatorResults()
                {
                    ActualValue = actualValue,
                    ExpectedValue = expectedValue,
                    FailedTopic = Resources.TEST_PARAMETERS,
                    Parameter = parameter,
                    Type = "FIP",
                    Problem = Path.GetFileName(fileName),
                    AutoCorrectStatus = autoCorrectStatus
                };
            }

            return validatorResults;
        }

        /// <summary>
        /// Looks for configurationPath combined with the name plus extension; for name X and
        /// extension .cfg under folder D it checks D/X.cfg.
        /// </summary>
        private static bool IsConfigurationAvailable(string configName, string configurationPath, string configurationExtension)
        {
           if(File.Exists(Path.Combine(configurationPath, configName + configurationExtension)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns a null or empty template value into the None resource text; any other value is
        /// returned unchanged.
        /// </summary>
        private static string HandleEmptyString(string expectedValue)
        {
            if (string.IsNullOrEmpty(expectedValue))
            {
                return Resources.None;
            }
            else
            {
                return expectedValue;
            }
        }

        /// <summary>
        /// Trimmed, lower-cased comparison: an expected "APC " matches a measured "apc". On a
        /// mismatch both ref outputs are set, which is what makes ValidateInformation build a
        /// result.
        /// </summary>
        private static void ValidateField(ref string actualValue, string expectedValue, ref string parameter, string measureValue, string parameterValue)
        {
            if (!expectedValue.Trim().ToLower().Equals(measureValue.Trim().ToLower()))
            {
                actualValue = measureValue;
                parameter = parameterValue;
            }
        }

        /// <summary>
        /// Maps known English labels to resource strings and returns any other text unchanged, so
        /// free-form values such as configuration names pass through. It is applied to both actual
        /// and expected values.
        /// </summary>
        private static string GetLocalizedExpectedValue(string expectedValue)
        {
            switch (expectedValue)
            {
                case "(SM) Single-Mode fiber":
                    return Resources.fiberTypeSMText;
                case "(SF) Single-Fiber connector":
                    return Resources.connectorTypeSFText;
                case "(MF) Multiple-Fiber connector":
                    return Resources.connectorTypeMFText;
                case "(MM) Multiple-Mode fiber":
                    return Resources.fiberTypeMMText;
                case "(PC) Physical contact":
                    return Resources.polishingTypePCText;
                case "(APC) Angle-polished physical contact":
                    return Resources.polishingTypeAPCText;
                case "(UPC) Ultra-Polished physical contact":
                    return Resources.polishingTypeUPCText;
                case "Manufacturing":
                    return Resources.Manufacturing;
                case "Outside Plant":
                    return Resources.OutsidePlant;
                case "Production":
                    return Resources.Production;
                default:
                    return expectedValue;
            }
        }
        #endregion
    }
}

/*
 * Checks an OLM measurement against its pass/fail thresholds and turns each failure into a
 * ValidatorResults row. Each row names the file, the failed parameter, the expected limit and the
 * actual value. Validate takes the thresholds and the A-to-B measurement from the measure, works
 * out the wavelengths and fiber type, and runs the link length, link loss, link ORL and element
 * checks only when thresholds exist and are enabled or name standards. For a non-null measure it
 * then runs the standard-verdict check. Each of the four threshold checks has two steps: a first
 * step asks ThresholdsValidator which values fail and collects them, and a second step compares
 * those values with BasicThreshold limits to build the message text. All rows go into one list
 * created per Validate call, and the only shared state is a single default-values object.
 */
#region Using

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.Compliance.Common;
using Ralsanex.FastReporter.Common;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;
using Ralsanex.Olm.Settings;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Properties = Ralsanex.Compliance.OLM.Properties;

#endregion

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// Reports pass fail thresholds applied to test result or measurement results
    /// </summary>
    internal static class PassFailVerdictValidator
    {
        #region Private Fields         
        /// <summary>
        /// Supplies the fallback Fail limits used when the matching BasicThreshold has no span
        /// loss, span length or span ORL value. One instance is shared by every call, so nothing
        /// here should hold per-measurement state.
        /// </summary>
        private static readonly DefaultValues DefaultValues = new DefaultValues();
        #endregion
        #region Public Methods                 
        /// <summary>
        /// Returns every failure found for one measure; an empty list means nothing failed or
        /// nothing was checked. The rows come in a fixed order: link length, link loss, link ORL,
        /// element loss/reflectance/attenuation, then standard verdicts. A bidirectional measure
        /// supplies its own thresholds and its A-to-B measurement, which is used for wavelengths
        /// and fiber type. A plain OlmMeasurement serves as both.
        /// </summary>
        public static List<ValidatorResults> Validate(OlmComplianceTemplate olmComplianceTemplate, Measure measure, string fileName, string fileType, Unit distanceUnit, OlmData fileData = null)
        {
            Thresholds thresholds = null;
            OlmMeasurement olmMeasurementAB = null;
            var validatorResults = new List<ValidatorResults>();

            if (measure != null)
            {
                if (measure is OlmBidirectionalMeasurement)
                {
                    thresholds = (measure as OlmBidirectionalMeasurement).Thresholds;
                    olmMeasurementAB = (measure as OlmBidirectionalMeasurement).MeasurementAB;
                }
                else if (measure is OlmMeasurement)
                {
                    thresholds = (measure as OlmMeasurement).Thresholds;
                    olmMeasurementAB = measure as OlmMeasurement;
                }
            }
            // A file whose extension is exactly ".iolmcfg" is treated as a configuration. Its
            // wavelengths are then taken from the OTDR threshold entries instead of from the
            // measurement. The comparison is case-sensitive, so ".IOLMCFG" is not treated as a
            // configuration.
            bool isConfig = (Path.GetExtension(fileName) == ".iolmcfg");
            var wavelengthUsed = GetWavelengthUsed(olmMeasurementAB, thresholds, isConfig);
            FiberTypes fiberType = GetFiberTypes(measure);
            if (thresholds != null)
            {
                // The four threshold checks run when thresholds are enabled, or when at least one
                // standard name is set even with thresholds disabled. The element check later uses
                // the file threshold only if Enabled is true and uses the named standards in
                // either case.
                if (thresholds.Enabled || (thresholds.Names != null && thresholds.Names.Length != 0))
                {
                    ValidateInformation(PassFailVerdictParam.LinkLength, measure, thresholds, wavelengthUsed, fiberType, fileName, fileType, distanceUnit, validatorResults);
                    ValidateInformation(PassFailVerdictParam.LinkLoss, measure, thresholds, wavelengthUsed, fiberType, fileName, fileType, distanceUnit, validatorResults);
                    ValidateInformation(PassFailVerdictParam.LinkOrl, measure, thresholds, wavelengthUsed, fiberType, fileName, fileType, distanceUnit, validatorResults);
                    ValidateInformation(PassFailVerdictParam.ElementLossRef, measure, thresholds, wavelengthUsed, fiberType, fileName, fileType, distanceUnit, validatorResults);
                }
            }
            // The standard check sits outside the threshold condition, so a non-null measure
            // always gets its detailed-status verdicts reported, even when thresholds are null.
            ValidateInformation(PassFailVerdictParam.Standard, measure, thresholds, wavelengthUsed, fiberType, fileName, fileType, distanceUnit, validatorResults);

            return validatorResults;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Selects which check ValidateInformation runs. The order of the calls in Validate, not
        /// the order of these members, decides the order of rows in the result.
        /// </summary>
        private enum PassFailVerdictParam
        {
            LinkLength,
            LinkLoss,
            LinkOrl,
            ElementLossRef,
            Standard
        }

        /// <summary>
        /// Runs one check. For the four threshold checks, the Validate* method returns true when
        /// nothing fails. Only on false are the failing values passed through its out parameter to
        /// the matching GetValidated* method, which adds rows. A null measure adds nothing for any
        /// check.
        /// </summary>
        private static void ValidateInformation(PassFailVerdictParam parameterEnum, Measure measure, Thresholds thresholds,
            List<double> wavelengthsUsed, FiberTypes fiberTypeInFile, string fileName, string fileType, Unit distanceUnit,
            List<ValidatorResults> validatorResults)
        {
            switch (parameterEnum)
            {
                case PassFailVerdictParam.LinkLength: if (measure != null && !ValidateLinkLength(measure, out var linkLength)) { GetValidatedLinkLength(measure, thresholds, wavelengthsUsed, fiberTypeInFile, linkLength, fileName, fileType, distanceUnit, validatorResults); } break;
                case PassFailVerdictParam.LinkLoss: if (measure != null && !ValidateLinkLoss(measure, thresholds, out var wavelengthValuePair)) { GetValidatedLinkLoss(measure, thresholds, wavelengthsUsed, fiberTypeInFile, wavelengthValuePair, fileName, fileType, distanceUnit, validatorResults); } break;
                case PassFailVerdictParam.LinkOrl: if (measure != null && !ValidateLinkOrl(measure, thresholds, out var wavelengthValuePairOrl)) { GetValidatedLinkOrl(measure, thresholds, wavelengthsUsed, fiberTypeInFile, wavelengthValuePairOrl, fileName, fileType, distanceUnit, validatorResults); } break;
                case PassFailVerdictParam.ElementLossRef: if (measure != null && !ValidateElementLossAndReflectance(measure, thresholds, out var wavelengthValuePairElement, fiberTypeInFile)) { GetValidatedElementLossAndReflectance(thresholds, fiberTypeInFile, wavelengthValuePairElement, fileName, fileType, validatorResults); } break;
                case PassFailVerdictParam.Standard: if (measure != null) { ValidateStandard(measure, thresholds, fileName, validatorResults); } break;
                default: return;
            }
        }

        #region LinkLoss
        /// <summary>
        /// Collects one WavelengthValuePair per wavelength whose link loss ThresholdsValidator
        /// rates ExceedThresholdFail, and returns false when there is at least one. Bidirectional
        /// results take precedence: a plain measurement's LinkResults are read only when the
        /// measure is not bidirectional. Wavelengths are converted by GetWavelength so that they
        /// match the NominalWavelength keys used later.
        /// </summary>
        private static bool ValidateLinkLoss(Measure measure, Thresholds thresholds, out List<WavelengthValuePair> wavelengthValuePair)
        {
            wavelengthValuePair = new List<WavelengthValuePair>();
            LinkResultCollection linkResults = null;
            BidirectionalResultCollection bidirectionalResults = null;
            OlmMeasurement olmMeasurement = null;
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = null;

            if (measure is OlmMeasurement)
            {
                olmMeasurement = measure as OlmMeasurement;
                linkResults = olmMeasurement.LinkResults;
            }
            else
            {
                olmBidirectionalMeasurement = measure as OlmBidirectionalMeasurement;
                if (olmBidirectionalMeasurement != null)
                {
                    olmMeasurement = olmBidirectionalMeasurement.MeasurementAB;
                    bidirectionalResults = olmBidirectionalMeasurement.BidirectionalResults;
                }
            }

            if (bidirectionalResults != null)
            {
                foreach (BidirectionalResult bidirectionalResult in bidirectionalResults)
                {
                    var wavelength = GetWavelength(bidirectionalResult.Wavelength, olmMeasurement);
                    var thresholdValidator = new ThresholdsValidator(thresholds, bidirectionalResult.Wavelength, olmBidirectionalMeasurement, true);
                    // A NaN loss is skipped rather than rated. A LossAccuracy whose integer value
                    // is -1 marks the loss as estimated. The validator and FormatLoss receive that
                    // flag, so the displayed value carries the estimated status.
                    if (!(double.IsNaN(bidirectionalResult.Loss)) && (thresholdValidator.ValidateLinkLoss(bidirectionalResult.Loss, (int)bidirectionalResult.LossAccuracy == -1) == MeasureState.ExceedThresholdFail))
                    {
                        var pair = new WavelengthValuePair();
                        pair.Wavelength = wavelength;
                        pair.Value = bidirectionalResult.Loss;
                        pair.DisplayValue = OtdrFormatter.CurrentFormatter.FormatLoss(bidirectionalResult.Loss, ((int)bidirectionalResult.LossAccuracy == -1) ? EventStatus.Estimated : EventStatus.None);
                        wavelengthValuePair.Add(pair);
                    }
                }
            }
            else if (linkResults != null)
            {
                foreach (LinkResult linkResult in linkResults)
                {
                    var wavelength = GetWavelength(linkResult.Wavelength, olmMeasurement);
                    var thresholdValidator = new ThresholdsValidator(thresholds, linkResult.Wavelength, olmMeasurement, true);
                    if (!(double.IsNaN(linkResult.Loss)) && (thresholdValidator.ValidateLinkLoss(linkResult.Loss, linkResult.UnderEstimatedLoss) == MeasureState.ExceedThresholdFail))
                    {
                        var pair = new WavelengthValuePair();
                        pair.Wavelength = wavelength;
                        pair.Value = linkResult.Loss;
                        pair.DisplayValue = OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, linkResult.UnderEstimatedLoss ? EventStatus.Estimated : EventStatus.None);
                        wavelengthValuePair.Add(pair);
                    }
                }
            }

            if (wavelengthValuePair.Any())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the link-loss rows for the wavelengths already flagged by ValidateLinkLoss. For
        /// each one it looks up the BasicThreshold for that wavelength and fiber type, then works
        /// out which bound was crossed. When the threshold has no span loss value, a default for
        /// single-mode or multimode fiber is used. One wavelength can yield up to two rows: one for
        /// the minimum or maximum bound, and one for the dynamic loss budget.
        /// </summary>
        private static void GetValidatedLinkLoss(Measure measure, Thresholds thresholds, List<double> wavelengthsUsed, FiberTypes fiberTypes, List<WavelengthValuePair> wavelengthValuePair, string fileName, string fileType, Unit distanceUnit, List<ValidatorResults> validatorResults)
        {
            ValidatorResults tempResults = null;
            var failedTopic = Properties.Resources.FAILED_TOPIC_LINKTHRESHOLD;
            wavelengthValuePair.ForEach(y =>
            {
                string actualValue = null, expectedValue = null, tempParameter = string.Empty;
                var basicThreshold = GetBasicThreshold(thresholds, y.Wavelength, fiberTypes);

                var singleMaximumLinkLoss = fiberTypes.IsSingleMode() ? DefaultValues.DefaultSmMaximumLinkLoss : DefaultValues.DefaultMmMaximumLinkLoss;
                var maximumLinkLossBasicThreshold = basicThreshold.MaximumSpanLoss ?? new ThresholdValue() { Fail = singleMaximumLinkLoss };
                var maximumLinkLossProfile = maximumLinkLossBasicThreshold;

                var singleMinimumLinkLoss = fiberTypes.IsSingleMode() ? DefaultValues.DefaultSmMinimumLinkLoss : DefaultValues.DefaultMmMinimumLinkLoss;
                var minimumLinkLossBasicThreshold = basicThreshold.MinimumSpanLoss ?? new ThresholdValue() { Fail = singleMinimumLinkLoss };
                var minimumLinkLossProfile = minimumLinkLossBasicThreshold;

                // The minimum bound is tested first and only when Applicable, so a value below the
                // minimum never also gets a maximum row. For example, with a minimum Fail of 0.5
                // and a maximum Fail of 10, a loss of 0.3 gives a row with the expected text ">=
                // 0.500" followed by the dB unit, and a loss of 12 gives "<= 10.000".
                if (y.Value < minimumLinkLossProfile.Fail && minimumLinkLossProfile.Applicable)
                {
                    tempParameter = Ralsanex.Compliance.OLM.Properties.Resources.MinimumLinkLoss + " " + string.Format("({0} nm)", y.Wavelength);
                    actualValue = y.DisplayValue + " " + Unit.dB;
                    expectedValue = ">= " + GetFormattedValue(minimumLinkLossProfile.Fail, Unit.dB, "F3");
                    tempResults = new ValidatorResults();
                    tempResults.Problem = Path.GetFileName(fileName);
                    tempResults.Type = Ralsanex.Compliance.OLM.Properties.Resources.OLM;
                    tempResults.FailedTopic = failedTopic;
                    tempResults.Parameter = tempParameter;
                    tempResults.ExpectedValue = expectedValue;
                    tempResults.ActualValue = actualValue;
                    validatorResults.Add(tempResults);
                    // Clearing actualValue here keeps the dynamic-budget block below from
                    // re-adding this minimum row under its own test. That block adds a row only
                    // when it has set actualValue itself.
                    actualValue = null;
                }
                else if (y.Value > maximumLinkLossProfile.Fail && maximumLinkLossProfile.Applicable)
                {
                    tempParameter = Ralsanex.Compliance.OLM.Properties.Resources.MaximumLinkLoss + " " + string.Format("({0} nm)", y.Wavelength);
                    actualValue = y.DisplayValue + " " + Unit.dB;                    
                    expectedValue = "<= " + GetFormattedValue(maximumLinkLossProfile.Fail, Unit.dB, "F3");                    
                    tempResults = new ValidatorResults();
                    tempResults.Problem = Path.GetFileName(fileName);
                    tempResults.Type = Ralsanex.Compliance.OLM.Properties.Resources.OLM;
                    tempResults.FailedTopic = failedTopic;
                    tempResults.Parameter = tempParameter;
                    tempResults.ExpectedValue = expectedValue;
                    tempResults.ActualValue = actualValue;
                    validatorResults.Add(tempResults);
                    // Cleared for the same reason as after the minimum row: the dynamic-budget
                    // block must only see a value that it set.
                    actualValue = null;
                }
                // The dynamic loss budget is checked for every flagged wavelength whenever the
                // OTDR threshold set enables it, separately from the min/max check and without an
                // Applicable test. For example, with a maximum Fail of 10 and a dynamic Fail of
                // 11, a loss of 12 produces both a maximum-loss row and a dynamic-loss row, while
                // a loss of 10.5 produces only the maximum row.
                if (thresholds.Otdr.DynamicBudgetLossStatus)
                {
                    var maximumDynamicBudgetBasicThreshold = basicThreshold.DynamicLossBudget;
                    var maximumDynamicBudgetProfile = maximumDynamicBudgetBasicThreshold;

                    var getMaximumDynamicValue = maximumDynamicBudgetProfile.Fail;
                    if (y.Value > getMaximumDynamicValue)
                    {
                        tempParameter = Ralsanex.Compliance.OLM.Properties.Resources.MaxDynamicLoss + " " + string.Format("({0} nm)", y.Wavelength);
                        actualValue = y.DisplayValue + " " + Unit.dB;
                        expectedValue = "<= " + GetFormattedValue(getMaximumDynamicValue, Unit.dB, "F3");
                    }

                    if (actualValue != null)
                    {
                        tempResults = new ValidatorResults();
                        tempResults.Problem = Path.GetFileName(fileName);
                        tempResults.Type = Ralsanex.Compliance.OLM.Properties.Resources.OLM;
                        tempResults.FailedTopic = failedTopic;
                        tempResults.Parameter = tempParameter;
                        tempResults.ExpectedValue = expectedValue;
                        tempResults.ActualValue = actualValue;
                        validatorResults.Add(tempResults);
                    }
                }
            });
        }
        #endregion

        #region LinkLength
        /// <summary>
        /// Rates the single link length of the measure, and returns false only when
        /// ThresholdsValidator reports ExceedThresholdFail. The rated length comes back through
        /// linkLength. It stays NaN when a plain measurement has no length, and a NaN length is
        /// never rated.
        /// </summary>
        private static bool ValidateLinkLength(Measure measure, out double linkLength)
        {
            MeasureState verdict = MeasureState.None;
            linkLength = double.NaN;

            if (measure is OlmMeasurement)
            {
                OlmMeasurement olmMeasurement = measure as OlmMeasurement;
                // Length does not depend on wavelength, so the validator is built with NaN in the
                // wavelength position.
                var thresholdValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
                if (!double.IsNaN(olmMeasurement.LinkLength))
                {
                    verdict = thresholdValidator.ValidateLinkLength(olmMeasurement.LinkLength);
                    linkLength = olmMeasurement.LinkLength;
                }
            }
            else
            {
                OlmBidirectionalMeasurement olmBidirectionalMeasurement = measure as OlmBidirectionalMeasurement;
                if (olmBidirectionalMeasurement != null)
                    verdict = new ThresholdsValidator(olmBidirectionalMeasurement.Thresholds, double.NaN, olmBidirectionalMeasurement, true) { BidirectionalMeasurement = olmBidirectionalMeasurement }.ValidateLinkLength(olmBidirectionalMeasurement.LinkLength);

                linkLength = olmBidirectionalMeasurement.LinkLength;
            }

            if (verdict == MeasureState.ExceedThresholdFail)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Builds at most one link-length row, using the threshold for the first used wavelength.
        /// When GetBasicThreshold yields no threshold, the limits come from the Thresholds object's
        /// own minimum and maximum link length. When the threshold lacks a span length, the
        /// DefaultValues length limits are used. Lengths are shown in the requested distance unit
        /// with four decimals.
        /// </summary>
        private static void GetValidatedLinkLength(Measure measure, Thresholds thresholds, List<double> wavelengthsUsed, FiberTypes fiberTypes, double linkLength, string fileName, string fileType, Unit distanceUnit, List<ValidatorResults> validateResults)
        {
            string actualValue = null, expectedValue = null, tempParameter = string.Empty;
            var failedTopic = Properties.Resources.FAILED_TOPIC_LINKTHRESHOLD;            
            ThresholdValue maximumLinkLengthProfile, minimumLinkLengthProfile;            
            // Uses wavelengthsUsed[0], so at least one wavelength must have been found by
            // GetWavelengthUsed for this lookup to have a key.
            var basicThreshold = GetBasicThreshold(thresholds, wavelengthsUsed[0], fiberTypes);
            if (basicThreshold != null)
            {
                var maximumLinkLengthBasicThreshold = basicThreshold.MaximumSpanLength ?? new ThresholdValue() { Fail = DefaultValues.DefaultMaximumLinkLength };
                maximumLinkLengthProfile = maximumLinkLengthBasicThreshold;
            }
            else
            {
                maximumLinkLengthProfile = thresholds.MaximumLinkLength;
            }


            if (basicThreshold != null)
            {
                var maximumLinkLengthBasicThreshold = basicThreshold.MinimumSpanLength ?? new ThresholdValue() { Fail = DefaultValues.DefaultMinimumLinkLength };
                minimumLinkLengthProfile = maximumLinkLengthBasicThreshold;

            }
            else
            {
                minimumLinkLengthProfile = thresholds.MinimumLinkLength;
            }

            // The minimum is tested before the maximum, and neither test checks Applicable. A NaN
            // length fails both comparisons and adds no row.
            if (linkLength < minimumLinkLengthProfile.Fail)
            {
                tempParameter = Properties.Resources.MinimumLinkLength;
                actualValue = GetFormattedValue(linkLength, distanceUnit, "F4");                
                expectedValue = ">= " + GetFormattedValue(minimumLinkLengthProfile.Fail, distanceUnit, "F4");                
            }
            else if (linkLength > maximumLinkLengthProfile.Fail)
            {
                tempParameter = Properties.Resources.MaximumLinkLength;
                actualValue = GetFormattedValue(linkLength, distanceUnit, "F4");                
                expectedValue = "<= " + GetFormattedValue(maximumLinkLengthProfile.Fail, distanceUnit, "F4");
            }                
            if (actualValue != null)
            {
                var tempResults = new ValidatorResults();
                tempResults.Problem = Path.GetFileName(fileName);
                tempResults.Type = Properties.Resources.OLM;
                tempResults.FailedTopic = failedTopic;
                tempResults.Parameter = tempParameter;
                tempResults.ExpectedValue = expectedValue;
                tempResults.ActualValue = actualValue;
                validateResults.Add(tempResults);
            }
        }

        #endregion

        #region LinkOrl
        /// <summary>
        /// Checks link ORL only for a plain OlmMeasurement. A bidirectional measure has no
        /// LinkResults here, so it always passes. The per-wavelength validator uses the
        /// measurement's own Thresholds rather than the thresholds argument. NaN ORL values are
        /// skipped, and each failing wavelength is kept with its formatted ORL.
        /// </summary>
        private static bool ValidateLinkOrl(Measure measure, Thresholds thresholds, out List<WavelengthValuePair> wavelengthValuePair)
        {
            wavelengthValuePair = new List<WavelengthValuePair>();
            LinkResultCollection linkResults = null;
            OlmMeasurement olmMeasurement = null;

            if (measure is OlmMeasurement)
            {
                olmMeasurement = measure as OlmMeasurement;
                linkResults = olmMeasurement.LinkResults;
            }
            if (linkResults != null)
            {
                foreach (LinkResult linkResult in linkResults)
                {
                    var wavelength = GetWavelength(linkResult.Wavelength, olmMeasurement);
                    var thresholdValidator = new ThresholdsValidator(olmMeasurement.Thresholds, linkResult.Wavelength, olmMeasurement);
                    if (!(double.IsNaN(linkResult.Orl)) && (thresholdValidator.ValidateLinkOrl(linkResult.Orl) == MeasureState.ExceedThresholdFail))
                    {
                        var pair = new WavelengthValuePair();
                        pair.Wavelength = wavelength;
                        pair.Value = linkResult.Orl;
                        pair.DisplayValue = OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl);
                        wavelengthValuePair.Add(pair);
                    }
                }
            }

            if (wavelengthValuePair.Count > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds ORL rows for the flagged wavelengths. The limit is a lower bound: an ORL below
        /// Fail fails. When the threshold has no span ORL, the single-mode or multimode default is
        /// used. For example, with Fail 30, an ORL of 25 gives a row whose expected text is "&gt;=
        /// 30.00" followed by the dB unit. The parameter label uses the MaximumLinkORL resource
        /// text.
        /// </summary>
        private static void GetValidatedLinkOrl(Measure measure, Thresholds thresholds, List<double> wavelengthsUsed, FiberTypes fiberTypes, List<WavelengthValuePair> wavelengthValuePair, string fileName, string fileType, Unit distanceUnit, List<ValidatorResults> validatorResults)
        {
            ValidatorResults tempResults = null;
            var failedTopic = Properties.Resources.FAILED_TOPIC_LINKTHRESHOLD;
            wavelengthValuePair.ForEach(y =>
            {
                string actualValue = null, expectedValue = null, tempParameter = string.Empty;

                var basicThreshold = GetBasicThreshold(thresholds, y.Wavelength, fiberTypes);
                var singleMaximumLinkOrl = fiberTypes.IsSingleMode() ? DefaultValues.DefaultSmMaximumLinkOrl : DefaultValues.DefaultMmMaximumLinkOrl;
                var minimumLinkOrlBasicThreshold = basicThreshold.SpanOrl ?? new ThresholdValue() { Fail = singleMaximumLinkOrl };
                var minimumLinkOrlProfile = minimumLinkOrlBasicThreshold;                

                // Applicable is not checked here, so a span ORL value that is present is applied
                // whatever its Applicable flag.
                if (y.Value < minimumLinkOrlProfile.Fail)
                {
                    tempParameter = Ralsanex.Compliance.OLM.Properties.Resources.MaximumLinkORL + " " + string.Format("({0} nm)", y.Wavelength);
                    actualValue = y.DisplayValue + " " + Unit.dB;
                    expectedValue = ">= " + GetFormattedValue(minimumLinkOrlProfile.Fail, Unit.dB, "F2");
                }

                if (actualValue != null)
                {
                    tempResults = new ValidatorResults();
                    tempResults.Problem = Path.GetFileName(fileName);
                    tempResults.Type = Ralsanex.Compliance.OLM.Properties.Resources.OLM;
                    tempResults.FailedTopic = failedTopic;
                    tempResults.Parameter = tempParameter;
                    tempResults.ExpectedValue = expectedValue;
                    tempResults.ActualValue = actualValue;
                    validatorResults.Add(tempResults);
                }
            });
        }
        #endregion

        #region ElementLossAndReflectance
        /// <summary>
        /// Walks the link elements in order and validates only those inside the measured link. That
        /// window opens at an element flagged LinkStart and closes after an element flagged LinkEnd
        /// or EndOfFiber. Hidden elements are skipped and not counted. An element with sub-elements
        /// is walked through its sub-elements instead of itself. Returns false when any physical
        /// event has failed.
        /// </summary>
        private static bool ValidateElementLossAndReflectance(Measure measure, Thresholds thresholds, out List<WavelengthValuePair> wavelengthValuePair, FiberTypes fiberTypes)
        {
            wavelengthValuePair = new List<WavelengthValuePair>();
            bool beginCalculateAttenutation = false;
            int elementCount = 0;
            OlmMeasurement olmMeasurement = null;
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = null;
            LinkElementCollection linkElementCollection = null;

            if (measure is OlmMeasurement)
            {
                olmMeasurement = measure as OlmMeasurement;
                linkElementCollection = olmMeasurement.LinkElements;
            }
            else
            {
                olmBidirectionalMeasurement = measure as OlmBidirectionalMeasurement;
                if (olmBidirectionalMeasurement != null)
                {
                    olmMeasurement = olmBidirectionalMeasurement.MeasurementAB;
                    linkElementCollection = olmBidirectionalMeasurement.LinkElements;
                }
            }

            if (linkElementCollection != null)
            {
                foreach (LinkElement linkElement in linkElementCollection)
                {
                    // Elements with no sub-elements are handled directly. The window flag and
                    // elementCount carry across group boundaries, so numbering is continuous over
                    // the whole link.
                    if (linkElement.SubLinkElements == null || linkElement.SubLinkElements.Count == 0)
                    {
                        if (linkElement.Hidden)
                            continue;
                        // The start flag is set before the element is processed, so the start
                        // element itself is position 1. The end flag is cleared after processing,
                        // so the end element is included. For example, with A (start), B, C (end)
                        // and D, the positions are A=1, B=2 and C=3, and D is skipped.
                        if (linkElement.Status.HasFlag(LinkElementStatus.LinkStart))
                        {
                            beginCalculateAttenutation = true;
                        }
                        if (beginCalculateAttenutation)
                        {
                            elementCount++;
                            doOperationOnLinkElement(wavelengthValuePair, linkElement, thresholds, linkElement, elementCount, fiberTypes, olmMeasurement, olmBidirectionalMeasurement);
                        }
                        if (linkElement.Status.HasFlag(LinkElementStatus.LinkEnd) || linkElement.Status.HasFlag(LinkElementStatus.EndOfFiber))
                        {
                            beginCalculateAttenutation = false;
                        }
                    }
                    else
                    {
                        // Sub-elements follow the same window and numbering rules as plain
                        // elements. The parent group is passed along so the validator can rate
                        // each sub-element in its group context.
                        foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                        {
                            if (subLinkElement.Hidden)
                                continue;
                            if (subLinkElement.Status.HasFlag(LinkElementStatus.LinkStart))
                            {
                                beginCalculateAttenutation = true;
                            }
                            if (beginCalculateAttenutation)
                            {
                                elementCount++;
                                doOperationOnLinkElement(wavelengthValuePair, subLinkElement, thresholds, linkElement, elementCount, fiberTypes, olmMeasurement, olmBidirectionalMeasurement);
                            }
                            if (subLinkElement.Status.HasFlag(LinkElementStatus.LinkEnd) || subLinkElement.Status.HasFlag(LinkElementStatus.EndOfFiber))
                            {
                                beginCalculateAttenutation = false;
                            }
                        }
                    }
                }
            }

            if (wavelengthValuePair.Count > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rates one element, or sub-element, once per physical event. Each event is at one
        /// wavelength. It adds a WavelengthValuePair when loss, reflectance or attenuation rates
        /// Fail. The pair records the element's position in the link window and whether it ends the
        /// link, which later select the first-connector and last-connector limits.
        /// </summary>
        private static void doOperationOnLinkElement(List<WavelengthValuePair> wavelengthValuePair, BaseLinkElement linkElement,
            Thresholds thresholds, LinkElement groupElement, int elementCount, FiberTypes fiberTypes, OlmMeasurement olmMeasurement = null, OlmBidirectionalMeasurement bdrMeasurement = null)
        {
            // The LinkEnd or EndOfFiber flag becomes LastElement on each recorded pair. The later
            // limit selection uses it to apply the last-connector limits.
            var terminalFlag = linkElement.Status.HasFlag(LinkElementStatus.LinkEnd) || linkElement.Status.HasFlag(LinkElementStatus.EndOfFiber);
            foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
            {
                ThresholdsValidator thresholdValidator = null;
                MeasureState elementLossState = MeasureState.None;
                MeasureState elementReflectanceState = MeasureState.None;
                MeasureState elementAttenuationState = MeasureState.None;
                var wavelength = olmPhysicalEvent.Wavelength;
                // For a bidirectional measure the validator is built from the bidirectional
                // measurement, while the wavelength is converted using its A-to-B measurement.
                if (olmMeasurement != null)
                {
                    thresholdValidator = new ThresholdsValidator(thresholds, olmPhysicalEvent.Wavelength, olmMeasurement, true);
                    wavelength = GetWavelength(olmPhysicalEvent.Wavelength, olmMeasurement);
                }
                else
                {
                    thresholdValidator = new ThresholdsValidator(thresholds, olmPhysicalEvent.Wavelength, bdrMeasurement, true);
                    wavelength = GetWavelength(olmPhysicalEvent.Wavelength, bdrMeasurement.MeasurementAB);
                }

                // Only an OTDR threshold whose nominal wavelength matches is used: first one for
                // this fiber type, then one with FiberTypes.None. When neither exists, all three
                // states stay None and the event is not recorded.
                var thresholdFromFileForWaveLength = thresholds.Otdr.FirstOrDefault(a => a.NominalWavelength == wavelength && a.FiberTypes == fiberTypes);
                if (thresholdFromFileForWaveLength == null)
                {
                    thresholdFromFileForWaveLength = thresholds.Otdr.FirstOrDefault(a => a.NominalWavelength == wavelength && a.FiberTypes == FiberTypes.None);
                }
                if (thresholdFromFileForWaveLength != null)
                {
                    if (linkElement is SubLinkElement)
                    {
                        elementLossState = thresholdValidator.ValidateLoss(groupElement, linkElement as SubLinkElement, olmPhysicalEvent.PhysicalEvent.Loss);
                        elementReflectanceState = thresholdValidator.ValidateReflectance(groupElement, linkElement as SubLinkElement, olmPhysicalEvent.PhysicalEvent.Reflectance.ToString());
                        // For a sub-element, attenuation of the preceding fiber section is rated
                        // only on the first sub-element of its group, and only when the
                        // threshold's section attenuation is present and Applicable. A plain
                        // element is rated whenever a previous visible section exists.
                        if (groupElement.SubLinkElements.IndexOf(linkElement as SubLinkElement) == 0 && (thresholdFromFileForWaveLength.FiberSectionAttenuation != null) && (thresholdFromFileForWaveLength.FiberSectionAttenuation.Applicable) && (olmPhysicalEvent.PreviousFiberSectionVisible != null))
                            elementAttenuationState = thresholdValidator.ValidateAttenuation(groupElement, linkElement as SubLinkElement, olmPhysicalEvent.PreviousFiberSectionVisible.Attenuation);
                    }
                    else
                    {
                        elementLossState = thresholdValidator.ValidateLoss(linkElement as LinkElement, olmPhysicalEvent.PhysicalEvent.Loss);
                        elementReflectanceState = thresholdValidator.ValidateReflectance(linkElement as LinkElement, olmPhysicalEvent.PhysicalEvent.Reflectance.ToString());
                        if (olmPhysicalEvent.PreviousFiberSectionVisible != null)
                            elementAttenuationState = thresholdValidator.ValidateAttenuation(linkElement as LinkElement, olmPhysicalEvent.PreviousFiberSectionVisible.Attenuation);
                    }
                }

                // Only the plain Fail state triggers recording. Values are captured for display
                // whichever check failed: loss rounded to 3 decimals and reflectance to 1.
                // Attenuation is captured only when attenuation itself failed, so a pair from a
                // loss failure keeps NaN attenuation and the attenuation check skips it.
                if (elementLossState == MeasureState.Fail || elementReflectanceState == MeasureState.Fail || elementAttenuationState == MeasureState.Fail)
                {
                    double lossValue = double.NaN;
                    double refletanceValue = double.NaN;
                    string displayLossValue = string.Empty;
                    string displayReflectanceValue = string.Empty;
                    double attenuationValue = double.NaN;
                    string displayAttenuationValue = string.Empty;
                    if ((olmPhysicalEvent.PhysicalEvent != null) && (!double.IsNaN(olmPhysicalEvent.PhysicalEvent.Loss)))
                    {
                        lossValue = Math.Round(olmPhysicalEvent.PhysicalEvent.Loss, 3);
                        displayLossValue = OtdrFormatter.CurrentFormatter.FormatLoss(olmPhysicalEvent.PhysicalEvent.Loss, olmPhysicalEvent.PhysicalEvent.Status);
                    }

                    if ((olmPhysicalEvent.PhysicalEvent != null) && (!double.IsNaN(olmPhysicalEvent.PhysicalEvent.Reflectance)))
                    {
                        refletanceValue = Math.Round(olmPhysicalEvent.PhysicalEvent.Reflectance, 1);
                        displayReflectanceValue = OtdrFormatter.CurrentFormatter.FormatReflectance(olmPhysicalEvent.PhysicalEvent.Reflectance, olmPhysicalEvent.PhysicalEvent.Status);
                    }

                    if ((elementAttenuationState == MeasureState.Fail) && (olmPhysicalEvent.PhysicalEvent != null) && (olmPhysicalEvent.PreviousFiberSectionVisible != null) && (!double.IsNaN(olmPhysicalEvent.PreviousFiberSectionVisible.Attenuation)))
                    {
                        // Attenuation is multiplied by 1000 and rounded to 3 decimals, to compare
                        // with GetExpectedAttenuation, which scales the limit the same way. For
                        // example, 0.00035 becomes 0.35.
                        attenuationValue = Math.Round(olmPhysicalEvent.PreviousFiberSectionVisible.Attenuation * 1000, 3);
                        displayAttenuationValue = OtdrFormatter.CurrentFormatter.FormatAttenuation(olmPhysicalEvent.PreviousFiberSectionVisible.Attenuation, true);
                    }

                    var newWavelengthValuePair = new WavelengthValuePair();
                    newWavelengthValuePair.Wavelength = wavelength;
                    newWavelengthValuePair.DisplayValueLoss = displayLossValue;
                    newWavelengthValuePair.DisplayValueRef = displayReflectanceValue;
                    newWavelengthValuePair.ActualElementLoss = lossValue;
                    newWavelengthValuePair.ActualElementRef = refletanceValue;
                    newWavelengthValuePair.ActualSectionAttenuation = attenuationValue;
                    newWavelengthValuePair.DisplayValueAttenuation = displayAttenuationValue;
                    newWavelengthValuePair.LinkElement = linkElement;
                    // Position is the element's number in the link window. Position 1 selects the
                    // first-connector limits, and the number is shown in the parameter text.
                    newWavelengthValuePair.Position = elementCount;
                    newWavelengthValuePair.LastElement = terminalFlag;
                    wavelengthValuePair.Add(newWavelengthValuePair);
                }
            }
        }

        /// <summary>
        /// Turns each recorded failing event into up to three rows, checked in this order: section
        /// attenuation, element loss, reflectance. The candidate limits are the file threshold for
        /// the wavelength and fiber type when thresholds are enabled, followed by the thresholds of
        /// each named standard.
        /// </summary>
        private static void GetValidatedElementLossAndReflectance(Thresholds thresholds, FiberTypes fiberTypes, List<WavelengthValuePair> wavelengthValuePair, string fileName, string fileType, List<ValidatorResults> validatorResults)
        {
            wavelengthValuePair.ForEach(y =>
            {
                var actualElementLoss = y.ActualElementLoss;
                var actualElementRef = y.ActualElementRef;
                var actualSectionAttenuation = y.ActualSectionAttenuation;
                var linkElement = y.LinkElement;

                var thresholdFromFileForWavelength = thresholds.Enabled
                    ? GetBasicThreshold(thresholds, y.Wavelength, fiberTypes)
                    : null;

                var thresholdFromStandard = GetThresholdsFromStandard(thresholds, y.Wavelength, fiberTypes);

                ValidateAttenuation(fileName, validatorResults, y, actualSectionAttenuation, linkElement, thresholdFromStandard, thresholdFromFileForWavelength);
                ValidateLoss(fileName, validatorResults, y, actualElementLoss, linkElement, thresholdFromStandard, thresholdFromFileForWavelength);
                ValidateReflectance(fileName, validatorResults, y, actualElementRef, linkElement, thresholdFromStandard, thresholdFromFileForWavelength);
            });
        }

        /// <summary>
        /// Adds at most one reflectance row for the event. Candidate thresholds are tried in order,
        /// with the file threshold inserted first when present. The first candidate whose limit is
        /// finite and lower than the actual reflectance produces the row, and the loop stops there.
        /// A NaN or infinite reflectance, or a missing limit, yields no row.
        /// </summary>
        private static void ValidateReflectance(string fileName, List<ValidatorResults> validatorResults, WavelengthValuePair y,
            double actualRefletance, BaseLinkElement linkElement, List<BasicThreshold> thresholdsFromStandard, BasicThreshold thresholdFromFileForWavelength)
        {
            ValidatorResults tempResults = null;
            string actualValue = null, expectedValue = null, tempParameter = string.Empty;
            var failedTopic = Ralsanex.Compliance.OLM.Properties.Resources.Element_Threshold_Verdict;
            var expectedReflectanceByElement = Double.NaN;

            if (thresholdsFromStandard == null)
                thresholdsFromStandard = new List<BasicThreshold>();

            if (thresholdFromFileForWavelength != null)
            {
                thresholdsFromStandard.Insert(0, thresholdFromFileForWavelength);
            }
            
            foreach (var expectedLinkElementRef in thresholdsFromStandard)
            {
                var tempParam = string.Empty;
                var expectedElementDetails = GetExpectedLossAndReflectance(linkElement, expectedLinkElementRef);
                expectedReflectanceByElement = GetExpectedReflectanceByElementDetails(y, expectedElementDetails, out tempParam);
                
                // A failure needs the actual reflectance strictly above the limit. For example,
                // with a limit of -45.0, an actual -40.0 fails and an actual -50.0 passes.
                if ((!double.IsNaN(actualRefletance)) &&
                    (!double.IsNaN(expectedReflectanceByElement)) &&
                    (!double.IsInfinity(actualRefletance)) &&
                    (!double.IsInfinity(expectedReflectanceByElement)) &&
                    (actualRefletance > expectedReflectanceByElement))
                {
                    tempParameter = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.Element_Position, y.Position) + ", " + tempParam;
                    actualValue = y.DisplayValueRef + " " + Unit.dB;
                    expectedValue = SetExpectedValue(">", expectedReflectanceByElement, Unit.dB, "F1");
                }
                if (actualValue != null)
                {
                    break;
                }
            }

            if (actualValue != null)
            {
                tempResults = new ValidatorResults();
                tempResults.Problem = Path.GetFileName(fileName);
                tempResults.Type = Ralsanex.Compliance.OLM.Properties.Resources.OLM;
                tempResults.FailedTopic = failedTopic;
                tempResults.Parameter = tempParameter;
                tempResults.ExpectedValue = expectedValue;
                tempResults.ActualValue = actualValue;
                validatorResults.Add(tempResults);
            }
        }


        /// <summary>
        /// Adds at most one element-loss row, using the same candidate order and first-match rule
        /// as the reflectance check. A candidate counts only when both the actual loss and its
        /// limit are finite and the loss exceeds the limit. For example, with a limit of 0.5, a
        /// loss of 0.62 yields the expected text "&lt;= 0.500" followed by the dB unit.
        /// </summary>
        private static void ValidateLoss(string fileName, List<ValidatorResults> validatorResults, WavelengthValuePair y,
            double actualLoss, BaseLinkElement linkElement, List<BasicThreshold> thresholdsFromStandard, BasicThreshold thresholdFromFileWavelength)
        {
            ValidatorResults tempResults = null;
            string actualValue = null, expectedValue = null, tempParameter = string.Empty;
            var failedTopic = Ralsanex.Compliance.OLM.Properties.Resources.Element_Threshold_Verdict;
            var expectedLossByElement = Double.NaN;

            if (thresholdsFromStandard == null)
                thresholdsFromStandard = new List<BasicThreshold>();

            if (thresholdFromFileWavelength != null)
            {
                thresholdsFromStandard.Insert(0, thresholdFromFileWavelength);
            }
            
            foreach (var expectedLinkElementLoss in thresholdsFromStandard)
            {
                var tempParam = string.Empty;
                var expectedElementDetails = GetExpectedLossAndReflectance(linkElement, expectedLinkElementLoss);
                expectedLossByElement = GetExpectedLossByElementDetails(y, expectedElementDetails, out tempParam);                
                if ((!double.IsNaN(actualLoss)) &&
                    (!double.IsNaN(expectedLossByElement)) &&
                    (!double.IsInfinity(actualLoss)) &&
                    (!double.IsInfinity(expectedLossByElement)) &&
                    (actualLoss > expectedLossByElement))
                {
                    tempParameter = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.Element_Position, y.Position) + ", " + tempParam;
                    actualValue = y.DisplayValueLoss + " " + Unit.dB;
                    expectedValue = SetExpectedValue("<", expectedLossByElement, Unit.dB, "F3");
                }
                if (actualValue != null)
                {
                    break;
                }
            }

            if (actualValue != null)
            {
                tempResults = new ValidatorResults();
                tempResults.Problem = Path.GetFileName(fileName);
                tempResults.Type = Ralsanex.Compliance.OLM.Properties.Resources.OLM;
                tempResults.FailedTopic = failedTopic;
                tempResults.Parameter = tempParameter;
                tempResults.ExpectedValue = expectedValue;
                tempResults.ActualValue = actualValue;
                validatorResults.Add(tempResults);
            }
        }

        /// <summary>
        /// Adds at most one fiber-section attenuation row, labelled with the section between the
        /// previous element and this one. The limit comes from each candidate's
        /// FiberSectionAttenuation, scaled to match the scaled actual value. The first candidate
        /// the actual value exceeds produces the row.
        /// </summary>
        private static void ValidateAttenuation(string fileName, List<ValidatorResults> validatorResults, WavelengthValuePair y,
            double actualAttenuation, BaseLinkElement linkElement, List<BasicThreshold> thresholdsFromStandard, BasicThreshold thresholdFromFileWavelength)
        {
            ValidatorResults tempResults = null;
            string actualValue = null, expectedValue = null, tempParameter = string.Empty;
            var failedTopic = Ralsanex.Compliance.OLM.Properties.Resources.Element_Threshold_Verdict;
            var expectedLossByElement = Double.NaN;


            if (thresholdsFromStandard == null)
                thresholdsFromStandard = new List<BasicThreshold>();

            if (thresholdFromFileWavelength != null)
            {
                thresholdsFromStandard.Insert(0, thresholdFromFileWavelength);
            }

            string tempParam = string.Empty;
            // The label names the section ending at this element. For example, position 3 gives
            // "…2-#3", then the section attenuation text and the wavelength in nm.
            tempParam = Properties.Resources.ElementNo
                       + (y.Position - 1) + "-#"
                       + y.Position + ", " + Properties.Resources.FiberSectionAttenuation + string.Format(" ({0} nm)", y.Wavelength);

            foreach (var expectedLink in thresholdsFromStandard)
            {
                expectedLossByElement = GetExpectedAttenuation(expectedLink);                
                if ((!double.IsNaN(actualAttenuation)) &&
                    (!double.IsNaN(expectedLossByElement)) &&
                    (!double.IsInfinity(actualAttenuation)) &&
                    (!double.IsInfinity(expectedLossByElement)) &&
                    (actualAttenuation > expectedLossByElement))
                {
                    tempParameter = tempParam;
                    actualValue = y.DisplayValueAttenuation;
                    // No equals sign is added, and the dB unit text appended by GetFormattedValue
                    // is then replaced with "dB/km". For example, a limit of 0.35 becomes "< 0.350
                    // dB/km". The replace relies on Unit.dB's string form matching the text
                    // GetFormattedValue appended.
                    expectedValue = SetExpectedValue("<", expectedLossByElement, Unit.dB, "F3", false);
                    expectedValue = expectedValue.Replace(Unit.dB.ToString(), "dB/km");
                }
                if (actualValue != null)
                {
                    break;
                }
            }

            if (actualValue != null)
            {
                tempResults = new ValidatorResults();
                tempResults.Problem = Path.GetFileName(fileName);
                tempResults.Type = Ralsanex.Compliance.OLM.Properties.Resources.OLM;
                tempResults.FailedTopic = failedTopic;
                tempResults.Parameter = tempParameter;
                tempResults.ExpectedValue = expectedValue;
                tempResults.ActualValue = actualValue;
                validatorResults.Add(tempResults);
            }
        }

        /// <summary>
        /// Picks the reflectance limit for the event and the label that names it. The element's
        /// general limit is used when Applicable, rounded to 1 decimal. Position 1 overrides it
        /// with a finite first-connector limit, and a last element with a finite last-connector
        /// limit. Position 1 is tested first, so a one-element window uses the first-connector
        /// limit. When no limit applies, NaN is returned and the caller adds no row.
        /// </summary>
        private static double GetExpectedReflectanceByElementDetails(WavelengthValuePair y, ElementVerdictDetails expectedElementDetails, out string tempParam)
        {
            tempParam = string.Empty;
            var expectedElementReflectance = Double.NaN;
            if (expectedElementDetails != null && expectedElementDetails.ExpectedElementRef != null)
            {
                if (expectedElementDetails.ExpectedElementRef.Applicable && expectedElementDetails.ExpectedElementRef != null)
                    expectedElementReflectance = Math.Round(expectedElementDetails.ExpectedElementRef.Fail, 1);
            }

            if (y.Position == 1)
            {
                if (expectedElementDetails.ExpectedFirstConnectorRef != null && !double.IsNaN(expectedElementDetails.ExpectedFirstConnectorRef.Fail) && !double.IsInfinity(expectedElementDetails.ExpectedFirstConnectorRef.Fail))
                {
                    expectedElementReflectance = Math.Round(expectedElementDetails.ExpectedFirstConnectorRef.Fail, 1);
                    tempParam = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.Connector_Ref, "First", y.Wavelength);
                }
                else
                {
                    tempParam = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.MaximumReflectance, expectedElementDetails.Type, y.Wavelength);
                }
            }
            else if (y.LastElement)
            {
                if (expectedElementDetails.ExpectedLastConnectorRef != null && !double.IsNaN(expectedElementDetails.ExpectedLastConnectorRef.Fail) && !double.IsInfinity(expectedElementDetails.ExpectedLastConnectorRef.Fail))
                {
                    expectedElementReflectance = Math.Round(expectedElementDetails.ExpectedLastConnectorRef.Fail, 1);
                    tempParam = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.Connector_Ref, "Last", y.Wavelength);
                }
                else
                {
                    tempParam = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.MaximumReflectance, expectedElementDetails.Type, y.Wavelength);
                }
            }
            else if (!string.IsNullOrEmpty(expectedElementDetails.SplitterRatio))
            {
                tempParam = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.Splitter_Max_Reflectance, expectedElementDetails.Type, expectedElementDetails.SplitterRatio, y.Wavelength);
            }
            else
            {
                tempParam = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.MaximumReflectance, expectedElementDetails.Type, y.Wavelength);
            }

            return expectedElementReflectance;
        }

        /// <summary>
        /// Same selection as the reflectance version, for loss: the general element loss when
        /// Applicable, overridden by a finite first-connector limit at position 1 or a finite
        /// last-connector limit on the last element. Values are rounded to 3 decimals. For example,
        /// a first-connector Fail of 0.75 is used for the element at position 1 even if the general
        /// connector loss is 0.5.
        /// </summary>
        private static double GetExpectedLossByElementDetails(WavelengthValuePair y, ElementVerdictDetails expectedElementDetails, out string tempParam)
        {
            tempParam = string.Empty;
            var expectedElementLoss = Double.NaN;
            if (expectedElementDetails != null && expectedElementDetails.ExpectedElementLoss != null && expectedElementDetails.ExpectedElementLoss.Applicable)
            {
                expectedElementLoss = Math.Round(expectedElementDetails.ExpectedElementLoss.Fail, 3);
            }
            if (y.Position == 1)
            {
                if (expectedElementDetails.ExpectedFirstConnectorLoss != null && !double.IsNaN(expectedElementDetails.ExpectedFirstConnectorLoss.Fail) && !double.IsInfinity(expectedElementDetails.ExpectedFirstConnectorLoss.Fail))
                {
                    expectedElementLoss = Math.Round(expectedElementDetails.ExpectedFirstConnectorLoss.Fail, 3);
                    tempParam = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.Connector_Loss, "First", y.Wavelength);
                }
                else
                {
                    tempParam = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.MaximumLoss, expectedElementDetails.Type, y.Wavelength);
                }
            }
            else if (y.LastElement)
            {
                if (expectedElementDetails.ExpectedLastConnectorLoss != null && !double.IsNaN(expectedElementDetails.ExpectedLastConnectorLoss.Fail) && !double.IsInfinity(expectedElementDetails.ExpectedLastConnectorLoss.Fail))
                {
                    expectedElementLoss = Math.Round(expectedElementDetails.ExpectedLastConnectorLoss.Fail, 3);
                    tempParam = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.Connector_Loss, "Last", y.Wavelength);
                }
                else
                {
                    tempParam = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.MaximumLoss, expectedElementDetails.Type, y.Wavelength);
                }
            }
            else if (expectedElementDetails != null && !string.IsNullOrEmpty(expectedElementDetails.SplitterRatio))
            {
                tempParam = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.Splitter_Max_Loss, expectedElementDetails.Type, expectedElementDetails.SplitterRatio, y.Wavelength);
            }
            else
            {
                tempParam = string.Format(Ralsanex.Compliance.OLM.Properties.Resources.MaximumLoss, expectedElementDetails.Type, y.Wavelength);
            }
            return expectedElementLoss;
        }

        /// <summary>
        /// Returns the section attenuation limit multiplied by 1000 and rounded to 3 decimals, the
        /// same scale as the recorded actual value. For example, a Fail of 0.00035 gives 0.35. It
        /// returns NaN when the value is absent, not Applicable or NaN, which makes the caller skip
        /// this candidate.
        /// </summary>
        private static double GetExpectedAttenuation(BasicThreshold basicThreshold)
        {
            double attenuation = double.NaN;

            if (basicThreshold.FiberSectionAttenuation != null && basicThreshold.FiberSectionAttenuation.Applicable && !double.IsNaN(basicThreshold.FiberSectionAttenuation.Fail))
            {
                attenuation = Math.Round((basicThreshold.FiberSectionAttenuation.Fail) * 1000, 3);
            }
            return attenuation;
        }

        #endregion

        #region ValidateStandard
        /// <summary>
        /// Reports the measurement's own detailed verdicts as rows whose expected value is the Pass
        /// resource. Only entries whose state's text is "fail", in any case, are reported.
        /// </summary>
        private static void ValidateStandard(Measure measure, Thresholds thresholds, string fileName, List<ValidatorResults> validatorResults)
        {
            var failedTopic = Ralsanex.Compliance.OLM.Properties.Resources.Standard_Threshold_Verdict;
            Dictionary<string, MeasureState> verdict = null;

            if (measure is OlmMeasurement)
            {
                verdict = (measure as OlmMeasurement).GetDetailedStatus();
            }
            else
            {
                OlmBidirectionalMeasurement olmBidirectionalMeasurement = measure as OlmBidirectionalMeasurement;
                if (olmBidirectionalMeasurement != null)
                    verdict = olmBidirectionalMeasurement.GetDetailedStatus();
            }

            foreach (var thisVerdict in verdict)
            {

                // Keys containing "custom", in any case, are skipped entirely, whatever their
                // state.
                if (thisVerdict.Key.ToLower().Contains("custom"))
                {
                    continue;
                }
                var tempParameter = thisVerdict.Key;
                var actualValue = thisVerdict.Value.ToString();
                // The test compares the state's text form, so only a state that prints as "fail"
                // in any case matches. For example, a state printing as "ExceedThresholdFail" does
                // not match.
                if (actualValue.ToLower() == "fail")
                {
                    ValidatorResults tempResults = new ValidatorResults();
                    tempResults.Problem = Path.GetFileName(fileName);
                    tempResults.Type = Ralsanex.Compliance.OLM.Properties.Resources.OLM;
                    tempResults.FailedTopic = failedTopic;
                    tempResults.Parameter = tempParameter;
                    tempResults.ExpectedValue = Ralsanex.Compliance.OLM.Properties.Resources.Pass;
                    tempResults.ActualValue = actualValue;
                    validatorResults.Add(tempResults);
                }
            }
        }
        #endregion

        /// <summary>
        /// Lists the wavelengths, in nm, that the checks use; GetValidatedLinkLength uses the first
        /// entry. Values are scaled by 10^9 and rounded to whole numbers, so 1.31e-6 becomes 1310.
        /// A tunable trace, a measured file and a configuration file each get their list
        /// differently.
        /// </summary>
        private static List<double> GetWavelengthUsed(OlmMeasurement olmMeasurement, Thresholds thresholds, bool isConfig = false)
        {
            List<double> wavelengthsUsed = new List<double>();
            // For a tunable trace, one entry is added per used wavelength, and each entry is the
            // first OTDR parameter's wavelength.
            if (olmMeasurement.OtdrTraceType == OtdrTraceType.Tunable)
            {
                foreach (var usedWavelength in olmMeasurement.WavelengthsUsed)
                {
                    wavelengthsUsed.Add(Math.Round(olmMeasurement.OtdrParameters[0].Wavelength * Math.Pow(10, 9), 0));
                }
            }
            else
            {
                // For a measured file the entries follow WavelengthsUsed in order, with any
                // duplicates kept. A null list gives an empty result.
                if (!isConfig)
                {
                    if (olmMeasurement.WavelengthsUsed != null)
                    {
                        foreach (var usedWavelength in olmMeasurement.WavelengthsUsed)
                        {
                            wavelengthsUsed.Add(Math.Round(usedWavelength * Math.Pow(10, 9), 0));
                        }
                    }
                }
                else
                {
                    // For a configuration file the wavelengths come from the OTDR threshold
                    // entries, with duplicates dropped. For example, entries at 1310, 1550 and
                    // 1310 give [1310, 1550].
                    foreach (var otdrWaveLength in thresholds.Otdr)
                    {
                        var wavelength = Math.Round(otdrWaveLength.Wavelength * Math.Pow(10, 9), 0);
                        if (!wavelengthsUsed.Contains(wavelength))
                        {
                            wavelengthsUsed.Add(wavelength);
                        }
                    }
                }
            }
            return wavelengthsUsed;
        }

        /// <summary>
        /// Works out the fiber type from the A-to-B measurement, starting from the first OTDR
        /// parameter's first physical fiber characteristics. In configuration mode the result is
        /// single mode unless the measurement is iCERT and a type was found. Otherwise a None type
        /// falls back to the measurement's mono-mode or multimode flag, and stays None if neither
        /// is set. Validate calls this with isConfig left false.
        /// </summary>
        internal static FiberTypes GetFiberTypes(Measure measure, bool isConfig = false)
        {
            FiberTypes fiberTypes = FiberTypes.None;
            OlmMeasurement olmMeasurementAB = null;
            if (measure is OlmBidirectionalMeasurement)
            {
                olmMeasurementAB = (measure as OlmBidirectionalMeasurement).MeasurementAB;
            }
            else if (measure is OlmMeasurement)
            {
                olmMeasurementAB = measure as OlmMeasurement;
            }

            if (olmMeasurementAB != null)
            {
                if (olmMeasurementAB.OtdrParameters != null && olmMeasurementAB.OtdrParameters.Count > 0)
                {
                    fiberTypes = olmMeasurementAB.OtdrParameters[0].FirstPhysicalFiberCharacteristics.FiberTypes;
                }
                if (isConfig)
                {
                    if (!olmMeasurementAB.IsiCERT || (fiberTypes == FiberTypes.None || fiberTypes == FiberTypes.None))
                    {
                        fiberTypes = FiberTypes.SingleMode;
                    }
                }
                else if (fiberTypes == FiberTypes.None || fiberTypes == FiberTypes.None)
                {
                    if (olmMeasurementAB.IsMonoMode)
                    {
                        fiberTypes = FiberTypes.SingleMode;
                    }
                    else if (olmMeasurementAB.IsMultiMode)
                    {
                        fiberTypes = FiberTypes.MultiMode;
                    }
                }
            }

            return fiberTypes;
        }

        private static string GetFormattedValue(double inputValue, Unit newUnit, string precisionFormat)
        {
            // dB and dB/km values are formatted as given, including NaN and negative values. These
            // branches come before the NaN and negative handling below, which applies only to
            // distance units.
            if (newUnit == Unit.dB)
            {
                return inputValue.ToString(precisionFormat) + " " + newUnit;
            }
            if (newUnit == Unit.DBPerKm)
            {
                return inputValue.ToString(precisionFormat) + " dB/km";
            }
            if (double.IsNaN(inputValue))
            {
                return string.Empty;
            }
            // A negative distance is clamped to zero before conversion, so -3 shows as 0 in the
            // target unit.
            if (inputValue < 0)
            {
                inputValue = 0;
            }
            // Distance values are taken to be in metres and converted to the requested unit before
            // formatting.
            return Kernos.Convert.ToUnit(inputValue, Unit.m, newUnit).ToString(precisionFormat) + " " + newUnit;
        }

        /// <summary>
        /// Finds the OTDR threshold in three steps: exact wavelength and fiber type, then
        /// wavelength alone, then the first entry. For example, if 1550 exists only for multimode,
        /// a single-mode 1550 lookup returns that multimode entry, and a 1490 lookup with no 1490
        /// entry returns the first entry.
        /// </summary>
        private static BasicThreshold GetBasicThreshold(Thresholds thresholds, double wavelength, FiberTypes fiberType)
        {
            BasicThreshold basicThreshold = thresholds.Otdr.FirstOrDefault(a => a.NominalWavelength == wavelength && a.FiberTypes == fiberType);
            if (basicThreshold == null)
            {
                basicThreshold = thresholds.Otdr.FirstOrDefault(a => a.NominalWavelength == wavelength);
            }
            if (basicThreshold == null)
            {
                basicThreshold = thresholds.Otdr[0];
            }
            return basicThreshold;
        }


        /// <summary>
        /// Loads each named standard and keeps its threshold for the wavelength, preferring a
        /// fiber-type match. Names that load nothing, or have no entry at that wavelength, are
        /// skipped. Returns null rather than an empty list when nothing matches, and the element
        /// checks replace null with a new list.
        /// </summary>
        private static List<BasicThreshold> GetThresholdsFromStandard(Thresholds thresholds, double wavelength, FiberTypes fiberType)
        {
            var basicThresholdCollection = new List<BasicThreshold>();
            if (thresholds != null && thresholds.Names != null && thresholds.Names.Length != 0)
            {
                foreach (var thresholdName in thresholds.Names)
                {
                    var basicThreshold = BasicThresholdCollection.BuildBasicThresholdCollectionFromStandardByKey(thresholdName);
                    if (basicThreshold != null)
                    {
                        var basicThresholdProfile = getThresholdBasedOnWavelengthandFiberTypes(wavelength, fiberType, basicThreshold);
                        if (basicThresholdProfile != null)
                        {
                            basicThresholdCollection.Add(basicThresholdProfile);
                        }
                    }
                }
            }
            if (basicThresholdCollection.Count > 0)
            {
                return basicThresholdCollection;
            }
            return null;
        }

        /// <summary>
        /// Unlike GetBasicThreshold, there is no first-entry fallback, so a standard with no entry
        /// at this wavelength contributes nothing.
        /// </summary>
        private static BasicThreshold getThresholdBasedOnWavelengthandFiberTypes(double wavelength, FiberTypes fiberType, BasicThresholdCollection basicThresholds)
        {
            var getBasicThresholdBasedOnWavelengthandFiberTypes = basicThresholds.FirstOrDefault(x => x.FiberTypes == fiberType && x.NominalWavelength == wavelength);
            if (getBasicThresholdBasedOnWavelengthandFiberTypes == null) getBasicThresholdBasedOnWavelengthandFiberTypes = basicThresholds.FirstOrDefault(a => a.NominalWavelength == wavelength);
            return getBasicThresholdBasedOnWavelengthandFiberTypes;
        }

        private static double GetWavelength(double waveLength, OlmMeasurement olmMeasurement)
        {
            double wavelength = Double.Parse(OtdrFormatter.CurrentFormatter.FormatWavelength(waveLength));
            if (olmMeasurement.OtdrTraceType == OtdrTraceType.Tunable)
            {
                wavelength = System.Convert.ToDouble((olmMeasurement.OtdrParameters[0].Wavelength * Math.Pow(10, 9)).ToString("F3"));
            }
            return wavelength;
        }

        /// <summary>
        /// Gathers the limits that apply to one element from one threshold set. Elements with a
        /// custom name use the named-limit lists keyed by that name, and their custom name becomes
        /// the type label. Other elements use the general connector, splice or splitter limits.
        /// Limits not set stay as new ThresholdValue objects, which the callers treat as not
        /// applying when they carry no usable Fail.
        /// </summary>
        private static ElementVerdictDetails GetExpectedLossAndReflectance(BaseLinkElement linkElement, BasicThreshold thresholdFromFileForWavelength)
        {
            var elementVerdictDetails = new ElementVerdictDetails();
            ThresholdValue expectedElementLoss = new ThresholdValue(), expectedElementReflectance = new ThresholdValue(),
                expectedFirstConnectorLoss = new ThresholdValue(), expectedLastConnectorLoss = new ThresholdValue(),
                expectedFirstConnectorReflectance = new ThresholdValue(), expectedLastConnectorReflectance = new ThresholdValue();
            string splitterRatio = string.Empty;
            var linkElementType = string.Empty;

            if (!string.IsNullOrEmpty(linkElement.CustomElementName))
            {
                // A named connector or splice uses the general limit only when its named list is
                // null or empty. Named couplers and splitters have no such fallback and keep the
                // defaults when their lists are empty.
                if (linkElement.Type == LinkElementType.Connector)
                {
                    if (thresholdFromFileForWavelength.NamedConnectorLoss != null && thresholdFromFileForWavelength.NamedConnectorLoss.Any())
                    {
                        expectedElementLoss = thresholdFromFileForWavelength.NamedConnectorLoss.Where(o => o.Name == linkElement.CustomElementName).FirstOrDefault().Value;
                    }
                    else
                    {
                        expectedElementLoss = thresholdFromFileForWavelength.ConnectorLoss;
                    }

                    if (thresholdFromFileForWavelength.NamedReflectance != null && thresholdFromFileForWavelength.NamedReflectance.Any())
                    {
                        expectedElementReflectance = thresholdFromFileForWavelength.NamedReflectance.Where(o => o.Name == linkElement.CustomElementName).FirstOrDefault().Value;
                    }
                    else
                    {
                        expectedElementReflectance = thresholdFromFileForWavelength.Reflectance;
                    }
                }
                else if (linkElement.Type == LinkElementType.Splice)
                {
                    if (thresholdFromFileForWavelength.NamedSpliceLoss != null && thresholdFromFileForWavelength.NamedSpliceLoss.Any())
                    {
                        expectedElementLoss = thresholdFromFileForWavelength.NamedSpliceLoss.Where(o => o.Name == linkElement.CustomElementName).FirstOrDefault().Value;
                    }
                    else
                    {
                        expectedElementLoss = thresholdFromFileForWavelength.SpliceLoss;
                    }
                }
                else if (linkElement.Type == LinkElementType.Coupler)
                {
                    if (thresholdFromFileForWavelength.NamedCouplerLoss != null && thresholdFromFileForWavelength.NamedCouplerLoss.Any())
                    {
                        expectedElementLoss = thresholdFromFileForWavelength.NamedCouplerLoss.Where(o => o.Name == linkElement.CustomElementName).FirstOrDefault().Value;
                    }
                    if (thresholdFromFileForWavelength.NamedCouplerReflectance != null && thresholdFromFileForWavelength.NamedCouplerReflectance.Any())
                    {
                        expectedElementReflectance = thresholdFromFileForWavelength.NamedCouplerReflectance.Where(o => o.Name == linkElement.CustomElementName).FirstOrDefault().Value;
                    }
                }
                else if (linkElement.Type == LinkElementType.Splitter)
                {
                    if (thresholdFromFileForWavelength.NamedSplitterLoss != null && thresholdFromFileForWavelength.NamedSplitterLoss.Any())
                    {
                        expectedElementLoss = thresholdFromFileForWavelength.NamedSplitterLoss.Where(o => o.Name == linkElement.CustomElementName).FirstOrDefault().Value;
                    }
                    if (thresholdFromFileForWavelength.NamedSplitterReflectance != null && thresholdFromFileForWavelength.NamedSplitterReflectance.Any())
                    {
                        expectedElementReflectance = thresholdFromFileForWavelength.NamedSplitterReflectance.Where(o => o.Name == linkElement.CustomElementName).FirstOrDefault().Value;
                    }
                }
                linkElementType = linkElement.CustomElementName;
            }
            else
            {
                if (linkElement.Type == LinkElementType.Connector)
                {

                    if (thresholdFromFileForWavelength.ConnectorLoss != null)
                    {
                        expectedElementLoss = thresholdFromFileForWavelength.ConnectorLoss;
                    }
                    if (thresholdFromFileForWavelength.Reflectance != null)
                    {
                        expectedElementReflectance = thresholdFromFileForWavelength.Reflectance;
                    }
                    // A first-connector or last-connector limit is used only when it is present
                    // and not NaN. Otherwise it falls back to the general connector loss or
                    // reflectance, so the first and last elements are never left without a
                    // connector limit when one exists.
                    if (thresholdFromFileForWavelength.FirstConnectorLoss != null && !double.IsNaN(thresholdFromFileForWavelength.FirstConnectorLoss.Fail))
                    {
                        expectedFirstConnectorLoss = thresholdFromFileForWavelength.FirstConnectorLoss;
                    }
                    else
                    {
                        expectedFirstConnectorLoss = thresholdFromFileForWavelength.ConnectorLoss;
                    }

                    if (thresholdFromFileForWavelength.FirstConnectorReflectance != null && !double.IsNaN(thresholdFromFileForWavelength.FirstConnectorReflectance.Fail))
                    {
                        expectedFirstConnectorReflectance = thresholdFromFileForWavelength.FirstConnectorReflectance;
                    }
                    else
                    {
                        expectedFirstConnectorReflectance = thresholdFromFileForWavelength.Reflectance;
                    }


                    if (thresholdFromFileForWavelength.LastConnectorLoss != null && !double.IsNaN(thresholdFromFileForWavelength.LastConnectorLoss.Fail))
                    {
                        expectedLastConnectorLoss = thresholdFromFileForWavelength.LastConnectorLoss;
                    }
                    else
                    {
                        expectedLastConnectorLoss = thresholdFromFileForWavelength.ConnectorLoss;
                    }

                    if (thresholdFromFileForWavelength.LastConnectorReflectance != null && !double.IsNaN(thresholdFromFileForWavelength.LastConnectorReflectance.Fail))
                    {
                        expectedLastConnectorReflectance = thresholdFromFileForWavelength.LastConnectorReflectance;
                    }
                    else
                    {
                        expectedLastConnectorReflectance = thresholdFromFileForWavelength.Reflectance;
                    }
                }
                else if (linkElement.Type == LinkElementType.Splice)
                {
                    if (thresholdFromFileForWavelength.SpliceLoss != null)
                    {
                        expectedElementLoss = thresholdFromFileForWavelength.SpliceLoss;
                    }
                }
                else if (linkElement.Type == LinkElementType.Splitter)
                {
                    // The splitter loss comes from the first splitter type whose ratio equals the
                    // element's ratio, taken from the 2xN list or the 1xN list. If no type
                    // matches, the loss limit stays default and the ratio label stays empty.
                    if (linkElement.TwoByNSplitter)
                    {
                        foreach (var splitterTypes in thresholdFromFileForWavelength.TwoByNSplitterTypes)
                        {
                            if (splitterTypes.Ratio == linkElement.SplitterRatio)
                            {
                                expectedElementLoss = splitterTypes.Loss;
                                // The label prefixes the matched ratio, so a ratio of 32 shows as
                                // "2:32" for a 2xN splitter and "1:32" otherwise.
                                splitterRatio = "2:" + splitterTypes.Ratio;
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (var splitterTypes in thresholdFromFileForWavelength.SplitterTypes)
                        {
                            if (splitterTypes.Ratio == linkElement.SplitterRatio)
                            {
                                expectedElementLoss = splitterTypes.Loss;
                                splitterRatio = "1:" + splitterTypes.Ratio;
                                break;
                            }
                        }
                    }
                    if (thresholdFromFileForWavelength.SplitterReflectance != null)
                    {
                        expectedElementReflectance = thresholdFromFileForWavelength.SplitterReflectance;
                    }
                }
            }
            elementVerdictDetails.ExpectedElementLoss = expectedElementLoss;
            elementVerdictDetails.ExpectedElementRef = expectedElementReflectance;
            // The custom name, when set, replaces the localized type name in the failure label.
            elementVerdictDetails.Type = string.IsNullOrEmpty(linkElementType) ? GetTypeParameter(linkElement.Type) : linkElementType;
            elementVerdictDetails.SplitterRatio = splitterRatio;
            elementVerdictDetails.ExpectedFirstConnectorLoss = expectedFirstConnectorLoss;
            elementVerdictDetails.ExpectedLastConnectorLoss = expectedLastConnectorLoss;
            elementVerdictDetails.ExpectedFirstConnectorRef = expectedFirstConnectorReflectance;
            elementVerdictDetails.ExpectedLastConnectorRef = expectedLastConnectorReflectance;
            return elementVerdictDetails;
        }

        /// <summary>
        /// Returns the localized name for connector, splice or splitter, and an empty string for
        /// any other element type.
        /// </summary>
        private static string GetTypeParameter(LinkElementType linkType)
        {
            var expectedElementType = string.Empty;
            switch (linkType)
            {
                case LinkElementType.Connector: expectedElementType = Ralsanex.Compliance.OLM.Properties.Resources.Connector; break;
                case LinkElementType.Splice: expectedElementType = Ralsanex.Compliance.OLM.Properties.Resources.Splice; break;
                case LinkElementType.Splitter: expectedElementType = Ralsanex.Compliance.OLM.Properties.Resources.Splitter; break;                    
            }
            return expectedElementType;
        }

        /// <summary>
        /// Builds the expected-value text from a comparison sign, an optional equals sign and the
        /// formatted limit. For example, ("&lt;", 0.5, dB, "F3") gives "&lt;= 0.500" followed by
        /// the dB unit, and the same call without the equals sign gives "&lt; 0.500".
        /// </summary>
        private static string SetExpectedValue(string sign, double value, Unit unit, string precisionValue, bool requireEqualsSign = true)
        {
            return sign + (requireEqualsSign ? "=" : string.Empty) + " " + GetFormattedValue(value, unit, precisionValue);
        }

        #endregion
    }
}

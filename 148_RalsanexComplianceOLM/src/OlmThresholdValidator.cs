/*
 * Compares the pass/fail thresholds stored in an iOLM measurement or configuration file with a
 * compliance template, and returns one ValidatorResults entry per difference, holding the file
 * value, the expected value, a topic, a label and whether it can be corrected. Validate fills the
 * two static splitter default maps, runs the link, element, bidirectional and standards checks,
 * and then the checks for custom named elements when the template applies element thresholds. Most
 * value comparisons pass through ValidateThresholdItem, which reports applied-status and value
 * differences. Several steps write fallback values or placeholder objects back into the file's
 * threshold sets, so a run changes the data passed in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Olm;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Threshold.Standard;
using Ralsanex.Otdr.Value;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.Common.Properties;
using Ralsanex.Compliance.OLM.Properties;
using Ralsanex.FastReporter.Common;
using Ralsanex.Kernos;
using ValidatorResults = Ralsanex.Compliance.Common.ValidatorResults;
using OlmComplianceResources = Ralsanex.Compliance.OLM.Properties.Resources;
using OlmComplianceCommonResource = Ralsanex.Compliance.Common.Properties.Resources;
using ThresholdValue = Ralsanex.Kernos.Threshold.ThresholdValue;
using Ralsanex.Olm.Settings;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// Has no instance members; every member is static and only Validate is reachable from outside,
    /// since all other members are private. Its only state is the pair of static splitter maps that
    /// Validate refills on each call.
    /// </summary>
    class OlmThresholdValidator
    {
        /// <summary>
        /// Source of every fallback number used when the file leaves a threshold missing or holding
        /// NaN, for example the single-mode or multimode link loss, splice loss and reflectance
        /// defaults.
        /// </summary>
        private static readonly DefaultValues DefaultValues = new DefaultValues();
        /// <summary>
        /// Maps a split count to the default 2:N splitter loss. Validate rebuilds it on every call
        /// and hands it to the splitter check for the 2:N case. Because it is static, all callers
        /// of this class share it.
        /// </summary>
        private static Dictionary<int, double> twoByNSplitterLossDefaultValue;
        /// <summary>
        /// Counterpart for 1:N splitters, keyed by the same split counts and refilled by Validate
        /// in the same way.
        /// </summary>
        private static Dictionary<int, double> splitterLossDefaultValue;

        /// <summary>
        /// Entry point. Results come in a fixed order: first everything from
        /// ValidateThresholdsAppliedStatusAndStandards, which works out its own bidirectional flag
        /// from the first measurement, then the custom named-element results. The isBdr argument
        /// reaches only ValidateCustomElement. distanceUnit decides how link lengths are converted,
        /// rounded and printed.
        /// </summary>
        internal static List<ValidatorResults> Validate(OlmComplianceTemplate olmComplianceTemplate, OlmData fileData, string fileName, string fileType, bool isBdr,Unit distanceUnit)
        {
            // Keys are the split counts 2 to 128, doubling each step, so a 1:32 splitter looks up
            // key 32. The map has to be filled before the element checks run, because they receive
            // it as an argument.
            splitterLossDefaultValue = new Dictionary<int, double>()
            {
                {
                    2, DefaultValues.DefaultSplitterLoss1By2
                },
                {
                    4, DefaultValues.DefaultSplitterLoss1By4
                },
                {
                    8, DefaultValues.DefaultSplitterLoss1By8
                },
                {
                    16, DefaultValues.DefaultSplitterLoss1By16
                },
                {
                    32, DefaultValues.DefaultSplitterLoss1By32
                },
                {
                    64, DefaultValues.DefaultSplitterLoss1By64
                },
                {
                    128, DefaultValues.DefaultSplitterLoss1By128
                }
            };
            // The 2:N map uses the same seven keys in the same order.
            twoByNSplitterLossDefaultValue = new Dictionary<int, double>()
            {
                {
                    2, DefaultValues.DefaultSplitterLoss2By2
                },
                {
                    4, DefaultValues.DefaultSplitterLoss2By4
                },
                {
                    8, DefaultValues.DefaultSplitterLoss2By8
                },
                {
                    16, DefaultValues.DefaultSplitterLoss2By16
                },
                {
                    32, DefaultValues.DefaultSplitterLoss2By32
                },
                {
                    64, DefaultValues.DefaultSplitterLoss2By64
                },
                {
                    128, DefaultValues.DefaultSplitterLoss2By128
                }
            };
            // Collects the results of both stages in the order they are produced. The list is
            // returned even when it is empty.
            var thresholdValidatorResultList = new List<ValidatorResults>();
            // Runs for every file whatever the template says. It can return an empty list when the
            // template and the file share no wavelength.
            var thresholdValidityResults = ValidateThresholdsAppliedStatusAndStandards(olmComplianceTemplate, fileData, fileName, distanceUnit);
            if (thresholdValidityResults.Count > 0)
            {
                thresholdValidatorResultList.AddRange(thresholdValidityResults);
            }
            // Custom named elements are checked only when the template asks for element
            // thresholds. These are connectors, splices, couplers, splitters and unbalanced
            // splitters. Otherwise any such entries in the file go unreported.
            if (olmComplianceTemplate.ThresholdsTemplate.ElementThresholdsApplied)
            {
                var customThresholdUsedForOtherThanSingleMode = ValidateCustomElement(olmComplianceTemplate, fileData, fileName,fileType,isBdr);
                if (customThresholdUsedForOtherThanSingleMode.Count > 0)
                {
                    thresholdValidatorResultList.AddRange(customThresholdUsedForOtherThanSingleMode);
                }
            }
            return thresholdValidatorResultList;
        }

        /// <summary>
        /// Builds the link-level results in this order. It takes the threshold sets and measured
        /// wavelengths from the first measurement and normalises the fixed/dynamic flags. It stops
        /// with nothing if no template wavelength appears among the file's sets. Then it compares
        /// the custom, fixed and dynamic switches, and, when fiber types agree, per-wavelength loss
        /// and attenuation, link length and ORL, and element and bidirectional settings. It
        /// finishes by diffing the standard names.
        /// </summary>
        private static List<ValidatorResults> ValidateThresholdsAppliedStatusAndStandards(OlmComplianceTemplate olmComplianceTemplate, OlmData fileData, string fileName, Unit distanceUnit)
        {
            // Path.GetExtension keeps the leading dot, and == is case-sensitive. So only the exact
            // lower-case ".iolmcfg" marks a configuration file, and any other name is handled as a
            // measurement file.
            var isConfig = Path.GetExtension(fileName) == ".iolmcfg";
	        var thresholdValidatorResults = new List<ValidatorResults>();
			var wavelengthsUsed = new List<double>();
            // thresholds is the set read by most checks; for a bidirectional file it comes from
            // the A-to-B measurement. thresholds2 is the object read for the advanced
            // bidirectional settings: the bidirectional container's thresholds, or the same object
            // as thresholds for a configuration file. For a unidirectional measurement file
            // thresholds2 stays null, and it is only read under the bidirectional-or-config
            // branch.
            Thresholds thresholds = null;
            Thresholds thresholds2 = null;
		    OlmMeasurement fileIolmMeasurement = null;
		    // Derived from the type of the first measurement only; later measures in fileData do
		    // not change it.
		    bool isBdr = false;
		    if (fileData.Measures.Count > 0)
		    {
				var measure = fileData.Measures[0];

				// The bidirectional type is tested first. A bidirectional measure therefore takes
				// this branch and draws its trace data from MeasurementAB.
				if (measure is OlmBidirectionalMeasurement olmBidirectionalMeasurement)
				{
					isBdr = true;
					fileIolmMeasurement = olmBidirectionalMeasurement.MeasurementAB;
					thresholds = fileIolmMeasurement.Thresholds;
					thresholds2 = olmBidirectionalMeasurement.Thresholds; 
				}
				else if(measure is OlmMeasurement olmMeasurement)
				{
					thresholds = olmMeasurement.Thresholds;
					if (isConfig)
						thresholds2 = olmMeasurement.Thresholds;
					fileIolmMeasurement = olmMeasurement;
				}

		        if (fileIolmMeasurement != null)
		        {
		            if (fileIolmMeasurement.OtdrTraceType == OtdrTraceType.OpticalLightSourceTraceType)
		            {
		                if (fileIolmMeasurement.WavelengthsUsed != null)
		                {
		                    foreach (var wavelength in fileIolmMeasurement.WavelengthsUsed)
		                    {
		                        thresholds.Otdr
		                            .FirstOrDefault(a =>
		                                Math.Round(a.Wavelength * Math.Pow(10, 9), 0) ==
		                                Math.Round(wavelength * Math.Pow(10, 9), 0));
		                        wavelengthsUsed.Add(
		                            Math.Round(
		                                fileIolmMeasurement.OtdrParameters[0].Wavelength * Math.Pow(10, 9),
		                                0));
		                    }
		                }
		            }
		            else
		            {
		                // Wavelengths are kept as whole nanometers so they can be compared with
		                // template wavelengths. A stored 1.55e-6 becomes 1.55e-6 × 10^9 = 1550
		                // after rounding.
		                if (!isConfig)
		                {
		                    if (fileIolmMeasurement.WavelengthsUsed != null)
		                    {
		                        wavelengthsUsed.AddRange(
		                            fileIolmMeasurement.WavelengthsUsed.Select(wavelength =>
		                                Math.Round(wavelength * Math.Pow(10, 9), 0)));
		                    }
		                }
		                else
		                {
		                    // A configuration file has no measured wavelengths, so the wavelengths
		                    // of its threshold sets stand in. The Contains test keeps each value
		                    // once: two sets at 1310 for different fiber types add 1310 a single
		                    // time.
		                    foreach (var thresholdWavelength in thresholds.Otdr)
		                    {
		                        double wavelength =
		                            Math.Round(thresholdWavelength.Wavelength * Math.Pow(10, 9), 0);
		                        if (!wavelengthsUsed.Contains(wavelength)) wavelengthsUsed.Add(wavelength);
		                    }
		                }
		            }
		        }
		    }

		    // Gathers the element-threshold apply flag while walking the measures. The set holds
		    // at most the values true and false. Element thresholds count as applied in the file
		    // when any entry is true.
		    var anyElementApplyStatus = new HashSet<bool>();

		    foreach (var measurement in fileData.Measures)
		    {
		        // A bidirectional measure contributes its container's thresholds, and a
		        // unidirectional measure its own.
		        Thresholds measurementThresholds = null;
                if (measurement is OlmBidirectionalMeasurement bidirectionalMeasurement)
                    measurementThresholds = bidirectionalMeasurement.Thresholds;
                else if (measurement is OlmMeasurement olmMeasurement)
                    measurementThresholds = olmMeasurement.Thresholds;

                if (measurementThresholds != null)
                {
                    if (measurementThresholds.Enabled)
                    {
                        // When custom thresholds are enabled but neither fixed link loss nor
                        // dynamic budget loss is on, fixed link loss is switched on in the file
                        // data itself. The later fixed/dynamic comparisons and value checks then
                        // see the fixed mode as applied.
                        if (!measurementThresholds.Otdr.DynamicBudgetLossStatus &&
                            !measurementThresholds.Otdr.FixedLinkLossStatus)
                            measurementThresholds.Otdr.FixedLinkLossStatus = true;
                    }

                    anyElementApplyStatus.Add(fileIolmMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                }
            }
            // Enum.Parse is case-sensitive here and throws for a name that is not a FiberTypes
            // member. The parsed value is used only by the standards validity check; the link
            // checks compare the template's string directly.
            FiberTypes fiberTypeInTemplate = (FiberTypes)Enum.Parse(typeof(FiberTypes), olmComplianceTemplate.ThresholdsTemplate.SelectedFiberType);

            bool result = AreWavelengthPresentForValidation(thresholds.Otdr, olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths);
            // If no template wavelength matches a nominal wavelength of the file's sets, the
            // method returns an empty list at once. In that case neither the switch comparisons
            // nor the standards diff produce anything for the file.
            if (thresholds.Otdr == null || !result) return thresholdValidatorResults;

            // Threshold values are compared only when both sides have custom thresholds on. When
            // only one side has them, just the mismatch below is reported.
            bool iscustomApplied = olmComplianceTemplate.ThresholdsTemplate.CustomThreshold && thresholds.Enabled;
            // Autocorrection is offered only for iCERT measurements. Every other file gets
            // Uncorrectable for this mismatch and for the fixed, dynamic and fiber type mismatches
            // that follow.
            if (olmComplianceTemplate.ThresholdsTemplate.CustomThreshold != thresholds.Enabled)
            {
                var thresholdValidatorResult = new ValidatorResults
                {
                    ActualValue = (thresholds.Enabled ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                    ExpectedValue = (olmComplianceTemplate.ThresholdsTemplate.CustomThreshold ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                    FailedTopic = OlmComplianceResources.Thresholds,
                    Parameter = OlmComplianceResources.CustomPassFailThresholds,
                    Type = "iOLM",
                    Problem = Path.GetFileName(fileName),
                    AutoCorrectStatus = fileIolmMeasurement.IsiCERT ? OlmComplianceCommonResource.Correctable : OlmComplianceCommonResource.Uncorrectable
                };
                thresholdValidatorResults.Add(thresholdValidatorResult);
            }
            // Everything from here up to the standards diff, including the element and
            // bidirectional settings, is compared only when both sides use custom thresholds.
            if (iscustomApplied)
            {
                bool customforWavelengthPresent;
                // Fixed and dynamic modes are compared independently, so one file can get two
                // results here.
                if (olmComplianceTemplate.ThresholdsTemplate.FixedThreshold != thresholds.Otdr.FixedLinkLossStatus)
                {
                    var thresholdValidatorResult = new ValidatorResults
                    {
                        ActualValue = (thresholds.Otdr.FixedLinkLossStatus ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                        ExpectedValue = (olmComplianceTemplate.ThresholdsTemplate.FixedThreshold ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                        FailedTopic = OlmComplianceResources.Thresholds,
                        Parameter = OlmComplianceResources.FixedLinkLoss,
                        Type = "iOLM",
                        Problem = Path.GetFileName(fileName),
                        AutoCorrectStatus = fileIolmMeasurement.IsiCERT ? OlmComplianceCommonResource.Correctable : OlmComplianceCommonResource.Uncorrectable
                    };
                    thresholdValidatorResults.Add(thresholdValidatorResult);
                }
                if (olmComplianceTemplate.ThresholdsTemplate.DynamicThreshold != thresholds.Otdr.DynamicBudgetLossStatus)
                {
                    var thresholdValidatorResult = new ValidatorResults
                    {
                        ActualValue = (thresholds.Otdr.DynamicBudgetLossStatus ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                        ExpectedValue = (olmComplianceTemplate.ThresholdsTemplate.DynamicThreshold ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                        FailedTopic = OlmComplianceResources.Thresholds,
                        Parameter = OlmComplianceResources.DynamicBudgetLoss,
                        Type = "iOLM",
                        Problem = Path.GetFileName(fileName),
                        AutoCorrectStatus = fileIolmMeasurement.IsiCERT ? OlmComplianceCommonResource.Correctable : OlmComplianceCommonResource.Uncorrectable
                    };
                    thresholdValidatorResults.Add(thresholdValidatorResult);
                }
                // The file's own fiber type, resolved from the first measurement. Configuration
                // files fall back to OS1 as GetFiberTypes describes.
                var fiberTypes = GetFiberTypes(fileData, isConfig);
                // A single-mode file drops 850 and 1300 nm from the measured list, so no template
                // entry at those wavelengths is checked. If those were the only wavelengths, the
                // length and ORL block is skipped as well.
                if (fiberTypes is FiberTypes.OS2 || fiberTypes is FiberTypes.OS1)
                {
                    if (wavelengthsUsed.Count > 0)
                    {
                        if (wavelengthsUsed.Contains(850))
                            wavelengthsUsed.Remove(850);
                        if (wavelengthsUsed.Contains(1300))
                            wavelengthsUsed.Remove(1300);
                    }
                }
                // Taken from the template, not the file. It picks the single-mode or multimode
                // defaults used when the file leaves a threshold unset.
                var isSingleMode = "OS1" == olmComplianceTemplate.ThresholdsTemplate.SelectedFiberType ||
                                   "OS2" == olmComplianceTemplate.ThresholdsTemplate.SelectedFiberType;
                // On a fiber type mismatch only this one result is added. Every per-wavelength,
                // link length, ORL, element and bidirectional check in the else branch is skipped,
                // but the standards diff at the end still runs.
                if (olmComplianceTemplate.ThresholdsTemplate.SelectedFiberType != fiberTypes.ToString())
                {
                    var thresholdValidatorResult = new ValidatorResults
                    {
                        ActualValue = fiberTypes.ToString(),
                        ExpectedValue = olmComplianceTemplate.ThresholdsTemplate.SelectedFiberType,
                        FailedTopic = OlmComplianceResources.Thresholds,
                        Parameter = OlmComplianceResources.Fiber_type,
                        Type = "iOLM",
                        Problem = Path.GetFileName(fileName),
                        AutoCorrectStatus = fileIolmMeasurement.IsiCERT ? OlmComplianceCommonResource.Correctable : OlmComplianceCommonResource.Uncorrectable
                    };
                    thresholdValidatorResults.Add(thresholdValidatorResult);
                }
                else
                {
                    customforWavelengthPresent = false;
                    // These two are reused by every check below; each check assigns them just
                    // before calling ValidateThresholdItem.
                    ThresholdCommonProperties thresholdFromTemplate = null;
                    ThresholdValue thresholdFromFile = null;
                    string failedTopic = OlmComplianceResources.LinkThresholds;
                    string parameter = string.Empty;
                    // Each mode's values are compared only when the template and the file both
                    // have that mode on. A one-sided mode was already reported above as a switch
                    // mismatch.
                    bool validateDynamic = olmComplianceTemplate.ThresholdsTemplate.DynamicThreshold && thresholds.Otdr.DynamicBudgetLossStatus;
                    bool validateFixed = olmComplianceTemplate.ThresholdsTemplate.FixedThreshold && thresholds.Otdr.FixedLinkLossStatus;
                    // Only the first CustomThresholds entry of the template is read, here and in
                    // every later check.
                    for (int thresholdSetIndex = 0; thresholdSetIndex < olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths.Count; thresholdSetIndex++)
                    {
                        var thresholdItem = olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths[thresholdSetIndex];
                        // A set matching both the wavelength and the file's fiber type wins.
                        // Failing that, the first set at that wavelength of any fiber type is
                        // used. Nominal wavelengths are compared with exact double equality.
                        var wavelengthThreshold = thresholds.Otdr.FirstOrDefault(a => a.NominalWavelength == thresholdItem.Wavelength && a.FiberTypes == fiberTypes);
                        if (wavelengthThreshold == null)
                        {
                            wavelengthThreshold = thresholds.Otdr.FirstOrDefault(
                                    a => (a.NominalWavelength == thresholdItem.Wavelength));
                        }
                        if (wavelengthThreshold != null)
                        {
                            // A template wavelength that the file did not measure gets no
                            // link-loss result, even when the file has a threshold set for it.
                            if (wavelengthsUsed.Contains(thresholdItem.Wavelength))
                            {
	                            if (validateFixed)
	                            {
									// When MaximumSpanLoss is applicable but holds NaN, this
									// fallback is written into the file's own object so the
									// comparison shows a concrete value. A missing MaximumSpanLoss
									// is replaced by a throwaway not-applicable value, and nothing
									// is written back.
									double tempValue = isSingleMode ? DefaultValues.DefaultSmMaximumLinkLoss : DefaultValues.DefaultMmMaximumLinkLoss;
                                    var maximumLinkLossFileThreshold = wavelengthThreshold.MaximumSpanLoss ?? new ThresholdValue { Applicable = false };
                                    // Only an applicable threshold holding NaN gets the default. A
                                    // not-applicable one keeps its value and can only produce a
                                    // status mismatch.
                                    if (maximumLinkLossFileThreshold.Applicable)
					                {
						                if (double.IsNaN(maximumLinkLossFileThreshold.Fail))
							                maximumLinkLossFileThreshold.Fail = tempValue;
					                }
									// The label ends with the wavelength in whole nm; "F0" turns
									// 1310.0 into "1310".
									parameter = OlmComplianceResources.MaximumLinkLoss + " (" + thresholdItem.Wavelength.ToString("F0") + " nm)";
                                    // Passed on as isThresholdApplied, so values are compared only
                                    // when the file and the template both apply this threshold.
                                    // ValidateThresholdItem still reports an applied-status
                                    // mismatch when they disagree.
                                    customforWavelengthPresent = maximumLinkLossFileThreshold.Applicable && olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths[thresholdSetIndex].MaximumLinkLoss.Apply;
		                            thresholdFromTemplate = olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths[thresholdSetIndex].MaximumLinkLoss;
									thresholdFromFile = maximumLinkLossFileThreshold;
				                    // Losses are compared in dB after rounding both values to 4
				                    // decimals, the default significantDigit, and are printed with
				                    // 3 decimals.
				                    ValidateThresholdItem(fileName, Unit.dB, thresholdValidatorResults, customforWavelengthPresent, thresholdFromTemplate, thresholdFromFile, failedTopic, parameter, "F3");
					                
					                tempValue = isSingleMode ? DefaultValues.DefaultSmMinimumLinkLoss : DefaultValues.DefaultMmMinimumLinkLoss;
				                    // Same pattern as the maximum, with the single-mode or
				                    // multimode minimum link loss as the fallback.
				                    var minimumLinkLossFileThreshold = wavelengthThreshold.MinimumSpanLoss ?? new ThresholdValue { Applicable = false };
				                    if (minimumLinkLossFileThreshold.Applicable)
				                    {
					                    if (double.IsNaN(minimumLinkLossFileThreshold.Fail))
						                    minimumLinkLossFileThreshold.Fail = tempValue;
				                    }
									parameter = OlmComplianceResources.MinimumLinkLoss + " (" + thresholdItem.Wavelength.ToString("F0") + " nm)";
					                customforWavelengthPresent = minimumLinkLossFileThreshold.Applicable && olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths[thresholdSetIndex].MinimumLinkLoss.Apply;
					                thresholdFromTemplate = olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths[thresholdSetIndex].MinimumLinkLoss;
					                thresholdFromFile = minimumLinkLossFileThreshold;
					                ValidateThresholdItem(fileName, Unit.dB, thresholdValidatorResults, customforWavelengthPresent, thresholdFromTemplate, thresholdFromFile, failedTopic, parameter, "F3");
	                            }

	                            if (validateDynamic)
                                {
                                    // The attenuation threshold is always a new object. When the
                                    // file holds a number, Applicable mirrors whether fiber
                                    // attenuation is included in the dynamic budget. When the file
                                    // holds NaN, the threshold is taken as applicable with the
                                    // default attenuation.
                                    var maximumAttenuationFileThreshold = !double.IsNaN(wavelengthThreshold.FiberAttenuationDynamicLossBudget)
			                                    ? new ThresholdValue
			                                    {
				                                    Applicable = wavelengthThreshold.IncludeFiberAttenuationInDynamicLossBudget,
				                                    Fail = wavelengthThreshold.FiberAttenuationDynamicLossBudget
			                                    }
			                                    : new ThresholdValue
			                                    {
				                                    Applicable = true,
				                                    Fail = DefaultValues.DefaultFiberAttenuation
			                                    };
					                if (maximumAttenuationFileThreshold.Applicable)
					                {
						                if (double.IsNaN(maximumAttenuationFileThreshold.Fail))
							                maximumAttenuationFileThreshold.Fail = DefaultValues.DefaultFiberAttenuation * 1000;
					                }
					                parameter = OlmComplianceResources.MaximumAttenuation + " (" + thresholdItem.Wavelength.ToString("F0") + " nm)";
					                customforWavelengthPresent = maximumAttenuationFileThreshold.Applicable && olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths[thresholdSetIndex].MaximumAttenuation.Apply;
					                thresholdFromTemplate = olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths[thresholdSetIndex].MaximumAttenuation;
                                    thresholdFromFile = (ThresholdValue) maximumAttenuationFileThreshold.Clone();
					                // The file value is multiplied by 1000 before it is compared
					                // and printed as dB/km, so 0.00035 becomes 0.35; both sides
					                // are then rounded to 4 decimals. The multiplication is
					                // applied to the object returned by Clone.
					                thresholdFromFile.Fail *= 1000;
					                ValidateThresholdItem(fileName, Unit.DBPerKm, thresholdValidatorResults, customforWavelengthPresent, thresholdFromTemplate, thresholdFromFile, OlmComplianceResources.LinkThresholds, parameter, "F3");
				                }

	                            if (validateFixed)
	                            {
                                    // A missing FiberSectionAttenuation becomes a throwaway
                                    // not-applicable value. An applicable one holding NaN gets the
                                    // default written into the file's object.
                                    var fiberSectionAttriutes = wavelengthThreshold.FiberSectionAttenuation ?? new ThresholdValue { Applicable = false };
                                    if (fiberSectionAttriutes.Applicable)
					                {
						                if (double.IsNaN(fiberSectionAttriutes.Fail))
							                fiberSectionAttriutes.Fail = DefaultValues.DefaultFiberAttenuation * 1000;
					                }
					                parameter = OlmComplianceResources.FiberSectionAttenuation + " (" + thresholdItem.Wavelength.ToString("F0") + " nm)";
					                thresholdFromTemplate = olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths[thresholdSetIndex].FiberSectionAttenuation;
					                // A template without a fiber section entry skips this check
					                // entirely, rather than getting the Not defined result that
					                // ValidateThresholdItem gives for a null template. The result
					                // is filed under the element topic even though it sits in the
					                // fixed-mode block.
					                if (thresholdFromTemplate != null)
					                {
						                customforWavelengthPresent = fiberSectionAttriutes.Applicable && olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths[thresholdSetIndex].FiberSectionAttenuation.Apply;
                                        thresholdFromFile = (ThresholdValue)fiberSectionAttriutes.Clone();
						                thresholdFromFile.Fail *= 1000;
						                ValidateThresholdItem(fileName, Unit.DBPerKm, thresholdValidatorResults, customforWavelengthPresent, thresholdFromTemplate, thresholdFromFile,
							                OlmComplianceResources.ElementThresholds, parameter, "F3");
					                }
				                }
                            }
                        }
                    }

		            // Link length and ORL do not depend on wavelength. They are checked once per
		            // file, and only if at least one template wavelength was measured.
		            bool anyWaveLengthIsInThreshold = false;
                    for (var thresholdSetIndex = 0; thresholdSetIndex < olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths.Count; thresholdSetIndex++)
                    {
                        var thresholdItem = olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths[thresholdSetIndex];
                        if (wavelengthsUsed.Contains(thresholdItem.Wavelength))
                        {
                            anyWaveLengthIsInThreshold = true;
                            break;
                        }
                    }

                    if (anyWaveLengthIsInThreshold)
                    {
                        // Used only to work out the display precision for the maximum length
                        // comparison, never as a fallback value.
                        double tempValue = isSingleMode ? DefaultValues.DefaultSmMaximumLinkLength : DefaultValues.DefaultMmMaximumLinkLength;
                        parameter = OlmComplianceResources.MaximumLinkLength;

                        // The list is non-empty here because the flag above was set. The first
                        // measured wavelength picks the set whose span limits are used, trying the
                        // same wavelength and fiber type, then the same wavelength, then the first
                        // set.
                        double waveLength = wavelengthsUsed[0];
                        var spanThreshold = thresholds.Otdr.FirstOrDefault(a => (a.NominalWavelength == waveLength && a.FiberTypes == fiberTypes));
                        if (spanThreshold == null)
                            spanThreshold = thresholds.Otdr.FirstOrDefault(a => (a.NominalWavelength == waveLength));
                        if (spanThreshold == null)
                            spanThreshold = thresholds.Otdr[0];

                        if (spanThreshold != null)
                        {
                            var maximumLinkLengthFileThreshold = spanThreshold.MaximumSpanLength ??
                                                                 new ThresholdValue { Applicable = false };
                            // Link-level limits fill gaps in the set's own limits. Applicable can
                            // only be raised from false to true, and Fail is taken from the link
                            // level only when the set's value is NaN. When the set has its own
                            // MaximumSpanLength, these writes land in the file data.
                            if (thresholds.MaximumLinkLength != null)
                            {
                                if (!maximumLinkLengthFileThreshold.Applicable)
                                    maximumLinkLengthFileThreshold.Applicable = thresholds.MaximumLinkLength.Applicable;
                                if (double.IsNaN(maximumLinkLengthFileThreshold.Fail))
                                    maximumLinkLengthFileThreshold.Fail = thresholds.MaximumLinkLength.Fail;
                            }

                            bool maximumLinkLength = false;
                            // A template without a maximum length entry leaves the flag false.
                            // Because the template side is then null, ValidateThresholdItem adds
                            // no result at all for it.
                            if (olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthIndependentThreshold.MaximumLinkLength != null)
                            {
                                maximumLinkLength = olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthIndependentThreshold.MaximumLinkLength.Apply;
                            }
                            // The non-short-circuit & evaluates both operands; for two bools the
                            // result is the same as &&.
                            customforWavelengthPresent = maximumLinkLengthFileThreshold.Applicable & maximumLinkLength;
                            thresholdFromFile = maximumLinkLengthFileThreshold;
                        }
                        else
                        {
                            customforWavelengthPresent = thresholds.MaximumLinkLength.Applicable && olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthIndependentThreshold.MaximumLinkLength.Apply;
                            thresholdFromFile = thresholds.MaximumLinkLength;
                        }
                        thresholdFromTemplate = olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthIndependentThreshold.MaximumLinkLength;
                        // The number of decimals comes from how the default maximum length prints
                        // in the current unit. If it formats as "2.000", values are rounded to 3
                        // decimals before comparing; text without a decimal separator gives 0.
                        var precision = GetSignificantDigitForLinkLength(Ralsanex.Kernos.Convert.ToUnit(tempValue, Unit.m, distanceUnit));
                        // A distance unit sends the comparison through the meter-to-unit branch of
                        // ValidateThresholdItem, and values are printed with 4 decimals.
                        ValidateThresholdItem(fileName, distanceUnit, thresholdValidatorResults, customforWavelengthPresent, thresholdFromTemplate, thresholdFromFile, failedTopic, parameter, "F4", precision);
                        parameter = OlmComplianceResources.MinimumLinkLength;

                        if (spanThreshold != null)
                        {
                            // The same gap-filling from the link-level minimum is used here. This
                            // comparison uses the default rounding of 4 decimals.
                            var minimumLinkLengthFileThreshold = spanThreshold.MinimumSpanLength ??
                                                                 new ThresholdValue { Applicable = false };
                            if (thresholds.MinimumLinkLength != null)
                            {
                                if (!minimumLinkLengthFileThreshold.Applicable)
                                    minimumLinkLengthFileThreshold.Applicable = thresholds.MinimumLinkLength.Applicable;
                                if (double.IsNaN(minimumLinkLengthFileThreshold.Fail))
                                    minimumLinkLengthFileThreshold.Fail = thresholds.MinimumLinkLength.Fail;
                            }

                            customforWavelengthPresent = minimumLinkLengthFileThreshold.Applicable && olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthIndependentThreshold.MinimumLinkLength.Apply;
                            thresholdFromFile = minimumLinkLengthFileThreshold;
                        }
                        else
                        {
                            customforWavelengthPresent = thresholds.MinimumLinkLength.Applicable && olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthIndependentThreshold.MinimumLinkLength.Apply;
                            thresholdFromFile = thresholds.MinimumLinkLength;
                        }
                        thresholdFromTemplate = olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthIndependentThreshold.MinimumLinkLength;
                        ValidateThresholdItem(fileName, distanceUnit, thresholdValidatorResults, customforWavelengthPresent, thresholdFromTemplate, thresholdFromFile, failedTopic, parameter, "F4");
                        if (thresholds.Otdr != null && thresholds.Otdr.Count > 0)
                        {
                            // ORL uses the same wavelength and fallback chain as the length
                            // checks. It is compared in dB rounded to 4 decimals and printed with
                            // 2.
                            double orlWaveLength = wavelengthsUsed[0];
                            parameter = OlmComplianceResources.MaximumLinkORL;
                            var maximumOrlFileThreshold = thresholds.Otdr.FirstOrDefault(a => a.NominalWavelength == orlWaveLength && a.FiberTypes == fiberTypes);
                            if (maximumOrlFileThreshold == null)
                                maximumOrlFileThreshold = thresholds.Otdr.FirstOrDefault(a => a.NominalWavelength == orlWaveLength);
                            if (maximumOrlFileThreshold == null)
                                maximumOrlFileThreshold = thresholds.Otdr[0];

                            if (maximumOrlFileThreshold != null)
                            {
                                // A missing SpanOrl counts as not applicable, so when the template
                                // applies ORL only a status mismatch can be reported.
                                var fileValue = maximumOrlFileThreshold.SpanOrl ?? new ThresholdValue { Applicable = false };
                                customforWavelengthPresent = fileValue.Applicable && olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthIndependentThreshold.MaximumLinkOrl.Apply;

                                thresholdFromFile = fileValue;
                                thresholdFromTemplate = olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthIndependentThreshold.MaximumLinkOrl;
                                ValidateThresholdItem(fileName, Unit.dB, thresholdValidatorResults, customforWavelengthPresent, thresholdFromTemplate, thresholdFromFile, failedTopic, parameter, "F2", 4);
                            }
                        }
                    }

		            // Every result from here on is filed under the element topic.
		            failedTopic = OlmComplianceResources.ElementThresholds;
                    var thresholdApplieForMeasurement = anyElementApplyStatus.Any(a => a);
		            // Element values are compared only when both the template and the file apply
		            // element thresholds.
		            var validateElement = olmComplianceTemplate.ThresholdsTemplate.ElementThresholdsApplied &
                                          thresholdApplieForMeasurement;
                    // Unlike the custom-threshold switches, this mismatch is always marked
                    // correctable, whatever kind of file it is.
                    if (olmComplianceTemplate.ThresholdsTemplate.ElementThresholdsApplied != thresholdApplieForMeasurement)
                    {
                        var thresholdValidatorResult = new ValidatorResults
                        {
                            ActualValue = (thresholdApplieForMeasurement ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                            ExpectedValue = (olmComplianceTemplate.ThresholdsTemplate.ElementThresholdsApplied ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                            FailedTopic = failedTopic,
                            Parameter = OlmComplianceResources.ElementPFThresholds,
                            Type = "iOLM",
                            Problem = Path.GetFileName(fileName),
                            AutoCorrectStatus = OlmComplianceCommonResource.Correctable
                        };
                        thresholdValidatorResults.Add(thresholdValidatorResult);
                    }

		            // These three template flags describe the advanced bidirectional settings, and
		            // they are compared as a group below.
		            var advancedApplyUnidirSpliceLossThreshold = olmComplianceTemplate.ThresholdsTemplate.ApplyUnidirBidirThresholds;
		            var advancedApplyUnidirThreshold = olmComplianceTemplate.ThresholdsTemplate.ApplyUnidirThresholds;
		            var advancedIgnoreUnidirElements = olmComplianceTemplate.ThresholdsTemplate.IgnoreUnidirElements;
		            // Only bidirectional and configuration files carry the advanced settings, and
		            // thresholds2 was set above for both. The element-apply flag is read from
		            // thresholds.Bidir, while the two unidirectional flags are read from
		            // thresholds2.
		            if (isBdr | isConfig)
		            {
						// Any number of differing advanced flags yields a single Unmatched/Matched
						// result, not one result per flag.
						if (thresholds.Bidir.ApplyThresholdsOnElementsStatus != advancedApplyUnidirSpliceLossThreshold ||
			                thresholds2.ApplyUnidirThreshold != advancedApplyUnidirThreshold ||
			                thresholds2.IgnoreUnidirElements != advancedIgnoreUnidirElements)
		                {
			                var thresholdValidatorResult = new ValidatorResults
			                {
				                ActualValue = Ralsanex.FastReporter.Common.Properties.Resources.Unmatched,
				                ExpectedValue = Ralsanex.FastReporter.Common.Properties.Resources.Matched,
				                FailedTopic = failedTopic,
				                Parameter = Ralsanex.FastReporter.Common.Properties.Resources.AdvancedBidirSettings,
				                Type = "iOLM",
				                Problem = Path.GetFileName(fileName),
				                AutoCorrectStatus = OlmComplianceCommonResource.Correctable
			                };
			                thresholdValidatorResults.Add(thresholdValidatorResult);
		                }
		            }

		            // Element checks also need the fiber types to match, because this block sits
		            // inside the else branch above.
		            if (validateElement)
                    {
		                SetAndValidateThresholdsWhenElementThresholdsAreApplied(olmComplianceTemplate, fileData, fileName, thresholds, fiberTypes, wavelengthsUsed, isSingleMode, isBdr, thresholdValidatorResults, failedTopic,isConfig, fileIolmMeasurement);
	                }
                }
            }
            // Standards applied in the file but not in the template, and the other way round.
            thresholdValidatorResults.AddRange((from standard in thresholds.Names.ToList().Except(olmComplianceTemplate.ThresholdsTemplate.StandardNames).Where(standard => standard.Trim() != string.Empty)
                                                let isValidStandard = CheckIfStandardIsValid(fiberTypeInTemplate, wavelengthsUsed, standard)
                                                where isValidStandard
                                                select new ValidatorResults
                                                {
                                                    // A file-only standard is reported only when
                                                    // CheckIfStandardIsValid accepts it for the template
                                                    // fiber type and the measured wavelengths. Blank or
                                                    // whitespace-only names are skipped, and Except
                                                    // compares names case-sensitively and collapses
                                                    // duplicates.
                                                    ActualValue = Ralsanex.Compliance.OLM.Properties.Resources.Applied,
                                                    ExpectedValue = Ralsanex.Compliance.OLM.Properties.Resources.NotApplied,
                                                    FailedTopic = OlmComplianceResources.Standard,
                                                    Parameter = standard,
                                                    Type = "iOLM",
                                                    Problem = Path.GetFileName(fileName),
                                                    AutoCorrectStatus = fileIolmMeasurement.IsiCERT ? OlmComplianceCommonResource.Correctable : OlmComplianceCommonResource.Uncorrectable
                                                }).ToList());

            // Every template-only standard is reported; the validity filter applied to file-only
            // standards is not used here. Blank names are again skipped.
            thresholdValidatorResults.AddRange((from standard in olmComplianceTemplate.ThresholdsTemplate.StandardNames.Except(thresholds.Names.ToList()).Where(standard => standard.Trim() != string.Empty)
                                                select new ValidatorResults
                                                {
                                                    ActualValue = Ralsanex.Compliance.OLM.Properties.Resources.NotApplied,
                                                    ExpectedValue = Ralsanex.Compliance.OLM.Properties.Resources.Applied,
                                                    FailedTopic = OlmComplianceResources.Standard,
                                                    Parameter = standard,
                                                    Type = "iOLM",
                                                    Problem = Path.GetFileName(fileName),
                                                    AutoCorrectStatus = fileIolmMeasurement.IsiCERT ? OlmComplianceCommonResource.Correctable : OlmComplianceCommonResource.Uncorrectable
                                                }).ToList());
            return thresholdValidatorResults;
        }

        /// <summary>
        /// Compares element thresholds per template wavelength, skipping one unless the file has a
        /// set for it, measured it, and the template has an element entry for it. It then checks
        /// splice loss and connector loss, first and last connector loss, and bidirectional
        /// thresholds for bidirectional or config files. Connector, first and last reflectance
        /// follow, and splitters for unidirectional single-mode templates. Missing first and last
        /// objects are replaced in the file's set by NaN placeholders.
        /// </summary>
        private static void SetAndValidateThresholdsWhenElementThresholdsAreApplied(OlmComplianceTemplate olmComplianceTemplate, OlmData fileData, string fileName, Thresholds thresholds, FiberTypes fiberTypes, List<double> wavelengthsUsed, bool isSingleMode, bool isBdr, List<ValidatorResults> results, string failedTopic, bool isConfig, OlmMeasurement olmMeasurement)
        {
            string parameter;
            bool isThresholdApplied;
            ThresholdCommonProperties thresholdFromTemplate;
            ThresholdValue thresholdFromFile;
            foreach (var thresholdProperties in olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentThreshold.Wavelengths)
            {
                {
                    var thresholdItem = thresholdProperties;
                    var wavelengthThreshold = thresholds.Otdr.FirstOrDefault(a => a.NominalWavelength == thresholdItem.Wavelength && a.FiberTypes == fiberTypes);
                    if (wavelengthThreshold == null)
                        wavelengthThreshold = thresholds.Otdr.FirstOrDefault(a => a.NominalWavelength == thresholdItem.Wavelength);

                    if (wavelengthThreshold == null || !wavelengthsUsed.Contains(thresholdItem.Wavelength)) continue;

                    double tempValue = isSingleMode ? DefaultValues.DefaultSmSpliceLoss : DefaultValues.DefaultMmSpliceLoss;
                    // The file's splice loss is used only if it exists and holds a number.
                    // Otherwise an applicable single-mode or multimode default stands in, so the
                    // value check always compares against a concrete number.
                    var spliceLossFileThreshold = wavelengthThreshold.SpliceLoss != null && !double.IsNaN(wavelengthThreshold.SpliceLoss.Fail)
                        ? wavelengthThreshold.SpliceLoss
                        : new ThresholdValue { Applicable = true, Fail = tempValue };
                    // Bidirectional files that apply bidirectional element thresholds get the
                    // unidirectional wording. Their bidirectional values are checked separately in
                    // ValidateBidirThresholds.
                    parameter = (isBdr && thresholds.Bidir.ApplyThresholdsOnElementsStatus ? OlmComplianceResources.MaximumUnidirSpliceLoss : OlmComplianceResources.MaximumSpliceLoss) + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";

                    // The template's element entry for this wavelength, matched by exact nm
                    // equality. It supplies every element template value used below.
                    var connectorSetting =
                        olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds.FirstOrDefault(a => a.Wavelength == thresholdItem.Wavelength);

                    // Without a template element entry at this wavelength nothing else is checked
                    // for it, including reflectance and splitters.
                    if (connectorSetting == null) continue;

                    // Set once here and kept true for the rest of the iteration, so every later
                    // call in this loop compares values.
                    isThresholdApplied = true;
                    thresholdFromTemplate = connectorSetting.UnidirSpliceLoss;
                    thresholdFromFile = spliceLossFileThreshold;

                    // Splice loss is compared in dB rounded to 4 decimals and printed with 3.
                    ValidateThresholdItem(fileName, Unit.dB, results, isThresholdApplied, thresholdFromTemplate,
                        thresholdFromFile, failedTopic, parameter, "F3");

                    tempValue = isSingleMode ? DefaultValues.DefaultSmConnectorLoss : DefaultValues.DefaultMmConnectorLoss;
                    // Follows the splice loss rule, using the single-mode or multimode connector
                    // loss default.
                    var connectorLossFileThreshold = wavelengthThreshold.ConnectorLoss != null && !double.IsNaN(wavelengthThreshold.ConnectorLoss.Fail)
                        ? wavelengthThreshold.ConnectorLoss
                        : new ThresholdValue { Applicable = true, Fail = tempValue };

                    parameter = (isBdr && thresholds.Bidir.ApplyThresholdsOnElementsStatus ? OlmComplianceResources.MaximumUnidirConnectorLoss : OlmComplianceResources.MaximumConnectorLoss) + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
                    thresholdFromTemplate = connectorSetting.UnidirConnectorLoss;
                    thresholdFromFile = connectorLossFileThreshold;

                    ValidateThresholdItem(fileName, Unit.dB, results, isThresholdApplied, thresholdFromTemplate,
                        thresholdFromFile, failedTopic, parameter, "F3");

                    parameter = (isBdr && thresholds.Bidir.ApplyThresholdsOnElementsStatus ? OlmComplianceResources.FirstConnectorUnidirLoss : OlmComplianceResources.FirstConnectorLoss) + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
                    // For first connector loss, "applied" means holding a numeric Fail, not the
                    // Applicable flag. The value is compared only when both the file and the
                    // template hold a number.
                    bool isfirstConnectorLossRequired = wavelengthThreshold.FirstConnectorLoss != null && !double.IsNaN(wavelengthThreshold.FirstConnectorLoss.Fail) &&
                                 !double.IsNaN(connectorSetting?.FirstConnectorLoss?.Fail ?? double.NaN);
                    // The NaN placeholder is written into the file's set so the lines below can
                    // read Fail without null checks. Afterwards a missing entry looks the same as
                    // one holding NaN.
                    if (wavelengthThreshold.FirstConnectorLoss == null)
                        wavelengthThreshold.FirstConnectorLoss = new ThresholdValue { Fail = double.NaN };
                    // Reports differences in presence. For example, a file Fail of 0.75 against a
                    // template Fail of NaN gives Applied versus Not applied.
                    if (double.IsNaN(wavelengthThreshold.FirstConnectorLoss.Fail) != double.IsNaN(connectorSetting?.FirstConnectorLoss?.Fail ?? double.NaN))
                    {
                        var thresholdValidatorResult = new ValidatorResults
                        {
                            ActualValue = (!double.IsNaN(wavelengthThreshold.FirstConnectorLoss.Fail) ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                            ExpectedValue = (!double.IsNaN(connectorSetting.FirstConnectorLoss.Fail) ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                            FailedTopic = failedTopic,
                            Parameter = parameter,
                            Type = "iOLM",
                            Problem = Path.GetFileName(fileName),
                            AutoCorrectStatus = OlmComplianceCommonResource.Correctable
                        };
                        results.Add(thresholdValidatorResult);
                    }
                    if (isfirstConnectorLossRequired)
                    {
                        tempValue = DefaultValues.DefaultFirstConnectorLoss;
                        var firstConnectorLoss = wavelengthThreshold.FirstConnectorLoss ?? new ThresholdValue { Applicable = true, Fail = tempValue };
                        
                        thresholdFromTemplate = connectorSetting.FirstConnectorLoss;
                        thresholdFromFile = firstConnectorLoss;

                        isThresholdApplied = true;
                        ValidateThresholdItem(fileName, Unit.dB, results, isThresholdApplied, thresholdFromTemplate,
                            thresholdFromFile, failedTopic, parameter, "F3");
                    }

                    parameter = (isBdr && thresholds.Bidir.ApplyThresholdsOnElementsStatus ? OlmComplianceResources.LastConnectorUnidirLoss : OlmComplianceResources.LastConnectorLoss) + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
                    // Same rules as the first connector. The value is compared only when both
                    // sides hold numbers, and a missing file entry becomes a NaN placeholder
                    // before the presence check.
                    bool isLastConnectorLossRequired = wavelengthThreshold.LastConnectorLoss != null &&
                                 !double.IsNaN(wavelengthThreshold.LastConnectorLoss.Fail) &&
                                 !double.IsNaN(connectorSetting?.LastConnectorLoss?.Fail ?? double.NaN);
                    if (wavelengthThreshold.LastConnectorLoss == null)
                        wavelengthThreshold.LastConnectorLoss = new ThresholdValue { Fail = double.NaN };
                    if (double.IsNaN(wavelengthThreshold.LastConnectorLoss.Fail) != double.IsNaN(connectorSetting?.LastConnectorLoss?.Fail ?? double.NaN))
                    {
                        var thresholdValidatorResult = new ValidatorResults
                        {
                            ActualValue = (!double.IsNaN(wavelengthThreshold.LastConnectorLoss.Fail) ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                            ExpectedValue = (!double.IsNaN(connectorSetting.LastConnectorLoss.Fail) ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                            FailedTopic = failedTopic,
                            Parameter = parameter,
                            Type = "iOLM",
                            Problem = Path.GetFileName(fileName),
                            AutoCorrectStatus = OlmComplianceCommonResource.Correctable
                        };
                        results.Add(thresholdValidatorResult);
                    }

                    if (isLastConnectorLossRequired)
                    {
                        tempValue = DefaultValues.DefaultLastConnectorLoss;
                        var firstConnectorLoss = wavelengthThreshold.LastConnectorLoss;
                        if (firstConnectorLoss == null)
                            firstConnectorLoss = new ThresholdValue { Applicable = true, Fail = tempValue };

                        parameter = (isBdr && thresholds.Bidir.ApplyThresholdsOnElementsStatus ? OlmComplianceResources.LastConnectorUnidirLoss : OlmComplianceResources.LastConnectorLoss) + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
                        thresholdFromTemplate = connectorSetting.LastConnectorLoss;
                        thresholdFromFile = firstConnectorLoss;

                        isThresholdApplied = true;
                        ValidateThresholdItem(fileName, Unit.dB, results, isThresholdApplied, thresholdFromTemplate,
                            thresholdFromFile, failedTopic, parameter, "F3");
                    }

                    // Runs per wavelength, before the reflectance checks. It does nothing unless
                    // both the file and the template apply bidirectional element thresholds.
                    if (isBdr | isConfig)
		            {
			            ValidateBidirThresholds(olmComplianceTemplate,fileName, thresholds, failedTopic, results, thresholdProperties, fiberTypes, connectorSetting);
		            }

                    // Reflectances are compared in dB and printed with one decimal. A missing or
                    // NaN file value is replaced by the single-mode or multimode default connector
                    // reflectance.
                    tempValue = isSingleMode ? DefaultValues.DefaultSmConnectorReflectance : DefaultValues.DefaultMmConnectorReflectance;
                    var reflectanceFileThreshold = wavelengthThreshold.Reflectance != null && !double.IsNaN(wavelengthThreshold.Reflectance.Fail)
                        ? wavelengthThreshold.Reflectance
                        : new ThresholdValue { Applicable = true, Fail = tempValue };
                    parameter = OlmComplianceResources.MaximumConnectorReflectance + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";

                    // Connector reflectance is always compared for a wavelength that got this far.
                    thresholdFromTemplate = connectorSetting.ConnectorReflectance;
                    thresholdFromFile = reflectanceFileThreshold;
                    ValidateThresholdItem(fileName, Unit.dB, results, isThresholdApplied, thresholdFromTemplate, thresholdFromFile, failedTopic, parameter, "F1");

                    parameter = OlmComplianceResources.FirstConnectorReflectance + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
                    // First and last reflectance follow the connector loss rules. Presence means a
                    // numeric Fail, the file gets a NaN placeholder when the entry is missing, and
                    // values are compared only when both sides hold numbers.
                    bool isfirstConnectorReflectanceRequired = wavelengthThreshold.FirstConnectorReflectance != null && !double.IsNaN(wavelengthThreshold.FirstConnectorReflectance.Fail) &&
                                 !double.IsNaN(connectorSetting.FirstConnectorReflectance.Fail);
                    if (wavelengthThreshold.FirstConnectorReflectance == null)
                        wavelengthThreshold.FirstConnectorReflectance = new ThresholdValue { Fail = double.NaN };
                    if (double.IsNaN(wavelengthThreshold.FirstConnectorReflectance.Fail) != double.IsNaN(connectorSetting.FirstConnectorReflectance.Fail))
                    {
                        var thresholdValidatorResult = new ValidatorResults
                        {
                            ActualValue = (!double.IsNaN(wavelengthThreshold.FirstConnectorReflectance.Fail) ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                            ExpectedValue = (!double.IsNaN(connectorSetting.FirstConnectorReflectance.Fail) ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                            FailedTopic = failedTopic,
                            Parameter = parameter,
                            Type = "iOLM",
                            Problem = Path.GetFileName(fileName),
                            AutoCorrectStatus = OlmComplianceCommonResource.Correctable
                        };
                        results.Add(thresholdValidatorResult);
                    }

                    if (isfirstConnectorReflectanceRequired)
                    {
                        var reflectance = wavelengthThreshold.FirstConnectorReflectance ?? new ThresholdValue { Applicable = true, Fail = tempValue };
                        parameter = OlmComplianceResources.FirstConnectorReflectance + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
                        thresholdFromTemplate = connectorSetting.FirstConnectorReflectance;
                        thresholdFromFile = reflectance;
                        isThresholdApplied = true;
                        ValidateThresholdItem(fileName, Unit.dB, results, isThresholdApplied, thresholdFromTemplate, thresholdFromFile, failedTopic, parameter, "F1");
                    }

                    parameter = OlmComplianceResources.LastConnectorReflectance + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
                    bool isLastConnectorReflectanceRequired = wavelengthThreshold.LastConnectorReflectance != null &&
                                 !double.IsNaN(wavelengthThreshold.LastConnectorReflectance.Fail) &&
                                 !double.IsNaN(connectorSetting.LastConnectorReflectance.Fail);
                    if (wavelengthThreshold.LastConnectorReflectance == null)
                        wavelengthThreshold.LastConnectorReflectance = new ThresholdValue {Fail = double.NaN};
                    if (double.IsNaN(wavelengthThreshold.LastConnectorReflectance.Fail) != double.IsNaN(connectorSetting.LastConnectorReflectance.Fail))
                    {
                        var thresholdValidatorResult = new ValidatorResults
                        {
                            ActualValue = (!double.IsNaN(wavelengthThreshold.LastConnectorReflectance.Fail) ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                            ExpectedValue = (!double.IsNaN(connectorSetting.LastConnectorReflectance.Fail) ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                            FailedTopic = failedTopic,
                            Parameter = parameter,
                            Type = "iOLM",
                            Problem = Path.GetFileName(fileName),
                            AutoCorrectStatus = OlmComplianceCommonResource.Correctable
                        };
                        results.Add(thresholdValidatorResult);
                    }

                    if (isLastConnectorReflectanceRequired)
                    {
						tempValue = DefaultValues.DefaultLastConnectorReflectance;
                        var reflectance = wavelengthThreshold.LastConnectorReflectance ?? new ThresholdValue { Applicable = true, Fail = tempValue };
                        parameter = OlmComplianceResources.LastConnectorReflectance + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
                        thresholdFromTemplate = connectorSetting.LastConnectorReflectance;
                        thresholdFromFile = reflectance;
                        isThresholdApplied = true;
                        ValidateThresholdItem(fileName, Unit.dB, results, isThresholdApplied, thresholdFromTemplate, thresholdFromFile, failedTopic, parameter, "F1");
                    }

                    // Splitter checks run only for unidirectional files with a single-mode
                    // template; bidirectional files never reach them from here.
                    if (!isBdr)
                    {
                        if (isSingleMode && wavelengthThreshold != null)
                        {
                            ValidateSplitterThresholds(olmComplianceTemplate, fileData, fileName,
                                wavelengthThreshold, results, connectorSetting, thresholdProperties,
                                isThresholdApplied, failedTopic);
                            // Unbalanced splitter results are marked correctable only when the
                            // file's unbalanced splitter setting, as returned by
                            // OlmLinkDefinitionValidator, equals the string the template expects.
                            string oldVersionUnbalanceValue = OlmLinkDefinitionValidator.GetUnbalancedSplitters(olmMeasurement);
                            var expectedSplitterType = olmComplianceTemplate.LinkDefinitionTemplate.SplitterParameter.UnbalancedSplitter.ExpectedValue;
                            bool isUnbalnceSplittersCorrectable = (oldVersionUnbalanceValue == expectedSplitterType);
                            // Balanced splitters are checked first, then unbalanced ones, both
                            // against the same element entry and wavelength.
                            ValidateUnbalancedSplitterThresholds(fileData, fileName,
                                wavelengthThreshold, results, connectorSetting, thresholdProperties,
                                isThresholdApplied, failedTopic, isUnbalnceSplittersCorrectable);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks bidirectional element thresholds for one wavelength. It returns with no results
        /// unless the file and the template both apply bidirectional element thresholds, or when
        /// the file has no bidirectional set at that wavelength. Splice and connector losses are
        /// always compared, using generic defaults for missing or NaN values. First and last
        /// connector losses follow the presence rules of the unidirectional checks and write NaN
        /// placeholders into the file's bidirectional set.
        /// </summary>
        private static void ValidateBidirThresholds(OlmComplianceTemplate olmComplianceTemplate, string fileName, Thresholds thresholds, string failedTopic, List<ValidatorResults> results, WavelengthDependentThresholdProperties thresholdProperties, FiberTypes fiberTypes, ElementThreshold elementThreshold)
        {
	        var applyBidir = olmComplianceTemplate.ThresholdsTemplate.ApplyUnidirBidirThresholds;
	        if (!thresholds.Bidir.ApplyThresholdsOnElementsStatus || !applyBidir)
		        return;
	        // Looks for a bidirectional set with a matching wavelength and fiber type first, then
	        // any fiber type at that wavelength.
	        var bidirThreshold = thresholds.Bidir.FirstOrDefault(a => a.NominalWavelength == thresholdProperties.Wavelength && a.FiberTypes == fiberTypes);
	        if (bidirThreshold == null)
		        bidirThreshold = thresholds.Bidir.FirstOrDefault(a => a.NominalWavelength == thresholdProperties.Wavelength);
	        if (bidirThreshold == null)
		        return;

			// A missing or NaN bidirectional splice loss falls back to the generic maximum splice
			// loss default, with no single-mode/multimode split.
			var spliceLossFileThreshold = bidirThreshold.SpliceLoss != null && !double.IsNaN(bidirThreshold.SpliceLoss.Fail)
				? bidirThreshold.SpliceLoss
				: new ThresholdValue { Applicable = true, Fail = DefaultValues.MaximumSpliceLoss };
			var parameter = OlmComplianceResources.MaximumBidirSpliceLoss + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
			var thresholdFromTemplate = elementThreshold.BidirSpliceLoss;
			var thresholdFromFile = spliceLossFileThreshold;
			ValidateThresholdItem(fileName, Unit.dB, results, true, thresholdFromTemplate,
				thresholdFromFile, failedTopic, parameter, "F3");

			// Connector loss uses the same rule with the generic maximum connector loss default.
			var connectorLossFileThreshold = bidirThreshold.ConnectorLoss != null && !double.IsNaN(bidirThreshold.ConnectorLoss.Fail)
				? bidirThreshold.ConnectorLoss
				: new ThresholdValue { Applicable = true, Fail = DefaultValues.MaximumConnectorLoss };
			parameter = OlmComplianceResources.MaximumBidirConnectorLoss + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
			thresholdFromTemplate = elementThreshold.BidirConnectorLoss;
			thresholdFromFile = connectorLossFileThreshold;

			ValidateThresholdItem(fileName, Unit.dB, results, true, thresholdFromTemplate,
				thresholdFromFile, failedTopic, parameter, "F3");

			parameter = OlmComplianceResources.FirstConnectorBidirLoss + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
			// A template without a bidirectional first connector entry counts as NaN through the
			// null-conditional chain, so it reads as Not applied.
			bool isfirstConnectorLossRequired = bidirThreshold.FirstConnectorLoss != null && !double.IsNaN(bidirThreshold.FirstConnectorLoss.Fail) &&
				!double.IsNaN(elementThreshold.FirstConnectorLossBidir?.Fail ?? double.NaN);
			if (bidirThreshold.FirstConnectorLoss == null)
				bidirThreshold.FirstConnectorLoss = new ThresholdValue { Fail = double.NaN };
			if (double.IsNaN(bidirThreshold.FirstConnectorLoss.Fail) != double.IsNaN(elementThreshold.FirstConnectorLossBidir?.Fail ?? double.NaN))
			{
				var thresholdValidatorResult = new ValidatorResults
				{
					ActualValue = (!double.IsNaN(bidirThreshold.FirstConnectorLoss.Fail) ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
					ExpectedValue = (!double.IsNaN(elementThreshold.FirstConnectorLossBidir?.Fail ?? double.NaN) ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
					FailedTopic = failedTopic,
					Parameter = parameter,
					Type = "iOLM",
					Problem = Path.GetFileName(fileName),
					AutoCorrectStatus = OlmComplianceCommonResource.Correctable
				};
				results.Add(thresholdValidatorResult);
			}
			if (isfirstConnectorLossRequired)
			{
				var firstConnectorLoss = bidirThreshold.FirstConnectorLoss ?? new ThresholdValue { Applicable = true, Fail = DefaultValues.DefaultFirstConnectorLoss };
				thresholdFromTemplate = elementThreshold.FirstConnectorLossBidir;
				thresholdFromFile = firstConnectorLoss;
				ValidateThresholdItem(fileName, Unit.dB, results, true, thresholdFromTemplate,
					thresholdFromFile, failedTopic, parameter, "F3");
			}

			parameter = OlmComplianceResources.LastConnectorBidirLoss + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
			bool isLastConnectorLossRequired = bidirThreshold.LastConnectorLoss != null &&
				!double.IsNaN(bidirThreshold.LastConnectorLoss.Fail) &&
				!double.IsNaN(elementThreshold.LastConnectorLossBidir?.Fail ?? double.NaN);
			if (bidirThreshold.LastConnectorLoss == null)
				bidirThreshold.LastConnectorLoss = new ThresholdValue { Fail = double.NaN };
			if (double.IsNaN(bidirThreshold.LastConnectorLoss.Fail) != double.IsNaN(elementThreshold.LastConnectorLossBidir?.Fail ?? double.NaN))
			{
				var thresholdValidatorResult = new ValidatorResults
				{
					ActualValue = (!double.IsNaN(bidirThreshold.LastConnectorLoss.Fail) ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
					ExpectedValue = (!double.IsNaN(elementThreshold.LastConnectorLossBidir?.Fail ?? double.NaN) ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
					FailedTopic = failedTopic,
					Parameter = parameter,
					Type = "iOLM",
					Problem = Path.GetFileName(fileName),
					AutoCorrectStatus = OlmComplianceCommonResource.Correctable
				};
				results.Add(thresholdValidatorResult);
			}

			// Nothing more is done when either side lacks a last connector value; any presence
			// mismatch was reported just above.
			if (!isLastConnectorLossRequired) return;
			var firstConnectorLoss2 = bidirThreshold.LastConnectorLoss ?? new ThresholdValue { Applicable = true, Fail = DefaultValues.DefaultLastConnectorLoss };
			thresholdFromTemplate = elementThreshold.LastConnectorLossBidir;
			thresholdFromFile = firstConnectorLoss2;
			ValidateThresholdItem(fileName, Unit.dB, results, true, thresholdFromTemplate,
				thresholdFromFile, failedTopic, parameter, "F3");
		}

        /// <summary>
        /// Collects the thresholds of splitters actually present in the link and compares them with
        /// the template. 1:N entries are always compared. 2:N entries are compared only when the
        /// template's link definition uses 2:N splitters and the file set has 2:N types. One
        /// splitter reflectance comparison follows if any splitter was found.
        /// </summary>
        private static void ValidateSplitterThresholds(OlmComplianceTemplate olmComplianceTemplate, OlmData fileData, string fileName, BasicThreshold thresholdFromFileForWavelength, List<ValidatorResults> results, ElementThreshold elementThreshold, WavelengthDependentThresholdProperties thresholdProperties, bool isThresholdApplied, string failedTopic)
        {
            // A set with no 1:N splitter types skips every splitter check here, including the 2:N
            // ones and reflectance.
            if (thresholdFromFileForWavelength.SplitterTypes != null && thresholdFromFileForWavelength.SplitterTypes.Count > 0)
            {
                var splitterValues = new SplitterThresholdCollection();
                var twoNSplitterValues = new SplitterThresholdCollection();
                GetSplitterElements(fileData, thresholdFromFileForWavelength, splitterValues, twoNSplitterValues);
                if (splitterValues.Count > 0)
                {
                    // The template side is null when the element entry has no splitter section.
                    // Each ratio then reports Not defined through ValidateThresholdItem.
                    ValidateSplitterThresholds(fileName, results, splitterLossDefaultValue, splitterValues, elementThreshold.SplitterThreshold?.SplitterTypes, "1:", thresholdProperties.Wavelength, OlmConstants.SplitterRatios);
                }
                if (twoNSplitterValues.Count > 0 && olmComplianceTemplate.LinkDefinitionTemplate.SplitterParameter.Use2NSplitter && thresholdFromFileForWavelength.TwoByNSplitterTypes != null)
                {
                    ValidateSplitterThresholds(fileName, results, twoByNSplitterLossDefaultValue, twoNSplitterValues, elementThreshold.SplitterThreshold.TwoByNSplitterTypes, "2:", thresholdProperties.Wavelength, OlmConstants.TwobynsplitterRatios);
                }
                if (splitterValues.Count > 0 || twoNSplitterValues.Count > 0)
                {
                    var splitterReflectanceDefaultValue = DefaultValues.DefaultSplitterReflectance;
                    // A file set without splitter reflectance gets an applicable default, so the
                    // comparison still has a value to use.
                    var splitterReflectance = thresholdFromFileForWavelength.SplitterReflectance ?? new ThresholdValue() { Applicable = true, Fail = splitterReflectanceDefaultValue };
                    var parameter = Ralsanex.Compliance.OLM.Properties.Resources.MaximumSplitterReflectance + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
                    var thresholdFromTemplate = elementThreshold.SplitterReflectance;
                    var thresholdFromFile = splitterReflectance;
                    ValidateThresholdItem(fileName, Unit.dB, results, isThresholdApplied, thresholdFromTemplate, thresholdFromFile, failedTopic, parameter, "F1");
                }
            }
        }

        /// <summary>
        /// Same flow for unbalanced splitters. It gathers the file thresholds for unbalanced
        /// splitters in the link, and compares tap and thru losses when the template has an
        /// unbalanced section. It compares reflectance when the template has a reflectance entry.
        /// isCorrectable is passed on to every result.
        /// </summary>
        private static void ValidateUnbalancedSplitterThresholds(OlmData fileData, string fileName, BasicThreshold thresholdFromFileForWavelength, List<ValidatorResults> results, ElementThreshold elementThreshold, WavelengthDependentThresholdProperties thresholdProperties, bool isThresholdApplied, string failedTopic, bool isCorrectable)
        {
            var thresholdForewavelength = thresholdFromFileForWavelength.UnbalancedSplitterTypes;
            if (thresholdForewavelength != null && thresholdForewavelength.Count > 0)
            {
                UnbalancedSplitterThresholdCollection nsplitterValues = new UnbalancedSplitterThresholdCollection();
                GetUnbalancedSplitterElements(fileData, thresholdFromFileForWavelength, nsplitterValues);
                if (nsplitterValues.Count > 0 && elementThreshold.UnbalancedSplitterThreshold != null)
                {
                    ValidateUnbalancedSplitterThresholds(fileName, results, nsplitterValues, elementThreshold.UnbalancedSplitterThreshold.UnbalancedSplitterTypes, thresholdProperties.Wavelength, isCorrectable);
                }
                if (nsplitterValues.Count > 0)
                {
                    if (elementThreshold.UnbalancedSplitterReflectance != null)
					{
						var unbalancedSplitterReflectanceDefaultValue = DefaultValues.DefaultSplitterReflectance;
                        var unbalancedSplitterReflectance = thresholdFromFileForWavelength.UnbalancedSplitterReflectance ?? new ThresholdValue() { Applicable = true, Fail = unbalancedSplitterReflectanceDefaultValue };
                        var parameter = OlmComplianceResources.UnbalancedThresholdReflectance + " (" + thresholdProperties.Wavelength.ToString("F0") + " nm)";
                        var thresholdFromTemplate = elementThreshold.UnbalancedSplitterReflectance;
                        var thresholdFromFile = unbalancedSplitterReflectance;
                        // significantDigit 1 rounds both reflectances to one decimal before
                        // comparing, the same precision as the "F1" display.
                        ValidateThresholdItem(fileName, Unit.dB, results, isThresholdApplied, thresholdFromTemplate, thresholdFromFile, failedTopic, parameter, "F1", 1, isCorrectable);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true unless some committee holds a cabling or application standard with this
        /// name that is hidden, or that has no values applicable to the template fiber type at the
        /// measured wavelengths. A name unknown to every committee stays valid. Wavelengths go back
        /// from nm to meters, so 1310 becomes 1.31e-6.
        /// </summary>
        private static bool CheckIfStandardIsValid(FiberTypes fiberTypeInTemplate, List<double> wavelengthsUsed, string standard)
        {
            var committees = StandardsRepository.Instance.Committees;
            bool isValidStandardFile = true;
            foreach (var committee in committees)
            {
                // Every committee is checked; once any of them rejects the name, the result stays
                // false.
                if (committee.Standards.Where(std => std.Name == standard && (std.Category == StandardCategory.Cabling || std.Category == StandardCategory.Application )).Any(item => item.Hidden || !item.Values.IsAnyApplicable(fiberTypeInTemplate, wavelengthsUsed.Select(wavelengthUsed => new Wavelength { Value = wavelengthUsed * Math.Pow(10, -9) }).ToArray(), true)))
                    isValidStandardFile = false;
            }
            return isValidStandardFile;
        }

        /// <summary>
        /// Counts the characters after the decimal separator in the current formatter's distance
        /// text, so "1.250" gives 3. The separator comes from the formatter's number format, so a
        /// comma-decimal culture splits on ",".
        /// </summary>
        private static ushort GetSignificantDigitForLinkLength(double value)
        {
            ushort significantdigit = 0;
            string sNumberSeparator = OtdrFormatter.CurrentFormatter.Distance.NumberFormat.NumberDecimalSeparator;
            var separators = new[] { sNumberSeparator };
            var array = OtdrFormatter.CurrentFormatter.FormatDistance(value, false).Split(separators, StringSplitOptions.None);
            // Text with no separator, such as "5", splits into one part and gives 0 digits.
            if (array.Length > 1)
                significantdigit = (ushort)array[1].Length;
            return significantdigit;
        }

        /// <summary>
        /// Scans link elements for visible splitters. An element without sub-elements is tested
        /// directly; an element with sub-elements contributes its splitter sub-elements instead.
        /// Each splitter adds the file threshold whose ratio equals its split ratio to the 2:N or
        /// 1:N collection, depending on its type. A ratio with no threshold adds nothing, and the
        /// same threshold can be added once for each splitter that matches it.
        /// </summary>
        private static void GetSplitterElements(OlmData fileData, BasicThreshold thresholdFromFileForWavelength, SplitterThresholdCollection splitterElements, SplitterThresholdCollection twoNSplitterElements)
        {
            var elements = new List<LinkElement>();
            // Only one measure's link elements are scanned, and a unidirectional measure takes
            // precedence over a bidirectional one.
            if (fileData.OlmMeasures.Count > 0)
            {
                elements.AddRange(fileData.OlmMeasures[0].LinkElements);
            }
            else if (fileData.OlmBidirectionalMeasures.Count > 0)
            {
                elements.AddRange(fileData.OlmBidirectionalMeasures[0].LinkElements);
            }
            foreach (var item in elements)
            {
                if (item.SubLinkElements.Count <= 0)
                {
                    // Hidden splitters are left out, so their thresholds are never compared.
                    if (item.Type == LinkElementType.Splitter && !item.Hidden)
                    {
                        if (item.TwoByNSplitter)
                        {
                            var twoByN = thresholdFromFileForWavelength.TwoByNSplitterTypes.FirstOrDefault(a => a.Ratio == item.SplitterRatio);
                            if (twoByN != null)
                                twoNSplitterElements.Add(twoByN);
                        }
                        else
                        {
                            var splitter = thresholdFromFileForWavelength.SplitterTypes.FirstOrDefault(a => a.Ratio == item.SplitterRatio);
                            if (splitter != null)
                                splitterElements.Add(splitter);
                        }
                    }
                }
                else
                {
                    foreach (var subElement in item.SubLinkElements.Where(subElement => subElement.Type == LinkElementType.Splitter && !item.Hidden))
                    {
                        if (subElement.TwoByNSplitter)
                        {
                            var twoByN = thresholdFromFileForWavelength.TwoByNSplitterTypes.FirstOrDefault(
                                a => a.Ratio == subElement.SplitterRatio);
                            if (twoByN != null)
                                twoNSplitterElements.Add(twoByN);
                        }
                        else
                        {
                            var splitter = thresholdFromFileForWavelength.SplitterTypes.FirstOrDefault(
                                a => a.Ratio == subElement.SplitterRatio);
                            if (splitter != null)
                                splitterElements.Add(splitter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same scan for unbalanced splitters, matched on both Ratio and SplitterRatio. The
        /// Contains test keeps each file threshold once, even when several splitters match it.
        /// </summary>
        private static void GetUnbalancedSplitterElements(OlmData fileData, BasicThreshold thresholdFromFileForWavelength, UnbalancedSplitterThresholdCollection splitterElements)
        {
            var elements = new List<LinkElement>();
            if (fileData.OlmMeasures.Count > 0)
            {
                elements.AddRange(fileData.OlmMeasures[0].LinkElements);
            }
            else if (fileData.OlmBidirectionalMeasures.Count > 0)
            {
                elements.AddRange(fileData.OlmBidirectionalMeasures[0].LinkElements);
            }
            foreach (var item in elements)
            {
                if (item.SubLinkElements.Count <= 0)
                {
                    if (item.Type == LinkElementType.UnbalancedSplitter && !item.Hidden)
                    {
                        // A top-level element is matched without its Tag, while a sub-element
                        // below must also match the Tag.
                        var unbalanceSplitter = thresholdFromFileForWavelength.UnbalancedSplitterTypes.FirstOrDefault(a => a.Ratio == item.Ratio && a.SplitterRatio == item.SplitterRatio);
                        if (unbalanceSplitter != null && !splitterElements.Contains(unbalanceSplitter))
                            splitterElements.Add(unbalanceSplitter);
                    }
                }
                else
                {
                    foreach (var subLinkElement in item.SubLinkElements.Where(subElement => subElement.Type == LinkElementType.UnbalancedSplitter && !item.Hidden))
                    {
                        var unbalanceSplitter = thresholdFromFileForWavelength.UnbalancedSplitterTypes.FirstOrDefault(a => a.Ratio == subLinkElement.Ratio && a.SplitterRatio == subLinkElement.SplitterRatio && a.Tag.Equals(subLinkElement.Tag));
                        if (unbalanceSplitter != null && !splitterElements.Contains(unbalanceSplitter))
                            splitterElements.Add(unbalanceSplitter);
                    }
                }
            }
        }

        /// <summary>
        /// True when any file set's nominal wavelength exactly equals any template wavelength. An
        /// empty set collection or an empty template list gives false.
        /// </summary>
        private static bool AreWavelengthPresentForValidation(BasicThresholdCollection otdr, List<WavelengthDependentThresholdProperties> wavelengths)
        {
            return otdr.Any(item => wavelengths.Any(a => a.Wavelength == item.NominalWavelength));
        }

        /// <summary>
        /// Compares each collected splitter threshold with the template entry of the same ratio.
        /// The label joins the prefix and the ratio, so ratio 32 with "1:" reads "1:32", followed
        /// by the wavelength. With no template list, or no entry for that ratio, the template side
        /// is null and the result is Not defined, marked uncorrectable.
        /// </summary>
        private static void ValidateSplitterThresholds(string fileName, List<ValidatorResults> results, Dictionary<int, double> twoByNSplitterLossDefaultValue, SplitterThresholdCollection splitterThresholdCollection, List<SplitterThresholdValues> splitterTypesFromTemplate, string splitterRatioName, double wavelength, string[] splitterRatioArray)
        {
            ThresholdCommonProperties thresholdFromTemplate;
            string parameter;
            string failedTopic = OlmComplianceResources.ElementThresholds;
	        List<string> items = new List<string>();
			foreach (var splitterThreshold in splitterThresholdCollection)
			{
				var currentItem = splitterRatioName + splitterThreshold.Ratio;
				parameter = string
						.Format(OlmComplianceResources.MAXIMUM_SPLITTER_LOSS_NEW,
							currentItem) + " (" +
					wavelength.ToString("F0") + " nm)";
				thresholdFromTemplate = null;
				if (splitterTypesFromTemplate != null)
				{
					var splitterThreshold1 = splitterTypesFromTemplate.FirstOrDefault(a => a.Ratio == splitterThreshold.Ratio);
					if (splitterThreshold1 != null)
					{
						thresholdFromTemplate = splitterThreshold1.Loss;
					}
				}
				// Values are always compared here, rounded to 4 decimals, because
				// isThresholdApplied is passed as true.
				ValidateThresholdItem(fileName, Unit.dB, results, true, thresholdFromTemplate,
					splitterThreshold.Loss, failedTopic, parameter, "F3");
				items.Add(currentItem);
			}
        }

        /// <summary>
        /// For each unbalanced splitter found in the link, takes the template entries with the same
        /// SplitterRatio and Ratio whose Tag is empty or equal to the file's Tag. Tap and thru
        /// losses are compared for each of those entries that defines them. Several matching
        /// template entries each produce their own comparisons.
        /// </summary>
        private static void ValidateUnbalancedSplitterThresholds(string fileName, List<ValidatorResults> results, UnbalancedSplitterThresholdCollection splitterThresholdCollection, List<UnbalancedSplitterThresholdValues> splitterTypesFromTemplate, double wavelength, bool isCorrectable)
        {
            string failedTopic = OlmComplianceResources.ElementThresholds;
            foreach (var splitterThreshold in splitterThresholdCollection)
            {
                // An empty template Tag acts as a wildcard and matches a file splitter with any
                // Tag.
                var splitterTemplate = splitterTypesFromTemplate.FindAll(a => a.SplitterRatio == splitterThreshold.SplitterRatio && a.Ratio == splitterThreshold.Ratio && (string.IsNullOrEmpty(a.Tag) || a.Tag.Equals(splitterThreshold.Tag))).ToList();
                var unbalanceRatio = "1:" + splitterThreshold.SplitterRatio;
                // Ratio is a fraction. Multiplied by 100 and converted to ushort it names the
                // split, so 0.3 gives 30 and the text "30/70". Convert.ToUInt16 rounds to the
                // nearest integer.
                var splitRatio = System.Convert.ToUInt16(splitterThreshold.Ratio * 100);
                var unbalanceRatioInt = string.Format("{0}/{1}", splitRatio, 100 - splitRatio);
                foreach (var template in splitterTemplate)
                {
                    if (template.TapLoss != null)
                    {
                        var wavelengthString = wavelength.ToString("F0");
                        // A tagged splitter is labelled by its tag instead of the percentage
                        // split. Both forms carry the 1:N count and the wavelength.
                        var parameter = string.IsNullOrEmpty(splitterThreshold.Tag) ? OlmComplianceResources.MaximumUnbalanced + " " + unbalanceRatioInt + " " + unbalanceRatio + " " + OlmComplianceResources.Tap + "  (" + wavelengthString + " nm)" :
                                OlmComplianceResources.MaximumUnbalanced + " " + splitterThreshold.Tag + " " + unbalanceRatio + " " + OlmComplianceResources.Tap + "  (" + wavelengthString + " nm)";
                        var file = splitterThreshold.TapLoss;
                        ValidateThresholdItem(fileName, Unit.dB, results, true, template.TapLoss, file, failedTopic, parameter, precisionValue: "F3", significantDigit:3, isCorrectable:isCorrectable);

                    }
                    if (template.ThruLoss != null)
                    {
                        var wavelengthString = wavelength.ToString("F0");
                        var parameter = string.IsNullOrEmpty(splitterThreshold.Tag) ? OlmComplianceResources.MaximumUnbalanced + " " + unbalanceRatioInt + " " + unbalanceRatio + " " + OlmComplianceResources.Thru + "  (" + wavelengthString + " nm)" :
                            OlmComplianceResources.MaximumUnbalanced + " " + splitterThreshold.Tag + " " + unbalanceRatio + " " + OlmComplianceResources.Thru + "  (" + wavelengthString + " nm)";
                        var file = splitterThreshold.ThruLoss;
                        ValidateThresholdItem(fileName, Unit.dB, results, true, template.ThruLoss, file, failedTopic, parameter, precisionValue: "F3", significantDigit: 3, isCorrectable: isCorrectable);
                    }
                }
            }
        }

        /// <summary>
        /// Central comparison for one threshold. First, if a template entry exists, a difference in
        /// the applied flags is reported. Then, only when isThresholdApplied, the Fail values are
        /// compared: dB and dB/km values directly, distances after converting both from meters into
        /// unitToConvert, each rounded to significantDigit decimals. A differing value or a missing
        /// template entry adds a second result showing the formatted file value.
        /// </summary>
        private static void ValidateThresholdItem(string fileName, Unit unitToConvert, List<ValidatorResults> results, bool isThresholdApplied, ThresholdCommonProperties thresholdFromTemplate, ThresholdValue thresholdFromFile, string failedTopic, string parameter, string precisionValue, ushort significantDigit = 4, bool isCorrectable = true)
        {
            // The applied-status comparison needs a template entry; with a null template only the
            // Not defined branch below can report.
            if (thresholdFromTemplate != null && thresholdFromFile.Applicable != thresholdFromTemplate.Apply)
            {
                var thresholdValidatorResult = new ValidatorResults
                {
                    ActualValue = (thresholdFromFile.Applicable ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                    ExpectedValue = (thresholdFromTemplate.Apply ? OlmComplianceResources.Applied : OlmComplianceResources.NotApplied),
                    FailedTopic = failedTopic,
                    Parameter = parameter,
                    Type = "iOLM",
                    Problem = Path.GetFileName(fileName),
                    AutoCorrectStatus = isCorrectable ? OlmComplianceCommonResource.Correctable : OlmComplianceCommonResource.Uncorrectable
                };
                results.Add(thresholdValidatorResult);
            }

            if (!isThresholdApplied) 
                return;
                
            string expectedValue = string.Empty;
            string autocorrect = isCorrectable ? OlmComplianceCommonResource.Correctable : OlmComplianceCommonResource.Uncorrectable;
            if (thresholdFromTemplate != null)
            {
                // dB and dB/km values are compared as stored. Any other unit is treated as a
                // distance held in meters.
                if (unitToConvert == Unit.dB || unitToConvert == Unit.DBPerKm)
                {
                    // For example, a file value of 0.35 and a template value of 0.30 differ at 4
                    // decimals, so the result shows "0.350 dB" against "0.300 dB" with "F3".
                    if (Math.Round(thresholdFromFile.Fail, significantDigit) != Math.Round(thresholdFromTemplate.Fail, significantDigit))
                        expectedValue = GetFormattedValue(thresholdFromTemplate.Fail, unitToConvert, precisionValue);
                }
                else
                {
                    // Both distances are converted out of meters before rounding; with a kilometre
                    // unit, a template value of 2000 compares as 2.
                    if (Math.Round(Ralsanex.Kernos.Convert.ToUnit(thresholdFromFile.Fail, Unit.m, unitToConvert), significantDigit) != Math.Round(Ralsanex.Kernos.Convert.ToUnit(thresholdFromTemplate.Fail, Unit.m, unitToConvert), significantDigit))
                        expectedValue = GetFormattedValue(thresholdFromTemplate.Fail, unitToConvert, precisionValue);
                }
            }
            else
            {
                // A missing template entry always yields a result, marked uncorrectable whatever
                // isCorrectable says.
                expectedValue = OlmComplianceResources.NotDefined;
                autocorrect = OlmComplianceCommonResource.Uncorrectable;
            }
            // An empty expected value means the rounded values matched, so no second result is
            // added.
            if (string.IsNullOrEmpty(expectedValue))
                return;
            var thresholdValidatorResultFailed = new ValidatorResults
            {
                ActualValue = GetFormattedValue(thresholdFromFile.Fail, unitToConvert, precisionValue),
                ExpectedValue = expectedValue,
                FailedTopic = failedTopic,
                Parameter = parameter,
                Type = "iOLM",
                Problem = Path.GetFileName(fileName),
                AutoCorrectStatus = autocorrect
            };
            results.Add(thresholdValidatorResultFailed);
        }

        /// <summary>
        /// Formats a threshold for display. dB values get the enum name after the number, and dB/km
        /// gets the fixed text " dB/km". Any other unit is treated as a distance in meters: NaN
        /// prints as empty text, negatives print as 0, and the value is converted to newUnit before
        /// formatting, with the unit's enum name appended.
        /// </summary>
        private static string GetFormattedValue(double inputValue, Unit newUnit, string precisionFormat)
        {
            switch (newUnit)
            {
                case Unit.dB:
                    return inputValue.ToString(precisionFormat) + " " + newUnit;
                case Unit.DBPerKm:
                    return inputValue.ToString(precisionFormat) + " dB/km";
                default:
                {
                    if (double.IsNaN(inputValue))
                        return string.Empty;

                    // For example, a stored -5 prints as 0 in the target unit.
                    if (inputValue < 0)
                    {
                        inputValue = 0;
                    }

                    return Ralsanex.Kernos.Convert.ToUnit(inputValue, Unit.m, newUnit).ToString(precisionFormat) + " " +
                           newUnit;
                }
            }
        }

        /// <summary>
        /// Validates custom named elements. Names come from the first unidirectional measure, or
        /// else the first bidirectional one. Wavelengths, kept in meters, come from the first OTDR
        /// parameter for a light-source trace and from WavelengthsUsed otherwise. Nothing is
        /// reported if the file does not apply element thresholds. Otherwise connectors, splices,
        /// couplers, splitters and unbalanced splitters are checked in that order into one list.
        /// </summary>
        private static List<ValidatorResults> ValidateCustomElement(OlmComplianceTemplate olmComplianceTemplate, OlmData fileData, string fileName,string fileType,bool isBdr)
        {
            var customElementResult = new List<ValidatorResults>();
            var customConnectors = new List<string>();
            var customCouplers = new List<string>();
            var customSplitters = new List<string>();
            var customSplices = new List<string>();
            var unbalancedSplittersCustomThresholdNames = new List<string>();
            if (fileData.OlmMeasures.Count>0)
            {
                OlmComplianceUtilities.FillCustomElementCollection(fileData.OlmMeasures[0], customSplices,
                    customConnectors, customCouplers, customSplitters, unbalancedSplittersCustomThresholdNames);
            }
            else if (fileData.OlmBidirectionalMeasures.Count>0)
            {
                OlmComplianceUtilities.FillCustomElementCollection(fileData.OlmBidirectionalMeasures[0], customSplices,
                    customConnectors, customCouplers, customSplitters, unbalancedSplittersCustomThresholdNames);
            }
            // With no custom names of any kind, the method returns before reading thresholds or
            // wavelengths.
            if (customConnectors.Count <= 0 && customCouplers.Count <= 0 && customSplitters.Count <= 0 &&
                customSplices.Count <= 0 && unbalancedSplittersCustomThresholdNames.Count <= 0)
                return customElementResult;
            Thresholds fileThreshold = null;
            // The HashSet drops repeated wavelengths. Values stay in meters and are scaled to nm
            // only inside IswavelengthPresent.
            HashSet<double> wavelengthUsed = new HashSet<double>();
            if (fileData.OlmMeasures.Count>0)
            {
                fileThreshold = fileData.OlmMeasures[0].Thresholds;
                if (fileData.OlmMeasures[0].OtdrTraceType == OtdrTraceType.OpticalLightSourceTraceType)
                    wavelengthUsed.Add(fileData.OlmMeasures[0].OtdrParameters[0].Wavelength);
                else
                    wavelengthUsed.UnionWith(fileData.OlmMeasures[0].WavelengthsUsed);
            }
            else if (fileData.OlmBidirectionalMeasures.Count>0)
            {
                fileThreshold = fileData.OlmBidirectionalMeasures[0].Thresholds;
                if (fileData.OlmBidirectionalMeasures[0].MeasurementAB.OtdrTraceType == OtdrTraceType.OpticalLightSourceTraceType &&
                    fileData.OlmBidirectionalMeasures[0].MeasurementAB.OtdrTraceType == OtdrTraceType.OpticalLightSourceTraceType)
                    wavelengthUsed.Add(fileData.OlmBidirectionalMeasures[0].MeasurementAB.OtdrParameters[0].Wavelength);
                else
                    wavelengthUsed.UnionWith(fileData.OlmBidirectionalMeasures[0].MeasurementAB.WavelengthsUsed);
            }
            // Even when names exist and the template applies element thresholds, a file that does
            // not apply them on its OTDR sets gets no custom results.
            if (fileThreshold == null || !fileThreshold.Otdr.ApplyThresholdsOnElementsStatus)
                return customElementResult;
            ValidateCustomConnector(olmComplianceTemplate, fileThreshold, fileName, fileType, customElementResult,
                customConnectors, wavelengthUsed);
            ValidateCustomSplice(olmComplianceTemplate, fileThreshold, fileName, fileType, customElementResult,
                customSplices, wavelengthUsed);
            ValidateCustomCoupler(olmComplianceTemplate, fileThreshold, fileName, fileType, customElementResult,
                customCouplers, wavelengthUsed);
            ValidateCustomSplitter(olmComplianceTemplate, fileThreshold, fileName, fileType, customElementResult,
                customSplitters, wavelengthUsed);
            ValidateCustomUnbalancedSplitter(olmComplianceTemplate, fileThreshold, fileName, fileType,
                customElementResult, unbalancedSplittersCustomThresholdNames, wavelengthUsed);
            return customElementResult;
        }

        /// <summary>
        /// For each unbalanced splitter name, walks the file sets that were measured and whose
        /// fiber type name equals the template's, and pairs each with the template element entries
        /// at the same wavelength to compare named loss and reflectance. A flag turns true once
        /// ValidateCustomLoss or ValidateCustomReflectance reports a match. If it never does, a
        /// Defined/Not defined result is added, separately for loss and for reflectance.
        /// </summary>
        private static void ValidateCustomUnbalancedSplitter(OlmComplianceTemplate olmComplianceTemplate, Thresholds fileData, string fileName, string fileType, List<ValidatorResults> customElementResult, List<string> unbalancedSplitterElements, HashSet<double> wavelengthUsed)
        {
            foreach (var item in unbalancedSplitterElements)
            {
                var customforWavelengthPresent = false;
                var customforWavelengthPresentReflectance = false;
                foreach (var wavelengthThreshold in fileData.Otdr)
                {
                    var inUsed = IswavelengthPresent(wavelengthUsed, wavelengthThreshold);
                    var fiberType = GetFiberType(wavelengthThreshold);
                    // GetFiberType gives Unspecified and None sets a concrete name, so such sets
                    // can still match the template's selected fiber type.
                    if (!inUsed || fiberType != olmComplianceTemplate.ThresholdsTemplate.SelectedFiberType)
                        continue;
                    foreach (var element in olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds)
                    {
                        // The template wavelength is in whole nm and the set's Wavelength in
                        // meters. 1.55e-6 is scaled and rounded to 1550 before the exact
                        // comparison.
                        if (element.Wavelength != Math.Round(wavelengthThreshold.Wavelength * Math.Pow(10, 9), 0))
                            continue;
                        var parameter = string.Format(OlmComplianceResources.MaximumLoss, item, wavelengthThreshold.NominalWavelength);
                        var customforWavelengthPresent1 = ValidateCustomLoss(fileName, fileType, customElementResult, item, wavelengthThreshold.NamedUnbalancedSplitterLoss, element.NamedUnbalancedSplitterLoss, parameter);
                        var reflectanceParameter = string.Format(OlmComplianceResources.MaximumReflectance, item, wavelengthThreshold.NominalWavelength);
                        var customforWavelengthPresentReflectance1 = ValidateCustomReflectance(fileName, fileType, customElementResult, item, wavelengthThreshold.NamedUnbalancedSplitterReflectance, element.NamedUnbalancedSplitterReflectance, reflectanceParameter);
                        // Once a flag is true it stays true, so a match at any one wavelength is
                        // enough for the name.
                        if (!customforWavelengthPresent)
                            customforWavelengthPresent = customforWavelengthPresent1;
                        if (!customforWavelengthPresentReflectance)
                            customforWavelengthPresentReflectance = customforWavelengthPresentReflectance1;
                    }
                }
                if (!customforWavelengthPresent)
                {
                    var customElement =CreateCustomElementValidatorResult(fileName, fileType,
                        string.Format(OlmComplianceResources.MaximumLossCustom,
                            item));
                    customElementResult.Add(customElement);
                }
                // When a template reflectance entry was found, this name is done; otherwise the
                // block below adds the reflectance result.
                if (customforWavelengthPresentReflectance) continue;
                {
                    var customElement =CreateCustomElementValidatorResult(fileName, fileType,
                        string.Format(OlmComplianceResources.MaximumReflectanceCustom,
                            item));
                    customElementResult.Add(customElement);
                }
            }
        }

        /// <summary>
        /// Splices carry only a loss threshold, so only the loss is checked for each name. A name
        /// with no template entry at any matching wavelength gets a Defined/Not defined result.
        /// </summary>
        private static void ValidateCustomSplice(OlmComplianceTemplate olmComplianceTemplate, Thresholds fileData, string fileName, string fileType, List<ValidatorResults> customElementResul, List<string> connectorElements, HashSet<double> wavelengthused)
        {
            foreach (var item in connectorElements)
            {
                var customforWavelengthPresent = false;
                foreach (var wavelengthThreshold in fileData.Otdr)
                {
                    var inUsed = IswavelengthPresent(wavelengthused, wavelengthThreshold);
                    var fiberType = GetFiberType(wavelengthThreshold);
                    if (!inUsed || fiberType != olmComplianceTemplate.ThresholdsTemplate.SelectedFiberType)
                        continue;
                    foreach (var element in olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds)
                    {
                        // Unlike the other custom checks, template entries are matched on the
                        // set's NominalWavelength, not on its scaled and rounded Wavelength.
                        if (element.Wavelength != wavelengthThreshold.NominalWavelength)
                            continue;
                        var parameter = string.Format(OlmComplianceResources.MaximumLoss, item, wavelengthThreshold.NominalWavelength);
                        var customforWavelengthPresent1 = ValidateCustomLoss(fileName, fileType, customElementResul, item, wavelengthThreshold.NamedSpliceLoss, element.NamedSpliceLoss,parameter);
                        if (!customforWavelengthPresent)
                            customforWavelengthPresent = customforWavelengthPresent1;
                    }
                }
                if (customforWavelengthPresent) continue;
                {
                    var customElement = CreateCustomElementValidatorResult(fileName, fileType,
                        string.Format(OlmComplianceResources.MaximumLossCustom,
                            item));
                    customElementResul.Add(customElement);
                }
            }
        }

        /// <summary>
        /// Couplers follow the connector flow, comparing named coupler loss and named coupler
        /// reflectance.
        /// </summary>
        private static void ValidateCustomCoupler(OlmComplianceTemplate olmComplianceTemplate, Thresholds fileData, string fileName, string fileType, List<ValidatorResults> customElementResul, List<string> connectorElements, HashSet<double> wavelengthused)
        {
            foreach (var item in connectorElements)
            {
                var customforWavelengthPresent = false;
                var customforWavelengthPresentReflectance = false;
                foreach (var wavelengthThreshold in fileData.Otdr)
                {
                    var inUsed = IswavelengthPresent(wavelengthused, wavelengthThreshold);
                    var fiberType = GetFiberType(wavelengthThreshold);
                    if (!inUsed || fiberType != olmComplianceTemplate.ThresholdsTemplate.SelectedFiberType)
                        continue;
                    foreach (var element in olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds)
                    {
                        if (element.Wavelength != Math.Round(wavelengthThreshold.Wavelength * Math.Pow(10, 9), 0))
                            continue;
                        var parameter = string.Format(OlmComplianceResources.MaximumLoss, item, wavelengthThreshold.NominalWavelength);
                        var customforWavelengthPresent1 = ValidateCustomLoss(fileName, fileType, customElementResul, item, wavelengthThreshold.NamedCouplerLoss, element.NamedCouplerLoss, parameter);
                        var reflectanceParameter = string.Format(OlmComplianceResources.MaximumReflectance, item, wavelengthThreshold.NominalWavelength);
                        var customforWavelengthPresentReflectance1 = ValidateCustomReflectance(fileName, fileType, customElementResul, item, wavelengthThreshold.NamedCouplerReflectance, element.NamedCouplerReflectance, reflectanceParameter);
                        if (!customforWavelengthPresent)
                            customforWavelengthPresent = customforWavelengthPresent1;
                        if (!customforWavelengthPresentReflectance)
                            customforWavelengthPresentReflectance = customforWavelengthPresentReflectance1;
                    }
                }
                if (!customforWavelengthPresent)
                {
                    var customElement =CreateCustomElementValidatorResult(fileName, fileType,
                        string.Format(OlmComplianceResources.MaximumLossCustom,
                            item));
                    customElementResul.Add(customElement);
                }
                if (customforWavelengthPresentReflectance) continue;
                {
                    var customElement =CreateCustomElementValidatorResult(fileName, fileType,
                        string.Format(OlmComplianceResources.MaximumReflectanceCustom,
                            item));
                    customElementResul.Add(customElement);
                }
            }
        }

        /// <summary>
        /// Checked first among the custom kinds. For each name, loss and reflectance are compared
        /// at every measured wavelength whose set fiber type matches the template, and missing
        /// template entries produce Defined/Not defined results.
        /// </summary>
        private static void ValidateCustomConnector(OlmComplianceTemplate olmComplianceTemplate, Thresholds fileData, string fileName, string fileType, List<ValidatorResults> customElementResul ,List<string> connectorElements, HashSet<double> wavelengthused)
        {
            foreach (var item in connectorElements)
            {
                var customforWavelengthPresent = false;
                var customforWavelengthPresentReflectance = false;
                foreach (var wavelengthThreshold in fileData.Otdr)
                {
                    var inUsed = IswavelengthPresent(wavelengthused, wavelengthThreshold);
                    var fiberType = GetFiberType(wavelengthThreshold);
                    if (!inUsed || fiberType != olmComplianceTemplate.ThresholdsTemplate.SelectedFiberType)
                        continue;
                    foreach (var element in olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds)
                    {
                        if (element.Wavelength != Math.Round(wavelengthThreshold.Wavelength * Math.Pow(10, 9), 0))
                            continue;
                        var parameter = string.Format(OlmComplianceResources.MaximumLoss, item, wavelengthThreshold.NominalWavelength);
                        var customforWavelengthPresent1 = ValidateCustomLoss(fileName, fileType, customElementResul, item, wavelengthThreshold.NamedConnectorLoss, element.NamedConnectorLoss, parameter);
                        var reflectanceParameter = string.Format(OlmComplianceResources.MaximumReflectance, item, wavelengthThreshold.NominalWavelength);
                        // The file's general named reflectance collection is compared with the
                        // template's named connector reflectance.
                        var customforWavelengthPresentReflectance1 = ValidateCustomReflectance(fileName, fileType, customElementResul, item, wavelengthThreshold.NamedReflectance, element.NamedConnectorReflectance, reflectanceParameter);
                        if (!customforWavelengthPresent)
                            customforWavelengthPresent = customforWavelengthPresent1;
                        if (!customforWavelengthPresentReflectance)
                            customforWavelengthPresentReflectance = customforWavelengthPresentReflectance1;
                    }
                }
                if (!customforWavelengthPresent)
                {
                    var customElement = CreateCustomElementValidatorResult(fileName,fileType ,
                        string.Format(OlmComplianceResources.MaximumLossCustom,
                            item));
                    customElementResul.Add(customElement);
                }
                if (customforWavelengthPresentReflectance) continue;
                {
                    var customElement =CreateCustomElementValidatorResult(fileName, fileType,
                        string.Format(OlmComplianceResources.MaximumReflectanceCustom,
                            item));
                    customElementResul.Add(customElement);
                }
            }
        }

        /// <summary>
        /// Splitters hand the per-wavelength walk to ValidateCustomSplitterThresholds, which sets
        /// the two flags by reference. Missing template entries are then reported as for the other
        /// element kinds.
        /// </summary>
        private static void ValidateCustomSplitter(OlmComplianceTemplate olmComplianceTemplate, Thresholds fileData, string fileName, string fileType, List<ValidatorResults> customElementResul, List<string> splitterElements, HashSet<double> wavelengthused)
        {
            foreach (var item in splitterElements)
            {
                bool customforWavelengthPresent = false;
                bool customforWavelengthPresentReflectance = false;
                ValidateCustomSplitterThresholds(olmComplianceTemplate, fileData, fileName, fileType, customElementResul, wavelengthused, item, ref customforWavelengthPresent, ref customforWavelengthPresentReflectance);
                if (!customforWavelengthPresent)
                {
                    var customElement =CreateCustomElementValidatorResult(fileName,fileType , string.Format(OlmComplianceResources.MaximumLossCustom,
                        item));
                    customElementResul.Add(customElement);
                }
                if (customforWavelengthPresentReflectance) continue;
                {
                    var customElement = CreateCustomElementValidatorResult(fileName, fileType,
                        string.Format(OlmComplianceResources.MaximumReflectanceCustom,
                            item));
                    customElementResul.Add(customElement);
                }
            }
        }

        /// <summary>
        /// Unlike the other custom checks, each matching template entry overwrites the flags
        /// instead of only raising them. The flags therefore reflect the last matched set and
        /// entry.
        /// </summary>
        private static void ValidateCustomSplitterThresholds(OlmComplianceTemplate olmComplianceTemplate, Thresholds fileData, string fileName, string fileType, List<ValidatorResults> customElementResul, HashSet<double> wavelengthused, string item, ref bool customforWavelengthPresent, ref bool customforWavelengthPresentReflectance)
        {
            foreach (var wavelengthThreshold in fileData.Otdr)
            {
                var inUsed = IswavelengthPresent(wavelengthused, wavelengthThreshold);
                var fiberType = GetFiberType(wavelengthThreshold);
                if (!inUsed || fiberType != olmComplianceTemplate.ThresholdsTemplate.SelectedFiberType)
                    continue;
                foreach (var element in olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds)
                {
                    if (element.Wavelength == Math.Round(wavelengthThreshold.Wavelength * Math.Pow(10, 9), 0))
                    {
                        var parameter = string.Format(OlmComplianceResources.MaximumLoss, item,
                            wavelengthThreshold.NominalWavelength);
                        customforWavelengthPresent = ValidateCustomLoss(fileName, fileType, customElementResul, item, wavelengthThreshold.NamedSplitterLoss, element.NamedSplitterLoss, parameter);
                        var reflectanceParameter = string.Format(OlmComplianceResources.MaximumReflectance, item,
                            wavelengthThreshold.NominalWavelength);
                        customforWavelengthPresentReflectance =
                            ValidateCustomReflectance(fileName, fileType, customElementResul, item, wavelengthThreshold.NamedSplitterReflectance,
                                element.NamedSplitterReflectance, reflectanceParameter);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Defined versus Not defined result under the element topic. AutoCorrectStatus is
        /// left unset, and Type takes the caller's file type rather than "iOLM".
        /// </summary>
        private static ValidatorResults CreateCustomElementValidatorResult(string fileName, string fileType, string parameter)
        {
            var customElement = new ValidatorResults
            {
                ActualValue = (OlmComplianceResources.Defined),
                ExpectedValue = (OlmComplianceResources.NotDefined),
                Parameter = parameter,
                FailedTopic = (OlmComplianceResources.ElementThresholds),
                Problem = Path.GetFileName(fileName),
                Type = fileType
            };
            return customElement;
        }

        /// <summary>
        /// Unspecified and None sets are named by wavelength: 850 and 1300 count as OM1, and
        /// any other wavelength counts as OS1.
        /// </summary>
        private static string GetFiberType(BasicThreshold wavelengthThreshold)
        {
            // Sets with a concrete fiber type keep their enum name, so OS2 stays "OS2".
            string fiberType = wavelengthThreshold.FiberTypes.ToString();
            if (wavelengthThreshold.FiberTypes == FiberTypes.Unspecified ||
                wavelengthThreshold.FiberTypes == FiberTypes.None)
            {
                if (!(wavelengthThreshold.NominalWavelength == 850 ||
                      wavelengthThreshold.NominalWavelength == 1300))
                    fiberType = FiberTypes.OS1.ToString();
                else
                    fiberType = FiberTypes.OM1.ToString();
            }
            return fiberType;
        }

        /// <summary>
        /// Both sides are in meters. Scaling by 10^9 and rounding turns both 1.3100000001e-6 and
        /// 1.31e-6 into 1310, so tiny floating-point differences still match.
        /// </summary>
        private static bool IswavelengthPresent(HashSet<double> wavelengthused, BasicThreshold wavelengthThreshold)
        {
            return wavelengthused.Any(wavelength => Math.Round(wavelength*Math.Pow(10,9)) == Math.Round(wavelengthThreshold.Wavelength*Math.Pow(10,9)));
        }

        /// <summary>
        /// Matches the template key and the file entries to the element name, ignoring case.
        /// Returns true once a template key and at least one file entry both match, even if their
        /// values agree. A result with both values in dB to 3 decimals is added only when the
        /// applicable flags agree and the Fail values differ exactly, for example 0.500 against
        /// 0.750.
        /// </summary>
        private static bool ValidateCustomLoss(string fileName, string fileType, List<ValidatorResults> customElementResul, string item, NamedThresholdCollection wavelengthThreshold, Dictionary<string, ThresholdCommonProperties> thresholdFromTemplate, string parameter)
        {
            bool result = false;
            foreach (var waveLengthTemplate in thresholdFromTemplate)
            {
                // ToLower follows the current culture, so case-insensitive matching here uses that
                // culture's casing rules.
                if (waveLengthTemplate.Key.ToLower() != item.ToLower()) continue;
                var waveLengthFile = wavelengthThreshold.Where(filethreshold => filethreshold.Name.ToLower() == item.ToLower());

                foreach (var waveLength in waveLengthFile)
                {
                    result = true;
                    if (!(waveLength.Value.Applicable == waveLengthTemplate.Value.Apply && waveLength.Value.Fail != waveLengthTemplate.Value.Fail)) continue;
                    var customElement = new ValidatorResults
                    {
                        ActualValue = (waveLength.Value.Fail.ToString("F3") + " dB"),
                        ExpectedValue = (waveLengthTemplate.Value.Fail.ToString("F3") + " dB"),
                        Parameter = (parameter),
                        FailedTopic = (OlmComplianceResources.ElementThresholds),
                        Problem = Path.GetFileName(fileName),
                        Type = fileType,
                        AutoCorrectStatus = OlmComplianceCommonResource.Correctable
                    };
                    customElementResul.Add(customElement);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true as soon as the template has a key matching the name, ignoring case, even if
        /// the file has no entry for it. A result with values to one decimal is added only when the
        /// applicable flags agree and the Fail values differ exactly.
        /// </summary>
        private static bool ValidateCustomReflectance(string fileName, string fileType, List<ValidatorResults> customElementResult, string item, NamedThresholdCollection wavelengthThreshold, Dictionary<string, ThresholdCommonProperties> thresholdFromTemplate, string parameter)
        {
            bool result = false;
            foreach (var waveLengthTemplate in thresholdFromTemplate)
            {
                if (waveLengthTemplate.Key.ToLower() != item.ToLower()) continue;
                result = true;
                foreach (var waveLength in wavelengthThreshold)
                {
                    // File entries are matched on the name case-sensitively here, unlike the
                    // template key above.
                    if (waveLength.Name != item || !(waveLength.Value.Applicable == waveLengthTemplate.Value.Apply && waveLength.Value.Fail != waveLengthTemplate.Value.Fail)) continue;
                    var customElement = new ValidatorResults
                    {
                        ActualValue = (waveLength.Value.Fail.ToString("F1") + " dB"),
                        ExpectedValue = (waveLengthTemplate.Value.Fail.ToString("F1") + " dB"),
                        Parameter = (parameter),
                        FailedTopic = (OlmComplianceResources.ElementThresholds),
                        Problem = Path.GetFileName(fileName),
                        Type = fileType,
                        AutoCorrectStatus = OlmComplianceCommonResource.Correctable
                    };
                    customElementResult.Add(customElement);
                }
            }
            return result;
        }

        /// <summary>
        /// Picks the fiber type of the file from the first measurement; for a bidirectional one the
        /// A-to-B direction stands for both. With no measurement the result stays None.
        /// </summary>
        private static FiberTypes GetFiberTypes(OlmData fileData, bool isConfig)
        {
            var fiberType = FiberTypes.None;
            OlmMeasurement measurement = null;
			if (fileData.Measures.Count > 0)
			{
				var measure = fileData.Measures[0];
				if (measure is OlmBidirectionalMeasurement olmBidirectionalMeasurement)
					measurement = olmBidirectionalMeasurement.MeasurementAB;
				else if (measure is OlmMeasurement olmMeasurement)
					measurement = olmMeasurement;
			}

			if (measurement == null)
                return fiberType;

            // The type is read only from the first physical fiber characteristics of the first
            // OTDR parameter. Without OTDR parameters it starts as None, and the rules below then
            // resolve it.
            if (measurement.OtdrParameters != null && measurement.OtdrParameters.Count > 0)
                fiberType = measurement.OtdrParameters[0].FirstPhysicalFiberCharacteristics.FiberTypes;

            // Configuration files map to OS1 when not iCERT, or when the stored type is
            // None or Unspecified.
            if (isConfig)
            {
                if (!measurement.IsiCERT || fiberType == FiberTypes.None || fiberType == FiberTypes.Unspecified)
                    fiberType = FiberTypes.OS1;
            }
            else
            {
                // Measurement files keep any concrete fiber type. None and Unspecified are
                // resolved from the mono/multi-mode flags, and stay as they are when neither flag
                // is set.
                if (fiberType != FiberTypes.None && fiberType != FiberTypes.Unspecified) return fiberType;
                if (measurement.IsMonoMode)
                    fiberType = FiberTypes.OS1;
                else if (measurement.IsMultiMode)
                    fiberType = FiberTypes.OM1;
            }
            return fiberType;
        }
    }
}

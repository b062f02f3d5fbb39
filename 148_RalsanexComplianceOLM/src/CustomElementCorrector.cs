/*
 * Applies validator findings about custom link elements to OLM measurement data, then aligns each
 * measurement's named element thresholds with the compliance template. AutoCorrect handles
 * unidirectional measures first, then bidirectional ones. For each measure it runs
 * AutoCorrectElement over the shared result lists. When the validator list is non-empty, it then
 * syncs the measure, runs the ApplyAll calls and copies Fail and Applicable values from the
 * template. Findings are changed in place: AutoCorrectStatus is set on each finding that was acted
 * on. The same result lists are reused for every measure, so one finding can be applied to several
 * measures.
 */
namespace Ralsanex.Compliance.OLM
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsanex.Compliance.Common;
    using Ralsanex.Olm;
    using Ralsanex.Otdr;

    internal class CustomElementCorrector
    {
        /// <summary>
        /// The Count test looks only at the validator list. If that list is empty, image fixes
        /// still change the elements, but no data sync or threshold update runs.
        /// </summary>
        internal static void AutoCorrect(List<ValidatorResults> results, List<ImageValidatorResults> imageResults, OlmData olmData, OlmComplianceTemplate olmComplianceTemplate)
        {
            foreach (var olmMeasure in olmData.OlmMeasures)
            {
                AutoCorrectElement(results, imageResults, olmMeasure.CustomElements, olmComplianceTemplate);
                if (results.Count > 0)
                {
                    olmMeasure.PerformDataSync();
                    // false means unidirectional data gets all nine ApplyAll calls, including both
                    // unbalanced splitter ones.
                    UpdateCustomElementThresholds(olmMeasure.Thresholds, false);
                    UpdateCustomElementsThresholdTabPage(olmComplianceTemplate, olmMeasure.Thresholds, olmMeasure);
                }
            }

            foreach (var olmBidirMeasure in olmData.OlmBidirectionalMeasures)
            {
                AutoCorrectElement(results, imageResults, olmBidirMeasure.CustomElements, olmComplianceTemplate);
                if (results.Count > 0)
                {
                    olmBidirMeasure.PerformDataSync();
                    UpdateCustomElementThresholds(olmBidirMeasure.Thresholds, true);
                    // The AB measurement of the pair supplies the fiber type used to pick each
                    // wavelength's OTDR threshold.
                    UpdateCustomElementsThresholdTabPage(olmComplianceTemplate, olmBidirMeasure.Thresholds, olmBidirMeasure.MeasurementAB);
                }
            }
        }

        /// <summary>
        /// For each template wavelength that has a matching OTDR threshold, replaces the Fail and
        /// Applicable values of that threshold's nine named collections with template values.
        /// </summary>
        private static void UpdateCustomElementsThresholdTabPage(OlmComplianceTemplate olmComplianceTemplate, global::Ralsanex.Olm.Thresholds thresholds, OlmMeasurement olmMeasurement)
        {
            foreach (var wavelength in olmComplianceTemplate.WavelengthsTemplate.Wavelenghts)
            {
                var fiberTypes = OlmThresholdCorrector.GetMeasurementFiberType(olmMeasurement);
                // Matches on nominal wavelength and fiber type first, then on wavelength alone.
                // For example, template wavelength 1550 with OTDR thresholds (1550, other fiber)
                // and (1310, same fiber) finds nothing on the first search, and the fallback
                // returns the 1550 entry.
                var threshold = thresholds.Otdr.FirstOrDefault(t => ((global::Ralsanex.Otdr.Threshold.BasicThreshold)t).NominalWavelength == Convert.ToInt32(wavelength) && ((global::Ralsanex.Otdr.Threshold.BasicThreshold)t).FiberTypes == fiberTypes);
                if (threshold == null)
                {
                    threshold = thresholds.Otdr.FirstOrDefault(t => ((global::Ralsanex.Otdr.Threshold.BasicThreshold)t).NominalWavelength == Convert.ToInt32(wavelength));
                }

                if (threshold != null)
                {
                    // Template values always come from the first custom threshold's first element
                    // threshold, so every wavelength receives the same named values. Both lists
                    // need at least one entry, or the indexing throws. The OTDR NamedReflectance
                    // collection is paired with the template's NamedConnectorReflectance.
                    threshold.NamedConnectorLoss = AutoCorrectNamedThreshold(threshold.NamedConnectorLoss, olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds[0].NamedConnectorLoss);
                    threshold.NamedReflectance = AutoCorrectNamedThreshold(threshold.NamedReflectance, olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds[0].NamedConnectorReflectance);
                    threshold.NamedCouplerLoss = AutoCorrectNamedThreshold(threshold.NamedCouplerLoss, olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds[0].NamedCouplerLoss);
                    threshold.NamedCouplerReflectance = AutoCorrectNamedThreshold(threshold.NamedCouplerReflectance, olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds[0].NamedCouplerReflectance);
                    threshold.NamedSpliceLoss = AutoCorrectNamedThreshold(threshold.NamedSpliceLoss, olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds[0].NamedSpliceLoss);
                    threshold.NamedSplitterLoss = AutoCorrectNamedThreshold(threshold.NamedSplitterLoss, olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds[0].NamedSplitterLoss);
                    threshold.NamedSplitterReflectance = AutoCorrectNamedThreshold(threshold.NamedSplitterReflectance, olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds[0].NamedSplitterReflectance);
                    threshold.NamedUnbalancedSplitterLoss = AutoCorrectNamedThreshold(threshold.NamedUnbalancedSplitterLoss, olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds[0].NamedUnbalancedSplitterLoss);
                    threshold.NamedUnbalancedSplitterReflectance = AutoCorrectNamedThreshold(threshold.NamedUnbalancedSplitterReflectance, olmComplianceTemplate.ThresholdsTemplate.CustomThresholds[0].WavelengthDependentElementThreshold.ElementThresholds[0].NamedUnbalancedSplitterReflectance);
                }
            }
        }

        /// <summary>
        /// Changes the entries of namedThreshold in place and returns that same collection. A
        /// measurement entry with no template key keeps its values. Template keys that are absent
        /// from the measurement are not added.
        /// </summary>
        private static global::Ralsanex.Otdr.Threshold.NamedThresholdCollection AutoCorrectNamedThreshold(global::Ralsanex.Otdr.Threshold.NamedThresholdCollection namedThreshold, Dictionary<string, ThresholdCommonProperties> templateThreshold)
        {
            foreach (var thresholds in namedThreshold)
            {
                // Dictionary keys are unique, so this yields at most one key. string.Equals is
                // ordinal and case-sensitive here, so "SC" does not match "sc".
                foreach (var key in templateThreshold.Keys.Where(key => key.Equals(thresholds.Name)))
                {
                    thresholds.Value.Fail = templateThreshold[key].Fail;
                    thresholds.Value.Applicable = templateThreshold[key].Apply;
                }
            }

            return namedThreshold;
        }

        /// <summary>
        /// Each ApplyAll call receives the threshold set's own ApplyThresholdsOnElementsStatus.
        /// </summary>
        private static void UpdateCustomElementThresholds(global::Ralsanex.Olm.Thresholds thresholds, bool isBdr)
        {
            thresholds.Otdr.ApplyAllNamedConnectorLoss(thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            thresholds.Otdr.ApplyAllNamedReflectance(thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            thresholds.Otdr.ApplyAllNamedSpliceLoss(thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            thresholds.Otdr.ApplyAllNamedCouplerLoss(thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            thresholds.Otdr.ApplyAllNamedCouplerReflectance(thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            thresholds.Otdr.ApplyAllNamedSplitterLoss(thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            thresholds.Otdr.ApplyAllNamedSplitterReflectance(thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            if (!isBdr)
            {
                thresholds.Otdr.ApplyAllNamedUnbalancedSplitterLoss(thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                thresholds.Otdr.ApplyAllNamedUnbalancedSplitterReflectance(thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            }
        }

        /// <summary>
        /// Routes each validator result by its Parameter and by which of ExpectedValue and
        /// ActualValue is empty. Status is set only when a matching element was found and changed;
        /// unmatched results keep their earlier status.
        /// </summary>
        private static void AutoCorrectElement(List<ValidatorResults> validatorResults, List<ImageValidatorResults> imageResults, CustomElementCollection customElements, OlmComplianceTemplate olmComplianceTemplate)
        {
            foreach (var results in validatorResults)
            {
                // This case is an element present in the measurement but missing from the
                // template. ActualValue holds its name, and only the first element with that name
                // is removed.
                if (results.Parameter.Equals(global::Ralsanex.Compliance.OLM.Properties.Resources.Custom_Element_Not_Defined) && string.IsNullOrEmpty(results.ExpectedValue))
                {
                    var customElement = customElements.FirstOrDefault(ele => ele.Name.Equals(results.ActualValue));
                    if (customElement != null)
                    {
                        customElements.Remove(customElement);
                        results.AutoCorrectStatus = $"{Common.Properties.Resources.Correctable} - {Common.Properties.Resources.Fixed}";
                    }
                }
                else if (results.Parameter.Equals(global::Ralsanex.Compliance.OLM.Properties.Resources.Custom_Element_Not_Defined) && string.IsNullOrEmpty(results.ActualValue))
                {
                    // This case is an element the template requires but the measurement lacks. A
                    // new element is built from the template entry whose Caption equals
                    // ExpectedValue, then added.
                    var templateElement = olmComplianceTemplate.LinkDefinitionTemplate.ICertParameter.CustomElement.CustomElements.FirstOrDefault(e => e.Caption.Equals(results.ExpectedValue));
                    if (templateElement != null)
                    {
                        // Enum.Parse is case-sensitive and throws if the template Type is null or
                        // is not a LinkElementType member name or number.
                        var olmCustomElement = new global::Ralsanex.Olm.CustomElement()
                        {
                            Name = results.ExpectedValue,
                            Type = (LinkElementType)Enum.Parse(typeof(LinkElementType), templateElement.Type),
                            Datas = templateElement.Datas,
                        };
                        customElements.Add(olmCustomElement);
                        results.AutoCorrectStatus = $"{Common.Properties.Resources.Correctable} - {Common.Properties.Resources.Fixed}";
                    }
                }
                else
                {
                    // Any other result, including a not-defined result with both values filled,
                    // treats Parameter as an element name. Type and data are copied only when both
                    // the measurement element and the template element exist.
                    var customElement = customElements.FirstOrDefault(ele => ele.Name.Equals(results.Parameter));
                    var templateElement = olmComplianceTemplate.LinkDefinitionTemplate.ICertParameter.CustomElement.CustomElements.FirstOrDefault(e => e.Caption.Equals(results.Parameter));
                    if (customElement != null && templateElement != null)
                    {
                        customElement.Type = (LinkElementType)Enum.Parse(typeof(LinkElementType), templateElement.Type);
                        customElement.Datas = templateElement.Datas;
                        results.AutoCorrectStatus = $"{Common.Properties.Resources.Correctable} - {Common.Properties.Resources.Fixed}";
                    }
                }
            }

            // Image findings copy only the data collection from the template and leave the element
            // type as it is.
            foreach (var results in imageResults)
            {
                var customElement = customElements.FirstOrDefault(ele => ele.Name.Equals(results.Parameter));
                var templateElement = olmComplianceTemplate.LinkDefinitionTemplate.ICertParameter.CustomElement.CustomElements.FirstOrDefault(e => e.Caption.Equals(results.Parameter));
                if (customElement != null && templateElement != null)
                {
                    customElement.Datas = templateElement.Datas;
                    results.AutoCorrectStatus = $"{Common.Properties.Resources.Correctable} - {Common.Properties.Resources.Fixed}";
                }
            }
        }
    }
}

/*
 * Rewrites the thresholds stored in OLM measurements so they agree with a thresholds template,
 * driven by a list of validation results. Each result's Parameter text picks the threshold to
 * change, mostly by matching resource strings. It can also carry a wavelength, splitter ratio, tag
 * or custom element name that is parsed out of it. Values always come from the first entry of the
 * template's custom thresholds, and each handled result is marked correctable and fixed.
 * Bidirectional measurements are corrected through their A-to-B direction, then copied to B-to-A
 * and to the combined measurement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Ralsanex.Compliance.Common;
using Ralsanex.Kernos.Common;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Compliance.OLM;
using Ralsanex.Compliance.OLM.Properties;
using BasicThresholdCollection = Ralsanex.Otdr.Threshold.BasicThresholdCollection;
using Threshold = Ralsanex.Olm.Thresholds;
using UnbalancedSplitterThresholdCollection = Ralsanex.Otdr.Threshold.UnbalancedSplitterThresholdCollection;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// Threshold corrector for OLM
    /// </summary>
    internal static class OlmThresholdCorrector
    {
        /// <summary>
        /// Autocorrects thresholds using the provided template
        /// </summary>
        /// <param name="results">Validation results</param>
        /// <param name="olmData">OLM data</param>
        /// <param name="template">Thresholds template</param>
        internal static void AutoCorrect(List<ValidatorResults> results, OlmData olmData, ThresholdsTemplate template) //CPIDIOLM-725
        {
            // Unidirectional measurements are corrected in place through their own Thresholds
            // object. Every call reads template.CustomThresholds[0], so the template must hold at
            // least one custom thresholds entry.
            foreach (var measurement in olmData.OlmMeasures)
            {
                // Standard, link and element corrections run first. The custom element pass then
                // adds or updates named thresholds in the same Otdr collection.
                AutoCorrectThresholds(results, measurement, measurement.Thresholds, template);
                AutoCorrectCustomElementsThresholds(results, measurement, measurement.Thresholds, template.CustomThresholds[0]);
            }

            // Only the A-to-B direction is corrected against the results. B-to-A and the combined
            // measurement get copies afterwards, so the copy lines must stay after the two
            // correction calls or they would take the old values.
            foreach (var measurement in olmData.OlmBidirectionalMeasures)
            {
                // Passing true, the B-to-A measurement and the wrapper lets a fiber type fix reach
                // both directions. It also lets the advanced bidir settings update the wrapper and
                // both directions, and stops splitter loss corrections for this pair.
                AutoCorrectThresholds(results, measurement.MeasurementAB, measurement.MeasurementAB.Thresholds, template, true, measurement.MeasurementBA, measurement);
                // The wrapper is passed as the measure, and the custom pass reduces it to
                // MeasurementAB for the fiber type lookup. Corrected named values land in the
                // A-to-B Otdr collection.
                AutoCorrectCustomElementsThresholds(results, measurement, measurement.MeasurementAB.Thresholds, template.CustomThresholds[0]);

                // B-to-A takes copies of the corrected A-to-B bidir and OTDR collections, so both
                // directions end with the same threshold values.
                measurement.MeasurementBA.Thresholds.Bidir = measurement.MeasurementAB.Thresholds.Bidir.Clone() as BasicThresholdCollection;
                measurement.MeasurementBA.Thresholds.Otdr = measurement.MeasurementAB.Thresholds.Otdr.Clone() as BasicThresholdCollection;

                // The combined measurement's OTDR thresholds come from the bidir set when it has
                // entries, for example after the advanced bidir step cloned and kept it. A bidir
                // set cleared because its element thresholds are not applied falls back to the
                // plain OTDR set.
                if (measurement.MeasurementAB.Thresholds.Bidir.Count > 0)
                    measurement.Thresholds.Otdr = measurement.MeasurementAB.Thresholds.Bidir.Clone() as BasicThresholdCollection;
                else
                    measurement.Thresholds.Otdr = measurement.MeasurementAB.Thresholds.Otdr.Clone() as BasicThresholdCollection;
            }
        }

        /// <summary>
        /// Runs the per-measurement passes in a fixed order: iCERT settings and standards (only for
        /// iCERT measurements), then wavelength-independent link limits, then wavelength-dependent
        /// link limits, then element limits. Both link passes run whether or not the measurement is
        /// iCERT. The optional arguments are only supplied for the A-to-B side of a bidirectional
        /// pair.
        /// </summary>
        private static void AutoCorrectThresholds(List<ValidatorResults> results, OlmMeasurement measurement, Threshold threshold, ThresholdsTemplate template,
            bool isBdr = false, OlmMeasurement? measurementBA = null, OlmBidirectionalMeasurement? olmBidirectionalMeasurement = null)
        {
            if (measurement.IsiCERT)
            {
                // measurementBA is forwarded so a fiber type correction is applied to both
                // directions of a bidirectional pair.
                AutoCorrectICertThresholdsAndStandards(results, threshold, measurement, template.CustomThresholds[0], measurementBA);
            }

            AutoCorrectNonICertWavelengthIndependentLinkThresholds(results, threshold, template.CustomThresholds[0]);
            AutoCorrectNonICertWavelengthDependentLinkThresholds(results, threshold, template.CustomThresholds[0], measurement);
            // isBdr makes splitter and unbalanced splitter loss corrections change nothing.
            // olmBidirectionalMeasurement lets the advanced bidir settings reach the wrapper and
            // both of its directions.
            AutoCorrectElementThresholds(results, threshold, template, measurement, isBdr, olmBidirectionalMeasurement);
        }

        /// <summary>
        /// Corrects named thresholds for custom splices, connectors, couplers, splitters and
        /// unbalanced splitters. Names are gathered per element kind from the measure. Each
        /// validation result is then tested against every name: a loss or reflectance pattern is
        /// formatted with that name and checked for in the result's Parameter. Matches are written
        /// into threshold.Otdr through the wavelength-dependent corrector with bidirMeasure false.
        /// </summary>
        private static void AutoCorrectCustomElementsThresholds(List<ValidatorResults> results, Measure measure, Threshold threshold, CustomThresholds customThresholds)
        {
            List<string> spliceCustomElements = new List<string>();
            List<string> connectorCustomElements = new List<string>();
            List<string> couplerCustomElements = new List<string>();
            List<string> splitterCustomElements = new List<string>();
            List<string> unbalancedSplitterCustomElements = new List<string>();
            // The helper fills the five lists from the measure. A list may stay empty, in which
            // case its loop below does nothing.
            OlmComplianceUtilities.FillCustomElementCollection(measure, spliceCustomElements, connectorCustomElements,
                couplerCustomElements, splitterCustomElements, unbalancedSplitterCustomElements);

            // A fiber type is needed for the wavelength lookup, so a bidirectional measure is
            // reduced to its A-to-B measurement. Any other Measure type leaves this null.
            OlmMeasurement? unidirMeasurement = null;
            switch (measure)
            {
                case OlmMeasurement unidir:
                    unidirMeasurement = unidir;
                    break;
                case OlmBidirectionalMeasurement bidir:
                    unidirMeasurement = bidir.MeasurementAB;
                    break;
            }
            // Each resource text is cut at its first opening parenthesis and trimmed, and the
            // remainder is used as a composite format string whose placeholder receives the
            // element name. The resource must contain a parenthesis, because IndexOf would return
            // -1 and Substring would then throw.
            var elementLossString = Resources.MaximumLoss.Substring(0, Resources.MaximumLoss.IndexOf("(", StringComparison.Ordinal)).Trim();
            var elementReflectanceString = Resources.MaximumReflectance.Substring(0, Resources.MaximumReflectance.IndexOf("(", StringComparison.Ordinal)).Trim();

            // Every result is tested against every collected name. A result that matches no name
            // is left untouched here, including its AutoCorrectStatus.
            foreach (var validatorResults in results)
            {
                // Splices are checked only for loss; there is no reflectance branch for them.
                foreach (var spliceCustomElement in spliceCustomElements)
                {
                    if (validatorResults.Parameter.Contains(string.Format(elementLossString, spliceCustomElement)))
                    {
                        AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumCustomSpliceLoss, 
                            threshold.Otdr, unidirMeasurement, customThresholds, validatorResults, false, spliceCustomElement);
                    }
                }
                // For connectors, couplers, splitters and unbalanced splitters, the loss pattern
                // is tested first. The reflectance pattern is tried only when loss does not match.
                foreach (var connectorCustomElement in connectorCustomElements)
                {
                    if (validatorResults.Parameter.Contains(string.Format(elementLossString, connectorCustomElement)))
                    {
                        AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumCustomConnectorLoss,
                            threshold.Otdr, unidirMeasurement, customThresholds, validatorResults, false, connectorCustomElement);
                    }
                    else if (validatorResults.Parameter.Contains(string.Format(elementReflectanceString, connectorCustomElement)))
                    {
                        AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumCustomConnectorReflectance,
                            threshold.Otdr, unidirMeasurement, customThresholds, validatorResults, false, connectorCustomElement);
                    }
                }
                foreach (var couplerCustomElement in couplerCustomElements)
                {
                    if (validatorResults.Parameter.Contains(string.Format(elementLossString, couplerCustomElement)))
                    {
                        AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumCustomCouplerLoss,
                            threshold.Otdr, unidirMeasurement, customThresholds, validatorResults, false, couplerCustomElement);
                    }
                    else if (validatorResults.Parameter.Contains(string.Format(elementReflectanceString, couplerCustomElement)))
                    {
                        AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumCustomCouplerReflectance,
                            threshold.Otdr, unidirMeasurement, customThresholds, validatorResults, false, couplerCustomElement);
                    }
                }
                foreach (var splitterCustomElement in splitterCustomElements)
                {
                    if (validatorResults.Parameter.Contains(string.Format(elementLossString, splitterCustomElement)))
                    {
                        AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumCustomSplitterLoss, threshold.Otdr, 
                            unidirMeasurement, customThresholds, validatorResults, false, splitterCustomElement);
                    }
                    else if (validatorResults.Parameter.Contains(string.Format(elementReflectanceString, splitterCustomElement)))
                    {
                        AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumCustomSplitterReflectance, threshold.Otdr,
                            unidirMeasurement, customThresholds, validatorResults, false, splitterCustomElement);
                    }
                }
                foreach (var customElement in unbalancedSplitterCustomElements)
                {
                    if (validatorResults.Parameter.Contains(string.Format(elementLossString, customElement)))
                    {
                        AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumCustomUnbalancedSplitterLoss, 
                            threshold.Otdr, unidirMeasurement, customThresholds, validatorResults, false, customElement);
                    }
                    else if (validatorResults.Parameter.Contains(string.Format(elementReflectanceString, customElement)))
                    {
                        AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumCustomUnbalancedSplitterReflectance, threshold.Otdr,
                            unidirMeasurement, customThresholds, validatorResults, false, customElement);
                    }
                }
            }
        }

        /// <summary>
        /// Handles element-level results: the element pass/fail switch, the advanced bidir
        /// settings, and per-wavelength loss and reflectance limits for splices, connectors and
        /// splitters. Apart from the two exact-match settings, branches are chosen with Contains in
        /// a fixed else-if order, so the first resource text found in a Parameter decides which
        /// threshold changes. Unidirectional limits go to threshold.Otdr and bidir limits to
        /// threshold.Bidir. girdCorrector is only used to pick the fiber type and to check mono
        /// mode.
        /// </summary>
        private static void AutoCorrectElementThresholds(List<ValidatorResults> results, Threshold threshold, ThresholdsTemplate thresholdsTemplate,
            OlmMeasurement girdCorrector, bool isBdr = false, OlmBidirectionalMeasurement? olmBidirectionalMeasurement = null)
        {
            foreach (var validatorResults in results)
            {
                if (validatorResults.Parameter.Equals(Resources.ElementPFThresholds))
                {
                    // The flag is true only when the expected value equals the Applied text, so
                    // any other expected value turns element thresholds off.
                    threshold.Otdr.ApplyThresholdsOnElementsStatus = validatorResults.ExpectedValue.Equals(Resources.Applied);
                    validatorResults.AutoCorrectStatus = Compliance.Common.Properties.Resources.Correctable + " - " + Compliance.Common.Properties.Resources.Fixed;
                }
                else if (validatorResults.Parameter.Equals(FastReporter.Common.Properties.Resources.AdvancedBidirSettings))
                {
                    // On Matched, the bidir set is rebuilt from the current OTDR set, then its
                    // flags and loss values are taken from the template. Otherwise nothing
                    // changes, but the result is still marked fixed below.
                    if (validatorResults.ExpectedValue.Equals(FastReporter.Common.Properties.Resources.Matched))
                    {
                        // For a bidirectional pair, threshold is the A-to-B Thresholds. This is
                        // therefore the same bidir collection that UpdateValuesInMeasurement
                        // checks and may clear.
                        threshold.Bidir = threshold.Otdr.Clone() as BasicThresholdCollection;
                        threshold.Bidir.ApplyThresholdsOnElementsStatus = thresholdsTemplate.ApplyUnidirBidirThresholds;
                        threshold.ApplyBidirSpecificThreshold = thresholdsTemplate.ApplyUnidirBidirThresholds;
                        //For CPIDIOLM-984
                        if (olmBidirectionalMeasurement is not null)
                        {
                            // The wrapper gets the unidir flags here and again inside
                            // UpdateValuesInMeasurement, which also sets them on both directions.
                            olmBidirectionalMeasurement.Thresholds.ApplyUnidirThreshold = thresholdsTemplate.ApplyUnidirThresholds;
                            olmBidirectionalMeasurement.Thresholds.IgnoreUnidirElements = thresholdsTemplate.IgnoreUnidirElements;
                            //end CPIDIOLM-984
                            UpdateValuesInMeasurement(olmBidirectionalMeasurement, 
                                thresholdsTemplate.ApplyUnidirBidirThresholds, 
                                thresholdsTemplate.ApplyUnidirThresholds, 
                                thresholdsTemplate.IgnoreUnidirElements);
                        }
                        else
                        {
                            // Without a wrapper, only the passed Thresholds object receives the
                            // unidir flags.
                            threshold.ApplyUnidirThreshold = thresholdsTemplate.ApplyUnidirThresholds;
                            threshold.IgnoreUnidirElements = thresholdsTemplate.IgnoreUnidirElements;
                        }
                        // A bidir set whose element thresholds are not applied is emptied, so
                        // AutoCorrect later falls back to the OTDR set for the combined
                        // measurement.
                        if (!threshold.Bidir.ApplyThresholdsOnElementsStatus)
                        {
                            threshold.Bidir.Clear();
                        }
                        // Runs after the clear, so template values are only written into entries
                        // that remain.
                        UpdateBidirThresholdsFromTemplate(threshold, thresholdsTemplate.CustomThresholds[0]);
                    }
                    // Reset Correctable status when Matched or Not Matched was modified by this method before.
                    validatorResults.AutoCorrectStatus = Compliance.Common.Properties.Resources.Correctable + " - " + Compliance.Common.Properties.Resources.Fixed;
                }
                else if (validatorResults.Parameter.Contains(Resources.MaximumSpliceLoss) ||
                    validatorResults.Parameter.Contains(Resources.MaximumUnidirSpliceLoss))
                {
                    // Matches both the generic and the unidir splice loss texts, and writes to the
                    // OTDR set.
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumSpliceLoss, threshold.Otdr, girdCorrector, 
                        thresholdsTemplate.CustomThresholds[0], validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.MaximumBidirSpliceLoss))
                {
                    // Bidir splice loss is written into threshold.Bidir rather than the OTDR set.
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumBidirSpliceLoss, threshold.Bidir, girdCorrector, 
                        thresholdsTemplate.CustomThresholds[0], validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.MaximumConnectorLoss) ||
                    validatorResults.Parameter.Contains(Resources.MaximumUnidirConnectorLoss))
                {
                    // A Parameter containing the maximum connector loss text is handled here, even
                    // if it also contains first or last connector text, because this branch is
                    // tested first.
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumConnectorLoss, threshold.Otdr, girdCorrector, 
                        thresholdsTemplate.CustomThresholds[0], validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.FirstConnectorLoss) ||
                    validatorResults.Parameter.Contains(Resources.FirstConnectorUnidirLoss))
                {
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.FirstConnectorLoss, threshold.Otdr, girdCorrector,
                        thresholdsTemplate.CustomThresholds[0], validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.LastConnectorLoss) ||
                    validatorResults.Parameter.Contains(Resources.LastConnectorUnidirLoss))
                {
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.LastConnectorLoss, threshold.Otdr, girdCorrector,
                        thresholdsTemplate.CustomThresholds[0], validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.MaximumBidirConnectorLoss))
                {
                    // Bidir connector limits, including first and last connector, are written into
                    // threshold.Bidir.
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumBidirConnectorLoss, threshold.Bidir, girdCorrector, 
                        thresholdsTemplate.CustomThresholds[0], validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.FirstConnectorBidirLoss))
                {
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.FirstConnectorLossBidir, threshold.Bidir, girdCorrector, 
                        thresholdsTemplate.CustomThresholds[0], validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.LastConnectorBidirLoss))
                {
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.LastConnectorLossBidir, threshold.Bidir, girdCorrector, 
                        thresholdsTemplate.CustomThresholds[0], validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.MaximumConnectorReflectance))
                {
                    // Connector reflectance has no bidir variant, so all three reflectance limits
                    // go to the OTDR set.
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumConnectorReflectance, threshold.Otdr, girdCorrector, 
                        thresholdsTemplate.CustomThresholds[0], validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.FirstConnectorReflectance))
                {
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.FirstConnectorReflectance, threshold.Otdr, girdCorrector, 
                        thresholdsTemplate.CustomThresholds[0], validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.LastConnectorReflectance))
                {
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.LastConnectorReflectance, threshold.Otdr, girdCorrector, 
                        thresholdsTemplate.CustomThresholds[0], validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.MAXIMUM_SPLITTER_LOSS)) //CPIDIOLM-797
                {
                    // Splitter loss is only rewritten for unidirectional mono-mode measurements.
                    // With isBdr true the corrector changes nothing but still marks the result
                    // fixed.
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumSplitterLoss, threshold.Otdr, girdCorrector,
                        thresholdsTemplate.CustomThresholds[0], validatorResults, bidirMeasure: isBdr);
                }
                else if (validatorResults.Parameter.Contains(Resources.MaximumSplitterReflectance))
                {
                    // bidirMeasure is passed but has no effect on splitter reflectance. That value
                    // is copied from the template whenever the wavelength matches.
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumSplitterReflectance, threshold.Otdr, girdCorrector,
                        thresholdsTemplate.CustomThresholds[0], validatorResults, bidirMeasure: isBdr);
                }
                else if (validatorResults.Parameter.Contains(Resources.UnbalancedThresholdReflectance))
                {
                    // This branch is tested before the unbalanced loss branch, so a Parameter
                    // containing both texts is treated as reflectance.
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumUnbalancedSplitterReflectance,threshold.Otdr, 
                        girdCorrector, thresholdsTemplate.CustomThresholds[0], validatorResults, bidirMeasure: isBdr);
                }
                else if (validatorResults.Parameter.Contains(Resources.MaximumUnbalanced))
                {
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumUnbalancedSplitterLoss, threshold.Otdr, 
                        girdCorrector, thresholdsTemplate.CustomThresholds[0], validatorResults, bidirMeasure: isBdr);
                }
            }
        }

        /// <summary>
        /// Copies the three template flags onto the bidirectional wrapper and both its directions,
        /// keeping all three consistent. isChecked also controls the A-to-B bidir set: when it is
        /// true and the set is empty, the set is filled from the A-to-B OTDR set; when it is false,
        /// the set is cleared. Example: isChecked false with a bidir set of three entries leaves
        /// that set with zero entries.
        /// </summary>
        private static void UpdateValuesInMeasurement(OlmBidirectionalMeasurement item, bool isChecked, bool applyUnidir, bool ignoreUnidir)
        {
            Threshold bidirectionalThreshold = item.Thresholds;
            Threshold unidirectionalThresholdAB = item.MeasurementAB.Thresholds;
            Threshold unidirectionalThresholdBA = item.MeasurementBA.Thresholds;
            unidirectionalThresholdAB.Bidir.ApplyThresholdsOnElementsStatus = isChecked;
            bidirectionalThreshold.ApplyBidirSpecificThreshold = isChecked;
            unidirectionalThresholdAB.ApplyBidirSpecificThreshold = isChecked;
            unidirectionalThresholdBA.ApplyBidirSpecificThreshold = isChecked;
            bidirectionalThreshold.ApplyUnidirThreshold = applyUnidir;
            unidirectionalThresholdAB.ApplyUnidirThreshold = applyUnidir;
            unidirectionalThresholdBA.ApplyUnidirThreshold = applyUnidir;
            bidirectionalThreshold.IgnoreUnidirElements = ignoreUnidir;
            unidirectionalThresholdAB.IgnoreUnidirElements = ignoreUnidir;
            unidirectionalThresholdBA.IgnoreUnidirElements = ignoreUnidir;

            // When isChecked is true and the bidir set already has entries, those entries are kept
            // as they are.
            if (isChecked && unidirectionalThresholdAB.Bidir.Count == 0)
            {
                unidirectionalThresholdAB.Bidir = unidirectionalThresholdAB.Otdr.Clone() as BasicThresholdCollection;
            }
            else if (!isChecked && unidirectionalThresholdAB.Bidir != null)
            {
                unidirectionalThresholdAB.Bidir.Clear();
            }
        }
        /// <summary>
        /// Overwrites the bidir loss limits from the template element entry at the matching nominal
        /// wavelength; entries with no matching wavelength keep their values. Only splice,
        /// connector, first connector and last connector loss are updated, not reflectance. The
        /// returned ThresholdValue is not stored, so only values already present on the basic
        /// threshold are changed.
        /// </summary>
        private static void UpdateBidirThresholdsFromTemplate(Threshold threshold, CustomThresholds customThresholdsTemplate)
        {
            foreach (BasicThreshold basicThreshold in threshold.Bidir)
            {
                // FirstOrDefault takes the first template entry for the wavelength, and any later
                // duplicate for that wavelength is ignored.
                var wavelengthThreshold = customThresholdsTemplate.WavelengthDependentElementThreshold.ElementThresholds.FirstOrDefault(
                    w => w.Wavelength == basicThreshold.NominalWavelength);

                if (wavelengthThreshold != null)
                {
                    AutoCorrectThresholdValue(basicThreshold.SpliceLoss, wavelengthThreshold.BidirSpliceLoss);
                    AutoCorrectThresholdValue(basicThreshold.ConnectorLoss, wavelengthThreshold.BidirConnectorLoss);
                    AutoCorrectThresholdValue(basicThreshold.FirstConnectorLoss, wavelengthThreshold.FirstConnectorLossBidir);
                    AutoCorrectThresholdValue(basicThreshold.LastConnectorLoss, wavelengthThreshold.LastConnectorLossBidir);
                }
            }
        }

        /// <summary>
        /// Handles maximum link loss, minimum link loss and fiber section attenuation per
        /// wavelength in threshold.Otdr. Branches match with Contains in this order, so a Parameter
        /// containing several of these texts is handled by the first one.
        /// </summary>
        private static void AutoCorrectNonICertWavelengthDependentLinkThresholds(List<ValidatorResults> results, Threshold threshold, CustomThresholds customThresholdsTemplate, OlmMeasurement measurement)
        {
            foreach (var validatorResults in results)
            {
                if (validatorResults.Parameter.Contains(Resources.MaximumLinkLoss))
                {
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MaximumLinkLoss, threshold.Otdr, measurement, customThresholdsTemplate, validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.MinimumLinkLoss))
                {
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.MinimumLinkLoss, threshold.Otdr, measurement, customThresholdsTemplate, validatorResults);
                }
                else if (validatorResults.Parameter.Contains(Resources.FiberSectionAttenuation))
                {
                    // Fiber section attenuation is passed to the corrector, which divides the
                    // template value by 1000 for this type.
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.FiberSectionAttenuation, threshold.Otdr, measurement, customThresholdsTemplate, validatorResults);
                }
            }
        }

        /// <summary>
        /// Central per-wavelength corrector. It reads the wavelength from the result's Parameter
        /// and picks the OTDR basic threshold for that wavelength and the measurement's fiber type.
        /// It then finds the template's link-level and element-level entries for the same
        /// wavelength. The first switch needs the link entry and the second needs the element
        /// entry, and each handles only its own types. A type therefore changes only when both the
        /// basic threshold and its template entry exist.
        /// </summary>
        private static void AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds thresholdType, BasicThresholdCollection? thresholds, OlmMeasurement measurement,
            CustomThresholds? customThresholdsTemplate, ValidatorResults? result,
            bool bidirMeasure = false, string customElementName = "")
        {
            // result parameter= "xxx@1550 nm" "xxx@1650 nm"
            string wavelengthNumber = OlmComplianceUtilities.GetWavelength(result.Parameter);
            // try first to find specific wl+ft threshold, otherwise default to wl threshold only.
            var fiberType = GetMeasurementFiberType(measurement);
            // The wavelength text must convert to an integer. Example: a 1550 result on a
            // single-mode measurement first looks for a 1550 threshold whose FiberTypes equals
            // SingleMode. Failing that, it falls back to the first 1550 threshold of any fiber
            // type.
            var threshold = thresholds.FirstOrDefault(t => t.NominalWavelength == Convert.ToInt32(wavelengthNumber) && t.FiberTypes == fiberType);
            if (threshold is null)
                threshold = thresholds.FirstOrDefault(t => t.NominalWavelength == Convert.ToInt32(wavelengthNumber));
            // The template is searched with a double conversion of the same wavelength text,
            // separately in the link-level wavelength table and the element table.
            var templateThreshold = customThresholdsTemplate.WavelengthDependentThreshold.Wavelengths.FirstOrDefault(
                w => w.Wavelength == Convert.ToDouble(wavelengthNumber));
            var templateThreshold2 = customThresholdsTemplate.WavelengthDependentElementThreshold.ElementThresholds.FirstOrDefault(
                w => w.Wavelength == Convert.ToDouble(wavelengthNumber));

            //Threshold of wavelength
            if (threshold != null && templateThreshold != null)
            {
                // OLM
                switch (thresholdType)
                {
                    case WavelengthDependentThresholds.LinkAttenuation:
                        // The include flag always follows Apply, but the budget value is replaced
                        // only when Apply is true. Fail is divided by 1000 in double arithmetic,
                        // so a Fail of 350 gives 0.35.
                        threshold.IncludeFiberAttenuationInDynamicLossBudget = templateThreshold.MaximumAttenuation.Apply;
                        if (templateThreshold.MaximumAttenuation.Apply)
                            threshold.FiberAttenuationDynamicLossBudget = templateThreshold.MaximumAttenuation.Fail / 1000d;
                        break;
                    case WavelengthDependentThresholds.MaximumLinkLoss:
                        threshold.MaximumSpanLoss = AutoCorrectThresholdValue(threshold.MaximumSpanLoss, templateThreshold.MaximumLinkLoss);
                        break;
                    case WavelengthDependentThresholds.MinimumLinkLoss:
                        threshold.MinimumSpanLoss = AutoCorrectThresholdValue(threshold.MinimumSpanLoss, templateThreshold.MinimumLinkLoss);
                        break;
                    case WavelengthDependentThresholds.FiberSectionAttenuation:
                        // The factor 1000 scales the template value down before it is stored, as
                        // for the link attenuation budget above.
                        threshold.FiberSectionAttenuation = AutoCorrectThresholdValue(threshold.FiberSectionAttenuation, templateThreshold.FiberSectionAttenuation,
                            1000);
                        break;
                }
            }

            //Threshold of wavelength + element type
            if (threshold != null && templateThreshold2 != null)
            {
                // OTDR
                switch (thresholdType)
                {
                    case WavelengthDependentThresholds.MaximumSpliceLoss:
                        // Unidir and bidir splice loss both write SpliceLoss. Which collection
                        // changes depends on the thresholds argument, Otdr or Bidir, chosen by the
                        // caller.
                        threshold.SpliceLoss = AutoCorrectThresholdValue(threshold.SpliceLoss, templateThreshold2.UnidirSpliceLoss);
                        break;
                    case WavelengthDependentThresholds.MaximumBidirSpliceLoss:
                        threshold.SpliceLoss = AutoCorrectThresholdValue(threshold.SpliceLoss, templateThreshold2.BidirSpliceLoss);
                        break;
                    case WavelengthDependentThresholds.MaximumConnectorLoss:
                        threshold.ConnectorLoss = AutoCorrectThresholdValue(threshold.ConnectorLoss, templateThreshold2.UnidirConnectorLoss);
                        break;
                    case WavelengthDependentThresholds.FirstConnectorLoss:
                        threshold.FirstConnectorLoss = AutoCorrectThresholdValue(
                            threshold.FirstConnectorLoss, templateThreshold2.FirstConnectorLoss);
                        break;
                    case WavelengthDependentThresholds.LastConnectorLoss:
                        threshold.LastConnectorLoss = AutoCorrectThresholdValue(threshold.LastConnectorLoss, templateThreshold2.LastConnectorLoss);
                        break;
                    case WavelengthDependentThresholds.MaximumBidirConnectorLoss:
                        threshold.ConnectorLoss = AutoCorrectThresholdValue(
                            threshold.ConnectorLoss, templateThreshold2.BidirConnectorLoss);
                        break;
                    case WavelengthDependentThresholds.FirstConnectorLossBidir:
                        threshold.FirstConnectorLoss = AutoCorrectThresholdValue(
                            threshold.FirstConnectorLoss, templateThreshold2.FirstConnectorLossBidir);
                        break;
                    case WavelengthDependentThresholds.LastConnectorLossBidir:
                        threshold.LastConnectorLoss = AutoCorrectThresholdValue(
                            threshold.LastConnectorLoss, templateThreshold2.LastConnectorLossBidir);
                        break;
                    // Maximum connector reflectance is stored in the general Reflectance field.
                    case WavelengthDependentThresholds.MaximumConnectorReflectance:
                        threshold.Reflectance = AutoCorrectThresholdValue(
                            threshold.Reflectance, templateThreshold2.ConnectorReflectance);
                        break;
                    case WavelengthDependentThresholds.FirstConnectorReflectance:
                        threshold.FirstConnectorReflectance = AutoCorrectThresholdValue(
                            threshold.FirstConnectorReflectance, templateThreshold2.FirstConnectorReflectance);
                        break;
                    case WavelengthDependentThresholds.LastConnectorReflectance:
                        threshold.LastConnectorReflectance = AutoCorrectThresholdValue(
                            threshold.LastConnectorReflectance, templateThreshold2.LastConnectorReflectance);
                        break;
                    case WavelengthDependentThresholds.MaximumSplitterLoss:
                        // Only unidirectional mono-mode measurements get splitter loss
                        // corrections; otherwise this case leaves the thresholds unchanged.
                        if (!bidirMeasure && measurement.IsMonoMode) //CPIDIOLM-797
                        {
                            //CPIDIOLM-1134
                            var splitterRatio = GetSplitterRatio(result.Parameter, out bool is2XN);
                            if (is2XN)
                            {
                                // If the template has no entry for the ratio, this is null, and
                                // AutoCorrectSplitterThreshold then marks that ratio's loss as not
                                // applicable.
                                var templateThresholdsForSplitter = templateThreshold2.SplitterThreshold.TwoByNSplitterTypes.FirstOrDefault(
                                    st => st.Ratio == splitterRatio);
                                // The collection is created on the threshold before the call, so a
                                // splitter entry added by the helper stays with the threshold.
                                threshold.TwoByNSplitterTypes ??= new SplitterThresholdCollection();
                                AutoCorrectSplitterThreshold(threshold.TwoByNSplitterTypes, splitterRatio, templateThresholdsForSplitter);
                            }
                            else
                            {
                                var templateThresholdsForSplitter = templateThreshold2.SplitterThreshold.SplitterTypes.FirstOrDefault(
                                    st => st.Ratio == splitterRatio);
                                threshold.SplitterTypes ??= new SplitterThresholdCollection();
                                AutoCorrectSplitterThreshold(threshold.SplitterTypes, splitterRatio, templateThresholdsForSplitter);
                            }
                            //end CPIDIOLM-1134
                        }
                        break;
                    case WavelengthDependentThresholds.MaximumSplitterReflectance:
                        threshold.SplitterReflectance = AutoCorrectThresholdValue(
                            threshold.SplitterReflectance, templateThreshold2.SplitterReflectance);
                        break;
                    case WavelengthDependentThresholds.MaximumCustomSpliceLoss:
                        // Each named collection is created on the threshold first, so the helper
                        // adds entries to the stored collection rather than a throwaway one.
                        threshold.NamedSpliceLoss ??= new NamedThresholdCollection();
                        AutoCorrectNamedThreshold(threshold.NamedSpliceLoss, templateThreshold2.NamedSpliceLoss, customElementName);
                        break;
                    case WavelengthDependentThresholds.MaximumCustomConnectorLoss:
                        threshold.NamedConnectorLoss ??= new NamedThresholdCollection();
                        AutoCorrectNamedThreshold(threshold.NamedConnectorLoss, templateThreshold2.NamedConnectorLoss, customElementName);
                        break;
                    case WavelengthDependentThresholds.MaximumCustomConnectorReflectance:
                        threshold.NamedReflectance ??= new NamedThresholdCollection();
                        AutoCorrectNamedThreshold(threshold.NamedReflectance, templateThreshold2.NamedConnectorReflectance, customElementName);
                        break;
                    case WavelengthDependentThresholds.MaximumCustomCouplerLoss:
                        threshold.NamedCouplerLoss ??= new NamedThresholdCollection();
                        AutoCorrectNamedThreshold(threshold.NamedCouplerLoss, templateThreshold2.NamedCouplerLoss, customElementName);
                        break;
                    case WavelengthDependentThresholds.MaximumCustomCouplerReflectance:
                        threshold.NamedCouplerReflectance ??= new NamedThresholdCollection();
                        AutoCorrectNamedThreshold(threshold.NamedCouplerReflectance, templateThreshold2.NamedCouplerReflectance, customElementName);
                        break;
                    case WavelengthDependentThresholds.MaximumCustomUnbalancedSplitterLoss:
                        threshold.NamedUnbalancedSplitterLoss ??= new NamedThresholdCollection();
                        AutoCorrectNamedThreshold(threshold.NamedUnbalancedSplitterLoss, templateThreshold2.NamedUnbalancedSplitterLoss, customElementName);
                        break;
                    case WavelengthDependentThresholds.MaximumCustomUnbalancedSplitterReflectance:
                        threshold.NamedUnbalancedSplitterReflectance ??= new NamedThresholdCollection();
                        AutoCorrectNamedThreshold(threshold.NamedUnbalancedSplitterReflectance, templateThreshold2.NamedUnbalancedSplitterReflectance, customElementName);
                        break;
                    case WavelengthDependentThresholds.MaximumUnbalancedSplitterLoss:
                        // As with balanced splitters, unbalanced loss is only corrected for
                        // unidirectional mono-mode measurements.
                        if (!bidirMeasure && measurement.IsMonoMode)
                        {
                            threshold.UnbalancedSplitterTypes ??= new UnbalancedSplitterThresholdCollection();
                            // The whole result is passed because the helper parses the split
                            // percentage, splitter ratio and tag from its Parameter.
                            AutoCorrectUnbalancedThresholdLoss(threshold.UnbalancedSplitterTypes, templateThreshold2.UnbalancedSplitterThreshold, result);
                        }
                        break;
                    case WavelengthDependentThresholds.MaximumUnbalancedSplitterReflectance:
                        threshold.UnbalancedSplitterReflectance = AutoCorrectThresholdValue(threshold.UnbalancedSplitterReflectance, templateThreshold2.UnbalancedSplitterReflectance);
                        break;
                }
            }
            // Reached on every call, so the result is marked fixed even when the wavelength had no
            // threshold or template entry.
            result.AutoCorrectStatus = Compliance.Common.Properties.Resources.Correctable + " - " + Compliance.Common.Properties.Resources.Fixed;
        }
        
        /// <summary>
        /// Copies tap and thru loss limits from the template entries that match the result into the
        /// measurement's unbalanced collection. The split fraction and splitter ratio are parsed
        /// from the Parameter, and the third space-separated word is taken as a tag. The template
        /// list must hold at least one entry, and the Parameter needs at least three words.
        /// </summary>
        private static void AutoCorrectUnbalancedThresholdLoss(
            UnbalancedSplitterThresholdCollection? basicThresholdUnbalancedSplitterTypes, 
            UnbalancedSplitterThreshold elementThresholdsUnbalancedSplitterThreshold, ValidatorResults? validatorResults)
        {
            var splitterRatio = GetSplitterRatio(validatorResults.Parameter, out float ratio);
            // Split(' ') keeps empty strings, so two spaces in a row shift which word lands at
            // index 2.
            var tag = validatorResults.Parameter.Split(' ')[2];

            // Only entry 0 decides the mode. If it has a tag, entries are matched by tag and
            // splitter ratio; otherwise by split fraction and splitter ratio. A tagged first entry
            // thus makes untagged later entries unmatchable by fraction.
            var unbalancedSplitterThresholdValues = !string.IsNullOrEmpty(elementThresholdsUnbalancedSplitterThreshold.UnbalancedSplitterTypes[0].Tag) ? 
                elementThresholdsUnbalancedSplitterThreshold.UnbalancedSplitterTypes.FindAll(st => st.Tag == tag && st.SplitterRatio == splitterRatio) :
                elementThresholdsUnbalancedSplitterThreshold.UnbalancedSplitterTypes.FindAll(st => st.Ratio == ratio && st.SplitterRatio == splitterRatio);

            // Each match writes to the entry for the same parsed fraction and splitter ratio, so
            // with several matches the last one applied wins. No match leaves the collection
            // unchanged.
            foreach (var ub in unbalancedSplitterThresholdValues)
            {
                AutoCorrectUnbalancedSplitterThreshold(
                    basicThresholdUnbalancedSplitterTypes, splitterRatio, ratio, ub);
                       
            }
        }

        /// <summary>
        /// Finds or appends the named threshold for one custom element. When the template
        /// dictionary holds that name, it copies the Apply flag and, if applied, the Fail value. A
        /// name missing from the template still gets an entry holding a default ThresholdValue.
        /// </summary>
        private static void AutoCorrectNamedThreshold(NamedThresholdCollection? namedThresholds,
            Dictionary<string, ThresholdCommonProperties> templateNamedThresholds, string? customElementName)
        {
            if (namedThresholds is null)
                namedThresholds = new NamedThresholdCollection();
            var threshold = namedThresholds.FindThreshold(customElementName);
            if (threshold is null)
            {
                threshold = new ThresholdValue();
                namedThresholds.Add(new NamedThreshold() { Name = customElementName, Value = threshold });
            }

            if (templateNamedThresholds.ContainsKey(customElementName))
            {
                threshold.Applicable = templateNamedThresholds[customElementName].Apply;
                if (threshold.Applicable)
                    threshold.Fail = templateNamedThresholds[customElementName].Fail;
            }
        }

        /// <summary>
        /// Finds the splitter entry for the ratio, or appends a new one with an empty Loss value,
        /// then sets applicability from the template. A null template entry or null template loss
        /// makes the entry not applicable and leaves Fail unchanged. Example: ratio 16 with an
        /// applied template loss copies its Fail; ratio 16 with no template entry sets Applicable
        /// to false.
        /// </summary>
        private static void AutoCorrectSplitterThreshold(SplitterThresholdCollection? splitterTypes, int splitterRatio, SplitterThresholdValues? templateValue)
        {
            if (splitterTypes is null)
                splitterTypes = new SplitterThresholdCollection();
            var threshold = splitterTypes.FindByRatio(splitterRatio);
            if (threshold is null)
            {
                threshold = new Ralsanex.Otdr.Threshold.SplitterThreshold() { Loss = new ThresholdValue(), Ratio = splitterRatio };
                splitterTypes.Add(threshold);
            }

            threshold.Loss.Applicable = templateValue?.Loss?.Apply ?? false;
            if (threshold.Loss.Applicable && templateValue?.Loss is not null)
                threshold.Loss.Fail = templateValue.Loss.Fail;
        }
        /// <summary>
        /// Finds the unbalanced entry for the split fraction and splitter ratio, or appends a new
        /// one with empty tap and thru values. It then copies each Fail the template provides.
        /// Applicable flags are not set here, so a new entry keeps the ThresholdValue defaults.
        /// </summary>
        private static void AutoCorrectUnbalancedSplitterThreshold(UnbalancedSplitterThresholdCollection? splitterTypes, int splitterRatio, float ratio, UnbalancedSplitterThresholdValues templateValue)
        {
            if (splitterTypes is null)
                splitterTypes = new UnbalancedSplitterThresholdCollection();

            var threshold = splitterTypes.FindByRatio(ratio, splitterRatio);
            if (threshold is null)
            {
                threshold = new Ralsanex.Otdr.Threshold.UnbalancedSplitterThreshold
                {
                    ThruLoss = new ThresholdValue(),
                    TapLoss = new ThresholdValue(),
                    Ratio = ratio,
                    SplitterRatio = splitterRatio
                };
                splitterTypes.Add(threshold);
            }

            if (templateValue.TapLoss != null) threshold.TapLoss.Fail = templateValue.TapLoss.Fail;
            if (templateValue.ThruLoss != null) threshold.ThruLoss.Fail = templateValue.ThruLoss.Fail;
        }

        private static int GetSplitterRatio(string parameter, out bool isTwoByN) //CPIDIOLM-797
        {
            isTwoByN = false;
            if (parameter.Contains(Resources.MAXIMUM_SPLITTER_LOSS))
            {
                //CPIDIOLM-1134
                var blankPos = parameter.IndexOf(":", StringComparison.Ordinal);
                if (parameter.Substring(0, blankPos).EndsWith("2", StringComparison.Ordinal))
                    isTwoByN = true;
                // The ratio must be followed by a space, because that space's index gives the
                // length of the number to parse.
                if (int.TryParse(parameter.Substring(blankPos + 1).Substring(0, parameter.Substring(blankPos + 1).IndexOf(" ", StringComparison.Ordinal)), out var splitterRatio))
                {
                    return splitterRatio;
                }
                //end CPIDIOLM-1134
            }

            return 0;
        }

        /// <summary>
        /// Overload for unbalanced splitters. A slash pattern gives the split as a fraction taken
        /// from its first number, and a colon pattern gives the splitter ratio from its second
        /// number. Examples: text with 30/70 and 1:8 gives ratio 0.3 and returns 8; only 1:4 gives
        /// 1 and 4; only 30/70 gives 0.3 and 0; neither pattern gives 0 and 0.
        /// </summary>
        private static int GetSplitterRatio(string parameter, out float ratio)
        {
            var regex = new Regex(@"\d+/\d+");
            var regex2 = new Regex(@"\d+:\d+");
            // Match returns only the first occurrence of each pattern, so when a Parameter has two
            // slash pairs the first one decides.
            var patternMatch = regex.Match(parameter);
            var patternMatch2 = regex2.Match(parameter);
            if (patternMatch.Success || patternMatch2.Success)
            {
                if (patternMatch.Success)
                {
                    var str = patternMatch.Value.Split('/')[0];
                    // Dividing by 100 turns the percentage into a fraction, so 30 becomes 0.3.
                    ratio = float.Parse(str) / 100f;
                }
                else
                {
                    // Without a slash pattern the split fraction is taken as 1.
                    ratio = 1f;
                }

                var splitterRatio = 0;
                if (patternMatch2.Success)
                    int.TryParse(patternMatch2.Value.Split(':')[1], out splitterRatio);
                return splitterRatio;
            }

            ratio = 0;
            return 0;
        }

        /// <summary>
        /// Autocorrects non iCERT aindependent wavelength thresholds
        /// </summary>
        /// <param name="results">Validation results</param>
        /// <param name="threshold">thresholds of the iland measurement</param>
        /// <param name="customThresholdsTemplate">Custom thresholds template: used for correction values</param>
        private static void AutoCorrectNonICertWavelengthIndependentLinkThresholds(List<ValidatorResults> results, Ralsanex.Olm.Thresholds? threshold, CustomThresholds customThresholdsTemplate)
        {
            // Parameters are compared with Equals here, so only results whose Parameter is exactly
            // the length or ORL text are handled.
            foreach (var validatorResults in results)
            {
                if (validatorResults.Parameter.Equals(Resources.MaximumLinkLength))
                {
                    // The link length limit is written on the OLM thresholds and, as span length,
                    // on every OTDR basic threshold, so all wavelengths share the template value.
                    threshold.MaximumLinkLength = AutoCorrectThresholdValue(
                        threshold.MaximumLinkLength, customThresholdsTemplate.WavelengthIndependentThreshold.MaximumLinkLength);
                    foreach (BasicThreshold basicThreshold in threshold.Otdr)
                    {
                        basicThreshold.MaximumSpanLength = AutoCorrectThresholdValue(
                            basicThreshold.MaximumSpanLength, customThresholdsTemplate.WavelengthIndependentThreshold.MaximumLinkLength);
                    }

                    validatorResults.AutoCorrectStatus = Compliance.Common.Properties.Resources.Correctable + " - " + Compliance.Common.Properties.Resources.Fixed;
                }
                else if (validatorResults.Parameter.Equals(Resources.MinimumLinkLength))
                {
                    threshold.MinimumLinkLength = AutoCorrectThresholdValue(
                        threshold.MinimumLinkLength, customThresholdsTemplate.WavelengthIndependentThreshold.MinimumLinkLength);
                    foreach (BasicThreshold basicThreshold in threshold.Otdr)
                    {
                        basicThreshold.MinimumSpanLength = AutoCorrectThresholdValue(
                            basicThreshold.MinimumSpanLength, customThresholdsTemplate.WavelengthIndependentThreshold.MinimumLinkLength);
                    }

                    validatorResults.AutoCorrectStatus = Compliance.Common.Properties.Resources.Correctable + " - " + Compliance.Common.Properties.Resources.Fixed;
                }
                else if (validatorResults.Parameter.Equals(Resources.MaximumLinkORL))
                {
                    // Link ORL has no OLM-level field in this code; only each OTDR basic
                    // threshold's SpanOrl is updated.
                    foreach (BasicThreshold basicThreshold in threshold.Otdr)
                    {
                        basicThreshold.SpanOrl = AutoCorrectThresholdValue(
                            basicThreshold.SpanOrl, customThresholdsTemplate.WavelengthIndependentThreshold.MaximumLinkOrl);
                    }

                    validatorResults.AutoCorrectStatus = Compliance.Common.Properties.Resources.Correctable + " - " + Compliance.Common.Properties.Resources.Fixed;
                }
            }
        }

        /// <summary>
        /// Helper method for getting correct threshold values
        /// </summary>
        /// <param name="thresholdToCorrect">OLM threshold to correct</param>
        /// <param name="templateValue">Template value</param>
        /// <returns>Returns corrected threshold value</returns>
        private static ThresholdValue AutoCorrectThresholdValue(
            ThresholdValue? thresholdToCorrect, ThresholdCommonProperties templateValue, int divideFactor = 1)
        {
            // A missing value is created, so callers can assign the return value back to a
            // property that was null.
            if (thresholdToCorrect is null)
                thresholdToCorrect = new ThresholdValue();
            thresholdToCorrect.Applicable = templateValue.Apply;
            // Fail is copied only when the template applies. When it does not, the old Fail stays
            // and only Applicable turns false. divideFactor divides the template Fail, which
            // callers set to 1000 for fiber section attenuation.
            if (templateValue.Apply) thresholdToCorrect.Fail = templateValue.Fail / divideFactor;
            return thresholdToCorrect;
        }

        /// <summary>
        /// Autocorrects iCERT thresholds and iLAND standards
        /// </summary>
        /// <param name="results">Validation results</param>
        /// <param name="threshold">thresholds of the iCERT measurement</param>
        /// <param name="measurement">iLand measurement</param>
        /// <param name="customThresholdsTemplate">Custom thresholds template : used for correction values</param>
        /// <param name="measurementBA">Bidirectional measurement only: reverse direction of bidirectional measurement</param>
        private static void AutoCorrectICertThresholdsAndStandards(List<ValidatorResults> results, Threshold threshold,
            OlmMeasurement measurement, CustomThresholds customThresholdsTemplate, OlmMeasurement? measurementBA = null)
        {
            // Exact-match branches handle the custom pass/fail switch, fixed link loss, dynamic
            // budget loss and fiber type, while Contains handles maximum attenuation. Any other
            // result whose FailedTopic contains the standard text is treated as a standard, added
            // or removed by its Parameter.
            foreach (var validatorResults in results)
            {
                if (validatorResults.Parameter.Equals(Resources.CustomPassFailThresholds))
                {
                    // Enabled is true only when the expected value is the Applied text.
                    threshold.Enabled = validatorResults.ExpectedValue.Equals(Resources.Applied);
                    validatorResults.AutoCorrectStatus = Compliance.Common.Properties.Resources.Correctable + " - " + Compliance.Common.Properties.Resources.Fixed;
                }
                else if (validatorResults.Parameter.Equals(Resources.FixedLinkLoss))
                {
                    threshold.Otdr.FixedLinkLossStatus = validatorResults.ExpectedValue.Equals(Resources.Applied);
                    validatorResults.AutoCorrectStatus = Compliance.Common.Properties.Resources.Correctable + " - " + Compliance.Common.Properties.Resources.Fixed;
                }
                else if (validatorResults.Parameter.Equals(Resources.DynamicBudgetLoss))
                {
                    threshold.Otdr.DynamicBudgetLossStatus = validatorResults.ExpectedValue.Equals(Resources.Applied);
                    validatorResults.AutoCorrectStatus = Compliance.Common.Properties.Resources.Correctable + " - " + Compliance.Common.Properties.Resources.Fixed;
                }
                else if (validatorResults.Parameter.Equals(Resources.Fiber_type))
                {
                    // Both directions of a bidirectional pair receive the same fiber type, and the
                    // result is marked fixed even when neither measurement has OTDR parameters.
                    AutoCorrectFiberType(measurement, validatorResults);
                    if (measurementBA is not null)
                        AutoCorrectFiberType(measurementBA, validatorResults);
                    validatorResults.AutoCorrectStatus = Compliance.Common.Properties.Resources.Correctable + " - " + Compliance.Common.Properties.Resources.Fixed;
                }
                else if (validatorResults.Parameter.Contains(Resources.MaximumAttenuation))
                {
                    // Routed through the wavelength-dependent corrector, so the attenuation budget
                    // is set for the wavelength named in the Parameter.
                    AutoCorrectWavelengthDependentThreshold(WavelengthDependentThresholds.LinkAttenuation, threshold.Otdr, measurement, customThresholdsTemplate, validatorResults);
                }

                else if (validatorResults.FailedTopic.Contains(Resources.Standard))
                {
                    // Names is copied into a list, edited and stored back as a new array. Adding
                    // does not check for an existing entry, so a standard already listed can
                    // appear twice, and Remove drops only the first occurrence. An expected value
                    // other than Applied or NotApplied leaves the names unchanged but still marks
                    // the result fixed.
                    List<string> names = new List<string>(threshold.Names);
                    if (validatorResults.ExpectedValue.Equals(Resources.Applied))
                    {
                        names.Add(validatorResults.Parameter);
                    }
                    else if (validatorResults.ExpectedValue.Equals(Resources.NotApplied))
                    {
                        names.Remove(validatorResults.Parameter);
                    }
                    threshold.Names = names.ToArray();
                    validatorResults.AutoCorrectStatus = Compliance.Common.Properties.Resources.Correctable + " - " + Compliance.Common.Properties.Resources.Fixed;
                }
            }
        }

        /// <summary>
        /// Sets the fiber type on every OTDR parameter that has physical fiber characteristics. The
        /// expected value is parsed, case-sensitively, as a FiberTypes name, and text that does not
        /// parse gives Unknown.
        /// </summary>
        private static void AutoCorrectFiberType(OlmMeasurement measurement, ValidatorResults results)
        {
            if (measurement.OtdrParameters is not null)
            {
                foreach (var otdrParameter in measurement.OtdrParameters)
                {
                    if (otdrParameter.FirstPhysicalFiberCharacteristics is not null)
                    {
                        if (!Enum.TryParse<FiberTypes>(results.ExpectedValue, out FiberTypes fiberTypes))
                            fiberTypes = FiberTypes.Unknown;
                        otdrParameter.FirstPhysicalFiberCharacteristics.FiberTypes = fiberTypes;
                    }
                }
            }
        }

        /// <summary>
        /// Gives the fiber type used to pick thresholds. It is read from the first OTDR parameter;
        /// when that is missing, Unknown or None, it is derived from the mode flags. Mono mode is
        /// checked first, so a measurement flagged as both gets SingleMode, and one with neither
        /// flag keeps Unknown or None as read.
        /// </summary>
        internal static FiberTypes GetMeasurementFiberType(OlmMeasurement measurement)
        {
            FiberTypes fiberType = FiberTypes.Unknown;
            // Only the first OTDR parameter is consulted, and a null characteristics object counts
            // as Unknown.
            if (measurement.OtdrParameters is not null && measurement.OtdrParameters.Count > 0)
                fiberType = measurement.OtdrParameters[0].FirstPhysicalFiberCharacteristics?.FiberTypes ?? FiberTypes.Unknown;
            if (fiberType == FiberTypes.Unknown || fiberType == FiberTypes.None)
            {
                if (measurement.IsMonoMode)
                    fiberType = FiberTypes.SingleMode;
                else if (measurement.IsMultiMode)
                    fiberType = FiberTypes.MultiMode;
            }

            return fiberType;
        }

        /// <summary>
        /// Selects which threshold AutoCorrectWavelengthDependentThreshold changes.
        /// MaximumLinkLoss, MinimumLinkLoss, FiberSectionAttenuation and LinkAttenuation read from
        /// the template's link-level wavelength table. The other values read from its element
        /// table, and the custom values write to named threshold collections.
        /// </summary>
        private enum WavelengthDependentThresholds
        {
            MaximumLinkLoss,
            MinimumLinkLoss,
            FiberSectionAttenuation,
            LinkAttenuation,
            MaximumSpliceLoss,
            MaximumBidirSpliceLoss,
            MaximumConnectorLoss,
            FirstConnectorLoss,
            LastConnectorLoss,
            MaximumBidirConnectorLoss,
            FirstConnectorLossBidir,
            LastConnectorLossBidir,
            MaximumConnectorReflectance,
            FirstConnectorReflectance,
            LastConnectorReflectance,
            MaximumSplitterLoss,
            MaximumSplitterReflectance,
            MaximumCustomSpliceLoss,
            MaximumCustomConnectorLoss,
            MaximumCustomConnectorReflectance,
            MaximumCustomCouplerLoss,
            MaximumCustomCouplerReflectance,
            MaximumCustomSplitterLoss,
            MaximumCustomSplitterReflectance,
            MaximumCustomUnbalancedSplitterLoss,
            MaximumCustomUnbalancedSplitterReflectance,
            MaximumUnbalancedSplitterLoss,
            MaximumUnbalancedSplitterReflectance
        }
    }
}

/*
 * Writes the expected values from validator results back into OLM measurement data, so that
 * flagged link-definition parameters are corrected in place. AutoCorrect visits every
 * single-direction measurement and both directions of each bidirectional one, and passes those
 * marked IsiCERT to AutoCorrectLinkDefinitions. That method matches each result's Parameter
 * against formatted resource strings and copies ExpectedValue into the matching field: fiber type,
 * connector or splice count, custom element count, or a splitter stage ratio. Each matched result
 * gets a combined Correctable and Fixed status, and unmatched results are left as they are.
 */
namespace Ralsanex.Compliance.OLM
{
    using System;
    using System.Collections.Generic;

    using Common;
    using Olm;
    using Otdr;

    internal static class OlmLinkDefinitionCorrector
    {
        #region Static Methods

        /// <summary>
        /// Entry point. The same results list is applied to every qualifying measurement, so each
        /// IsiCERT measurement receives the same expected values.
        /// </summary>
        internal static void AutoCorrect(List<ValidatorResults> results, OlmData olmData)
        {
            foreach (OlmMeasurement measurement in olmData.OlmMeasures)
            {
                // Measurements without the IsiCERT flag are never modified.
                if (measurement.IsiCERT)
                {
                    AutoCorrectLinkDefinitions(results, measurement);
                }
            }

            foreach (OlmBidirectionalMeasurement bidiMeasurement in
                olmData.OlmBidirectionalMeasures)
            {
                // Each direction is checked on its own, so one direction can be corrected while
                // the other is left untouched.
                if (bidiMeasurement.MeasurementAB.IsiCERT)
                {
                    AutoCorrectLinkDefinitions(results,
                        bidiMeasurement.MeasurementAB);
                }

                if (bidiMeasurement.MeasurementBA.IsiCERT)
                {
                    AutoCorrectLinkDefinitions(results,
                        bidiMeasurement.MeasurementBA);
                }
            }
        }

        /// <summary>
        /// Compares each result against the parameter names in a fixed order, and the first branch
        /// that matches handles it. The Equals checks run before the Contains check for custom
        /// elements, so a parameter that exactly equals one of the fixed names is never treated as
        /// a custom element.
        /// </summary>
        private static void AutoCorrectLinkDefinitions(List<ValidatorResults>
            results, OlmMeasurement measurement)
        {
            foreach (ValidatorResults result in results)
            {
                // Strips the " {0}" placeholder from the custom-element resource before
                // formatting, which leaves a name-less parameter text that is matched with
                // Contains. The element name is whatever remains once this text is removed.
                string customElementParameter = string.Format(
                    OLM.Properties.Resources.Certification_Parameter,
                    OLM.Properties.Resources.NumberOfCustomElement.Replace(
                    " {0}", string.Empty));

                if (result.Parameter.Equals(
                    string.Format(
                    OLM.Properties.Resources.Certification_Parameter,
                    OLM.Properties.Resources.Fiber_type)))
                {
                    // A string that matches no known fiber type still yields FiberTypes.Unknown,
                    // and that value is written.
                    FiberTypes fiberType = GetFiberTypeFromString(
                        result.ExpectedValue);

                    // A null parameter list or null characteristics are skipped without error, but
                    // the result is still marked fixed below.
                    if (measurement.OtdrParameters != null)
                    {
                        foreach (Olm.OtdrParameters otdrparam in
                            measurement.OtdrParameters)
                        {
                            if (otdrparam.FirstPhysicalFiberCharacteristics
                                != null)
                            {
                                otdrparam.FirstPhysicalFiberCharacteristics.
                                    FiberTypes = fiberType;
                            }
                        }
                    }

                    // The status is the Correctable resource, then " - ", then the Fixed resource.
                    result.AutoCorrectStatus = Common.Properties.Resources.Correctable +
                        " - " + Common.Properties.Resources.Fixed;
                }
                else if (result.Parameter.Equals(
                    string.Format(
                    OLM.Properties.Resources.Certification_Parameter,
                    OLM.Properties.Resources.NumberOfConnections)))
                {
                    // Convert.ToInt32 returns 0 for a null string and throws on non-numeric text.
                    // The exception leaves AutoCorrect, so later results are not processed.
                    measurement.NumberOfConnectorsUsedForMaximumLinkLoss =
                        Convert.ToInt32(result.ExpectedValue);

                    result.AutoCorrectStatus = Common.Properties.Resources.Correctable +
                        " - " + Common.Properties.Resources.Fixed;
                }
                else if (result.Parameter.Equals(
                    string.Format(
                    OLM.Properties.Resources.Certification_Parameter,
                    OLM.Properties.Resources.NumberOfSplices)))
                {
                    measurement.NumberOfSplicesUsedForMaximumLinkLoss =
                        Convert.ToInt32(result.ExpectedValue);

                    result.AutoCorrectStatus = Common.Properties.Resources.Correctable +
                        " - " + Common.Properties.Resources.Fixed;
                }
                else if (result.Parameter.Contains(
                    customElementParameter))
                {
                    // Example: a parameter made of the prefix followed by " Coupler" leaves
                    // "Coupler" after the replace and trim.
                    string customElementName = result.Parameter.Replace(
                        customElementParameter, string.Empty).Trim();

                    Olm.CustomElement matchElement = GetCustomElement(
                        measurement.CustomElements, customElementName);

                    // If no element has that name, nothing is changed, yet the result is still
                    // marked fixed.
                    if (matchElement != null)
                    {
                        matchElement.NumberUsedForMaximumLinkLoss =
                            Convert.ToInt32(result.ExpectedValue);
                    }

                    result.AutoCorrectStatus = Common.Properties.Resources.Correctable +
                        " - " + Common.Properties.Resources.Fixed;
                }
                else if (result.Parameter.Equals(
                    OLM.Properties.Resources.Splitter_ratio_stage1))
                {
                    // A 2xN splitter is detected by a "2:" anywhere in the text. "2:32" gives true
                    // with ratio 32, and "1:8" gives false with ratio 8.
                    bool twoByN = result.ExpectedValue.Contains("2:");

                    // Both prefixes are removed so that either form parses to the bare number.
                    int ratio = Convert.ToInt32(
                        result.ExpectedValue.Replace("1:", string.Empty).
                        Replace("2:", string.Empty).Trim());

                    // Creates the collection when it is null, so the add or insert below always
                    // has a target.
                    if (measurement.ExpectedLinkElements == null)
                    {
                        measurement.ExpectedLinkElements = new
                            LinkElementCollection();
                    }

                    // Stage 1 is the last element of the list. When the list is empty, a new
                    // splitter is appended and becomes that last element.
                    if (measurement.ExpectedLinkElements.Count > 0)
                    {
                        LinkElement element = measurement.ExpectedLinkElements[
                            measurement.ExpectedLinkElements.Count - 1];
                        // Only the ratio and the 2xN flag change. The existing element's Type is
                        // kept even if it is not a splitter.
                        element.SplitterRatio = ratio;
                        element.TwoByNSplitter = twoByN;
                    }
                    else
                    {
                        measurement.ExpectedLinkElements.Add(
                            new LinkElement
                            {
                                SplitterRatio = ratio,
                                TwoByNSplitter = twoByN,
                                Type = LinkElementType.Splitter
                            });
                    }

                    result.AutoCorrectStatus = Common.Properties.Resources.Correctable +
                        " - " + Common.Properties.Resources.Fixed;
                }
                else if (result.Parameter.Equals(
                    OLM.Properties.Resources.Splitter_ratio_stage2))
                {
                    bool twoByN = result.ExpectedValue.Contains("2:");

                    int ratio = Convert.ToInt32(
                        result.ExpectedValue.Replace("1:", string.Empty).
                        Replace("2:", string.Empty).Trim());

                    if (measurement.ExpectedLinkElements == null)
                    {
                        measurement.ExpectedLinkElements = new
                            LinkElementCollection();
                    }

                    // Stage 2 is the second element from the end, so at least two elements are
                    // needed to update it in place.
                    if (measurement.ExpectedLinkElements.Count > 1)
                    {
                        LinkElement element = measurement.ExpectedLinkElements[
                            measurement.ExpectedLinkElements.Count - 2];
                        element.SplitterRatio = ratio;
                        element.TwoByNSplitter = twoByN;
                    }
                    else
                    {
                        // Inserting at the front turns [S1] into [S2, S1], which puts the new
                        // splitter at the stage-2 position. On an empty list, the single inserted
                        // element sits at the last position, the one read as stage 1.
                        measurement.ExpectedLinkElements.Insert(0,
                            new LinkElement
                            {
                                SplitterRatio = ratio,
                                TwoByNSplitter = twoByN,
                                Type = LinkElementType.Splitter
                            });
                    }

                    result.AutoCorrectStatus = Common.Properties.Resources.Correctable +
                        " - " + Common.Properties.Resources.Fixed;
                }
                else if (result.Parameter.Equals(
                    OLM.Properties.Resources.Splitter_ratio_stage3))
                {
                    bool twoByN = result.ExpectedValue.Contains("2:");

                    int ratio = Convert.ToInt32(
                        result.ExpectedValue.Replace("1:", string.Empty).
                        Replace("2:", string.Empty).Trim());

                    if (measurement.ExpectedLinkElements == null)
                    {
                        measurement.ExpectedLinkElements = new
                            LinkElementCollection();
                    }

                    // Stage 3 is the third element from the end and needs at least three elements
                    // to be updated in place.
                    if (measurement.ExpectedLinkElements.Count > 2)
                    {
                        LinkElement element = measurement.ExpectedLinkElements[
                            measurement.ExpectedLinkElements.Count - 3];
                        element.SplitterRatio = ratio;
                        element.TwoByNSplitter = twoByN;
                    }
                    else
                    {
                        // Inserting at the front turns [S2, S1] into [S3, S2, S1]. With a shorter
                        // list, the new splitter lands nearer the end instead.
                        measurement.ExpectedLinkElements.Insert(0,
                            new LinkElement
                            {
                                SplitterRatio = ratio,
                                TwoByNSplitter = twoByN,
                                Type = LinkElementType.Splitter
                            });
                    }

                    result.AutoCorrectStatus = Common.Properties.Resources.Correctable +
                        " - " + Common.Properties.Resources.Fixed;
                }
            }
        }

        /// <summary>
        /// Substring checks in a fixed order, where the first hit wins. For example, "OM3 50/125"
        /// gives OM3 and any text without a listed code gives Unknown. A null argument throws.
        /// </summary>
        private static FiberTypes GetFiberTypeFromString(string
            fiberTypeString)
        {
            if (fiberTypeString.Contains("OM1"))
            {
                return FiberTypes.OM1;
            }
            else if (fiberTypeString.Contains("OM2"))
            {
                return FiberTypes.OM2;
            }
            else if (fiberTypeString.Contains("OM3"))
            {
                return FiberTypes.OM3;
            }
            else if (fiberTypeString.Contains("OM4"))
            {
                return FiberTypes.OM4;
            }
            else if (fiberTypeString.Contains("OS1"))
            {
                return FiberTypes.OS1;
            }
            else if (fiberTypeString.Contains("OS2"))
            {
                return FiberTypes.OS2;
            }
            else
            {
                return FiberTypes.Unknown;
            }
        }

        /// <summary>
        /// Returns the first element whose Name equals elementName, ignoring case. A null or empty
        /// collection, or no match, returns null.
        /// </summary>
        private static Olm.CustomElement GetCustomElement(CustomElementCollection
            customElements, string elementName)
        {
            if (customElements != null && customElements.Count > 0)
            {
                foreach (Olm.CustomElement customElement in customElements)
                {
                    if (customElement.Name.Equals(elementName,
                        StringComparison.OrdinalIgnoreCase))
                    {
                        return customElement;
                    }
                }
            }

            return null;
        }

        #endregion Static Methods
    }
}

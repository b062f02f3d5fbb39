/*
 * Finds macrobends in a measured link and turns each one into a failed-compliance entry. It walks
 * the top-level link elements of a unidirectional or bidirectional measurement, opening a counting
 * span at a link-start marker and closing it after a link-end or end-of-fiber marker. Every
 * visible element inside the span gets the next position number, and grouped elements are numbered
 * through their visible sub-elements. The marker flag and the counter carry across top-level
 * elements and are never reset. When the template asks for macrobend validation, each macrobend
 * yields a result with "---" as the expected value and its formatted position as the actual value.
 */
namespace Ralsanex.Compliance.OLM
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Ralsanex.Compliance.Common;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Olm;

    internal static class MacrobendValidator
    {
        /// <summary>
        /// Returns an empty list when macrobend validation is off or when no macrobend lies inside
        /// a start/end span; only the file-name part of fileName is reported.
        /// </summary>
        public static List<ValidatorResults> Validate(OlmComplianceTemplate template, Measure measure, string fileName, string fileType, OlmData fileData = null)
        {
            List<ValidatorResults> result = new List<ValidatorResults>();
            // Never null, because OlmComplianceTemplate always constructs a MacrobendTemplate.
            MacrobendTemplate macrobendTemplate = template.MacrobendTemplate;

            // Stays null for any Measure that is neither an OlmMeasurement nor an
            // OlmBidirectionalMeasurement, so callers must pass one of those two types.
            System.Collections.ObjectModel.Collection<LinkElement> linkElements = null;
            // Counts numbered positions over the whole measurement, so a second start/end span
            // keeps counting from where the first one stopped.
            int markerNumber = 0;
            // Shared across top-level elements, so a span opened in one element stays open through
            // the following ones until a closing marker is seen.
            bool currentHasMarker = false;

            if (measure is OlmMeasurement)
            {
                linkElements = (measure as OlmMeasurement).LinkElements;
            }
            else if (measure is OlmBidirectionalMeasurement)
            {
                OlmMeasurement reverseMeasurement = (measure as OlmBidirectionalMeasurement).MeasurementAB;
                linkElements = (measure as OlmBidirectionalMeasurement).LinkElements;
            }

            foreach (LinkElement linkElement in linkElements)
            {
                // Reset per top-level element; when several sub-elements are macrobends, earlier
                // positions are reported as they are replaced and the last one is reported below.
                string macroMarkerPosition = string.Empty;

                // A null or empty sub-element collection marks a single element, which is numbered
                // itself rather than through its children.
                if (linkElement.SubLinkElements == null || linkElement.SubLinkElements.Count == 0)
                {
                    // if it is not a custom element and if it is not hidden add as single element
                    if (!linkElement.Hidden)
                    {
                        // Tested before counting, so the link-start element itself receives
                        // position 1 when it opens the first span.
                        if ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                        {
                            currentHasMarker = true;
                        }

                        if (currentHasMarker)
                        {
                            markerNumber++;
                            if (linkElement.Type == LinkElementType.Macrobend)
                            {
                                // Example: statuses Start, plain, Macrobend, End give positions 1,
                                // 2, 3 and 4, so the macrobend is reported at position 3.
                                macroMarkerPosition = string.Format(Properties.Resources.Element_Position, markerNumber);
                            }
                        }

                        // Checked after counting, so the closing element is still numbered; an
                        // element carrying both start and end flags is counted and closes the span
                        // at once.
                        if ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd ||
                            (linkElement.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
                        {
                            currentHasMarker = false;
                        }
                    }
                }
                else
                {
                    // Hidden sub-elements are skipped entirely: they take no number and cannot
                    // open or close a span.
                    foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements.Where(subElement => !subElement.Hidden))
                    {
                        if ((subLinkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                        {
                            currentHasMarker = true;
                        }

                        if (currentHasMarker)
                        {
                            markerNumber++;
                            if (subLinkElement.Type == LinkElementType.Macrobend)
                            {
                                // A second macrobend in the same group flushes the earlier
                                // position before it is overwritten; for example, with macrobends
                                // at 5 and 7, position 5 is added here and position 7 is added
                                // after the loop.
                                if (macrobendTemplate.ToValidate && !string.IsNullOrEmpty(macroMarkerPosition))
                                {
                                    result.Add(new ValidatorResults
                                    {
                                        Problem = Path.GetFileName(fileName),
                                        Type = Properties.Resources.OLM,
                                        FailedTopic = Properties.Resources.Elements,
                                        Parameter = Properties.Resources.Macrobend,
                                        ExpectedValue = OlmConstants.THREEDASH,
                                        ActualValue = macroMarkerPosition,
                                    });
                                }

                                macroMarkerPosition = string.Format(Properties.Resources.Element_Position, markerNumber);
                            }
                        }

                        // Same closing rule as for single elements, applied per sub-element.
                        if ((subLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd ||
                           (subLinkElement.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
                        {
                            currentHasMarker = false;
                        }
                    }
                }

                // Emits the last pending position of this top-level element; macroMarkerPosition
                // is declared inside the loop, so nothing carries into the next element.
                if (macrobendTemplate.ToValidate && !string.IsNullOrEmpty(macroMarkerPosition))
                {
                    ValidatorResults validatorResult = null;
                    if (validatorResult == null)
                    {
                        validatorResult = new ValidatorResults
                        {
                            Problem = Path.GetFileName(fileName),
                            Type = Properties.Resources.OLM,
                            FailedTopic = Properties.Resources.Elements,
                            Parameter = Properties.Resources.Macrobend,
                            ExpectedValue = OlmConstants.THREEDASH,
                            ActualValue = macroMarkerPosition,
                        };

                        result.Add(validatorResult);
                    }
                }
            }

            // Results follow the order in which the macrobends appear along the link.
            return result;
        }
    }
}

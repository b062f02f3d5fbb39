/*
 * Checks a measurement's link elements against an OLM compliance template and returns one
 * ValidatorResults entry per failed rule. Validate flattens the link elements (an element with sub
 * elements is replaced by its subs), tracks whether the walk is inside the span opened by a
 * LinkStart flag and closed by a LinkEnd flag, and counts visible in-span elements and modified
 * elements in one pass. When custom element checks are on, GetLinkElements repeats that walk to
 * number the visible in-span elements from 1. ValidateCustomElement then checks each template
 * custom element's type and position against those numbers. Failures are appended to one shared
 * result list, many of them through LogValidation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.OLM.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;

namespace Ralsanex.Compliance.OLM
{
    internal static class OlmElementValidator
    {
        /// <summary>
        /// Returns an empty list when the measure is neither an OlmMeasurement nor an
        /// OlmBidirectionalMeasurement, or when it has no link elements; template.ElementTemplate
        /// must be non-null because the expected count is read before that check.
        /// </summary>
        public static List<ValidatorResults> Validate(OlmComplianceTemplate template, Measure measure, string fileName, string fileType, OlmData fileData = null)
        {
            var validatorResults = new List<ValidatorResults>();
            ElementTemplate elementTemplate = template.ElementTemplate;

            Collection<LinkElement> linkElements = null;
            if (measure is OlmMeasurement)
            {
                linkElements = (measure as OlmMeasurement).LinkElements;
            }
            else if (measure is OlmBidirectionalMeasurement)
            {
                linkElements = (measure as OlmBidirectionalMeasurement).LinkElements;
            }

            // Span state carries across parent elements and their sub elements alike, so a span
            // opened inside one element's subs stays open into the next element.
            bool isBetweenSpan = false;
            int totalElements = 0;
            int elementModified = 0;
            int expectedElements = elementTemplate.NoOfDifferentElementsFromReference.ExpectedValue;

            if (linkElements != null)
            {
                foreach (var linkElement in linkElements)
                {
                    // A leaf element is counted by itself; an element that has sub elements is
                    // never counted, only its subs are.
                    if (linkElement.SubLinkElements == null || linkElement.SubLinkElements.Count == 0)
                    {
                        bool isChangedElement = linkElement.Changed;
                        // The start flag is tested before counting and the end flag after, so both
                        // boundary elements fall inside the span. Example: Start, hidden, plain,
                        // End, trailing gives a total of 3, because the hidden element is skipped
                        // and the trailing one is outside the span.
                        if ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                        {
                            isBetweenSpan = true;
                        }

                        if (isBetweenSpan && !linkElement.Hidden)
                        {
                            ++totalElements;
                        }

                        // Modification is counted whether or not the element is in the span: an
                        // element counts once if it is marked Changed, flagged NotOnLink, or
                        // hidden.
                        if ((linkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink || linkElement.Hidden)
                        {
                            if (!isChangedElement)
                            {
                                isChangedElement = true;
                            }
                        }
                        
                        if (isChangedElement)
                        {
                            ++elementModified;
                        }

                        if ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd || (linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                        {
                            isBetweenSpan = false;
                        }
                    }
                    else
                    {
                        // Same counting rules as the leaf branch, applied to each sub element in
                        // order.
                        foreach (var subLinkElement in linkElement.SubLinkElements)
                        {
                            bool isElementChanged = subLinkElement.Changed;
                            if ((subLinkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                            {
                                isBetweenSpan = true;
                            }

                            if (isBetweenSpan && !subLinkElement.Hidden)
                            {
                                ++totalElements;
                            }

                            if ((subLinkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink || subLinkElement.Hidden)
                            {
                                if (!isElementChanged)
                                {
                                    isElementChanged = true;
                                }
                            }

                            if (isElementChanged)
                            {
                                ++elementModified;
                            }

                            if ((subLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd || (subLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                            {
                                isBetweenSpan = false;
                            }
                        }
                    }
                }

                // The count check is an exact match, so both a shortfall and a surplus report the
                // expected and actual totals.
                if (elementTemplate.NoOfDifferentElementsFromReference.ToValidate)
                {
                    if (totalElements != expectedElements)
                    {
                        // Failed
                        var olmResult = new ValidatorResults();
                        // Only the file name, without its directory, identifies the failing file
                        // in each result.
                        olmResult.Problem = Path.GetFileName(fileName);
                        olmResult.Type = Resources.OLM;
                        olmResult.FailedTopic = Resources.Elements;
                        olmResult.Parameter = Resources.NoOfEvent;
                        olmResult.ExpectedValue = expectedElements.ToString();
                        olmResult.ActualValue = totalElements.ToString();
                        validatorResults.Add(olmResult);
                    }
                }

                // Any nonzero modified count fails, reported against an expected value of 0.
                if (elementTemplate.ElementsModifiedByUser)
                {
                    if (elementModified != 0)
                    {
                        var olmResult = new ValidatorResults();
                        olmResult.Problem = Path.GetFileName(fileName);
                        olmResult.Type = Resources.OLM;
                        olmResult.FailedTopic = Resources.Elements;
                        olmResult.Parameter = Resources.ElementsModifiedByUser;
                        olmResult.ExpectedValue = "0";
                        olmResult.ActualValue = elementModified.ToString();
                        validatorResults.Add(olmResult);
                    }
                }

                if (elementTemplate.ToValidateCustomElementInfo)
                {
                    // Positions are numbered once for the whole link; each custom element then
                    // sees only the entries whose CustomElementName equals its Type, keeping their
                    // original position numbers as keys.
                    var elements = GetLinkElements(linkElements);
                    foreach (var customElement in elementTemplate.CustomElements)
                    {
                        var currentElements = elements.Where(x=>x.Value.CustomElementName == customElement.Type).ToDictionary(x => x.Key, x => x.Value);
                        ValidateCustomElement(template, fileName, validatorResults, customElement, currentElements);
                    }
                }
            }
            
            return validatorResults;
        }

        #region Validate Element Info
        /// <summary>
        /// Checks one template custom element against the link positions where elements of that
        /// type were found. A null or empty match set logs Not_found. Otherwise the first match's
        /// type is checked, then the position: "Any" skips the check, a number needs a match at
        /// that position, and "Link Start" or "Link End" needs a match carrying that flag; any
        /// other text passes. On failure the actual value lists every matched position.
        /// </summary>
        private static void ValidateCustomElement(OlmComplianceTemplate template, string fileName, List<ValidatorResults> validatorResults, CustomElementInformation customElementInformation, Dictionary<int, BaseLinkElement> elements)
        {
            // check position
            if (elements != null && elements.Count > 0)
            {
                // Only the first entry's type is compared with the template.
                ValidateElementType(template, fileName, validatorResults, customElementInformation.Type, elements.FirstOrDefault().Value.Type);
                string failedPosition = string.Empty;
                if (customElementInformation.Position != "Any")
                {
                    int index;
                    if (int.TryParse(customElementInformation.Position, out index))
                    {
                        if (!elements.ContainsKey(index))
                        {
                            foreach (var item in elements.Keys)
                            {
                                if (index != item)
                                {
                                    // Boundary elements are labelled by their flag rather than
                                    // their number; an element carrying both flags gets both
                                    // labels.
                                    if (!IsLinkStartElement(elements[item]) && !IsLinkEndElement(elements[item]))
                                    {
                                        failedPosition += string.Format(Resources.Element_Position, item) + ", ";
                                    }

                                    if (IsLinkStartElement(elements[item]))
                                    {
                                        failedPosition += Resources.Link_Start + ", ";
                                    }

                                    if (IsLinkEndElement(elements[item]))
                                    {
                                        failedPosition += Resources.Link_End + ", ";
                                    }
                                }                                
                            }
                        }
                    }
                    else
                    {
                        switch (customElementInformation.Position)
                        {
                            case "Link Start":
                                {
                                    // Since no match has the start flag in this branch, each match
                                    // is labelled either Link End or by its position number.
                                    if (elements.Values.Where(x => IsLinkStartElement(x)).FirstOrDefault() == null)
                                    {
                                        foreach (var item in elements.Keys)
                                        {
                                            if (IsLinkEndElement(elements[item]))
                                            {
                                                failedPosition += Resources.Link_End + ", ";
                                            }
                                            else
                                            {
                                                failedPosition += string.Format(Resources.Element_Position, item) + ", ";                                                
                                            }        
                                        }
                                    }
                                    break;
                                }
                            case "Link End":
                                {
                                    // Mirrors the Link Start case: with no end-flagged match, each
                                    // match is labelled Link Start or by its position number.
                                    if (elements.Values.Where(x => IsLinkEndElement(x)).FirstOrDefault() == null)
                                    {
                                        foreach (var item in elements.Keys)
                                        {
                                            if (IsLinkStartElement(elements[item]))
                                            {
                                                failedPosition += Resources.Link_Start + ", ";
                                            }
                                            else
                                            {
                                                failedPosition += string.Format(Resources.Element_Position, item) + ", ";
                                            }
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                }
                
                if (!string.IsNullOrEmpty(failedPosition))
                {
                    var failedPart = string.Format(Resources.Position, customElementInformation.Type);
                    // Each label is followed by ", "; trimming and cutting at the last comma drops
                    // the final separator, so "A, B, " becomes "A, B".
                    LogValidation(fileName, validatorResults, failedPart, failedPosition.Trim().Remove(failedPosition.LastIndexOf(",", StringComparison.Ordinal)), customElementInformation.Position);
                }
            }
            else
            {
                LogValidation(fileName, validatorResults, string.Format(Resources.Position, customElementInformation.Type), Resources.Not_found, customElementInformation.Position);
            }
        }

        /// <summary>
        /// Flattens the link the same way Validate does and keys each visible in-span element by
        /// its 1-based position, matching the total Validate counts.
        /// </summary>
        private static Dictionary<int, BaseLinkElement> GetLinkElements(Collection<LinkElement> linkElements)
        {
            var elements = new Dictionary<int, BaseLinkElement>();
            var isBetweenSpan = false;
            var index = 0;
            foreach (var linkElement in linkElements)
            {
                if (linkElement.SubLinkElements != null && linkElement.SubLinkElements.Count > 0)
                {
                    foreach (var subLink in linkElement.SubLinkElements)
                    {
                        UpdateBaseLinkCollection(ref isBetweenSpan, ref elements, ref index, subLink);                        
                    }
                }
                else
                {
                    UpdateBaseLinkCollection(ref isBetweenSpan, ref elements, ref index, linkElement);                    
                }
            }

            return elements;
        }

        /// <summary>
        /// The span flag, dictionary and counter are passed by ref, so numbering continues from one
        /// element to the next. Example: Start, hidden, plain, End, trailing yields keys 1, 2 and 3
        /// for Start, plain and End; the hidden and trailing elements get no key and do not advance
        /// the counter.
        /// </summary>
        private static void UpdateBaseLinkCollection(ref bool betweenSpan, ref Dictionary<int, BaseLinkElement> linkElementCollection, ref int count, BaseLinkElement baseLinkElement)
        {
            if (IsLinkStartElement(baseLinkElement))
            {
                betweenSpan = true;
            }

            if (betweenSpan && !baseLinkElement.Hidden)
            {
                ++count;
                linkElementCollection.Add(count, baseLinkElement);
            }

            if (IsLinkEndElement(baseLinkElement))
            {
                betweenSpan = false;
            }
        }

        private static bool IsLinkEndElement(BaseLinkElement baseLinkElement)
        {
            return (baseLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd ||
                   (baseLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd;
        }

        private static bool IsLinkStartElement(BaseLinkElement baseLinkElement)
        {
            return (baseLinkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart;
        }

        private static void ValidateElementLocation(OlmComplianceTemplate template, string fileName, List<ValidatorResults> validatorResults, string elementName, double positin)
        {
            var templateElementInfo = template.ElementTemplate.CustomElements.FirstOrDefault(x => x.Type == elementName);
            if (templateElementInfo != null)
            {
                if(positin.ToString() != templateElementInfo.Position)
                {
                    LogValidation(fileName, validatorResults, string.Format(Resources.CustomElementType, elementName), positin.ToString(), templateElementInfo.Position);
                }
            }
        }

        /// <summary>
        /// Looks up the link definition custom element whose Caption equals the name and compares
        /// its Type text, parsed as a LinkElementType, with the measured type; when no caption
        /// matches, nothing is checked.
        /// </summary>
        private static void ValidateElementType(OlmComplianceTemplate template, string fileName, List<ValidatorResults> validatorResults, string elementName, LinkElementType elementType)
        {
            var templateElementInfo = template.LinkDefinitionTemplate.ICertParameter.CustomElement.CustomElements.FirstOrDefault(x => x.Caption == elementName);
            if (templateElementInfo != null)
            {
                if (elementType != GetElementType(templateElementInfo.Type))
                {
                    LogValidation(fileName, validatorResults, string.Format(Resources.CustomElementType, elementName), elementType.ToString(), templateElementInfo.Type);
                }
            }
        }

        /// <summary>
        /// The TryParse result is ignored, so text that does not parse yields
        /// default(LinkElementType).
        /// </summary>
        private static LinkElementType GetElementType(string type)
        {
            LinkElementType linkElementType;
            Enum.TryParse(type, out linkElementType);
            return linkElementType;
        }

        private static void ValidateElementType(OlmComplianceTemplate template, string fileName, List<ValidatorResults> validatorResults, string type)
        {
            var templateElementInfo = template.LinkDefinitionTemplate.ICertParameter.CustomElement.CustomElements.FirstOrDefault(x => x.Caption == type);
        }

        /// <summary>
        /// Builds a Custom_Elements_On_Link result. Either value that parses as an integer is
        /// rewritten through the Element_Position format, so an expected position "3" reads like
        /// the listed positions, while a joined list of failed positions stays as plain text.
        /// </summary>
        private static void LogValidation(string fileName, List<ValidatorResults> valdatorResults, string parameter, string actualValue, string expectedValue)
        {
            int index = 0;
            if (int.TryParse(expectedValue, out index))
            {
                expectedValue = string.Format(Resources.Element_Position, index.ToString());
            }

            if (int.TryParse(actualValue, out index))
            {
                actualValue = string.Format(Resources.Element_Position, index.ToString());
            }

            var olmResult = new ValidatorResults();
            olmResult.Problem = Path.GetFileName(fileName);
            olmResult.Type = Resources.OLM;
            olmResult.FailedTopic = Resources.Custom_Elements_On_Link;
            olmResult.Parameter = parameter;
            olmResult.ExpectedValue = expectedValue;
            olmResult.ActualValue = actualValue;
            valdatorResults.Add(olmResult);
        }
        #endregion
        
    }
}

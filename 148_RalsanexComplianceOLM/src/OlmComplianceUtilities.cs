/*
 * Helpers for reading OLM data. GetWavelength pulls the wavelength text out of a label shaped like
 * "name (1550 nm)". FillCustomElementCollection gathers the distinct custom element names in a
 * measurement into caller-supplied lists, one list per element type. It flattens grouped elements
 * into their sub-elements and passes every item to GetCustomElements, which skips items that are
 * unnamed or hidden and items of any type other than the five sorted types.
 */
namespace Ralsanex.Compliance.OLM
{
    using System.Collections.Generic;
    using System.Linq;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Olm;

    internal class OlmComplianceUtilities
    {
        internal static string GetWavelength(string parameter)
        {
            // Example: for "Loss (1550 nm)", " (" is found at 4, so start is 6.
            var start = parameter.IndexOf(" (") + 2;
            // The closing bracket is searched in the text with "nm" removed: "Loss (1550 )" has
            // ")" at 11, so the length is 5, and Substring(6, 5).Trim() returns "1550". With no
            // ")" the index is -1, the length is negative, and an empty string is returned.
            var length = parameter.Replace("nm", string.Empty).IndexOf(")") - start;
            if (start > -1 && length > 0)
            {
                return parameter.Substring(start, length).Trim();
            }

            return string.Empty;
        }

        /// <summary>
        /// Appends to the five lists without clearing them, so calling it for several measurements
        /// builds the distinct names across all of them; each list must be non-null.
        /// </summary>
        internal static void FillCustomElementCollection(Measure measurement, List<string> spliceElements, List<string> connectorElements, List<string> couplerElements, List<string> splitterElements, List<string> unbalancedSplitterElements)
        {
            List<LinkElement> linkElementsList = new List<LinkElement>();

            if (measurement is OlmMeasurement)
            {
                linkElementsList.AddRange((measurement as OlmMeasurement).LinkElements);
            }
            else if (measurement is OlmBidirectionalMeasurement)
            {
                linkElementsList.AddRange((measurement as OlmBidirectionalMeasurement).LinkElements);
            }

            foreach (LinkElement linkElement in linkElementsList)
            {
                // There is no null check on SubLinkElements here, so every element must carry a
                // non-null collection.
                if (linkElement.SubLinkElements.Count > 0)
                {
                    // A grouped element contributes only its sub-elements' names; the parent's own
                    // CustomElementName is not collected.
                    foreach (SubLinkElement item in linkElement.SubLinkElements)
                    {
                        GetCustomElements(spliceElements, connectorElements, couplerElements, splitterElements, unbalancedSplitterElements, item);
                    }
                }
                else
                {
                    GetCustomElements(spliceElements, connectorElements, couplerElements, splitterElements, unbalancedSplitterElements, linkElement);
                }
            }
        }

        /// <summary>
        /// Takes BaseLinkElement so that both top-level elements and sub-elements can be passed in.
        /// </summary>
        private static void GetCustomElements(List<string> spliceElements, List<string> connectorElements, List<string> couplerElements, List<string> splitterElements, List<string> unbalancedSplitterElements, BaseLinkElement item)
        {
            if (!string.IsNullOrEmpty(item.CustomElementName) && !item.Hidden)
            {
                // Types outside these five cases, such as macrobends, fall through and are
                // ignored.
                switch (item.Type)
                {
                    case LinkElementType.Connector:
                        // List.Contains uses ordinal, case-sensitive string equality, so "Conn"
                        // and "conn" are kept as two names; the first-appearance order is
                        // preserved.
                        if (!connectorElements.Contains(item.CustomElementName))
                        {
                            connectorElements.Add(item.CustomElementName);
                        }

                        break;
                    case LinkElementType.Splice:
                        if (!spliceElements.Contains(item.CustomElementName))
                        {
                            spliceElements.Add(item.CustomElementName);
                        }

                        break;
                    case LinkElementType.Coupler:
                        if (!couplerElements.Contains(item.CustomElementName))
                        {
                            couplerElements.Add(item.CustomElementName);
                        }

                        break;
                    case LinkElementType.Splitter:
                        if (!splitterElements.Contains(item.CustomElementName))
                        {
                            splitterElements.Add(item.CustomElementName);
                        }

                        break;
                    case LinkElementType.UnbalancedSplitter:
                        if (!unbalancedSplitterElements.Contains(item.CustomElementName))
                        {
                            unbalancedSplitterElements.Add(item.CustomElementName);
                        }

                        break;
                }
            }
        }
    }
}

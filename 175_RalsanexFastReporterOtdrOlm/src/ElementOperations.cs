/*
 * Builds the display label for a link element. GetElementType labels groups first, otherwise picks
 * a fixed text or the element's custom name by type. It hands plain splitters to GetSplitterRatio
 * and unbalanced splitters to GetUnbalancedSplitterElementType. It can then append an (A), (B) or
 * (A B) end marker, decided by OtdrOlmSummaryInformation and the element status.
 */
using System;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.OtdrOlm
{
    public static class ElementOperations
    {
        public static string GetUnbalancedSplitterElementType(string tag, float ratio, int splitterRatio, bool isSplitPassThru)
        {
            // ratio is a fraction scaled to a whole percent. Convert.ToUInt16 rounds to the
            // nearest value and throws OverflowException when the scaled value falls outside
            // 0–65535, for example for a ratio below -0.005.
            var unbalancedSplitterNumeral = Convert.ToUInt16(ratio * 100);
            // With no tag the label shows both arms: ratio 0.3, splitterRatio 0 and no
            // pass-through give "Unbal. Spl. 30/70 1:1 (port)". A tag replaces the percent pair.
            var unbalancedSplitterLabel = string.IsNullOrEmpty(tag)
                ? string.Format("{0} {1}/{2}", "Unbal. Spl.", unbalancedSplitterNumeral, (100 - unbalancedSplitterNumeral))
                : "Unbal. Spl. " + tag;

            if (splitterRatio == 0)
            {
                unbalancedSplitterLabel += " 1:1";
            }
            else 
            { 
                unbalancedSplitterLabel += string.Format(" 1:{0}", splitterRatio);
            }

            if (!isSplitPassThru)
            {
                unbalancedSplitterLabel += " (port)";
            }

            return unbalancedSplitterLabel;
        }

        public static string GetElementType(LinkElement element, bool isAppendAOrBDetails)
        {
            var elementTypeString = string.Empty;
            var isElementTypeString = false;

            // A non-empty SubLinkElements list makes the element a group, so the type switch below
            // is skipped entirely.
            if (element.SubLinkElements.Count != 0)
            {
                elementTypeString = "Group";
                isElementTypeString = true;
            }

            if (!isElementTypeString)
            {
                // A type with no case here keeps the empty string, so the result is either empty
                // or just an end marker.
                switch (element.Type)
                {
                    case LinkElementType.Connector:
                        elementTypeString = string.IsNullOrEmpty(element.CustomElementName)
                            ? "Connector"
                            : element.CustomElementName;
                        break;
                    case LinkElementType.Splice:
                        elementTypeString = string.IsNullOrEmpty(element.CustomElementName)
                            ? "Splice"
                            : element.CustomElementName;
                        break;
                    case LinkElementType.Splitter:
                        // A custom name replaces the whole label, so no ratio is shown for a named
                        // splitter.
                        elementTypeString = string.IsNullOrEmpty(element.CustomElementName)
                            ? "Splitter" + " " + GetSplitterRatio(element.SplitterRatio, element.TwoByNSplitter)
                            : element.CustomElementName;
                        break;
                    case LinkElementType.OutOfRange:
                        elementTypeString = "Out of range";
                        break;
                    case LinkElementType.Macrobend:
                        elementTypeString = "Macrobend";
                        break;
                    case LinkElementType.Fault:
                        elementTypeString = "Fault";
                        break;
                    case LinkElementType.Switch:
                        elementTypeString = "Switch";
                        break;
                    case LinkElementType.Coupler:
                    // OpticalReturnLoss falls through and shares the Coupler label.
                    case LinkElementType.OpticalReturnLoss:
                        elementTypeString = "Coupler";
                        break;
                    case LinkElementType.UnbalancedSplitter:
                        elementTypeString = GetUnbalancedSplitterElementType(element.Tag, element.Ratio, element.SplitterRatio, element.UnbalancedSplitterPassThru);
                        break;
                }
            }
            if (isAppendAOrBDetails)
            {
                // The single & evaluates both checks every time. An element that is both start and
                // end skips the first two branches and gets " (A B)" only when its Status equals
                // exactly LinkStart | LinkEnd.
                if (OtdrOlmSummaryInformation.IsLinkStartElement(element) & !OtdrOlmSummaryInformation.IsLinkEndElement(element))
                    elementTypeString += " (A)";
                else if (OtdrOlmSummaryInformation.IsLinkEndElement(element) & !OtdrOlmSummaryInformation.IsLinkStartElement(element))
                    elementTypeString += " (B)";
                else if (element.Status == (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd))
                    elementTypeString += " (A B)";
            }

            return elementTypeString;
        }

        public static string GetSplitterRatio(int splitterRatio,bool twoByNSplitter)
        {
            string splitRatio;
            // A zero ratio falls back to "2:2" for a 2xN splitter but to "1:?" otherwise. So an
            // unnamed splitter reads, for example, "Splitter 1:32" or "Splitter 1:?".
            if (twoByNSplitter)
            {
                splitRatio = splitterRatio == 0 
                                ? "2:" + "2" 
                                : "2:" + splitterRatio;
            }
            else
            {
                splitRatio =  splitterRatio == 0 
                                ? "1:" + "?" 
                                : "1:" + splitterRatio;
            }
            return splitRatio;
        }
    }
}

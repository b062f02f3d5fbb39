/*
 * Turns link-view elements from iOLM measurements into report text and flags. Two lookups read the
 * shared TargetMeasurementUtility.TargetMeasurements state: GetSelectedElement walks its linked
 * list of element nodes, and GetActualSubElementInGroup checks its reversal flags to pick a
 * group's child in the right order. The other helpers test bits in element status and span info to
 * build type labels with direction suffixes, span positions, modified flags and localized names,
 * using the splitter and direction strings from OtdrOlmConstants. GetSpanStatus carries link start
 * and end state between calls through its ref flags, so one pair of variables must be passed
 * across a run of elements.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;

namespace Ralsanex.FastReporter.OtdrOlm
{
    public static class OtdrOlmElementsOperations
    {
        public static IElement GetSelectedElement(int measureIndex, int elementIndexToBeSelected)
        {
            ElementNode node = TargetMeasurementUtility.TargetMeasurements.LinkViewSpecific.ElementsLinkedList.Head;
            IElement elementToBeSelected = null;
            // Walks the nodes from Head. In each node only the first element of the measurement
            // pair at measureIndex is compared, because a mismatch breaks out to the next node.
            // For example, with target 4, a node whose first such element has index 3 is skipped
            // even if a later one has index 4. Returns null if no node matches.
            do
            {
                // measureIndex is the pair's position in MeasurementPairs, found with IndexOf for
                // every element checked.
                foreach (var element in node.Value.Where(item => TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.IndexOf(item.MeasurementPair) == measureIndex).ToList())
                {
                    if (element.FiberElementDetails.Index != elementIndexToBeSelected)
                    {
                        break;
                    }
                    elementToBeSelected = element as IElement;
                    return elementToBeSelected;
                }
                node = node.Next;
            }
            while (node != null);
            return elementToBeSelected;
        }

        public static bool IsLinkEndElement(BaseLinkElement element)
        {
            // True whenever the LinkEnd bit is set, whatever other status bits are set.
            return ((int)element.Status & (int)LinkElementStatus.LinkEnd) != 0;
        }

        /// <summary>
        /// Gets span status
        /// </summary>
        /// <param name="isSetLinkStart"></param>
        /// <param name="isSetLinkEnd"></param>
        /// <param name="elementDetails"></param>
        /// <returns></returns>
        public static string GetSpanStatus(ref bool isSetLinkStart, ref bool isSetLinkEnd, LinkElement elementDetails)
        {
            // LinkEnd wins over LinkStart when both bits are set, because it is checked second.
            // The ref flags are only ever set to true here, so callers must reset them before a
            // new link. Trace: a start element gives LinkStart, the next plain element OnLink, the
            // end element LinkEnd, and any plain element after it NotOnLink, since isSetLinkEnd
            // stays true.
            string status = string.Empty;
            if (((int)elementDetails.Status & (int)LinkElementStatus.LinkStart) == (int)LinkElementStatus.LinkStart)
            {
                isSetLinkStart = true;
                status = OtdrOlmConstants.LINK_START;
            }
            if (((int)elementDetails.Status & (int)LinkElementStatus.LinkEnd) == (int)LinkElementStatus.LinkEnd)
            {
                isSetLinkEnd = true;
                status = "LinkEnd";
            }

            // If the link start is defined and the link end is not defined , it is on Link
            if (isSetLinkStart && !isSetLinkEnd)
            {
                if (string.IsNullOrEmpty(status))
                {
                    status = "OnLink";
                }
            }
            else if (string.IsNullOrEmpty(status))
            {
                status = "NotOnLink";
            }

            return status;
        }

        /// <summary>
        /// Gets element type
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static string GetElementType(IElement element)
        {
            // Starts from the enum name. Unbalanced splitters replace it entirely, and splitters
            // append a space plus the text from ElementOperations.GetSplitterRatio. Sub-elements
            // are then indented, and the direction suffix is added last, so a sub-element splitter
            // seen in both directions reads "   + Splitter ... (A B)".
            string elementType = element.Type.ToString();
            if (element.Type == ElementType.UnbalancedSplitter)
            {
                elementType = ElementOperations.GetUnbalancedSplitterElementType(element.Tag, element.Ratio, element.SplitterRatio, element.UnbalancedSplitterPassThru);
            }
            else if (element.Type == ElementType.Splitter)
            {
                elementType = elementType + " " + ElementOperations.GetSplitterRatio(element.SplitterRatio, element.TwoByNSplitter);
            }

            if (element.IsSubElement)
            {
                elementType = "   + " + elementType;
            }

            // Both bits are tested first so an element seen in both directions gets " (A B)"
            // rather than " (A)".
            if ((((int)element.SpanInfo & (int)SpanInfo.FromAToB) == (int)SpanInfo.FromAToB)
                &&
                (((int)element.SpanInfo & (int)SpanInfo.FromBToA) == (int)SpanInfo.FromBToA))
            {
                elementType += OtdrOlmConstants.OLM_REPORT_LINK_ELEMENT_AB;
            }
            else if (((int)element.SpanInfo & (int)SpanInfo.FromAToB) == (int)SpanInfo.FromAToB)
            {
                elementType += OtdrOlmConstants.OLM_REPORT_LINK_ELEMENT_A;
            }
            else if (((int)element.SpanInfo & (int)SpanInfo.FromBToA) == (int)SpanInfo.FromBToA)
            {
                elementType += OtdrOlmConstants.OLM_REPORT_LINK_ELEMENT_B;
            }

            return elementType;
        }

        /// <summary>
        /// Gets element modified status
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static bool GetElementModifiedStatus(LinkElement element)
        {
            bool isModified = false;
            // The AXS check is a substring test on the status text, not a bit test; Changed or
            // Hidden also mark the element as modified.
            if (element.Status.ToString().Contains(LinkElementStatus.AXS.ToString())
                ||
                element.Changed
                ||
                element.Hidden)
            {
                isModified = true;
            }

            return isModified;
        }

        /// <summary>
        /// Gets element modified status
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static bool GetElementModifiedStatusForSubLinkElement(SubLinkElement element)
        {
            // Applies the same rule as GetElementModifiedStatus to a SubLinkElement.
            bool isModified = false;
            if (element.Status.ToString().Contains(LinkElementStatus.AXS.ToString())
                ||
                element.Changed
                ||
                element.Hidden)
            {
                isModified = true;
            }

            return isModified;
        }

        /// <summary>
        /// Gets Element name
        /// </summary>
        /// <param name="linkElement"></param>
        /// <returns></returns>
        public static string GetElementName(BaseLinkElement linkElement)
        {
            // Connector, splice, splitter, unbalanced splitter and coupler use a non-empty custom
            // name in place of the resource text; the other kinds always use resource text.
            string elementname;
            switch (linkElement.Type)
            {
                case LinkElementType.Connector:
                    elementname = string.IsNullOrEmpty(linkElement.CustomElementName) ? Properties.Resources.ElementType_Connector : linkElement.CustomElementName;
                    break;

                case LinkElementType.Macrobend:
                    elementname = Properties.Resources.ELEMENTTYPE_MICROBEND;
                    break;

                case LinkElementType.OutOfRange:
                    elementname = Properties.Resources.ElementType_OutOfRange;
                    break;

                case LinkElementType.Splice:
                    elementname = string.IsNullOrEmpty(linkElement.CustomElementName) ? Properties.Resources.ElementType_Splice : linkElement.CustomElementName;
                    break;

                case LinkElementType.Splitter:
                    // Without a custom name, a splitter gets the resource text plus
                    // GetSplitterRatio: ratio 8 on a two-by-N splitter appends " 2:8".
                    elementname = string.IsNullOrEmpty(linkElement.CustomElementName) ? string.Format("{0} {1}", Properties.Resources.ElementType_Splitter, GetSplitterRatio(linkElement.SplitterRatio, linkElement.TwoByNSplitter)) : linkElement.CustomElementName;
                    break;

                case LinkElementType.Unknown:
                    elementname = Properties.Resources.Unknown;
                    break;

                case LinkElementType.Unexpected:
                    elementname = Properties.Resources.Fault;
                    break;

                case LinkElementType.UnbalancedSplitter:
                    elementname = string.IsNullOrEmpty(linkElement.CustomElementName) ? Properties.Resources.UnbalancedSplitter : linkElement.CustomElementName;
                    break;

                case LinkElementType.Switch:
                    elementname = Properties.Resources.Switch;
                    break;

                case LinkElementType.Coupler:
                    elementname = string.IsNullOrEmpty(linkElement.CustomElementName) ? Properties.Resources.Coupler : linkElement.CustomElementName;
                    break;

                // Unlisted types share the Unknown resource text, as LinkElementType.Unknown does.
                default:
                    elementname = Properties.Resources.Unknown;
                    break;

            }
            return elementname;
        }

        public static string GetElementNameForAxsMeasurement(BaseLinkElement linkElement)
        {
            // Ignores custom names. Types other than the five listed give an empty string, whereas
            // GetElementName falls back to Unknown.
            switch (linkElement.Type)
            {
                case LinkElementType.Connector:
                    return Properties.Resources.ElementType_Connector;
                case LinkElementType.Splice:
                    return Properties.Resources.ElementType_Splice;
                case LinkElementType.Macrobend:
                    return Properties.Resources.ELEMENTTYPE_MICROBEND;
                case LinkElementType.OutOfRange:
                    return Properties.Resources.ElementType_OutOfRange;
                case LinkElementType.Splitter:
                    return string.Format("{0} {1}", Properties.Resources.ElementType_Splitter, GetSplitterRatio(linkElement.SplitterRatio, linkElement.TwoByNSplitter));
                default:
                    return string.Empty;
            }
        }

        public static string GetSplitterRatio(int splitterRatio, bool isTwoByNSplitter)
        {
            // A ratio of 0 gives "1:?" whatever isTwoByNSplitter is; otherwise 8 gives "1:8", or
            // "2:8" for a two-by-N splitter.
            if (splitterRatio == 0)
            {
                return OtdrOlmConstants.SPLITTER_LOSS_RATIO + "?";
            }
            else
            {
                return (isTwoByNSplitter ? OtdrOlmConstants.SPLITTER_LOSS_RATIO_2_N : OtdrOlmConstants.SPLITTER_LOSS_RATIO) + splitterRatio;
            }
        }

        /// <summary>
        /// Checks whether to match elements by type or not based the user selection and number of measurements
        /// </summary>
        /// <param name="selectedOlmMeasurements"></param>
        /// <param name="properties"></param>
        /// <returns></returns>
        public static bool CheckConditionForMatchByMethod(List<IMeasurement> selectedOlmMeasurements, Interfaces.IOtdrOlmProperties properties)
        {
            // True when one measurement is selected, the selection zone is TABLE, or matching is
            // by position. Because || short-circuits, the model is not queried when exactly one
            // measurement is selected.
            if ((selectedOlmMeasurements.Count == 1) || ((ElementSectionManagementModel.CreateInstance()).SelectionZone == SelectionZone.TABLE) || (properties.ElementMatchingMethod == MatchingType.ByPosition))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// iOLM Span: Gets the actual child element element in group element, basd on the direction info.
        /// iOLM SP 4.X.X : To get correct position of group elements we need to take element position in group based on A or B devices connected in measurement 
        /// when B--A Measurement A to B elements should be as is, B to A Measurement all elements should be in reverse.
        /// Start element should be as is and corresponding element should be returned.
        /// For elements inside the group, get actual element using 
        /// Index stored in baselinkelement position only points to iolm collected points, which are two or more points in scattering mode.
        /// For SP 4.x.x even axs measurement we do multi wavelength matching and hence it is not same as collected points.
        /// </summary>
        /// <returns> Base link element </returns>
        public static BaseLinkElement GetActualSubElementInGroup(IElement element)
        {
            // Stays null for elements that are not sub-elements.
            BaseLinkElement actualElement = null;
            if (element.IsSubElement)
            {
                int subElementindex = element.ActualSubElementIndexInGroup;
                if (TargetMeasurementUtility.TargetMeasurements != null)
                {
                    // The index is mirrored when an A-to-B primary measurement has its BA elements
                    // reverted, or when all elements are reverted: with 5 children, index 1
                    // becomes 5 - 1 - 1 = 3. No mirroring happens when TargetMeasurements is null.
                    if ((element.MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.AB && TargetMeasurementUtility.TargetMeasurements.BALinkElementReverted) || TargetMeasurementUtility.TargetMeasurements.AllLinkElementReverted)
                    {
                        subElementindex = (element.GroupElement.SubLinkElements.Count - element.ActualSubElementIndexInGroup) - 1;
                    }
                }
                // A group with no children returns the group element itself.
                if (element.GroupElement.SubLinkElements.Count > 0) //if subelements exists
                {
                    actualElement = element.GroupElement.SubLinkElements[subElementindex];
                }
                else
                {
                    actualElement = element.GroupElement;
                }
            }
            return actualElement;
        }
    }
}

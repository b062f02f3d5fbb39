/*
 * Works out, for link view elements, the fiber section that comes before them when the link is
 * shown reversed. Both methods look for the nearest element that is not hidden and comes later in
 * the list's original order, then read that element's previous fiber section. Sub-elements are
 * resolved through their group element. The first method stores the found length, or NaN, on the
 * element. The second returns the section object, or null, and reverses the passed list in place.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    internal class SectionLength
    {
        /// <summary>
        /// A sub-element that is not the last merged one reads the next sub-element in its group.
        /// The last sub-element in a group, and any top-level element, instead use the next
        /// non-hidden link element after their group or original element. The length stays NaN when
        /// nothing qualifies, including a top-level element that is last in the list or a last
        /// merged sub-element. The result is always stored as a DataEntity.
        /// </summary>
        internal static void GetPreviousSectionLengthForReverse(IElement element, List<Ralsanex.Olm.LinkElement> linkelements)
        {
            double sectionLength = double.NaN;

            int indexInGroup;

            if (element.IsSubElement)
            {
                if (!element.LastMergedElement)
                {
                    if (element.ActualSubElementIndexInGroup != element.GroupElement.SubLinkElements.Count - 1)
                    {
                        SubLinkElement nextSubElement = element.GroupElement.SubLinkElements[element.ActualSubElementIndexInGroup + 1];
                        if (nextSubElement.PreviousFiberSectionVisible != null)
                        {
                            sectionLength = nextSubElement.PreviousFiberSectionVisible.Length;
                        }
                    }
                    else
                    {
                        indexInGroup = linkelements.IndexOf(element.GroupElement);
                        Ralsanex.Olm.LinkElement item = linkelements[indexInGroup + 1];
                        if (item.Hidden)
                        {
                            // Walks forward until it finds a non-hidden element. If every later
                            // element is hidden, the loop ends on the last element of the list and
                            // that one is used.
                            for (int i = indexInGroup + 1; i < linkelements.Count - 1; i++)
                            {
                                item = linkelements[i + 1];
                                if (!item.Hidden)
                                {
                                    break;
                                }
                            }
                        }
                        if (item.PreviousFiberSectionVisible != null)
                        {
                            sectionLength = item.PreviousFiberSectionVisible.Length;
                        }
                    }
                }
            }
            else
            {
                indexInGroup = linkelements.IndexOf(element.OriginalLinkElement);
                if (indexInGroup != linkelements.Count - 1)
                {
                    Ralsanex.Olm.LinkElement nextElement = linkelements[indexInGroup + 1];
                    if (nextElement.Hidden)
                    {
                        for (int i = indexInGroup + 1; i < linkelements.Count - 1; i++)
                        {
                            nextElement = linkelements[i + 1];
                            if (!nextElement.Hidden)
                            {
                                break;
                            }
                        }
                    }
                    if (nextElement.PreviousFiberSectionVisible != null)
                    {
                        sectionLength = nextElement.PreviousFiberSectionVisible.Length;
                    }
                }
            }

            element.PreviousFiberSectionLength = new DataEntity(sectionLength);
        }

        /// <summary>
        /// Reverses the caller's list in place, so the caller sees the reversed order afterwards
        /// and a second call flips it back. It then walks toward the start of the reversed list,
        /// which means later elements in the original order, and returns the first non-hidden one's
        /// PreviousFiberSection. Example: for reversed [A, B hidden, C] and element C, the index is
        /// 2, B is skipped and A's section is returned. It returns null when the index is 0 or -1,
        /// or when every checked element is hidden.
        /// </summary>
        internal static OlmFiberSection GetPreviousSectionLengthForReverse(BaseLinkElement element, Ralsanex.Olm.LinkElement groupElement, List<Ralsanex.Olm.LinkElement> linkelements)
        {
            linkelements.Reverse();
            OlmFiberSection fiberSection = null;

            int index;

            // Sub-elements are located by their group element's position in the list.
            if (!BaseLinkElement.IsSub(element))
            {
                index = linkelements.IndexOf((Ralsanex.Olm.LinkElement)element);
            }
            else
            {
                index = linkelements.IndexOf(groupElement);
            }

            if (index > 0)
                for (int i = index; i > 0; i--)
                {
                    if (!linkelements[i - 1].Hidden)
                    {
                        fiberSection = linkelements[i - 1].PreviousFiberSection;
                        break;
                    }
                }
            return fiberSection;
        }
    }
}

/*
 * Lays out a link's elements as a row of controls on innerPanel, draws a section control and an
 * optional length label between each neighbouring pair, and works out which element or section
 * starts selected. The element chain is a circular list: every walk starts at
 * ElementsLinkedList.Head and stops when NextNode comes back to Head, so at least one node must
 * exist. Horizontal spacing comes from measured positions scaled by GetDelta and
 * GetDistanceFactorForElementPlacing, with GetNextElementLocation,
 * CalculateElementLocationAlternateFlow and CheckCloseLongDistanceElement giving candidate X
 * values. Sections are built after the element controls, because DrawLinkElementSections reads
 * their final locations. LinkElementControls and LinkElementSections share indexes, so section k
 * lies between controls k and k+1.
 */
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Kernos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace Ralsanex.Olm.UI.LinkView
{
    internal partial class LinkCompositeView : UserControl
    {
        /// <summary>
        /// Reports whether the summed widths of every element, less a 15 pixel allowance, are
        /// narrower than innerPanel. For example, three elements of 60 pixels give 180 - 15 = 165,
        /// which fits a 200 pixel panel but not a 160 pixel one.
        /// </summary>
        private bool CheckAllElementsFitInLinkView()
        {
            bool status = false;
            // Only the first entry of each node's Value is measured. The loop depends on the list
            // being circular, and an empty list fails here because Head has no value.
            ElementNode elementNode = linkViewSpecificAdaptee.ElementsLinkedList.Head;
            int totalElementWidth = 0;
            do
            {
                IBaseElement elementDetails = elementNode.Value[0];
                totalElementWidth += GetElementWidth(elementDetails);
                elementNode = elementNode.NextNode;
            } while (!ReferenceEquals(elementNode, linkViewSpecificAdaptee.ElementsLinkedList.Head));
            totalElementWidth -= 15;
            if (totalElementWidth < innerPanel.Width)
            {
                status = true;
            }
            return status;
        }

        /// <summary>
        /// Sums the widths from the given node up to the end of the circular list, adding 15 pixels
        /// after a node whose merged position is Center and 2 after any other. Two nodes of 50
        /// pixels, the first Center, give 50 + 15 + 50 + 2 = 117. If the node passed in is Head,
        /// the whole list is measured.
        /// </summary>
        private int GetLastElementWidth(ElementNode elementNode)
        {
            int lastElementWidth = 0;
            // The element is read on each pass, so each remaining node adds its own width and gap.
            do
            {
                IBaseElement elementDetails = elementNode.Value[0];
                lastElementWidth += GetElementWidth(elementDetails);
                if (elementDetails.CableElementDetails.MergedPosition == Direction.Center)
                {
                    lastElementWidth += 15;
                }
                else
                {
                    lastElementWidth += 2;
                }
                elementNode = elementNode.NextNode;
            } while (!ReferenceEquals(elementNode, linkViewSpecificAdaptee.ElementsLinkedList.Head));
            return lastElementWidth;
        }

        /// <summary>
        /// Plain sum of the first element's width over every node, with no gaps and no allowance,
        /// unlike the two methods above.
        /// </summary>
        private int GetTotalElementsWidth()
        {
            int total = 0;
            ElementNode elementNode = linkViewSpecificAdaptee.ElementsLinkedList.Head;
            do
            {
                IBaseElement elementDetails = elementNode.Value[0];
                total += GetElementWidth(elementDetails);
                elementNode = elementNode.NextNode;
            } while (!ReferenceEquals(elementNode, linkViewSpecificAdaptee.ElementsLinkedList.Head));
            return total;
        }

        /// <summary>
        /// Finds the smallest gap between positions of neighbouring nodes in list order. For
        /// positions 0, 100 and 250 it starts at 250, then takes 100 and 150, and returns 100. With
        /// a single node no pair is compared and the tail position itself is returned.
        /// </summary>
        private double GetMinDistanceBewteenTwoPositionsInEntireLink()
        {
            double minDistance = linkViewSpecificAdaptee.ElementsLinkedList.Tail.Value[0].Position.Value;

            ElementNode elementNode = linkViewSpecificAdaptee.ElementsLinkedList.Head;
            do
            {
                double position = elementNode.Value[0].Position.Value;
                // The node is advanced before its position is read. On the last pass this reads
                // Head again, so the wrapped pair is tail to head, where nextPosition - position
                // is negative. That wrapped pair is skipped, so it never becomes the minimum.
                elementNode = elementNode.NextNode;
                double nextPosition = elementNode.Value[0].Position.Value;
                if (!ReferenceEquals(elementNode, linkViewSpecificAdaptee.ElementsLinkedList.Head) && nextPosition - position < minDistance)
                {
                    minDistance = nextPosition - position;
                }
            } while (!ReferenceEquals(elementNode, linkViewSpecificAdaptee.ElementsLinkedList.Head));
            return minDistance;
        }

        /// <summary>
        /// Moves linkElementLocationX right by the scaled gap between this node and the previously
        /// placed position, and records this node's position for the next call. With a previous
        /// position of 100, a node at 300, a factor of 1, a delta of 0.5 and a mandatory gap of 20,
        /// the step is 200 * 1 * 0.5 + 20 = 120 pixels.
        /// </summary>
        private void GetNextElementLocation(
            ref int linkElementLocationX,
            ElementNode linkElementNode,
            ref double linkElementPosition,
            double delta,
            int mandatoryDifferenceBetweenTwoControls)
        {
            double distance;
            if (!double.IsNaN(linkElementNode.Value[0].Position.Value))
            {
                double distanceBetweenTwoElementsFromMeasurement = linkElementNode.Value[0].Position.Value - linkElementPosition;

                // The factor scales the measured gap down when it is short compared with the panel
                // and element count, so close elements do not take up their full share of width.
                float distanceFactor = GetDistanceFactorForElementPlacing(distanceBetweenTwoElementsFromMeasurement);

                distance = (distanceBetweenTwoElementsFromMeasurement * distanceFactor * delta) + mandatoryDifferenceBetweenTwoControls;
                linkElementPosition = linkElementNode.Value[0].Position.Value;
            }
            else
            {
                // A node without a measured position gets the last valid earlier position plus 10.
                // That value is used both as the pixel step and as the new reference position.
                distance = linkElementPosition = GetPreviousElementPositionHavingProperValue(linkElementNode) + 10;
            }
            // Negative steps are clamped to zero, so the X value never moves left. The fraction is
            // cut off when the step is cast to int.
            linkElementLocationX = linkElementLocationX + ((int)(distance < 0 ? 0 : distance));
        }

        /// <summary>
        /// Returns pixelsNeedForStandard / 2,250,000 when that ratio is at most 1, and
        /// STANDARD_DISTANCE_FACTOR when it is above 1. For example, a product of 1,125,000 gives
        /// 0.5. A zero or negative measured gap gives a factor of zero or less. The value set on
        /// the first line is always overwritten.
        /// </summary>
        private float GetDistanceFactorForElementPlacing(double distanceBetweenTwoElementsFromMeasurement)
        {
            float distanceFactor = STANDARD_DISTANCE_FACTOR;
            float pixelsNeedForStandard = (float)(innerPanel.Width * linkViewSpecificAdaptee.ElementsLinkedList.Count * STANDARD_PIXEL * distanceBetweenTwoElementsFromMeasurement);
            float lessDistance = 2250000f;
            distanceFactor = pixelsNeedForStandard / lessDistance;
            distanceFactor = distanceFactor > 1 ? STANDARD_DISTANCE_FACTOR : distanceFactor;
            return distanceFactor;
        }

        /// <summary>
        /// Pixels per unit of measured distance: the panel width divided by the tail element's
        /// position. An 800 pixel panel and a tail at 4000 give 0.2.
        /// </summary>
        private double GetDelta()
        {
            double delta = 0.0;
            // A tail position of zero is mapped to negative infinity so that it fails the check
            // below. Zero, NaN and infinite lengths all leave delta at 0, which collapses the
            // scaled distances to their fixed parts.
            double length = linkViewSpecificAdaptee.ElementsLinkedList.Tail.Value[0].Position.Value == 0 ? double.NegativeInfinity : linkViewSpecificAdaptee.ElementsLinkedList.Tail.Value[0].Position.Value;
            if (!double.IsNaN(length) && !double.IsInfinity(length))
            {
                delta = innerPanel.Width / length;
            }
            return delta;
        }

        /// <summary>
        /// An element can be selected only while elements, not sections, are the selection type. In
        /// acquisition window mode the choice and its side effects go to GetSelectedLinkElement. In
        /// any other mode the element is selected only when it was chosen during acquisition and
        /// its index equals lastLinkElementSelected.
        /// </summary>
        private bool IsElementToBeSelected(int index)
        {
            bool toBeSelected = false;
            if (visibleRange.CurrentlySelectionType == typeof(LinkElementControl))
            {
                if (linkViewSpecificAdaptee.LinkInformation.TargetMeasurementMode == TargetMode.AcquisitionWindow)
                {
                    toBeSelected = GetSelectedLinkElement(index);
                }
                else if (IsLinkElementAlreadySelectedDuringAcquisition && lastLinkElementSelected == index)
                {
                    toBeSelected = true;
                }
            }
            return toBeSelected;
        }

        /// <summary>
        /// The index passed in is that of the section's right-hand control, as
        /// DrawLinkElementSections passes it. That is why the section is matched against
        /// lastLinkElementSelected + 1, which is the section just after the last selected element.
        /// In EVENT mode the match also needs the acquisition-time section flag.
        /// </summary>
        private bool IsSectionToBeSelected(int index)
        {
            bool toBeSelected = false;
            if (visibleRange.CurrentlySelectionType == typeof(LinkElementSection) && RequiredlastLinkElementSelected)
            {
                if (linkViewSpecificAdaptee.LinkInformation.TargetMeasurementMode == TargetMode.EVENT)
                {
                    if (IsLinkElementSectionAlreadySelectedDuringAcquisition && lastLinkElementSelected + 1 == index)
                    {
                        toBeSelected = true;
                    }
                }
                else if (lastLinkElementSelected + 1 == index)
                {
                    toBeSelected = true;
                }
            }
            return toBeSelected;
        }

        /// <summary>
        /// Walks backwards from the given node and returns the first previous position that is not
        /// NaN, truncated to an int, or 0 when none is found before the walk reaches Head. With
        /// positions 120, NaN and then the current node, it skips the NaN and returns 120.
        /// </summary>
        private int GetPreviousElementPositionHavingProperValue(ElementNode linkElementNode)
        {
            int position = 0;
            do
            {
                // Head's own position is still checked, because it is read as the previous node of
                // the second node before the loop stops at Head.
                if (linkElementNode.PreviousNode != null)
                {
                    if (!double.IsNaN(linkElementNode.PreviousNode.Value[0].Position.Value))
                    {
                        position = (int)linkElementNode.PreviousNode.Value[0].Position.Value;
                        break;
                    }
                    linkElementNode = linkElementNode.PreviousNode;
                }
            } while (!ReferenceEquals(linkElementNode, linkViewSpecificAdaptee.ElementsLinkedList.Head));
            return position;
        }

        /// <summary>
        /// Does the same walk over the built controls. It starts at index - 1 and goes down to
        /// control 0, so index must be at least 1. It returns 0 when every earlier position is NaN.
        /// </summary>
        private int GetPreviousElementPositionHavingProperValue(int index)
        {
            int position = 0;
            do
            {
                if (!double.IsNaN(LinkElementControls[index - 1].Elements[0].Position.Value))
                {
                    position = (int)LinkElementControls[index - 1].Elements[0].Position.Value;
                    break;
                }
                index--;
            } while (index > 0);
            return position;
        }

        /// <summary>
        /// Decides selection for one element index and, for the element it selects, writes the
        /// index to visibleRange.SelectedIndex. A stored index that is still within the list
        /// selects that element. A stored index past the end of the list, or no stored requirement
        /// at all, falls back to element 0 and resets lastLinkElementSelected to 0.
        /// </summary>
        private bool GetSelectedLinkElement(int index)
        {
            bool selected = false;
            if (RequiredlastLinkElementSelected)
            {
                if (lastLinkElementSelected < linkViewSpecificAdaptee.ElementsLinkedList.Count)
                {
                    if (index == lastLinkElementSelected)
                    {
                        selected = true;
                        visibleRange.SelectedIndex = lastLinkElementSelected;
                    }
                }
                else if (index == 0)
                {
                    selected = true;
                    visibleRange.SelectedIndex = lastLinkElementSelected = 0;
                }
            }
            else if (index == 0)
            {
                selected = true;
                visibleRange.SelectedIndex = lastLinkElementSelected = 0;
            }
            return selected;
        }

        /// <summary>
        /// Builds one section per neighbouring pair of element controls, so n controls give n - 1
        /// sections. Each section runs from just after the left control's picture to the right
        /// control's X. The sections are added to LinkElementSections in control order.
        /// </summary>
        private void DrawLinkElementSections()
        {
            foreach (LinkElementControl linkElementControl in LinkElementControls)
            {
                // IndexOf returns the position of this control. The next line increments it so
                // that index names the right-hand control.
                int index = LinkElementControls.IndexOf(linkElementControl);
                if ((index = index + 1) < LinkElementControls.Count)
                {
                    LinkElementControl linkElementControl2 = LinkElementControls[index];
                    if (linkElementControl2 != null)
                    {
                        int top;
                        int left;
                        var location3 = linkElementControl2.Location;
                        int distance;
                        // The picture inside a control is taken as 64 pixels wide in Large size
                        // and 41 in other sizes, and expandable controls add ExpandableWidth + 2.
                        // For example, a Large non-expandable control at X 100 with its neighbour
                        // at X 250 gives left = 164 and distance = 250 - 164 + 6 = 92.
                        if (ElementDisplaySize == ElementSize.Large)
                        {
                            if (linkElementControl.Expandable)
                            {
                                top = linkElementControl2.CentreOfPictureBoxY + linkElementControl2.Top;
                                left = linkElementControl.Location.X + 64 + linkElementControl.ExpandableWidth + 2;
                            }
                            else
                            {
                                left = linkElementControl.Location.X + 64;
                                top = linkElementControl2.CentreOfPictureBoxY + linkElementControl2.Top - 5;
                            }
                            distance = location3.X - left + 6;
                        }
                        else if (linkElementControl.Expandable)
                        {
                            top = linkElementControl2.BoxLocationY;
                            left = linkElementControl.Location.X + 41 + linkElementControl.ExpandableWidth + 2;
                            distance = location3.X - left + 2;
                        }
                        else
                        {
                            top = linkElementControl2.CentreOfPictureBoxY + linkElementControl2.Top - 7;
                            left = linkElementControl.Location.X + 41;
                            distance = location3.X - left + 5;
                        }
                        LinkElementSection linkElementSection;
                        LinkElementSectionLength linkElementSectionLength;
                        // When either control has no Elements list, the section and its length
                        // label are built from the single Element of each control; otherwise they
                        // are built from the lists.
                        if (linkElementControl.Elements == null || linkElementControl2.Elements == null)
                        {
                            linkElementSection = new LinkElementSection(linkElementControl.Element, linkElementControl2.Element);
                            if (linkElementControl.Expandable)
                            {
                                linkElementSection.Height = 43;
                            }
                            linkElementSectionLength = new LinkElementSectionLength(linkElementControl2.Element, distanceUnit);
                        }
                        else
                        {
                            linkElementSection = new LinkElementSection(linkElementControl.Elements, linkElementControl2.Elements);
                            if (linkElementControl.Expandable)
                            {
                                linkElementSection.Height = 43;
                            }
                            linkElementSectionLength = new LinkElementSectionLength(linkElementControl2.Elements, distanceUnit);
                        }
                        linkElementSection.ShowLinkElementTooltip = ShowLinkElementTooltip;
                        linkElementSection.ElementSize = linkElementControl.ElementSize;
                        linkElementSection.CurrentExpanded = linkElementControl.Expandable;
                        linkElementSection.ScrollingSupported = ScrollingSupported;
                        bool selected = IsSectionToBeSelected(index);
                        linkElementSectionLength.ScrollingSupported = ScrollingSupported;
                        linkElementSectionLength.ElementSize = linkElementControl.ElementSize;
                        // When both controls belong to the same merged group (checked on Elements)
                        // or the same fiber group (checked on Element), the section is disabled
                        // and no length label is created for it.
                        bool injectPortA = linkElementControl.Elements != null && linkElementControl.Elements[0].MergedGroupIndex != -1 && linkElementControl2.Elements[0].MergedGroupIndex != -1 && linkElementControl.Elements[0].MergedGroupIndex == linkElementControl2.Elements[0].MergedGroupIndex;
                        bool injectPortB = linkElementControl.Element != null && linkElementControl.Element.FiberElementDetails.GroupIndex != -1 && linkElementControl2.Element.FiberElementDetails.GroupIndex != -1 && linkElementControl.Element.FiberElementDetails.GroupIndex == linkElementControl2.Element.FiberElementDetails.GroupIndex;
                        if (injectPortA || injectPortB)
                        {
                            linkElementSection.Enabled = false;
                        }
                        else
                        {
                            int left2;
                            int distance2;
                            IBaseElement element;
                            bool subElementLast = (element = linkElementControl.Element) != null && element.IsSubElement && linkElementControl.Element.SubElementIndexInGroup == linkElementControl.Element.GroupElementSubLinkElementsCount - 1;
                            ElementList elements;
                            bool subElementLast2 = (elements = linkElementControl.Elements) != null && elements.HasSubElement && linkElementControl.Elements[0].SubElementIndexInGroup == linkElementControl.Elements[0].GroupElementSubLinkElementsCount - 1;
                            // When the left control is the last sub-element of its group, the
                            // length label starts 20 pixels further right and is 20 pixels
                            // narrower.
                            if (subElementLast || subElementLast2)
                            {
                                left2 = left + 20;
                                distance2 = distance - 20;
                            }
                            else
                            {
                                left2 = left;
                                distance2 = distance;
                            }
                            // The label has a minimum width of 60 pixels in Large size and 40
                            // otherwise. A label that is too short is widened and moved left by
                            // half the shortfall, so it stays centred. For example, a width of 30
                            // in Lite size moves 5 pixels left and becomes 40 wide.
                            if (ElementDisplaySize == ElementSize.Large)
                            {
                                if (distance2 < 60)
                                {
                                    left2 -= (60 - distance2) / 2;
                                    distance2 = 60;
                                }
                            }
                            else if (distance2 < 40)
                            {
                                left2 -= (40 - distance2) / 2;
                                distance2 = 40;
                            }
                            AddSectionLengthContol(linkElementControl, linkElementSectionLength, left2, location3, distance2);
                        }
                        // The section itself keeps the unadjusted left and distance values. The
                        // label adjustments above apply only to the label.
                        linkElementSection.Location = new Point(left, top);
                        linkElementSection.Width = distance;
                        linkElementSection.BackColor = this.backGroundColor;
                        RegisterFiberSectionEvents(linkElementSection);
                        innerPanel.Controls.Add(linkElementSection);
                        LinkElementSections.Add(linkElementSection);
                        linkElementSection.TabStop = false;
                        // The selection state is applied after the section is added to the panel.
                        // DesignSection and BringToFront then follow, so the section is drawn
                        // above the element controls it overlaps.
                        linkElementSection.Selected = selected;
                        linkElementSection.DesignSection(Direction.None);
                        linkElementSection.BringToFront();
                    }
                }
            }
        }

        /// <summary>
        /// Places a section length label. In Large size it goes on a fixed row 45 pixels below the
        /// control's vertical centre and is 5 pixels narrower than the width passed in. In other
        /// sizes it goes 5 pixels below the picture centre of the left control and uses the full
        /// width. The label is added to linkElementSectionLengths, and its visibility follows
        /// showLinkElementSectionLength.
        /// </summary>
        private void AddSectionLengthContol(LinkElementControl current, LinkElementSectionLength sectionLength, int locationX, Point nextLocation, int width)
        {
            int locationXL = locationX;
            if (current.ElementSize == ElementSize.Large)
            {
                var y = this.ClientSize.Height / 2 + 45;
                sectionLength.Location = new Point(locationXL, y);
                // When the label row fits inside pnlLeft, the caption and unit labels move onto
                // that row; otherwise they are pinned to the bottom of pnlLeft so they stay
                // visible.
                if (pnlLeft.Height >= sectionLength.Location.Y + sectionLength.Height)
                {
                    lblLength.Location = new Point(lblLength.Location.X, y);
                    lblDistanceUnitForSectionLength.Location = new Point(lblDistanceUnitForSectionLength.Location.X, y);
                }
                else
                {
                    lblLength.Location = new Point(lblLength.Location.X, pnlLeft.Height - (lblLength.Height));
                    lblDistanceUnitForSectionLength.Location = new Point(lblDistanceUnitForSectionLength.Location.X, pnlLeft.Height - (lblDistanceUnitForSectionLength.Height));
                }
                sectionLength.Width = width - 5;
            }
            else
            {
                var y = current.CentreOfPictureBoxY + current.Top + 5;
                sectionLength.Location = new Point(locationXL, y);
                sectionLength.Width = width;
            }
            sectionLength.TabStop = false;
            sectionLength.BringToFront();
            innerPanel.Controls.Add(sectionLength);
            linkElementSectionLengths.Add(sectionLength);
            // Handlers are removed first and attached again only when scrolling is supported, so a
            // label without scrolling has none of these handlers.
            UnRegisterLinkElementSectionLengthEvents(sectionLength);
            if (ScrollingSupported)
            {
                RegisterLinkElementSectionLengthEvents(sectionLength);
            }
            sectionLength.Visible = showLinkElementSectionLength;
        }

        /// <summary>
        /// The last element is left where it is; any other element goes through the long-gap check.
        /// </summary>
        private int CheckCloseLongDistanceElement(
           int linkElementLocationX,
           LinkElementControl linkElement,
           bool isLastEleemnt,
           int totalLinkElementsCount)
        {
            int locationX = linkElementLocationX;
            if (!isLastEleemnt )
            {
                locationX = CheckCloseLongDistanceElement(linkElementLocationX, linkElement, totalLinkElementsCount);
            }
            return locationX;
        }

        /// <summary>
        /// Shortens a gap between the proposed X and the right edge of the given control when the
        /// gap exceeds LONG_DISTANCE_ELEMENT_CHECK. The new X becomes that right edge plus one
        /// third of the panel width, when the gap also exceeds TOOLONG_DISTANCE_ELEMENT_CHECK and
        /// there are exactly three controls, or plus one fifth of the width in every other such
        /// case. On a 600 pixel panel these are 200 and 120 pixels.
        /// </summary>
        private int CheckCloseLongDistanceElement(
            int linkElementLocationX,
            LinkElementControl linkElement,
            int totalLinkElementsCount)
        {
            var distance = linkElementLocationX - linkElement.Right;
            if (distance > LONG_DISTANCE_ELEMENT_CHECK)
            {
                int factor = distance / 20;
                if (distance > TOOLONG_DISTANCE_ELEMENT_CHECK && totalLinkElementsCount == 3)
                {
                    // The multiplication happens before the integer division, so the result is cut
                    // off only once.
                    factor = innerPanel.Width * 200 / 600;
                }
                else if (distance > LONG_DISTANCE_ELEMENT_CHECK || totalLinkElementsCount == 3)
                {
                    factor = innerPanel.Width * 120 / 600;
                }
                linkElementLocationX = linkElement.Right + factor;
            }
            return linkElementLocationX;
        }
        /// <summary>
        /// Creates one element control through the builder and director, then registers its events
        /// and appends it to both innerPanel and LinkElementControls. That append order sets the
        /// indexes used for sections, selection and scrolling. A multi-measurement target uses the
        /// detailed builder with the merged display direction for this node; a single measurement
        /// uses the short constructor.
        /// </summary>
        private LinkElementControl BuildLinkElement(
            bool linkElementSelected,
            ElementNode linkElementNode,
            LinkELementBuildDirector linkElementBuildDirector, Dictionary<int, Direction> indexDisplayMergedPosition)
        {
            ILinkElementBuilder builder = null;

            if (targetMultiMeasurement != null)
            {
                Direction direction = Direction.None;
                // If the dictionary is null, the direction stays None.
                indexDisplayMergedPosition?.TryGetValue(linkElementNode.Value.Index, out direction);
                builder = new LinkElementBuilder(
                    targetMultiMeasurement,
                    linkElementNode.Value,
                    linkElementSelected,
                    distanceUnit,
                    ElementDisplaySize,
                    ShowElementNumber,
                    DisplayElementPosition,
                    ShowElementOccurence,
                    false,
                    50, false, direction, backGroundColor);
            }
            else
            {
                builder = new LinkElementBuilder(
                    linkElementNode.Value,
                    linkElementSelected,
                    distanceUnit,
                    DisplayElementPosition,
                    targetMeasurement.AllLinkElementReverted,
                    ShowElementNumber);
            }
            // Construct must run before GetLinkElement, because it carries out the build steps on
            // the builder.
            linkElementBuildDirector.Construct(builder);
            var linkElement = builder.GetLinkElement();
            linkElement.ShowLinkElementTooltip = ShowLinkElementTooltip;
            linkElement.ScrollingSupported = ScrollingSupported;
            linkElement.ShowElementNumber = ShowElementNumber;
            linkElement.ShowElementOccurence = ShowElementOccurence;
            RegisterLinkElementEvents(linkElement);
            innerPanel.Controls.Add(linkElement);
            LinkElementControls.Add(linkElement);
            return linkElement;
        }
        /// <summary>
        /// Sets only the vertical placement; X comes from the caller. In Lite size the control sits
        /// 30 pixels above the vertical centre, or 45 pixels when element numbers are shown, and
        /// never above the top edge. In other sizes it sits at y = 10 when numbers are shown,
        /// otherwise 45 pixels above the centre.
        /// </summary>
        private void SetLinkElementLocation(int linkElementLocationX, LinkElementControl linkElement)
        {
            if (linkElement != null)
            {
                if (ElementDisplaySize == ElementSize.Lite)
                {
                    var y = this.ClientSize.Height / 2 - 30;
                    if (linkElement.ShowElementNumber)
                    {
                        y = this.ClientSize.Height / 2 - 45;
                    }
                    if (y < 0)
                    {
                        y = 0;
                    }
                    linkElement.Location = new Point(linkElementLocationX, y);
                }
                else
                {
                    if (ShowElementNumber)
                    {
                        linkElement.Location = new Point(linkElementLocationX, 10);
                    }
                    else
                        linkElement.Location = new Point(linkElementLocationX, this.ClientSize.Height / 2 - 45);
                }
            }
        }

        /// <summary>
        /// When the last control runs past innerPanel's right edge, it is pinned to that edge and
        /// every control between the first and the last moves left by the same amount. The first
        /// control stays put. For example, a last control at X 900 and 80 pixels wide, against a
        /// right edge of 950, moves to X 870, so diff is 30.
        /// </summary>
        private void EnsureLinkElementsWithinVisibleRange()
        {
            if (LinkElementControls.Count > 0)
            {
                LinkElementControl lastLinkElement = LinkElementControls[LinkElementControls.Count - 1];
                if (lastLinkElement.Right > innerPanel.Right)
                {
                    var lastXLocation = lastLinkElement.Location.X;
                    lastLinkElement.Location = new Point(innerPanel.Right - lastLinkElement.Width, lastLinkElement.Location.Y);
                    var diff = lastXLocation - lastLinkElement.Location.X;
                    // With two controls or fewer, only the last control is moved.
                    if (LinkElementControls.Count > 2)
                    {
                        for (int index = LinkElementControls.Count - 2; index >= 1; index--)
                        {
                            LinkElementControl linkElement = LinkElementControls[index];
                            linkElement.Location = new Point(linkElement.Location.X - diff, linkElement.Location.Y);
                            if (index == 1)
                            {
                                LinkElementControl firstLinkElement = LinkElementControls[0];
                                // The moves can push the second control under the first, so a pass
                                // from left to right pushes every control clear of the one before
                                // it. Sub-elements of the same merged group overlap by 2 pixels;
                                // all other neighbours keep a 14 pixel gap.
                                if (firstLinkElement.Right + 14 > linkElement.Left)
                                {
                                    for (int secndLoopIndex = 1; secndLoopIndex < LinkElementControls.Count; secndLoopIndex++)
                                    {
                                        LinkElementControl secondLinkELement = LinkElementControls[secndLoopIndex];
                                        LinkElementControl firstLoopLinkELement = null;
                                        if (secndLoopIndex - 1 >= 0)
                                        {
                                            firstLoopLinkELement = LinkElementControls[secndLoopIndex - 1];
                                        }
                                        if (firstLoopLinkELement != null && firstLoopLinkELement.Right + 14 > secondLinkELement.Left)
                                        {
                                            if (firstLoopLinkELement.Elements[0].IsSubElement && secondLinkELement.Elements[0].IsSubElement && firstLoopLinkELement.Elements[0].MergedGroupIndex == secondLinkELement.Elements[0].MergedGroupIndex)
                                            {
                                                secondLinkELement.Location = new Point(firstLoopLinkELement.Right - 2, secondLinkELement.Location.Y);
                                            }
                                            else
                                            {
                                                secondLinkELement.Location = new Point(firstLoopLinkELement.Right + 14, secondLinkELement.Location.Y);
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places an element directly at position * delta, measured from the panel's left, rather
        /// than stepping from the previous element. When that leaves less than 3 pixels after the
        /// given control, the element goes 3 pixels past that control's right edge instead. A
        /// position of 500 with a delta of 0.2 gives 100, which becomes 123 if the control ends at
        /// 120.
        /// </summary>
        private int CalculateElementLocationAlternateFlow(
            int linkElementLocationX,
            double delta,
            ElementNode linkElementNode,
            LinkElementControl linkElement)
        {
            linkElementLocationX = (int)(linkElementNode.Value[0].Position.Value * delta);
            if (linkElementLocationX + 3 <= linkElement.Right)
            {
                linkElementLocationX = linkElement.Left + linkElement.Width + 3;
            }
            return linkElementLocationX;
        }

        /// <summary>
        /// The same index selects a control or a section depending on the current selection type,
        /// because section k follows control k. An index past the end of the relevant list does
        /// nothing.
        /// </summary>
        private void ScrollCurrentSelectedLinkElement(int currentSelectedLinkElementIndex)
        {
            if (visibleRange.CurrentlySelectionType == typeof(LinkElementControl))
            {
                if (currentSelectedLinkElementIndex < LinkElementControls.Count)
                {
                    LinkElementControl selectedLinkELement = LinkElementControls[currentSelectedLinkElementIndex];
                    if (selectedLinkELement != null)
                    {
                        ScrollIntoViewDefaultBehaviour(selectedLinkELement);
                    }
                }
            }
            else
            {
                if (currentSelectedLinkElementIndex < LinkElementSections.Count)
                {
                    LinkElementSection selectedLinkELementSection = LinkElementSections[currentSelectedLinkElementIndex];
                    if (selectedLinkELementSection != null)
                    {
                        ScrollIntoViewDefaultBehaviour(selectedLinkELementSection);
                    }
                }
            }
        }
    }
}

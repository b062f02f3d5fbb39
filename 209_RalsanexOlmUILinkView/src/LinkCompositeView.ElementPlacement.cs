/*
 * Places link element controls left to right on a scrollable inner panel, turning each element's
 * measured position into a pixel x coordinate. The placement methods walk the element nodes from
 * Head through NextNode until the walk returns to Head. Each visited node gets one
 * LinkElementControl built through LinkELementBuildDirector and added to LinkElementControls.
 * Later passes, such as resizing, section resizing and realignment, move those controls by list
 * index, so they expect the list to hold the built controls in link order. Cable sub-elements in
 * the same group or merged group are placed touching or overlapping, while other neighbours keep a
 * fixed pixel gap. The static helpers inspect a node and its neighbours to flag when expansion is
 * required, and to assign Left, None or Right merged positions across a span group, writing
 * results through ref parameters and a shared index-to-direction dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Kernos;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Point = System.Drawing.Point;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using System.Windows.Forms.VisualStyles;

namespace Ralsanex.Olm.UI.LinkView
{
    internal partial class LinkCompositeView : UserControl
    {
        /// <summary>
        /// Decides whether the current node and the next node need expansion, using data gathered
        /// from the current, previous and next nodes. Expansion is flagged in three cases. The
        /// first is when both nodes share a merged index and both hold a plain element. The second
        /// is when the current node holds the right-merged fiber element and the next node holds a
        /// plain element. The third is when a cable sub-element here has a next-node twin with the
        /// same MeasurementPair but a different fiber group index. The method only ever sets
        /// expansionRequired to true and never clears it.
        /// </summary>
        private static void CheckExpansionRequires(ElementNode linkElementNode, bool currentNodeHasFiberGroupLastElement, ref bool expansionRequired, ref int previousNodeMergedIndex, ref bool currentnodeHasPlainElement, ref int currentNodeMergedIndex, ref bool nextNodeHasPlainElement, ref int nextNodeMergedIndex, ref bool previousNodeHasPlainElement)
        {
            // currentNodeHasFiberGroupLastElement is a value parameter, so the ref passed here
            // updates only this method's copy, which the checks below read. The caller's variable
            // does not change.
            GetCurrentNodeData(linkElementNode, ref currentNodeHasFiberGroupLastElement, ref currentNodeMergedIndex, ref currentnodeHasPlainElement);

            // The previous-node results are returned to the caller but are not used by any
            // decision in this method.
            GetPreviousNodeData(linkElementNode, ref previousNodeMergedIndex, ref previousNodeHasPlainElement);

            GetNextNodeData(linkElementNode, ref nextNodeMergedIndex, ref nextNodeHasPlainElement);

            // The helpers leave a merged index unchanged when a node has no cable sub-element, so
            // the comparison may use values the caller supplied. Nodes that resolve to different
            // merged indices never need expansion here.
            if (currentNodeMergedIndex == nextNodeMergedIndex)
            {
                // For example, when both nodes resolve to merged index 3 and each holds a cable
                // sub-element that is not itself flagged IsSubElement, the method sets the flag
                // and returns at once.
                if (currentnodeHasPlainElement && nextNodeHasPlainElement)
                {
                    expansionRequired = true;
                    return;
                }

                // The remaining checks run only when the current node has a plain element or holds
                // a fiber element whose MergedPosition is Right.
                if (currentnodeHasPlainElement || currentNodeHasFiberGroupLastElement)
                {
                    if (currentNodeHasFiberGroupLastElement && nextNodeHasPlainElement)
                    {
                        expansionRequired = true;
                        return;
                    }

                    // Each cable sub-element of the current node is compared with the next node's
                    // sub-elements that carry the same measurement pair.
                    foreach (var subelement in linkElementNode.Value)
                    {
                        if (subelement.CableElementDetails.IsSubElement)
                        {
                            MeasurementPair pair = subelement.MeasurementPair;

                            // For example, a sub-element in fiber group 1 whose measurement pair
                            // equals that of a next-node sub-element in fiber group 2 triggers
                            // expansion. Matching pairs within the same group do not.
                            if (linkElementNode.NextNode.Value.Where(nextelement => nextelement.IsSubElement && nextelement.MeasurementPair.Equals(pair)).Any(nextelement => subelement.FiberElementDetails.GroupIndex != nextelement.FiberElementDetails.GroupIndex))
                            {
                                expansionRequired = true;
                            }
                        }

                        // The loop stops as soon as the flag is true. This includes the case where
                        // the caller already passed it in as true, which ends the loop after the
                        // first element.
                        if (expansionRequired)
                        {
                            break;
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Splits finalNodes into span groups keyed by the cable GroupIndex of each node's first
        /// element. Within each group, the node order of finalNodes is kept. Every sub-element is
        /// stamped with its merged position, its index within the group and the group size, and the
        /// node's Index is recorded with the same direction in indexDisplayMergedPosition. Because
        /// Dictionary.Add is used, a node Index that is already present in the dictionary makes the
        /// call throw.
        /// </summary>
        private static void UpdateDisplayMergedPositionsForSpanGroups(List<ElementNode> finalNodes, Dictionary<int, Direction> indexDisplayMergedPosition)
        {
            Dictionary<int, List<ElementNode>> nodesToBeCurtailed = new Dictionary<int, List<ElementNode>>();

            foreach (ElementNode node in finalNodes)
            {
                // Only the first element decides the group, so every node must hold at least one
                // element.
                int groupIndex = node.Value[0].CableElementDetails.GroupIndex;

                if (!nodesToBeCurtailed.ContainsKey(groupIndex))
                {
                    List<ElementNode> nodes = new List<ElementNode>() { node };
                    nodesToBeCurtailed.Add(groupIndex, nodes);
                }
                else
                {
                    nodesToBeCurtailed[groupIndex].Add(node);
                }
            }

            foreach (KeyValuePair<int, List<ElementNode>> keyValuePair in nodesToBeCurtailed)
            {
                // A group of one node counts as both start and end of the group. It is marked
                // Right, with index 0 and a node count of 1.
                if (keyValuePair.Value.Count == 1)
                {
                    foreach (var element in keyValuePair.Value)
                    {
                        foreach (var subelement in element.Value)
                        {
                            subelement.CableElementDetails.MergedPosition = Direction.Right;
                            subelement.CableElementDetails.SubElementIndexInGroup = 0;
                            subelement.CableElementDetails.GroupNodesCount = 1;
                        }
                        indexDisplayMergedPosition.Add(element.Value.Index, Direction.Right);
                    }
                    continue;
                }

                // j is the node's position inside its group. For a group of three nodes, the
                // results are Left with index 0, None with index 1 and Right with index 2, each
                // with a GroupNodesCount of 3.
                int j = 0;

                foreach (ElementNode elementNode in keyValuePair.Value)
                {
                    // IndexOf returns the first matching position, which equals j as long as a
                    // node appears only once in a group.
                    if (keyValuePair.Value.IndexOf(elementNode) == 0)
                    {
                        foreach (var subelement in elementNode.Value)
                        {
                            subelement.CableElementDetails.MergedPosition = Direction.Left;
                            subelement.CableElementDetails.SubElementIndexInGroup = j;
                            subelement.CableElementDetails.GroupNodesCount = keyValuePair.Value.Count;
                        }
                        indexDisplayMergedPosition.Add(elementNode.Value.Index, Direction.Left);
                    }
                    else if (keyValuePair.Value.IndexOf(elementNode) == keyValuePair.Value.Count - 1)
                    {
                        foreach (var subelement in elementNode.Value)
                        {
                            subelement.CableElementDetails.MergedPosition = Direction.Right;
                            subelement.CableElementDetails.SubElementIndexInGroup = j;
                            subelement.CableElementDetails.GroupNodesCount = keyValuePair.Value.Count;
                        }
                        indexDisplayMergedPosition.Add(elementNode.Value.Index, Direction.Right);
                    }
                    else
                    {
                        foreach (var subelement in elementNode.Value)
                        {
                            subelement.CableElementDetails.MergedPosition = Direction.None;
                            subelement.CableElementDetails.SubElementIndexInGroup = j;
                            subelement.CableElementDetails.GroupNodesCount = keyValuePair.Value.Count;
                        }
                        indexDisplayMergedPosition.Add(elementNode.Value.Index, Direction.None);
                    }

                    j++;
                }
            }
        }

        /// <summary>
        /// Scans the next node's elements whose CableElementDetails marks them as sub-elements,
        /// keeping each one's MergedGroupIndex in turn. When it meets one that is not flagged
        /// IsSubElement on the element itself, it records a plain element and stops. As a result,
        /// the reported merged index comes from that plain element if one exists, and otherwise
        /// from the last cable sub-element. The outputs are left as passed in when the next node
        /// has no cable sub-element.
        /// </summary>
        private static void GetNextNodeData(ElementNode linkElementNode, ref int nextNodeMergedIndex, ref bool nextNodeHasPlainElement)
        {
            if (linkElementNode.NextNode.Value.HasCableSubElement)
            {
                // The elements are cast to IElement and then to IBaseElement, so any element that
                // does not implement both interfaces throws an InvalidCastException.
                foreach (var element in linkElementNode.NextNode.Value.Cast<IElement>().
                    Where(element => ((IBaseElement)element).CableElementDetails.IsSubElement))
                {
                    nextNodeMergedIndex = ((IBaseElement)element).MergedGroupIndex;

                    if (!((IBaseElement)element).IsSubElement)
                    {
                        nextNodeHasPlainElement = true;
                        break;
                    }

                }
            }
        }

        /// <summary>
        /// Works like GetNextNodeData but on PreviousNode and without stopping early. The merged
        /// index therefore always comes from the last cable sub-element, and the plain flag is set
        /// if any such element is not flagged IsSubElement.
        /// </summary>
        private static void GetPreviousNodeData(ElementNode linkElementNode, ref int previousNodeMergedIndex, ref bool previousNodeHasPlainElement)
        {
            if (linkElementNode.PreviousNode.Value.HasCableSubElement)
            {
                foreach (var element in linkElementNode.PreviousNode.Value.Cast<IElement>().
                    Where(element => ((IBaseElement)element).CableElementDetails.IsSubElement))
                {
                    previousNodeMergedIndex = ((IBaseElement)element).MergedGroupIndex;

                    if (!((IBaseElement)element).IsSubElement)
                    {
                        previousNodeHasPlainElement = true;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the same data for the node itself and also watches for a fiber element merged
        /// at the Right side. Every element is checked for that, whether or not it is a cable
        /// sub-element, but only when the node has a cable sub-element at all. Like the other
        /// helpers, it only sets the flags to true and keeps the last merged index it sees.
        /// </summary>
        private static void GetCurrentNodeData(ElementNode linkElementNode, ref bool currentNodeHasFiberGroupLastElement, ref int currentNodeMergedIndex, ref bool currentnodeHasPlainElement)
        {
            if (linkElementNode.Value.HasCableSubElement)
            {
                foreach (var element in linkElementNode.Value)
                {
                    if (element.CableElementDetails.IsSubElement)
                    {
                        currentNodeMergedIndex = element.MergedGroupIndex;

                        if (!element.IsSubElement)
                        {
                            currentnodeHasPlainElement = true;
                        }
                    }

                    if (element.FiberElementDetails.MergedPosition == Direction.Right)
                    {
                        currentNodeHasFiberGroupLastElement = true;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces innerPanel with a new SmoothScrollablePanel that is sized to outerPanel's width
        /// and takes the current ScrollingSupported setting. This method does not add the panel to
        /// any parent control.
        /// </summary>
        private void RecreateInnerPanel()
        {
            innerPanel = new SmoothScrollablePanel();
            innerPanel.Dock = DockStyle.Top;
            innerPanel.Width = outerPanel.Width;

            innerPanel.ScrollingSupported = ScrollingSupported;

            // Both branches use the same 1500-pixel height. Only the non-scrolling branch also
            // turns AutoScroll off.
            if (ScrollingSupported)
            {
                innerPanel.Height = 1500;
            }
            else
            {
                innerPanel.AutoScroll = false;
                innerPanel.Height = 1500;
            }

            innerPanel.BackColor = backGroundColor;
            // Removing the handlers before adding them means this panel ends up with one
            // subscription of each handler, even if it had some already.
            UnRegisterScrollablepanelEvents(innerPanel);
            RegisterScrollablepanelEvents();
        }

        /// <summary>
        /// Focus and mouse-wheel handlers are always attached. The LinkScrolling and
        /// LinkScrollingCompleted handlers are attached only when ScrollingSupported is true.
        /// </summary>
        private void RegisterScrollablepanelEvents()
        {
            innerPanel.GotFocus += new EventHandler(LinkView_GotFocus);
            innerPanel.LostFocus += new EventHandler(LinkView_LostFocus);
            innerPanel.MouseWheelScrolling += new EventHandler<LinkElementScrollEventArgs>(innerPanel_MouseWheelScrolling);

            if (ScrollingSupported)
            {
                innerPanel.LinkScrolling += new EventHandler<LinkElementScrollEventArgs>(LinkScrolling);
                innerPanel.LinkScrollingCompleted += new EventHandler<LinkElementScrollEventArgs>(LinkScrollingCompleted);
            }
        }

        /// <summary>
        /// Delegates compare equal by target and method, so the newly created handlers here match
        /// the ones attached earlier for the same methods. Controls that are not
        /// SmoothScrollablePanel are ignored. All five handlers are removed, including the two
        /// scrolling ones that are attached only when scrolling is supported.
        /// </summary>
        private void UnRegisterScrollablepanelEvents(Control control)
        {
            if (control is SmoothScrollablePanel)
            {
                (control as SmoothScrollablePanel).GotFocus -= new EventHandler(LinkView_GotFocus);
                (control as SmoothScrollablePanel).LostFocus -= new EventHandler(LinkView_LostFocus);
                (control as SmoothScrollablePanel).MouseWheelScrolling -= new EventHandler<LinkElementScrollEventArgs>(innerPanel_MouseWheelScrolling);
                (control as SmoothScrollablePanel).LinkScrolling -= new EventHandler<LinkElementScrollEventArgs>(LinkScrolling);
                (control as SmoothScrollablePanel).LinkScrollingCompleted -= new EventHandler<LinkElementScrollEventArgs>(LinkScrollingCompleted);
            }
        }

        /// <summary>
        /// Builds and places the controls with the fit-all approach, then updates the unit,
        /// position and length text and the fiber count text. The order matters because the labels
        /// describe the controls just placed.
        /// </summary>
        private void DrawBasicFlowLinkElements()
        {
            PlaceElementsBasedOnFitAllElementsInLinkViewApproach();

            SetLinkDistanceUnit();
            SetPositionAndLengthText();
            // When the navigation buttons are shown, the right navigator is raised above the other
            // controls and the link length label is hidden.
            if (showNavigationButtons)
            {
                picBoxRightNavigator.BringToFront();
                lblLinkLength.Visible = false;
            }
            else
            {
                lblLinkLength.Visible = true;
            }

            // A missing multi-measurement hides the link length label, whatever the navigation
            // button setting.
            if (targetMultiMeasurement == null)
            {
                lblLinkLength.Visible = false;
            }

            SetFibersCountText();

            // A chained assignment gives both the section-length label and its unit label the same
            // visibility.
            lblDistanceUnitForSectionLength.Visible =
            lblLength.Visible = showLinkElementSectionLength;
        }

        /// <summary>
        /// Builds one control per node with the single-measurement builder and places them
        /// proportionally. The next x is the previous control's Right plus a gap minus 2, followed
        /// by the position difference scaled by GetDelta. Negative distances are clamped to 0, and
        /// the x is then passed through CheckCloseLongDistanceElement. Head must exist and hold an
        /// element with a position.
        /// </summary>
        private void PlaceElementsBasedOnStandardApproach()
        {
            int x = 0;
            bool hasCustomPosition = false;
            int element = 0;
            LinkELementBuildDirector director = new LinkELementBuildDirector();
            ElementNode currentNode = linkViewSpecificAdaptee.ElementsLinkedList.Head;
            double prevElementPosition = currentNode.Value[0].Position.Value;
            int gap = -1;
            double delta = GetDelta();

            do
            {
                hasCustomPosition = IsElementToBeSelected(element);

                double dist;

                ILinkElementBuilder builder = null;

                builder = new LinkElementBuilder(currentNode.Value,
                                                                    hasCustomPosition,
                                                                    distanceUnit,
                                                                    DisplayElementPosition,
                                                                    targetMeasurement.AllLinkElementReverted,
                                                                    ShowElementNumber);
                director.Construct(builder);

                LinkElementControl newLinkElement = builder.GetLinkElement();

                // When the scale factor is above 0.5, sub-elements are pulled two more pixels to
                // the left.
                if (currentNode.Value[0].IsSubElement && delta > 0.5)
                {
                    // Shift 
                    x -= 2;
                }

                SetLinkElementLocation(x, newLinkElement);
                RegisterLinkElementEvents(newLinkElement);
                innerPanel.Controls.Add(newLinkElement);
                LinkElementControls.Add(newLinkElement);


                // makes sense only when this is Windows and not Mobile
                // no tab between elements in Mobile.
                newLinkElement.TabStop = false;

                currentNode = currentNode.NextNode;

                // On the final pass currentNode has wrapped back to Head, so the x computed from
                // here on is not used once the loop ends.
                if (currentNode.Value[0].CableElementDetails.IsSubElement &&
                    currentNode.Value[0].CableElementDetails.GroupIndex == currentNode.PreviousNode.Value[0].CableElementDetails.GroupIndex)
                {
                    gap = 0;
                }
                else
                {
                    gap = 10;
                }

                // For example, a control at X 0 with width 68 followed by a node outside its group
                // gives 0 + 68 + 10 - 2 = 76. Inside the same group the gap is 0, so the next x is
                // 66 and the two controls overlap by 2 pixels.
                x = newLinkElement.Location.X + newLinkElement.Width + gap -2;


                // A later member of a span group gets a distance of 0.5, which the int cast below
                // truncates to 0, so it sits directly after its neighbour. Its position still
                // becomes the reference for the next element.
                if (currentNode.Value[0].CableElementDetails.IsSubElement &&
                    currentNode.Value[0].CableElementDetails.SubElementIndexInGroup != 0)
                {
                    dist = 0.5;

                    if (!double.IsNaN(currentNode.Value[0].Position.Value))
                    {
                        prevElementPosition = currentNode.Value[0].Position.Value;
                    }
                    else
                    {
                        // When a position is NaN, the element is treated as lying 10 units after
                        // the nearest earlier element that has a valid position.
                        prevElementPosition = GetPreviousElementPositionHavingProperValue(currentNode) + 10;
                    }
                }
                else
                {
                    if (!double.IsNaN(currentNode.Value[0].Position.Value))
                    {
                        // For example, with positions 100 and 300 and a delta of 0.2, the distance
                        // is 40 pixels, so an x of 76 becomes 116.
                        dist = (currentNode.Value[0].Position.Value - prevElementPosition) * delta;
                        prevElementPosition = currentNode.Value[0].Position.Value;
                    }
                    else
                    {
                        double fallbackPosition = (GetPreviousElementPositionHavingProperValue(currentNode) + 10);
                        // Here dist is the scaled difference from the previous position to that
                        // fallback position.
                        dist = (fallbackPosition - prevElementPosition) * delta;
                        prevElementPosition = fallbackPosition;
                    }
                }

                x += ((int)(dist < 0 ? 0 : dist));

                hasCustomPosition = false;


                // CheckCloseLongDistanceElement may replace x, using the control just placed and
                // the node count.
                x = CheckCloseLongDistanceElement(x, (LinkElementControl)newLinkElement, linkViewSpecificAdaptee.ElementsLinkedList.Count);

                element++;

            } while (currentNode != linkViewSpecificAdaptee.ElementsLinkedList.Head);
        }

        /// <summary>
        /// Builds every control first and places them afterwards. The first control goes at x 0 and
        /// the last one is pinned so that its right edge meets innerPanel.Right. Every other
        /// control gets its position multiplied by the pixels-per-unit ratio of that span. A
        /// control that would come within ELEMENTS_COUNT pixels of its left neighbour is pushed
        /// right, unless both controls are sub-elements of the same merged group, in which case it
        /// overlaps the neighbour by 2 pixels.
        /// </summary>
        private void PlaceLinkElementsCaseSix()
        {
            int x = 0;
            bool hasCustomPosition = false;
            LinkELementBuildDirector director = new LinkELementBuildDirector();
            ElementNode currentNode = linkViewSpecificAdaptee.ElementsLinkedList.Head;
            double prevElementPosition = currentNode.Value[0].Position.Value;
            int element = 0;
            do
            {
                hasCustomPosition = IsElementToBeSelected(element);
                BuildLinkElement(hasCustomPosition, currentNode, director, null);

                hasCustomPosition = false;

                currentNode = currentNode.NextNode;

                element++;

            } while (currentNode != linkViewSpecificAdaptee.ElementsLinkedList.Head);

            // The indexing below expects LinkElementControls to hold at least one control.
            SetLinkElementLocation(x, LinkElementControls[0]);

            LinkElementControl lastLinkElement = LinkElementControls[LinkElementControls.Count - 1];

            x = innerPanel.Right - lastLinkElement.Width;

            SetLinkElementLocation(x, lastLinkElement);

            double lastElementPosition = linkViewSpecificAdaptee.ElementsLinkedList.Tail.Value[0].Position.Value;

            // distance is a pixels-per-unit scale. For example, an innerPanel.Right of 800 and a
            // last control width of 68 pin it at 732. A last position of 3660 then gives 0.2, so
            // an element at position 1000 lands at x 200.
            double distance = x / lastElementPosition;

            // The loop also revisits the last control. Its position times the scale gives back
            // about the pinned x, unless it must be pushed clear of its neighbour.
            for (int i = 1; i < LinkElementControls.Count; i++)
            {
                LinkElementControl prevElement = LinkElementControls[i - 1];
                LinkElementControl currentElement = LinkElementControls[i];
                double currentElPos = currentElement.Elements[0].Position.Value;
                double prevElPos = prevElement.Elements[0].Position.Value;

                x = (int)(currentElPos * distance);

                if (x < prevElement.Right + ELEMENTS_COUNT)
                {
                    if (currentElement.Elements[0].IsSubElement &&
                        prevElement.Elements[0].IsSubElement &&
                        currentElement.Elements[0].MergedGroupIndex == prevElement.Elements[0].MergedGroupIndex)
                    {
                        // set immediately after left one.
                        x = prevElement.Right - 2;

                    }
                    else
                    {
                        x = prevElement.Right + ELEMENTS_COUNT;
                    }
                }

                SetLinkElementLocation(x, currentElement);
            }

            EnsureLinkElementsWithinVisibleRange();

            SetLinkDistanceUnit();
            SetPositionAndLengthText();
        }

        /// <summary>
        /// Rearranges the existing controls and then their sections. With five or fewer nodes, this
        /// happens only when the control is wider than 350 pixels and there is more than one node.
        /// With more nodes, it happens only when the last control's right edge plus 2 still falls
        /// short of innerPanel.Right, meaning there is spare room.
        /// </summary>
        private void PositionLinkElementsWithResize()
        {
            if (linkViewSpecificAdaptee.ElementsLinkedList.Count <= 5)
            {
                if (Width > 350)
                {
                    if (linkViewSpecificAdaptee.ElementsLinkedList.Count > 1)
                    {
                        ResizeLinkElementsLocation();

                        ResizeLinkSectionsLocation();
                    }
                }
            }
            else
            {
                if (LinkElementControls[LinkElementControls.Count - 1].Right + 2 < innerPanel.Right)
                {
                    ResizeLinkElementsLocation();

                    ResizeLinkSectionsLocation();
                }
            }
        }

        /// <summary>
        /// Stretches each section i across the space between control i and control i + 1. A
        /// MergedGroupIndex of -1 means an element has no merged group. Sections with no following
        /// control are left unchanged.
        /// </summary>
        private void ResizeLinkSectionsLocation()
        {
            for (int i = 0; i < LinkElementSections.Count; i++)
            {
                LinkElementSection section = LinkElementSections[i];

                if (i < LinkElementControls.Count)
                {
                    LinkElementControl currentElement = LinkElementControls[i];

                    if (i + 1 < LinkElementControls.Count)
                    {
                        LinkElementControl nextElement = LinkElementControls[i + 1];

                        // When both controls are in the same merged group, the section starts 4
                        // pixels inside the current control and ends 6 pixels inside the next one.
                        // For example, with current.Right at 100 and next.Left at 150, the section
                        // runs from 96 with a width of 60.
                        if (currentElement.Elements[0].MergedGroupIndex != -1 &&
                            nextElement.Elements[0].MergedGroupIndex != -1 && currentElement.Elements[0].MergedGroupIndex == nextElement.Elements[0].MergedGroupIndex)
                        {
                            section.Location = new Point(currentElement.Right - 4, section.Location.Y);
                            section.Width = nextElement.Left - currentElement.Right + 10;
                        }
                        else if (currentElement.Elements[0].MergedGroupIndex != -1 &&
                                 nextElement.Elements[0].MergedGroupIndex != -1 && currentElement.Elements[0].MergedGroupIndex != nextElement.Elements[0].MergedGroupIndex)
                        {
                            // When the current control is in a merged group and the next one is in
                            // a different group or none, the section starts 17 pixels inside the
                            // current control and still ends 6 pixels inside the next one (width =
                            // gap + 23).
                            section.Location = new Point(currentElement.Right - 17, section.Location.Y);
                            section.Width = nextElement.Left - currentElement.Right + 23;
                        }
                        else if (currentElement.Elements[0].MergedGroupIndex != -1 &&
                                 nextElement.Elements[0].MergedGroupIndex == -1)
                        {
                            section.Location = new Point(currentElement.Right - 17, section.Location.Y);
                            section.Width = nextElement.Left - currentElement.Right + 23;
                        }
                        else if (currentElement.Elements[0].MergedGroupIndex == -1 &&
                                                              nextElement.Elements[0].MergedGroupIndex != -1)
                        {
                            // A plain control followed by a merged one, and two plain controls,
                            // use the same 4-pixel and 6-pixel overlap as two members of the same
                            // group.
                            section.Location = new Point(currentElement.Right - 4, section.Location.Y);
                            section.Width = nextElement.Left - currentElement.Right + 10;
                        }
                        else
                        {
                            section.Location = new Point(currentElement.Right - 4, section.Location.Y);
                            section.Width = nextElement.Left - currentElement.Right + 10;
                        }

                        // The section is redrawn after every change of location and width.
                        section.DesignSection(Direction.None);
                    }
                }
            }
        }

        /// <summary>
        /// Re-spreads the existing controls over the panel width using the same first-at-0,
        /// last-pinned-right scale as PlaceLinkElementsCaseSix, with three differences. NaN
        /// positions fall back to an earlier valid position. The minimum gap is a fixed 14 pixels.
        /// Sub-elements use an offset (externalx) of 2, while other elements use 1.
        /// </summary>
        private void ResizeLinkElementsLocation()
        {
            int x = 0;
            SetLinkElementLocation(x, LinkElementControls[0]);
            int externalx = 0;

            LinkElementControl lastLinkElement = LinkElementControls[LinkElementControls.Count - 1];

            x = innerPanel.Right - lastLinkElement.Width;

            SetLinkElementLocation(x, lastLinkElement);

            double lastElementPosition = linkViewSpecificAdaptee.ElementsLinkedList.Tail.Value[0].Position.Value;

            // For example, with the last control pinned at 732 and a last position of 3660, the
            // scale is 0.2 pixels per unit.
            double distance = x / lastElementPosition;

            for (int i = 1; i < LinkElementControls.Count; i++)
            {
                LinkElementControl prevElement = LinkElementControls[i - 1];
                LinkElementControl currentElement = LinkElementControls[i];
                double currentElPos;

                currentElPos = currentElement.Elements[0].Position.Value;

                // A NaN position is replaced by the value returned for the nearest earlier control
                // with a proper position, so the element scales as if it stood there.
                if (double.IsNaN(currentElPos))
                {
                    currentElPos = GetPreviousElementPositionHavingProperValue(i);
                }

                if (double.IsNaN(prevElement.Elements[0].Position.Value))
                {
                    GetPreviousElementPositionHavingProperValue(i - 1);
                }

                double prevElPos = prevElement.Elements[0].Position.Value;

                x = (int)(currentElPos * distance);

                if (currentElement.Elements[0].IsSubElement)
                {
                    // When the scale is above 0.05 pixels per unit, a sub-element is pulled one
                    // more pixel left.
                    if (distance > 0.05)
                    {
                        x -= 1;
                    }
                    externalx = 2;
                }
                else
                {
                    externalx = 1;
                }

                // If the scaled x comes within 14 pixels of the left neighbour, members of the
                // same merged group overlap it by externalx pixels. Anything else is placed 14 +
                // externalx pixels after it. For example, with prev.Right at 200 and a plain
                // element, x becomes 215.
                if (x < prevElement.Right + 14)
                {
                    if (prevElement.Elements[0].MergedGroupIndex != -1 &&
                        currentElement.Elements[0].MergedGroupIndex != -1 &&
                        prevElement.Elements[0].MergedGroupIndex == currentElement.Elements[0].MergedGroupIndex)
                    {
                        // set immediately after left one.
                        x = prevElement.Right - externalx;

                    }
                    else
                    {
                        x = prevElement.Right + 14 + externalx;
                    }
                }

                SetLinkElementLocation(x, currentElement);
            }

            EnsureLinkElementsWithinVisibleRange();
        }

        /// <summary>
        /// Builds every node's control and then positions only the first two. The first goes at x
        /// 0. The second is attached 2 pixels inside the first when both hold cable sub-elements of
        /// the same group. Otherwise it is right-aligned to the panel, but never less than 14
        /// pixels after the first.
        /// </summary>
        private void PlaceLinkElementsCaseTwo()
        {
            int x = 0;
            bool hasCustomPosition = false;
            LinkELementBuildDirector director = new LinkELementBuildDirector();
            int element = 0;
            ElementNode currentNode = linkViewSpecificAdaptee.ElementsLinkedList.Head;

            Dictionary<int, Direction> indexDisplayMergedPosition = null;
            // The merged directions are filled only for multi-measurement data. Otherwise null is
            // passed to BuildLinkElement.
            if (targetMultiMeasurement != null)
            {
                //check if the linkElementNodes has merged Cable subelemts. If it has then merged postion for the subelements
                //while placing the element
                indexDisplayMergedPosition = FillNodeMergedDirections();
            }

            do
            {
                hasCustomPosition = IsElementToBeSelected(element);

                BuildLinkElement(hasCustomPosition, currentNode, director, indexDisplayMergedPosition);
                
                hasCustomPosition = false;

                currentNode = currentNode.NextNode;

                element++;

            } while (currentNode != linkViewSpecificAdaptee.ElementsLinkedList.Head);

            SetLinkElementLocation(x, LinkElementControls[0]);

            if (LinkElementControls.Count > 1)
            {
                if (LinkElementControls[0].Elements.HasCableSubElement &&
                    LinkElementControls[1].Elements.HasCableSubElement &&
                    LinkElementControls[0].Elements[0].CableElementDetails.GroupIndex == LinkElementControls[1].Elements[0].CableElementDetails.GroupIndex)
                {
                    // set immediately after left one.
                    x = LinkElementControls[0].Right - 2;

                }
                else
                {
                    // For example, with innerPanel.Right at 300 and a width of 68, x is 232. With
                    // innerPanel.Right at 120, x would be 52, which is less than 68 + 14, so it
                    // becomes 82.
                    x = innerPanel.Right - LinkElementControls[1].Width;
                    if (x < LinkElementControls[0].Right + 14)
                    {
                        x = LinkElementControls[0].Right + 14;
                    }
                }

                SetLinkElementLocation(x, LinkElementControls[1]);
            }

            SetLinkDistanceUnit();
            SetPositionAndLengthText();

            SetLinkLengthText();

            // The side panels take the same background colour as the element area.
            pnlLeft.BackColor = pnlRight.BackColor = backGroundColor;

            SetFibersCountText();
        }

        /// <summary>
        /// The main placement pass. It builds each node's control with the multi-measurement or
        /// single-measurement builder and advances addGap as the x of the next control. Later
        /// members of a group abut their neighbour. The last group or last node is pinned near the
        /// right edge when it fits, and everything else goes through GetNextElementLocation.
        /// Afterwards, if CheckAllElementsFitInLinkView returned true and the final gap is too far
        /// from its position-based size, all the middle controls are realigned.
        /// </summary>
        private void PlaceElementsBasedOnFitAllElementsInLinkViewApproach()
        {
            int addGap = 0;
            bool hasCustomPosition = false;
            int element = 0;
            LinkELementBuildDirector director = new LinkELementBuildDirector();
            ElementNode currentNode = linkViewSpecificAdaptee.ElementsLinkedList.Head;
            double prevElementPosition = currentNode.Value[0].Position.Value;
            int totalElements = linkViewSpecificAdaptee.ElementsLinkedList.Count;
            double delta = GetDelta();

            // This is evaluated before any control is built, and its result is used only after the
            // loop.
            bool isLastElementAndSecondLastElementAreVeryFarFromEachOther = CheckAllElementsFitInLinkView();

            int gap;
            double distance;
            // Once set, lastElementOrGroup stays true for every later iteration and is passed on
            // to CheckCloseLongDistanceElement.
            bool lastElementOrGroup = false;

            Dictionary<int, Direction> indexDisplayMergedPosition = null;
            if (targetMultiMeasurement != null)
            {
                //check if the linkElementNodes has merged Cable subelemts. If it has then merged postion for the subelements
                //while placing the element
                indexDisplayMergedPosition = FillNodeMergedDirections();
            }

    #region SCR-LV-002155-Align LinkElements based on their Position 


            do
            {
                hasCustomPosition = IsElementToBeSelected(element);

                ILinkElementBuilder builder = null;

                if (targetMultiMeasurement != null)
                {
                   Direction direction = Direction.None;
                    if (indexDisplayMergedPosition != null)
                    {
                        // When the node index is missing from the dictionary, TryGetValue sets
                        // direction to the default value of the Direction type.
                        indexDisplayMergedPosition.TryGetValue(currentNode.Value.Index, out direction);
                    }
                    builder = new LinkElementBuilder(targetMultiMeasurement,
                                                                        currentNode.Value,
                                                                        hasCustomPosition,
                                                                        distanceUnit,
                                                                        ElementDisplaySize,
                                                                        ShowElementNumber,
                                                                        DisplayElementPosition,
                                                                        ShowElementOccurence,
                                                                        false,
                                                                        0,
                                                                        false,
                                                                        direction,
                                                                        backGroundColor);
                }
                else
                {
                    builder = new LinkElementBuilder(currentNode.Value,
                                                                        hasCustomPosition,
                                                                        distanceUnit,
                                                                        DisplayElementPosition,
                                                                        targetMeasurement.AllLinkElementReverted,
                                                                        ShowElementNumber);
                }

                director.Construct(builder);

                LinkElementControl newLinkElement = builder.GetLinkElement();
                newLinkElement.ShowLinkElementTooltip = ShowLinkElementTooltip;

                SetLinkElementLocation(addGap, newLinkElement);

                RegisterLinkElementEvents(newLinkElement);
                innerPanel.Controls.Add(newLinkElement);
                LinkElementControls.Add(newLinkElement);


                // makes sense only when this is Windows and not Mobile
                // no tab between elements in Mobile.
                newLinkElement.TabStop = false;

                currentNode = currentNode.NextNode;

                // This grouping test uses HasCableSubElement on the node, while the span tests
                // below look at the first element's CableElementDetails.
                if (currentNode.Value.HasCableSubElement
                    && currentNode.Value[0].CableElementDetails.GroupIndex == currentNode.PreviousNode.Value[0].CableElementDetails.GroupIndex)
                {
                    gap = 0;
                }
                else
                {
                    gap = 10;
                }

                // The next x starts at the Right of the control just placed plus the gap, minus 2.
                // Inside a group this makes consecutive controls overlap by 2 pixels.
                addGap = newLinkElement.Location.X + newLinkElement.Width + gap - 2;

                if (currentNode.Value[0].CableElementDetails.IsSubElement &&
                    currentNode.Value[0].CableElementDetails.SubElementIndexInGroup != 0)
                {
                    // 0.5 truncates to 0 in the int cast below, so a later group member does not
                    // move right by any distance. Its position is still kept as the reference for
                    // the next element.
                    distance = 0.5;

                    if (!double.IsNaN(currentNode.Value[0].Position.Value))
                    {
                        prevElementPosition = currentNode.Value[0].Position.Value;
                    }
                    else
                    {
                        prevElementPosition = GetPreviousElementPositionHavingProperValue(currentNode) + 10;
                    }

                    addGap += (int)(distance < 0 ? 0 : distance);
                }
                else if (currentNode.Value[0].CableElementDetails.IsSubElement &&
                    currentNode.Value[0].LastMergedElement &&
                    currentNode.Value[0].CableElementDetails.SubElementIndexInGroup == 0)
                {
                    // The first member of the last merged group is moved right only when addGap is
                    // inside the panel and the group still fits. That means the last control's
                    // Right, plus 68 (the standard width from GetElementWidth), plus
                    // GetLastElementWidth must stay below innerPanel.Width. The group is then
                    // placed so that it ends 5 pixels before that width.
                    if (addGap < innerPanel.Width && LinkElementControls[LinkElementControls.Count - 1].Right + 68 + GetLastElementWidth(currentNode) < innerPanel.Width)
                    {
                        int width = GetLastElementWidth(currentNode);
                        int position = innerPanel.Width - width - 5;
                        addGap = position < 0 ? 0 : position;
                    }
                    else
                    {
                        GetNextElementLocation(ref addGap, currentNode, ref prevElementPosition, delta, gap);
                    }

                    lastElementOrGroup = true;
                }
                else if (currentNode.Value.Index == currentNode.LinkedList.Count - 1)
                {
                    int position = innerPanel.Width - 68 - 3;

                    if (addGap < innerPanel.Width && LinkElementControls[LinkElementControls.Count - 1].Right + 68 + GetLastElementWidth(currentNode) < innerPanel.Width)
                    {
                        addGap = position < 0 ? 0 : position;
                        lastElementOrGroup = true;
                    }
                    else
                    {
                        GetNextElementLocation(ref addGap, currentNode, ref prevElementPosition, delta, gap);
                    }
                }
                else
                {
                    GetNextElementLocation(ref addGap, currentNode, ref prevElementPosition, delta, gap);
                }

                hasCustomPosition = false;


                // The computed x may be replaced by CheckCloseLongDistanceElement, which also
                // receives the control just placed, the last-element flag and the node count.
                addGap = CheckCloseLongDistanceElement(addGap, (LinkElementControl)newLinkElement, lastElementOrGroup, linkViewSpecificAdaptee.ElementsLinkedList.Count);

                element++;

            } while (currentNode != linkViewSpecificAdaptee.ElementsLinkedList.Head);


            #endregion SCR-LV-002155-Align LinkElements based on their Position

            //SCR-LV-002155-Align LinkElements based on their Position
            if (isLastElementAndSecondLastElementAreVeryFarFromEachOther)
            {
                // The final check needs at least two controls and compares the last gap with the
                // size it should have from the two positions.
                double lastElementPosition = LinkElementControls[LinkElementControls.Count - 1].Elements[0].Position.Value;

                // SCR-LV-002155-Align LinkElements based on their Position
                double diff = (lastElementPosition - LinkElementControls[LinkElementControls.Count - 2].Elements[0].Position.Value);

                // get the element offset factor to place the element at the right position
                float distanceFactor = GetDistanceFactorForElementPlacing(diff);

                // The expected gap is the position difference scaled by the distance factor and by
                // delta, plus 10. For example, a difference of 1000, a factor of 1 and a delta of
                // 0.2 give 210 pixels.
                int expectedDistance = (int)((diff * distanceFactor) * delta) + 10;

                int currentDistance = LinkElementControls[LinkElementControls.Count - 1].Location.X -
                    LinkElementControls[LinkElementControls.Count - 2].Right;

                // allowance is a tolerance in pixels that grows with the panel width.
                int allowance = innerPanel.Width * STANDARD_DEVIATION / STANDARD_WIDTH;

                // Realignment runs only when the gap is off by more than the allowance. For
                // example, with an expected gap of 210 and an allowance of 20, gaps from 190 to
                // 230 are kept, while 240 triggers realignment.
                if ((currentDistance - allowance > expectedDistance) || (currentDistance + allowance < expectedDistance))
                {
                    // realign the elements
                    ReAlignLinkElements();
                }
            }
        }

        /// <summary>
        /// Recomputes the middle gaps so that the final gap can approach its expected size. It
        /// records every gap between neighbours, computes the expected pixels for the last pair,
        /// and sums all the other gaps. It then scales each middle gap by a common ratio, device.
        /// The first and last controls never move, and neither do controls marked
        /// LastMergedElement.
        /// </summary>
        private void ReAlignLinkElements()
        {
            int currentGap = LinkElementControls[LinkElementControls.Count - 1].Location.X -
                    LinkElementControls[LinkElementControls.Count - 2].Right;
            float actualNoOfPixels = 0;
            int expectedNoOfPixels = 0;

            // LinkElementControls - 2 - because we do not change last 2 elements distance
            SortedList<int, int> pixelDistanceDifferenceOfElements = new SortedList<int, int>();


            // The gaps are stored by index i, so each entry gives the free pixels between control
            // i - 1 and control i.
            for (int i = 1; i < LinkElementControls.Count; i++)
            {
                int xDiff = LinkElementControls[i].Location.X - LinkElementControls[i - 1].Right;

                pixelDistanceDifferenceOfElements.Add(i, xDiff);

                // calcuate the delta to align the elements.

                int noOfPixels = 0;
                if (i == LinkElementControls.Count - 1)
                {
                    // When either of the last two positions is NaN, the other position on its own
                    // is used as the distance.
                    if (double.IsNaN(LinkElementControls[i - 1].Elements[0].Position.Value))
                    {
                        noOfPixels = (int)LinkElementControls[i].Elements[0].Position.Value;
                    }
                    else if (double.IsNaN(LinkElementControls[i].Elements[0].Position.Value))
                    {
                        noOfPixels = (int)LinkElementControls[i - 1].Elements[0].Position.Value;
                    }
                    else
                    {
                        noOfPixels = (int)(LinkElementControls[i].Elements[0].Position.Value - LinkElementControls[i - 1].Elements[0].Position.Value);
                    }
                    // depending upon the distance between the previous and this elements we calulate the number of pixels that need to be added
                    float distanceFactor = GetDistanceFactorForElementPlacing(noOfPixels);
                    // This matches the expected-gap formula of the fit-all pass: the distance
                    // times its factor times delta, plus 10.
                    expectedNoOfPixels = (int)((noOfPixels * distanceFactor) * GetDelta()) + 10;

                }
                else
                {
                    // Only the gaps before the last pair count towards actualNoOfPixels.
                    actualNoOfPixels += xDiff;
                }
            }

            // The denominator divides the surplus by the other gaps plus the widths of the middle
            // controls, and a float denominator makes this a float division. For example, a
            // current gap of 400, an expected 210, gaps totalling 300 and five controls of width
            // 68 give 190 / 504, about 0.377. A negative surplus shrinks the middle gaps instead.
            float device = (currentGap - expectedNoOfPixels) / (actualNoOfPixels + ((LinkElementControls.Count - 2) * GetElementWidth()));
            // readjust the elements

            // LinkElementControls - 2 - because we do not change the location of last 2 elements
            for (int i = 1; i < LinkElementControls.Count - 1; i++)
            {
                // Controls marked LastMergedElement keep their current location.
                if (!LinkElementControls[i].Elements[0].LastMergedElement)
                {
                    // this is for sinle elements and plain elements
                    if (!LinkElementControls[i].Elements[0].IsSubElement || (LinkElementControls[i].Elements[0].IsSubElement && LinkElementControls[i].Elements[0].SubElementIndexInGroup == 0))
                    {
                        // For example, with device at 0.377, a gap of 50 grows by (int)(50 *
                        // 0.377) = 18 pixels, so the control lands 68 pixels after its left
                        // neighbour.
                        int xDiff = (int)(pixelDistanceDifferenceOfElements[i] * device);
                        if (i == 1)
                        {
                            // The second control is only shifted by the added pixels. Later
                            // controls are rebuilt from their neighbour's new Right plus the old
                            // gap plus the added pixels, so every shift carries on to the right.
                            LinkElementControls[i].Location = new Point(LinkElementControls[i].Location.X + xDiff,
                                                                         LinkElementControls[i].Location.Y);
                        }
                        else
                        {
                            LinkElementControls[i].Location = new Point(LinkElementControls[i - 1].Right + xDiff + pixelDistanceDifferenceOfElements[i],
                                                                            LinkElementControls[i].Location.Y);
                        }
                    }
                    else  // this is for multiple spans which is merged and to be rearranged
                    {
                        // A later member of a merged span follows its left neighbour's new X at 68
                        // - 2 pixels, which gives the same 2-pixel overlap used during placement.
                        LinkElementControls[i].Location = new Point(LinkElementControls[i - 1].Location.X + 68 - 2,
                                                                            LinkElementControls[i].Location.Y);
                    }

                }
            }
        }

        /// <summary>
        /// calculates and returns the width of the each Linkelement based upon its display size - normal or small
        /// </summary>
        private int GetElementWidth(IBaseElement currentElement)
        {
            // A cable sub-element that closes a merged group (MergedPosition Right) is 14 pixels
            // wider than a normal element in both sizes: 59 instead of 45 in Lite, and 82 instead
            // of 68 otherwise.
            if (ElementDisplaySize == ElementSize.Lite)
            {
                if (currentElement.CableElementDetails.IsSubElement
                    && currentElement.CableElementDetails.MergedPosition == Direction.Right)
                {
                    return 59;
                }

                return 45;

            }
            else
            {
                if (currentElement.CableElementDetails.IsSubElement
                     && currentElement.CableElementDetails.MergedPosition == Direction.Right)
                {
                    return 82;
                }
                return 68;
            }
        }

        /// <summary>
        /// calculates and returns the width of the each Linkelement based upon its display size - normal or small
        /// </summary>
        private int GetElementWidth()
        {
            // This overload ignores merged positions and returns only the base width of each size.
            // ReAlignLinkElements uses it to estimate the width of every middle control.
            if (ElementDisplaySize == ElementSize.Lite)
            {
                return 45;
            }
            return 68;
        }
    }

}

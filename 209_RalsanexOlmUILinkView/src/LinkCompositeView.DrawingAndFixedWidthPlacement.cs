namespace Ralsanex.Olm.UI.LinkView
{
    using Ralsanex.FastReporter.LinkViewData;
    using Ralsanex.Kernos;
    using Ralsanex.Olm.UI.LinkView.HelperClasses;
    using Ralsanex.Olm.UI.LinkView.LinkViewData;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    /// <summary>This is the user control where we dynamically draw the link view using 
    /// all the elements and according to various user settings.</summary>
    internal partial class LinkCompositeView : UserControl
    {
        #region ------------------------ Methods -------------------------

        /// <summary> Method useful for Initializing Composite View</summary>
        private void InitializeComponent()
        {
            // Initialize Left Panel to display left Title|Navigation|prev occurence lengths
            pnlLeft = new Panel();

            // Label to display Launch Cable over view
            lblFTTx = new System.Windows.Forms.Label();

            // Label to display number of fibers
            lblFibersCount = new System.Windows.Forms.Label();

            // Label to display Length
            lblLength = new System.Windows.Forms.Label();

            // Initialize label type for position
            lblPosition = new System.Windows.Forms.Label();

            // Picture Box to navigate left side
            picBoxLeftNavigator = new PictureBox();

            // Initialize label type for distance unit used in length
            lblDistanceUnitForSectionLength = new System.Windows.Forms.Label();

            //Label to display Link Length
            this.lblLinkLength = new System.Windows.Forms.Label();

            // Initialize Right Panel to display distance unit|Navigation|Next occurence lengths
            pnlRight = new Panel();

            // Initialize label type for label distance unit
            lblDistanceUnit = new System.Windows.Forms.Label();

            // Picture Box to navigate right side
            picBoxRightNavigator = new PictureBox();

            // Outer panel holding the link view
            outerPanel = new ResizeCustomPanel();

            pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLeftNavigator)).BeginInit();
            pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxRightNavigator)).BeginInit();
            this.SuspendLayout();

            //
            // pnlLeft
            //
            pnlLeft.Controls.Add(lblFTTx);
            pnlLeft.Controls.Add(lblFibersCount);
            pnlLeft.Controls.Add(lblLength);
            pnlLeft.Controls.Add(lblPosition);
            pnlLeft.Controls.Add(picBoxLeftNavigator);
            pnlLeft.Dock = DockStyle.Left;
            pnlLeft.Location = new Point(0, 0);
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Size = new Size(45, 87);
            pnlLeft.TabIndex = 2;

            //
            // lblFTTx
            //
            lblFTTx.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            lblFTTx.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            lblFTTx.Location = new Point(-4, 20);
            lblFTTx.MinimumSize = new Size(60, 0);
            lblFTTx.Name = "lblFTTx";
            lblFTTx.Size = new Size(60, 18);
            lblFTTx.TabIndex = 6;
            lblFTTx.Text = "FTTx";
            lblFTTx.Visible = false;

            //
            // lblFibersCount
            //
            lblFibersCount.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            lblFibersCount.Font = new Font("Tahoma", 9F);
            lblFibersCount.Location = new Point(2, 40);
            lblFibersCount.MinimumSize = new Size(60, 0);
            lblFibersCount.Name = "lblFibersCount";
            lblFibersCount.Size = new Size(60, 18);
            lblFibersCount.TabIndex = 5;
            lblFibersCount.Visible = false;

            //
            // lblLength
            //
            lblLength.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            lblLength.Font = new Font("Tahoma", 9F);
            lblLength.Location = new Point(3, 66);
            lblLength.Name = "lblLength";
            lblLength.Size = new Size(40, 19);
            lblLength.TabIndex = 4;
            lblLength.TextAlign = ContentAlignment.BottomLeft;

            //
            // lblPosition
            //
            lblPosition.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            lblPosition.Font = new Font("Tahoma", 9F);
            lblPosition.Location = new Point(2, 1);
            lblPosition.Name = "lblPosition";
            lblPosition.Size = new Size(38, 20);
            lblPosition.TabIndex = 3;

            //
            // picBoxLeftNavigator
            //
            picBoxLeftNavigator.Location = new Point(3, 34);
            picBoxLeftNavigator.Name = "picBoxLeftNavigator";
            picBoxLeftNavigator.Size = new Size(27, 29);
            picBoxLeftNavigator.TabIndex = 0;
            picBoxLeftNavigator.TabStop = false;

            //
            // lblDistanceUnitForSectionLength
            //
            lblDistanceUnitForSectionLength.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            lblDistanceUnitForSectionLength.Font = new Font("Tahoma", 9F);
            lblDistanceUnitForSectionLength.Location = new Point(8, 66);
            lblDistanceUnitForSectionLength.Name = "lblDistanceUnitForSectionLength";
            lblDistanceUnitForSectionLength.Size = new Size(27, 16);
            lblDistanceUnitForSectionLength.TabIndex = 2;
            lblDistanceUnitForSectionLength.TextAlign = ContentAlignment.BottomLeft;

            //
            // lblLinkLength
            //
            this.lblLinkLength.Location = new System.Drawing.Point(8, 50);
            this.lblLinkLength.Name = "lblLinkLength";
            this.lblLinkLength.Size = new System.Drawing.Size(60, 17);
            this.lblLinkLength.TabIndex = 3;

            //
            // pnlRight
            //
            pnlRight.Controls.Add(lblLinkLength);
            pnlRight.Controls.Add(lblDistanceUnitForSectionLength);
            pnlRight.Controls.Add(lblDistanceUnit);
            pnlRight.Controls.Add(picBoxRightNavigator);
            pnlRight.Dock = DockStyle.Right;
            pnlRight.Location = new Point(114, 0);
            pnlRight.Name = "pnlRight";
            pnlRight.Size = new Size(36, 87);
            pnlRight.TabIndex = 1;

            //
            // lblDistanceUnit
            //
            lblDistanceUnit.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            lblDistanceUnit.Font = new Font("Tahoma", 9F);
            lblDistanceUnit.Location = new Point(8, 1);
            lblDistanceUnit.Name = "lblDistanceUnit";
            lblDistanceUnit.Size = new Size(27, 20);
            lblDistanceUnit.TabIndex = 0;

            //
            // picBoxRightNavigator
            //
            picBoxRightNavigator.Location = new Point(6, 34);
            picBoxRightNavigator.Name = "picBoxRightNavigator";
            picBoxRightNavigator.Size = new Size(27, 29);
            picBoxRightNavigator.TabIndex = 1;
            picBoxRightNavigator.TabStop = false;

            //
            // outerPanel
            //
            outerPanel.Dock = DockStyle.Fill;
            outerPanel.Location = new Point(45, 0);
            outerPanel.Name = "outerPanel";
            outerPanel.Size = new Size(69, 87);
            outerPanel.TabIndex = 0;

            //
            // LinkCompositeView
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(outerPanel);
            this.Controls.Add(pnlRight);
            this.Controls.Add(pnlLeft);
            this.Name = "LinkCompositeView";
            this.Size = new System.Drawing.Size(150, 87);
            pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLeftNavigator)).EndInit();
            pnlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxRightNavigator)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>  Draws the link elements for each pair in the measurement.</summary>
        /// <param name="pair">The measurementpair</param>
        /// <param name="elementPositions">Positions of the elements found by the scroll method.</param>
        /// <param name="cableLinkElementControls">Link element controls for merged elements.</param>
        private void DrawLinkELements(Ralsanex.FastReporter.LinkViewData.LinearViewData.MeasurementPair pair, Dictionary<int, int> elementPositions, List<LinkElementControl> cableLinkElementControls)
        {
            // Whether focus on inner panel or not
            Control currentInnerPanel = null;

            // Check whether oldInnerpanel is already added as a child to this containerpanel
            if (outerPanel.Controls.Contains(innerPanel))
            {
                int currentInnerPanelIndex = outerPanel.Controls.IndexOf(innerPanel);

                // Check for invalid index
                if (currentInnerPanelIndex >= 0)
                {
                    // Save current scroll value for that panel
                    currentInnerPanel = outerPanel.Controls[currentInnerPanelIndex];
                }
            }

            // Get new innerpanel
            RecreateInnerPanel();

            // Clear previously existing element control and section objects
            LinkElementControls.Clear();
            LinkElementSections.Clear();
            this.linkElementSectionLengths.Clear();

            // Preserve the current fiber section lenghts status
            this.FiberSectionEnabled = this.fiberSectionEnabled;

            // These variables will be helpful for displaying a ready input mode element
            bool request = false;

            // Element builder to build proper type of element
            LinkELementBuildDirector linkElementDirector = new LinkELementBuildDirector();
            Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementNode currentNode = null;
            if (linkViewSpecificAdaptee != null)
            {
                currentNode = linkViewSpecificAdaptee.ElementsLinkedList.Head;
            }

            bool expander = false;

            Dictionary<int, List<IBaseElement>> measuredFibers = new Dictionary<int, List<IBaseElement>>();

            // This gathers the sub-elements of this pair from every merged control, keyed by fiber
            // group index, in the order the controls are listed. That order decides which element
            // is first and which is last in each group.
            foreach (var linkControls in cableLinkElementControls)
            {
                foreach (var element in linkControls.Elements)
                {
                    if (element.IsSubElement && element.MeasurementPair.Equals(pair))
                    {
                        // If the element groupindex does not exist in the dict, then add it.
                        // else assign to existing element.
                        if (!measuredFibers.ContainsKey(element.FiberElementDetails.GroupIndex))
                        {
                            List<IBaseElement> entry = new List<IBaseElement>();
                            entry.Add((IBaseElement)(element as Ralsanex.FastReporter.LinkViewData.Interfaces.IElement));
                            measuredFibers.Add(element.FiberElementDetails.GroupIndex, entry);
                        }

                        else
                            measuredFibers[element.FiberElementDetails.GroupIndex].Add((IBaseElement)(element as Ralsanex.FastReporter.LinkViewData.Interfaces.IElement));
                    }
                }
            }

            // For each group index, get all the elements and assign merged directions to each element.
            foreach (var spanMerge in measuredFibers)
            {
                // If the group has only One Element, then it is the last element of the group
                if (spanMerge.Value.Count == 1)
                {
                    // A group with one element is marked as the last element, so it does not
                    // expand toward a next element.
                    spanMerge.Value[0].FiberElementDetails.GroupElementsCount = 1;
                    spanMerge.Value[0].FiberElementDetails.MergedPosition = Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Right;
                }

                // If the group has more than one Element, then mention as start and end or In Between.
                else
                {
                    List<IBaseElement> tempBaseElements = new List<IBaseElement>();
                    tempBaseElements.AddRange(spanMerge.Value);
                    foreach (var sortedElement in tempBaseElements)
                    {
                        // IndexOf returns the first match, so the same element listed twice in one
                        // group takes the first element's position.
                        if (tempBaseElements.IndexOf(sortedElement) == 0)
                        {
                            sortedElement.FiberElementDetails.MergedPosition = Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Left;
                        }
                        else if (tempBaseElements.IndexOf(sortedElement) == tempBaseElements.Count - 1)
                        {
                            sortedElement.FiberElementDetails.MergedPosition = Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Right;
                        }
                        else
                        {
                            sortedElement.FiberElementDetails.MergedPosition = Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Center;
                        }
                    }
                }
            }

            // Iterate through all the elements to build appropriate element
            while (currentNode != null)
            {
                bool elementDrawn = false;

                Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementList currentElementList = currentNode.Value;
                foreach (IBaseElement element in currentElementList)
                {
                    if (element.MeasurementPair.Equals(pair))
                    {

                        // Check whether element included in current LinkElementControl
                        LinkElementControl ctrl = null;

                        // With elements shown on both sides of A and B, the controls line up
                        // one-to-one with node indexes and are found by index. Otherwise the
                        // matching control is found by searching for the element.
                        if (showElementsBeforeA && showElementsAfterB)
                        {
                            if (cableLinkElementControls.Count > currentElementList.Index)
                            {
                                ctrl = cableLinkElementControls[currentElementList.Index];
                            }
                        }
                        else
                        {
                            // If several controls contain the element, the last match in the list
                            // wins.
                            cableLinkElementControls.ForEach(control =>
                            {
                                if (control.Elements.Contains(element))
                                {
                                    ctrl = control;
                                }
                            });
                        }

                        if (ctrl != null)
                        {
                            ILinkElementBuilder builder;
                            if (element.IsSubElement)
                            {
                                if (element.FiberElementDetails.Expander != null)
                                {
                                    // Spans should be fetched before creating this online builder, so that it can expand smoothly.

                                    int nextLocationX = 0;
                                    if (showElementsBeforeA && showElementsAfterB)
                                    {
                                        // The next merged node's index is used straight as an
                                        // index into the control list. This relies on the same
                                        // one-to-one layout as the lookup above.
                                        int nextFiberIndex = element.FiberElementDetails.Expander.NextFiberMergedNode.Value.Index;

                                        nextLocationX = cableLinkElementControls[nextFiberIndex].Location.X;
                                    }
                                    else
                                    {
                                        // By using the group index, we need to the fetch the next span element in the group.
                                        // Find the link element control,get the location, calc the length and pass it to the online builder.

                                        LinkElementControl fiberControl;
                                        Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementNode node = element.FiberElementDetails.Expander.NextFiberMergedNode;
                                        IBaseElement nextFiberElement = null;

                                        foreach (IBaseElement e in node.Value)
                                        {
                                            if (e.MeasurementPair.Equals(element.MeasurementPair))
                                            {
                                                nextFiberElement = e;
                                            }
                                        }


                                        if (nextFiberElement != null)
                                        {
                                            fiberControl = null;
                                            cableLinkElementControls.ForEach(control =>
                                            {
                                                if (control.Elements.Contains(nextFiberElement))
                                                {
                                                    fiberControl = control;
                                                }
                                            });

                                            // Avoid value change during control search.
                                            if (fiberControl != null)
                                            {
                                                int nextFiberControlIndex = cableLinkElementControls.IndexOf(fiberControl);

                                                if (nextFiberControlIndex != -1 && nextFiberControlIndex < cableLinkElementControls.Count)
                                                    nextLocationX = cableLinkElementControls[nextFiberControlIndex].Location.X;
                                            }
                                        }
                                    }

                                    // since element is expander, it will be having Cable Element exapnder object play role of Multi Measurement
                                    // Attributes viewing button will be accessible only for expander
                                    int currentBoxLocationX = ctrl.Location.X;

                                    // The expander width is the gap from the right edge of this
                                    // element box to the next fiber control. For example, a box at
                                    // X 100 that is 40 wide with the next control at 300 gives
                                    // |300 - 100 - 40| = 160. Math.Abs keeps the width positive
                                    // when the next control lies to the left. When no next control
                                    // is found, nextLocationX stays 0.
                                    int calculatedWidthForOnlineBuilder = Math.Abs(nextLocationX - currentBoxLocationX - ctrl.ElementBoxWidth);

                                    builder = new LinkElementBuilder(targetMultiMeasurement, element, request, distanceUnit,
                                        Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementSize.FIXED, DisplayElementPosition, true,
                                        calculatedWidthForOnlineBuilder, expander, element.FiberElementDetails.MergedPosition);

                                    // The next built element gets this flag, so it knows an
                                    // expander came before it.
                                    expander = true;
                                }
                                else
                                {
                                    // for all normal cable elements inside link element
                                    // Currently ILinkElementBuidler object we are not using, so use concrete object only
                                    bool expandable = ctrl.Expandable;

                                    // The last element of a merged group never expands, even when
                                    // its control allows it, so the span stops there.
                                    if (element.FiberElementDetails.MergedPosition == Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Right)
                                    {
                                        expandable = false;
                                    }
                                    builder = new LinkElementBuilder(targetMultiMeasurement, element, request, distanceUnit,
                                        Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementSize.FIXED, DisplayElementPosition,
                                        expandable, ctrl.ExpandableWidth, expander, element.FiberElementDetails.MergedPosition);

                                    expander = expandable;
                                }
                            }
                            else
                            {
                                // for a normal element
                                builder = new LinkElementBuilder(targetMultiMeasurement, element, request, distanceUnit,
                                    Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementSize.FIXED, DisplayElementPosition,
                                    false, ctrl.ExpandableWidth, expander, element.FiberElementDetails.MergedPosition);

                                expander = false;
                            }

                            linkElementDirector.Construct(builder);

                            // Get link element from builder
                            LinkElementControl linkElementControlObj = builder.GetLinkElement();

                            // Enable tooltip if needed
                            linkElementControlObj.ShowLinkElementTooltip = this.ShowLinkElementTooltip;

                            // Enable scrolling if needed
                            linkElementControlObj.ScrollingSupported = this.ScrollingSupported;

                            // Registering necessary link element control Events
                            RegisterLinkElementEvents(linkElementControlObj);

                            // Now add link element created
                            innerPanel.Controls.Add(linkElementControlObj);

                            // Add it to link element control list of this control
                            LinkElementControls.Add(linkElementControlObj);

                            // Disable tab on control
                            linkElementControlObj.TabStop = false;

                            int x;
                            // An index missing from elementPositions leaves x at 0, which puts the
                            // element at the left edge.
                            elementPositions.TryGetValue(currentElementList.Index, out x);

                            SetLinkElementLocation(x, linkElementControlObj);

                            // Set next element information
                            currentNode = currentNode.Next;

                            elementDrawn = true;
                            // Only one element per node is drawn, the first that matches the pair.
                            // The node has already advanced, so the check below does not advance
                            // it again.
                            break;
                        }
                    }
                }

                // Move to the next element when nothing was drawn for this one
                if (!elementDrawn)
                    // Set next element information
                    currentNode = currentNode.Next;
            }

            // Now Place Link Element Section
            DrawLinkElementSections();

            // currentInnerPanel is still null when innerPanel was not in outerPanel on entry. The
            // steps that use the old panel are skipped in that case.
            bool hasFocus = currentInnerPanel != null && currentInnerPanel.Focused;
            outerPanel.Controls.Add(innerPanel);

            // When Focus is lost the control is destroyed before the focuse event is triggered.
            doubleBuffering = currentInnerPanel;
            // The old panel is removed only after the new one is added, and it is disposed only at
            // the very end. Until then its reference stays in doubleBuffering, which keeps it
            // alive through the focus events that fire during removal.
            outerPanel.Controls.Remove(currentInnerPanel);

            // Put Focus on innerPanel 
            if (hasFocus)
            {
                innerPanel.Focus();
            }

            // Set all labels properly
            if (currentInnerPanel != null)
                ResetLinkCompositeView(currentInnerPanel);

            // Set text for Fiber Link Length, so that it is displayed in the footer.
            // Call this method last, in order to display the fiber length text after all other controls have been rendered.
            SetFiberLinkLengthText(pair);

            // Remove ScrollablePanel events
            if (currentInnerPanel != null)
                UnRegisterScrollablepanelEvents(currentInnerPanel);

            doubleBuffering?.Dispose();
        }

        /// <summary>Draws the link elements.</summary>
        private void DrawLinkElements()
        {
            // Whether focus on inner panel or not
            Control currentInnerPanel = null;

            // Check whether oldInnerpanel is already added as a child to this containerpanel
            if (outerPanel.Controls.Contains(innerPanel))
            {
                int currentInnerPanelIndex = outerPanel.Controls.IndexOf(innerPanel);

                // Check for invalid index
                if (currentInnerPanelIndex >= 0)
                {
                    // Save current scroll value for that panel
                    currentInnerPanel = outerPanel.Controls[currentInnerPanelIndex];
                    // The horizontal scroll value is saved before the inner panel is recreated,
                    // since recreating it resets the scrolling.
                    preservedScrollValue = SmoothScrollablePanel.HorizontalValue;
                }
            }

            // In case of Online Auto Update, clear existing Link View Control and do the necessary resets
            // Get new innerpanel
            RecreateInnerPanel();

            // Clear previously existing element control and section objects
            LinkElementControls.Clear();
            LinkElementSections.Clear();
            this.linkElementSectionLengths.Clear();

            // Preserve the current fiber section lenghts status
            this.FiberSectionEnabled = this.fiberSectionEnabled;

            // Update Ready Input mode info
            if (visibleRange.CurrentlySelectionType == null)
            {
                visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
            }

            // Disable event registration
            // Never try to use this.Resize -= (object Sender, EventArgs e) => Lambda syntax is always a different object reference for each assignment, making the above statement completely useless 
            this.Resize -= LinkCompositeView_Resize;

            // Draw elements with constant width approach if element count <= 2
            if (linkViewSpecificAdaptee.ElementsLinkedList.Count <= 2)
            {
                PlaceLinkElementsCaseTwo();
            }
            else if (!SameDistanceBetweenElements)
            {
                // Draw elements according to approach for calculating and drawing
                DrawBasicFlowLinkElements();
            }
            else
            {
                // Draw elements with constant distance between each element
                DrawElementsWithConstantWidth();
            }

            // A section selection is kept across the redraw. Any other selection type falls back
            // to element selection.
            if (visibleRange.CurrentlySelectionType != typeof(LinkElementSection))
            {
                this.visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
            }
            DrawLinkElementSections();

            // This is much required for proper readyinput working
            if (this.ScrollingSupported)
            {
                ScrollAndSelectLinkElement();
            }
            else
            {
                // An element selected before the redraw is reselected in place, without a new
                // visible range, so the selection survives the rebuild.
                if (visibleRange.SelectedIndex != -1 && this.RequiredlastLinkElementSelected)
                {
                    // If one element is already selected before drawing, we might need to reselect this element
                    // but we don't need to create new visible range object
                    // say for example in OTDR, we need to maintain event selection even if we come back and forth to adjoining elements
                    // Draw new when element previously selected is reselected, and also don't create new, when element ready input auto modes update
                    // that is expressed using Boolean Flag LastLinkElementSelected.
                    UpdateSectionDesignBothDirection(visibleRange.SelectedIndex, true);
                }
            }

            // Set all labels properly
            if (currentInnerPanel != null)
            {
                bool hasFocus = currentInnerPanel.Focused;
                outerPanel.Controls.Add(innerPanel);

                // When Focus is lost the control is destroyed before the focuse event is triggered.
                doubleBuffering = currentInnerPanel;
                outerPanel.Controls.Remove(currentInnerPanel);

                // Put Focus on innerPanel 
                if (hasFocus)
                {
                    innerPanel.Focus();
                }

                ResetLinkCompositeView(currentInnerPanel);
            }

            // Enable resize event now and use it in future
            this.Resize += LinkCompositeView_Resize;
        }

        /// <summary> Method to draw elements with constant width approach</summary>
        private void DrawElementsWithConstantWidth()
        {
            PlaceElementsByFixedWidthApproach();

            // Set label for position and length
            SetPositionAndLengthText();

            // Set fiber link distance unit
            SetLinkDistanceUnit();

            // Set fiber link length
            SetLinkLengthText();

            // Display section length and distance unit if needed
            this.lblDistanceUnitForSectionLength.Visible = this.lblLength.Visible = this.showLinkElementSectionLength;

            // Set fibers count
            SetFibersCountText();

            pnlRight.BackColor = this.backGroundColor;
        }

        /// <summary> Sets the text.</summary>
        private void SetFibersCountText()
        {
            if (LinkElementControls != null && LinkElementControls.Count > 0)
            {
                // Spacing from Position.
                int position = LinkElementControls[0].BoxLocationY - 5;

                if (this.targetMultiMeasurement != null)
                {
                    if (this.targetMultiMeasurement.MeasurementPairs.Count > 1)
                    {
                        this.lblFibersCount.Width = this.pnlLeft.Width;

                        Font newFont = new Font("Tahoma", 9);

                        // The fiber count label reads as the number of measurement pairs followed
                        // by the source type, and its font is shrunk to fit the label's area.
                        string text = this.targetMultiMeasurement.MeasurementPairs.Count.ToString() + " " + Utils.GetSourceType(this.targetMultiMeasurement);
                        using (Graphics gr = this.lblFibersCount.CreateGraphics())
                        {
                            newFont = Utils.GetFontToFitInGivenArea(gr, text, this.lblFibersCount.Width, this.lblFibersCount.Height, newFont);
                        }

                        //Set the font for the text
                        this.lblFibersCount.Font = newFont;
                        this.lblFibersCount.Text = text;
                        this.lblFibersCount.Visible = true;

                        if (this.LinkElementControls.Count > 0)
                        {
                            // Set the y direction from the center of the element.
                            int lblMinimumY = LinkElementControls[0].CentreOfPictureBoxY + 5;
                            this.lblFibersCount.Location = new Point(this.lblFibersCount.Location.X, lblMinimumY);
                        }

                        this.lblPosition.Location = new Point(this.lblPosition.Location.X, position);

                        // The FTTx label is placed one label height above the distance unit label
                        // and is shown only when every link element is reverted.
                        this.lblFTTx.Visible = this.targetMultiMeasurement.AllLinkElementReverted;
                        int fiberLineY = this.lblDistanceUnit.Location.Y - this.lblDistanceUnit.Height;

                        this.lblFTTx.Location = new Point(lblFibersCount.Location.X, fiberLineY);
                    }
                    else
                    {
                        this.lblFibersCount.Text = string.Empty;
                        this.lblFibersCount.Visible = false;

                        // With one pair or fewer, the unit labels stay at the current Y of the
                        // distance unit label rather than next to the first element.
                        position = this.lblDistanceUnit.Location.Y;
                        this.lblFTTx.Visible = this.targetMultiMeasurement.AllLinkElementReverted;
                        int fiberLineY = this.lblDistanceUnit.Location.Y - this.lblDistanceUnit.Height;
                        this.lblFTTx.Location = new Point(lblFibersCount.Location.X, fiberLineY);
                    }
                }

                this.lblDistanceUnit.Width = this.pnlRight.Width - 5;
                this.lblDistanceUnit.Location = new Point(5, position);

                this.lblDistanceUnitForSectionLength.Width = this.pnlRight.Width - 5;
                this.lblDistanceUnitForSectionLength.Location = new Point(5, position);
            }
        }

        /// <summary>  Formats and diplays the link length in right panel</summary>
        private void SetLinkLengthText()
        {
            // Show fiber link's length only if user enables it
            if (this.DisplayLinkLength)
            {
                if (this.targetMultiMeasurement != null)
                {
                    if (this.targetMultiMeasurement.MeasurementPairs.Count > 1)
                    {
                        // With more than one pair, a smaller font keeps the link length inside the
                        // narrow right panel.
                        this.lblLinkLength.Font = new Font("Tahoma", 7f, FontStyle.Regular);
                    }

                    // Format and display link length
                    this.lblLinkLength.Text = this.targetMultiMeasurement.LinkViewSpecific.
                        LinkInformation.Length.DisplayValueWithFormatting(distanceUnit, true);
                }

                this.lblLinkLength.Width = this.pnlRight.Width;

                // The label is placed at half the control height, in the space the right navigator
                // would otherwise use. The label and the navigator are never both visible.
                this.lblLinkLength.Location = new Point(this.lblLinkLength.Location.X, this.ClientSize.Height / 2);

                if (!this.showNavigationButtons)
                {
                    this.picBoxRightNavigator.Visible = false;
                    this.lblLinkLength.Visible = true;
                }
                else
                {
                    this.picBoxRightNavigator.Visible = true;
                    this.lblLinkLength.Visible = false;
                }

                // The unit labels are cleared because the formatted length already carries the
                // unit.
                this.lblDistanceUnitForSectionLength.Text = string.Empty;
                this.lblDistanceUnit.Text = string.Empty;
            }
        }

        /// <summary>  Formats and diplays the link length in right panel</summary>
        /// <param name="pair"> Indicates whether grand or segment for this link</param>
        private void SetFiberLinkLengthText(Ralsanex.FastReporter.LinkViewData.LinearViewData.MeasurementPair pair)
        {
            // Show fiber link's length only if user enables it
            if (this.DisplayLinkLength)
            {
                if (this.lblLinkLength.Font.Name != "Tahoma" || this.lblLinkLength.Font.Size != 7f || this.lblLinkLength.Font.Style != FontStyle.Regular)
                    this.lblLinkLength.Font = new Font("Tahoma", 7f, FontStyle.Regular);

                // Format and display link length
                lblLinkLength.Text = pair.PrimaryMeasurementBuilder.BuildLinkLength(pair.PrimaryMeasurement).DisplayValueWithFormatting(distanceUnit, true);

                this.lblLinkLength.Width = this.pnlRight.Width;

                this.lblLinkLength.Location = new Point(this.lblLinkLength.Location.X, this.ClientSize.Height / 2);
                this.lblDistanceUnitForSectionLength.Text = string.Empty;
                this.lblDistanceUnit.Text = string.Empty;
            }
        }

        /// <summary> Method to place elements by fixed width approach</summary>
        private void PlaceElementsByFixedWidthApproach()
        {
            int noOfElements = 0;
            if (this.linkViewSpecificAdaptee.ElementsLinkedList != null)
            {
                noOfElements = this.linkViewSpecificAdaptee.ElementsLinkedList.Count;
            }

            // Get delta by which pic box to be moved
            GetDelta();

            // find whether all elements fit in link view panel with actual width
            bool allElementsFit = CheckAllElementsFitInLinkView();

            // Variable to keep track of position of element drawn
            int boxLocationX = 0;

            // Flag to ensure whether last element required exapnder
            bool lastExpander = false;

            // Flag to ensure whether the previous element requested an expansion
            bool requestNext = false;

            int currentElementIndex = 0;

            // Set Element Design After First Element in the ready input mode
            // Element Builder to build proper type of element
            LinkELementBuildDirector linkElementDirector = new LinkELementBuildDirector();
            Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementNode currentNode = this.linkViewSpecificAdaptee.ElementsLinkedList.Head;

            // Flag passed to the merge checks of the current node
            bool currentNodeRequest = false;

            // For large number of elements they may overlap if we use constant Element Distance.
            int currentInnerPanelWidth = innerPanel.Width;
            int requiredElementsWidth = this.GetTotalElementsWidth();
            int requiredSpace = currentInnerPanelWidth - requiredElementsWidth;
            // Calculate space difference
            int deltaSpace = 0;

            // Check for fiber merged elements
            int noOfSpace = (noOfElements - 1) * 50;

            // Don't apply dynamic spacing if displayed elements are already bigger than panel width.
            if (noOfSpace < requiredSpace)
            {
                // Don't adjust spacing for small number of elements.
                if (allElementsFit)
                {
                    // Integer division drops any leftover pixels, so the last gap may end a few
                    // pixels short of the panel's edge.
                    deltaSpace = (requiredSpace - noOfSpace) / (noOfElements - 1);
                }
            }

            Dictionary<int, Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction> nodeMergedDirections = FillNodeMergedDirections();

            int fiberNextNodeIndex = -1;
            int fiberPreviousNodeIndex = -1;
            int fiberNextorNextNextNodeIndex = -1;

            bool nextFiberIsMerge = false;
            bool previousFiberIsMerge = false;
            bool nextOrNextNextFiberIsMerge = false;
            currentNodeRequest = false;

            // The elements form a circular list that wraps back to Head. The loop ends when the
            // walk returns to Head, and the index check lets the first pass start at Head.
            // The loop runs only when targetMultiMeasurement is set.
            while (this.targetMultiMeasurement != null &&
                (currentNode != this.linkViewSpecificAdaptee.ElementsLinkedList.Head ||
                currentElementIndex == 0))
            {
                // Check whether element need to be selected or not by comparing whether it is top-level/first-level or second-level element
                bool elementSelected = this.IsElementToBeSelected(currentElementIndex);
                // Determine whether element should be built for target span or not
                if (this.targetMultiMeasurement != null)
                {
                    if (this.ElementExpansionRequired && currentNode.Value.HasCableSubElement)
                    {
                        CheckExpansionRequires(currentNode, currentNodeRequest, ref lastExpander, ref fiberPreviousNodeIndex, ref nextOrNextNextFiberIsMerge,
                            ref fiberNextNodeIndex, ref nextFiberIsMerge, ref fiberNextorNextNextNodeIndex, ref previousFiberIsMerge);
                    }

                    Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction direction = default(Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction);
                    if (nodeMergedDirections != null)
                    {
                        nodeMergedDirections.TryGetValue(currentNode.Value.Index, out direction);
                    }

                    int addSpacingIfMergeContinues = 0;
                    if (lastExpander)
                    {
                        // A merge that carries on to the next element needs an extra 50 pixels,
                        // the width of one standard gap, so the span line reaches it.
                        addSpacingIfMergeContinues = 50;
                    }

                    ILinkElementBuilder builder = new LinkElementBuilder(this.targetMultiMeasurement, currentNode.Value, elementSelected, this.distanceUnit,
                        this.ElementDisplaySize, this.ShowElementNumber,
                        this.DisplayElementPosition, this.ShowElementOccurence, lastExpander, addSpacingIfMergeContinues, requestNext,
                        direction, this.backGroundColor);
                    linkElementDirector.Construct(builder);

                    // Get link element from builder
                    LinkElementControl linkElementControlObj = builder.GetLinkElement();

                    // Set link element control proper back color
                    linkElementControlObj.BackColor = this.backGroundColor;

                    // Enable tooltip if needed
                    linkElementControlObj.ShowLinkElementTooltip = this.ShowLinkElementTooltip;

                    // Enable scrolling if needed
                    linkElementControlObj.ScrollingSupported = this.ScrollingSupported;

                    SetLinkElementLocation(boxLocationX, linkElementControlObj);

                    // Registering necessary link element control Events
                    this.RegisterLinkElementEvents(linkElementControlObj);

                    // Now add link element created
                    innerPanel.Controls.Add(linkElementControlObj);

                    // Add it to link element control list of this control
                    LinkElementControls.Add(linkElementControlObj);

                    // Disable tab on control
                    linkElementControlObj.TabStop = false;
                    currentElementIndex++;

                    // Set next element information
                    // Increment Current Node to next node
                    currentNode = currentNode.NextNode;

                    // Update Request for Next iteration
                    requestNext = lastExpander;
                    lastExpander = false;

                    int delvoNexBeAdded;

                    // currentNode has already moved to the next node here, so these merge flags
                    // describe that next node. They are reset first so that values from the
                    // previous node never leak into it.
                    if (currentNode.Value.HasCableSubElement)
                    {
                        fiberNextNodeIndex = -1;
                        fiberPreviousNodeIndex = -1;
                        fiberNextorNextNextNodeIndex = -1;

                        nextFiberIsMerge = false;
                        previousFiberIsMerge = false;
                        nextOrNextNextFiberIsMerge = false;
                        currentNodeRequest = false;

                        GetCurrentNodeData(currentNode, ref currentNodeRequest, ref fiberNextNodeIndex, ref nextOrNextNextFiberIsMerge);
                        GetPreviousNodeData(currentNode, ref fiberPreviousNodeIndex, ref previousFiberIsMerge);
                        GetNextNodeData(currentNode, ref fiberNextorNextNextNodeIndex, ref nextFiberIsMerge);

                        // Element merge is continued from one element to the next element
                        if (fiberNextNodeIndex == fiberPreviousNodeIndex)
                            delvoNexBeAdded = 1;
                        else
                            delvoNexBeAdded = 50 + deltaSpace;
                    }
                    else
                        delvoNexBeAdded = 50 + deltaSpace;

                    // Reduce the compositeView width needed by 2, as a set off for the merged element at the beginning and end.
                    boxLocationX = linkElementControlObj.Location.X + linkElementControlObj.Width + delvoNexBeAdded - 2;
                }
            }
        }

        /// <summary>
        /// Fills the data per node per merged direction.
        /// </summary>
        /// <returns>The merged direction per node index.</returns>
        private Dictionary<int, Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction> FillNodeMergedDirections()
        {
            Dictionary<int, Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction> nodeMergedDirections = new Dictionary<int, Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction>();
            // Either of two MeasurementBuilderBase types can supply the group index lookup. For
            // any other type, spanNodes is null and the code falls through to the per-node
            // directions.
            Dictionary<int, List<Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementNode>> spanNodes = this.targetMultiMeasurement is Olm.UI.LinkView.LinkViewData.MeasurementBuilderBase ?
                (this.targetMultiMeasurement as Olm.UI.LinkView.LinkViewData.MeasurementBuilderBase)?.FindSameGroupIndexNodes() :
                (this.targetMultiMeasurement as Ralsanex.FastReporter.LinkViewData.LinearViewData.MeasurementBuilderBase)?.FindSameGroupIndexNodes();

            List<Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementNode> baseElements = new List<Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementNode>();

            // Check whether link has merged elements.
            // Add all merged elements to sort them and display them with merged directions.
            if (spanNodes?.Count > 0)
            {
                foreach (var spanMerge in spanNodes)
                {
                    baseElements.AddRange(spanMerge.Value);
                }

                // Check whether link has merged elements.
                if (baseElements.Count > 0)
                {
                    UpdateDisplayMergedPositionsForSpanGroups(baseElements, nodeMergedDirections);
                }
            }
            else
            {
                Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementNode currentNode = this.linkViewSpecificAdaptee.ElementsLinkedList.Head;
                // This is a do-while over the circular list, so Head is visited once and the walk
                // stops on wrapping back. The merged position is taken from the first element of
                // each node's list, so every node needs at least one element.
                do
                {
                    // Add throws on a duplicate key, so every node index in the list must be
                    // unique.
                    nodeMergedDirections.Add(currentNode.Value.Index, currentNode.Value[0].CableElementDetails.MergedPosition);

                    // Set next element information
                    // Increment Current Node to next node
                    currentNode = currentNode.NextNode;
                }
                while (currentNode != this.linkViewSpecificAdaptee.ElementsLinkedList.Head);
            }

            return nodeMergedDirections;
        }
        #endregion
    }
}

/*
 * Handles keyboard and scroll navigation for the link view, keeps the navigator arrows and header
 * labels in step with it, and picks the painters each element control draws with.
 * ProcessOnKeyPress sends arrow, Home and End keys to handlers that move the selection held in
 * visibleRange. When fiber sections are enabled, the selection steps between element controls and
 * the sections that lie between them. After a selection or scroll, UpdateVisibleRange recomputes
 * StartIndex, EndIndex and the section percentages from the controls' pixel positions, and
 * DrawNavigators then shows or hides the arrows from that range. Each child control has paired
 * register and unregister methods for its events. The VisibleRangeChanged handler is detached
 * while the range is being changed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Olm.UI.LinkView.HelperClasses;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    ///  This is the class responsible for the Link View Representation of the Otdr Elements
    ///  <para>The Composite View for Link view is made up of diff. fibre types. Here is the Classsification:
    /// Composite View
    /// 	Span View
    /// 		Fibre
    /// 			Fibre View
    /// 			Remark View
    /// 	Multiple Fibre View
    /// 		Multi Fibre View
    /// 		Remark View
    /// 	Reference Fibre View
    /// 	Remote Fibre
    /// 	Ethernet Fibre
    /// 	NA
    /// </para>
    /// </summary>
    internal partial class LinkCompositeView : UserControl
    {
        #region Private Methods

        /// <summary>
        /// Hooks the mouse-up handlers of both arrow picture boxes and gives them centered images
        /// on the view's background colour. Both arrows start hidden; DrawLeftNavigator and
        /// DrawRightNavigator later decide visibility from the visible range.
        /// </summary>
        private void InitLeftAndRightNavigators()
        {
            this.picBoxRightNavigator.MouseUp += new MouseEventHandler(picBoxRightNavigator_MouseUp);
            this.picBoxLeftNavigator.MouseUp += new MouseEventHandler(picBoxLeftNavigator_MouseUp);

            picBoxLeftNavigator.SizeMode = PictureBoxSizeMode.CenterImage;
            picBoxRightNavigator.SizeMode = PictureBoxSizeMode.CenterImage;

            picBoxRightNavigator.Visible = false;
            picBoxLeftNavigator.Visible = false;

            picBoxRightNavigator.BackColor = backGroundColor;
            picBoxLeftNavigator.BackColor = backGroundColor;

            picBoxRightNavigator.Image = Properties.Resources.RightArrow;
            picBoxLeftNavigator.Image = Properties.Resources.LeftArrow;
        }

        // Scrolls and Highlights the Next Link Element when user press Left/Right and Mouse Wheel actions
        private void ScrollAndSelectLinkElement()
        {
            //// Highlight the Selected Element Control
            if (visibleRange.CurrentlySelectionType == typeof(LinkElementControl))
            {
                // Single-mode measurements always pass true. In other modes the flag follows
                // IsLinkElementAlreadySelectedDuringAcquisition, so the branches below differ only
                // in that second argument.
                if (this.linkViewSpecificAdaptee.LinkInformation.TargetMeasurementMode == TargetMode.Singlemode)
                {
                    UpdateSectionDesignBothDirection(visibleRange.SelectedIndex, true);
                }
                else
                {
                    if (this.IsLinkElementAlreadySelectedDuringAcquisition)
                    {
                        UpdateSectionDesignBothDirection(visibleRange.SelectedIndex, true);
                    }
                    else
                    {
                        UpdateSectionDesignBothDirection(visibleRange.SelectedIndex, false);
                    }
                }
            }

            // With RequiredlastLinkElementSelected set, the saved horizontal scroll offset is put
            // back on the inner panel. Otherwise both the static
            // SmoothScrollablePanel.HorizontalValue and preservedScrollValue are reset to 0, so
            // later vertical scrolls start from the left edge.
            if (this.RequiredlastLinkElementSelected)
            {
                // Persist Scroll Value
                this.innerPanel.SetHorizontalScrollValue(preservedScrollValue);
            }
            else
            {
                // Preserving Horizontal Scroll for further Vertical Scroll Actions
                SmoothScrollablePanel.HorizontalValue = this.preservedScrollValue = 0;
            }

            // Update the Section Visible Range for Gui updation
            UpdateVisibleRange();

            // Navigators 
            if (visibleRange.StartIndex >= 0 && visibleRange.StartIndex < this.LinkElementControls.Count)
            {
                // StartIndex is bounds-checked before indexing because UpdateElementVisibleRange
                // only writes it when some control qualifies, so it can still hold an earlier
                // value.
                LinkElementControl linkElementControl = this.LinkElementControls[visibleRange.StartIndex];

                // Scroll to view, if the selected element is in the middle range
                if (linkElementControl.Left < 0 && linkElementControl.Right >= 0 && 
                    visibleRange.EndIndex > 0 && visibleRange.EndIndex < this.LinkElementControls.Count && 
                    (this.LinkElementControls[visibleRange.EndIndex]).Right > this.innerPanel.Right)
                {
                    // The first visible control is scrolled into view only in one case: it is cut
                    // by the left edge (Left below 0, Right at or above 0) and the last visible
                    // control runs past the inner panel's right edge. The range is recomputed
                    // afterwards because scrolling moved the controls.
                    ScrollIntoViewDefaultBehaviour(linkElementControl);
                    UpdateVisibleRange();
                }
            }

            // Runs last so that arrow visibility reflects the range computed after any
            // scroll-into-view above.
            DrawNavigators();
        }

        /// <summary>
        /// A control with no Elements list always gets the fiber verdict painter. A control with a
        /// list gets VerdictPainter at the default display size and FiberVerdictPainter at any
        /// other size. Painters come from PainterPooling rather than being created per control.
        /// </summary>
        private void UpdateVerdictPainter(LinkElementControl linkElementControl)
        {
            if (linkElementControl.Elements == null)
            {
                linkElementControl.VerdictPainter = PainterPooling.AcquireReusablePainter<FiberVerdictPainter>();
            }
            else
            {
                linkElementControl.VerdictPainter = this.ElementDisplaySize == ElementSize.Default
                    ? PainterPooling.AcquireReusablePainter<VerdictPainter>()
                    : PainterPooling.AcquireReusablePainter<FiberVerdictPainter>();
            }
        }

        private void UpdateDiagnosticsPainter(LinkElementControl linkElementControl, IBaseElement element)
        {
            // NoDiagnosedElement is the fallback and stays in place unless one of the conditions
            // below replaces it.
            linkElementControl.DiagnosedPainter = PainterPooling.AcquireReusablePainter<NoDiagnosedElement>();

            // In the multi-measurement branch, a control with an Elements list gets an anomaly
            // painter only when the list has at least one anomaly. A control without a list uses
            // its single Element's Diagnosed flag. The size-specific painter variant again follows
            // ElementDisplaySize.
            if (linkElementControl.TargetMultiMeasurement != null) //I.e. for multimodemeasurement.
            {

                //// Anamoly Painter Static shared object is created and used that helps creating additional object that are not required. 
                if (linkElementControl.Elements != null)
                {
                    if (linkElementControl.Elements.Anomalies.Count > 0)
                        linkElementControl.DiagnosedPainter = this.ElementDisplaySize == ElementSize.Default
                            ? PainterPooling.AcquireReusablePainter<AnamolyElement>()
                            : PainterPooling.AcquireReusablePainter<FiberAnamolyElement>();
                }
                else
                {
                    if (linkElementControl.Element != null)
                        if (linkElementControl.Element.Diagnosed)
                        {
                            linkElementControl.DiagnosedPainter =
                                this.ElementDisplaySize == ElementSize.Default
                                    ? PainterPooling.AcquireReusablePainter<DiagnosedElement>()
                                    : PainterPooling.AcquireReusablePainter<FiberDiagnosedElement>();
                        }
                }
            }
            else if (linkElementControl.Elements != null)
                {
                    // Without a multi-measurement, only the first entry of the Elements list
                    // decides the diagnosed painter, and indexing [0] requires the list to be
                    // non-empty. A control that carries just a single Element keeps
                    // NoDiagnosedElement in this branch.
                    if (linkElementControl.Elements[0].Diagnosed)
                    {
                        linkElementControl.DiagnosedPainter = this.ElementDisplaySize == ElementSize.Default
                            ? PainterPooling.AcquireReusablePainter<DiagnosedElement>()
                            : PainterPooling.AcquireReusablePainter<FiberDiagnosedElement>();
                    }
                }
        }



        /// <summary>
        /// Pushes the current distanceUnit field to every element control and every section-length
        /// control, then refreshes the unit labels, so all of them show the same unit.
        /// </summary>
        private void UpdateDistanceUnit()
        {
            this.LinkElementControls.ForEach(linkElementControl => linkElementControl.DistanceUnit = this.distanceUnit);
            this.linkElementSectionLengths.ForEach(
                linkElementSectionLength => linkElementSectionLength.DistanceUnit = this.distanceUnit);
            SetLinkDistanceUnit();
        }

        /// <summary>
        /// Scrolling events from sections, element controls and section-length controls all go to
        /// the same LinkScrolling and LinkScrollingCompleted handlers, so a scroll started on any
        /// child takes the same path. Each call must be matched by one UnRegisterFiberSectionEvents
        /// call; registering twice makes every handler run twice.
        /// </summary>
        private void RegisterFiberSectionEvents(LinkElementSection section)
        {
            section.FiberSectionSelected += new EventHandler<FiberSectionSelectedEventArgs>(section_FiberSectionSelected);

            //When cable element is dragged over the row.
            section.FiberElementDropped += new EventHandler<DragEventArgs>(section_FiberElementDropped);

            section.FiberSectionScrollingCompleted += new EventHandler<LinkElementScrollEventArgs>(LinkScrollingCompleted);
            section.FiberSectionScrolling += new EventHandler<LinkElementScrollEventArgs>(LinkScrolling);

            section.LinkElementSectionMouseDown += new EventHandler<MouseEventArgs>(section_LinkElementSectionMouseDown);
            section.LinkElementSectionMouseUp += new EventHandler<MouseEventArgs>(section_LinkElementSectionMouseUp);
            section.SelectedLinkElementSectionMouseMove += new EventHandler<MouseEventArgs>(section_SelectedLinkElementSectionMouseMove);

            section.LinkElementTooltipDisplay += new EventHandler<LinkElementTooltipDisplayEventArgs>(LinkElementLinkElementTooltipDisplay);
            section.HideLinkElementTooltip += new EventHandler(LinkElementHideLinkElementTooltip);
        }

        /// <summary>
        /// Passes the drop on to OnFiberElementDropped and discards the sending section.
        /// </summary>
        void section_FiberElementDropped(object sender, DragEventArgs e)
        {
            OnFiberElementDropped(e);
        }

        /// <summary>
        /// Removing works even though new delegate objects are built, because delegates to the same
        /// instance method on the same target compare equal. The list must stay identical to
        /// RegisterFiberSectionEvents, or a handler stays attached and keeps the section
        /// referenced.
        /// </summary>
        private void UnRegisterFiberSectionEvents(LinkElementSection section)
        {
            section.FiberSectionSelected -= new EventHandler<FiberSectionSelectedEventArgs>(section_FiberSectionSelected);

            //When cable element is dragged over the row.
            section.FiberElementDropped -= new EventHandler<DragEventArgs>(section_FiberElementDropped);

            section.FiberSectionScrollingCompleted -= new EventHandler<LinkElementScrollEventArgs>(LinkScrollingCompleted);
            section.FiberSectionScrolling -= new EventHandler<LinkElementScrollEventArgs>(LinkScrolling);

            section.LinkElementSectionMouseDown -= new EventHandler<MouseEventArgs>(section_LinkElementSectionMouseDown);
            section.LinkElementSectionMouseUp -= new EventHandler<MouseEventArgs>(section_LinkElementSectionMouseUp);
            section.SelectedLinkElementSectionMouseMove -= new EventHandler<MouseEventArgs>(section_SelectedLinkElementSectionMouseMove);

            section.LinkElementTooltipDisplay -= new EventHandler<LinkElementTooltipDisplayEventArgs>(LinkElementLinkElementTooltipDisplay);
            section.HideLinkElementTooltip -= new EventHandler(LinkElementHideLinkElementTooltip);
        }

        /// <summary>
        /// Element controls also raise a before-mouse-down event and a selection event that
        /// sections do not. Each call must be balanced by UnRegisterLinkElementEvents.
        /// </summary>
        private void RegisterLinkElementEvents(LinkElementControl linkElement)
        {
            linkElement.LinkElementScrolling += new EventHandler<LinkElementScrollEventArgs>(LinkScrolling);
            linkElement.LinkedElementSelected += new EventHandler<LinkElementEventArgs>(LinkElementSelected);
            linkElement.LinkElementScrollingCompleted += new EventHandler<LinkElementScrollEventArgs>(LinkScrollingCompleted);

            linkElement.LinkElementControlMouseDown += new EventHandler<MouseEventArgs>(linkElement_LinkElementControlMouseDown);
            linkElement.LinkElementControlMouseUp += new EventHandler<MouseEventArgs>(linkElement_LinkElementControlMouseUp);
            linkElement.SelectedLinkElementMouseMove += new EventHandler<MouseEventArgs>(linkElement_SelectedLinkElementMouseMove);
            linkElement.LinkElementControlBeforeMouseDown += new EventHandler<MouseEventArgs>(linkElement_LinkElementControlBeforeMouseDown);


            linkElement.LinkElementTooltipDisplay += new EventHandler<LinkElementTooltipDisplayEventArgs>(LinkElementLinkElementTooltipDisplay);
            linkElement.HideLinkElementTooltip += new EventHandler(LinkElementHideLinkElementTooltip);
        }

        /// <summary>
        /// Forwards both the originating control and the mouse arguments to
        /// OnLinkElementControlBeforeMouseDown.
        /// </summary>
        void linkElement_LinkElementControlBeforeMouseDown(object sender, MouseEventArgs e)
        {
            OnLinkElementControlBeforeMouseDown(sender, e);
        }

        /// <summary>
        /// Mirrors RegisterLinkElementEvents handler for handler; keep the two lists in step when
        /// adding events.
        /// </summary>
        private void UnRegisterLinkElementEvents(LinkElementControl linkElement)
        {
            linkElement.LinkElementScrolling -= new EventHandler<LinkElementScrollEventArgs>(LinkScrolling);
            linkElement.LinkedElementSelected -= new EventHandler<LinkElementEventArgs>(LinkElementSelected);
            linkElement.LinkElementScrollingCompleted -= new EventHandler<LinkElementScrollEventArgs>(LinkScrollingCompleted);

            linkElement.LinkElementControlMouseDown -= new EventHandler<MouseEventArgs>(linkElement_LinkElementControlMouseDown);
            linkElement.LinkElementControlMouseUp -= new EventHandler<MouseEventArgs>(linkElement_LinkElementControlMouseUp);
            linkElement.SelectedLinkElementMouseMove -= new EventHandler<MouseEventArgs>(linkElement_SelectedLinkElementMouseMove);
            linkElement.LinkElementControlBeforeMouseDown -= new EventHandler<MouseEventArgs>(linkElement_LinkElementControlBeforeMouseDown);

            linkElement.LinkElementTooltipDisplay -= new EventHandler<LinkElementTooltipDisplayEventArgs>(LinkElementLinkElementTooltipDisplay);
            linkElement.HideLinkElementTooltip -= new EventHandler(LinkElementHideLinkElementTooltip);
        }

        /// <summary>
        /// Section-length controls only take part in scrolling, so only the two scroll events are
        /// wired.
        /// </summary>
        private void RegisterLinkElementSectionLengthEvents(LinkElementSectionLength sectionLength)
        {
            sectionLength.LinkElementSectionLengthScrollingCompleted += new EventHandler<LinkElementScrollEventArgs>(LinkScrollingCompleted);
            sectionLength.LinkElementSectionLengthScrolling += new EventHandler<LinkElementScrollEventArgs>(LinkScrolling);
        }

        private void UnRegisterLinkElementSectionLengthEvents(LinkElementSectionLength sectionLength)
        {
            sectionLength.LinkElementSectionLengthScrollingCompleted -= new EventHandler<LinkElementScrollEventArgs>(LinkScrollingCompleted);
            sectionLength.LinkElementSectionLengthScrolling -= new EventHandler<LinkElementScrollEventArgs>(LinkScrolling);
        }

        // Unregisters the VisibleRange Changed Event
        internal void UnRegisterVisibleChangedEvent()
        {
            // visibleRange may still be null, in which case there is nothing to detach. Removing a
            // handler that is not attached does nothing, so repeated calls are harmless.
            if (this.visibleRange != null)
            {
                this.visibleRange.VisibleRangeChanged -= new VisibleRangeChangeHandler(visibleRange_VisibleRangeChanged);
            }
        }

        // Registers the VisibleRange Changed Event
        internal void RegisterVisibleChangedEvent()
        {
            if (this.visibleRange != null)
            {
                // Adds the handler unconditionally, so each call must follow an
                // UnRegisterVisibleChangedEvent call to avoid duplicate notifications.
                this.visibleRange.VisibleRangeChanged += new VisibleRangeChangeHandler(visibleRange_VisibleRangeChanged);
            }
        }

        /// <summary>
        /// lblDistanceUnit always shows the unit. The section-length unit label shows it only when
        /// DisplayLinkLength is false and is blank otherwise. Nothing is updated until an adaptee
        /// is attached.
        /// </summary>
        private void SetLinkDistanceUnit()
        {
            if (this.linkViewSpecificAdaptee != null)
            {
                this.lblDistanceUnitForSectionLength.Text = string.Empty;
                this.lblDistanceUnit.Text = this.distanceUnit.ToString();
                if (this.DisplayLinkLength)
                {
                    this.lblDistanceUnitForSectionLength.Text = string.Empty;
                }
                else
                {
                    this.lblDistanceUnitForSectionLength.Text = this.distanceUnit.ToString(); ;
                }
            }

        }

        /// <summary>
        /// The position header shows either the Position text with the unit label visible, or the
        /// MatchByNumber text with the unit label hidden. For each header label a fresh 9-point
        /// Tahoma font is shrunk to fit the label's current width and height, and the label's old
        /// font is then released.
        /// </summary>
        private void SetPositionAndLengthText()
        {
            if (this.linkViewSpecificAdaptee != null)
            {
                Font fontToFit = new Font("Tahoma", 9.0F);
                // Keeps a reference to the starting font so DisposeReplacedFonts can tell whether
                // the fitting routine returned a different object.
                Font initialFont = fontToFit;

                String positionString;

                if (DisplayElementPosition)
                {
                    positionString = Properties.Resources.Position;
                    lblDistanceUnit.Visible = true;
                }
                else
                {
                    positionString = Properties.Resources.MatchByNumber;
                    lblDistanceUnit.Visible = false;
                }


                this.lblPosition.Text = positionString;
                // The Graphics object is only needed for measuring the text and is released by the
                // using block.
                using (Graphics graphics = lblPosition.CreateGraphics())
                {
                    fontToFit = Utils.GetFontToFitInGivenArea(graphics, positionString,
                        lblPosition.Width,
                        lblPosition.Height,
                        fontToFit);
                    // The old font is captured before it is replaced, so it can be disposed once
                    // the label no longer refers to it.
                    Font previousPositionFont = this.lblPosition.Font;
                    this.lblPosition.Font = fontToFit;
                    DisposeReplacedFonts(this.lblPosition, previousPositionFont, initialFont, fontToFit);
                }

                String lengthString = Properties.Resources.Length;
                this.lblLength.Text = lengthString;
                // The length label gets its own starting font, so the two labels never share a
                // Font instance that one disposal could invalidate for the other.
                var fontToFit1 = new Font("Tahoma", 9.0F);
                Font initialFont1 = fontToFit1;
                using (Graphics graphics = lblLength.CreateGraphics())
                {
                    fontToFit1 = Utils.GetFontToFitInGivenArea(graphics, lengthString,
                        lblLength.Width,
                        lblLength.Height,
                        fontToFit1);

                    Font previousLengthFont = this.lblLength.Font;
                    this.lblLength.Font = fontToFit1;
                    DisposeReplacedFonts(this.lblLength, previousLengthFont, initialFont1, fontToFit1);
                }
            }
        }

        /// <summary>
        /// Disposes a starting font only when the fitting routine handed back another object; if it
        /// returned the same instance, that font is now the label's and must live. The previous
        /// font is disposed unless it is the applied font or the shared Control.DefaultFont.
        /// </summary>
        private static void DisposeReplacedFonts(Control label, Font previousFont, Font initialFont, Font appliedFont)
        {
            if (initialFont != null && !ReferenceEquals(initialFont, appliedFont))
            {
                initialFont.Dispose();
            }

            // Inherited fonts (parent or default) are not owned by the label and stay alive.
            if (previousFont != null
                && !ReferenceEquals(previousFont, appliedFont)
                && !ReferenceEquals(previousFont, Control.DefaultFont)
                && (label.Parent == null || !ReferenceEquals(previousFont, label.Parent.Font)))
            {
                previousFont.Dispose();
            }
        }

        // Draws the Left and Right Navigation Images Along with it's Backdrops
        private void DrawNavigators()
        {
            // When navigation buttons are enabled, each side's visibility is computed separately.
            // Images are reloaded if an earlier pass through the else branch disposed them.
            if (this.showNavigationButtons)
            {
                DrawLeftNavigator();
                DrawRightNavigator();

                if (this.picBoxLeftNavigator.Image == null)
                {
                    this.picBoxLeftNavigator.Image = Properties.Resources.LeftArrow;
                }

                if (this.picBoxRightNavigator.Image == null)
                {
                    this.picBoxRightNavigator.Image = Properties.Resources.RightArrow;
                }
 
            }
            else
            {
                // Turning the buttons off hides both arrows and disposes their images; setting
                // Image to null afterwards stops the picture boxes from painting a disposed image.
                this.picBoxLeftNavigator.Visible = false;
                this.picBoxRightNavigator.Visible = false;
                if (this.picBoxLeftNavigator.Image != null)
                {
                    this.picBoxLeftNavigator.Image.Dispose(); //Added extra to cleanup in managed way.
                    this.picBoxLeftNavigator.Image = null;
                }
                if (this.picBoxRightNavigator.Image != null)
                {
                    this.picBoxRightNavigator.Image.Dispose(); //Added extra to cleanup resource in managed way.
                    this.picBoxRightNavigator.Image = null;
                }
            }
        }

        /// <summary>
        /// Shows the left arrow when controls exist before StartIndex. When StartIndex is 0, it
        /// shows only if the first control sticks out past the left edge: a selected control shows
        /// it at any negative Left, an unselected one only beyond 4 pixels. Example: Left -3 gives
        /// -3 + 4 = 1, so the arrow stays hidden; Left -5 gives -1, so it shows.
        /// </summary>
        private void DrawLeftNavigator()
        {
            bool visible = false;

            if (visibleRange != null)
            {
                if (visibleRange.StartIndex > 0)
                {
                    visible = true;
                }
                else if (visibleRange.StartIndex == 0 && visibleRange.StartIndex < LinkElementControls.Count)
                {
                    LinkElementControl linkElementControl = this.LinkElementControls[visibleRange.StartIndex];
                    if (linkElementControl.Left < 0)
                    {
                        if (linkElementControl.Selected)
                        {
                            visible = true;
                        }
                        else if ((linkElementControl.Left + 4) < 0)
                        {
                            visible = true;
                        }
                    }
                }
            }
            this.picBoxLeftNavigator.Visible = visible;
        }

        /// <summary>
        /// Shows the right arrow when controls exist after EndIndex. When EndIndex is the last
        /// control, it shows only if that control overruns the inner panel's right edge: a selected
        /// control shows it at any overrun, an unselected one only beyond 4 pixels. Example: with
        /// panel Right 500, an unselected Right of 503 gives 499 and keeps it hidden, while 505
        /// gives 501 and shows it.
        /// </summary>
        private void DrawRightNavigator()
        {
            bool visible = false;

            if (visibleRange != null)
            {
                if (visibleRange.EndIndex + 1 < LinkElementControls.Count)
                {
                    visible = true;
                }
                    // last element is partially visible for  more than five pixels
                else if ((visibleRange.EndIndex + 1) == this.LinkElementControls.Count)
                {
                    LinkElementControl linkElementControl = this.LinkElementControls[visibleRange.EndIndex];
                    if (linkElementControl.Right > this.innerPanel.Right)
                    {
                        if (linkElementControl.Selected)
                        {
                            visible = true;
                        }
                        else if ((linkElementControl.Right - 4) > this.innerPanel.Right)
                        {
                            visible = true;
                        }
                    }
                }
            }

            this.picBoxRightNavigator.Visible = visible;
        }

        /// <summary>
        /// Clears the Selected flag on the control at PreviousSelectedIndex, sets it on the target,
        /// scrolls the target into view and returns its Elements list. That list is null when the
        /// control holds a single Element. The null checks only cover null entries; an index
        /// outside the list still throws from the indexer.
        /// </summary>
        private ElementList SelectCurrentLinkElement(int currentSelectedLinkElementIndex)
        {
            ElementList currentSelectedLinkElements = null;

            // Deselect the LinkElement if exists
            if (LinkElementControls[visibleRange.PreviousSelectedIndex] != null)
            {
                LinkElementControls[visibleRange.PreviousSelectedIndex].Selected = false;
            }

            // Select the LinkElement
            LinkElementControl currentlySelectedLinkElementControl = this.LinkElementControls[currentSelectedLinkElementIndex];

            if (currentlySelectedLinkElementControl != null)
            {
                currentlySelectedLinkElementControl.Selected = true;
                currentSelectedLinkElements = currentlySelectedLinkElementControl.Elements;
            }

            ScrollLinkElementIntoView(currentlySelectedLinkElementControl);

            return currentSelectedLinkElements;
        }

        /// <summary>
        /// If an element is already selected at the target index, nothing moves and a beep is
        /// raised: index 0 reports Home, any other index reports End. A selected section always
        /// moves to the target element. Any other selection type leaves the key unhandled.
        /// </summary>
        private void NavigateHomeEnd(int currentSelectedElement)
        {
            if (visibleRange.CurrentlySelectionType == typeof(LinkElementControl))
            {
                if (visibleRange.SelectedIndex != currentSelectedElement)
                {
                    SelectLinkElementHomeEndNavigation(currentSelectedElement);
                }
                else
                {
                    if (currentSelectedElement == 0)
                        NotSelectableMakeBeep(KeyPressed.Home);
                    else
                        NotSelectableMakeBeep(KeyPressed.End);
                }
            }
            else if (visibleRange.CurrentlySelectionType == typeof(LinkElementSection))
            {
                SelectLinkElementHomeEndNavigation(currentSelectedElement);
            }
        }

        /// <summary>
        /// The type and index are written before SetCurrentlySelectedType, which applies whatever
        /// visibleRange holds at that moment. The event is raised only when the index is inside the
        /// list, so Home on an empty list changes state but notifies no one.
        /// </summary>
        private void SelectLinkElementHomeEndNavigation(int currentSelectedElement)
        {
            visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
            visibleRange.SelectedIndex = currentSelectedElement;
            SetCurrentlySelectedType();

            if (visibleRange.SelectedIndex < this.LinkElementControls.Count)
            {
                LinkElementControl currentlySelectedLinkElement = this.LinkElementControls[visibleRange.SelectedIndex];

                RaiseLinkElementSelectedEvent(currentlySelectedLinkElement);
            }
        }


        // Rearranges the Elements according to Last Scroll Action
        private void RearrangeLinkElementPositionAfterLinkScroll(Direction scrollDirection)
        {
            // The change handler is detached while the range is recomputed and positions are
            // rebuilt, then attached again. A left scroll anchors the layout at EndIndex and a
            // right scroll at StartIndex; any other direction only recomputes the range.
            this.UnRegisterVisibleChangedEvent();
            UpdateVisibleRange();
            if (scrollDirection == Direction.Left)
            {
                CalculateLinkElementPositions(visibleRange.EndIndex);
            }
            else if (scrollDirection == Direction.Right)
            {
                CalculateLinkElementPositions(visibleRange.StartIndex);
            }
            this.RegisterVisibleChangedEvent();
        }

       
    #region VisibleRange Updation

        /// <summary>
        /// Element indexes are computed first because the section percentages read StartIndex and
        /// EndIndex. The change handler is left detached; callers such as ProcessOnKeyPress and
        /// RearrangeLinkElementPositionAfterLinkScroll attach it again afterwards.
        /// </summary>
        internal void UpdateVisibleRange()
        {
            this.UnRegisterVisibleChangedEvent();

            UpdateElementVisibleRange();
            UpdateSectionVisibleRange();
     
        }

        /// <summary>
        /// Walks the controls in list order. StartIndex becomes the first control that has Left at
        /// or past 0, has more than 4 pixels of its right side inside, or is selected with Right
        /// above 0. EndIndex is the last control before the walk stops. When nothing qualifies,
        /// both indexes keep their earlier values.
        /// </summary>
        private void UpdateElementVisibleRange()
        {
            bool visibleLeftSet = false;
            foreach (LinkElementControl linkElement in this.LinkElementControls)
            {
                if (!visibleLeftSet && linkElement.Left >= 0)
                {
                    visibleLeftSet = true;
                    // IndexOf is a linear search, so each hit costs a scan of the list; the
                    // positions are taken from the list, not from the loop.
                    visibleRange.StartIndex = this.LinkElementControls.IndexOf(linkElement);
                }
                    // element might be selected and not the entire element is showing in the visible panel
                else if (!visibleLeftSet && (linkElement.Right - 4) > 0)
                {
                    visibleLeftSet = true;
                    visibleRange.StartIndex = this.LinkElementControls.IndexOf(linkElement);
                }
                else if (!visibleLeftSet && (linkElement.Selected) && linkElement.Right > 0)
                {
                    visibleLeftSet = true;
                    visibleRange.StartIndex = this.LinkElementControls.IndexOf(linkElement);
                }


                // The start tests run before this stop test, so a control already past the right
                // edge can become StartIndex while EndIndex keeps its previous value.
                if (linkElement.Left >= innerPanel.Right)
                {
                    // Exceeded the panel no need to find
                    break;
                }
                else if (!linkElement.Selected && (linkElement.Left + 4) >= innerPanel.Right)
                {
                    break;
                }
                else
                {
                    visibleRange.EndIndex = this.LinkElementControls.IndexOf(linkElement);
                }
            }
        }

        private void UpdateSectionVisibleRange()
        {
            if (visibleRange != null)
            {
                // Both percentages are reset on every call, so they read 0 whenever a branch below
                // does not apply, including when SameIndex is true.
                this.visibleRange.SectionWestPercentage = 0;
                this.visibleRange.SectionEastPercentage = 0;
                if (!visibleRange.SameIndex)
                {
                    #region Starting Section Percentage
                    // Measures how much of the section left of StartIndex has scrolled out of
                    // view. Unselected edges are moved 3 pixels inward. Example: previous Right
                    // -20 gives endRight -23 and start Left 37 gives startLeft 40, so 40 / 63 =
                    // 0.634, stored as 63.
                    if (visibleRange.StartIndex > 0)
                    {
                        LinkElementControl startControl = LinkElementControls[visibleRange.StartIndex];
                        int startLeft = startControl.Left + 3;

                        if (startControl.Selected)
                        {
                            startLeft = startControl.Left;
                        }

                        if (startLeft >= 0)
                        {
                            LinkElementControl endControl = LinkElementControls[visibleRange.StartIndex - 1];
                            int endRight = endControl.Right - 3;

                            if (endControl.Selected)
                            {
                                endRight = endControl.Right;
                            }

                            double fullSectionDistance = startLeft - endRight;
                            // If startLeft and endRight are both 0, the double division gives NaN,
                            // the test below fails and the percentage stays 0.
                            double passedDistance = startLeft / fullSectionDistance;

                            if (passedDistance > 0)
                            {
                                // to limit by 100,should mathematically never cross 100
                                passedDistance = passedDistance > 1 ? 1 : passedDistance;
                                // The double cast truncates, so 63.4 becomes 63 and a fully passed
                                // section becomes 100.
                                double sectionPercentage = (int)(passedDistance * 100);

                                visibleRange.SectionWestPercentage = (int)sectionPercentage;
                            }
                        }
                    }
                    #endregion

                    #region Ending Section Percentange
                    // Measures how much of the section right of EndIndex is inside the panel. The
                    // numerator uses the end control's raw Right while the denominator uses the
                    // adjusted edges. Example: panel Right 500, end Right 450 gives endRight 447,
                    // next Left 517 gives startLeft 520; 50 / 73 = 0.684, stored as 68.
                    if (visibleRange.EndIndex < LinkElementControls.Count - 1)
                    {
                        LinkElementControl endControl = LinkElementControls[visibleRange.EndIndex];
                        int endRight = endControl.Right - 3;

                        if (endControl.Selected)
                        {
                            endRight = endControl.Right;
                        }

                        if (endRight < innerPanel.Right)
                        {
                            LinkElementControl startControl = LinkElementControls[visibleRange.EndIndex + 1];
                            int startLeft = startControl.Left + 3;

                            if (startControl.Selected)
                            {
                                startLeft = startControl.Left;
                            }

                            double fullSectionDistance = startLeft - endRight;
                            double passedDistance = innerPanel.Right - endControl.Right;

                            // A zero or negative gap leaves the percentage at 0 and avoids the
                            // division.
                            if (fullSectionDistance > 0)
                            {
                                // to limit by 100,should mathematically never cross 100
                                double sectionPercetnage = passedDistance / fullSectionDistance;
                                sectionPercetnage = sectionPercetnage > 1 ? 1 : sectionPercetnage;

                                visibleRange.SectionEastPercentage = (int)(sectionPercetnage * 100);
                            }
                        }
                    }

                    #endregion
                }
            }
        }
        #endregion VisibleRange Updation
        
        #region LinkViewData


        /// <summary>
        /// Scrolls the control at the given index into view. The null check covers only null
        /// entries; an index outside the list throws from the indexer.
        /// </summary>
        private void ReArrangeLinkElementsAfterMouseWheels(int currentLeftVisibleLinkElementIndex)
        {
            LinkElementControl currentlySelectedLinkElementControl = this.LinkElementControls[currentLeftVisibleLinkElementIndex];

            if (currentlySelectedLinkElementControl != null)
            {
                ScrollLinkElementIntoView(currentlySelectedLinkElementControl);
            }
        }

        private void ProcessOnKeyPress(Keys keyData)
        {
                // Arrow, Home and End keys need at least two elements. Enter and Delete need at
                // least one. Escape is handled even when no range or adaptee is set. keyData is
                // compared whole, so a key combined with a modifier flag matches none of these.
                if (visibleRange != null && linkViewSpecificAdaptee != null)
                {
                    if (this.linkViewSpecificAdaptee.ElementsLinkedList.Count > 1)
                    {
                        // The change handler is detached for the whole move and attached again at
                        // the end, so the intermediate range updates made while selecting do not
                        // reach visibleRange_VisibleRangeChanged.
                        UnRegisterVisibleChangedEvent();
                        if (keyData == Keys.Right)
                        {
                            ProcessOnRightKeyPress();
                        }
                        else if (keyData == Keys.Left)
                        {
                            ProcessOnLeftKeyPress();
                        }
                        else if (keyData == Keys.Home)
                        {
                            NavigateHomeEnd(0);
                        }
                        else if (keyData == Keys.End && LinkElementControls.Count > 0)
                        {
                            // The Count check stops End from computing index -1 on an empty list.
                            NavigateHomeEnd(this.LinkElementControls.Count - 1);
                        }
                        RegisterVisibleChangedEvent();
                    }

                    if (this.linkViewSpecificAdaptee.ElementsLinkedList.Count > 0)
                    {
                        if (keyData == Keys.Enter)
                        {
                            OnLinkCompositeViewEnter();
                        }
                        else if (keyData == Keys.Delete)
                        {
                            OnLinkViewDeleteKeyPress();
                        }
                    }
                }

                if (keyData == Keys.Escape)
                {
                    OnLinkViewEscapeKeyPress();
                }
        }

        /// <summary>
        /// With fiber sections enabled, section k lies between element k and element k + 1. So Left
        /// from element s selects section s - 1, and Left from section k selects element k.
        /// Example: from element 2, Left selects section 1, and Left again selects element 1.
        /// </summary>
        private void ProcessOnLeftKeyPress()
        {
            if (innerPanel.FiberSectionEnabled)
            {
                if (visibleRange.CurrentlySelectionType == typeof(LinkElementControl))
                {
                    // The first element has no section before it, so index -1 gives a beep.
                    int nextSelectedLinkSectionIndex = visibleRange.SelectedIndex - 1;

                    if (nextSelectedLinkSectionIndex < 0)
                    {
                        NotSelectableMakeBeep(KeyPressed.Left);
                    }
                    else if (nextSelectedLinkSectionIndex >= 0 && nextSelectedLinkSectionIndex < this.LinkElementSections.Count)
                    {
                        LinkElementControl linkElementControl = this.LinkElementControls[visibleRange.SelectedIndex];
                        // For a split element, the section is selected when no sub-element is
                        // found or the sub-element is merged on the left. That is judged by its
                        // cable details while SelectedYIndex is 0 or less, and by its fiber
                        // details in any case. Otherwise the section is skipped and the previous
                        // element is selected directly.
                        if (CheckLinkElementControlHasSubElement(linkElementControl))
                        {
                            IBaseElement subElement = this.GetSubElementFromLinkElementControl(linkElementControl);
                            if (subElement == null
                                || (visibleRange.SelectedYIndex <= 0 && subElement.CableElementDetails.MergedPosition == Direction.Left)
                                || subElement.FiberElementDetails.MergedPosition == Direction.Left)
                            {
                                SelectPreviousSection(nextSelectedLinkSectionIndex);
                            }
                            else
                            {
                                int nextSelectedLinkElementIndex = visibleRange.SelectedIndex - 1;
                                visibleRange.SelectedIndex--;
                                visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
                                this.SetCurrentlySelectedType();

                                LinkElementControl nextlinkElementControl =
                                    this.LinkElementControls[nextSelectedLinkElementIndex];
                                RaiseLinkElementSelectedEvent(nextlinkElementControl);
                            }
                        }
                        else
                        {
                            SelectPreviousSection(nextSelectedLinkSectionIndex);
                        }
                    }
                }
                else if (visibleRange.CurrentlySelectionType == typeof(LinkElementSection))
                {
                    visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
                    // The section's index is recorded as previous before switching. SelectedIndex
                    // is left unchanged because the element left of section k has the same index
                    // k.
                    visibleRange.PreviousSelectedIndex = visibleRange.SelectedIndex;

                    this.SetCurrentlySelectedType();
                    int nextSelectedLinkElementIndex = visibleRange.SelectedIndex;

                    if (nextSelectedLinkElementIndex >= 0 && nextSelectedLinkElementIndex < this.LinkElementControls.Count)
                    {
                        LinkElementControl nextlinkElementControl =
                            this.LinkElementControls[nextSelectedLinkElementIndex];
                        RaiseLinkElementSelectedEvent(nextlinkElementControl);
                    }
                }
            }
            else
            {
                // Without sections, Left just moves to the previous element, and at the first
                // element it beeps.
                if (visibleRange.CurrentlySelectionType == typeof (LinkElementControl))
                {
                    int nextSelectedLinkElementIndex = visibleRange.SelectedIndex - 1;

                    if (nextSelectedLinkElementIndex >= 0 &&
                        nextSelectedLinkElementIndex < this.LinkElementControls.Count)
                    {
                        visibleRange.SelectedIndex--;
                        visibleRange.CurrentlySelectionType = typeof (LinkElementControl);
                        this.SetCurrentlySelectedType();

                        LinkElementControl nextlinkElementControl =
                            this.LinkElementControls[nextSelectedLinkElementIndex];
                        RaiseLinkElementSelectedEvent(nextlinkElementControl);
                    }
                    else if (nextSelectedLinkElementIndex < 0)
                    {
                        NotSelectableMakeBeep(KeyPressed.Left);
                    }
                }
            }
        }

        /// <summary>
        /// The event arguments carry the Elements list when the control has one and the single
        /// Element otherwise. They also carry the shared visibleRange and the control's location
        /// and size.
        /// </summary>
        private void RaiseLinkElementSelectedEvent(LinkElementControl currentlySelectedLinkElement)
        {
            LinkElementEventArgs linkElementEventArgs;
            if (currentlySelectedLinkElement.Elements != null)
            {
                linkElementEventArgs = new LinkElementEventArgs(currentlySelectedLinkElement.Elements);
            }
            else
            {
                linkElementEventArgs = new LinkElementEventArgs(currentlySelectedLinkElement.Element);
            }
            linkElementEventArgs.VisibleRange = visibleRange;
            linkElementEventArgs.ElementLocation = currentlySelectedLinkElement.Location;
            linkElementEventArgs.ElementSize = currentlySelectedLinkElement.Size;

            OnLinkedElementSelected(linkElementEventArgs);
        }

        /// <summary>
        /// SelectedIndex is decremented before SetCurrentlySelectedType reads it, so it ends up
        /// equal to the section index passed in. After the section event is raised, the element
        /// with that same index, the section's left neighbour, is scrolled into view.
        /// </summary>
        private void SelectPreviousSection(int nextSelectedLinkSectionIndex)
        {
            visibleRange.CurrentlySelectionType = typeof(LinkElementSection);
            visibleRange.SelectedIndex--;

            this.SetCurrentlySelectedType();
            LinkElementSection nextlinkElementSection =
				this.LinkElementSections[nextSelectedLinkSectionIndex];
            RaiseFiberSectionSelectedEvent(nextlinkElementSection);

            int nextSelectedLinkElementIndex = visibleRange.SelectedIndex;
            if (nextSelectedLinkElementIndex >= 0 && nextSelectedLinkElementIndex < this.LinkElementControls.Count)
            {
                LinkElementControl nextlinkElementControl =
					this.LinkElementControls[nextSelectedLinkElementIndex];
                ScrollLinkElementIntoView(nextlinkElementControl);
            }
        }

        /// <summary>
        ///   Checks if the element control has a subelemnt or not. A subelement is an element that is split into half and is used while merging cable elements or fiber elements.
        /// </summary>
        /// <param name = "elementControl"></param>
        /// <returns></returns>
        private bool CheckLinkElementControlHasSubElement(LinkElementControl elementControl)
        {
            // A list counts as split when HasCableSubElement is true; a single element counts as
            // split when its own IsSubElement flag is set.
            bool isSubElement =
                (elementControl.Elements != null && elementControl.Elements.HasCableSubElement)
                || (elementControl.Element != null && elementControl.Element.IsSubElement);
            return isSubElement;
        }

        /// <summary>
        /// Returns the first entry in the list whose cable details mark it as a sub-element, or
        /// null when none does. A control without a list returns its single Element without testing
        /// the flag, so callers first check CheckLinkElementControlHasSubElement.
        /// </summary>
        private IBaseElement GetSubElementFromLinkElementControl(LinkElementControl elementControl)
        {
            IBaseElement subElement = null;
            if (elementControl.Elements != null)
            {
                foreach (IBaseElement element in elementControl.Elements)
                {
                    if (element.CableElementDetails.IsSubElement)
                    {
                        subElement = element;
                        break;
                    }
                }
            }
            else if (elementControl.Element != null)
            {
                subElement = elementControl.Element;
            }
            return subElement;
        }

        /// <summary>
        /// A section exists to the right of element s only while s is below the section count. At
        /// the last element the else branch beeps. From section k, Right selects element k + 1.
        /// </summary>
        private void ProcessOnRightKeyPress()
        {
            if (innerPanel.FiberSectionEnabled)
            {
                if (visibleRange.CurrentlySelectionType == typeof(LinkElementControl))
                {
                    if (visibleRange.SelectedIndex < this.LinkElementSections.Count)
                    {
                        LinkElementControl linkElementControl = this.LinkElementControls[visibleRange.SelectedIndex];
                        // For a split element, the section is selected when the sub-element is
                        // merged on the right, by the same cable and fiber rules as the Left key.
                        // Otherwise the next element is selected directly, and at the end of the
                        // list the key does nothing, without a beep.
                        if (CheckLinkElementControlHasSubElement(linkElementControl))
                        {
                            IBaseElement subElement = this.GetSubElementFromLinkElementControl(linkElementControl);
                            if ((visibleRange.SelectedYIndex <= 0 && subElement.CableElementDetails.MergedPosition == Direction.Right)
                                || subElement.FiberElementDetails.MergedPosition == Direction.Right)
                            {
                                SelectNextSectionControl();
                            }
                            else
                            {
                                int nextSelectedLinkElementIndex = visibleRange.SelectedIndex + 1;
                                if (nextSelectedLinkElementIndex < this.LinkElementControls.Count)
                                {
                                    visibleRange.SelectedIndex++;
                                    visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
                                    this.SetCurrentlySelectedType();

                                    LinkElementControl nextlinkElementControl =
                                        this.LinkElementControls[nextSelectedLinkElementIndex];
                                    RaiseLinkElementSelectedEvent(nextlinkElementControl);
                                }
                            }
                        }
                        else
                        {
                            SelectNextSectionControl();
                        }
                    }
                    else
                    {
                        NotSelectableMakeBeep(KeyPressed.Right);
                    }
                }
                else if (visibleRange.CurrentlySelectionType == typeof(LinkElementSection))
                {
                    int nextSelectedLinkElementIndex = visibleRange.SelectedIndex + 1;
                    if (nextSelectedLinkElementIndex < this.LinkElementControls.Count)
                    {
                        // The section is unselected before the type and index change, then
                        // SetCurrentlySelectedType applies the new element selection.
                        SetUnSelectCurrentlySelectedType();

                        visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
                        visibleRange.SelectedIndex++;
                        SetCurrentlySelectedType();

                        LinkElementControl nextlinkElementControl = this.LinkElementControls[nextSelectedLinkElementIndex];

                        RaiseLinkElementSelectedEvent(nextlinkElementControl);
                    }
                }
            }
            else
            {
                // Without sections, Right just moves to the next element. Example: with 4 controls
                // and SelectedIndex 3, next is 4, which equals Count, so it beeps.
                if (visibleRange.CurrentlySelectionType == typeof (LinkElementControl))
                {
                    int nextSelectedLinkElementIndex = visibleRange.SelectedIndex + 1;
                    if (nextSelectedLinkElementIndex < this.LinkElementControls.Count)
                    {
                        visibleRange.SelectedIndex++;
                        visibleRange.CurrentlySelectionType = typeof (LinkElementControl);
                        this.SetCurrentlySelectedType();

                        LinkElementControl nextlinkElementControl =
                            this.LinkElementControls[nextSelectedLinkElementIndex];
                        RaiseLinkElementSelectedEvent(nextlinkElementControl);
                    }
                    else if (nextSelectedLinkElementIndex == this.LinkElementControls.Count)
                    {
                        NotSelectableMakeBeep(KeyPressed.Right);
                    }
                }
            }
        }

        #endregion LinkViewData
        #endregion Private Methods
    }
}

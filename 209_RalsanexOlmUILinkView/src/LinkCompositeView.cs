/*
 * Part of a WinForms user control that lays link elements and fiber sections out horizontally in a
 * scrollable inner panel and keeps a visible range and a selected index in step with scrolling and
 * selection. Mouse-wheel input and the scroll-into-view helpers move the panel in steps. After
 * each step they refresh the panel, recompute the visible range and redraw the left and right
 * navigators, and the visible-changed event is unregistered around rearrangements. Every command
 * key goes through ProcessCmdKey to the key handler and the LinkViewKeyPressed event. Tooltips
 * work in two stages: the display handler caches the sender, element data, position and mode in
 * fields, then ShowToolTip builds the text from those fields, either as element data (type,
 * per-wavelength loss and reflectance, diagnostics) or as an anomaly list.
 */
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Olm.UI.LinkView.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Linq;

using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Convert = System.Convert;
namespace Ralsanex.Olm.UI.LinkView
{
    internal partial class LinkCompositeView : UserControl
    {
        #region Private member variables
        /// <summary>
        /// Constant values
        /// </summary>
        const int ELEMENTS_COUNT = 12;
        const int STANDARD_DEVIATION = 35;
        const int STANDARD_WIDTH = 600;
        const int STANDARD_PIXEL = 100;
        const int STANDARD_DISTANCE = 750;
        const int STANDARD_ELEMENTS_COUNT = 5;
        const float STANDARD_DISTANCE_FACTOR = 0.2f;
        const int LONG_DISTANCE_ELEMENT_CHECK = 300;
        const int TOOLONG_DISTANCE_ELEMENT_CHECK = 1000;
        const int THREE_LINK_ELEMENTS_COUNT = 3;

        private Control doubleBuffering = null;

        /// <summary>
        /// Created by InitializeToolTip and used for every show and hide in this class, so
        /// InitializeToolTip has to run before the first tooltip display or hide event is handled.
        /// </summary>
        ToolTip linkElementToolTip;
        /// <summary>
        /// toolTipForGroup, tooltipSender, elements, element, locationX, locationY and
        /// tooltipDataMode hold a snapshot of the last tooltip display event; ShowToolTip and every
        /// text builder below read these fields rather than taking parameters.
        /// </summary>
        bool toolTipForGroup;
        object tooltipSender;
        ElementList elements;
        IBaseElement element;
        int locationX;
        int locationY;
        /// <summary>
        /// Position of the last tooltip actually shown; ShowToolTip compares the new position
        /// against it, and hiding the tooltip resets both values to 0.
        /// </summary>
        int previousLocationX;
        int previousLocationY;
        ElementTooltipDataMode tooltipDataMode;
        LinkViewDataModel linkViewSpecificAdaptee;
        /// <summary>
        /// Holds the start, end and selected indexes of the link elements in view; the scroll
        /// helpers refresh it through UpdateVisibleRange after every step, and the
        /// LastLinkElementSelected setter writes its SelectedIndex.
        /// </summary>
        VisibleRange visibleRange;
        List<LinkElementSectionLength> linkElementSectionLengths;
        Unit distanceUnit;
        SmoothScrollablePanel innerPanel;
        /// <summary>
        /// Backing field of LastLinkElementSelected; whenever visibleRange exists, the setter
        /// assigns it and visibleRange.SelectedIndex in the same statement so the two stay equal.
        /// </summary>
        int lastLinkElementSelected;
        int preservedScrollValue;
        bool isDiagnosticsFoundDuringAcquisition;
        /// <summary>
        /// Read by the LastLinkElementSelected setter to decide whether an index refers to link
        /// element controls or to LinkElementSections, which changes how out-of-range values are
        /// handled.
        /// </summary>
        Selection selectionType;
        ITargtetMultiMeasurement targetMultiMeasurement;
        ITargetMeasurement targetMeasurement;
        
        int leftPanelWidth;
        int rightPanelWidth;
        List<LinkElementControl> cableLinkElementControls;
        MeasurementPair measurementPair;
        Dictionary<int, int> elementControlPositions;
        #endregion

        #region Designer code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private Ralsanex.Olm.UI.LinkView.ResizeCustomPanel outerPanel;
        private System.Windows.Forms.PictureBox picBoxLeftNavigator;
        private System.Windows.Forms.PictureBox picBoxRightNavigator;
        private System.Windows.Forms.Label lblDistanceUnit;
        private System.Windows.Forms.Label lblDistanceUnitForSectionLength;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.Label lblLinkLength;
        private System.Windows.Forms.Label lblFibersCount;
        private System.Windows.Forms.Label lblFTTx;

        #endregion
        #region Scrolling

        /// <summary>
        /// Moves the arrangement by one element per wheel event, anchored on the index just outside
        /// the visible range in the scroll direction, and does nothing if the event args, the
        /// visible range or the data model is missing.
        /// </summary>
        void innerPanel_MouseWheelScrolling(object sender, LinkElementScrollEventArgs e)
        {
            if (e != null && visibleRange != null && linkViewSpecificAdaptee != null)
            {
                // SetScrollDirection has to run first, because the direction tested next is read
                // back from ScrollParameters rather than from the delta.
                SetScrollDirection(e.MovementDelta);
                if (ScrollParameters.CurrentScrollDirection == Direction.Right)
                {
                    // Visible-changed notifications are suspended while the elements are
                    // rearranged and restored afterwards, so handlers do not run against a
                    // half-updated layout.
                    UnRegisterVisibleChangedEvent();
                    // Targets the element after the last visible one. Example: with 10 controls
                    // and EndIndex 9, index 10 is out of range, so the else branch falls back to
                    // index 9 itself.
                    int endIndex = visibleRange.EndIndex + 1;
                    if (endIndex < LinkElementControls.Count)
                    {
                        ReArrangeLinkElementsAfterMouseWheels(endIndex);
                    }
                    else
                    {
                        endIndex = visibleRange.EndIndex;
                        // This fallback also covers an EndIndex of -1 or beyond the list, in which
                        // case nothing is rearranged.
                        if (endIndex < LinkElementControls.Count && endIndex >= 0)
                        {
                            ReArrangeLinkElementsAfterMouseWheels(endIndex);
                        }
                    }
                    RegisterVisibleChangedEvent();
                }
                else if (ScrollParameters.CurrentScrollDirection == Direction.Left)
                {
                    UnRegisterVisibleChangedEvent();
                    // Targets the element before the first visible one; when StartIndex is 0 this
                    // gives -1, which is clamped to 0 below so the first element is still
                    // rearranged if any exist.
                    int startIndex = visibleRange.StartIndex - 1;
                    if (startIndex >= 0)
                    {
                        ReArrangeLinkElementsAfterMouseWheels(startIndex);
                    }
                    else if (startIndex == -1)
                    {
                        // A StartIndex below 0 makes startIndex less than -1, which matches
                        // neither branch and leaves the layout unchanged.
                        startIndex = 0;
                        if (LinkElementControls.Count > 0)
                        {
                            ReArrangeLinkElementsAfterMouseWheels(startIndex);
                        }
                    }
                    RegisterVisibleChangedEvent();
                }
            }
        }
        #endregion

        #region Public properties

        public int RightNavigationPanelWidth
        {
            get;
            internal set;
        }

        public int LeftNavigationPanelWidth
        {
            get;
            internal set;
        }

        public bool DisplayScrollBar {
            get;
            internal set;
        }

        // Gets or sets the property to control the element occurance
        public bool ShowElementOccurence {
            get;
            set;
        }

        // Gets or sets the property to control the element numbering
        public bool ShowElementNumber { get; set; }


        public double LastSelectedLinkElementPosition {
            get;
            set;
        }

        public bool IsLinkElementSectionAlreadySelectedDuringAcquisition {
            get;set;
        }



        public bool IsLinkElementAlreadySelectedDuringAcquisition {
            get;set;
        }

        /// <summary>
        /// Setting this selects an element or section and mirrors the index into
        /// visibleRange.SelectedIndex. A non-negative value first clears the previous selection. -1
        /// means no selection. Any other negative value, or a missing visibleRange, falls back to
        /// 0.
        /// </summary>
        public int LastLinkElementSelected {
            get { return lastLinkElementSelected; }
            internal set {
                if (visibleRange != null) {
                    if (value >= 0) {
                        // Runs before the new index is stored, so the old selection is cleared
                        // even when the same index is chosen again.
                        DeSelectPreviousSelection();
                        if (selectionType == Selection.LinkElement) {
                            // When the index is already selected, SelectedIndex is briefly set to
                            // -1 with notifications off, so the following assignment is a real
                            // change from a different value.
                            if (visibleRange.SelectedIndex == value) {
                                UnRegisterVisibleChangedEvent();
                                visibleRange.SelectedIndex = -1;
                                RegisterVisibleChangedEvent();
                            }
                            lastLinkElementSelected = visibleRange.SelectedIndex = value;

                        } else
                          {
                            // In section mode an index past the last LinkElementSections entry
                            // selects section 0 instead. Example: with 4 sections, value 7 stores
                            // 0.
                            if (value >= LinkElementSections.Count) {
                                lastLinkElementSelected = visibleRange.SelectedIndex = 0;
                            } else {
                                if (visibleRange.SelectedIndex == value) {
                                    UnRegisterVisibleChangedEvent();
                                    visibleRange.SelectedIndex = -1;
                                    RegisterVisibleChangedEvent();
                                }
                                lastLinkElementSelected = visibleRange.SelectedIndex = value;
                            }
                        }
                    } else if (value == -1) {
                        // Clears the previous selection and stores -1 in both the field and
                        // visibleRange.SelectedIndex.
                        DeSelectPreviousSelection();
                        UnRegisterVisibleChangedEvent();
                        lastLinkElementSelected = visibleRange.SelectedIndex = -1;
                    } else {
                        // Reached only for values below -1, which are replaced by index 0.
                        lastLinkElementSelected = visibleRange.SelectedIndex = 0;
                    }
                } else {
                    // With no visible range yet, only the field changes and is set to 0, whatever
                    // value was passed.
                    lastLinkElementSelected = 0;
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The scroll helpers below also trigger this through OnLinkedElementSelected(null) after
        /// every scroll step, not only when a selection changes.
        /// </summary>
        public event EventHandler<LinkElementEventArgs> LinkedElementSelected;
        public event EventHandler<FiberSectionSelectedEventArgs> FiberSectionSelected;

        public event EventHandler<DragEventArgs> FiberElementDropped;

        public event LinkViewEnterHandler LinkCompositeViewEnter;

        public event LinkViewSoundHandler LinkViewSoundRaised;

        public event LinkViewDeleteKeyPressHandler LinkViewDeleteKeyPress;

        public event EventHandler LinkViewEscapeKeyPress;

        public event EventHandler<MouseEventArgs> LinkElementControlMouseDown;

        public event EventHandler<MouseEventArgs> LinkElementControlMouseUp;
        public event EventHandler<MouseEventArgs> SelectedLinkElementMouseMove;

        public event EventHandler<MouseEventArgs> LinkElementSectionMouseDown;

        public event EventHandler<MouseEventArgs> LinkElementSectionMouseUp;

        public event EventHandler<MouseEventArgs> SelectedLinkElementSectionMouseMove;

        public event LinkViewScrollStartedEventHandler LinkViewScrollStarted;

        public event LinkViewKeyPressedHandler LinkViewKeyPressed;

        public event EventHandler<LinkElementEventArgs> LinkElementSelectionStarted;

        public event EventHandler<FiberSectionSelectedEventArgs> FiberSectionSelectionStarted;

        public event EventHandler<MouseEventArgs> LinkElementControlBeforeMouseDown;

        #endregion

        #region Private methods

        /// <summary>
        /// Relies on the panel's built-in ScrollControlIntoView instead of the stepwise loops used
        /// by the other scroll helpers.
        /// </summary>
        private void ScrollIntoViewDefaultBehaviour(Control currentSelectedLinkElement)
        {
            innerPanel.ScrollControlIntoView(currentSelectedLinkElement);
        }

        /// <summary>
        /// Including shortcut keys for link view in this method.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Every command key is handed to ProcessOnKeyPress and then published through
            // LinkViewKeyPressed before the return value is chosen.
            ProcessOnKeyPress(keyData);
            LinkViewKeyPressedEventArgs eventargs = new LinkViewKeyPressedEventArgs(keyData);
            OnLinkViewKeyPressed(eventargs);
            // F21 is reported as unhandled by returning false.
            if (keyData == Keys.F21) // To avoid "msg" was not handled by any component message in activities log.
            {
                return false;
            }

            // Only F1 continues to the base implementation; every other key returns true, which
            // tells WinForms the key is handled and stops any further command-key processing.
            return ((keyData == Keys.F1) ? base.ProcessCmdKey(ref msg, keyData) : true);
        }


        /// <summary>
        /// Moves the horizontal scroll value in fixed pixel steps until the target's index enters
        /// the visible range, then applies one larger extra step. Elements at or left of the panel
        /// edge are scrolled back; otherwise the panel is scrolled forward when innerPanel.Right is
        /// non-zero.
        /// </summary>
        private void UpdateScrollbarPosition(LinkElementControl targetLinkElement)
        {
            innerPanel.HorizontalScroll.Minimum = -51;
            innerPanel.HorizontalScroll.Minimum = 200;
            // A Left of 0 or less means the target starts at or before the panel's left edge, so
            // scrolling backward is needed.
            if (targetLinkElement.Left <= 0)
            {
                // Equivalent to StartIndex >= target index. Example: StartIndex 6 and target 4
                // satisfy it, and the loop below steps back while 6 > 4.
                if (visibleRange.StartIndex - 1 >= LinkElementControls.IndexOf(targetLinkElement) - 1)
                {
                    while (visibleRange.StartIndex > LinkElementControls.IndexOf(targetLinkElement))
                    {
                        // Each backward step subtracts 50 only while the value exceeds 50, so the
                        // scroll value never goes below zero here.
                        if (innerPanel.HorizontalScroll.Value > 50)
                        {
                            innerPanel.HorizontalScroll.Value = innerPanel.HorizontalScroll.Value - 50;
                        }
                        // After each step the panel is repainted, the visible range is recomputed
                        // for the loop test, and selection listeners are notified.
                        RefreshInnerPanel();
                        UpdateVisibleRange();
                        OnLinkedElementSelected(null);
                        bool dummyCondition = false;
                        if (visibleRange.StartIndex - 1 >= LinkElementControls.IndexOf(targetLinkElement))
                        {
                            dummyCondition = true;
                        }
                        if (dummyCondition)
                        {
                            // Pauses ELEMENTS_COUNT (12) milliseconds between steps while the
                            // target is still more than one index before the first visible
                            // element.
                            Thread.Sleep(ELEMENTS_COUNT);
                        }
                    }

                    // Once the target is the first visible element, an extra 150-pixel step back
                    // is applied if the value stays positive, moving it further from the left
                    // edge.
                    if (visibleRange.StartIndex == LinkElementControls.IndexOf(targetLinkElement))
                    {
                        if (innerPanel.HorizontalScroll.Value - 150 > 0)
                        {
                            innerPanel.HorizontalScroll.Value = innerPanel.HorizontalScroll.Value - 150;
                        }
                        RefreshInnerPanel();
                        UpdateVisibleRange();
                        OnLinkedElementSelected(null);
                    }
                }
                UpdateVisibleRange();
            }
            else if (innerPanel.Right != 0)
            {
                // Scrolls forward only when the target is at or beyond the last visible index,
                // stepping 50 pixels at a time while EndIndex is below it.
                if (visibleRange.EndIndex <= LinkElementControls.IndexOf(targetLinkElement))
                {
                    while (visibleRange.EndIndex < LinkElementControls.IndexOf(targetLinkElement))
                    {

                        innerPanel.HorizontalScroll.Value = innerPanel.HorizontalScroll.Value + 50;
                        RefreshInnerPanel();
                        UpdateVisibleRange();
                        OnLinkedElementSelected(null);
                        bool dummyCondition = false;
                        if (visibleRange.EndIndex + 1 <= LinkElementControls.IndexOf(targetLinkElement))
                        {
                            dummyCondition = true;
                        }
                        if (dummyCondition)
                        {
                            // Pauses ELEMENTS_COUNT (12) milliseconds between steps while the
                            // target is still more than one index past the visible end.
                            Thread.Sleep(ELEMENTS_COUNT);
                        }
                    }

                    if (visibleRange.EndIndex == LinkElementControls.IndexOf(targetLinkElement))
                    {
                        // When the target becomes the last visible element, an extra 200-pixel
                        // step moves it further into view.
                        innerPanel.HorizontalScroll.Value = innerPanel.HorizontalScroll.Value + 200;
                        RefreshInnerPanel();
                        UpdateVisibleRange();
                        OnLinkedElementSelected(null);
                    }
                }
            }
        }


        /// <summary>
        /// Scrolls the inner panel one ScrollHorizontal step at a time until the target control is
        /// inside the panel's horizontal bounds. Each step refreshes the panel, recomputes the
        /// visible range, redraws the navigators and notifies selection listeners.
        /// </summary>
        private void ScrollLinkElementIntoView(LinkElementControl targetLinkElement)
        {
            // Left of 0 or less selects the backward path; anything else scrolls forward unless
            // innerPanel.Right is 0, as it is for a zero-width panel at position 0.
            if (targetLinkElement.Left <= 0)
            {
                #region Legacy code
                // The loop ends only when the control's Left reaches 0 or more, so the element
                // lands flush with the left edge.
                while (targetLinkElement.Left < 0)
                {
                    innerPanel.ScrollHorizontal(Direction.Left);
                    RefreshInnerPanel();
                    UpdateVisibleRange();
                    DrawNavigators();
                    // Update forces both navigator images to repaint immediately instead of
                    // waiting for the message loop, so every intermediate step is shown.
                    picBoxLeftNavigator.Update();
                    picBoxRightNavigator.Update();
                    OnLinkedElementSelected(null);
                    bool dummyCondition = false;
                    // The 12 ms pause applies while the target index is no more than one below
                    // StartIndex, that is, while the target is close to the visible start.
                    if (visibleRange.StartIndex - 1 <= LinkElementControls.IndexOf(targetLinkElement))
                    {
                        dummyCondition = true;
                    }
                    if (dummyCondition)
                    {
                        Thread.Sleep(ELEMENTS_COUNT);
                    }
                }
                #endregion
                // Recomputed once more after the loop so the range matches the final position,
                // even when the loop body never ran because Left was exactly 0.
                UpdateVisibleRange();
                DrawNavigators();
              
            }
            else if (innerPanel.Right != 0)
            {
                #region Legacy code
                // Continues while the control's right edge lies past the inner panel's Right; each
                // ScrollHorizontal step moves the content one unit to the right.
                while (targetLinkElement.Right > innerPanel.Right)
                {
                    innerPanel.ScrollHorizontal(Direction.Right);
                    RefreshInnerPanel();
                    UpdateVisibleRange();
                    DrawNavigators();
                    picBoxLeftNavigator.Update();
                    picBoxRightNavigator.Update();
                    OnLinkedElementSelected(null);
                    bool dummyCondition = false;
                    if (visibleRange.EndIndex + 1 >= LinkElementControls.IndexOf(targetLinkElement))
                    {
                        dummyCondition = true;
                    }
                    if (dummyCondition)
                    {
                        Thread.Sleep(ELEMENTS_COUNT);
                    }
                }
                #endregion
              
            }
        }

        /// <summary>
        /// Same stepwise scrolling as ScrollLinkElementIntoView, but for a section, with visible
        /// indexes compared against the section's position in LinkElementSections.
        /// </summary>
        private void ScrollLinkSectionIntoView(LinkElementSection targetLinkSection)
        {
            if (targetLinkSection.Left <= 0)
            {
                #region Legacy code
                // A section with Left exactly 0 skips the loop but still gets the range update and
                // navigator redraw below.
                while (targetLinkSection.Left < 0)
                {
                    innerPanel.ScrollHorizontal(Direction.Left);
                    RefreshInnerPanel();
                    UpdateVisibleRange();
                    DrawNavigators();
                    picBoxLeftNavigator.Update();
                    picBoxRightNavigator.Update();
                    OnLinkedElementSelected(null);
                    bool dummyCondition = false;
                    if (visibleRange.StartIndex - 1 <= LinkElementSections.IndexOf(targetLinkSection))
                    {
                        dummyCondition = true;
                    }
                    if (dummyCondition)
                    {
                        Thread.Sleep(ELEMENTS_COUNT);
                    }
                }
                #endregion
                UpdateVisibleRange();
                DrawNavigators();

            }
            else if (innerPanel.Right != 0)
            {
                #region Legacy code
                while (targetLinkSection.Right > innerPanel.Right)
                {
                    innerPanel.ScrollHorizontal(Direction.Right);
                    RefreshInnerPanel();
                    UpdateVisibleRange();
                    DrawNavigators();
                    picBoxLeftNavigator.Update();
                    picBoxRightNavigator.Update();
                    OnLinkedElementSelected(null);
                    bool dummyCondition = false;
                    if (visibleRange.EndIndex + 1 >= LinkElementSections.IndexOf(targetLinkSection))
                    {
                        dummyCondition = true;
                    }
                    if (dummyCondition)
                    {
                        Thread.Sleep(ELEMENTS_COUNT);
                    }
                }
                #endregion
            }
        }


        /// <summary>
        /// Unlike the other helpers, this one has no zero-Right guard and no pauses. It repaints
        /// the whole control after each step and notifies section listeners once, after scrolling
        /// ends, through OnFiberSectionSelected(null).
        /// </summary>
        private void ScrollLinkElementSectionIntoView(LinkElementSection targetLinkSection)
        {
            if (targetLinkSection.Left <= 0)
            {
                while (targetLinkSection.Left < 0)
                {
                    innerPanel.ScrollHorizontal(Direction.Left);
                    // Repainting synchronously after each step keeps the display in line with the
                    // scroll position while the loop checks the section's bounds again.
                    this.Update();
                }
                UpdateVisibleRange();
                DrawNavigators();
                OnFiberSectionSelected(null);
            }
            else
            {
                while (targetLinkSection.Right > innerPanel.Right)
                {
                    innerPanel.ScrollHorizontal(Direction.Right);
                    this.Update();

                }
                UpdateVisibleRange();
                DrawNavigators();
                OnFiberSectionSelected(null);
            }
        }

        #endregion
        #region Tooltip

        /// <summary>
        /// Handler for showing link element tooltip
        /// </summary>
        /// <param name="sender">Object by which event is raised</param>
        /// <param name="e">link element tooltip event argumetns</param>
        private void LinkElementLinkElementTooltipDisplay(object sender, LinkElementTooltipDisplayEventArgs e)
        {
            // Stores every piece of event data in fields first, because ShowToolTip and the text
            // builders take no parameters and read only these fields.
            tooltipSender = sender;
            elements = e.CurrentElementList;
            element = e.CurrrentElement;
            toolTipForGroup = e.GroupToolTip;
            locationX = e.TooltipLocationX;
            locationY = e.TooltipLocationY;
            tooltipDataMode = e.DisplayMode;
            // The tooltip is shown only when there is a non-empty element list or a single
            // element; otherwise the snapshot is kept but nothing is displayed.
            if ((elements != null && elements.Count > 0) || element != null)
            {
                ShowToolTip();
            }
        }

        /// <summary>
        /// A handler for hiding link element tooltip
        /// </summary>
        /// <param name="sender">Object by which an event is raised</param>
        /// <param name="e">Default event arguments</param>
        private void LinkElementHideLinkElementTooltip(object sender, EventArgs e)
        {
            // The sender is used as the tooltip owner, so it has to implement IWin32Window;
            // resetting the remembered position lets the next show at a non-zero position pass the
            // check in ShowToolTip.
            if (sender != null)
            {
                linkElementToolTip.Hide((IWin32Window)sender);
                previousLocationX = previousLocationY = 0;
            }
        }

        /// <summary>
        /// A method to add link element tool tip properties
        /// </summary>
        private void InitializeToolTip()
        {
            linkElementToolTip = new ToolTip();
            // The single byte is decoded with code page 1252 into the bullet string that prefixes
            // each anomaly and diagnostic line.
            byte[] codedInfo = { 149 };
            bullet = Encoding.GetEncoding(1252).GetString(codedInfo);
            // ReshowDelay is in milliseconds: after a tooltip appears, the next one can appear 50
            // ms later.
            linkElementToolTip.ReshowDelay = 50;

        }

        /// <summary>
        /// A method to show link element tool tip
        /// </summary>
        private void ShowToolTip()
        {
            string tooltipText = string.Empty;
            // The text comes from the mode of the last display event; a mode other than
            // ElementData or Anomaly leaves it empty.
            if (tooltipDataMode == ElementTooltipDataMode.ElementData)
            {
                tooltipText = GenerateElementDataTooltipText();
            }
            else if (tooltipDataMode == ElementTooltipDataMode.Anomaly)
            {
                tooltipText = GenerateAnomalyTooltipText();
            }

            try
            {
                // The tooltip is shown again only when both coordinates differ from the last shown
                // position. Example: after showing at (10,20), a request at (10,25) is skipped
                // because X is unchanged.
                if ((previousLocationX != locationX) && (previousLocationY != locationY))
                {

                    // Any exception from the cast or from Show is caught and ignored, and the
                    // remembered position then stays unchanged.
                    linkElementToolTip.Show(tooltipText, (IWin32Window)tooltipSender, locationX, locationY);
                    previousLocationX = locationX;
                    previousLocationY = locationY;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A method to generate anomaly tooltip text
        /// </summary>
        /// <returns>Tool tip text of anomaly</returns>
        private string GenerateAnomalyTooltipText()
        {
            // Builds one bullet line per anomaly of the cached element list, with line breaks
            // between items; a null list or an empty anomaly collection gives an empty string.
            StringBuilder sb = new StringBuilder();
            if (elements != null)
            {
                ReadOnlyCollection<string> anomalies = elements.Anomalies;
                foreach (string item in anomalies)
                {
                    sb.Append(bullet);
                    sb.Append(" ");
                    sb.Append(item);
                    // IndexOf returns the first match, so duplicate texts change line breaking.
                    // Example: for A, B, A, the last A reports index 0, not 2, and a trailing line
                    // break is added.
                    if (anomalies.IndexOf(item) != anomalies.Count - 1)
                    {
                        sb.AppendLine();
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the localized type name of an element. A set merged flag adds a merged prefix,
        /// and the element's Type is written back without that flag through its setter.
        /// </summary>
        private string GetMultiLingualTypeText(IBaseElement element)
        {
            string type = string.Empty;
            // Testing with a mask lets the merged flag combine with any other type; XOR then
            // clears only that bit, so the switch below sees the underlying type.
            if (((element.Type & ElementType.OtdrMergeEvent) == ElementType.OtdrMergeEvent))
            {
                type = Resources.EventType_Merged + " ";
                element.Type = element.Type ^ ElementType.OtdrMergeEvent;
            }
            
            // Most cases append to the possible merged prefix; Macrobend, OutOfRange, Splice,
            // Splitter, None and Unknown assign instead, so their text never carries the prefix.
            // Types not listed give an empty string, or just the prefix.
            switch (element.Type)
            {
                case ElementType.Connector:
                    type += Resources.ElementType_Connector;
                    break;
                case ElementType.Macrobend:
                    type = Resources.ELEMENTTYPE_MICROBEND;
                    break;
                case ElementType.OutOfRange:
                    type = Resources.ElementType_OutOfRange;
                    break;
                case ElementType.Splice:
                    type = Resources.ElementType_Splice;
                    break;
                case ElementType.Splitter:
                    type = Resources.ElementType_Splitter;
                    break;
                case ElementType.None:
                case ElementType.Unknown:
                    type = Resources.ElementType_Unknown;
                    break;
                case ElementType.OtdrContinuousFiber:
                    type += Resources.EventType_ContinuousFiber;
                    break;
                case ElementType.OtdrEcho:
                    type += Resources.EventType_Echo;
                    break;
                case ElementType.OtdrEndOfAnalysis:
                    type += Resources.EventType_EndOfAnalysis;
                    break;
                case ElementType.OtdrLaunchLevel:
                    type += Resources.EventType_LaunchLevel;
                    break;
                case ElementType.OtdrMergeEvent:
                    type += Resources.EventType_Merged;
                    break;
                case ElementType.OtdrNegativeSplice:
                    type += Resources.EventType_NagativeSplice;
                    break;
                case ElementType.OtdrPositiveSplice:
                    type += Resources.EventType_PositiveSplice;
                    break;
                case ElementType.OtdrReflective:
                    type += Resources.EventType_Reflective;
                    break;
                case ElementType.OtdrPossibleEcho:
                    type += Resources.EventType_Reflective;
                    break;
                case ElementType.Unexpected:
                    type += Resources.Fault;
                    break;
                case ElementType.Switch:
                    type += Resources.Switch;
                    break;
                case ElementType.OtdrCoupler:
                    type += Resources.EventType_Coupler;
                    break;

                case ElementType.OtdrSplitter:
                    type += Resources.ElementType_Splitter;
                    break;
                case ElementType.Coupler:
                    type += Resources.EventType_Coupler;
                    break;
                case ElementType.UnbalancedSplitter:
                    // Unbalanced splitters get a composed text with ratio, split count and tap
                    // suffix, built in GetUnbalancedSplitterElementType.
                    type += GetUnbalancedSplitterElementType(element);
                    break;
            }
            return type;
        }

        /// <summary>
        /// Composes the splitter label from Ratio, Tag, SplitterRatio and
        /// UnbalancedSplitterPassThru. Example: Ratio 0.3, no Tag, SplitterRatio 8 and pass-through
        /// off gives the splitter name, then 30/70, then 1:8, then the tap word.
        /// </summary>
        private static string GetUnbalancedSplitterElementType(IBaseElement element)
        {
            // Ratio is scaled to a percentage and converted to an unsigned whole number; the
            // second share in the label is 100 minus this value.
            uint tapValue = Convert.ToUInt32(element.Ratio * 100);
            // A non-empty Tag replaces the computed percentage pair after the splitter name.
            string type = string.IsNullOrEmpty(element.Tag) ? 
                string.Format("{0} {1}/{2}", Resources.ElementType_UnbalancedSplitter, tapValue, 100 - tapValue) :
                Resources.ElementType_UnbalancedSplitter + " " + element.Tag;
            // A SplitterRatio of 0 is shown as 1:1; any other value N is shown as 1:N.
            if (element.SplitterRatio == 0)
            {
                type += " 1:1";
            }
            else
            {
                type += string.Format(" 1:{0}", element.SplitterRatio);
            }
            // The tap suffix is added only when pass-through is explicitly false.
            if (element.UnbalancedSplitterPassThru == false)
            {
                type += " " + Resources.ElementType_UnbalancedSplitterTap;
            }

            return type;
        }

        /// <summary>
        /// A method to generate tool tip text for link tooltip for group
        /// </summary>
        private string GetGroupTypeText()
        {
            // Lists the distinct type names of every element in the same merged group, in
            // first-seen order and separated by semicolons, after a localized Type label.
            StringBuilder type = new StringBuilder(string.Empty);
            // The group index comes from the first list entry when a list is cached, otherwise
            // from the single element, so one of the two has to be present.
            int groupIndex = elements != null ? elements[0].MergedGroupIndex : element.MergedGroupIndex;
            // ElementsLinkedList is walked as a ring: each loop starts at Head and ends when
            // NextNode leads back to Head, so the head node is always visited once.
            Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementNode currentNode = linkViewSpecificAdaptee.ElementsLinkedList.Head;


            type.Append(Resources.Type);
            type.Append(":");
            type.Append(" ");
            List<string> groupTypes = new List<string>();
            if (elements != null)
            {
                // In list mode only the first element of each node is compared with the group
                // index.
                do
                {
                    if (currentNode.Value[0].MergedGroupIndex == groupIndex)
                    {
                        string currentElementType = currentNode.Value[0].CustomElement ? currentNode.Value[0].CustomElementName : GetMultiLingualTypeText(currentNode.Value[0]);
                        if (!groupTypes.Contains(currentElementType))
                        {
                            groupTypes.Add(currentElementType);
                        }
                    }

                    currentNode = currentNode.NextNode;
                } while (currentNode != linkViewSpecificAdaptee.ElementsLinkedList.Head);
            }
            else
            {
                do
                {

                    // In single-element mode only nodes that have sub-elements are searched, and a
                    // sub-element counts when its measurement pair and group index both match the
                    // cached element.
                    if (currentNode.Value.HasSubElement)
                    {
                        foreach (IBaseElement subElement in currentNode.Value)
                        {
                            if (subElement.IsSubElement && subElement.MeasurementPair.Equals(element.MeasurementPair) && subElement.MergedGroupIndex == element.MergedGroupIndex)
                            {
                                // Custom elements show their own name; other elements go through
                                // GetMultiLingualTypeText, which can strip the merged flag from
                                // these nodes' elements.
                                string currentElementType = subElement.CustomElement ? subElement.CustomElementName : GetMultiLingualTypeText(subElement);
                                if (!groupTypes.Contains(currentElementType))
                                {
                                    groupTypes.Add(currentElementType);
                                }
                            }
                        }
                    }

                    currentNode = currentNode.NextNode;
                } while (currentNode != linkViewSpecificAdaptee.ElementsLinkedList.Head);
            }

            // groupTypes holds no duplicates, so IndexOf finds each entry's real position and the
            // separator is left out only after the last name.
            foreach (string elementType in groupTypes)
            {
                type.Append(elementType);
                if (groupTypes.IndexOf(elementType) != groupTypes.Count - 1)
                {
                    type.Append(";");
                    type.Append(" ");
                }
            }

            return type.ToString();
        }
        /// <summary>
        /// A method to generate type tool tip for link tooltip
        /// </summary>
        private string GetTypeToolTpText()
        {
            // Produces a single Type line for the first cached list entry, or for the single
            // element when no list is cached.
            StringBuilder type = new StringBuilder(string.Empty);
            type.Append(Resources.Type);
            type.Append(":");
            type.Append(" ");
            string elementType;
            if (elements != null)
            {
                elementType = elements[0].CustomElement ? elements[0].CustomElementName : GetMultiLingualTypeText(elements[0]);
            }
            else
            {
                elementType = element.CustomElement ? element.CustomElementName : GetMultiLingualTypeText(element);
            }
            type.Append(elementType);
            return type.ToString();
        }


        /// <summary>
        /// A method to create a tooltip for link element loss and reflectance for group
        /// </summary>
        private string GetGroupLossReflectanceText()
        {
            // The direct cast throws InvalidCastException when the element's loss and reflectance
            // data is not a GroupElementData.
            Dictionary<string, ElementLossReflectance> data =
                ((GroupElementData)(elements != null ? elements[0] : element).LossReflectanceData).GroupData;
            return GetLossReflectanceText(data, true).ToString();
        }
        /// <summary>
        /// A method to create a tooltip for link element loss and reflectance
        /// </summary>
        private string GetLossReflectanceText()

        {
            // Uses per-wavelength data of the first list entry or the single element; reflectance
            // is then filtered by element type.
            Dictionary<string, ElementLossReflectance> data = (elements != null ? elements[0] : element).LossReflectanceData.
                WavelengthLossReflectanceData;
            return GetLossReflectanceText(data, false).ToString();
        }
        /// <summary>
        /// A method to create a tooltip for link element loss and reflectance
        /// </summary>
        /// <param name="data">Wavelength and its respective loss and reflectance</param>
        /// <param name="group">Indicates whether the loss and reflectance are group or element based</param>
        private StringBuilder GetLossReflectanceText(Dictionary<string, ElementLossReflectance> data, bool group)
        {
            // Produces a wavelength line, a loss line and, where allowed, a reflectance line.
            // Example with keys 1310 and 1550: the wavelengths line lists 1310; 1550 and the loss
            // line lists the two losses in the same order.
            StringBuilder lossReflectanceText = new StringBuilder(string.Empty);

            lossReflectanceText.Append(Resources.Wavelengths);
            lossReflectanceText.Append(" ");
            lossReflectanceText.Append("(");
            lossReflectanceText.Append(Resources.nm);
            lossReflectanceText.Append(")");
            lossReflectanceText.Append(":");
            lossReflectanceText.Append(" ");
            // A Dictionary enumerates Keys and Values in matching order, so the n-th wavelength
            // lines up with the n-th loss and reflectance value.
            List<string> wavelengths = new List<string>(data.Keys);
            foreach (string wavelength in wavelengths)
            {
                lossReflectanceText.Append(wavelength);
                if (wavelengths.IndexOf(wavelength) != wavelengths.Count - 1)
                {
                    lossReflectanceText.Append(";");
                    lossReflectanceText.Append(" ");
                }
            }
            lossReflectanceText.AppendLine();
            List<ElementLossReflectance> LossReflectance = new List<ElementLossReflectance>(data.Values);
            lossReflectanceText.Append(Resources.Loss);
            lossReflectanceText.Append(" ");
            lossReflectanceText.Append("(");
            lossReflectanceText.Append("dB");
            lossReflectanceText.Append(")");
            lossReflectanceText.Append(":");
            lossReflectanceText.Append(" ");
            foreach (ElementLossReflectance LR in LossReflectance)
            {
                // Formatted mode appends the ready-made Loss text; otherwise the raw value is
                // rounded by ValueFormatter using LossPrecision.
                if (DisplayFormattingType == FormattingType.FormatedOutput)
                {
                    lossReflectanceText.Append(LR.Loss);
                }
                else
                {
                    lossReflectanceText.Append(ValueFormatter.ConvertToString(LR.LossValueWithoutFormatting, LossPrecision));
                }
                if (LossReflectance.IndexOf(LR) != LossReflectance.Count - 1)
                {
                    lossReflectanceText.Append(";");
                    lossReflectanceText.Append(" ");
                }
            }
            // Group tooltips always include reflectance; single elements include it unless their
            // type is one of the four listed below.
            if (group)
            {
                string reflectance = GetReflectanceTooltipText(LossReflectance);
                lossReflectanceText.Append(reflectance);
            }
            else
            {
                IBaseElement elementTocheck = (elements != null ? elements[0] : element);
                // The comparison is exact, so a Type that still carries other flag bits shows
                // reflectance. GenerateElementDataTooltipText calls GetTypeToolTpText first, which
                // can already have removed the merged flag.
                if (elementTocheck.Type != ElementType.Splice &&
                    elementTocheck.Type != ElementType.Macrobend &&
                    elementTocheck.Type != ElementType.OtdrNegativeSplice &&
                    elementTocheck.Type != ElementType.OtdrPositiveSplice)
                {
                    string reflectance = GetReflectanceTooltipText(LossReflectance);
                    lossReflectanceText.Append(reflectance);
                }
            }
            return lossReflectanceText;
        }

        /// <summary>
        /// A method to create reflectance tooltip text for link element.
        /// </summary>
        /// <param name="lossReflectance">A list holding element loss and reflextance for respective wavelengths.</param>
        /// <returns>Formatted tooltip text</returns>
        private string GetReflectanceTooltipText(List<ElementLossReflectance> lossReflectance)
        {
            StringBuilder reflectanceTooptip = new StringBuilder(string.Empty);
            // Starts with a line break so the reflectance line comes after the loss line built by
            // the caller.
            reflectanceTooptip.AppendLine();
            reflectanceTooptip.Append(Resources.Reflectance);
            reflectanceTooptip.Append(" ");
            reflectanceTooptip.Append("(");
            reflectanceTooptip.Append("dB");
            reflectanceTooptip.Append(")");
            reflectanceTooptip.Append(":");
            reflectanceTooptip.Append(" ");
            foreach (ElementLossReflectance LR in lossReflectance)
            {
                // Uses the same formatting switch as the loss values, with ReflectancePrecision
                // for raw values.
                if (DisplayFormattingType == FormattingType.FormatedOutput)
                {
                    reflectanceTooptip.Append(LR.Reflectance);
                }
                else
                {
                    reflectanceTooptip.Append(ValueFormatter.ConvertToString(LR.ReflectanceValueWithoutFormatting, ReflectancePrecision));
                }

                if (lossReflectance.IndexOf(LR) != lossReflectance.Count - 1)
                {
                    reflectanceTooptip.Append(";");
                    reflectanceTooptip.Append(" ");
                }

            }
            return reflectanceTooptip.ToString();
        }

        private string GetDiagnosticsText()
        {
            StringBuilder diagnositcs = new StringBuilder(string.Empty);
            // Lists the diagnostics of the first list entry or the single element, using the same
            // bullet and line-break pattern as the anomaly text.
            IBaseElement toolTipElement = elements != null ? elements[0] : element;
            foreach (string item in toolTipElement.Diagnostics)
            {
                diagnositcs.Append(bullet);
                diagnositcs.Append(" ");
                diagnositcs.Append(item);
                if (toolTipElement.Diagnostics.IndexOf(item) != toolTipElement.Diagnostics.Count - 1)
                {
                    diagnositcs.AppendLine();
                }
            }
            return diagnositcs.ToString();
        }

        /// <summary>
        /// Method to generate link element tool tip
        /// </summary>
        private string GenerateElementDataTooltipText()
        {
            // The text is built in a fixed order: type, then loss and reflectance, then
            // diagnostics, which GetLossReflectanceText's type check relies on.
            StringBuilder tooltiptext = new StringBuilder(string.Empty);
            // Group tooltips replace the whole single-element layout and never include
            // diagnostics.
            if (toolTipForGroup)
            {
                tooltiptext.Append(GenerateGroupTooltipText());
            }
            else
            {
                string typeToolTip = GetTypeToolTpText();
                tooltiptext.Append(typeToolTip);
                tooltiptext.AppendLine();

                string lossReflectance = GetLossReflectanceText();
                tooltiptext.Append(lossReflectance);

                // Diagnostics are added under their own heading only when the element is marked as
                // diagnosed.
                if ((elements != null ? elements[0] : element).Diagnosed && toolTipForGroup == false)
                {
                    tooltiptext.AppendLine();
                    string diagnosticsText = Resources.Diagnostics + ":";
                    tooltiptext.Append(diagnosticsText);
                    tooltiptext.AppendLine();
                    string text = GetDiagnosticsText();
                    tooltiptext.Append(text);
                }
            }
            return tooltiptext.ToString();
        }

        /// <summary>
        /// A method to generate a tooltip text for link element composite view
        /// </summary>
        private string GenerateGroupTooltipText()
        {
            // Builds a Group heading, then the distinct member types, then group loss and
            // reflectance, which always includes a reflectance line.
            StringBuilder tooltiptext = new StringBuilder(string.Empty);
            tooltiptext.Append(Resources.Group);
            tooltiptext.Append(":");
            tooltiptext.AppendLine();
            string groupTypeText = GetGroupTypeText();
            tooltiptext.Append(groupTypeText);
            tooltiptext.AppendLine();
            string lossReflectance = GetGroupLossReflectanceText();
            tooltiptext.Append(lossReflectance);
            return tooltiptext.ToString();
        }
        #endregion
    }

}

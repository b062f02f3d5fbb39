/*
 * Loads link measurements into a row of element and section controls on a scrollable inner panel,
 * and keeps the selected item in step with a shared VisibleRange. Each SetElements overload stores
 * the measurement, its LinkViewSpecific adaptee and the VisibleRange, picks a selected index,
 * draws the controls and then re-registers the visible-range events. The selection methods find an
 * index from an element, an element list or a position. They mark that control, update the section
 * design on both sides and scroll it into view while visible-range events are unhooked, so setting
 * SelectedIndex does not reach those handlers partway through. lastLinkElementSelected,
 * visibleRange.SelectedIndex and CurrentlySelectionType together carry the selection across
 * reloads. Clear and ResetLinkCompositeView unhook events, dispose the child controls and redraw
 * the navigators.
 */
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Olm.Reporter.CommonData;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.Olm.UI.LinkView
{
    internal partial class LinkCompositeView : UserControl
    {
        /// <summary>
        /// The getter reads the inner panel, not the fiberSectionEnabled field, but the setter
        /// updates both. The setter does work only when the value changes. It writes selectionType
        /// directly rather than through SelectionType, so PreviousSelectionType keeps its old
        /// value.
        /// </summary>
        public bool FiberSectionEnabled
        {
            set
            {
                if (innerPanel.FiberSectionEnabled != value)
                {
                    innerPanel.FiberSectionEnabled = value;
                    fiberSectionEnabled = value;
                    UpdateSectionIfEnabled();
                    selectionType = Selection.LinkElement;
                }
            }
            get
            {
                return innerPanel.FiberSectionEnabled;
            }
        }
        /// <summary>
        /// Write-only; storing the unit and calling UpdateDistanceUnit at once applies the change
        /// to the displayed distances.
        /// </summary>
        public Unit DistanceUnit
        {
            set
            {
                distanceUnit = value;
                UpdateDistanceUnit();
            }
        }
        public bool VisibleRangeUpdateByItself { get; set; } = true;
        public bool ScrollingSupported { get; set; } = true;
        public bool RequiredlastLinkElementSelected { get; set; } = true;
        public bool ContextMenuRequired { get; set; } = false;
        public bool DisplayElementPosition { get; set; } = true;
        public bool EnableSoundFunctionalities { get; internal set; }
        /// <summary>
        /// The setter pushes the value to the inner panel's horizontal scroll, then recomputes the
        /// visible range and navigators. Visible-range events are unhooked during that update and
        /// hooked again afterwards, so the recompute does not run those handlers.
        /// </summary>
        public int PreservedScrollValue
        {
            get
            {
                return preservedScrollValue;
            }
            internal set
            {
                preservedScrollValue = value;
                innerPanel.SetHorizontalScrollValue(value);
                UnRegisterVisibleChangedEvent();
                UpdateVisibleRange();
                DrawNavigators();
                RegisterVisibleChangedEvent();
            }
        }
        public int LossPrecision { get; set; } = 2;
        public int ReflectancePrecision { get; set; } = 2;
        public int AttenuationPrecision { get; set; } = 2;
        public int? PositionOrDistancePrecision { get; set; } = 2;
        /// <summary>
        /// Each set copies the old value into PreviousSelectionType; DeSelectPreviousSelection
        /// compares the two to decide what to clear. Setting the same value twice makes both equal.
        /// </summary>
        public Selection SelectionType
        {
            get
            {
                return selectionType;
            }
            internal set
            {
                PreviousSelectionType = selectionType;
                selectionType = value;
            }
        }
        public Selection PreviousSelectionType
        { get; private set; }
        internal List<LinkElementControl> LinkElementControls
        { get; private set; }
        internal List<LinkElementSection> LinkElementSections
        { get; private set; }
        public bool ShowLinkElementTooltip { get; set; }
        public ElementSize ElementDisplaySize { get; set; }
        public bool SameDistanceBetweenElements { get; set; }
        public bool DisplayLinkLength { get; set; }

        /// <summary>
        /// The getter returns the backGroundColor field rather than base.BackColor, and the setter
        /// also repaints the inner, outer and side panels through SetBackColor.
        /// </summary>
        public override Color BackColor
        {
            set
            {
                base.BackColor = value;
                backGroundColor = value;
                SetBackColor();
            }
            get
            {
                return backGroundColor;
            }
        }
        private bool showNavigationButtons = true;
        /// <summary>
        /// When true, the side panels get back the widths captured in InitializeLinkCompositeView
        /// and the position label takes the height of the length label. When false, the panels take
        /// the navigation widths, and the position label is widened to the left panel and stretched
        /// down to the top of the fibers-count label.
        /// </summary>
        public bool ShowNavigationButtons
        {
            get
            {
                return showNavigationButtons;
            }
            set
            {
                showNavigationButtons = value;
                if (showNavigationButtons)
                {
                    pnlLeft.Width = leftPanelWidth;
                    pnlRight.Width = rightPanelWidth;
                    pnlLeft.Visible = true;
                    pnlRight.Visible = true;
                    lblPosition.Height = lblLength.Height;
                }
                else
                {
                    pnlLeft.Width = LeftNavigationPanelWidth;
                    pnlRight.Width = RightNavigationPanelWidth;
                    lblPosition.Width = pnlLeft.Width;
                    lblPosition.Height = lblFibersCount.Location.Y - lblPosition.Location.Y;
                }
            }
        }
        public bool ElementExpansionRequired { get; set; }
        public FormattingType DisplayFormattingType { get; set; }
        private readonly bool showElementsBeforeA = true;
        private readonly bool showElementsAfterB = true;
        private string bullet = string.Empty;
        /// <summary>
        /// Each array holds three points for the left or right navigator drawing.
        /// </summary>
        private Point[] pointsLeftNavigator = new Point[3];
        private Point[] pointsRightNavigator = new Point[3];
        /// <summary>
        /// Mirrors FiberSectionEnabled so DeSelectPreviousSelection can check section support
        /// without going to the inner panel.
        /// </summary>
        private bool fiberSectionEnabled = true;
        private Color backGroundColor = Constant.BackColor;
        private bool showLinkElementSectionLength = true;
        /// <summary>
        /// Setting this shows or hides every section-length control, along with the length label
        /// and its unit label, in one step.
        /// </summary>
        public bool ShowLinkElementSectionLength
        {
            get
            {
                return showLinkElementSectionLength;
            }
            set
            {
                showLinkElementSectionLength = value;
                if (linkElementSectionLengths.Count > 0)
                {
                    linkElementSectionLengths.ForEach((sectionLength) => { sectionLength.Visible = value; });
                }
                lblDistanceUnitForSectionLength.Visible = lblLength.Visible = showLinkElementSectionLength;
            }
        }
        /// <summary>
        /// Constructor to initialize LinkView user control
        /// </summary>
        public LinkCompositeView()
        {
            InitializeComponent();
            InitializeLinkCompositeView();
        }
        /// <summary>
        /// The outer panel is narrowed by RightNavigationPanelWidth to leave room for the right
        /// navigator, and the inner panel is sized to match it. Both horizontal scroll bars are
        /// hidden and the link length text is refreshed.
        /// </summary>
        public void ResetSize(Size size)
        {
            Size = size;
            outerPanel.Size = new Size(size.Width - RightNavigationPanelWidth, size.Height);
            if (innerPanel != null)
            {
                innerPanel.Size = outerPanel.Size;
            }
            innerPanel.HorizontalScroll.Visible = outerPanel.HorizontalScroll.Visible = false;
            SetLinkLengthText();
        }
        /// <summary>
        /// Scrolls the panel and then also writes HorizontalScroll.Value, so the scroll bar's value
        /// matches the requested position.
        /// </summary>
        internal void ScrollHorizontal(int position)
        {
            innerPanel.ScrollHorizontal(position);
            innerPanel.HorizontalScroll.Value = position;
        }
        /// <summary>
        /// Initialize all elements of link view user control
        /// </summary>
        private void InitializeLinkCompositeView()
        {
            // This runs from the constructor, before any caller can set ScrollingSupported, so the
            // docking choice below uses the property's initial value and later changes do not redo
            // it.
            distanceUnit = Unit.km;
            // The inner panel starts at a fixed height of 1500; UpdateWidthDuringNoScrolling
            // restores the same height when no scroll bar is shown.
            innerPanel = new SmoothScrollablePanel
            {
                Height = 1500
            };
            outerPanel.Controls.Add(innerPanel);
            if (ScrollingSupported)
            {
                outerPanel.Dock = DockStyle.Fill;
                innerPanel.Dock = DockStyle.Top;
            }
            else
            {
                 outerPanel.AutoScroll = true;
            }
            // The three lists are created here so the selection and refresh methods can iterate
            // them before any elements are drawn.
            LinkElementControls = new List<LinkElementControl>();
            LinkElementSections = new List<LinkElementSection>();
            linkElementSectionLengths = new List<LinkElementSectionLength>();
            SetBackColor();
            InitLeftAndRightNavigators();
            picBoxRightNavigator.Anchor = AnchorStyles.Right;
            picBoxLeftNavigator.Anchor = AnchorStyles.Left;
            Resize += LinkCompositeView_Resize;
            innerPanel.GotFocus += LinkView_GotFocus;
            innerPanel.LostFocus += LinkView_LostFocus;
            innerPanel.MouseWheelScrolling += innerPanel_MouseWheelScrolling;
            innerPanel.LinkScrolling += LinkScrolling;
            innerPanel.LinkScrollingCompleted += LinkScrollingCompleted;
            InitializeToolTip();
            // Widths are captured after InitializeComponent so ShowNavigationButtons can restore
            // the designer sizes later; the navigation widths start equal to them.
            leftPanelWidth = pnlLeft.Width;
            rightPanelWidth = pnlRight.Width;
            LeftNavigationPanelWidth = leftPanelWidth;
            RightNavigationPanelWidth = rightPanelWidth;
            lblFibersCount.Text = string.Empty;
        }
        /// <summary>
        /// Set back color to the panels of scrollable panels
        /// </summary>
        private void SetBackColor()
        {
            innerPanel.BackColor = outerPanel.BackColor = backGroundColor;
            pnlLeft.BackColor = pnlRight.BackColor = backGroundColor;
        }
        /// <summary>
        /// With a scroll bar, the inner panel is fitted to the outer panel's height and handles its
        /// own Scroll events; otherwise it goes back to the fixed 1500 height.
        /// </summary>
        internal void UpdateWidthDuringNoScrolling()
        {
            if (DisplayScrollBar)
            {
                innerPanel.Height = outerPanel.Height;
                innerPanel.AutoScroll = true;
                // The handler is removed before it is added, so repeated calls attach it only
                // once.
                innerPanel.Scroll -= innerPanel_Scroll;
                innerPanel.Scroll += innerPanel_Scroll;
            }
            else
            {
                innerPanel.Height = 1500;
                innerPanel.AutoScroll = true;
            }
        }
        /// <summary>
        /// Only horizontal scrolls away from position 0 are handled. Each one recomputes the
        /// visible range and raises a selection change with null, so listeners see no selected
        /// element after the user scrolls.
        /// </summary>
        private void innerPanel_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                if (innerPanel.HorizontalScroll.Value != 0)
                {
                    UpdateVisibleRange();
                    OnLinkedElementSelected(null);
                    RegisterVisibleChangedEvent();
                }
            }
        }
        internal void SetHorizontalScroll(int value)
        {
            innerPanel.SetHorizontalScrollValue(value);
        }
        /// <summary>
        /// An index of -1 is ignored. Any other index must be valid in LinkElementControls. The
        /// index is written to both visibleRange and lastLinkElementSelected, so a later
        /// SetElements without an explicit index can restore it. Events are unhooked first so the
        /// SelectedIndex change does not fire them.
        /// </summary>
        internal void SetSelectedElementIndex(int index)
        {
            if (index != -1)
            {
                visibleRange.UnRegisterAllEvents();
                visibleRange.SelectedIndex = lastLinkElementSelected = index;
                LinkElementControls[index].Selected = true;
                UpdateSectionDesignBothDirection(visibleRange.SelectedIndex, true);
                visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
                if (ScrollingSupported)
                {
                    ScrollLinkElementIntoView(LinkElementControls[index]);
                }
                RegisterVisibleChangedEvent();
            }
        }
        /// <summary>
        /// Works like SetSelectedElementIndex but for sections. With scrolling it uses
        /// ScrollSectionForMulti, which positions by the element controls at index and index + 1.
        /// Without scrolling it scrolls the section control itself.
        /// </summary>
        internal void SetSelectedSectionIndex(int index)
        {
            if (index != -1)
            {
                visibleRange.UnRegisterAllEvents();
                visibleRange.SelectedIndex = lastLinkElementSelected = index;
                LinkElementSections[index].Selected = true;
                visibleRange.CurrentlySelectionType = typeof(LinkElementSection);
                if (ScrollingSupported)
                {
                    ScrollSectionForMulti(index);
                }
                else
                {
                    ScrollLinkSectionIntoView(LinkElementSections[index]);
                }
                RegisterVisibleChangedEvent();
            }
        }

        //Scroll MULTI-ID element to view even if its middle element is selected
        private void ScrollSectionForMulti(int index)
        {
            // A section at index i is located here by element i and element i + 1. If element i is
            // at or past the left edge, scrolling to it reveals the section's start. Otherwise the
            // scroll goes to element i + 1, which requires that element to exist.
            LinkElementControl controlElementA = LinkElementControls[index];
            if (controlElementA.Left <= 0)
            {
                ScrollLinkElementIntoView(controlElementA);
            }
            else
            {
                if (innerPanel.Right != 0)
                {
                    LinkElementControl controlElementB = LinkElementControls[index + 1];
                    ScrollLinkElementIntoView(controlElementB);
                }
            }
        }
        /// <summary>
        /// A return inside the ForEach lambda ends only the current item, so the scan continues. If
        /// several controls match, each is selected in turn and the last one's index stays in
        /// visibleRange. A single Element match returns before Elements is checked, so one control
        /// is not selected twice.
        /// </summary>
        internal void SelectElement(IBaseElement selectingElement)
        {
            LinkElementControls.ForEach((linkElementControl) =>
            {
                if (linkElementControl.Element != null && linkElementControl.Element.Equals(selectingElement))
                {
                    int index = LinkElementControls.IndexOf(linkElementControl);
                    SetSelectedElementIndex(index);
                    return;
                }
                if (linkElementControl.Elements != null && linkElementControl.Elements.Contains(selectingElement))
                {
                    int index = LinkElementControls.IndexOf(linkElementControl);
                    SetSelectedElementIndex(index);
                    return;
                }
            });
        }
        /// <summary>
        /// Positions are compared with exact double equality, and the first matching control wins.
        /// For example, with controls at 0, 1.25 and 3.4 km, a position of 1.25 selects index 1. A
        /// grouped control raises its event with the whole group but returns only its first
        /// element. With no match the index stays -1, so nothing is selected, no event is raised
        /// and null is returned.
        /// </summary>
        internal IBaseElement SelectElement(double position)
        {
            int elementIndex = -1;
            LinkElementEventArgs eventArgs = null;
            IBaseElement selectedElement = null;

            for (int i = 0; i < LinkElementControls.Count; ++i)
            {
                LinkElementControl l = LinkElementControls[i];
                if (l.Element != null && l.Element.Position.Value == position)
                {
                    elementIndex = i;
                    eventArgs = new LinkElementEventArgs(l.Element);
                    selectedElement = l.Element;
                    break;
                }
                if (l.Elements != null)
                {
                    if (l.Elements.Any(element => element.Position.Value == position))
                    {
                        elementIndex = i;
                        eventArgs = new LinkElementEventArgs(l.Elements);
                        selectedElement = l.Elements[0];
                        break;
                    }
                }
            }
            SetSelectedElementIndex(elementIndex);
            if (eventArgs != null)
            {
                LinkElementSelected(LinkElementControls[elementIndex], eventArgs);
            }
            return selectedElement;
        }
        /// <summary>
        /// Matches a control whose element group equals the given list, selects it and then calls
        /// ScrollAndSelectLinkElement. As in the other overloads, the return does not stop the
        /// ForEach.
        /// </summary>
        internal void SelectElement(ElementList list)
        {
            LinkElementControls.ForEach((linkElementControl) =>
            {
                if (linkElementControl.Elements != null && linkElementControl.Elements.Equals(list))
                {
                    int index = LinkElementControls.IndexOf(linkElementControl);
                    SetSelectedElementIndex(index);
                    ScrollAndSelectLinkElement();
                    return;
                }
            });
        }
        /// <summary>
        /// The section counterpart of SelectElement(IBaseElement). It checks a section's single
        /// current element first, then its group, and selects every matching section in turn.
        /// </summary>
        internal void SelectSection(IBaseElement selectingElement)
        {
            LinkElementSections.ForEach((linkElementSection) =>
            {
                if (linkElementSection.CurrentElement != null && linkElementSection.CurrentElement.Equals(selectingElement))
                {
                    int index = LinkElementSections.IndexOf(linkElementSection);
                    SetSelectedSectionIndex(index);
                    return;
                }
                if (linkElementSection.CurrentElements != null && linkElementSection.CurrentElements.Contains(selectingElement))
                {
                    int index = LinkElementSections.IndexOf(linkElementSection);
                    SetSelectedSectionIndex(index);
                    return;
                }
            });
        }
        /// <summary>
        /// Selects sections whose element group equals the list; sections with a null group are
        /// skipped.
        /// </summary>
        internal void SelectSection(ElementList list)
        {
            LinkElementSections.ForEach((linkElementSection) =>
            {
                if (linkElementSection.CurrentElements != null && linkElementSection.CurrentElements.Equals(list))
                {
                    int index = LinkElementSections.IndexOf(linkElementSection);
                    SetSelectedSectionIndex(index);
                    return;
                }
            });
        }
        /// <summary>
        /// Clears the selection flag on every element and section and removes the section
        /// highlighting around each element. It then sets lastLinkElementSelected to -1, so the
        /// next SetElements without an index leaves visibleRange.SelectedIndex as it is; this
        /// method does not change that index.
        /// </summary>
        internal void DoUnSelectPreviousSelection()
        {
            foreach (LinkElementControl linkElementControl in LinkElementControls)
            {
                int index = LinkElementControls.IndexOf(linkElementControl);
                linkElementControl.Selected = false;
                UpdateSectionDesignBothDirection(index, false);
            }
            foreach (LinkElementSection linkElementSection in LinkElementSections)
            {
                linkElementSection.Selected = false;
            }
            lastLinkElementSelected = -1;
        }
        #region Public methods
        /// <summary>
        /// Returns the right edge of the last element control, or -1 when no adaptee, no range, no
        /// elements, only one control, or a NaN position on the last control's first element. The
        /// last control must have a non-null Elements list. SelectedIndex is set to 0 while the
        /// edge is read and restored afterwards. The Resize handler is removed here and not
        /// re-added by this method.
        /// </summary>
        public int AdjustLinkViewForReport()
        {
            int rightMost = -1;
            if (linkViewSpecificAdaptee != null && visibleRange != null && linkViewSpecificAdaptee.ElementsLinkedList.Count > 0)
            {
                Resize -= LinkCompositeView_Resize;
                if (LinkElementControls.Count > 1 && !double.IsNaN(LinkElementControls[LinkElementControls.Count - 1].Elements[0].Position.Value))
                {
                    int currentSelectedIndex = visibleRange.SelectedIndex;
                    visibleRange.SelectedIndex = 0;
                    rightMost = LinkElementControls[LinkElementControls.Count - 1].Right;
                    visibleRange.SelectedIndex = currentSelectedIndex;
                }
            }
            return rightMost;
        }
        /// <summary>
        /// Needs at least one element in the adaptee. It deselects the first element and its
        /// sections, clears CurrentlySelectionType, recomputes the visible range and navigators
        /// with events unhooked, and raises a null selection so listeners see nothing selected.
        /// </summary>
        public void ReDrawNavigators()
        {
            if (linkViewSpecificAdaptee != null && visibleRange != null && linkViewSpecificAdaptee.ElementsLinkedList.Count > 0)
            {
                UnRegisterVisibleChangedEvent();
                LinkElementControls[0].Selected = false;
                UpdateSectionDesignBothDirection(0, false);
                visibleRange.CurrentlySelectionType = null;
                UpdateVisibleRange();
                DrawNavigators();
                OnLinkedElementSelected(null);
                RegisterVisibleChangedEvent();
            }
        }
        /// <summary>
        /// The control index comes from the element's Order.Y. Only indices from 1 to Count - 1 are
        /// accepted, so an Order.Y of 0 or of Count leaves the view unchanged. The new element
        /// replaces the first entry of that control's group, and the verdict and diagnostics
        /// painters are rebuilt before Design redraws the control.
        /// </summary>
        public void RefreshLinkElement(IElement element)
        {
            if (linkViewSpecificAdaptee != null && visibleRange != null && linkViewSpecificAdaptee.ElementsLinkedList.Count > 0)
            {
                int elementControlIndex = ((IBaseElement)element).Order.Y;
                if (elementControlIndex > 0 && elementControlIndex < LinkElementControls.Count)
                {
                    LinkElementControl linkElementControl = LinkElementControls[elementControlIndex];
                    linkElementControl.Elements[0] = (IBaseElement)element;
                    UpdateVerdictPainter(linkElementControl);
                    UpdateDiagnosticsPainter(linkElementControl, element);
                    linkElementControl.Design();
                    UpdateSectionDesignBothDirection(elementControlIndex, true);
                }
            }
        }
        /// <summary>
        /// Each control is repainted and the sections around it are unhighlighted, and the index of
        /// the last control found selected is recorded. Only after the loop are the sections around
        /// that index highlighted again, so the reset pass for later controls cannot undo it.
        /// Diagnostics use the single Element when the group is null, else the group's first
        /// element.
        /// </summary>
        public void RefreshLinkElements()
        {
            if (linkViewSpecificAdaptee != null && visibleRange != null)
            {
                int selectedIndex = -1;
                foreach (LinkElementControl linkElementControl in LinkElementControls)
                {
                    UpdateVerdictPainter(linkElementControl);
                    UpdateDiagnosticsPainter(linkElementControl, linkElementControl.Elements == null ?
                                                                    linkElementControl.Element : linkElementControl.Elements[0]);
                    linkElementControl.Design();
                    if (linkElementControl.Selected)
                    {
                        selectedIndex = LinkElementControls.IndexOf(linkElementControl);
                    }
                    UpdateSectionDesignBothDirection(LinkElementControls.IndexOf(linkElementControl), false);
                }
                UpdateSectionDesignBothDirection(selectedIndex, true);
                if (selectedIndex != -1)
                {
                    visibleRange.SelectedIndex = selectedIndex;
                }
            }
        }
        /// <summary>
        /// Tears down in a fixed order: panel events, the painter pool, the three lists, then each
        /// child control. Children are visited from the end because disposing a WinForms control
        /// removes it from its parent's collection, which would shift later indices. Exceptions are
        /// swallowed, but the finally block still unhooks range events, keeps the selected element
        /// index for the next load and redraws the navigators.
        /// </summary>
        public void Clear()
        {
            try
            {
                UnRegisterScrollablepanelEvents(innerPanel);
                PainterPooling.ClearResuablePainters();
                LinkElementControls.Clear();
                LinkElementSections.Clear();
                linkElementSectionLengths.Clear();
                if (innerPanel.Controls.Count > 0)
                {
                    for (int i = innerPanel.Controls.Count - 1; i >= 0; --i)
                    {
                        Control c = innerPanel.Controls[i];
                        if (c is LinkElementControl)
                        {
                            (c as LinkElementControl).HideTooltips();
                            UnRegisterLinkElementEvents(c as LinkElementControl);
                            (c as LinkElementControl).Clear();
                        }
                        else if (c is LinkElementSection)
                        {
                            UnRegisterFiberSectionEvents(c as LinkElementSection);
                            (c as LinkElementSection).Clear();
                        }
                        else if (c is LinkElementSectionLength)
                        {
                            UnRegisterLinkElementSectionLengthEvents(c as LinkElementSectionLength);
                        }
                        c.Dispose();
                    }
                }
                // Removes any children that remain after the dispose loop.
                if (innerPanel.Controls.Count > 0)
                {
                    innerPanel.Controls.Clear();
                }
                // visibleRange is kept; only the measurement references are dropped.
                targetMeasurement = null;
                targetMultiMeasurement = null;
            }
            catch { }
            finally
            {
                UnRegisterVisibleChangedEvent();
                if (visibleRange != null && visibleRange.CurrentlySelectionType == typeof(LinkElementControl))
                {
                    lastLinkElementSelected = visibleRange.SelectedIndex;
                }
                DrawNavigators();
            }
        }
        public void SetFocus()
        {
            innerPanel.Focus();
        }
        /// <summary>
        /// Saves the current index only while an element, not a section, is selected, so a
        /// following SetElements can restore it.
        /// </summary>
        public void PreserveSelectLinkElement()
        {
            if(visibleRange != null && visibleRange.CurrentlySelectionType == typeof(LinkElementControl))
            {
                lastLinkElementSelected = visibleRange.SelectedIndex;
            }
        }
        /// <summary>
        /// A saved index from a previous load is applied to the new range before the controls are
        /// drawn; -1 keeps whatever index the range already has. The adaptee and range are assigned
        /// before DrawLinkElements.
        /// </summary>
        public void SetElements(ITargtetMultiMeasurement targetMultiMeasurement, VisibleRange visibleRange)
        {
            linkViewSpecificAdaptee = targetMultiMeasurement.LinkViewSpecific;
            this.targetMultiMeasurement = targetMultiMeasurement;
            this.visibleRange = visibleRange;
            if(lastLinkElementSelected != -1)
            {
                visibleRange.SelectedIndex = lastLinkElementSelected;
            }
            DrawLinkElements();
            RegisterVisibleChangedEvent();
        }
        /// <summary>
        /// The given index replaces any saved one. With scrolling, preservedScrollValue is taken
        /// from SmoothScrollablePanel.HorizontalValue, a member read on the type, and is set
        /// through the field so the scroll is not applied again. Without scrolling, only the
        /// section highlighting around the selection is drawn.
        /// </summary>
        public void SetElements(ITargtetMultiMeasurement targetMultiMeasurement, VisibleRange visibleRange, int elementToBeSelected)
        {
            linkViewSpecificAdaptee = targetMultiMeasurement.LinkViewSpecific;
            this.targetMultiMeasurement = targetMultiMeasurement;
            this.visibleRange = visibleRange;
            lastLinkElementSelected = elementToBeSelected;
            visibleRange.SelectedIndex = elementToBeSelected;
            DrawLinkElements();
            if (visibleRange != null)
            {
                if (ScrollingSupported)
                {
                    preservedScrollValue = SmoothScrollablePanel.HorizontalValue;
                    ScrollCurrentSelectedLinkElement(elementToBeSelected);
                    UpdateVisibleRange();
                    DrawNavigators();
                }
                else
                {
                    UpdateSectionDesignBothDirection(lastLinkElementSelected, true);
                }
                RegisterVisibleChangedEvent();
            }
        }
        /// <summary>
        /// Only stores its arguments and draws nothing; DrawElements must be called afterwards to
        /// build the controls from them.
        /// </summary>
        public void SetElements(ITargtetMultiMeasurement targetMultiMeasurement, VisibleRange visibleRange, MeasurementPair measurementPair,
                               Dictionary<int, int> elementControlPositions, List<LinkElementControl> cableLinkElementControls)
        {
            linkViewSpecificAdaptee = targetMultiMeasurement.LinkViewSpecific;
            this.targetMultiMeasurement = targetMultiMeasurement;
            this.visibleRange = visibleRange;
            this.cableLinkElementControls = cableLinkElementControls;
            this.measurementPair = measurementPair;
            this.elementControlPositions = elementControlPositions;
        }
        /// <summary>
        /// Visible-range events are unhooked here and not re-registered by this method. A range
        /// with no selection type defaults to element selection.
        /// </summary>
        internal void DrawElements()
        {
            UnRegisterVisibleChangedEvent();
            DrawLinkELements(measurementPair, elementControlPositions, cableLinkElementControls);
            if (visibleRange != null && visibleRange.CurrentlySelectionType == null)
            {
                visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
            }
        }
        /// <summary>
        /// In Auto target mode with no earlier selection, the first list with a Fail status is
        /// selected, or else the first list whose first element is diagnosed. Either way the
        /// element flag is set, so later loads take the other branch. If neither is found, the
        /// saved index is kept. Outside Auto mode the saved index is applied as it is.
        /// </summary>
        public void SetElements(ITargetMeasurement targetMeasurement, VisibleRange visibleRange)
        {
            linkViewSpecificAdaptee = targetMeasurement.LinkViewSpecific;
            this.targetMeasurement = targetMeasurement;
            this.visibleRange = visibleRange;
            bool containsFail = false;
            if (linkViewSpecificAdaptee.LinkInformation.TargetMeasurementMode == TargetMode.Auto)
            {
                if (!IsLinkElementSectionAlreadySelectedDuringAcquisition && !IsLinkElementAlreadySelectedDuringAcquisition)
                {
                    foreach (ElementList elementList in linkViewSpecificAdaptee.ElementsLinkedList)
                    {
                        if (elementList.ElementListStatus == Status.Fail)
                        {
                            containsFail = true;
                            IsLinkElementAlreadySelectedDuringAcquisition = true;
                            SetElementFailOrDiagnosticsSettingsDuringAcquisition(visibleRange, elementList);
                            break;
                        }
                    }
                    if (!containsFail)
                    {
                        foreach (ElementList elementList in linkViewSpecificAdaptee.ElementsLinkedList)
                        {
                            if (elementList[0].Diagnosed)
                            {
                                SetElementFailOrDiagnosticsSettingsDuringAcquisition(visibleRange, elementList);
                                IsLinkElementAlreadySelectedDuringAcquisition = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // After an earlier selection, the list whose first element's position exactly
                    // equals the saved position is preferred. Positions are collected only until
                    // that match, so the full list feeds the fallback below only when no match
                    // exists.
                    List<double> positionValues = new List<double>();
                    bool containsChosenElement = false;
                    foreach (ElementList elementList in linkViewSpecificAdaptee.ElementsLinkedList)
                    {
                        positionValues.Add(elementList[0].Position.Value);
                        if (elementList[0].Position.Value.Equals(LastSelectedLinkElementPosition))
                        {
                            lastLinkElementSelected = elementList.Index;
                            LastSelectedLinkElementPosition = elementList[0].Position.Value;
                            containsChosenElement = true;
                            break;
                        }
                    }
                    if (!containsChosenElement)
                    {
                        // The fallback picks the list whose position is nearest the saved one. For
                        // example, a saved position of 2.0 against 0, 1.5 and 2.6 gives
                        // differences 2.0, 0.5 and 0.6; after sorting, index 1 wins and 1.5
                        // becomes the new saved position.
                        Dictionary<int, double> elementDifferenceWithLastPosition = new Dictionary<int, double>();
                        if (positionValues.Count > 0)
                        {
                            for (int i = 0; i < positionValues.Count; ++i)
                            {
                                double diff = Math.Abs(LastSelectedLinkElementPosition - positionValues[i]);
                                elementDifferenceWithLastPosition.Add(i, diff);
                            }
                            List<KeyValuePair<int, double>> sameElementIndices = new List<KeyValuePair<int, double>>(elementDifferenceWithLastPosition);
                            sameElementIndices.Sort(delegate (KeyValuePair<int, double> firstPair, KeyValuePair<int, double> nextPair)
                            {
                                return firstPair.Value.CompareTo(nextPair.Value);
                            });
                            lastLinkElementSelected = sameElementIndices[0].Key;
                            LastSelectedLinkElementPosition = linkViewSpecificAdaptee.ElementsLinkedList[lastLinkElementSelected].Value[0].Position.Value;
                        }
                    }
                }
                // The element flag takes precedence. When neither flag is set,
                // CurrentlySelectionType is left as it was.
                if (IsLinkElementAlreadySelectedDuringAcquisition)
                {
                    visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
                }
                else if (IsLinkElementSectionAlreadySelectedDuringAcquisition)
                {
                    visibleRange.CurrentlySelectionType = typeof(LinkElementSection);
                }
                visibleRange.SelectedIndex = lastLinkElementSelected;
            }
            else
            {
                visibleRange.SelectedIndex = lastLinkElementSelected;
            }
            // The diagnostics sound is raised before the controls are drawn, and events are
            // re-registered only after drawing.
            RaiseDiagnosticsSound();
            DrawLinkElements();
            RegisterVisibleChangedEvent();
        }
        /// <summary>
        /// Keeps the flag, saved index, saved position and range index in step, so later loads can
        /// find the same element again by its position.
        /// </summary>
        private void SetElementFailOrDiagnosticsSettingsDuringAcquisition(VisibleRange visibleRange, ElementList elementList)
        {
            IsLinkElementAlreadySelectedDuringAcquisition = true;
            lastLinkElementSelected = elementList.Index;
            LastSelectedLinkElementPosition = elementList[0].Position.Value;
            visibleRange.SelectedIndex = lastLinkElementSelected;
        }
        /// <summary>
        /// Like the multi-measurement overload with an index, but it also raises the diagnostics
        /// sound and always scrolls to the selected element, whatever ScrollingSupported is set to.
        /// </summary>
        public void SetElements(ITargetMeasurement targetMeasurement, VisibleRange visibleRange, int elementToBeSelected)
        {
            linkViewSpecificAdaptee = targetMeasurement.LinkViewSpecific;
            this.targetMeasurement = targetMeasurement;
            this.visibleRange = visibleRange;
            lastLinkElementSelected = elementToBeSelected;
            visibleRange.SelectedIndex = elementToBeSelected;
            RaiseDiagnosticsSound();
            DrawLinkElements();
            if (visibleRange != null)
            {
                preservedScrollValue = SmoothScrollablePanel.HorizontalValue;
                ScrollCurrentSelectedLinkElement(elementToBeSelected);
                UpdateVisibleRange();
                DrawNavigators();
                RegisterVisibleChangedEvent();
            }
        }
        /// <summary>
        /// Each control is first brought to the front. Section and section-length controls are then
        /// pushed to the back, and merged element controls reorder their own parts through
        /// SendBack.
        /// </summary>
        public void SendBack()
        {
            foreach (Control control in innerPanel.Controls)
            {
                control.BringToFront();
                if (control is MargedLinkElementControl)
                {
                    (control as MargedLinkElementControl).SendBack();
                }
                if (control is LinkElementSection)
                {
                    control.SendToBack();
                }
                if (control is LinkElementSectionLength)
                {
                    control.SendToBack();
                }
            }
        }
        /// <summary>
        /// Raises sections, section lengths and merged-control parts, then sends plain element
        /// controls to the back in a second pass, after the first pass is complete.
        /// </summary>
        public void BringFront()
        {
            foreach (Control control in innerPanel.Controls)
            {
                if (control is MargedLinkElementControl)
                {
                    (control as MargedLinkElementControl).BringFront();
                }
                if (control is LinkElementSection)
                {
                    control.BringToFront();
                }
                if (control is LinkElementSectionLength)
                {
                    control.BringToFront();
                }
            }
            foreach (Control control in innerPanel.Controls)
            {
                if (control is LinkElementControl)
                {
                    control.SendToBack();
                }
            }
        }
        public void Reset()
        {
            ResetLinkCompositeView(innerPanel);
        }
        /// <summary>
        /// A null control falls back to the full Clear. Otherwise only the given control's children
        /// are unhooked and disposed, in reverse for the same index reason as in Clear. Events are
        /// always taken off innerPanel, whatever control is passed. Unlike Clear, the element
        /// lists, painter pool and measurement references are kept.
        /// </summary>
        public void ResetLinkCompositeView(System.Windows.Forms.Control control)
        {
            if (control == null)
            {
                Clear();
            }
            else
            {
                UnRegisterScrollablepanelEvents(innerPanel);
                for (int i = control.Controls.Count - 1; i >= 0; --i)
                {
                    Control c = control.Controls[i];
                    if (c is LinkElementControl)
                    {
                        UnRegisterLinkElementEvents(c as LinkElementControl);
                    }
                    else if (c is LinkElementSection)
                    {
                        UnRegisterFiberSectionEvents(c as LinkElementSection);
                    }
                    else if (c is LinkElementSectionLength)
                    {
                        UnRegisterLinkElementSectionLengthEvents(c as LinkElementSectionLength);
                    }
                    c.Dispose();
                }
                control.Controls.Clear();
                UnRegisterVisibleChangedEvent();
                DrawNavigators();
            }
        }
        /// <summary>
        /// Returns Point.Empty for any selection type other than element or section. The index must
        /// be valid for the chosen list.
        /// </summary>
        public Point GetControlLocation(Selection selctionType, int index)
        {
            Point location = Point.Empty;
            switch (selctionType)
            {
                case Selection.LinkElement:
                    location = LinkElementControls[index].Location;
                    break;
                case Selection.LinkSection:
                    location = LinkElementSections[index].Location;
                    break;
                default:
                    break;
            }
            return location;
        }
#endregion
        /// <summary>
        /// Relies on SelectionType having just been set, so selectionType and PreviousSelectionType
        /// tell whether the kind of selection changed. On a change to elements, every selected
        /// section is cleared. On a change to sections, the element at the range's index is cleared
        /// only when fiber sections are enabled.
        /// </summary>
        private void DeSelectPreviousSelection()
        {
            if (selectionType != PreviousSelectionType)
            {
                switch (selectionType)
                {
                    case Selection.LinkElement:
                        if (LinkElementSections.Count > 0)
                        {
                            LinkElementSections.ForEach((linkElementSection) =>
                            {
                                if (linkElementSection.Selected)
                                {
                                    linkElementSection.Selected = false;
                                }
                            });
                        }
                        visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
                        break;
                    case Selection.LinkSection:
                        if (fiberSectionEnabled)
                        {
                            // This index is not range-checked, so visibleRange.SelectedIndex must
                            // be valid for LinkElementControls here.
                            LinkElementControl le = LinkElementControls[visibleRange.SelectedIndex];
                            if (le.Selected)
                            {
                                le.Selected = false;
                                UpdateSectionDesignBothDirection(visibleRange.SelectedIndex, false);
                            }
                            visibleRange.CurrentlySelectionType = typeof(LinkElementSection);
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (selectionType)
                {
                    case Selection.LinkElement:
                        // A link view just reset (a new measurement starts) holds no element left to deselect.
                        LinkElementControl le = visibleRange.SelectedIndex < LinkElementControls.Count ? LinkElementControls[visibleRange.SelectedIndex] : null;
                        if (le != null && le.Selected)
                        {
                            le.Selected = false;
                            UpdateSectionDesignBothDirection(visibleRange.SelectedIndex, false);
                        }
                        visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
                        break;
                    case Selection.LinkSection:
                        if (fiberSectionEnabled)
                        {
                            // Unlike the element case above, the index is not range-checked, so
                            // the range's SelectedIndex must be valid for LinkElementSections.
                            LinkElementSection linkElementSection = LinkElementSections[visibleRange.SelectedIndex];
                            if (linkElementSection.Selected)
                            {
                                linkElementSection.Selected = false;
                            }
                            visibleRange.CurrentlySelectionType = typeof(LinkElementSection);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}

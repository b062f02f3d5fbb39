/*
 * Shows one link element, or the first of an element list, as a box built by a UI factory, and
 * turns mouse input on its child boxes and labels into selection, drag-scroll and tooltip events
 * for the parent panel. Every constructor first runs InitializeComponent and stores its data, then
 * calls GetLinkElementUi, which builds the UI for the element size and finds the child controls by
 * name, and only then wires the mouse handlers, because those handlers attach to the found
 * children. A mouse down records the cursor and scrollbar start in the shared ScrollParameters.
 * Left-button moves then raise scrolling offsets, and mouse up raises completion. While the button
 * is up, mouse moves hit-test pixel regions to raise tooltip display or hide events. Clear, which
 * Dispose also calls, detaches every subscriber and releases images, the UI and the painters.
 */
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Olm.UI.LinkView
{
    class LinkElementControl : UserControl
    {
        /// <summary>
        /// Last mouse point seen over a picture box, in that box's client coordinates; FireToolTip
        /// tests it against the base box.
        /// </summary>
        private Point currentMousePosition;
        /// <summary>
        /// True while the tooltip describes the element's group rather than the element itself;
        /// ShowGroupTooltip and HideGroupTooltip change it.
        /// </summary>
        private bool toolTipForGroup;
        /// <summary>
        /// Chosen by InitializeToolTip, and copied into the display event arguments on every
        /// tooltip raise.
        /// </summary>
        private ElementTooltipDataMode tooltipDataMode;
        private Label lblPosition;
        private PictureBoxCustom picBoxBase;
        private PictureBoxGroup picGroupStatus;
        private Label lblElementNumber;
        private ILinkElementControlUI linkElementUi;
        private Unit distanceUnit;
        private IDiagnosed diagnosedPainter;
        private IPosition positionPainter;
        private IVerdict verdictPainter;
        private IZOrder zOrderPainter;
        private bool selected;        
        /// <summary>
        /// Counts left-drag moves so that a scroll event is raised only on every third move.
        /// </summary>
        private int movementCounter;
        /// <summary>
        /// Set on a mouse down over a picture box while tooltips are enabled, and cleared on mouse
        /// up over a picture box; while set, mouse moves start no tooltip.
        /// </summary>
        private bool isMouseDown;
        private bool showLinkElementTooltip;
        private IContainer components;        
        /// <summary>
        /// Cached colour returned by the BackColor getter, so reads return the value last assigned
        /// even if the base control reports another.
        /// </summary>
        private Color backGroundColor = Constant.BackColor;
        public bool ScrollingSupported { get; set; } = true;
        public Direction MergedPosition { get; set; }
        /// <summary>
        /// Redesigns the UI only when the value actually changes, so assigning the same value twice
        /// repaints nothing.
        /// </summary>
        public virtual bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                if (selected != value)
                {
                    selected = value;
                    this.Design();
                }
            }
        }
        /// <summary>
        /// Setting this also rewrites the position label in the new unit; constructors assign the
        /// field directly, so they fill in no label text.
        /// </summary>
        public virtual Unit DistanceUnit
        {
            get
            {
                return distanceUnit;
            }
            set
            {
                distanceUnit = value;
                this.SetLinkElementLength();
            }
        }
        public virtual IDiagnosed DiagnosedPainter
        {
            get
            {
                return diagnosedPainter;
            }
            set
            {
                this.diagnosedPainter = value;
            }
        }
        public virtual IPosition PositionPainter
        {
            get
            {
                return positionPainter;
            }
            set
            {
                this.positionPainter = value;
            }
        }
        public virtual IVerdict VerdictPainter
        {
            get
            {
                return verdictPainter;
            }
            set
            {
                this.verdictPainter = value;
            }
        }
        public virtual IZOrder ZOrderPainter
        {
            get
            {
                return zOrderPainter;
            }
            set
            {
                this.zOrderPainter = value;
            }
        }
        public bool IsContextMenuRequired { get; set; }
        public ElementList Elements { get; }
        /// <summary>
        /// Write-only switch; each assignment, true or false, reruns InitializeToolTip, which
        /// rehooks the leave handlers and picks the tooltip mode.
        /// </summary>
        internal bool ShowLinkElementTooltip
        {
            set
            {
                this.showLinkElementTooltip = value;
                InitializeToolTip();
            }
        }
        public ITargtetMultiMeasurement TargetMultiMeasurement { get; private set; }
        public IBaseElement Element { get; }
        public bool ShowPosition { get; set; } = true;
        internal ElementSize ElementSize { get; set; }
        public bool ShowElementOccurence { get; set; }
        public bool ShowElementNumber { get; set; }
        /// <summary>
        /// Stays -1 unless a constructor with expansion arguments sets it.
        /// </summary>
        public int ExpandableWidth { get; set; } = -1;
        internal int CentreOfPictureBoxY { get; private set; }
        public bool Expandable { get; set; }
        internal bool PreviousExpandable { get; set; }
        /// <summary>
        /// BoxHeight, BoxLocationY and ElementBoxWidth keep -1 unless UpdateUi finds a child named
        /// picBoxBase.
        /// </summary>
        internal int BoxHeight { get; private set; } = -1;
        internal int BoxLocationY { get; private set; } = -1;
        internal int GroupBorderTopLocation { get; set; } = -1;
        internal int GroupBorderBottomLocation { get; set; } = -1;
        internal int ElementBoxWidth { get; private set; } = -1;
        internal Direction DisplayMergedPosition { get; set; }
        /// <summary>
        /// The setter writes both the base control and the cache; the getter reads only the cache.
        /// </summary>
        public override Color BackColor
        {
            get => this.backGroundColor;
            set
            {
                base.BackColor = value;
                this.backGroundColor = value;
            }
        }
        public bool IsAllLinkElementsReverted { get; set; }
        internal event EventHandler<LinkElementTooltipDisplayEventArgs> LinkElementTooltipDisplay;
        internal event EventHandler HideLinkElementTooltip;
        /// <summary>
        /// Raises the display event only when it has subscribers, stamping the current data mode
        /// onto the arguments first so handlers know whether to show element data or anomaly data.
        /// </summary>
        protected virtual void OnLinkElementTooltipDisplay(Control control, LinkElementTooltipDisplayEventArgs linkElementTooltipEventArgs)
        {
            if (this.LinkElementTooltipDisplay != null)
            {
                //pass mode to event arguments.
                linkElementTooltipEventArgs.DisplayMode = this.tooltipDataMode;
                this.LinkElementTooltipDisplay(control, linkElementTooltipEventArgs);
            }
        }
        protected virtual void OnLinkElementTooltipHide(Control control)
        {
            if (this.HideLinkElementTooltip != null)
            {
                this.HideLinkElementTooltip(control, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Removes each leave handler before adding it again, so repeated calls keep exactly one
        /// subscription per box. Anomaly mode is picked only when an element list is present and
        /// the multi-measurement has more than one measurement pair; otherwise element data is
        /// shown.
        /// </summary>
        private void InitializeToolTip()
        {
            this.picBoxBase.MouseLeaveCustom -= new EventHandler(picBoxBase_MouseLeaveCustom);
            this.picBoxBase.MouseLeaveCustom += new EventHandler(picBoxBase_MouseLeaveCustom);
            if (this.picGroupStatus != null)
            {
                this.picGroupStatus.MouseLeaveCustom -= new System.EventHandler(picBoxBase_MouseLeaveCustom);
                this.picGroupStatus.MouseLeaveCustom += new System.EventHandler(picBoxBase_MouseLeaveCustom);
            }
            if (TargetMultiMeasurement != null && Elements != null && TargetMultiMeasurement.MeasurementPairs.Count > 1)
            {
                this.tooltipDataMode = ElementTooltipDataMode.Anomaly;
            }
            else
            {
                this.tooltipDataMode = ElementTooltipDataMode.ElementData;
            }
        }
        /// <summary>
        /// Raises a display event only if the stored mouse point lies inside the base box. The
        /// anchor sits 5 px left of the box's right edge. Its vertical offset depends on the case:
        /// with Right 60 and Bottom 50, element data gives (55, 55), a group tooltip gives (55, 50)
        /// and anomaly mode gives (55, 30).
        /// </summary>
        private void FireToolTip()
        {
            Point mousePoint = this.currentMousePosition;
            if (MouseInControlRange(mousePoint))
            {
                // Tooltips are raised only when the parent is a SmoothScrollablePanel.
                if (this.Parent is SmoothScrollablePanel && (this.Parent.Right > this.Location.X || this.Parent.Left < this.Location.X))
                {                   
                    int tooltipX = 0;
                    int tooltipY = 0;
                    if (this.tooltipDataMode == ElementTooltipDataMode.ElementData)
                    {
                        if (this.toolTipForGroup)
                        {
                            tooltipX = this.picBoxBase.Right - 5;
                            tooltipY = this.picBoxBase.Bottom;
                        }
                        else
                        {
                            tooltipX = this.picBoxBase.Right - 5;
                            tooltipY = this.picBoxBase.Bottom + 5;
                        }
                    }
                    else
                    {
                        tooltipX = this.picBoxBase.Right - 5;
                        tooltipY = this.picBoxBase.Bottom - 20;                        
                    }
                    // List-based controls send the whole list, and single-element controls send
                    // their one element.
                    LinkElementTooltipDisplayEventArgs linkElementTooltipEventArgs = Elements != null 
                        ? new LinkElementTooltipDisplayEventArgs(this.toolTipForGroup, this.Elements, tooltipX, tooltipY) 
                        : new LinkElementTooltipDisplayEventArgs(this.toolTipForGroup, this.Element, tooltipX, tooltipY);
                    // The sender is the position label, or the element-number label when no
                    // position label was found.
                    this.OnLinkElementTooltipDisplay(this.lblPosition == null ? lblElementNumber : lblPosition, linkElementTooltipEventArgs);
                }
            }            
        }
        /// <summary>
        /// The point is compared with the base box's client rectangle, whose origin is (0, 0), so
        /// it must already be in box coordinates.
        /// </summary>
        private bool MouseInControlRange(Point mouseLocation)
        {
            bool inLocation = false;
            //check mouse is in picBox.
            if (this.picBoxBase.ClientRectangle.Contains(mouseLocation))
            {
                inLocation = true;
            }            
            return inLocation;
        }
        private void picBoxBase_MouseLeaveCustom(object sender, EventArgs e)
        {
            this.ResetTooltip();
        }
        /// <summary>
        /// Raises the hide event twice, once with the base box and once with the position label as
        /// sender, so handlers keyed on either control hide their tooltip.
        /// </summary>
        private void ResetTooltip()
        {                        
            this.OnLinkElementTooltipHide(this.picBoxBase);
            this.OnLinkElementTooltipHide(this.lblPosition);
        }
        internal void HideTooltips()
        {
            this.ResetTooltip();
        }
        /// <summary>
        /// Clears the shown tooltip only when switching from element to group, so the element
        /// tooltip does not stay up; moves within the group region keep the current one.
        /// </summary>
        private void ShowGroupTooltip()
        {
            if (!this.toolTipForGroup)
            {
                this.ResetTooltip();
            }
            this.toolTipForGroup = true;
        }
        /// <summary>
        /// Mirror of ShowGroupTooltip: it hides the group tooltip only when switching back to
        /// element data.
        /// </summary>
        private void HideGroupTooltip()
        {
            if (this.toolTipForGroup)
            {
                this.ResetTooltip();
            }
            this.toolTipForGroup = false;
        }
        /// <summary>
        /// Reacts only to the left and right buttons. The before-down event fires first, then focus
        /// moves to the parent. Tooltips are suppressed for the coming drag, and the cursor X and
        /// the parent's horizontal scroll value are stored as the drag origin. The parent is cast
        /// to SmoothScrollablePanel here, so the control expects to sit in one. Selection and the
        /// mouse-down event follow.
        /// </summary>
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)            
            {
                OnLinkElementControlBeforeMouseDown(sender, e);
                if (this.Parent != null)
                {
                    this.Parent.Focus();
                }
                if (this.showLinkElementTooltip && sender is PictureBox)
                {
                    this.isMouseDown = true;
                    ResetTooltip();
                }
                if (this.Parent != null)
                {
                    ScrollParameters.OriginalMousePosition = Cursor.Position.X;
                    ScrollParameters.OriginalScrollBarPosition = ((SmoothScrollablePanel)this.Parent).HorizontalScroll.Value;
                    if (Element != null)
                    {
                        OnLinkedElementSelected(new LinkElementEventArgs(Element));
                    }
                    else
                    {
                        OnLinkedElementSelected(new LinkElementEventArgs(Elements));
                    }
                    OnLinkElementControlMouseDown(this, e);
                }
            }
        }
        /// <summary>
        /// Exceptions thrown anywhere in this handler are caught and discarded, so a failing
        /// subscriber does not stop later moves.
        /// </summary>
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.showLinkElementTooltip && sender is PictureBox && (!this.isMouseDown))
                {
                    StartTooltipDisplay(sender, e);
                }                
                // A left-button move is a drag: it hides any tooltip, reports the move, and every
                // third move raises a scroll offset measured from the drag origin.
                if (e.Button == MouseButtons.Left)
                {
                    ResetTooltip();
                    OnSelectedLinkElementMouseMove(this, e);
                    if (this.ScrollingSupported)
                    {
                        this.movementCounter = this.movementCounter + 1;
                        if (this.movementCounter == 3)
                        {
                            this.movementCounter = 0;
                            // The offset is origin minus current cursor X, so dragging left is
                            // positive: origin 500 and cursor 470 give 30.
                            int x = ScrollParameters.OriginalMousePosition - Cursor.Position.X;
                            OnLinkElementScrolling(new LinkElementScrollEventArgs(x));
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Hit-tests according to the tooltip mode, stores the point for FireToolTip, then shows
        /// the tooltip if the test passed or hides it otherwise.
        /// </summary>
        private void StartTooltipDisplay(object sender, MouseEventArgs e)
        {
            bool load = false;
            if (this.tooltipDataMode == ElementTooltipDataMode.ElementData)
            {
                load = DisplayElementDataToolTip(sender, e);
            }
            else
            {
                load = DisplayAnomalyToolTip(sender, e);
            }
            this.currentMousePosition = e.Location;
            if (load)
            {
                FireToolTip();
            }
            else
            {
                ResetTooltip();
            }
        }
        /// <summary>
        /// Only the base box counts, and only over the overlay icon in its top-right corner. In
        /// Lite size the icon rectangle starts 18 px from the right edge and 6 px down. In other
        /// sizes it starts 14 px from the right edge at the top. Either way it is as large as the
        /// matching resource image, so a 64 px box puts the Lite icon's left edge at x = 46.
        /// </summary>
        private bool DisplayAnomalyToolTip(object sender, MouseEventArgs mouseEventArgs)
        {
            bool display = false;
            if (sender is PictureBoxCustom && (sender as PictureBoxCustom).Name == "picBoxBase")
            {
                if(ElementSize == ElementSize.Lite)
                { 
                    var image = Properties.Resources.TYPE_OVERLAY_UNKNOWN;
                    int imageWidth = image.Width;
                    int imageHeight = image.Height;
                    Rectangle normalRectangle = new Rectangle(picBoxBase.Width - 18,6, imageWidth, imageHeight);
                    if (normalRectangle.Contains(mouseEventArgs.X, mouseEventArgs.Y))
                    {
                        display = true;
                    }
                }
                else
                {
                    var image = Properties.Resources.TYPE_OVERLAY_UNKNOWN___Fiber;
                    int imageWidth = image.Width;
                    int imageHeight = image.Height;
                    Rectangle normalRectangle = new Rectangle(picBoxBase.Width - 14, 0, imageWidth, imageHeight);
                    if (normalRectangle.Contains(mouseEventArgs.X, mouseEventArgs.Y))
                    {
                        display = true;
                    }
                }
            }
            return display;
        }
        /// <summary>
        /// Over the base box the result is always true, and only the group flag varies. For
        /// sub-elements, a thin border band switches to the group tooltip and the inner area to the
        /// element tooltip. The band is thinner when the element is selected. Over the group
        /// picture, only the group regions return true, so other points hide the tooltip.
        /// </summary>
        private bool DisplayElementDataToolTip(object sender, MouseEventArgs e)
        {
            bool load = false;
            if (ElementSize == ElementSize.Lite)
            {
                if (sender is PictureBoxCustom && (sender as PictureBoxCustom).Name == "picBoxBase")
                {
                    // List-based controls judge sub-element status by the first element of the
                    // list.
                    if ((Elements != null && Elements[0].IsSubElement) || (Element != null && Element.IsSubElement))
                    {
                        if (selected)
                        {
                            // Selected Lite box: points at or within 1 px of the edges of a 0 to
                            // 64 area count as the group border, so (30, 1) shows the group
                            // tooltip and (30, 30) the element tooltip.
                            if (e.X <= 1 || e.X >= 64 || e.Y <= 1 || e.Y >= 64)
                            {
                                this.ShowGroupTooltip();
                            }
                            else
                            {
                                this.HideGroupTooltip();
                            }
                        }
                        else
                        {
                            // Unselected Lite box uses a wider and uneven band: 2 px on the left,
                            // 5 px on top, and from 61 and 62 on the right and bottom.
                            if (e.X <= 2 || e.X >= 61 || e.Y <= 5 || e.Y >= 62)
                            {
                                this.ShowGroupTooltip();
                            }
                            else
                            {
                                this.HideGroupTooltip();
                            }
                        }
                    }
                    else
                    {
                        this.HideGroupTooltip();
                    }
                    load = true;
                }
                else if (sender is PictureBoxGroup)
                {

                    // Lite group picture with a specified group status: the left strip below 5 px,
                    // or the 5 to 13 px column below y = 55, shows the group tooltip.
                    if ((Elements != null && Elements[0].GroupStatus != Status.NotSpecified) || (Element != null && Element.GroupStatus != Status.NotSpecified))
                    {
                        if (e.X < 5)
                        {
                            this.ShowGroupTooltip();
                            load = true;
                        }
                        else if (e.X > 5 && e.X < 13)
                        {
                            if (e.Y > 55)
                            {
                                this.ShowGroupTooltip();
                                load = true;
                            }
                            else
                            {
                                this.HideGroupTooltip();
                            }
                        }
                        else
                        {
                            this.HideGroupTooltip();
                        }
                    }
                    else
                    {
                        // Without a group status, only the left strip below 5 px shows the group
                        // tooltip.
                        if (e.X < 5)
                        {
                            this.ShowGroupTooltip();
                            load = true;
                        }
                        else
                        {
                            this.HideGroupTooltip();
                        }
                    }
                }
            }
            else
            {
                // Non-Lite sizes repeat the same rules with smaller thresholds matching the
                // smaller box.
                if (sender is PictureBoxCustom && (sender as PictureBoxCustom).Name == "picBoxBase")
                {
                    if ((Elements != null && Elements[0].IsSubElement) || (Element != null && Element.IsSubElement))
                    {
                        if (selected)
                        {
                            // Selected non-Lite box: the border band lies within 1 px of a 0 to 41
                            // area.
                            if (e.X <= 1 || e.X >= 41 || e.Y <= 1 || e.Y >= 41)
                            {
                                this.ShowGroupTooltip();
                            }
                            else
                            {
                                this.HideGroupTooltip();
                            }
                        }
                        else
                        {
                            if (e.X <= 2 || e.X >= 40 || e.Y <= 3 || e.Y >= 40)
                            {
                                this.ShowGroupTooltip();
                            }
                            else
                            {
                                this.HideGroupTooltip();
                            }
                        }
                    }
                    else
                    {
                        this.HideGroupTooltip();
                    }
                    load = true;
                }
                else if (sender is PictureBoxGroup)
                {

                    // Non-Lite group picture: the left strip is below 3 px, and the lower column
                    // applies between 3 and 13 px for y above 28.
                    if ((Elements != null && Elements[0].GroupStatus != Status.NotSpecified) || (Element != null && Element.GroupStatus != Status.NotSpecified))
                    {
                        if (e.X < 3)
                        {
                            this.ShowGroupTooltip();
                            load = true;
                        }
                        else if (e.X > 3 && e.X < 13)
                        {
                            if (e.Y > 28)
                            {
                                this.ShowGroupTooltip();
                                load = true;
                            }
                            else
                            {
                                this.HideGroupTooltip();
                            }
                        }
                        else
                        {
                            this.HideGroupTooltip();
                        }
                    }
                    else
                    {
                        if (e.X < 3)
                        {
                            this.ShowGroupTooltip();
                            load = true;
                        }
                        else
                        {
                            this.HideGroupTooltip();
                        }
                    }
                }
            }
            return load;
        }
        /// <summary>
        /// Raised from OnLinkedElementSelected on every left or right mouse down, after Selected is
        /// set to true, carrying this control's location and size.
        /// </summary>
        public virtual event EventHandler<LinkElementEventArgs> LinkedElementSelected; //selection of element in the linkview.
        #region Developments
        /// <summary>
        /// Raised every third left-drag move with the cursor offset from the drag origin.
        /// </summary>
        public virtual event EventHandler<LinkElementScrollEventArgs> LinkElementScrolling;
        /// <summary>
        /// Raised on left or right mouse up with an offset of 0 when scrolling is supported.
        /// </summary>
        public virtual event EventHandler<LinkElementScrollEventArgs> LinkElementScrollingCompleted;
        public virtual event EventHandler<MouseEventArgs> LinkElementControlMouseDown; //mouse down event of element control.
       
        #endregion
        public virtual event EventHandler<MouseEventArgs> LinkElementControlMouseUp; //mouse up event of element control.
        #region Developments
        public virtual event EventHandler<MouseEventArgs> SelectedLinkElementMouseMove;
        public virtual event EventHandler<MouseEventArgs> LinkElementControlBeforeMouseDown;
        #endregion
        #region Conscturctors
        /// <summary>
        /// Uses the default ElementSize value for the UI, since this overload takes no display
        /// size.
        /// </summary>
        public LinkElementControl(ElementList elements, Unit distanceUnit, bool isAllLinkElementsReverted)
        {
            this.InitializeComponent();
            this.Elements = elements;
            this.BackColor = backGroundColor;
            this.distanceUnit = distanceUnit;
            IsAllLinkElementsReverted = isAllLinkElementsReverted;
            GetLinkElementUi(this.ElementSize);
            RegisterElementScrollingEvents();
        }
        public LinkElementControl(ElementList elements, bool selected, Unit distanceUnit, bool displayElementPositon, bool isAllLinkElementsReverted, bool showElementNumber)
        {
            this.InitializeComponent();
            this.Elements = elements;
            this.selected = selected;
            this.BackColor = backGroundColor;
            this.distanceUnit = distanceUnit;
            ShowPosition = displayElementPositon;
            ShowElementNumber = showElementNumber;
            IsAllLinkElementsReverted = isAllLinkElementsReverted;
            GetLinkElementUi(this.ElementSize);
            RegisterElementScrollingEvents();
        }
        /// <summary>
        /// After the UI is built, writes this control's size back onto the element.
        /// </summary>
        internal LinkElementControl(IElement currentelement, bool selected, Unit distanceUnit, bool isAllLinkElementsReverted)
        {
            this.InitializeComponent();
            this.Element = currentelement;
            this.selected = selected;
            this.BackColor = backGroundColor;
            this.distanceUnit = distanceUnit;
            IsAllLinkElementsReverted = isAllLinkElementsReverted;
            GetLinkElementUi(this.ElementSize);
            RegisterElementScrollingEvents();
            Element.Size = Size;
        }
        /// <summary>
        /// The multi-measurement must not be null here, because its revert flag is read.
        /// </summary>
        public LinkElementControl(ITargtetMultiMeasurement targetMultiMeasurement, ElementList elements, bool selected, Unit distanceUnit, ElementSize displaySize)
        {
            this.TargetMultiMeasurement = targetMultiMeasurement; ;
            this.InitializeComponent();
            this.Elements = elements;
            this.selected = selected;
            this.ElementSize = displaySize;
            this.BackColor = backGroundColor;
            this.distanceUnit = distanceUnit;
            IsAllLinkElementsReverted = targetMultiMeasurement.AllLinkElementReverted;
            GetLinkElementUi(this.ElementSize);
            RegisterElementScrollingEvents();
        }
        /// <summary>
        /// Uses the given background colour instead of the default, and takes the revert flag from
        /// the multi-measurement.
        /// </summary>
        public LinkElementControl(ITargtetMultiMeasurement targetMultiMeasurement, ElementList elements, bool selected, Unit distanceUnit, ElementSize displaySize, bool showElementNumber, bool showElementOccurence, Color backgroundColor)
        {
            this.TargetMultiMeasurement = targetMultiMeasurement;
            this.InitializeComponent();
            this.Elements = elements;
            this.selected = selected;
            this.BackColor = backgroundColor;
            this.distanceUnit = distanceUnit;
            this.ElementSize = displaySize;
            ShowElementNumber = showElementNumber;
            ShowElementOccurence = showElementOccurence;
            IsAllLinkElementsReverted = targetMultiMeasurement.AllLinkElementReverted;
            GetLinkElementUi(displaySize);
            RegisterElementScrollingEvents();
        }
        /// <summary>
        /// Also stores the expansion settings and the merged display direction before building the
        /// UI, so the factory can read them from the control.
        /// </summary>
        public LinkElementControl(ITargtetMultiMeasurement targetMultiMeasurement, ElementList elements, bool selected,
             Unit distanceUnit, ElementSize displaySize, bool showElementNumber, bool showElementOccurence, bool expansionRequired, int expansionWidth, bool previousExpands, Direction displayPurposeMergedPosition, Color backgroundColor)
        {
            this.TargetMultiMeasurement = targetMultiMeasurement;
            this.InitializeComponent();
            this.Elements = elements;
            this.selected = selected;
            this.BackColor = backgroundColor;
            this.distanceUnit = distanceUnit;
            this.ElementSize = displaySize;
            ShowElementNumber = showElementNumber;
            ShowElementOccurence = showElementOccurence;
            IsAllLinkElementsReverted = targetMultiMeasurement.AllLinkElementReverted;
            this.Expandable = expansionRequired;
            this.ExpandableWidth = expansionWidth;
            this.PreviousExpandable = previousExpands;
            this.DisplayMergedPosition = displayPurposeMergedPosition;
            GetLinkElementUi(displaySize);
            RegisterElementScrollingEvents();
        }
        public LinkElementControl(ITargtetMultiMeasurement targetMultiMeasurement, ElementList elements, bool selected, Unit distanceUnit, ElementSize displaySize, bool showElementNumber, bool displayElementPositon,
            bool showElementOccurence, bool expansionRequired, int expansionWidth, bool previousExpands, Direction displayPurposeMergedPosition, Color backgroundColor)
        {
            this.TargetMultiMeasurement = targetMultiMeasurement;
            this.InitializeComponent();
            this.Elements = elements;
            this.selected = selected;
            this.BackColor = backgroundColor;
            this.distanceUnit = distanceUnit;
            this.ElementSize = displaySize;
            ShowElementNumber = showElementNumber;
            ShowPosition = displayElementPositon;
            ShowElementOccurence = showElementOccurence;
            IsAllLinkElementsReverted = targetMultiMeasurement.AllLinkElementReverted;
            this.Expandable = expansionRequired;
            this.ExpandableWidth = expansionWidth;
            this.PreviousExpandable = previousExpands;
            this.DisplayMergedPosition = displayPurposeMergedPosition;
            GetLinkElementUi(displaySize);
            RegisterElementScrollingEvents();
        }
        /// <summary>
        /// The multi-measurement must not be null; after the UI is built, the element receives this
        /// control's size.
        /// </summary>
        public LinkElementControl(ITargtetMultiMeasurement targetMultiMeasurement, IElement element, bool selected, Unit distanceUnit, ElementSize displaySize, bool displayElementPositon)
        {
            this.TargetMultiMeasurement = targetMultiMeasurement;
            this.InitializeComponent();
            this.Element = element;
            this.selected = selected;
            this.BackColor = backGroundColor;
            this.distanceUnit = distanceUnit;
            this.ElementSize = displaySize;
            ShowPosition = displayElementPositon;
            IsAllLinkElementsReverted = targetMultiMeasurement.AllLinkElementReverted;
            GetLinkElementUi(displaySize);
            RegisterElementScrollingEvents();
            element.Size = Size;
        }
        /// <summary>
        /// The only overload accepting a null multi-measurement, in which case the revert flag is
        /// false; the element receives the control size after the UI is built.
        /// </summary>
        public LinkElementControl(ITargtetMultiMeasurement targetMultiMeasurement, IBaseElement element, bool selected, Unit distanceUnit, ElementSize displaySize, bool displayElementPositon,
             bool expansionRequired, int expansionWidth, bool previousExpands, Direction displayPurposeMergedPosition)
        {
            this.TargetMultiMeasurement = targetMultiMeasurement;
            this.InitializeComponent();
            this.Element = element;
            this.selected = selected;
            this.BackColor = backGroundColor;
            this.distanceUnit = distanceUnit;
            this.ElementSize = displaySize;
            ShowPosition = displayElementPositon;
            IsAllLinkElementsReverted = (targetMultiMeasurement != null) ? targetMultiMeasurement.AllLinkElementReverted : false;
            this.Expandable = expansionRequired;
            this.ExpandableWidth = expansionWidth;
            this.PreviousExpandable = previousExpands;
            this.DisplayMergedPosition = displayPurposeMergedPosition;
            GetLinkElementUi(displaySize);
            RegisterElementScrollingEvents();
            element.Size = Size;
        }
        /// <summary>
        /// Builds the UI before storing the painters and distance unit, then gives the position
        /// label the default background; this relies on a position label being found.
        /// </summary>
        public LinkElementControl(ElementList elements, IDiagnosed diagnosedPainter, IPosition positionPainter, IVerdict verdictPainter, IZOrder zOrderPainter, Unit distanceUnit, bool isAllLinkElementsReverted)
        {
            this.InitializeComponent();
            this.Elements = elements;
            this.BackColor = backGroundColor;
            GetLinkElementUi(this.ElementSize);
            this.lblPosition.BackColor = backGroundColor;
            this.diagnosedPainter = diagnosedPainter;
            this.positionPainter = positionPainter;
            this.verdictPainter = verdictPainter;
            this.zOrderPainter = zOrderPainter;
            this.distanceUnit = distanceUnit;
            IsAllLinkElementsReverted = isAllLinkElementsReverted;
            RegisterElementScrollingEvents();
        }
        #endregion
        #region Events
        /// <summary>
        /// Lets the UI redraw itself, then reapplies the cached background colour to the base
        /// control.
        /// </summary>
        public virtual void Design()
        {
            this.linkElementUi.Design();
            BackColor = backGroundColor;
        }
        /// <summary>
        /// Nulls every event of this control so subscribers are released, unhooks the leave
        /// handlers, and disposes the box images, the UI object and the painter references. Mouse
        /// handlers attached to the child boxes stay attached.
        /// </summary>
        public void Clear()
        {
            this.LinkedElementSelected = null;
            //Development
            this.LinkElementScrolling = null;
            this.LinkElementScrollingCompleted = null;
            this.LinkElementControlMouseDown = null;
            this.LinkElementControlMouseUp = null;
            this.SelectedLinkElementMouseMove = null;
            this.LinkElementControlBeforeMouseDown = null;
            this.LinkElementTooltipDisplay = null;
            this.HideLinkElementTooltip = null;
            if (this.picBoxBase != null)
            {
                this.picBoxBase.MouseLeaveCustom -= new EventHandler(this.picBoxBase_MouseLeaveCustom);
                if (this.picBoxBase.Image != null)
                {
                    this.picBoxBase.Image.Dispose();
                }
            }
            if (this.picGroupStatus != null)
            {
                this.picGroupStatus.MouseLeaveCustom -= new EventHandler(this.picBoxBase_MouseLeaveCustom);
            }
            if ((this.picGroupStatus != null) && (this.picGroupStatus.Image != null))
            {
                this.picGroupStatus.Image.Dispose();
            }
            this.linkElementUi.Dispose();
            // Only the stored reference is dropped; the multi-measurement itself is not disposed.
            if (this.TargetMultiMeasurement != null)
            {
                this.TargetMultiMeasurement = null;
            }
            this.diagnosedPainter = null;
            this.verdictPainter = null;
            this.positionPainter = null;
            this.zOrderPainter = null;
        }
        /// <summary>
        /// Finds children by name, one level deep, in the control the UI hosts. The position label
        /// is looked up only when ShowPosition is true, so that flag must be set before
        /// GetLinkElementUi runs.
        /// </summary>
        private void UpdateUi(ILinkElementControlUI linkElementUi)
        {
            Control linkElementControl = (linkElementUi as LinkElementControlBase).LinkElementControl;
            if (linkElementControl.Controls != null && linkElementControl.Controls.Count > 0)
            {
                if (ShowPosition)
                {
                    Control[] linkElementPosition = linkElementControl.Controls.Find("lblPosition", false);
                    if ((linkElementPosition != null) && (linkElementPosition.Length > 0))
                    {
                        this.lblPosition = linkElementPosition[0] as Label;
                    }
                }
                Control[] linkElementBox = linkElementControl.Controls.Find("picBoxBase", false);
                if ((linkElementBox != null) && (linkElementBox.Length > 0))
                {
                    this.picBoxBase = linkElementControl.Controls.Find("picBoxBase", false)[0] as PictureBoxCustom;
                    this.BoxHeight = picBoxBase.ClientRectangle.Height;
                    this.BoxLocationY = picBoxBase.Location.Y;
                    // The centre is Top plus half the Height: a box at Top 10 with Height 40 gives
                    // 30.
                    this.CentreOfPictureBoxY = this.picBoxBase.Top + (this.picBoxBase.Height / 2);
                    this.ElementBoxWidth = this.picBoxBase.Width;
                }
                Control[] linkelementType = linkElementControl.Controls.Find("picGroupStatus", false);
                if ((linkelementType != null) && (linkelementType.Length > 0))
                {
                    this.picGroupStatus = linkelementType[0] as PictureBoxGroup;
                }
                Control[] linkElementNumber = linkElementControl.Controls.Find("lblElementNUmber", false);
                if ((linkElementNumber != null) && (linkElementNumber.Length > 0))
                {
                    this.lblElementNumber = linkElementNumber[0] as Label;
                }
            }                     
        }
        /// <summary>
        /// Must run before RegisterElementScrollingEvents, which needs picBoxBase from this lookup.
        /// </summary>
        private void GetLinkElementUi(ElementSize displaySize)
        {
            linkElementUi = ElementControlUIFactory.GetLinkElementUI(displaySize, this);
            UpdateUi(linkElementUi);
        }
        /// <summary>
        /// Wires the position label when one was found. The group picture and this control's own
        /// surface are wired only when a group picture exists.
        /// </summary>
        private void RegisterElementPositionScrollingEvents()
        {
            if(this.lblPosition != null)
            {
                this.lblPosition.MouseMove += new MouseEventHandler(HandleMouseMove);
                this.lblPosition.MouseDown += new MouseEventHandler(HandleMouseDown);
                this.lblPosition.MouseUp += new MouseEventHandler(HandleMouseUp);
            }
            if (this.picGroupStatus != null)
            {
                this.picGroupStatus.MouseMove += new MouseEventHandler(HandleMouseMove);
                this.picGroupStatus.MouseDown += new MouseEventHandler(HandleMouseDown);
                this.picGroupStatus.MouseUp += new MouseEventHandler(HandleMouseUp);
                this.MouseMove += new MouseEventHandler(HandleMouseMove);
                this.MouseDown += new MouseEventHandler(HandleMouseDown);
                this.MouseUp += new MouseEventHandler(HandleMouseUp);
            }
        }      
        /// <summary>
        /// List-based controls show the first element's position.
        /// </summary>
        private void SetLinkElementLength()
        {
            if (Elements != null)
            {
                SetPosition(this.Elements[0]);
            }
            else if(this.Element != null)
            {
                SetPosition(Element);
            }
        }
        /// <summary>
        /// A NaN position clears the label; any other value is formatted in the current distance
        /// unit. Nothing is shown when no position label was found.
        /// </summary>
        private void SetPosition(IBaseElement linkelement)
        {
            if (!(double.IsNaN(linkelement.Position.Value)))
            {
                string position = "";
                position = linkelement.Position.DisplayValueWithFormatting(distanceUnit, false);
                
                if(lblPosition != null)
                {
                    lblPosition.Text = position;
                }
            }
            else
            {
                if(lblPosition != null)
                {
                    lblPosition.Text = string.Empty;
                }
                
            }
        }
        /// <summary>
        /// The base box is wired unconditionally, so a UI without a picBoxBase child fails here.
        /// </summary>
        private void RegisterElementScrollingEvents()
        {
            this.picBoxBase.MouseMove += new MouseEventHandler(HandleMouseMove);
            this.picBoxBase.MouseDown += new MouseEventHandler(HandleMouseDown);
            this.picBoxBase.MouseUp += new MouseEventHandler(HandleMouseUp);
            RegisterElementPositionScrollingEvents();
        }
        /// <summary>
        /// Marks the control selected before notifying, so listeners see the redesigned state
        /// together with its location and size.
        /// </summary>
        protected virtual void OnLinkedElementSelected(LinkElementEventArgs linkedElementEventArgs)
        {
            this.Selected = true;
            if (LinkedElementSelected != null)
            {
                linkedElementEventArgs.ElementLocation = this.Location;
                linkedElementEventArgs.ElementSize = this.Size;
                LinkedElementSelected(this, linkedElementEventArgs);
            }
        }
        protected virtual void OnLinkElementScrolling(LinkElementScrollEventArgs e)
        {
            if (LinkElementScrolling != null)
            {
                LinkElementScrolling(this, e);
            }
        }
        protected virtual void OnLinkElementScrollingCompleted(LinkElementScrollEventArgs e)
        {
            if (LinkElementScrollingCompleted != null)
            {
                LinkElementScrollingCompleted(this, e);
            }
        }
        protected virtual void OnLinkElementControlMouseDown(object sender, MouseEventArgs e)
        {
            if (LinkElementControlMouseDown != null)
            {
                LinkElementControlMouseDown(sender, e);
            }
        }
        protected virtual void OnLinkElementControlMouseUp(object sender, MouseEventArgs e)
        {
            if (this.LinkElementControlMouseUp != null)
            {
                this.LinkElementControlMouseUp(sender, e);
            }
        }
        protected virtual void OnSelectedLinkElementMouseMove(object sender, MouseEventArgs e)
        {
            if (this.SelectedLinkElementMouseMove != null)
            {
                this.SelectedLinkElementMouseMove(sender, e);
            }
        }
        protected virtual void OnLinkElementControlBeforeMouseDown(object sender, MouseEventArgs e)
        {
            if (this.LinkElementControlBeforeMouseDown != null)
            {
                this.LinkElementControlBeforeMouseDown(sender, e);
            }
        }
        /// <summary>
        /// Ends a drag. Only a release over a picture box clears the tooltip suppression. A
        /// completion is raised when scrolling is supported, and the shared scroll direction is
        /// reset to None for every release.
        /// </summary>
        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                if (sender is System.Windows.Forms.PictureBox && this.isMouseDown)
                {
                    this.isMouseDown = false;
                }

                if (this.ScrollingSupported)
                {
                    OnLinkElementScrollingCompleted(new LinkElementScrollEventArgs(0));
                }
                ScrollParameters.CurrentScrollDirection = Direction.None;
                OnLinkElementControlMouseUp(this, e);
            }
        }
        #endregion
        /// <summary>
        /// Clear runs whether or not disposing is true, so event subscribers are released even on
        /// the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            Clear();                        
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Sets only the name and an initial 68 by 86 size; the child controls come from the UI
        /// factory afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LinkElementControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "LinkElementControl";
            this.Size = new System.Drawing.Size(68, 86);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

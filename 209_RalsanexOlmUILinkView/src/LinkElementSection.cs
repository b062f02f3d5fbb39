using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Draws the connection between two link elements in a PictureBox that fills the control. It
    /// raises selection, drop, tooltip and drag-scroll events for its parent panel.
    /// </summary>
    internal class LinkElementSection : UserControl
    {
        private Point currentMousePosition;
        private const int TOOLTIP_Y_OFFSET = 43;
        private bool selected;
        private bool isSectionLinkToSubElement;
        /// <summary>
        /// Counts left-button moves while dragging so that only every third one raises
        /// FiberSectionScrolling.
        /// </summary>
        private int movementCounter;
        private bool showLinkElementTooltip;
        /// <summary>
        /// Set on mouse down and cleared on mouse up; while it is set, mouse moves start no
        /// tooltip.
        /// </summary>
        private bool isMouseDown;
        private ElementSize elementSize;
        /// <summary>
        /// Assigned only in the ElementSize setter, so ElementSize must be set before DesignSection
        /// or any tooltip display.
        /// </summary>
        private ILinkElementSectionDesign sectionDesign;
        private IContainer components;
        private PictureBoxCustom picBoxSection;

        internal event EventHandler<LinkElementTooltipDisplayEventArgs> LinkElementTooltipDisplay;

        internal event EventHandler HideLinkElementTooltip;

        /// <summary>
        /// Raises the LinkElementTooltipDisplay event
        /// </summary>
        /// <param name="control">Parent picturebox in which mouse is moved to showing tooltip</param>
        /// <param name="args">Tooltip display event arugements</param>
        protected virtual void OnLinkElementTooltipDisplay(PictureBox control, LinkElementTooltipDisplayEventArgs args)
        {
            if (LinkElementTooltipDisplay != null)
            {
                LinkElementTooltipDisplay(control, args);
            }
        }

        /// <summary>
        /// Raises the HideLinkElementTooltip event
        /// </summary>
        /// <param name="control">Parent picturebox in which mouse is moved to show tooltip</param>
        protected virtual void OnLinkElementTooltipHide(PictureBox control)
        {
            if (HideLinkElementTooltip != null)
            {
                HideLinkElementTooltip(control, EventArgs.Empty);
            }
        }

        private void InitializeToolTip()
        {
            // Removing before adding keeps a single handler however often ShowLinkElementTooltip
            // is set.
            picBoxSection.MouseLeaveCustom -= picBoxSection_MouseLeaveCustom;
            picBoxSection.MouseLeaveCustom += picBoxSection_MouseLeaveCustom;
        }

        /// <summary>
        /// Fires tooltip event
        /// </summary>
        private void FireToolTip(bool groupTooltip, ElementList elementsList, int x, int y)
        {
            Point mouseLocation = currentMousePosition;

            if (MouseInControlRange(mouseLocation) && Parent is SmoothScrollablePanel)
            {
                if (Parent.Right > Location.X || Parent.Left < Location.X)
                {
                    LinkElementTooltipDisplayEventArgs e = new LinkElementTooltipDisplayEventArgs(groupTooltip, elementsList, x, y);
                    OnLinkElementTooltipDisplay(picBoxSection, e);
                }
            }
        }

        /// <summary>
        /// Fires tooltip event for sub element
        /// </summary>
        private void FireToolTip(bool groupTooltip, IBaseElement element, int x, int y)
        {
            Point mouseLocation = currentMousePosition;

            if (MouseInControlRange(mouseLocation) && Parent is SmoothScrollablePanel)
            {
                if (Parent.Right > Location.X || Parent.Left < Location.X)
                {
                    LinkElementTooltipDisplayEventArgs e = new LinkElementTooltipDisplayEventArgs(groupTooltip, element, x, y);
                    OnLinkElementTooltipDisplay(picBoxSection, e);
                }
            }
        }

        /// <summary>
        /// Checks if the mouse location lies within the section
        /// </summary>
        /// <param name="mouseLocation">Current mouse posiiton</param>
        /// <returns></returns>
        private bool MouseInControlRange(Point mouseLocation)
        {
            bool UNCHECKED = false;
            bool isLocationInControl = UNCHECKED;

            if (picBoxSection.ClientRectangle.Contains(mouseLocation))
            {
                isLocationInControl = true;
            }
          
            return isLocationInControl;
        }

        /// <summary>
        /// Resets tool tip
        /// </summary>
        private void ResetTooltip()
        {
            OnLinkElementTooltipHide(picBoxSection);
        }

        /// <summary>
        /// atarts tool tip display
        /// </summary>
        /// <param name="e"></param>
        private void StartTooltipDisplay(MouseEventArgs e)
        {
            ((ISectionTooltipDesign)sectionDesign).DisplayToolTip(e);
        }

        /// <summary>
        /// Determines the correct tooltip to start display
        /// </summary>
        internal void InitiateTooltipDisplay(MouseEventArgs e, int x, int y, IBaseElement element, bool displayToolTip, ElementList elementList, bool groupDisplay)
        {
            // Stored first, because FireToolTip tests this position against the picture box
            // bounds.
            currentMousePosition = e.Location;

            if (displayToolTip)
            {
                // A group list takes precedence over the single element when both are supplied.
                if (elementList != null) //group of elements
                {
                    FireToolTip(groupDisplay, elementList, x, y);
                }
                else //single element close to a cable
                {
                    FireToolTip(groupDisplay, element, x, y);
                }
            }
            else
            {
                ResetTooltip();
            }
        }
        
        private void picBoxSection_MouseLeaveCustom(object sender, EventArgs e)
        {
            ResetTooltip();
        }

       
        /// <summary>
        /// Fires on mouse down event
        /// </summary>
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                if (Parent != null)
                {
                    // Focus goes to the panel so that it, not this section, receives the keyboard
                    // and wheel input that follows.
                    Parent.Focus();
                }

                if (showLinkElementTooltip && sender is PictureBox)
                {
                    isMouseDown = true;
                    ResetTooltip();
                }

                if (Parent != null)
                {
                    if (ScrollingSupported)
                    {
                        // ScrollParameters is used through the type name, so this section and the
                        // length label share one drag origin. The cast requires the parent to be a
                        // SmoothScrollablePanel whenever ScrollingSupported is true.
                        ScrollParameters.OriginalMousePosition = Cursor.Position.X;
                        ScrollParameters.OriginalScrollBarPosition = ((SmoothScrollablePanel)Parent).HorizontalScroll.Value;
                    }

                    FiberSectionSelectedEventArgs p_e = CurrentElements != null ? new FiberSectionSelectedEventArgs(CurrentElements, PreviousElements) : new FiberSectionSelectedEventArgs(CurrentElement, PreviousElement);
                    // Selection is raised before the mouse-down event, because
                    // OnFiberSectionSelected may set selected, which the next check reads.
                    OnFiberSectionSelected(p_e);

                    if (selected)
                    {
                        OnLinkElementSectionMouseDown(this, e);
                    }
                }
            }
        }

        /// <summary>
        /// Fires on mouse move event
        /// </summary>
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // No tooltip is started while a button pressed on the picture box is still held.
                if (showLinkElementTooltip && !isMouseDown)
                {
                    // The cast throws if the design does not implement ISectionTooltipDesign; the
                    // catch below absorbs that.
                    StartTooltipDisplay(e);
                }

                if (e.Button == MouseButtons.Left)
                {
                    // Any visible tooltip is hidden as soon as a left-button drag moves.
                    ResetTooltip();

                    if (selected)
                    {
                        OnSelectedLinkElementSectionMouseMove(this, e);
                    }

                    if (ScrollingSupported)
                    {
                        // Only every third move raises scrolling, which reduces how often the
                        // panel scrolls. The counter keeps its value between drags.
                        if (++movementCounter == 3)
                        {
                            movementCounter = 0;

                            // The offset is measured from the screen X saved on mouse down. For
                            // example, a press at 500 with the cursor now at 440 gives 60.
                            int xmovement = ScrollParameters.OriginalMousePosition - Cursor.Position.X;
                            OnFiberSectionScrolling(new LinkElementScrollEventArgs(xmovement));
                        }
                    }
                }

            }

            catch
            {
                //do nothing no drawing will happen in this case
            }
        }

        /// <summary>
        /// Gets or sets if the link element section is selected
        /// </summary>
        public bool Selected
        {
            get
            {
                return selected;
            }

            set
            {
                // The section is redrawn only on a real change, without a scroll direction.
                if (selected != value)
                {
                    selected = value;
                    DesignSection(Direction.None);
                }
            }
        }

        /// <summary>
        /// Gets or sets the previous elements
        /// </summary>
        /// <remarks>defaults to null. So the elements are only available for general sections
        /// and not for elements like sticks, short notes and database optical lengths</remarks>
        public ElementList PreviousElements { get; set; }

        /// <summary>
        /// Gets or sets the current elements
        /// </summary>
        /// <remarks>defaults to null. So the elements are only available for general sections
        /// and not for elements like sticks, short notes and database optical lengths</remarks>
        public ElementList CurrentElements { get; set; }

        /// <summary>
        /// Gets or sets the previous element
        /// </summary>
        public IBaseElement PreviousElement { get; set; }

        /// <summary>
        /// Gets or sets the current element
        /// </summary>
        public IBaseElement CurrentElement { get; set; }
        
        /// <summary>
        /// Sets if LinkElement tooltip is enabled
        /// </summary>
        internal bool ShowLinkElementTooltip
        {
            set
            {
                showLinkElementTooltip = value;
                // Wires the mouse-leave handler that hides the tooltip, whatever value was
                // assigned.
                InitializeToolTip();
            }
        }

        /// <summary>
        /// Gets or sets the special link element size
        /// </summary>
        public ElementSize ElementSize
        {
            get
            {
                return elementSize;
            }

            set
            {
                elementSize = value;

                // High resolution uses the default design and every other size uses the lite one.
                // Replacing the design does not redraw; call DesignSection afterwards.
                if (elementSize == ElementSize.HighResolution)
                {
                    sectionDesign = new DefaultLinkElementSection(this);
                }
                else
                {
                    sectionDesign = new LiteLinkElementSection(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the flag determining if scrolling is supported
        /// </summary>
        public bool ScrollingSupported { get; set; }

        /// <summary>
        /// Gets the direction for the given section
        /// </summary>
        internal Direction SectionDirection { get; private set; }

        /// <summary>
        /// Gets the sub element in the previous elements
        /// </summary>
        internal IBaseElement SubElementInPreviousElements { get; private set; }

        /// <summary>
        /// Gets the sub element in the current elements
        /// </summary>
        internal IBaseElement SubElementInCurrentElements { get; private set; }

        /// <summary>
        /// Gets or sets if the current element is expanded
        /// </summary>
        internal bool CurrentExpanded { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public LinkElementSection(ElementList previousElements, ElementList currentElements)
        {
            InitializeComponent();
            // Overrides the designer height of 10.
            this.Height = 14;
            PreviousElements = previousElements;
            CurrentElements = currentElements;

            // Handlers are attached after InitializeComponent, because the picture box is created
            // there.
            this.picBoxSection.MouseDown += new MouseEventHandler(HandleMouseDown);
            this.picBoxSection.MouseUp += new MouseEventHandler(HandleMouseUp);
            this.picBoxSection.MouseMove += new MouseEventHandler(HandleMouseMove);

            CheckSectionPartOfSubElement(previousElements, currentElements);

            // When a list holds a cable sub element, its first entry is the element whose group
            // status colours that side.
            if (previousElements.HasCableSubElement)
            {
                SubElementInPreviousElements = previousElements[0];
            }

            if (currentElements.HasCableSubElement)
            {
                SubElementInCurrentElements = currentElements[0];
            }
        }

        /// <summary>
        /// Constructor used for special elements only
        /// </summary>
        public LinkElementSection(IBaseElement previous, IBaseElement current)
        {
            InitializeComponent();
            this.Height = 14;
            PreviousElement = previous;
            CurrentElement = current;

            // In single-element mode the element itself is the sub element, if it is flagged as
            // one.
            if (PreviousElement.IsSubElement)
            {
                SubElementInPreviousElements = PreviousElement;
            }

            if (CurrentElement.IsSubElement)
            {
                SubElementInCurrentElements = CurrentElement;
            }

            this.picBoxSection.MouseDown += new MouseEventHandler(HandleMouseDown);
            this.picBoxSection.MouseUp += new MouseEventHandler(HandleMouseUp);
            this.picBoxSection.MouseMove += new MouseEventHandler(HandleMouseMove);
        }

        /// <summary>
        /// Creates section based on the passed scroll direction
        /// </summary>
        public void DesignSection(Direction scrollDirection)
        {
            // A zero width or height leaves the image and SectionDirection untouched, so nothing
            // is drawn.
            if (picBoxSection.Width < 1)
            {
                return;
            }

            if (picBoxSection.Height < 1)
            {
                return;
            }

            // The old image is disposed before redrawing; the picture box keeps the reference
            // until the design assigns a new one.
            if (picBoxSection.Image != null)
            {
                picBoxSection.Image.Dispose();
            }

            // Set before Design so that the design can read the current scroll direction.
            SectionDirection = scrollDirection;
            sectionDesign.Design();
        }

        /// <summary>
        /// Check if a given section is part of sub element in either previous or current elements
        /// </summary>
        private void CheckSectionPartOfSubElement(ElementList previousElements, ElementList currentElements)
        {
            // Either side having a sub element sets the flag; null lists are skipped.
            if (previousElements != null)
            {
                if (previousElements.HasSubElement)
                {
                    isSectionLinkToSubElement = true;
                }
            }

            if (currentElements != null)
            {
                if (!isSectionLinkToSubElement)
                {
                    if (currentElements.HasSubElement)
                    {
                        isSectionLinkToSubElement = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the group color for the previous element
        /// </summary>
        /// <returns>Color of group</returns>
        internal Color GetPreviousElementsGroupColor()
        {
            // The result stays UnknownColor when there is no sub element, or when its status is
            // neither Pass nor Fail.
            Color colorForGroup = Constant.UnknownColor;

            // In list mode the status comes from the cable details; for special elements it comes
            // from the element itself.
            if (PreviousElements != null)
            {
                if (SubElementInPreviousElements != null && SubElementInPreviousElements.CableElementDetails.GroupStatus == Status.Fail)
                {
                    colorForGroup = Constant.FailColor;
                }

                else if (SubElementInPreviousElements != null && SubElementInPreviousElements.CableElementDetails.GroupStatus == Status.Pass)
                {
                    colorForGroup = Constant.PassColor;
                }
            }
            else
            {
                if (SubElementInPreviousElements != null && SubElementInPreviousElements.GroupStatus == Status.Fail)
                {
                    colorForGroup = Constant.FailColor;
                }

                else if (SubElementInPreviousElements != null && SubElementInPreviousElements.GroupStatus == Status.Pass)
                {
                    colorForGroup = Constant.PassColor;
                }
            }

            return colorForGroup;
        }

        /// <summary>
        /// Gets the group color for the next element
        /// </summary>
        /// <returns>Color of group</returns>
        internal Color GetNextElementsGroupColor()
        {
            Color colorForGroup = Constant.UnknownColor;

            // The mode is decided by PreviousElements here too, so both sides of a section use the
            // same source of status. Null sub elements or details yield UnknownColor.
            if (PreviousElements != null)
            {
                if (SubElementInCurrentElements?.CableElementDetails?.GroupStatus == Status.Fail)
                {
                    colorForGroup = Constant.FailColor;
                    return colorForGroup;
                }
                else if (SubElementInCurrentElements?.CableElementDetails?.GroupStatus == Status.Pass)
                {
                    colorForGroup = Constant.PassColor;
                }
            }
            else
            {
                if (SubElementInCurrentElements?.GroupStatus == Status.Fail)
                {
                    colorForGroup = Constant.FailColor;
                }

                else if (SubElementInCurrentElements?.GroupStatus == Status.Pass)
                {
                    colorForGroup = Constant.PassColor;
                }
            }

            return colorForGroup;
        }

        /// <summary>
        /// Draws the horizontal border lines at the top and bottom of the expander image
        /// </summary>
        /// <param name="graphics"></param>
        internal void DrawExpanderBorderLines(Graphics graphics)
        {
            // The top line runs along row Y and the bottom line along Height - 1, the last visible
            // row. For example, a height of 14 gives rows 0 and 13.
            using (Pen borderPen = new Pen(Constant.Groupbordercolor, 1))
            {
                graphics.DrawLine(borderPen,
                    picBoxSection.ClientRectangle.X,
                    picBoxSection.ClientRectangle.Y,
                    picBoxSection.ClientRectangle.Width,
                    picBoxSection.ClientRectangle.Y);

                graphics.DrawLine(borderPen,
                    picBoxSection.ClientRectangle.X,
                    picBoxSection.ClientRectangle.Height - 1,
                    picBoxSection.ClientRectangle.Width,
                    picBoxSection.ClientRectangle.Height - 1);
            }
        }

        /// <summary>
        /// Raises the <see cref="FiberSectionSelected"/> event.
        /// </summary>
        /// <param name="fiberSectionSelectedEventArgs">The <see cref="FiberSectionSelectedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnFiberSectionSelected(FiberSectionSelectedEventArgs fiberSectionSelectedEventArgs)
        {
            // A section takes no selection unless it sits in a SmoothScrollablePanel with fiber
            // sections enabled.
            if (!(Parent is SmoothScrollablePanel))
            {
                return;
            }

            if (!((SmoothScrollablePanel)Parent).FiberSectionEnabled)
            {
                return;
            }

            // The section becomes selected and is redrawn even when nobody handles the event.
            Selected = true;

            if (FiberSectionSelected != null)
            {
                // Position and size are copied into the arguments so that handlers can locate the
                // section inside the panel.
                fiberSectionSelectedEventArgs.SectionLocation = Location;
                fiberSectionSelectedEventArgs.SectionSize = Size;

                FiberSectionSelected(this, fiberSectionSelectedEventArgs);
            }
        }

        /// <summary>
        /// Raises the <see cref="FiberSectionScrolling"/> event.
        /// </summary>
        /// <param name="e">The <see cref="LinkElementScrollEventArgs"/> instance containing the event data.</param>
        protected virtual void OnFiberSectionScrolling(LinkElementScrollEventArgs e)
        {
            if (FiberSectionScrolling != null)
            {
                FiberSectionScrolling(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="FiberSectionScrollingCompleted"/> event.
        /// </summary>
        /// <param name="e">The <see cref="LinkElementScrollEventArgs"/> instance containing the event data.</param>
        protected virtual void OnFiberSectionScrollingCompleted(LinkElementScrollEventArgs e)
        {
            if (FiberSectionScrollingCompleted != null)
            {
                FiberSectionScrollingCompleted(this, e);
            }
        }

        /// <summary>
        /// Method to raise Link Element Section Mouse Down event.
        /// </summary>
        protected virtual void OnLinkElementSectionMouseDown(object sender, MouseEventArgs e)
        {
            if (LinkElementSectionMouseDown != null)
            {
                LinkElementSectionMouseDown(sender, e);
            }
        }

        /// <summary>
        /// Method to raise LinkElementSectionMouseUp event.
        /// </summary>
        protected virtual void OnLinkElementSectionMouseUp(object sender, MouseEventArgs e)
        {
            if (LinkElementSectionMouseUp != null)
            {
                LinkElementSectionMouseUp(sender, e);
            }
        }

        /// <summary>
        /// Method to raise SelectedLinkElementSectionMouseMove event.
        /// </summary>
        protected virtual void OnSelectedLinkElementSectionMouseMove(object sender, MouseEventArgs e)
        {
            if (SelectedLinkElementSectionMouseMove != null)
            {
                SelectedLinkElementSectionMouseMove(sender, e);
            }
        }

        /// <summary>
        /// Fires on mouse up event
        /// </summary>
        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            if (sender is PictureBox && isMouseDown)
            {
                // The flag is cleared before any button check, so tooltips resume after any button
                // is released over the picture box.
                isMouseDown = false;
            }

            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                if (ScrollingSupported)
                {
                    // Completion always reports a zero offset.
                    OnFiberSectionScrollingCompleted(new LinkElementScrollEventArgs(0));
                }

                // The shared direction is reset even when scrolling is not supported.
                ScrollParameters.CurrentScrollDirection = Direction.None;

                if (selected)
                {
                    OnLinkElementSectionMouseUp(this, e);
                }
            }
        }

        private void LinkElementSection_DragOver(object sender, DragEventArgs e)
        {
            // Only the first data format offered by the drag source is read; anything that is not
            // a LinkElementControl gives no effect.
            Control droppedObject = e.Data.GetData(e.Data.GetFormats()[0]) as Control;

            if (droppedObject != null && droppedObject is LinkElementControl)
            {
                if ((droppedObject as LinkElementControl).Element.MeasurementPair == this.CurrentElement.MeasurementPair)
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void LinkElementSection_DragDrop(object sender, DragEventArgs e)
        {
            Control droppedObject = e.Data.GetData(e.Data.GetFormats()[0]) as Control;

            if (droppedObject != null && droppedObject is LinkElementControl)
            {
                var dd = droppedObject as LinkElementControl;

                if (dd.Element.MeasurementPair == this.CurrentElement.MeasurementPair)
                {
                    var headNode =  dd.Element.CableElementDetails.Node.LinkedList.Head;

                    OnFiberElementDropped(e);
                }
            }
        }

        protected virtual void OnFiberElementDropped(DragEventArgs dragEventArgs)
        {
            // Drops are forwarded only under the same panel conditions that allow selection.
            if (Parent is SmoothScrollablePanel && ((SmoothScrollablePanel)Parent).FiberSectionEnabled)
            {
                if(FiberElementDropped != null)
                {
                    FiberElementDropped(this, dragEventArgs);
                }
            }
        }

        public event EventHandler<FiberSectionSelectedEventArgs> FiberSectionSelected;

        public event EventHandler<DragEventArgs> FiberElementDropped;

        public event EventHandler<LinkElementScrollEventArgs> FiberSectionScrolling;

        public event EventHandler<LinkElementScrollEventArgs> FiberSectionScrollingCompleted;

        public virtual event EventHandler<MouseEventArgs> LinkElementSectionMouseDown;

        public virtual event EventHandler<MouseEventArgs> LinkElementSectionMouseUp;

        public virtual event EventHandler<MouseEventArgs> SelectedLinkElementSectionMouseMove;

        /// <summary>
        /// Disposes the drawn image and removes it from the picture box.
        /// </summary>
        public void Clear()
        {
            if (this.picBoxSection.Image != null)
            {
                Image image = this.picBoxSection.Image;
                this.picBoxSection.Image = null;
                image.Dispose();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picBoxSection = new PictureBoxCustom();
            this.SuspendLayout();
            // 
            // picBoxSection
            // 
            this.picBoxSection.Dock = DockStyle.Fill;
            this.picBoxSection.Location = new Point(0, 0);
            this.picBoxSection.Name = "picBoxSection";
            this.picBoxSection.Size = new Size(352, 10);
            // 
            // LinkElementSection
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.picBoxSection);
            this.Name = "LinkElementSection";
            this.Size = new Size(352, 10);
            this.ResumeLayout(false);
        }
    }
}

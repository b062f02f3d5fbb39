/*
 * Shows the length of the fiber section that leads into an element, as text on a label that fills
 * the control, and turns left-button drags on that label into horizontal scroll events. Each
 * constructor stores either an element list or a single element and fills the label at once.
 * Setting DistanceUnit reformats the text, and setting ElementSize picks a font size. Scrolling
 * relies on the shared ScrollParameters: mouse down records the cursor X and the parent's scroll
 * value, every third left-button move raises a scrolling event with the offset from that X, and
 * mouse up raises the completed event. The mouse handlers are attached only by the
 * ScrollingSupported setter, not by the constructors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    public class LinkElementSectionLength : UserControl
    {
        /// <summary>
        /// Counts left-button moves while dragging; it goes back to zero after every third move, so
        /// only one move in three raises a scrolling event.
        /// </summary>
        private int movementCounter = 0;
        private Unit distanceUnit;
        /// <summary>
        /// Only one of these two fields is set, depending on the constructor used; the other stays
        /// null, and SetLinkElementLength uses that to choose where to read the length from.
        /// </summary>
        readonly ElementList currentElements;
        readonly IBaseElement currentElement;
        private IContainer components;
        private Label lblSectionLength;

        public event EventHandler<LinkElementScrollEventArgs> LinkElementSectionLengthScrolling;
        public event EventHandler<LinkElementScrollEventArgs> LinkElementSectionLengthScrollingCompleted;

        /// <summary>
        /// Starts true and is checked again inside each handler, so handlers that are still
        /// attached do nothing once it is false.
        /// </summary>
        private bool scrollingSupported = true;

        private ElementSize elementSize;

        /// <summary>
        /// Constructor
        /// </summary>
        public LinkElementSectionLength(ElementList current, Unit unit)
        {
            InitializeComponent();

            this.BackColor = Constant.BackColor;
            this.lblSectionLength.BackColor = Constant.BackColor;

            currentElements = current;
            distanceUnit = unit;
            DesignSectionLength();
        }

        /// <summary>
        /// Constructor used for building special sections only
        /// </summary>
        public LinkElementSectionLength(IBaseElement current, Unit unit)
        {
            InitializeComponent();

            this.BackColor = Constant.BackColor;
            this.lblSectionLength.BackColor = Constant.BackColor;
           
            currentElement = current;
            distanceUnit = unit;
            DesignSectionLength();
        }

        /// <summary>
        /// Gets or sets distance unit
        /// </summary>
        public Unit DistanceUnit
        {
            get
            {
                return distanceUnit;
            }

            set
            {
                distanceUnit = value;
                SetLinkElementLength();
            }
        }

        /// <summary>
        /// Gets or sets wheteher scrolling is supported or not
        /// </summary>
        public bool ScrollingSupported
        {
            get
            {
                return scrollingSupported;
            }

            set
            {
                scrollingSupported = value;

                if(value)
                {
                    // Removing before adding keeps each handler attached only once, even when the
                    // property is set to true several times; removing with a new delegate works
                    // because delegates to the same method on the same instance compare equal.
                    UnRegisterElementPositionScrollingEvents();
                    RegisterElementPositionScrollingEvents();
                }
                else
                {
                    UnRegisterElementPositionScrollingEvents();
                }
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

                if (elementSize == ElementSize.HighResolution)
                {
                    // High resolution uses 9-point Tahoma; every other size uses 7-point.
                    this.lblSectionLength.Font = new System.Drawing.Font("Tahoma", 9, FontStyle.Regular);
                }
                else
                {
                    this.lblSectionLength.Font = new System.Drawing.Font("Tahoma", 7, FontStyle.Regular);
                }
            }
        }

        /// <summary>
        /// Helper method for the constructor
        /// </summary>
        private void DesignSectionLength()
        {
            SetLinkElementLength();
        }

        /// <summary>
        /// Sets the link element length
        /// </summary>
        private void SetLinkElementLength()
        {
            if (currentElements != null)
            {
                // Only the first element of the list supplies the length. When that length is null
                // or NaN, the label keeps whatever text it already had.
                if (currentElements[0].PreviousFiberSectionLength != null && !Double.IsNaN(currentElements[0].PreviousFiberSectionLength.Value))
                {
                    this.lblSectionLength.Text = currentElements[0].PreviousFiberSectionLength.DisplayValueWithFormatting(distanceUnit, false);
                }
            }
            else if (currentElement != null)
            {
                if (currentElement.PreviousFiberSectionLength != null && !Double.IsNaN(currentElement.PreviousFiberSectionLength.Value))
                {
                    this.lblSectionLength.Text = currentElement.PreviousFiberSectionLength.DisplayValueWithFormatting(distanceUnit, false);
                }
            }
            else
            {
                // The label is cleared only when neither an element list nor a single element was
                // given.
                this.lblSectionLength.Text = string.Empty;
            }
        }

        /// <summary>
        /// Registers scrolling events
        /// </summary>
        private void RegisterElementPositionScrollingEvents()
        {
            this.lblSectionLength.MouseMove += new MouseEventHandler(HandleMouseMove);
            this.lblSectionLength.MouseDown += new MouseEventHandler(HandleMouseDown);
           this.lblSectionLength.MouseUp += new MouseEventHandler(HandleMouseUp);
        }

        /// <summary>
        /// Unregisters scrolling events
        /// </summary>
        private void UnRegisterElementPositionScrollingEvents()
        {
            this.lblSectionLength.MouseMove -= new MouseEventHandler(HandleMouseMove);
            this.lblSectionLength.MouseDown -= new MouseEventHandler(HandleMouseDown);
            this.lblSectionLength.MouseUp -= new MouseEventHandler(HandleMouseUp);
        }

        /// <summary>
        /// Handles the hover event
        /// </summary>
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (scrollingSupported)
            {
                try
                {
                    // Only left-button drags scroll. Moves with no button or another button leave
                    // the counter as it is.
                    if (e.Button == MouseButtons.Left)
                    {
                        if (++movementCounter == 3)
                        {
                            movementCounter = 0;

                            // Offset from the X recorded at mouse down. For example, pressing at
                            // screen X 500 and dragging to 470 gives 500 - 470 = 30, so dragging
                            // left gives a positive value and dragging right a negative one.
                            int xmovement = ScrollParameters.OriginalMousePosition - Cursor.Position.X;
                            OnLinkElementSectionLengthScrolling(new LinkElementScrollEventArgs(xmovement));
                        }
                    }
                }

                catch
                {
                    //do nothing no scrolling will happen in this case
                }
            }
        }

        /// <summary>
        /// Handles the mouse down event
        /// </summary>
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            if (scrollingSupported && e.Button == MouseButtons.Left)
            {
                if (Parent != null)
                {
                    this.Parent.Focus();
                    // These shared values are the baseline that HandleMouseMove measures later
                    // moves against, and that other controls reading ScrollParameters see as well.
                    ScrollParameters.OriginalMousePosition = Cursor.Position.X;
                    ScrollParameters.OriginalScrollBarPosition = (this.Parent as SmoothScrollablePanel).HorizontalScroll.Value;
                }
            }
        }

        /// <summary>
        /// Handles the mouse up event
        /// </summary>
        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            if (scrollingSupported && e.Button == MouseButtons.Left)
            {
                // The completed event always carries an offset of 0. The shared scroll direction
                // is then reset to None, so the next drag starts with no direction.
                OnLinkElementSectionLengthScrollingCompleted(new LinkElementScrollEventArgs(0));
                ScrollParameters.CurrentScrollDirection = Direction.None;
            }
        }

        /// <summary>
        /// Raises the <see cref="LinkElementSectionLengthScrolling"/> event.
        /// </summary>
        /// <param name="e">The <see cref="LinkElementScrollEventArgs"/> instance containing the event data.</param>
        protected virtual void OnLinkElementSectionLengthScrolling(LinkElementScrollEventArgs e)
        {
            // Copying the event to a local variable is not done here, so a listener removed on
            // another thread between the check and the call could lead to a null call; raising
            // happens on the UI thread in these handlers.
            if (LinkElementSectionLengthScrolling != null)
            {
                LinkElementSectionLengthScrolling(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="LinkElementSectionLengthScrollingCompleted"/> event.
        /// </summary>
        /// <param name="e">The <see cref="LinkElementScrollEventArgs"/> instance containing the event data.</param>
        protected virtual void OnLinkElementSectionLengthScrollingCompleted(LinkElementScrollEventArgs e)
        {
            if (LinkElementSectionLengthScrollingCompleted != null)
            {
                LinkElementSectionLengthScrollingCompleted(this, e);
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

        /// <summary>
        /// Builds the label docked to fill the control, with its text centred at the top. The
        /// control itself starts at 100 by 20 pixels with auto-scaling turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSectionLength = new Label();
            this.SuspendLayout();
            // 
            // lblSectionLength
            // 
            this.lblSectionLength.Name = "lblSectionLength";
            this.lblSectionLength.TextAlign = ContentAlignment.TopCenter;
            this.lblSectionLength.Dock = DockStyle.Fill;
            // 
            // LinkElementSectionLength
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.lblSectionLength);
            this.Name = "LinkElementSectionLength";
            this.Size = new Size(100, 20);
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using System.Drawing.Drawing2D;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Provides a custom <see cref="Control"/> that displays a
    /// given <see cref="Image"/> as a sequence of
    /// <see cref="RegionOfInterestCollection"/>, allowing
    /// these regions to be displayed in both a selected
    /// and unselected state.
    /// </summary>
    public class ROIImage : UserControl
    {
        #region components - do not remove
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion Component Designer generated code
        #endregion components - do not remove

        /// <summary>
        /// Provides the associated image.
        /// </summary>
        private Image m_image;

        /// <summary>
        /// Provides the collection of items on the image
        /// that can be selected.
        /// </summary>
        private RegionOfInterestCollection m_items;

        /// <summary>
        /// Indicates whether the left mouse button is pressed on a selectable region.
        /// </summary>
        private bool m_isPressed;

        /// <summary>
        /// Represents the index of the currently selected <see cref="ROIImageItem"/>.
        /// </summary>
        private int m_selectedIndex = -1;

        /// <summary>
        /// Represents the index of the currently selected ROI region.
        /// </summary>
        private int m_clickedIndex = -1;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ROIImage()
            : base()
        {
            // The collection is created and hooked up before InitializeComponent, so any add,
            // remove or clear keeps the selected index in step from the start.
            m_items = new RegionOfInterestCollection(this);
            m_items.ItemAddedAt += new TypedCollectionBaseEventHandler<ROIImageItem>(m_items_ItemAddedAt);
            m_items.ItemRemovedAt += new TypedCollectionBaseEventHandler<ROIImageItem>(m_items_ItemRemovedAt);
            m_items.ItemClear += new EventHandler(m_items_ItemClear);
            m_items.ItemClearing += new EventHandler(m_items_ItemClearing);

            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Raised when the selected index changes.
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Raised when the selection has been committed.
        /// </summary>
        public event EventHandler SelectionChangeCommitted;


        #endregion Events

        #region Properties

        /// <summary>
        /// Provides the associated image.
        /// </summary>
        public Image Image
        {
            get
            {
                return m_image;
            }
            set
            {
                // The size refresh and repaint happen only when a different image object is
                // assigned; setting the same instance again does nothing.
                if (m_image != value)
                {
                    m_image = value;

                    RefreshSize();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Provides the collection of items on the image
        /// that can be selected.
        /// </summary>
        public RegionOfInterestCollection Items
        {
            get
            {
                return m_items;
            }
        }

        /// <summary>
        /// Provides the index of the currently selected
        /// <see cref="ROIImageItem"/>.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return m_selectedIndex;
            }
            set
            {
                // Only -1 (nothing selected) or an index inside the collection is allowed; with an
                // empty collection only -1 is accepted.
                if (value < -1 || value >= m_items.Count)
                {
                    Guard.Throw(new ArgumentException("Index doesn't exist."));
                }

                // Setting the current value again raises no event and causes no repaint.
                if (m_selectedIndex != value)
                {
                    m_selectedIndex = value;

                    // The event is raised before the repaint is queued, so handlers see the new
                    // index while the old frame is still on screen.
                    OnSelectedIndexChanged(EventArgs.Empty);
                    this.Invalidate();
                }
                else
                {
                    // selected index didn't change
                }
            }
        }
    #endregion Properties

        /// <summary>
        /// Refreshes the height and width of the current control
        /// to the optimal size for the current image.
        /// </summary>
        private void RefreshSize()
        {
            // With a null image the control keeps its previous size instead of shrinking to zero.
            if (m_image != null)
            {
                this.Size = m_image.Size;
            }
            else
            {
                // empty size
            }
        }

        /// <summary>
        /// Handles the determination of which index
        /// a point is on.
        /// </summary>
        /// <param name="point">Point to test.</param>
        /// <returns>Returns the index of the point.</returns>
        [CoverageExclude]
        private int HitTest(Point point)
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                // The selected region is skipped, so pressing it again never produces a hit, and
                // clicking the current item can never re-commit it.
                if (i == m_selectedIndex)
                {
                    // cannot hit selected index!
                }
                else
                {
                    ROIImageItem item = m_items[i];

                    // When regions overlap, the lowest index wins because the loop returns on the
                    // first match.
                    if (item.Bounds.Contains(point))
                    {
                        return i;
                    }
                    else
                    {
                        // item doesn't contain point
                    }
                }
            }

            // for the specified point, our hit test failed :(
            return -1;
        }

        #region Event Handlers

        /// <summary>
        /// Raised when the selected index changes.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, e);
            }
        }


        protected virtual void OnSelectionChangeCommitted(EventArgs e)
        {
            if (SelectionChangeCommitted != null)
            {
                SelectionChangeCommitted(this, e);
            }
        }

        #endregion Event Handlers

        #region Overrides

        /// <summary>
        /// Paint event handler.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        [CoverageExclude]
        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_image != null)
            {
                // paint the base image
                e.Graphics.DrawImage(m_image, 0, 0);
            }
            else
            {
                // empty image, can't paint
            }

            // The selected item is drawn after this loop, so its thicker border lies on top of any
            // overlapping unselected border.
            using (Pen pen = new Pen(RalsanexColors.BorderColor))
            using (Pen penAlarm = new Pen(RalsanexColors.AlarmIndicatorOnBackColor))
            {
                // nonselected regions are displayed with a border
                for (int i = 0; i < m_items.Count; i++)
                {
                    // The selected item is skipped here and drawn separately below with a 2-pixel
                    // pen.
                    if (i == m_selectedIndex)
                    {
                        // don't display the selected index
                    }
                    else if (m_items[i].Selectable)
                    {
                        // well well, a normal item
                        ROIImageItem item = m_items[i];
                        e.Graphics.DrawRectangle(pen, item.Bounds);
                    }
                    else
                    {
                        // not selectable - display red X
                        ROIImageItem item = m_items[i];
                        e.Graphics.DrawRectangle(penAlarm, item.Bounds);
                        // Two diagonals corner to corner draw an X over a region that cannot be
                        // selected.
                        e.Graphics.DrawLine(penAlarm, item.Bounds.X, item.Bounds.Y, item.Bounds.Right, item.Bounds.Bottom);
                        e.Graphics.DrawLine(penAlarm, item.Bounds.Right, item.Bounds.Y, item.Bounds.X, item.Bounds.Bottom);
                    }
                }
            }

            // paint the selected index
            if (m_selectedIndex > -1 && m_selectedIndex < m_items.Count)
            {
                using (Pen pen = new Pen(RalsanexColors.DarkSelectedBackColor, 2))
                {
                    ROIImageItem item = m_items[m_selectedIndex];
                    e.Graphics.DrawRectangle(pen, item.Bounds);
                }
            }
            else
            {
                // nothing selected
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Mouse down event handler.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        [CoverageExclude]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Enabled && e.Button == MouseButtons.Left)
            {
                int index = HitTest(new Point(e.X, e.Y));

                // A non-selectable region is recorded as no press, so it can never become the
                // selection.
                if (index != -1 && m_items[index].Selectable)
                {
                    m_isPressed = true;
                    m_clickedIndex = index;
                }
                else
                {
                    //nothing selected
                }
            }
            else
            {
                // disabled, or not a left click
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        /// Mouse Leave event handler.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        [CoverageExclude]
        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving the control cancels a pending press, so releasing the button outside it
            // commits nothing.
            if (m_isPressed)
            {
                m_isPressed = false;
            }
            else
            {
                // wasn't pressed to begin with
            }
            m_clickedIndex = -1;

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Mouse up event handler.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        [CoverageExclude]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                // m_clickedIndex is -1 unless a press began on a selectable region, so a release
                // without a matching press is ignored.
                if (m_clickedIndex >= 0 && m_clickedIndex < m_items.Count)
                {
                    int index = HitTest(new Point(e.X, e.Y));

                    // A selection is made only when the button goes down and up on the same
                    // region; dragging off it cancels the selection.
                    if (index == m_clickedIndex)
                    {
                        // this is the item our mouse was pressed on - mouse down then up in same position
                        if (SelectedIndex != m_clickedIndex)
                        {
                            // only raise if the selection has been committed
                            // if we're on the same index, don't raise SelectionChangeCommitted
                            SelectedIndex = m_clickedIndex;
                            OnSelectionChangeCommitted(EventArgs.Empty);
                        }
                        else
                        {
                            // don't raise selection changed event since the index did not change
                        }
                    }
                    else
                    {
                        /// the current mouse index did not match the cached index
                        /// the user may have mouse downed on a given region,
                        /// but then moved off the point and committed the selection change
                    }
                }
                else
                {
                    // index doesn't exist
                }
            }
            finally
            {
                // The press state is reset even if a selection handler throws, so the next click
                // starts clean.
                m_isPressed = false;
                m_clickedIndex = -1;
            }

            base.OnMouseUp(e);
        }
        #endregion Overrides

        #region Collection Event Handlers


        /// <summary>
        /// Clears any selected index on the current item
        /// collection and invalidates the control.  This should
        /// be called whenever items are added, removed or if
        /// the collection is cleared.
        /// </summary>
        /// <param name="sender">Object performing call.</param>
        /// <param name="e">Event arguments.</param>
        private void m_items_ItemClear(object sender, EventArgs e)
        {
            // Any clear drops the selection, since no index survives an emptied collection.
            m_selectedIndex = -1;
            this.Invalidate();
        }

        /// <summary>
        /// Invoked when collection is clearing.
        /// </summary>
        /// <param name="sender">Object performing call.</param>
        /// <param name="e">Event arguments.</param>
        private void m_items_ItemClearing(object sender, EventArgs e)
        {
            // implemented for the sake of completeness
        }

        /// <summary>
        /// Invoked when an item has been removed at
        /// the specified index.
        /// </summary>
        /// <param name="sender">Object performing call.</param>
        /// <param name="e">Event arguments.</param>
        private void m_items_ItemRemovedAt(object sender, TypedCollectionBaseItemArgs<ROIImageItem> args)
        {
            // Removing the selected item deselects it, and removing an item before it shifts the
            // index down. For example, with selection 3, removing index 1 gives selection 2.
            if (args.Index == m_selectedIndex)
            {
                m_selectedIndex = -1;
            }
            else if (args.Index < m_selectedIndex)
            {
                m_selectedIndex--;
            }
            else
            {
                // item was removed after the selected index
            }

            this.Invalidate();
        }

        /// <summary>
        /// Invoked when an item has been added to
        /// the list at a given index.
        /// </summary>
        /// <param name="sender">Object performing call.</param>
        /// <param name="e">Event arguments.</param>
        private void m_items_ItemAddedAt(object sender, TypedCollectionBaseItemArgs<ROIImageItem> args)
        {
            // An insert at or before the selection shifts it up. For example, with selection 2,
            // inserting at 2 gives selection 3, so the same item stays selected.
            if (args.Index <= m_selectedIndex)
            {
                m_selectedIndex++;
            }
            else
            {
                // no need to adjust the selected index
            }

            this.Invalidate();
        }
        #endregion Collection Event Handlers
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Linq;

using Ralsanex.Catalog;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Optical.Cuif.Controls.SelectionBar
{
    /// <summary>
    /// A selection bar control that will behave like selecting a job threads in Outlook, etc. Drawing OnPaint()
    /// </summary>
    public class SelectionBar : UserControl 
    {
        /// <summary>
        /// Assigned directly by OnClick and through SelectedItem. Both paths repaint and raise
        /// ItemSelected.
        /// </summary>
        private Item selectedItem;

        /// <summary>
        /// Constructor for the SelectionBar. All the colors have been defaulted.
        /// </summary>
        public SelectionBar()
        {
            InitializeComponent();

            BorderColor = SelectedBackgroundColor = TextColor = Color.FromArgb(41, 90, 140);

            SelectedTextColor = Color.White;

            BorderThickness = 1;

            // Segment widths depend on the control width, so a resize must repaint everything.
            ResizeRedraw = true;
        }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        #region Properties
        /// <summary>
        /// The collection of Items to be displayed
        /// </summary>
        public Item[] Items { get; set; }

        /// <summary>
        /// The color of the borders
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// The color of the SelectedItem's Image
        /// </summary>
        public Color SelectedTextColor { get; set; }

        /// <summary>
        /// The background color of the SelectedItem
        /// </summary>
        public Color SelectedBackgroundColor { get; set; }

        /// <summary>
        /// The color of the text on the unselected items
        /// </summary>
        public Color TextColor { get; set; }

        /// <summary>
        /// The SelectedItem in the collection
        /// </summary>
        public Item SelectedItem
        {
            set
            {
                // Re-assigning the current item does nothing. Setting null clears the highlight
                // without raising ItemSelected.
                if(selectedItem == null || !(ReferenceEquals(selectedItem, value)))
                {
                    selectedItem = value;
                    Invalidate();
                    OnItemSelected(selectedItem);
                }
            }
            get
            {
                return selectedItem;
            }
        }

        /// <summary>
        /// The thickness of the SelectionBar borders.
        /// </summary>
        public int BorderThickness { get; set; }
        
        #endregion

        
        #region Event overrides
        // The override for the OnPaintBackground to stop the base call
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        // Drawing the SelectionBar in each OnPaint Event
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if(Items == null)
                return;

            if(ClientSize.Width == 0 || ClientSize.Height == 0 || !Items.Any())
                return;

            var visibleItems = NumberOfVisibleItems();

            // Guards the division by visibleItems below.
            if(visibleItems == 0)
                return;

            // Using a bitmap to do the drawing and then flipping it onto the control to avoid flashing
            using (var bitmap = new Bitmap(Width, Height))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    //clearing the bitmap of any previous drawing with the same color as the control's background
                    Ralsanex.Kernos.UI.WinForms.GraphicHelper.Clear(graphics, BackColor);

                    // width of each visible item
                    var itemWidth = ClientSize.Width / visibleItems;

                    // Drawing the borders
                    using (var borderPen = new Pen(BorderColor, BorderThickness))
                    {
                        DrawBorder(graphics, borderPen);

                        // Drawing the Line separators between the items
                        int xValue = 0;
                        // itemWidth is rounded down, so up to visibleItems - 1 pixels are left at
                        // the right. Example: width 100 with 3 visible items gives 33-pixel slots
                        // and 1 spare pixel.
                        for (var index1 = 1; index1 < visibleItems; index1++)
                        {
                            // The half-thickness offset is integer division: 0 for BorderThickness
                            // 1, 1 for 3.
                            xValue = index1 * itemWidth + BorderThickness / 2;
                            graphics.DrawLine(borderPen,
                                              xValue,
                                              0,
                                              xValue,
                                              DpiScaling.ScaleY(Height - BorderThickness));
                        }
                    }

                    // Drawing the box for the SelectedItem
                    using(var pen = new Pen(SelectedBackgroundColor))
                    {
                        using (var brush = new SolidBrush(SelectedBackgroundColor))
                        {
                            for (var index2 = 0; index2 < Items.Count(); index2++)
                            {
                                var item = Items[index2];

                                if( !item.IsVisible || !ReferenceEquals(item, selectedItem))
                                    continue;

                                var slot = Items.Take(index2).Count(a => a.IsVisible);
                                var remainderOffsetValue = 0;
                                // Widens the fill by one pixel when the selected slot is the last
                                // one and the width does not divide evenly.
                                if( visibleItems == slot + 1 && Width % NumberOfVisibleItems() != 0 )
                                    remainderOffsetValue = 1;

                                // Special handling for the first and last of the selected items
                                if (ReferenceEquals(item, Items.LastOrDefault(a => a.IsVisible)))
                                {
                                    // Checked before the first-item case, so a single visible item
                                    // gets the right-hand rounding. End segments are 3 pixels
                                    // narrower so the fill stays inside the cut corners. Fills
                                    // start past half the border: Ceiling(BorderThickness / 2) is
                                    // 1 for thickness 1 or 2 and 2 for thickness 3.
                                    graphics.FillRectangle(
                                        brush,
                                        new Rectangle(
                                            (int)Math.Ceiling((float)(BorderThickness / 2d)) + itemWidth * slot,
                                            (int)Math.Ceiling((float)(BorderThickness / 2d)),
                                            itemWidth + remainderOffsetValue - 3,
                                            Height - BorderThickness)
                                    );

                                    // Using additional lines to create rounded corners on the item selected.
                                    graphics.DrawLine(
                                        pen,
                                        Width - 3,
                                        2,
                                        Width - 3,
                                        Height - 3);

                                    // Two vertical strips, the outer one 2 pixels shorter at each
                                    // end, round the fill into the chamfered right border.
                                    graphics.DrawLine(pen, Width - 2, 4, Width - 2, Height - 5);
                                }
                                else if (ReferenceEquals(item, Items.FirstOrDefault(a => a.IsVisible)))
                                {
                                    graphics.FillRectangle(
                                        brush,
                                        new Rectangle(
                                            (int)Math.Ceiling((float)(BorderThickness / 2d)) + 2,
                                            (int)Math.Ceiling((float)(BorderThickness / 2d)),
                                            itemWidth + remainderOffsetValue - 3,
                                            Height - BorderThickness)
                                    );

                                    // Using additional lines to create rounded corners on the item selected.
                                    graphics.DrawLine(
                                        pen,
                                        2,
                                        2,
                                        2,
                                        Height - 3);

                                    // The same rounding, mirrored at x 2 and x 1 for the left end.
                                    graphics.DrawLine(pen, 1, 4, 1, Height - 5);
                                }
                                else
                                {
                                    graphics.FillRectangle(
                                        brush,
                                        new Rectangle(
                                            (int)Math.Ceiling((float)(BorderThickness / 2d)) + itemWidth * slot,
                                            (int)Math.Ceiling((float)(BorderThickness / 2d)),
                                            itemWidth + remainderOffsetValue,
                                            Height - BorderThickness)
                                    );
                                }
                            }
                        }
                    }

                    // Drawing the bitmap of each visible item centered in its slot
                    for(var index = 0; index < Items.Count(); index++)
                    {
                        var item = Items[index];

                        // Hidden items and items without a bitmap leave their slot empty.
                        if (!item.IsVisible || item.CurrentBitmap == null)
                            continue;

                        var bitmapWidth = item.CurrentBitmap.Width;
                        var bitmapHeight = item.CurrentBitmap.Height;
                        // Example: itemWidth 40 and a 16-pixel bitmap give x = 12 + 40 * slot, the
                        // slot counting visible items only. A bitmap wider than the slot spills
                        // into its neighbours.
                        var centeredX = itemWidth/2 - bitmapWidth/2 + itemWidth*Items.Take(index).Count(a => a.IsVisible);
                        var centeredY = Height/2 - bitmapHeight/2;

                        graphics.DrawImage(item.CurrentBitmap, centeredX, centeredY, bitmapWidth, bitmapHeight);
                    }

                    // Drawing the bitmap on the control
                    e.Graphics.DrawImage(bitmap, 0, 0);
                }
            }
        }

        // Handling MouseClicks to get selected item
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            var visibleItems = NumberOfVisibleItems();
            if (visibleItems == 0)
                return;

            // MousePosition is in screen coordinates, so it is converted to client coordinates at
            // click time.
            var point = PointToClient(new Point(MousePosition.X, MousePosition.Y));
            if(point.X > Width || point.Y > Height)
                return;

            // Maps X to a visible slot. Example: width 90 with 3 visible items gives slot 0 for X
            // 1 to 30 and slot 1 for X 31 to 60. X 0 gives -1, and the click is ignored.
            var selectedIndex = (int) Math.Ceiling((double)(point.X * NumberOfVisibleItems()) / Width) -1;
            if(selectedIndex < 0 || selectedIndex >= Items.Count())
                return;

            if(selectedItem != null && ReferenceEquals(Items.Where(a => a.IsVisible).ElementAtOrDefault(selectedIndex), selectedItem))
                return;

            var count = 0;
            // Walks Items counting only visible ones, so the item in the clicked slot is the
            // count-th visible item.
            for (var index = 0; index < Items.Count(); index++)
            {
                if( !Items[index].IsVisible )
                    continue;

                count++;

                if(selectedIndex != count -1)
                    continue;

                // Once this skips, no later iteration can match, so the click is ignored.
                if (!Items[index].Enable) 
                    continue;
                
                selectedItem = Items[index];
                Invalidate();
                OnItemSelected(selectedItem);
                return;
            }
        }
        #endregion

        /// <summary>
        /// Edges lie at x 0 and Width - 1 and at y 0 and Height - 1, so a 1-pixel pen stays inside
        /// the control. Thicker pens are centred on those lines and lose part of their width past
        /// the edge.
        /// </summary>
        private void DrawBorder(Graphics graphics, Pen borderPen)
        {
            if (graphics == null)
                return;

            // Corners are cut by short diagonals. chamferLength sets where the horizontal edges
            // start and radiusLength where the vertical edges start.
            var chamferLength = 4;
            var radiusLength = 4;

            // Drawing the top-left Corner
            graphics.DrawLine(borderPen, 1, radiusLength - 2, chamferLength - 1, 0);
            // A one-pixel stub joins the diagonal to the left edge, which starts at radiusLength.
            graphics.DrawLine(borderPen, 1, radiusLength - 1, 1, radiusLength - 2);

            // Drawing the Left line
            graphics.DrawLine(borderPen, 0, radiusLength, 0, Height - radiusLength - 1);

            // Drawing the top line
            graphics.DrawLine(borderPen, chamferLength, 0, Width - chamferLength - 1, 0);

            // Drawing the right line
            graphics.DrawLine(borderPen, Width - 1, radiusLength, Width - 1, Height - radiusLength - 1);

            // Drawing the bottom line
            graphics.DrawLine(borderPen, chamferLength, Height - 1, Width - chamferLength - 1, Height - 1);

            // Drawing the bottom left corner
            graphics.DrawLine(borderPen, 1, Height - radiusLength + 1, chamferLength - 1, Height - 1);
            graphics.DrawLine(borderPen, 1, Height - radiusLength + 1, 1, Height - radiusLength);

            // Drawing the top right corner
            graphics.DrawLine(borderPen, Width - chamferLength + 1, 1, Width - chamferLength, 0);

            graphics.DrawLine(borderPen, Width - 2, radiusLength - 1, Width - 2, radiusLength - 2);


            // Drawing the bottom right corner
            graphics.DrawLine(borderPen, Width - 2, Height - radiusLength + 1, Width - 2, Height - radiusLength);

            graphics.DrawLine(borderPen, Width - chamferLength + 1, Height - 2, Width - chamferLength, Height - 1);
        }

        private int NumberOfVisibleItems()
        {
            // With Items null this is 0, which makes OnClick return before touching Items.
            return Items != null ? Items.Count(item => item.IsVisible) : 0;
        }

        private void OnItemSelected(Item item)
        {
            // A null item never raises the event.
            if(item != null && ItemSelected != null)
                ItemSelected(this, new ItemSelectedEventArgs(item));
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if(Items != null)
                foreach (var item in Items)
                {
                    // Clears both bitmap properties on the item objects themselves, so anything
                    // else holding the same items sees them cleared too.
                    item.BitmapDisabled = null;
                    item.BitmapEnabled = null;
                }

            base.Dispose(disposing);
        }

        #region Code Dump

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion

        private IContainer components;
    }
}

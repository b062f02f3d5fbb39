/*
 * Draws grid check box cells with the XCheckBox control instead of the standard glyph. Each Paint
 * builds a throwaway XCheckBox sized from the first XCheckBox image and scaled for the screen DPI.
 * It copies the cell's colour, enabled state and value into it, renders it to a bitmap and centres
 * that bitmap in the cell. The cell reports empty content bounds and raises the content click
 * itself for any click, and the column accepts only this cell type or a subclass as its template.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Optical.Cuif.Controls {
    /// <summary>
    /// Exposes the size of the first XCheckBox image, s_images[0], to the cell painter; 20×20 is
    /// used when no image is loaded.
    /// </summary>
    internal class XDataGridViewXCheckBox : XCheckBox {
        public static Size CheckBounds {
            get {
                if (s_images != null &&
                    s_images.Length > 0 &&
                    s_images[0] != null &&
                    s_images[0].OriginalImage != null) {
                    return s_images[0].OriginalImage.Size;
                }

                return new Size(20, 20);
            }
        }
    }

    public class XDataGridViewXCheckBoxCell : DataGridViewCheckBoxCell {
        public XDataGridViewXCheckBoxCell()
            : base() {
            this.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }
        /// <summary>
        /// Because GetContentBounds returns an empty rectangle, the content click is raised here
        /// for any click so the whole cell acts as content.
        /// </summary>
        protected override void OnClick(DataGridViewCellEventArgs e) {

            // Raise the content click for any click on the cell.
            this.RaiseCellContentClick(e);
            
            base.OnClick(e);
            
        }

        protected override Rectangle GetContentBounds(Graphics graphics, 
            DataGridViewCellStyle cellStyle, int rowIndex){

            return Rectangle.Empty;
        }
        
        protected override void Paint(Graphics graphics,
            Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState,
            object value, object formattedValue,
            string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts) {
            
            using (XCheckBox xcb = new XCheckBox()) {
                // Setup the XCheckBox color, and check state depending on how we want
                // it to render.
                if (DataGridView.SelectedCells.Contains(
                    DataGridView[ColumnIndex, rowIndex])) {

                    // Selected cells take the selection back colour so the box blends with the
                    // highlight.
                    xcb.BackColor = cellStyle.SelectionBackColor;
                }
                else {
                    xcb.BackColor = cellStyle.BackColor;
                }

                // Shown disabled when either the cell or the whole grid is not accepting input.
                xcb.Enabled = (!this.ReadOnly &&
                    DataGridView.Enabled);

                xcb.Size = XDataGridViewXCheckBox.CheckBounds;
                // Scaled by DPI/96: at 144 DPI the 20×20 fallback becomes 30×30.
                xcb.Scale(new SizeF(
                    graphics.DpiX / 96.0f, 
                    graphics.DpiY / 96.0f));

                // CheckState values are used as they are, bool maps to Checked or Unchecked, and
                // null or any other type draws unchecked.
                if (formattedValue != null && formattedValue is
                    System.Windows.Forms.CheckState) {

                    xcb.CheckState = (CheckState)formattedValue;
                }
                else if (formattedValue != null && formattedValue is
                    bool) {
                    if ((bool)formattedValue) {
                        xcb.CheckState = CheckState.Checked; ;
                    }
                    else {
                        xcb.CheckState = CheckState.Unchecked;
                    }
                }
                else {
                    xcb.CheckState = CheckState.Unchecked;
                }

                // fill the cell bounds with the background color first.
                using (SolidBrush backGroundColor = new SolidBrush(xcb.BackColor)) {
                    graphics.FillRectangle(backGroundColor, cellBounds);
                }

                // Render and check state, and background colors.
                using (Bitmap bitmap = new Bitmap(xcb.Width, xcb.Height)) {
                    // The bitmap has the box's size, so only the box's area of the drawn control
                    // is kept.
                    xcb.DrawToBitmap(bitmap, new Rectangle(0, 0, cellBounds.Width, cellBounds.Height));

                    // Center it within the bounds of the cell.
                    Rectangle contentBounds = new Rectangle((cellBounds.Width - xcb.Width) /
                        2 + cellBounds.X, (cellBounds.Height - xcb.Height) / 2 + cellBounds.Y,
                        xcb.Width, xcb.Height);

                    // Centring example: a 100×40 cell at X=10, Y=0 with a 30×30 box draws at (45,
                    // 5).
                    graphics.DrawImageUnscaledAndClipped(bitmap, contentBounds);
                    
                }

            }

            // The border is drawn last so it sits over the filled background.
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
        }

        
    }

    public class XDataGridViewXCheckBoxColumn : DataGridViewCheckBoxColumn {
        public XDataGridViewXCheckBoxColumn()
            : base() {
            this.CellTemplate = new XDataGridViewXCheckBoxCell();
        }

        
        public override DataGridViewCell CellTemplate {
            get {
                return base.CellTemplate;
            }
            set {
                // Null is let through; any other value must be this cell type or a subclass, or an
                // ArgumentException is thrown.
                if (value != null && !typeof(XDataGridViewXCheckBoxCell).IsAssignableFrom(value.GetType())) {
                    throw new ArgumentException("Must be a XDataGridViewXCheckBoxCell");
                }
                base.CellTemplate = value;
            }
        }

    }



    
}

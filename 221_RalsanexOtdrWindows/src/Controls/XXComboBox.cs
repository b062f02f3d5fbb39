/*
 * An owner-drawn combo box that lays out each XXComboBoxItem as columns of sub-items: left-aligned
 * sub-items flow rightward from the left edge and right-aligned ones stack leftward from the right
 * edge. OnDrawItem picks the background and text colours from the item state and fills the
 * background, then asks CustomDraw to render the columns. If the entry is not an XXComboBoxItem,
 * CustomDraw calls the base drawing and reports false, and OnDrawItem draws the entry's ToString
 * text, or in the designer the control Name. The Text property reports the selected item as its
 * sub-item strings joined together.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using System.Drawing;

namespace Ralsanex.Otdr.Windows.Controls
{
    [System.CLSCompliant(false)]
    public class XXComboBox : XComboBox
    {
        public XXComboBox() :
            base()
        {
            // Required to support the Visual Designer
            InitializeComponent();
        }

        /// <summary>
        /// Hides rather than overrides base Text, so only code that holds an XXComboBox reference
        /// sees the joined form. Sub-items " 1310 " and "nm" give "1310 nm". Any exception yields
        /// an empty string.
        /// </summary>
        public new string Text
        {
            get
            {
                try
                {
                    var item = SelectedItem as XXComboBoxItem;

                    if (item != null)
                        return string.Join(" ", item.SubItems.Select(x => x.String.Trim()));
                    else
                        return base.Text;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Color backColor = BackColor;
            Color foreColor = ForeColor;


            bool drawFocusRectangle = false;
            bool drawFocus = false;

            // The focus rectangle is drawn only when the item has focus and the NoFocusRect flag
            // is clear.
            if ((e.State & DrawItemState.NoFocusRect) != DrawItemState.NoFocusRect)
                drawFocusRectangle = true;
            if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
                drawFocus = true;


            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                backColor = RalsanexColors.Highlight;
                foreColor = RalsanexColors.HightlightText;
            }

            // Checked after selection, so a disabled selected item keeps the highlight background
            // but gets the disabled text colour.
            if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
                foreColor = RalsanexColors.DisabledText;

            using (var brushForeColor = new SolidBrush(foreColor))
            using (var brushDesignerColor = new SolidBrush(SystemColors.GrayText))
            using (var brushBackColor = new SolidBrush(backColor))
            {
                // The background is filled before any text so that custom and fallback drawing
                // both paint over the state colour.
                e.Graphics.FillRectangle(brushBackColor, e.Bounds);

                if (!CustomDraw(brushForeColor, e))
                {
                    var format = new StringFormat();

                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Near;
                    format.Trimming = TextTrimMode;
                    format.FormatFlags = StringFormatFlags.NoWrap;

                    // The index can be -1 or out of range when there is nothing to draw, so the
                    // name placeholder is shown only at design time.
                    if ((e.Index >= 0) && (Items.Count > e.Index))
                    {
                        e.Graphics.DrawString(
                            Items[e.Index].ToString(),
                            Font, brushForeColor,
                            e.Bounds, format);
                    }
                    else if (DesignMode)
                    {
                        e.Graphics.DrawString(
                            Name,
                            Font, brushDesignerColor,
                            e.Bounds, format);
                    }

                    format.Dispose();
                }

                if (drawFocus && drawFocusRectangle)
                    e.DrawFocusRectangle();
            }

        }

        /// <summary>
        /// Returns true when the item was drawn as columns, false when the caller must draw the
        /// plain text itself.
        /// </summary>
        private bool CustomDraw(SolidBrush brush, DrawItemEventArgs e)
        {

            XXComboBoxItem item = null;

            if (e.Index >= 0 && e.Index < Items.Count)
                item = Items[e.Index] as XXComboBoxItem;

            if (item == null)
            {
                base.OnDrawItem(e);
                return false;
            }

            int x = e.Bounds.Left;

            // Left first
            for (int i = 0; i < item.SubItems.Count; i++)
            {
                XXComboBoxSubItem subItem = item.SubItems[i];

                if ((subItem.ContentAlignment == ContentAlignment.TopLeft) ||
                    (subItem.ContentAlignment == ContentAlignment.MiddleLeft) ||
                    (subItem.ContentAlignment == ContentAlignment.BottomLeft))
                {
                    if (!String.IsNullOrEmpty(subItem.String))
                        DrawString(subItem, brush, x, e);

                    // The column advances even when the string is empty, so a blank sub-item still
                    // reserves its width. With widths 40 and 60, the second column starts at
                    // Left+40. Left-aligned sub-items never draw images.
                    x += subItem.Width;
                }
            }

            // Then right
            x = e.Bounds.Right;

            // Walks backward so the last sub-item ends up rightmost. With Right=200 and
            // right-aligned widths 50 then 30, the second is drawn at x=170 and the first at
            // x=120.
            for (int i = item.SubItems.Count - 1; i >= 0; i--)
            {
                XXComboBoxSubItem subItem = item.SubItems[i];

                if ((subItem.ContentAlignment == ContentAlignment.TopRight) ||
                    (subItem.ContentAlignment == ContentAlignment.MiddleRight) ||
                    (subItem.ContentAlignment == ContentAlignment.BottomRight))
                {
                    x -= subItem.Width;

                    if (!String.IsNullOrEmpty(subItem.String))
                        DrawString(subItem, brush, x, e);

                    // The image uses the same x as the string, so both share the column's left
                    // edge.
                    if ((subItem.ImageFocused != null) || (subItem.ImageNotFocused != null))
                        DrawImage(subItem, x, e);
                }
            }

            return true;
        }

        private void DrawString(XXComboBoxSubItem subItem, SolidBrush brush, int x, DrawItemEventArgs e)
        {
            int height = TextRenderer.MeasureText(subItem.String, Font).Height;

            // Centres the text vertically: bounds Top 0 and Height 20 with a measured text height
            // of 14 give y=3.
            int y = e.Bounds.Top + (e.Bounds.Height - height) / 2;
            var rectangle = new RectangleF(x, y, subItem.Width, height);

            e.Graphics.DrawString(subItem.String, Font, brush, rectangle);
        }

        private void DrawImage(XXComboBoxSubItem subItem, int x, DrawItemEventArgs e)
        {
            // Selected rows use ImageNotFocused and other rows use ImageFocused. If the chosen
            // image is null, whichever one is set is used.
            Image image = e.State.HasFlag(DrawItemState.Selected) ? subItem.ImageNotFocused : subItem.ImageFocused;
            if (image == null)
                image = subItem.ImageFocused ?? subItem.ImageNotFocused;
            int y = e.Bounds.Top + (e.Bounds.Height - image.Height) / 2;
            // The image is drawn at its own size, not limited to the sub-item Width.
            var rectangle = new RectangleF(x, y, image.Width, image.Height);

            e.Graphics.DrawImage(image, rectangle);
        }

        #region Component Designer generated code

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
            // Only the designer container is released here. The brushes and formats are disposed
            // where they are created.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}

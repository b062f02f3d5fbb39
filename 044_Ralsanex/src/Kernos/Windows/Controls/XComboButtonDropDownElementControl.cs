/*
 * Paints a button-like list element by hand: a background, an optional image at the left and
 * centered text, all chosen by whether the control has focus. Gaining or losing focus invalidates
 * the control, so OnPaint runs again and asks the brush helpers for focused or unfocused colors.
 * When an image is set, a square as wide as the control is high is kept for it on the left, and
 * the text fills the rest. An image too tall for that square is shrunk once and stored back into
 * Image.
 */
#region Namespaces

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace Ralsanex.Kernos.Windows.Controls
{
    public class XComboButtonDropDownElementControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        public XComboButtonDropDownElementControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Focus changes the colors of all three brushes, so a repaint is forced here.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            Invalidate();

            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();

            base.OnLostFocus(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var paintGraphics = e.Graphics;
            var buttonStringFormat = new StringFormat();
            buttonStringFormat.Alignment = StringAlignment.Center;
            buttonStringFormat.LineAlignment = StringAlignment.Center;
            using (var buttonBrush = GetButtonBrush())
            {
                using (var buttonMainColorBrush = GetButtonMainColorBrush())
                {
                    // The solid fill goes first because the focused gradient has see-through stops
                    // that only tint this color.
                    paintGraphics.FillRectangle(buttonMainColorBrush, ClientRectangle);
                    paintGraphics.FillRectangle(buttonBrush, ClientRectangle);
                }
            }

            // Example: with a 100×20 client area and an image, the text box starts at x=20 and is
            // 80 wide; without an image it uses the whole area.
            var textRectangle = Image != null ? new RectangleF(ClientRectangle.X + ClientRectangle.Height, ClientRectangle.Y, ClientRectangle.Width - ClientRectangle.Height, ClientRectangle.Height) : (RectangleF)ClientRectangle;

            using (var buttonTextBrush = GetTextBrush())
            {
                if (Image != null)
                {
                    // Example: height 24 gives a limit of 20, so a 32-pixel-high image becomes
                    // 20×20. Because it is assigned to Image, later paints skip this step.
                    if (Image.Height > ClientRectangle.Height - 4)
                    {
                        Image = ResizeImage(Image, ClientRectangle.Height - 4, ClientRectangle.Height - 4);
                    }
                    // Centers the image in the left square; a 20-pixel image at height 24 is
                    // offset by (24-20)/2 = 2.
                    paintGraphics.DrawImage(Image, ClientRectangle.X + (ClientRectangle.Height - Image.Height) / 2, ClientRectangle.Y + (ClientRectangle.Height - Image.Height) / 2);
                }
                paintGraphics.DrawString(Text, Font, buttonTextBrush, textRectangle, buttonStringFormat);
            }
            buttonStringFormat.Dispose();
        }

        private Image ResizeImage(Image imageToResize, int newWidth, int newHeight)
        {
            // Always scales to the given width and height, ignoring the source aspect ratio.
            var b = new Bitmap(newWidth, newHeight);
            var g = Graphics.FromImage(b);
            g.InterpolationMode = InterpolationMode.Default;
            g.DrawImage(imageToResize, 0, 0, newWidth, newHeight);
            g.Dispose();
            return b;
        }
        
        private Brush GetButtonMainColorBrush()
        {
            if (Focused)
            {
                return new SolidBrush(RalsanexColors.FocusBackColor);
            }
            return new SolidBrush(SystemColors.Window);
        }

        private Brush GetButtonBrush()
        {
            var buttonBrushRectangle = new Rectangle(0, 0, Width, Height);
            if (Focused)
            {
                var bgColor1 = RalsanexColors.FocusBackColor;
                var bgColor2 = Color.FromArgb(175, Color.White);
                var bgColor3 = Color.FromArgb(10, Color.Black);
                // Runs from translucent white at the top, through fully transparent focus color in
                // the middle, to faint black at the bottom. These stops replace the two
                // constructor colors.
                var colorBlend = new ColorBlend(3);
                colorBlend.Colors[0] = bgColor2;
                colorBlend.Colors[1] = Color.FromArgb(0, bgColor1);
                colorBlend.Colors[2] = bgColor3;
                colorBlend.Positions[0] = 0.0f;
                colorBlend.Positions[1] = 0.5f;
                colorBlend.Positions[2] = 1.0f;

                return new LinearGradientBrush(buttonBrushRectangle, bgColor2, bgColor3, LinearGradientMode.Vertical) { InterpolationColors = colorBlend };
            }
            return new SolidBrush(SystemColors.Window);
        }

        private Brush GetTextBrush()
        {
            if (Focused)
            {
                return new SolidBrush(RalsanexColors.HightlightText);
            }

            return new SolidBrush(SystemColors.WindowText);
        }

        /// <summary>
        /// OnPaint may replace this value with a resized bitmap.
        /// </summary>
        public Image Image { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // XComboButtonDropDownElementControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.DoubleBuffered = true;
            this.Font = RalsanexFont.Tahoma9Regular;
            this.Name = "XComboButtonDropDownElementControl";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Paints a flat panel with a vertical gradient over its back colour, a one-pixel outline, and its
 * Text in white. The text is placed by TextAlign within a 2-pixel margin. The constructor enables
 * user painting with double buffering so that OnPaint does all the drawing. DrawBox clears and
 * fills the whole surface first, then DrawText draws on top, and changing TextAlign repaints.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Summary description for HeaderPanel.
    /// </summary>
    [CoverageExcludeAttribute]
    public class HeaderPanel : UserControl
    {
        #region Component Designer created code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        public HeaderPanel()
        {
            InitializeComponent();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint,            true);
            SetStyle(ControlStyles.DoubleBuffer,         true);
        }

        public virtual ContentAlignment TextAlign
        {
            get
            {
                return m_textAlign;
            }
            set
            {
                // This repaints only when the alignment actually changes, starting from
                // MiddleLeft.
                if (value != m_textAlign)
                {
                    m_textAlign = value;
                    Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawBox(e);
            DrawText(e);
        }

        private void DrawText(PaintEventArgs e)
        {
            SizeF textSize = e.Graphics.MeasureString(Text, Font);
            // The measured size is clamped to the client area minus a 2-pixel margin on each side.
            // In a 100 x 20 panel, a 120-pixel-wide text is cut to 96 and a 20-pixel height to 16.
            if (textSize.Width > (Bounds.Width - TextMargins*2))
            {
                textSize.Width = Bounds.Width - TextMargins*2;
            }
            if (textSize.Height > (Bounds.Height - TextMargins*2))
            {
                textSize.Height = Bounds.Height - TextMargins*2;
            }
            float textX;
            float textY;
            // GetTextLocation turns the clamped size, the alignment, the client rectangle and the
            // margin into the text's top-left point.
            GraphicHelper.GetTextLocation(textSize, TextAlign, ClientRectangle, out textX, out textY, TextMargins, true);
            RectangleF rectText = new RectangleF(textX, textY, textSize.Width, textSize.Height);
            using (Brush brushText   = new SolidBrush(System.Drawing.Color.White))
            {
                // Drawing into a rectangle makes DrawString wrap and clip text that does not fit
                // the clamped size.
                e.Graphics.DrawString(Text, Font, brushText, rectText);
            }
        }

        [CoverageExcludeAttribute]
        private void DrawBox(PaintEventArgs e)
        {
            // A zero-sized panel is skipped because LinearGradientBrush rejects an empty
            // rectangle.
            if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
            {
                return;
            }
            Point ptUpperLeft  = new Point(0, 0);
            Point ptLowerRight = new Point(Width - 1, Height - 1);

            Color backColor  = BackColor;

            Brush fillBrush;

            #region Top Fill Brush

            Color light = Color.FromArgb(127, Color.White);
            Color dark  = Color.FromArgb( 63, Color.Black);

            // The gradient is half-white at the top, the back colour fully transparent at the
            // middle, and quarter-black at the bottom, which gives a raised look over the solid
            // fill.
            ColorBlend colorBlend = new ColorBlend(3);
            colorBlend.Colors[0] = light;
            colorBlend.Colors[1] = Color.FromArgb(  0, backColor);
            colorBlend.Colors[2] = dark;
            colorBlend.Positions[0] = 0.0f;
            colorBlend.Positions[1] = 0.5f;
            colorBlend.Positions[2] = 1.0f;

            LinearGradientBrush linearGradientBrush = new LinearGradientBrush(ClientRectangle, light, dark, LinearGradientMode.Vertical);
            linearGradientBrush.InterpolationColors = colorBlend;
            fillBrush = linearGradientBrush;

            #endregion

            Pen outlinePen  = new Pen(RalsanexColors.PanelBackColor, 1);

            //
            // Draw outline and fill the rectangle(with four corners round)
            //
            e.Graphics.Clear(Parent.BackColor);
            // The clear above uses the parent's back colour, so Parent must be set whenever the
            // panel paints.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (outlinePen)
            using (fillBrush)
            using (Brush bgBrush = new SolidBrush(backColor))
            {
                // The solid back colour goes first so the semi-transparent gradient blends over
                // it, and the outline goes last. The outline is sized Width-1 by Height-1 so its
                // right and bottom edges stay visible.
                e.Graphics.FillRectangle(bgBrush,   0, 0, Width - 1, Height - 1);
                e.Graphics.FillRectangle(fillBrush, 0, 0, Width - 1, Height - 1);
                e.Graphics.DrawRectangle(outlinePen,0, 0, Width - 1, Height - 1);

                SizeF textSize = e.Graphics.MeasureString(Text, Font);
                // Center the text horizontally in the box
                float textX = (Width + 1 - textSize.Width) / 2;
            }
            e.Graphics.SmoothingMode = SmoothingMode.Default;
        }

        private ContentAlignment m_textAlign = ContentAlignment.MiddleLeft;
        private const int TextMargins = 2;
    }
}

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A label with a gradient background.
    /// </summary>
    public class GradientLabel : XLabel
    {
        /// <summary>
        /// Only used in TwoColorGradient mode. The single-colour mode uses BackColor instead.
        /// </summary>
        private Color m_gradientStartColor = Color.FromArgb ( 205, 220, 235 );
        private Color m_gradientEndColor = RalsanexColors.WindowBackground;
        private GradientLabelDrawingMode m_drawingMode = GradientLabelDrawingMode.SingleColorGradient;

        private bool m_verticalText = false;
        private bool m_drawCustomBorder = false;
        private Color m_customBorderColor = Color.Black;
        private VerticalTextOrientation m_verticalTextOrientation  = VerticalTextOrientation.BottomToTop;
        private System.ComponentModel.IContainer components;

        public GradientLabel()
        {
            InitializeComponent();
            // Double buffering, together with the off-screen bitmap in DrawBackground, keeps the
            // repaint from flickering.
            SetStyle(ControlStyles.DoubleBuffer, true);
            BackColor = System.Drawing.Color.FromArgb(248, 248, 255);
        }

        /// <summary>
        /// Gets/Sets the starting color of the gradient.
        /// </summary>
        public Color GradientStartColor
        {
            get
            {
                return this.m_gradientStartColor;
            }
            set
            {
                this.m_gradientStartColor = value;
                this.Invalidate ();
            }
        }



        /// <summary>
        /// Gets/Sets the ending color of the gradient.
        /// </summary>
        public Color GradientEndColor
        {
            get
            {
                return this.m_gradientEndColor;
            }
            set
            {
                this.m_gradientEndColor = value;
                this.Invalidate ();
            }
        }

        public GradientLabelDrawingMode DrawingMode
        {
            get
            {
                return this.m_drawingMode;
            }
            set
            {
                this.m_drawingMode = value;
                this.Invalidate ();
            }
        }      

        /// <summary>
        /// Gets/Sets whether a one-pixel border of CustomBorderColor is drawn around the label.
        /// </summary>
        [System.ComponentModel.DefaultValue(false) ]
        public bool DrawCustomBorder
        {
            get
            {
                return this.m_drawCustomBorder;
            }
            set
            {
                this.m_drawCustomBorder = value;
                this.Invalidate ();
            }
        }

        /// <summary>
        /// Gets/Sets the color of the custom border.
        /// </summary>
        public Color CustomBorderColor
        {
            get
            {
                return this.m_customBorderColor;
            }
            set
            {
                this.m_customBorderColor = value;
                this.Invalidate ();
            }
        }

        /// <summary>
        /// Gets/Sets whether to draw the text vertically.
        /// </summary>
        [System.ComponentModel.DefaultValue(false) ]
        public bool VerticalText
        {
            get
            {
                return this.m_verticalText;
            }
            set
            {
                this.m_verticalText = value;
                this.Invalidate ();
            }
        }

        /// <summary>
        /// Gets/Sets the vertical text direction.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof ( VerticalTextOrientation ), "BottomToTop" ) ]
        public VerticalTextOrientation VerticalTextOrientation
        {
            get
            {
                return this.m_verticalTextOrientation;
            }
            set
            {
                this.m_verticalTextOrientation = value;
                this.Invalidate ();
            }
        }

        /// <summary>
        /// Replaces the base background painting completely, so the base BackColor fill is never
        /// drawn.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
                DrawBackground ( e.Graphics );            
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Only vertical text is drawn here. Horizontal text is left to the XLabel base.
            if ( VerticalText )
            {
                DrawRotatedText ( e );            
            }
            else
            {
                base.OnPaint ( e );
            }          
            // The custom border (052's signal structure labels) is drawn over the text, one pixel wide on the edge.
            if ( DrawCustomBorder && Width > 0 && Height > 0 )
            {
                using ( Pen pen = new Pen ( CustomBorderColor ) )
                {
                    e.Graphics.DrawRectangle ( pen, 0, 0, Width - 1, Height - 1 );
                }
            }
        }

        private void DrawBackground ( Graphics g )
        {
            // A Bitmap with zero width or height throws, so a collapsed label skips the
            // background.
            if ( ( this.Width > 0 ) && ( this.Height > 0 ) )
            {
                // Drawn off-screen first and copied in one DrawImage, so the background appears in
                // one step.
                using ( Bitmap buffer = new Bitmap ( Width, Height ) )
                {
                    using ( Graphics graphics = Graphics.FromImage ( buffer ) )
                    {
                        if ( DrawingMode == GradientLabelDrawingMode.TwoColorGradient )
                        {
                            DrawTwoColorGradientBackground ( graphics );
                        }
                        else
                        {
                            DrawSingleColorGradientBackground ( graphics );
                        }                        

                        g.DrawImage ( buffer, this.ClientRectangle );   
                    }
                }
            }
         }

        /// <summary>
        /// Draws the text in a vertical direction.
        /// </summary>
        /// <param name="e">The paint event arguments.</param>
        private void DrawRotatedText(PaintEventArgs e)
        {
            // Measured before the rotation, so sz.Width runs along the control's height once the
            // text is drawn.
            SizeF sz = e.Graphics.MeasureString(Text, Font);

            float x, y;
            // Width and height are swapped because the text is placed in rotated coordinates.
            GetVerticalGetTextLocation(sz, TextAlign, this.ClientRectangle, Padding, out x, out y);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // create transformation matrix
            if (VerticalTextOrientation == VerticalTextOrientation.BottomToTop)
            {
                // Moves the origin to the bottom-left corner, then turns 270 degrees, so text x
                // runs upward and text y runs right.
                e.Graphics.TranslateTransform(0, Height);
                e.Graphics.RotateTransform(270);
            }
            else
            {
                // Moves the origin to the top-right corner, then turns 90 degrees, so text x runs
                // downward and text y runs left.
                e.Graphics.TranslateTransform(Size.Width, 0);
                e.Graphics.RotateTransform(90);
            }

            // draw rotated text
            SolidBrush b = new SolidBrush(this.ForeColor);
            try
            {                
                e.Graphics.DrawString(Text, Font, b, x, y);
            }
            finally
            {                
                if (b != null)
                {
                    b.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns a text origin in rotated space. x runs along bounds.Height and y along
        /// bounds.Width, with the Padding sides applied as named. Example, MiddleCenter: bounds 30
        /// wide and 100 high with text 40x12 give x = 50 - 20 + 1 = 31 and y = 15 - 6 = 9.
        /// </summary>
        public static void GetVerticalGetTextLocation(SizeF sz, ContentAlignment textAlign, Rectangle bounds, Padding textMargins, out float x, out float y)
        {
            x = bounds.X;
            y = bounds.Y;
            int height = bounds.Height;
            int width = bounds.Width;

            switch (textAlign)
            {
                case ContentAlignment.BottomCenter:
                    // height / 2 is an int division. A height of 101 gives 50, not 50.5.
                    x += height / 2 - sz.Width / 2.0f;
                    y += width - sz.Height;
                    y -= textMargins.Bottom;
                    break;
                case ContentAlignment.BottomLeft:
                    y += width - sz.Height;
                    x += textMargins.Left;
                    y -= textMargins.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    x += height - sz.Width; ;
                    x -= textMargins.Right;
                    y += width - sz.Height;
                    y -= textMargins.Bottom;
                    break;
                case ContentAlignment.MiddleCenter:
                    // This case alone divides in float and adds one pixel to x.
                    x += height / 2.0f - sz.Width / 2.0f + 1; ;
                    y += width / 2.0f - sz.Height / 2.0f;
                    break;
                case ContentAlignment.MiddleLeft:
                    y += width / 2 - sz.Height / 2.0f;
                    x += textMargins.Left;
                    break;
                case ContentAlignment.MiddleRight:
                    x += height - sz.Width;
                    y += width / 2 - sz.Height / 2.0f;
                    x -= textMargins.Right;
                    break;
                case ContentAlignment.TopCenter:
                    x += height / 2 - sz.Width / 2.0f;
                    y += textMargins.Top;
                    break;
                case ContentAlignment.TopRight:
                    x += height - sz.Width;
                    x -= textMargins.Right;
                    y += textMargins.Top;
                    break;
                case ContentAlignment.TopLeft:
                default:
                    x += textMargins.Left;
                    y += textMargins.Top;
                    break;
            }
        }

        /// <summary>
        /// Draws the single color gradient background; derived classes can override it to provide custom drawing routines.
        /// </summary>
        /// <param name="g">The Graphics context to draw on.</param>
        protected virtual void DrawSingleColorGradientBackground(Graphics g)
        {
            // A disabled label gets a fixed light-grey base regardless of BackColor.
            Color c = Enabled ? BackColor : Color.FromArgb(234, 234, 234);

            Brush b = new SolidBrush(c);
            Rectangle r = ClientRectangle;
            g.FillRectangle(b, r);

            Color gradientStart = Color.FromArgb(127, Color.White);
            Color gradientEnd = Color.FromArgb(63, Color.Black);

            // we will fake a gradient using one linear gradient and using the interpolation color blend
            ColorBlend colorBlend = new ColorBlend(3);
            colorBlend.Colors[0] = gradientStart;
            colorBlend.Colors[1] = Color.FromArgb(0, c);
            colorBlend.Colors[2] = gradientEnd;
            colorBlend.Positions[0] = 0.0f;
            colorBlend.Positions[1] = 0.5f;
            colorBlend.Positions[2] = 1;

            Pen p;
 

            
            // this gradient paints the white shine at the top and at the left sides, 
            // our blend overrides the color that is defined here later
            LinearGradientBrush lgb = new LinearGradientBrush(r, gradientStart, gradientEnd, LinearGradientMode.ForwardDiagonal);

            // apply custom defined color blend to paint the badge like effect
            lgb.InterpolationColors = colorBlend;

            // using the custom gradient creates the low relief effect
            g.FillRectangle(lgb, r);

            // draw a 3D rect around the window
            p = new Pen(Color.FromArgb(127, Color.White), 1);
            // Inner highlight inset one pixel, matching the raised button.
            Rectangle modiRect = new Rectangle(r.X + 1, r.Y + 1, r.Width - 3, r.Height);
            g.DrawRectangle(p, modiRect);
            p.Dispose();

            // this outlines the widget and gives the custom high emboss impression
            p = new Pen(SystemColors.ControlDarkDark, 1);

            lgb.Dispose();
         
            // Keeps the right and bottom border lines inside the client area, since DrawRectangle
            // is inclusive of X+Width and Y+Height.
            r.Height -= 1;
            r.Width -= 1;

            g.DrawRectangle(p, r);

            // draws the focus rectangle around the widget            
            if (Focused && ShowFocusCues)
            {
                r.Inflate(-3, -3);
                ControlPaint.DrawFocusRectangle(g, r);
            }

            p.Dispose();
            b.Dispose();
        }


        private void DrawTwoColorGradientBackground(Graphics graphics )
        {
            // Cleared first so any transparency in the gradient colours shows over white, not over
            // leftover bitmap pixels.
            graphics.Clear ( Color.White );

            Rectangle r = new Rectangle ( 0, 0, this.Width, this.Height );            
            Color startColor = this.GradientStartColor;
            Color endColor = this.GradientEndColor;

            // Horizontal: GradientStartColor at the left edge and GradientEndColor at the right
            // edge.
            Brush b = new LinearGradientBrush(r, startColor, endColor, LinearGradientMode.Horizontal);
            
            graphics.FillRectangle(b, r);

            b.Dispose();
        }
        
        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and disposed only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }

    /// <summary>
    /// The vertical text orientation of the VerticalGradientLabel ( 270 or 90 ).
    /// </summary>
    public enum VerticalTextOrientation
    {
        /// <summary>
        /// Indictes to draw the text from the bottom to the top.
        /// </summary>
        BottomToTop,

        /// <summary>
        /// Indicates to draw the text from the top to the bottom.
        /// </summary>
        TopToBottom
    };
}

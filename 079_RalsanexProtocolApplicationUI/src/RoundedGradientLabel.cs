/*
 * A Label that paints itself into an off-screen bitmap. It draws a rounded rectangle filled with
 * LabelBackColor under a vertical light-to-dark gradient, then the image, then the text, and
 * copies the bitmap to the screen. DrawCorners chooses which corners are rounded and
 * LabelBorderStyle sets the border width. Image and text placement follow ImageAlign and
 * TextAlign, offset by the two margin settings. The colour, style and corner setters repaint only
 * when the value changes, while the margin setters always repaint; the control never takes focus.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;
namespace Ralsanex.Protocol.Application.UI
{
    public class RoundedGradientLabel : Label
	{
		private LabelBorderStyle m_labelBorderStyle;
		private IContainer components;
		private Margins m_imageMargins = new Margins(0, 0, 0, 0);
		private Margins m_textMargins = new Margins(0, 0, 0, 0);
		private Color m_labelBackColor = RalsanexColors.PanelStripBackColor;
		private Color m_labelBorderColor = RalsanexColors.BorderColor;
        private Corners m_drawCorners = Corners.All;

        public RoundedGradientLabel()
        {
            // DoubleBuffer with AllPaintingInWmPaint skips the separate background erase, so all
            // drawing goes through OnPaint without flicker.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, false);
			// Runs after the styles are set and makes MiddleCenter the default for both the text
			// and the image.
			InitializeComponent();
			TabStop = false;
		}

		/// <summary>
		/// In DrawImage, Left and Top move the image right and down, while Right and Bottom move it
		/// left and up.
		/// </summary>
		[Category("Appearance"), Description("Gets/Sets the margins to apply to the image on the label."), DefaultValue(typeof(Margins), "0, 0, 0, 0")]
		public Margins ImageMargins
		{
			get
			{
				return m_imageMargins;
			}
			set
			{
				m_imageMargins = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Each margin shrinks the rectangle the text is laid out in, from its own side.
		/// </summary>
		[Category("Appearance"), Description("Gets/Sets the margins to apply to the text on the label."), DefaultValue(typeof(Margins), "0, 0, 0, 0")]
		public Margins TextMargins
		{
			get
			{
				return m_textMargins;
			}
			set
			{
				m_textMargins = value;
				Invalidate();
			}
		}

		[Category(("Appearance")), Description("Gets or sets a value indicating the style of the label border."), DefaultValue(typeof(LabelBorderStyle), "Normal")]
		public LabelBorderStyle LabelBorderStyle
		{
			get
			{
				return m_labelBorderStyle;
			}
			set
			{
				if (m_labelBorderStyle != value)
				{
					m_labelBorderStyle = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance"), Description("Gets or sets the color of the label back color ."), DefaultValue(typeof(Color), "219, 219, 219")]
		public Color LabelBackColor
		{
			get
			{
				return m_labelBackColor;
			}
			set
			{
				if (m_labelBackColor != value)
				{
					m_labelBackColor = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance"), Description("Gets or sets the color of the label border color."), DefaultValue(typeof(Color), "139, 179, 218")]
		public Color LabelBorderColor
		{
			get
			{
				return m_labelBorderColor;
			}
			set
			{
				if (m_labelBorderColor != value)
				{
					m_labelBorderColor = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance"), Description("Gets or sets the DrawCorners mode of the label ."), DefaultValue(typeof(Corners), "Corners.All")]
		public Corners DrawCorners
		{
			get
			{
				return m_drawCorners;
			}
			set
			{
				if (m_drawCorners != value)
				{
					m_drawCorners = value;
					Invalidate();
				}
			}
		}

        protected override void OnPaint(PaintEventArgs e)
        {
			// A hidden label draws nothing, not even the background.
			if (!Visible)
			{
				return;
			}
			// The bitmap is sized to the control, and the Bitmap constructor throws if the width
			// or height is zero.
			using (Bitmap bitmap = new Bitmap(Width, Height))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					// The order sets the layering: frame first, then the image, with the text
					// drawn on top.
					DrawLabel(graphics);
					DrawImage(graphics);
					DrawText(graphics);
					e.Graphics.DrawImage(bitmap, 0, 0);
				}
			}
		}

		private void DrawLabel(Graphics g)
		{
			using (Brush labelBrush = GetLabelBrush())
			{
				using (Brush labelBackBrush = new SolidBrush(m_labelBackColor))
				{
					using (Pen labelBorderPen = GetLabelBorderPen())
					{
						Rectangle frame = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);
						const int ROUND_RADIUS = 12;
						// Radius 12, applied only to the corners named by DrawCorners; the path is
						// disposed by hand after drawing.
						GraphicsPath roundedRectangle = GraphicsHelper2D.GetRoundRectangle(frame, ROUND_RADIUS, m_drawCorners);

                        g.SmoothingMode = SmoothingMode.AntiAlias;
						// The solid fill comes first because the gradient is clear at its middle
						// stop and semi-transparent elsewhere; it tints this base rather than
						// replacing it.
						g.FillPath(labelBackBrush, roundedRectangle);
						g.FillPath(labelBrush, roundedRectangle);
						g.DrawPath(labelBorderPen, roundedRectangle);
						roundedRectangle.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Solid gives width 1.5, SolidDouble gives 2.5, and any other style gives the default
		/// 1-pixel pen.
		/// </summary>
		private Pen GetLabelBorderPen()
		{
			LabelBorderStyle labelBorderStyle = m_labelBorderStyle;
			Color labelBorderColor = m_labelBorderColor;
			switch (labelBorderStyle)
			{
				case LabelBorderStyle.Solid:
					return new Pen(labelBorderColor, 1.5f);
				case LabelBorderStyle.SolidDouble:
					return new Pen(labelBorderColor, 2.5f);
				default:
					return new Pen(labelBorderColor);
			}
		}

		/// <summary>
		/// Blends from half-opaque white at the top to clear at the middle to faint black at the
		/// bottom; the caller disposes the brush.
		/// </summary>
		private Brush GetLabelBrush()
		{
			Rectangle frame = new Rectangle(0, 0, Width, Height);
			Color ctrlBkColor = m_labelBackColor;
			Color ctrlLightHighlight = Color.FromArgb(127, Color.White);
			Color ctrlDarkShadow = Color.FromArgb(63, Color.Black);
			var colorBlend = new ColorBlend(3);
			colorBlend.Colors[0] = ctrlLightHighlight;
			colorBlend.Colors[1] = Color.FromArgb(0, ctrlBkColor);
			colorBlend.Colors[2] = ctrlDarkShadow;
			colorBlend.Positions = new[] { 0.0F, 0.5F, 1.0F };
			var gradientBrush = new LinearGradientBrush(frame, ctrlLightHighlight, ctrlDarkShadow, LinearGradientMode.Vertical)
            {
				InterpolationColors = colorBlend
			};
			return gradientBrush;
		}

		private void DrawText(Graphics g)
		{
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			var sFormat = new StringFormat();
			// Left and Top map to Near, Center and Middle to Center, and Right and Bottom to Far;
			// any other value falls back to top-left.
			switch (TextAlign)
			{
				case ContentAlignment.BottomCenter:
					sFormat.Alignment = StringAlignment.Center;
					sFormat.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomLeft:
					sFormat.Alignment = StringAlignment.Near;
					sFormat.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					sFormat.Alignment = StringAlignment.Far;
					sFormat.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.MiddleCenter:
					sFormat.Alignment = StringAlignment.Center;
					sFormat.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleLeft:
					sFormat.Alignment = StringAlignment.Near;
					sFormat.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
					sFormat.Alignment = StringAlignment.Far;
					sFormat.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.TopCenter:
					sFormat.Alignment = StringAlignment.Center;
					sFormat.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopLeft:
					sFormat.Alignment = StringAlignment.Near;
					sFormat.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					sFormat.Alignment = StringAlignment.Far;
					sFormat.LineAlignment = StringAlignment.Near;
					break;
				default:
					sFormat.Alignment = StringAlignment.Near;
					sFormat.LineAlignment = StringAlignment.Near;
					break;
			}
			// Width and height subtract both margins on their axis, so with Left 10 and Right 5
			// on a 100-wide label the text box runs from 10 to 95.
			RectangleF drawArea = new RectangleF(ClientRectangle.X + m_textMargins.Left, 
                ClientRectangle.Y + m_textMargins.Top, 
                ClientRectangle.Width - m_textMargins.Left - m_textMargins.Right, 
                ClientRectangle.Height - m_textMargins.Top - m_textMargins.Bottom);

			// An enabled label uses ForeColor. A disabled one is drawn by
			// ControlPaint.DrawStringDisabled and ignores ForeColor.
			if (Enabled)
			{
				Brush foreBrush = new SolidBrush(ForeColor);
				g.DrawString(Text, Font, foreBrush, drawArea, sFormat);
				foreBrush.Dispose();
            }
			else
			{
				ControlPaint.DrawStringDisabled(g, Text, Font, SystemColors.ControlLightLight, drawArea, sFormat);
			}
			sFormat.Dispose();
		}

		private void DrawImage(Graphics g)
		{
			// Without an image, only the frame and text are drawn.
			if (Image == null)
			{
				return;
			}
			float x;
			float y;
			switch (ImageAlign)
			{
				case ContentAlignment.BottomCenter:
					// The halves use integer division before conversion to float: Width 101 and
					// image width 20 give 50 - 10 = 40.
					x = Width / 2 - Image.Width / 2;
					y = Height - Image.Height;
					break;
				case ContentAlignment.BottomLeft:
					x = 0f;
					y = Height - Image.Height;
					break;
				case ContentAlignment.BottomRight:
					x = Width - Image.Width;
					y = Height - Image.Height;
					break;
				case ContentAlignment.MiddleCenter:
					x = Width / 2 - Image.Width / 2;
					y = Height / 2 - Image.Height / 2;
					break;
				case ContentAlignment.MiddleLeft:
					x = 0f;
					y = Height / 2 - Image.Height / 2;
					break;
				case ContentAlignment.MiddleRight:
					x = Width - Image.Width;
					y = Height / 2 - Image.Height / 2;
					break;
				case ContentAlignment.TopCenter:
					x = Width / 2 - Image.Width / 2;
					y = 0f;
					break;
				case ContentAlignment.TopLeft:
					x = 0f;
					y = 0f;
					break;
				case ContentAlignment.TopRight:
					x = Width - Image.Width;
					y = 0f;
					break;
				default:
					x = 0f;
					y = 0f;
					break;
			}
			// The margins are applied after alignment: MiddleLeft with Left 4 and Right 0 puts the
			// image at x = 4.
			var newLocation = new Point((int)x + ImageMargins.Left - ImageMargins.Right, (int)y + ImageMargins.Top - ImageMargins.Bottom);
			// An enabled image is drawn at its natural size; a disabled one is drawn greyed by
			// ControlPaint.DrawImageDisabled.
			if (Enabled)
			{
				g.DrawImage(Image, new Rectangle(newLocation.X, newLocation.Y, Image.Width, Image.Height));
				return;
			}
			ControlPaint.DrawImageDisabled(g, Image, newLocation.X, newLocation.Y, Color.FromArgb(50, SystemColors.ControlLightLight));
		}

        protected override void Dispose(bool disposing)
        {
            // Only on an explicit Dispose; the container is released before the base Label
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			TextAlign = ContentAlignment.MiddleCenter;
			ImageAlign = ContentAlignment.MiddleCenter;
		}
	}
}

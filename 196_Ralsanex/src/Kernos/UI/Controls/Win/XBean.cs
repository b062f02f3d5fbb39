/*
 * A custom-painted control that draws one of three shapes chosen by BeanType: a rounded pill, a
 * trapezoid narrowing to the right (Multiplexer), or one widening to the right (Demultiplexer).
 * Each property setter stores its value and invalidates only on change, and OnPaint dispatches to
 * the draw method for the current type. Each draw method clears the background and sets the
 * control's Region to the outer shape. It then optionally fills that shape with the glow colour,
 * fills an inset shape with a vertical gradient from BeanColor to white, and overlays a
 * translucent white highlight. Text is drawn last through DrawText.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	public class XBean : System.Windows.Forms.Control
	{
		private System.ComponentModel.Container components = null;
		private bool m_lightenUp = false;
		private Color m_beanColor = Color.SteelBlue;
		private Color m_glowColor = Color.Yellow;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;
		private XBeanType m_beanType = XBeanType.GellyBean;

		public XBean()
		{
			InitializeComponent();
			ControlStyles cs = ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer|
				ControlStyles.UserPaint | ControlStyles.ResizeRedraw;
			this.SetStyle(cs, true);
			this.Size = new Size(128, 32);

		}

		#region Public Properties

		/// <summary>
		/// Gets or sets the kind of item to draw.
		/// </summary>
		[Category("Appearance"), Browsable(true), DefaultValue(XBeanType.GellyBean), Description("Gets or sets the kind of item to draw.")]
		public XBeanType BeanType
		{
			get
			{
				return m_beanType;
			}
			set
			{
				if(value != m_beanType)
				{
					m_beanType = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Turns on or off the glowing light around the bean.
		/// </summary>
		[Description("Turns on or off the glowing light around the bean."), DefaultValue(false)]
		public bool LightenUp
		{
			get
			{
				return m_lightenUp;
			}
			set
			{
				if(value != m_lightenUp)
				{
					m_lightenUp = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the color of the bean.
		/// </summary>
		[Description("Gets or sets the color of the bean.")]
		public Color BeanColor
		{
			get
			{
				return m_beanColor;
			}
			set
			{
				if(m_beanColor != value)
				{
					m_beanColor = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the glowing color when LightenUp is set to true.
		/// </summary>
		[Description("Gets or sets the glowing color when LightenUp is set to true.")]
		public Color  GlowColor 
		{
			get
			{
				return m_glowColor;
			}
			set
			{
				if(value != m_glowColor)
				{
					m_glowColor = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// The alignment of the text that is displayed on the control.
		/// </summary>
		[Description("The alignment of the text that is displayed on the control.")]
		public ContentAlignment TextAlign
		{
			get
			{
				return m_textAlign;
			}
			set
			{
				if(value != m_textAlign)
				{
					m_textAlign = value;
					Invalidate();
				}
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Draw methods

		protected override void OnPaint(PaintEventArgs pe)
		{			
			// A BeanType value not listed here draws nothing.
			switch(m_beanType)
			{
				case XBeanType.GellyBean:
					DrawGellyBean(pe.Graphics);
					break;
				case XBeanType.Multiplexer:
					DrawMuxBean(pe.Graphics);
					break;
				case XBeanType.Demultiplexer:
					DrawDemuxBean(pe.Graphics);
					break;
			}
		}

		/// <summary>
		/// The outer pill is two semicircles of diameter min, the smaller client side, joined by
		/// top and bottom lines. Example: a 128x32 control gives maxX 127, maxY 31 and min 31, so
		/// the arcs span x 0..31 and 96..127.
		/// </summary>
		internal void DrawGellyBean(Graphics g)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.Clear(this.BackColor);
			Rectangle rectBean = new Rectangle(0,0,ClientSize.Width - 1, ClientSize.Height - 1);
			
			int maxY = ClientSize.Height - 1;
			int maxX = ClientSize.Width - 1;
			int min = maxX < maxY ? maxX : maxY;
			
			GraphicsPath path = new GraphicsPath();

			path.StartFigure();
			path.AddArc(0, 0, min, min, 90, 180);
			path.AddLine(min/2, 0,  maxX - min/2, 0);
			path.AddArc(maxX - min, 0, min, min, 270, 180);
			path.AddLine(min/2, maxY, maxX - min/2 , maxY);
			path.CloseFigure();

			// Setting Region on each paint clips the control's window to the pill, so the area
			// outside the shape is not part of the control.
			this.Region = new Region(path);

			if(m_lightenUp)
				using(SolidBrush glow = new SolidBrush(m_glowColor))
					g.FillPath(glow, path);

			path.Dispose();
			path = new GraphicsPath();

			// The body is inset 3 pixels: the diameter shrinks by 6, and the right and bottom
			// limits shrink, so a ring of the glow fill stays visible around the body.
			min = min - 6;
			maxX -= 4;
			maxY -= 6;

			path.StartFigure();
			path.AddArc(3, 3, min, min, 90, 180);
			path.AddLine(min/2 + 3, 3, maxX - min/2, 3);
			path.AddArc(maxX - min, 3, min, min, 270, 180);
			path.AddLine(min/2 + 3, 3 + maxY , maxX - min/2 , 3 + maxY);
			path.CloseFigure();

			LinearGradientMode gMode = LinearGradientMode.Vertical;
			// The gradient runs top to bottom from BeanColor to white over the body's bounds.
			LinearGradientBrush b = new LinearGradientBrush(new Rectangle(3, 3, maxX, maxY+1), m_beanColor, Color.White, gMode);
			g.FillPath(b, path);

			// The outline uses BeanColor at alpha 200, so it blends slightly with the gradient.
			using(Pen pen = new Pen(Color.FromArgb(200,m_beanColor), 1))
				g.DrawPath(pen, path);

			// The highlight is a smaller pill across the top of the body, starting at y 6, whose
			// end caps have a diameter equal to its height. With the 128x32 example the body's
			// maxY is 25, so the height is 12 and the caps are centred near x 15 and x 113.
			int x1 = 3 + min/2;
			int x2 = ClientSize.Width - 3 - min /2;
			int y = 6;
			int height = maxY/2;
			int heightsmall = height/2;

			path.Dispose();
			path = new GraphicsPath();
			path.StartFigure();
			path.AddArc(x1 - heightsmall, y, heightsmall*2, heightsmall*2, 90, 180);
			path.AddLine(x1, y, x2, y);
			path.AddArc(x2 - heightsmall, y, heightsmall*2, heightsmall*2, 270, 180);
			path.AddLine(x1, y + height, x2, y + height);
			path.CloseFigure();

			// White at alpha 96 lets the gradient show through as a gloss.
			using(SolidBrush gloss = new SolidBrush(Color.FromArgb(96,Color.White)))
				g.FillPath(gloss, path);

			// Text is drawn after the body and highlight so it sits above them.
			DrawText(g);
			
			path.Dispose();
			b.Dispose();			
		}

		/// <summary>
		/// Multiplexer shape: the left edge spans the full height and the right edge the middle
		/// third. For example, height 30 puts the right edge at y 9 to 19.
		/// </summary>
		internal void DrawMuxBean(Graphics g)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.Clear(this.BackColor);

			int height = this.ClientRectangle.Height;
			int width = this.ClientRectangle.Width;
			
			GraphicsPath path = new GraphicsPath();
			//0,0 -- W-1,z -- W-1,2z -- 0,h-1
			
			#region Inner area
			path.StartFigure();
			path.AddLine(0,0,width-1,height/3-1);
			path.AddLine(width-1,height/3-1, width-1, 2*height/3-1);
			path.AddLine(width-1,2*height/3-1, 0, height-1);
			path.CloseFigure();

			this.Region = new Region(path);

			if(m_lightenUp)
				using(SolidBrush glow = new SolidBrush(m_glowColor))
					g.FillPath(glow, path);
			#endregion

			#region Outer shell
			//0,0 -- W-1,z -- W-1,2z -- 0,h-1
			width = width - 4;
			// The body is inset 2 pixels. With height 30 it runs from (2,3) to the right edge at y
			// 11..17 and back to (2,26).
			int newHeight = height/3-4;
			int subBottomHeight = height-4;
			const int beanX = 2;
			const int beanY = 2;
			path.Dispose();
			path = new GraphicsPath();
			path.StartFigure();
			path.AddLine(beanX,beanY+1,beanX+width-1,beanY+height/3-1);
			path.AddLine(beanX+width-1,beanY+height/3-1, beanX+width-1, beanY+height/3+newHeight-1);
			path.AddLine(beanX+width-1,beanY+height/3+newHeight-1, beanX, beanY+subBottomHeight-2);
			path.CloseFigure();
			
			LinearGradientMode gMode = LinearGradientMode.Vertical;
			// The gradient rectangle covers the full control height plus one, so the fade to white
			// spans the whole shape.
			LinearGradientBrush b = new LinearGradientBrush(new Rectangle(beanX, beanY, width, height+1), m_beanColor, Color.White, gMode);
			
			g.FillPath(b, path);

			using(Pen pen = new Pen(m_beanColor, 1))
				g.DrawPath(pen, path);
			#endregion

			#region Inner highlight
			path.Dispose();
			path = new GraphicsPath();
			path.StartFigure();
			// The highlight follows the body outline shifted by one pixel, but its right-edge
			// length and left end use a third of the shrunk heights. With height 30, its left edge
			// covers y 4 to 9 and its right edge y 12 to 13.
			width = width - 2;
			newHeight = newHeight - 2;
			subBottomHeight = subBottomHeight -2;
			int i_x = beanX + 1;
			int i_y = beanY + 1;
			path.AddLine(i_x,i_y+1,i_x+width-1,i_y+height/3-1);
			path.AddLine(i_x+width-1,i_y+height/3-1, i_x+width-1, i_y+height/3+newHeight/3-1);
			path.AddLine(i_x+width-1,i_y+height/3+newHeight/3-1, i_x, i_y+subBottomHeight/3-2);
			path.CloseFigure();
			using(SolidBrush gloss = new SolidBrush(Color.FromArgb(96,Color.White)))
				g.FillPath(gloss, path);
			#endregion

			#region Text
			DrawText(g);
			#endregion

			path.Dispose();
			b.Dispose();
		}

		/// <summary>
		/// Mirror of the multiplexer: the left edge is the middle third and the right edge spans
		/// the full height. For example, height 30 puts the left edge at y 9 to 19.
		/// </summary>
		internal void DrawDemuxBean(Graphics g)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.Clear(this.BackColor);

			int height = this.ClientRectangle.Height;
			int width = this.ClientRectangle.Width;
			
			GraphicsPath path = new GraphicsPath();
			//0,z -- W-1,0 -- W-1,H  -- 0,2z
			
			#region Inner area
			path.StartFigure();
			path.AddLine(0, height/3-1, width-1 ,0);
			path.AddLine(width-1,0, width-1, height-1);
			path.AddLine(width-1, height-1, 0, 2*height/3-1);
			path.CloseFigure();

			this.Region = new Region(path);

			if(m_lightenUp)
				using(SolidBrush glow = new SolidBrush(m_glowColor))
					g.FillPath(glow, path);
			#endregion

			#region Outer shell
			width = width - 4;
			// With height 30, the inset body has its left edge at y 11..17 and its right edge at y
			// 3..26.
			int newHeight = height/3-4;
			int subBottomHeight = height-4;
			const int beanX = 2;
			const int beanY = 2;
			path.Dispose();
			path = new GraphicsPath();
			path.StartFigure();
			path.AddLine(beanX,beanY+height/3-1,beanX+width-1,beanY+1);
			path.AddLine(beanX+width-1,beanY+1, beanX+width-1, beanY+subBottomHeight-2);
			path.AddLine(beanX+width-1,beanY+subBottomHeight-2, beanX, beanY+height/3+newHeight-1);
			path.CloseFigure();
			
			LinearGradientMode gMode = LinearGradientMode.Vertical;
			LinearGradientBrush b = new LinearGradientBrush(new Rectangle(beanX, beanY, width, height+1), m_beanColor, Color.White, gMode);
			
			g.FillPath(b, path);

			using(Pen pen = new Pen(m_beanColor, 1))
				g.DrawPath(pen, path);
			#endregion

			#region Inner highlight
			path.Dispose();
			path = new GraphicsPath();
			path.StartFigure();
			// Same third-height cut as in the multiplexer. With height 30, the highlight's right
			// edge covers y 4 to 9 and its left edge y 12 to 13.
			width = width - 2;
			newHeight = newHeight - 2;
			subBottomHeight = subBottomHeight -2;
			int i_x = beanX + 1;
			int i_y = beanY + 1;
			path.AddLine(i_x,i_y+height/3-1,i_x+width-1,i_y+1);
			path.AddLine(i_x+width-1,i_y+1, i_x+width-1, i_y+subBottomHeight/3-2);
			path.AddLine(i_x+width-1,i_y+subBottomHeight/3-2, i_x, i_y+height/3+newHeight/3-1);
			path.CloseFigure();
			using(SolidBrush gloss = new SolidBrush(Color.FromArgb(96,Color.White)))
				g.FillPath(gloss, path);
			#endregion

			#region Text
			DrawText(g);
			#endregion

			path.Dispose();
			b.Dispose();
		}

		/// <summary>
		/// Paints the text on the display using the given graphics object.
		/// </summary>
		/// <param name="oGraphics">The graphics object used to paint the display.</param>
		private void DrawText(Graphics oGraphics)
		{
			oGraphics.TextRenderingHint = TextRenderingHint.SystemDefault;

			StringFormat sf = new StringFormat();
			// Each ContentAlignment is mapped to a horizontal and a vertical StringAlignment.
			// TopLeft and any unlisted value fall to Near/Near.
			switch (m_textAlign)
			{
				case ContentAlignment.MiddleLeft:
					sf.Alignment = StringAlignment.Near;
					sf.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.TopCenter:
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.MiddleCenter:
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.BottomLeft:
					sf.Alignment = StringAlignment.Near;
					sf.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomCenter:
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					sf.Alignment = StringAlignment.Far;
					sf.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.TopRight:
					sf.Alignment = StringAlignment.Far;
					sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.MiddleRight:
					sf.Alignment = StringAlignment.Far;
					sf.LineAlignment = StringAlignment.Center;
					break;
				default:
					sf.Alignment = StringAlignment.Near;
					sf.LineAlignment = StringAlignment.Near;
					break;
			}

			// Text is laid out in the client area inset 6 pixels on every side.
			RectangleF r = new RectangleF(6, 6, this.ClientSize.Width-12, this.ClientSize.Height-12);
			// A disabled control draws the text in the system's disabled style instead of
			// ForeColor.
			if (Enabled)
				using(SolidBrush textBrush = new SolidBrush(ForeColor))
					oGraphics.DrawString(Text, Font, textBrush, r, sf);
			else
				ControlPaint.DrawStringDisabled(oGraphics, Text, Font, SystemColors.ControlLightLight, r, sf);

			sf.Dispose();

		}
		#endregion

		/// <summary>
		/// The control paints Text itself, so a text change has to trigger a repaint.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			this.Invalidate();
			base.OnTextChanged (e);
		}
	}
}

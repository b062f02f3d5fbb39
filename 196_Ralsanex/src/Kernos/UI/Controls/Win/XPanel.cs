/*
 * A panel that paints its own border, an optional image and its Text into an off-screen bitmap,
 * which OnPaint then copies to the screen. Each appearance property stores its value and calls
 * Invalidate, so the next OnPaint reads the fields afresh. DrawImage and DrawText each work from
 * those fields and the current size. The painting order is border, then image, then text, so text
 * lands on top of the image. ImageMargins shifts the image and TextMargins shrinks the text box,
 * and both are read again on every paint.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	public class XPanel : System.Windows.Forms.Panel
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// OnPaint passes any value other than Flat to ControlPaint.DrawBorder3D; Flat instead
		/// draws a one-pixel rectangle in m_flatBorderColor.
		/// </summary>
		private Border3DStyle		m_PanelBorder	= Border3DStyle.Adjust;
		private System.Drawing.Color m_flatBorderColor = SystemColors.ControlDarkDark;
		/// <summary>
		/// DrawImage reads this as an offset, Left minus Right across and Top minus Bottom down,
		/// not as a shrink of the area.
		/// </summary>
		private System.Drawing.Printing.Margins m_ImageMargins = new System.Drawing.Printing.Margins(0,0,0,0);
		/// <summary>
		/// DrawText reads this to inset the text rectangle on all four sides.
		/// </summary>
		private System.Drawing.Printing.Margins m_TextMargins = new System.Drawing.Printing.Margins(0,0,0,0);

		//image variables
		private Image				m_image			= null;
		private ContentAlignment	m_imageAlign	= ContentAlignment.MiddleCenter;
		private ContentAlignment	m_textAlign		= ContentAlignment.MiddleCenter;

		public XPanel()
		{
			InitializeComponent();
			m_PanelBorder	= Border3DStyle.Adjust;

			// UserPaint with AllPaintingInWmPaint leaves all drawing to OnPaint, and ResizeRedraw
			// repaints on every resize so the alignment math is rerun for the new size.
			ControlStyles cs = ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer |
				ControlStyles.ResizeRedraw |
				ControlStyles.UserPaint;
			SetStyle(cs, true);
		}

		#region "Properties"

		[
		Category("Appearance"),
		Description("Gets or sets the image to draw on the panel.")
		]
		public Image Image
		{
			get { return m_image; }
			// Like the other properties, this setter calls Invalidate so a new image is shown.
			set
			{
				m_image = value;
				Invalidate();
			}
		}

		[
		Category("Appearance"),
		Description("Gets or sets the position of the image.")
		]
		public ContentAlignment ImageAlign
		{
			get { return m_imageAlign; }
			set
			{
				if( value != m_imageAlign )
				{
					m_imageAlign = value;
					Invalidate();
				}
			}
		}

		[
		Category("Appearance"),
		Description("Gets or sets the position of the text.")
		]
		public ContentAlignment TextAlign
		{
			get { return m_textAlign; }
			set
			{
				if( value != m_textAlign )
				{
					m_textAlign = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the margin applied to the image.
		/// </summary>
		[
		Category("Appearance"),
		Description("Gets/Sets the margin to apply to the image on the panel.")
		]
		public System.Drawing.Printing.Margins ImageMargins 
		{
			get{ return this.m_ImageMargins; }
			// Invalidate runs only on assignment; changing a field of the returned Margins object
			// shows only when something else causes a repaint.
			set{ this.m_ImageMargins = value; Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the margin applied to the text.
		/// </summary>
		[
		Category("Appearance"),
		Description("Gets/Sets the margin to apply to the text on the panel.")
		]
		public System.Drawing.Printing.Margins TextMargins 
		{
			get{ return this.m_TextMargins; }
			set{ this.m_TextMargins = value; Invalidate(); }
		}

		#endregion

		#region "Base class overrides"
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is created in InitializeComponent and is released only on an explicit
			// Dispose call, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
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

		#region Control events
		/// <summary>
		/// On paint method
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			pe.Graphics.Clear(BackColor);

			// The whole frame is composed in this bitmap, sized to the client area, and then
			// copied in one DrawImageUnscaled call.
			Bitmap bufferImage = new Bitmap(ClientSize.Width, ClientSize.Height);
			Graphics bufferGraphics = Graphics.FromImage(bufferImage);

			//clear graphics
			bufferGraphics.Clear(BackColor);

			if( m_PanelBorder == Border3DStyle.Flat)
			{
				using (Pen borderPen = new Pen( m_flatBorderColor, 1.0f))
				{
					// A rectangle drawn with a one-pixel pen covers width plus one pixels, so
					// subtracting 1 keeps the right and bottom edges inside the client area.
					bufferGraphics.DrawRectangle(borderPen, 0, 0, this.ClientRectangle.Width - 1,  this.ClientRectangle.Height - 1);
				}
			}
			else
			{
				Rectangle r	= new Rectangle(0,0,ClientSize.Width, ClientSize.Height);
				ControlPaint.DrawBorder3D(bufferGraphics, r, m_PanelBorder);
			}

			//draw image on pane
			if (m_image != null )
			{
				DrawImage(bufferGraphics);
			}

			//draw text on pane
			if (this.Text.Length > 0)
			{
				// When Text is empty this call is skipped, so no StringFormat is built.
				DrawText(bufferGraphics);
			}

			//render background to control
			pe.Graphics.DrawImageUnscaled(bufferImage, 0, 0, bufferImage.Width, bufferImage.Height);

			//dispose of buffer objects
			bufferImage.Dispose();
			bufferGraphics.Dispose();
		}

		#endregion
		#endregion

		#region "Implementation"
		private void DrawImage(Graphics oGraphics)
		{
			float x = 0;
			float y = 0;

			// Positions use the control's Width and Height with integer division; a 101-pixel-wide
			// panel and a 20-pixel image give x = 50 - 10 = 40. TopLeft has no case and falls to
			// the default of 0,0.
			switch ( m_imageAlign ) 
			{
				case ContentAlignment.MiddleCenter:
					x = (this.Width /2) - (this.Image.Width /2);
					y = (this.Height/2) - (this.Image.Height/2); 
					break;
				case ContentAlignment.MiddleLeft:
					x = 0;
					y = (this.Height/2) - (this.Image.Height/2); 
					break;
				case ContentAlignment.TopCenter:
					x = (this.Width /2) - (this.Image.Width /2);
					y = 0; 
					break;
				case ContentAlignment.TopRight:
					y = 0; 
					x = x = (this.Width) - (this.Image.Width); 
					break;
				case ContentAlignment.BottomCenter:
					x = (this.Width /2) - (this.Image.Width /2);
					y = (this.Height) - this.Image.Height;
					break;
				case ContentAlignment.BottomLeft:
					x = 0;
					y = (this.Height) - this.Image.Height;
					break;
				case ContentAlignment.BottomRight:
					x = (this.Width) - (this.Image.Width);
					y = (this.Height) - this.Image.Height;
					break;
				case ContentAlignment.MiddleRight:
					x = (this.Width) - (this.Image.Width);
					y = (this.Height/2) - (this.Image.Height/2);
					break;
				default:
					x = 0;
					y = 0;
					break;
			}

			// Margins move the image rather than clip it: Left 4 with Right 0 shifts it 4 pixels
			// right, while Left 0 with Right 4 shifts it 4 pixels left. One extra pixel is always
			// added to y.
			Point p = new Point( ( int )x + m_ImageMargins.Left - m_ImageMargins.Right, ( int )y + m_ImageMargins.Top - m_ImageMargins.Bottom + 1);			

			if( base.Enabled )
			{
				oGraphics.DrawImage( m_image, p );
			}
			else
			{
				// A disabled panel draws a greyed image through ControlPaint, with
				// ControlLightLight at alpha 50 as the background colour.
				ControlPaint.DrawImageDisabled( oGraphics, m_image, p.X, p.Y, Color.FromArgb( 50, SystemColors.ControlLightLight ) );
			}
		}

		private void DrawText( Graphics oGraphics )
		{
			oGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

			//setup the text layout
			StringFormat sf = new StringFormat();
			// Maps the nine-way alignment onto horizontal Alignment and vertical LineAlignment;
			// TopLeft hits the default, which is Near on both axes.
			switch ( this.m_textAlign)
			{
				case ContentAlignment.MiddleCenter:
					sf.Alignment	= StringAlignment.Center;
					sf.LineAlignment= StringAlignment.Center;
					break;
				case ContentAlignment.MiddleLeft:
					sf.Alignment	= StringAlignment.Near;
					sf.LineAlignment= StringAlignment.Center;
					break;
				case ContentAlignment.TopCenter:
					sf.Alignment	= StringAlignment.Center;
					sf.LineAlignment= StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					sf.Alignment	= StringAlignment.Far;
					sf.LineAlignment= StringAlignment.Near;
					break;
				case ContentAlignment.BottomCenter:
					sf.Alignment	= StringAlignment.Center;
					sf.LineAlignment= StringAlignment.Far;
					break;
				case ContentAlignment.BottomLeft:
					sf.Alignment	= StringAlignment.Near;
					sf.LineAlignment= StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					sf.Alignment	= StringAlignment.Far;
					sf.LineAlignment= StringAlignment.Far;
					break;
				case ContentAlignment.MiddleRight:
					sf.Alignment	= StringAlignment.Far;
					sf.LineAlignment= StringAlignment.Center;
					break;
				default:
					sf.Alignment	= StringAlignment.Near;
					sf.LineAlignment= StringAlignment.Near;
					break;
			}

			//create the text rectangle for the text with margin info
			RectangleF r = new RectangleF(this.ClientRectangle.X + m_TextMargins.Left, this.ClientRectangle.Y + m_TextMargins.Top, 
							this.ClientRectangle.Width - m_TextMargins.Left - m_TextMargins.Right, this.ClientRectangle.Height - m_TextMargins.Top - m_TextMargins.Bottom);

			// The rectangle above is the client area inset by TextMargins. A 100 by 40 client area
			// with Left 5, Right 10, Top 2 and Bottom 2 gives x 5, y 2, width 85 and height 36,
			// and the StringFormat places the text inside it.
			if( base.Enabled )
			{
				using (SolidBrush textBrush = new SolidBrush( base.ForeColor ))
				{
					oGraphics.DrawString( base.Text, base.Font, textBrush, r, sf );
				}
			}
			else
			{
				// Disabled text is drawn by ControlPaint in its greyed style instead of in
				// ForeColor.
				ControlPaint.DrawStringDisabled( oGraphics, base.Text, base.Font, SystemColors.ControlLightLight, r, sf );
			}

			//clean up
			sf.Dispose();
		}
		#endregion

		#region "Class vars"

		[
		Category("Appearance"),
		Description("Gets or sets the border style of the panel.")
		]
		public Border3DStyle PanelBorder
		{
			get { return this.m_PanelBorder; }
			set
			{
				m_PanelBorder = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Browsable(true) shows the inherited Text in the property grid; the setter repaints
		/// because OnPaint draws the text itself.
		/// </summary>
		[
		Browsable( true ),
		Category("Appearance")
		]
		public override string Text
		{
			get { return base.Text;	}
			set
			{
				base.Text = value;
				Invalidate();
			}
		}

		[
		Category( "Appearance" ),
		Description( "Gets or sets the color of the border when the PanelBorder property is set to Flat." )
		]
		public System.Drawing.Color FlatBorderColor
		{
			get{ return this.m_flatBorderColor; }
			// Only the Flat branch of OnPaint reads this colour, but the setter repaints whatever
			// PanelBorder is.
			set{ this.m_flatBorderColor = value; Invalidate(); }
		}

		#endregion
	}
}

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;	//for category and description
using System.Windows.Forms;		//many things
using System.Diagnostics;		//stack trace, debug tools, etc
using System.Drawing.Printing;  //margins

namespace Ralsanex.Kernos.UI.Controls.Win
{
	#region DOCUMENTATION

	/// <summary>
	/// The XButton class is a custom user control that is essentially 
	/// a simplified version of a standard windows button.
	/// </summary>
	/// <remarks>implements System.Windows.Button</remarks>

	#endregion		
	#region Defaults
	[DefaultProperty("Text")]
	#endregion
	public class XButton : System.Windows.Forms.Button
	{
        #region Declarations
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True while the left mouse button or the space bar holds the button down; painting then
		/// uses the pressed look and shifts image and text down one pixel.
		/// </summary>
		private Boolean		m_bPushedDown = false;
		private Color m_backColor;
		/// <summary>
		/// Margins holds ints, so left minus right shifts the image sideways and top minus bottom
		/// shifts it up or down.
		/// </summary>
		private Margins m_ImageMargins = new Margins(0,0,0,0);
		private Margins m_TextMargins = new Margins(0,0,0,0);
		#endregion
		#region Constructors

		/// <summary>
		/// This is the default constructor.
		/// </summary>
		public XButton()
		{
			//Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			//Erasing a control's background is usually the biggest cause of flicker. 
			//To ensure your controls are flicker-free, use the following line of code 
			SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true); 
			//This avoids the most common source of flicker therefore you can concentrate on optimising your OnPaint methods. 
			SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true); 
			//This will paint your controls using double-buffering, another technique to prevent flicker. It allows you to create a backing buffer of your client area and intelligently update it with each repaint, then efficiently render it to the final screen. 
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			
			//added this for the custom BackColor
			m_backColor = Color.GhostWhite;
		}
		#endregion

		#region Properties
		#region BackColor
		#region Attributes
		[
		Category("Appearance"), 
		Description("Gets or sets the background color for the control.")
		]
		#endregion
		public System.Drawing.Color BackColor
		{
			get
			{
				return this.m_backColor;
			}
			set
			{
				// Changing the colour does not invalidate here; the repaint comes from the base
				// setter.
				if (this.m_backColor != value)
				{	//set the member
					this.m_backColor = value;
					//set the base backcolor to the same
					base.BackColor = value;
				}
			}
		}
		#endregion

		#region ImageMargins
		#region Attributes
		[
		Category("Appearance"), 
		Description("Gets/Sets the margins to apply to the image on the button.")
		]
		#endregion
		public Margins ImageMargins
		{
			get
			{
				return m_ImageMargins;
			}
			set
			{
				m_ImageMargins = value;
				this.Invalidate();
			}
		}
		#endregion

		#region TextMargins
		#region Attributes
		[
		Category("Appearance"), 
		Description("Gets/Sets the margins to apply to the text on the button.")
		]
		#endregion
		public Margins TextMargins
		{
			get
			{
				return m_TextMargins;
			}
			set
			{
				m_TextMargins = value;
				this.Invalidate();
			}
		}
		#endregion
		#endregion
        #region Functions
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The main function to draw the button
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			//see if button is pressed
			if (m_bPushedDown == true)
			{   //if it is, draw pushdown
				this.DrawDownButton(e.Graphics );
			}
			else
			{
				this.DrawUpButton(e.Graphics);
			}
			//only designate preference to image if so specified.
			if (this.Image != null)
			{	
				//this function draws the image
				this.DrawImage(e.Graphics);
			}

			this.DrawText(e.Graphics);
		}
		/// <summary>
		/// Draws an up button.
		/// </summary>
		/// <param name="g"></param>
		private void DrawUpButton(Graphics g)
		{
			Brush bg;
			Pen p;

			Color oColor;
			// A disabled button ignores the custom back colour and uses the system control colour.
			if (this.Enabled == true)
			{
				oColor = m_backColor;
			}
			else
			{
				oColor = SystemColors.Control;
			}

			//fill rectangle
			bg = new SolidBrush(oColor);
			Rectangle oRect = this.ClientRectangle;
			g.FillRectangle(bg, oRect);
			
			//demo normal button
			Color c = System.Drawing.Color.FromArgb(127, Color.White);
			Color d = System.Drawing.Color.FromArgb(63, Color.Black);

			// The blend goes from half-transparent white at the top through clear in the middle to
			// faint black at the bottom, over the solid fill.
			ColorBlend C = new ColorBlend(3);
			C.Colors[0] = c;
			C.Colors[1] = System.Drawing.Color.FromArgb(0, oColor);
			C.Colors[2] = d;
			C.Positions[0] = 0f;
			C.Positions[1] = 0.5f;
			C.Positions[2] = 1f;

			if (this.Enabled == true)
			{
				LinearGradientMode gM = LinearGradientMode.Vertical;
				//create lg brush
				LinearGradientBrush gB = new LinearGradientBrush(oRect, c, d, gM);
				gB.InterpolationColors = C;
				//fill rectangle
				g.FillRectangle(gB, oRect);


				//set pen to highlight color
				p = new Pen(System.Drawing.Color.FromArgb(127, System.Drawing.Color.White), 1);
				//create inner highlight rectangle
				Rectangle oC = new Rectangle(oRect.X+1, oRect.Y+1, oRect.Width-3, oRect.Height);
				g.DrawRectangle(p, oC);

				//set pen to shadow color
				p.Dispose();
				p = new Pen(SystemColors.ControlDarkDark, 1);

				gB.Dispose();
			}
			else
			{
				bg.Dispose();
				bg = new SolidBrush(System.Drawing.Color.FromArgb(50, SystemColors.ControlLightLight));
				g.FillRectangle(bg, oRect);
				
				p = new Pen(SystemColors.ControlDark, 1);
			}
			//set up to draw a rectangle
			//this is stuff to make the rectangle less edgey 
			oRect.Height -= 1;
			oRect.Width -= 1;
			//draw the actual rectangle
			g.DrawRectangle(p, oRect);

			//see if we need to draw focus rect
			if ((this.Focused == true) && (this.ShowFocusCues == true))
			{
				//make focus rect
				oRect.Inflate(-3, -3);
				//draw the focus rect
				ControlPaint.DrawFocusRectangle(g, oRect);
			}

			p.Dispose();
			bg.Dispose();
		}

		/// <summary>
		/// Draws a down button.
		/// </summary>
		private void DrawDownButton(Graphics g)
		{
			Brush bg;
			Pen p;

			Color oColor = m_backColor;
			//fill rectangle
			bg = new SolidBrush(oColor);
			Rectangle oRect = this.ClientRectangle;
			g.FillRectangle(bg, oRect);
			
			Color c = System.Drawing.Color.FromArgb(63, Color.Black);
			Color d = System.Drawing.Color.FromArgb(127, Color.White);

			// The pressed blend is reversed, dark at the top and light at the bottom, with a clear
			// band between 20% and 80% of the height.
			ColorBlend C = new ColorBlend(4);
			C.Colors[0] = c;
			C.Colors[1] = System.Drawing.Color.FromArgb(0, oColor);
			C.Colors[2] = System.Drawing.Color.FromArgb(0, oColor);
			C.Colors[3] = d;
			C.Positions[0] = 0f;
			C.Positions[1] = 0.2f;
			C.Positions[2] = 0.8f;
			C.Positions[3] = 1f;

			LinearGradientMode gM = LinearGradientMode.Vertical;
			//create lg brush
			LinearGradientBrush gB = new LinearGradientBrush(oRect, c, d, gM);
			gB.InterpolationColors = C;
			//fill rectangle
			g.FillRectangle(gB, oRect);

			//set pen to highlight color
			p = new Pen(SystemColors.ControlDark, 1);
			//create inner highlight rectangle
			Rectangle oC = new Rectangle(oRect.X+1, oRect.Y+1, oRect.Width-3, oRect.Height);
			g.DrawRectangle(p, oC);
			//set pen to shadow color
			p.Dispose();
			p = new Pen(SystemColors.ControlDarkDark, 1);

			//set up to draw a rectangle
			//this is stuff to make the rectangle less edgey 
			oRect.Height -= 1;
			oRect.Width -= 1;
			//draw the actual rectangle
			g.DrawRectangle(p, oRect);

			//see if we need to draw focus rect
			if ((this.Focused == true) && (this.ShowFocusCues == true))
			{
				//make focus rect
				oRect.Inflate(-3, -3);
				//draw the focus rect
				ControlPaint.DrawFocusRectangle(g, oRect);
			}

			gB.Dispose();
			p.Dispose();
			bg.Dispose();
		}

		/// <summary>
		/// This draws the image, if there is one, on the button
		/// </summary>
		/// <param name="oGraphics"></param>
		private void DrawImage(Graphics oGraphics)
		{

			float xImageLocation = 0;
			float yImageLocation = 0;

			// Integer division is used, so a 75-pixel button with a 16-pixel image centres it at
			// 37 - 8 = 29.
			switch(this.ImageAlign)
			{
				case ContentAlignment.TopCenter:
					//set x
					xImageLocation = (this.Width / 2) - (this.Image.Width / 2);
					
					//set y
					yImageLocation = 0;

					break;

				case ContentAlignment.TopLeft:
					//set x
					xImageLocation = 0;

					//set y
					yImageLocation = 0;
					break;

				case ContentAlignment.TopRight:
					//set x
					xImageLocation = this.Width - this.Image.Width;

					//set y
					yImageLocation = 0;
					break;

				case ContentAlignment.BottomCenter:
					//set x
					xImageLocation = (this.Width / 2) - (this.Image.Width / 2);

					//set y
					yImageLocation = this.Height - this.Image.Height;

					break;

				case ContentAlignment.BottomLeft:
					//set x
					xImageLocation = 0;

					//set y
					yImageLocation = this.Height - this.Image.Height;

					break;

				case ContentAlignment.BottomRight:
					//set x
					xImageLocation = xImageLocation = this.Width - this.Image.Width;

					//set y
					yImageLocation = this.Height - this.Image.Height;

					break;

				case ContentAlignment.MiddleCenter:
					//set x
					xImageLocation = (this.Width / 2) - (this.Image.Width / 2);

					//set y
					yImageLocation = (this.Height / 2) - (this.Image.Height / 2);

					break;
				
				case ContentAlignment.MiddleLeft:
					//set x
					xImageLocation = 0;

					//set y
					yImageLocation = (this.Height / 2) - (this.Image.Height / 2);

					break;

				case ContentAlignment.MiddleRight:
					//set x
					xImageLocation = xImageLocation = this.Width - this.Image.Width;

					//set y
					yImageLocation = (this.Height / 2) - (this.Image.Height / 2);
			
					break;

				default:
					//set x
					xImageLocation = 0;

					//set y
					yImageLocation = 0;

					break;
			}

			Point position;
			// When pressed the image drops one pixel so it moves with the sunken face.
			if (m_bPushedDown == true)
			{
				position = new System.Drawing.Point((int)xImageLocation + m_ImageMargins.Left - m_ImageMargins.Right, (int)yImageLocation + m_ImageMargins.Top - m_ImageMargins.Bottom + 1);
			}
			else
			{
				position = new System.Drawing.Point((int)xImageLocation + m_ImageMargins.Left - m_ImageMargins.Right, (int)yImageLocation + m_ImageMargins.Top - m_ImageMargins.Bottom);
			}

			if(this.Enabled == true)
			{
				oGraphics.DrawImage(this.Image, position);
			}
			else
			{
				ControlPaint.DrawImageDisabled(oGraphics, this.Image, position.X, position.Y, System.Drawing.Color.FromArgb(50, System.Drawing.SystemColors.ControlLightLight));
			}
		}

		/// <summary>
		/// This draws the text onto the button
		/// </summary>
		/// <param name="oGraphics"></param>
		private void DrawText(Graphics oGraphics)
		{
			//we do this step to ensure the text isn't anti aliased
			System.Drawing.Text.TextRenderingHint TxtRndHint = oGraphics.TextRenderingHint;
			oGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

			//Rather than drawstring we need to use drawstring to get the alignment to work.
			StringFormat oFormat = new StringFormat();

			switch(this.TextAlign)
			{
				case ContentAlignment.TopLeft:
					oFormat.Alignment = StringAlignment.Near;
					oFormat.LineAlignment = StringAlignment.Near;
					break;

				case ContentAlignment.TopRight:
					oFormat.Alignment = StringAlignment.Far;
					oFormat.LineAlignment = StringAlignment.Near;
			
					break;

				case ContentAlignment.TopCenter:
					oFormat.Alignment = StringAlignment.Center;
					oFormat.LineAlignment = StringAlignment.Near;
					break;

				case ContentAlignment.BottomLeft:
					oFormat.Alignment = StringAlignment.Near;
					oFormat.LineAlignment = StringAlignment.Far;
					break;

				case ContentAlignment.BottomRight:
					oFormat.Alignment = StringAlignment.Far;
					oFormat.LineAlignment = StringAlignment.Far;
					break;
				
				case ContentAlignment.BottomCenter:
					oFormat.Alignment = StringAlignment.Center;
					oFormat.LineAlignment = StringAlignment.Far;
					break;

				case ContentAlignment.MiddleLeft:
					oFormat.Alignment = StringAlignment.Near;
					oFormat.LineAlignment = StringAlignment.Center;
			
					break;
					
				case ContentAlignment.MiddleRight:
					oFormat.Alignment = StringAlignment.Far;
					oFormat.LineAlignment = StringAlignment.Center;
			
					break;

				// MiddleCenter shares the default branch, so any unlisted alignment also centres
				// the text.
				case ContentAlignment.MiddleCenter:

				default:
					oFormat.Alignment = StringAlignment.Center;
					oFormat.LineAlignment = StringAlignment.Center;
			
					break;
			}

			RectangleF oRect;
			if (m_bPushedDown == true)
			{
				// Width and height are reduced by both margins of their axis; the left and top
				// margins also move the box.
				oRect = new RectangleF(base.ClientRectangle.X + m_TextMargins.Left, base.ClientRectangle.Y + m_TextMargins.Top + 1, base.ClientRectangle.Width - m_TextMargins.Left - m_TextMargins.Right, base.ClientRectangle.Height - m_TextMargins.Top - m_TextMargins.Bottom);
			}
			else
			{
				oRect = new RectangleF(base.ClientRectangle.X + m_TextMargins.Left, base.ClientRectangle.Y + m_TextMargins.Top, base.ClientRectangle.Width - m_TextMargins.Left - m_TextMargins.Right, base.ClientRectangle.Height - m_TextMargins.Top - m_TextMargins.Bottom);
			}

			if (this.Enabled == true)
			{
				Brush brTextBrush = new SolidBrush(this.ForeColor);
				oGraphics.DrawString(this.Text, this.Font, brTextBrush, oRect, oFormat);
				brTextBrush.Dispose();
			}
			else
			{
				// Disabled text is drawn with the system disabled look instead of ForeColor.
				ControlPaint.DrawStringDisabled(oGraphics, this.Text, this.Font, SystemColors.ControlLightLight, oRect, oFormat);
			}
			oFormat.Dispose();
			oGraphics.TextRenderingHint = TxtRndHint;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

		}
		#endregion
        #region Events

        /// <summary>
        /// Only the left button presses the face; other buttons still reach the base handler.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				m_bPushedDown = true;
				this.Invalidate();
			}

			base.OnMouseDown(e);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				m_bPushedDown = false;
				this.Invalidate();
			} 
			base.OnMouseUp(e);
        }

		/// <summary>
		/// Invalidate so the face switches between the enabled and disabled colours.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			this.Invalidate();
			base.OnEnabledChanged(e);
		}

		/// <summary>
		/// The space bar gives the same pressed look as the left mouse button.
		/// </summary>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Space)
			{
				m_bPushedDown = true;
				this.Invalidate();
			}
			
			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Space)
			{
				m_bPushedDown = false;
				this.Invalidate();
			}

			base.OnKeyUp(e);
		}

        #endregion
		#endregion
    }		
}

/*
 * Draws a panel with a gradient header band across the top, a one-pixel frame around the whole
 * client area, and the Text vertically centred in that band. Each paint is built in an off-screen
 * bitmap and then copied to the screen. Every colour and height setter calls Invalidate, and so do
 * text and size changes, so the next paint uses the new values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Kernos.Windows.Forms
{
	public class HeaderPanel : ContainerControl
	{
		private Color borderColor = SystemColors.ControlDarkDark;
		private Color panelColor = SystemColors.Control;
		private Color headerColor1 = SystemColors.ControlLightLight;
		private Color headerColor2 = SystemColors.ControlDarkDark;
		private Color headerTextColor = SystemColors.ControlText;
		private int headerHeight = 24;

		private System.ComponentModel.IContainer components;

		public HeaderPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Public Properties

		#region Border Property methods

		public Color BorderColor
		{
			get {return this.borderColor;}
			set 
			{
				this.borderColor = value;
				this.Invalidate();
			}
		}

		#endregion

		protected override void OnTextChanged(EventArgs e)
		{
			this.Invalidate();
			base.OnTextChanged (e);
		}


		#region Header Property methods

		public Color PanelColor
		{
			get {return this.panelColor;}
			set 
			{
				this.panelColor = value;
				this.Invalidate();
			}
		}

		public Color HeaderTextColor
		{
			get {return this.headerTextColor;}
			set 
			{
				this.headerTextColor = value;
				this.Invalidate();
			}
		}

		public Color HeaderColor1
		{
			get {return this.headerColor1;}
			set 
			{
				this.headerColor1 = value;
				this.Invalidate();
			}
		}

		public Color HeaderColor2
		{
			get {return this.headerColor2;}
			set 
			{
				this.headerColor2 = value;
				this.Invalidate();
			}
		}

		public int HeaderHeight
		{
			get {return this.headerHeight;}
			set 
			{
				this.headerHeight = value;
				this.Invalidate();
			}
		}

		#endregion


		#endregion

		#region System events and methods

		protected override void OnPaint(PaintEventArgs e)
		{
			// A Bitmap cannot be created with a zero width or height, so nothing is painted while
			// either client dimension is zero.
			if (this.ClientSize.Width > 0 && this.ClientSize.Height > 0)
			{
				using (Bitmap memoryImage = new Bitmap(this.ClientSize.Width, this.ClientSize.Height))
				using (Graphics graphics = Graphics.FromImage(memoryImage))
				using (Pen framePen = new Pen(this.borderColor))
				using (Brush textBrush = new SolidBrush(this.headerTextColor))
				{
					// If GDI+ fails while clearing the buffer, this paint ends without drawing
					// anything.
					try
					{
						graphics.Clear(this.panelColor);
					}
					catch (System.Runtime.InteropServices.ExternalException)
					{
						return;
					}

					// create the header area
					Rectangle rectHeader = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width-1, headerHeight);
					GradientFillRectangle(graphics, rectHeader, this.headerColor1, this.headerColor2);

					// The header rectangle is stretched to the full client height and reused as
					// the frame. Width and height are one less because DrawRectangle covers one
					// pixel past them.
					rectHeader.Height = this.ClientRectangle.Height-1;
					graphics.DrawRectangle(framePen, rectHeader);

					// Centres the text in the band. With headerHeight 24 and a measured text
					// height of 13, textY = (12 - 1) - 6.5 = 4.5. headerHeight/2 is integer
					// division, so a height of 25 also gives 12.
					float textY = ((headerHeight/2)-1)- (graphics.MeasureString(this.Text, this.Font).Height / 2);

					// draw header text
					graphics.DrawString(this.Text, this.Font, textBrush, 5, textY);

					// Paint handlers get the buffer's Graphics, so whatever they draw is part of
					// the bitmap copied to the screen next.
					base.OnPaint(new PaintEventArgs(graphics, e.ClipRectangle));
					e.Graphics.DrawImage(memoryImage, 0, 0);
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			this.Invalidate();
			base.OnResize (e);
		}

		#region Drawing methods

		/// <summary>
		/// Fills r one pixel row at a time, stepping each RGB channel by a fixed amount per row.
		/// Color.FromArgb with three values makes every row opaque.
		/// </summary>
		private static void GradientFillRectangle(Graphics g, Rectangle r, Color c1, Color c2) 
		{
			int nHeight = r.Height;
			// A zero or negative height would divide by zero below.
			if (nHeight <= 0)
			{
				return;
			}
			int diffR = c2.R - c1.R;
			int diffG = c2.G - c1.G;
			int diffB = c2.B - c1.B;

			// Integer division truncates toward zero. For R going from 200 to 100 over 24 rows the
			// step is -100/24 = -4, so the last row (i = 23) gets 200 - 92 = 108.
			int rR = diffR / nHeight;
			int rG = diffG / nHeight;
			int rB = diffB / nHeight;

			using (Pen stepPen = new Pen(c1)) 
			{
				for (int i = 0; i < r.Height; i++) 
				{
					int nRed = (i * rR) + c1.R;
					int nGreen = (i * rG) + c1.G;
					int nBlue = (i * rB) + c1.B;

					Color newColour = Color.FromArgb(nRed, nGreen, nBlue);
					stepPen.Color = newColour;
					g.DrawLine(stepPen, r.X, r.Y + i, (r.X + r.Width)-1, r.Y + i);
				}
			}
		}

		#endregion

		#endregion

		#region Component Designer generated code

		#region Dispose code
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
		#endregion

		#region Generated Initialize code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#endregion
	}
}

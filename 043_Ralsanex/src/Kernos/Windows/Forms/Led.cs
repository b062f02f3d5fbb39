/*
 * Paints an on/off indicator as an ellipse or a rectangle, filled with the on or off color. The
 * Value, OnColor, OffColor and LedShape setters store a changed value, invalidate the control and
 * then raise their event. OnPaint picks the drawing routine from the shape. Both routines ask
 * GraphicHelper for lighter or darker shades of the fill: GraphicHelper converts the color to hue,
 * lightness and saturation, changes the lightness and converts it back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Forms
{
	/// <summary>
	/// Control that draws a led indicator.
	/// </summary>
	public class Led : System.Windows.Forms.Control
	{
		/// <summary>
		/// Created by InitializeComponent and released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		// the current led value
		private bool			ledValue						= false;
		// the current led color
		private Color			onColor							= System.Drawing.Color.Red;
		// the led color when off
		private Color			offColor						= System.Drawing.Color.FromArgb(64,0,0);
		// led shape
		private LedShape		shape							= Ralsanex.Kernos.Windows.Forms.LedShape.LedElliptical;
		// led border color
		private Color			borderColor						= System.Drawing.SystemColors.ControlDark;
		// led border style
		private BorderStyle		borderStyle						= System.Windows.Forms.BorderStyle.Fixed3D;
	
		
		/// <summary>
		/// Releases the container only on explicit disposal, then lets the base control release its
		/// own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components=new System.ComponentModel.Container();
		}


		#region Events
		/// <summary>A new event object which fires when the value of the led is changed.</summary>
		public virtual event EventHandler ValueChanged;

		/// <summary>A new event object which fires when a color of the led is changed.</summary>
		public virtual event EventHandler ColorChanged;

		/// <summary>A new event object which fires when the shape of the led is changed.</summary>
		public virtual event EventHandler ShapeChanged;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public Led()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Value
		/// </summary>
		public bool Value
		{
			get{ return ledValue;		}
			set{ 
				// Assigning the current value again neither repaints nor fires ValueChanged; the
				// field is updated before the event, so handlers read the new state.
				if (this.ledValue != value)
				{
					this.ledValue = value;
					this.Invalidate();
					OnValueChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Color of on led state
		/// </summary>
		public Color OnColor
		{
			get{ return onColor;		}
			set{ 
				if (this.onColor != value)
				{
					this.onColor = value;
					this.Invalidate();
					OnColorChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Color of off led state
		/// </summary>
		public Color OffColor
		{
			get{ return offColor;	}
			set{ 
				// OffColor raises the same ColorChanged event as OnColor, so a handler cannot tell
				// which color changed.
				if (this.offColor != value)
				{
					this.offColor = value;
					this.Invalidate();
					OnColorChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Rectagular or Round led shape
		/// </summary>
		public LedShape LedShape
		{
			get{ return shape;	}
			set{ 
				if (this.shape != value)
				{
					this.shape = value;
					this.Invalidate();
					OnShapeChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Used to determine if the <see cref="LedShape"/> property should be persisted
		/// by the design environment.
		/// </summary>
		/// <returns><b>true</b> if the current <see cref="LedShape"/> value is not the default value.</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		private bool ShouldSerializeLedShape() => 
			this.shape != Ralsanex.Kernos.Windows.Forms.LedShape.LedElliptical;
			
		/// <summary>
		/// Resets the <see cref="LedShape"/> property to its initial value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		private void ResetLedShape() => this.LedShape = Ralsanex.Kernos.Windows.Forms.LedShape.LedElliptical;
		

		/// <summary>
		/// Color of ther border
		/// </summary>
		public Color BorderColor
		{
			get{ return borderColor;		}
			// Unlike the setters above, there is no equality check and no event; every assignment
			// repaints. Only the rectangular shape with a FixedSingle border reads this color.
			set{ 
				this.borderColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Border style of the led
		/// </summary>
		public BorderStyle LedBorder
		{
			get{ return borderStyle;	}
			// DrawRoundLed never reads the border style.
			set{ 
				this.borderStyle = value;
				this.Invalidate();
			}
		}

		#region led-specific events
		// Report the value
		/// <summary>Raises the ValueChanged event.</summary>
		protected virtual void OnValueChanged(EventArgs e) 
		{ 
			ValueChanged?.Invoke(this, e); 
		}
		/// <summary>Raises the ColorChanged event.</summary>
		protected virtual void OnColorChanged(EventArgs e) 
		{ 
			ColorChanged?.Invoke( this, e ); 
		}
		
		/// <summary>Raises the ShapeChanged event.</summary>
		protected virtual void OnShapeChanged(EventArgs e) 
		{ 
			ShapeChanged?.Invoke( this, e ); 
		}
		#endregion

		#region Painting
		/// <summary>
		/// The led is painted before base.OnPaint raises Paint, so Paint handlers draw on top of
		/// it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			this.PaintLed(e);
			base.OnPaint(e);
		}

		/// <summary>
		/// Both drawing routines take their geometry from the control size, so any resize needs a
		/// full repaint.
		/// </summary>
		protected override void OnResize(System.EventArgs e)
		{
			this.Invalidate();
			base.OnResize(e);
		}

		private void PaintLed(PaintEventArgs e) {
			// Every shape other than LedElliptical is drawn as a rectangle.
			switch (shape) {
			case LedShape.LedElliptical:
				DrawRoundLed(e) ;
				break;
			default:
				DrawRectLed(e) ;
				break;
			}
		}

		private void DrawRectLed(PaintEventArgs e) {
			// The rectangle is one pixel smaller than the control because DrawRectangle covers
			// width + 1 by height + 1 pixels; this keeps the outline inside the control.
			System.Drawing.Rectangle r = new System.Drawing.Rectangle(0, 0, this.Size.Width - 1, this.Size.Height -1); 
			Color iCol = ledValue ? this.onColor : this.offColor;
			using (SolidBrush br = new SolidBrush(iCol))
			{
				e.Graphics.FillRectangle(br, r);
			}
			if (this.borderStyle == BorderStyle.Fixed3D ) 
			{
				using (Pen lp = new Pen(System.Drawing.SystemColors.ControlLightLight), dp = new Pen(System.Drawing.SystemColors.ControlDark)) 
				{
					// The light rectangle is drawn first and the dark top and left lines overwrite
					// part of it, giving a sunken edge.
					e.Graphics.DrawRectangle(lp, r);
					e.Graphics.DrawLine(dp, 0, 0, 0, r.Height -1);
					e.Graphics.DrawLine(dp, 0, 0, r.Width -1, 0);
				}
			} 
			else if (this.borderStyle == BorderStyle.FixedSingle ) 
			{
				using (Pen cp = new Pen(this.borderColor)) 
				{
					e.Graphics.DrawRectangle(cp, r);
				}
			}
			else if ( this.borderStyle == BorderStyle.None ) 
			{
				// With no border, the outline is drawn in the fill color, so it blends with the
				// face.
				using (Pen np = new Pen(iCol)) 
				{
					e.Graphics.DrawRectangle(np, r);
				}
			}
			Color c2; 

			Pen cp1;
			// When on, the inner edges are darker than the fill (lightness cut by 20% and 40%);
			// when off, they are lighter (13% and 9% toward white).
			if (ledValue) 
			{
				cp1 = new Pen(GraphicHelper.HlsTransform(iCol, -0.2f, 0));
				c2 = GraphicHelper.HlsTransform(iCol, -0.4f, 0);
			} 
			else 
			{
				cp1 = new Pen(GraphicHelper.HlsTransform(iCol, 0.13f, 0));
				c2 = GraphicHelper.HlsTransform(iCol, 0.09f, 0);
			}
			using (cp1) 
			{
				if (this.borderStyle != BorderStyle.None) 
				{
					// Shrinks r by one pixel on each side so the shaded rectangle lies just inside
					// the border.
					r.Inflate(-1, -1);
					e.Graphics.DrawRectangle(cp1, r);
				}
				// The same pen is given the deeper shade for the bottom and right lines. For a
				// bordered 20 by 10 control, r is (1,1,17,7) here, so the lines run at y = 8 from
				// x = 2 to 17 and at x = 18 from y = 8 to 1, inside the border at x = 19 and y =
				// 9.
				cp1.Color = c2;
				e.Graphics.DrawLine(cp1, 2, r.Height + 1, r.Width, r.Height + 1);
				e.Graphics.DrawLine(cp1, r.Width + 1, r.Height + 1, r.Width + 1, 1);
			}
		}

		private void DrawRoundLed(PaintEventArgs e) 
		{
			// A Bitmap cannot be created with a zero width or height, so a collapsed control draws
			// nothing.
			if ( this.ClientSize.Width > 0 && this.ClientSize.Height > 0 ) 
			{
				// Drawing goes to an offscreen bitmap so that DrawArc can set single pixels; the
				// finished image is copied to the screen in one call.
				using (Bitmap ctlhelpBmp = new Bitmap(this.ClientSize.Width , this.ClientSize.Height))
				using (Graphics gBuffer = Graphics.FromImage(ctlhelpBmp))
				{
					// If clearing fails with a GDI+ exception, this paint pass returns without
					// drawing.
					try 
					{
						gBuffer.Clear(this.BackColor);
					} 
					catch( System.Runtime.InteropServices.ExternalException )
					{
						return;
					}
					Rectangle r = new Rectangle(0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1); 
					// The inset is 10% of each dimension, but at least 2 pixels. For a
					// 50-pixel-wide control, r is 49 wide, lOffX is 4 and the inner ellipse is 41
					// wide.
					int lOffX = (int) (0.1 * r.Width);
					int lOffY = (int) (0.1 * r.Height);
					if (lOffX < 2)
						lOffX = 2;
					if (lOffY < 2)
						lOffY = 2;

					Rectangle inner = new Rectangle(lOffX, lOffY, r.Width - 2*lOffX, r.Height - 2*lOffY);	
							
					Color iCol = ledValue ? this.onColor : this.offColor;
					using (SolidBrush sb = new SolidBrush(iCol)) 
					{
						gBuffer.FillEllipse(sb, r);
						gBuffer.FillEllipse(sb, inner);
					}

					// The outline uses a fixed system color, not BorderColor.
					using (Pen pen = new Pen(System.Drawing.SystemColors.ControlDarkDark)) 
					{
						gBuffer.DrawEllipse(pen, r);
					}
					if (ledValue) 
					{
						System.Drawing.Point ledCenter  = new Point( this.ClientRectangle.Width / 2, this.ClientRectangle.Height/ 2);
						// When on, a highlight arc from 95 to 175 degrees is drawn on the upper
						// left of the face. Its radius is the width divided by 3.8, and its color
						// is onColor lightened 70% toward white.
						DrawArc(ledCenter, 95f, 175f, ((this.ClientRectangle.Width / 2) / 1.9f), GraphicHelper.HlsTransform(onColor, 0.7f, 0), ctlhelpBmp);
					}
					e.Graphics.DrawImage(ctlhelpBmp, 0, 0);
				}
			}
		}

		private static void DrawArc(Point origin, float startAngle, float endAngle, float radius, Color c, Bitmap bmp) 
		{
			// No computed point can equal these starting values, so the first point is always
			// plotted.
			float oldx = float.NegativeInfinity;
			float oldy = float.PositiveInfinity;
			for (float iAngle = startAngle; iAngle <= endAngle ; iAngle ++) 
			{
				// Converts degrees to radians; one point is computed per whole degree.
				float radAng = (float)(iAngle/ 360* 2 * Math.PI);
				float x = origin.X + (float)(radius * Math.Cos(radAng));
				// Subtracted because bitmap y grows downward, so positive angles go upward.
				float y = origin.Y - (float)(radius * Math.Sin(radAng));
				// A point with the same float coordinates as the previous one is not plotted
				// again, and points with a negative coordinate are skipped.
				if (x != oldx || y != oldy) 
				{
					if (x >=0 && y >= 0) 
					{
						bmp.SetPixel((int)x, (int)y, c);
					}
				}
				oldx = x;
				oldy = y;
			}
		}
		#endregion
	}

	public static class GraphicHelper
	{
		public static Color HlsToColor(float h, float l, float s) 
		{
			// Lightness and saturation must lie within 0 to 1 or an exception is thrown. Hue may
			// be any value, because each channel reduces it modulo 360.
			if (l > 1 || l < 0)
				throw new ArgumentOutOfRangeException("l");

			if (s > 1 || s < 0)
				throw new ArgumentOutOfRangeException("s");
	
			// With zero saturation the result is a gray whose three channels all equal lightness
			// times 255.
			if (s == 0) 
			{
				return Color.FromArgb(
					(int)(l * 255), (int)(l * 255),
					(int)(l * 255));
			}

			// rm2 is the highest channel level and rm1 the lowest. For h = 0, l = 0.5, s = 1 they
			// are 1 and 0: the red hue of 120 gives 255, the green hue of 0 gives 0, and the blue
			// hue of -120 becomes 240 and gives 0, so the result is pure red.
			float rm1, rm2;
			if (l <= 0.5f) 
			{
				rm2 = l + l * s;
			} 
			else 
			{
				rm2 = l + s - l * s;
			}
			rm1 = (2.0f * l - rm2);

			byte red = _toRGB(rm1, rm2, (((h + 120.0f)  % 360f)));
			byte green = _toRGB(rm1, rm2, (h % 360f));
			byte blue = _toRGB(rm1, rm2, (((h - 120.0f)  % 360f)));

			return Color.FromArgb(red, green, blue);
		}

		private static byte _toRGB (float rm1, float rm2, float rh) 
		{
			// The C# remainder keeps the sign of the dividend, so a negative hue is shifted by 360
			// into the range 0 to 360.
			rh %= 360;
			if (rh < 0)
				rh += 360;

			// The level ramps up from rm1 between 0 and 60, holds at rm2 until 180, ramps back
			// down to rm1 by 240, and stays at rm1 after that.
			if (rh < 60)
				rm1 = rm1 + (rm2 - rm1) * rh / 60.0f;
			else if (rh < 180)
				rm1 = rm2;
			else if (rh < 240)
				rm1 = rm1 + (rm2 - rm1) * (240.0f - rh) / 60.0f;

			// The value is truncated, not rounded.
			return (byte)(rm1 * 255);
		} 

		/// <summary>
		/// Changes the lightness and saturation of a color by the given relative amounts
		/// </summary>
		public static Color HlsTransform(Color c, float l, float s) 
		{
			if (l < -1 ||  l > 1) 
				throw new ArgumentOutOfRangeException("l");
			if (s < -1 || s > 1) 
				throw new ArgumentOutOfRangeException("s");

			double h, l1, s1;
			RGBtoHSL(c, out h, out s1, out l1);
			// A positive amount moves lightness toward 1 by that fraction; a negative amount
			// scales it toward 0. From 0.5, +0.7 gives 0.85 and -0.2 gives 0.4. Saturation works
			// the same way, and the range checks keep both values within 0 to 1.
			if (l > 0) 
			{
				l1 += (1.0 - l1) * l;
			} 
			else if (l < 0)
			{
				l1 = (1.0 + l)  * l1;
			}
			if (s > 0) 
			{
				s1 += (1.0 - s1) * s;
			} 
			else if (s < 0)
			{
				s1 = (1.0 + s)  * s1;
			}
			return HlsToColor((float)h, (float)l1, (float)s1);
		}

		public static void RGBtoHSL(Color rgb, out double h, out double s, out double l)
		{
			double r = rgb.R/255.0;
			double g = rgb.G/255.0;
			double b = rgb.B/255.0;

			h = 0;
			s = 0;
			l = 0;

			double max = Math.Max(r, g);
			max = Math.Max(max, b);
			double min = Math.Min(r, g);
			min = Math.Min(min, b);
			
			l = (max + min)/ 2.0;
			
			// Black returns early with hue and saturation 0.
			if (l <= 0)
				return;

			double delta = max - min;
			s = delta;

			// A zero delta means a gray, which keeps hue 0.
			if (s > 0)
				s = s/ ((l <= 0.5)  ? (max + min): (2 - max - min));
			else
				return;

			// Each term is how far a channel lies below the maximum, as a fraction of delta; the
			// branches below turn these into a hue from 0 to 6 in sextants.
			double l1 = (max-r)/delta;
			double l2 = (max-g)/delta;
			double l3 = (max-b)/delta;

			if (r == max) 
			{
				h = (g == min ? 5+l3 : 1-l2);
			} 
			else if (g == max) 
			{
				h = (b == min ? 1+l1 : 3-l3);
			} 
			else 
			{
				h = (r == min ? 3+l2 : 5-l1);
			}

			// Sextants become degrees. For pure red, r is the maximum and g the minimum, so h = 5
			// + 1 = 6, which becomes 360; HlsToColor treats 360 the same as 0.
			h /= 6;
			h = 360*h;
		}
	
	}
}

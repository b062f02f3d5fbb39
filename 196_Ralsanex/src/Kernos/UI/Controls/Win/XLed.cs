using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	/// <summary>
	/// Control that draws a LED indicator, elliptical or rectangular, in its on or off color.
	/// XLedButton paints one inside itself through PaintLed.
	/// </summary>
	public class XLed : System.Windows.Forms.Control
	{
		private bool		m_value			= false;
		private Color		m_onColor		= Color.Red;
		private Color		m_offColor		= Color.FromArgb(64, 0, 0);
		private XLedShape	m_shape			= XLedShape.LedElliptical;
		private Color		m_borderColor	= SystemColors.ControlDark;
		private BorderStyle	m_border		= BorderStyle.Fixed3D;

		/// <summary>Fires when the value of the LED changes.</summary>
		public event EventHandler ValueChanged;
		/// <summary>Fires when the on or off color changes.</summary>
		public event EventHandler ColorChanged;
		/// <summary>Fires when the shape changes.</summary>
		public event EventHandler ShapeChanged;

		public XLed()
		{
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>On (true) or off (false); ValueChanged fires only on a real change.</summary>
		public bool Value
		{
			get { return m_value; }
			set
			{
				if (m_value != value)
				{
					m_value = value;
					Invalidate();
					ValueChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public Color OnColor
		{
			get { return m_onColor; }
			set
			{
				if (m_onColor != value)
				{
					m_onColor = value;
					Invalidate();
					ColorChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public Color OffColor
		{
			get { return m_offColor; }
			set
			{
				if (m_offColor != value)
				{
					m_offColor = value;
					Invalidate();
					ColorChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public XLedShape LedShape
		{
			get { return m_shape; }
			set
			{
				if (m_shape != value)
				{
					m_shape = value;
					Invalidate();
					ShapeChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>The color the LED shows now; setting it lights the LED in that color.</summary>
		public Color LedColor
		{
			get { return m_value ? m_onColor : m_offColor; }
			set { OnColor = value; Value = true; }
		}

		/// <summary>Name under which the control is registered for automation, as the other X controls.</summary>
		public string AvsRegistrationName { get; set; }

		/// <summary>Color of the border when LedBorder is FixedSingle.</summary>
		public Color BorderColor
		{
			get { return m_borderColor; }
			set { m_borderColor = value; Invalidate(); }
		}

		public BorderStyle LedBorder
		{
			get { return m_border; }
			set { m_border = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			PaintLed(e);
			base.OnPaint(e);
		}

		/// <summary>
		/// Draws the LED at (0,0) with this control's size on the given graphics.
		/// </summary>
		internal void PaintLed(PaintEventArgs e)
		{
			Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
			if (r.Width <= 0 || r.Height <= 0)
				return;
			Color color = m_value ? m_onColor : m_offColor;
			Graphics g = e.Graphics;
			if (m_shape == XLedShape.LedElliptical)
			{
				SmoothingMode mode = g.SmoothingMode;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using (SolidBrush br = new SolidBrush(color))
					g.FillEllipse(br, r);
				if (m_value && r.Width > 4 && r.Height > 4)
				{
					// Highlight in the upper left quarter when lit.
					using (SolidBrush hl = new SolidBrush(GraphicShared.HlsTransform(color, 0.6f, 0f)))
						g.FillEllipse(hl, r.Width / 4, r.Height / 4, r.Width / 4, r.Height / 4);
				}
				if (m_border != BorderStyle.None)
				{
					using (Pen p = new Pen(m_border == BorderStyle.FixedSingle ? m_borderColor : SystemColors.ControlDarkDark))
						g.DrawEllipse(p, r);
				}
				g.SmoothingMode = mode;
			}
			else
			{
				using (SolidBrush br = new SolidBrush(color))
					g.FillRectangle(br, r);
				if (m_border == BorderStyle.Fixed3D)
				{
					// Light frame with dark left and top edges: a sunken look.
					using (Pen lp = new Pen(SystemColors.ControlLightLight), dp = new Pen(SystemColors.ControlDark))
					{
						g.DrawRectangle(lp, r);
						g.DrawLine(dp, 0, 0, 0, r.Height - 1);
						g.DrawLine(dp, 0, 0, r.Width - 1, 0);
					}
				}
				else if (m_border == BorderStyle.FixedSingle)
				{
					using (Pen p = new Pen(m_borderColor))
						g.DrawRectangle(p, r);
				}
			}
		}
	}
}

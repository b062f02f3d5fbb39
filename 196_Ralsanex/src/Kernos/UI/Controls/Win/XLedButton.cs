/*
 * Draws an LED indicator inside a button. InitializeComponent creates the XLed, and the
 * constructor then subscribes to its events. Every paint recomputes the LED's position from
 * LedPosition, LedMargins and the pressed offset, then has the LED paint itself into the button's
 * own Graphics. Changes to the LED's value, shape, colour, size or paint all call Invalidate so
 * the button redraws. When LedAutoOnOff is set, each click flips the LED's value before the base
 * click runs.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	public class XLedButton : XButton
	{
		public XLedButton ()
		{
			// This must run first because it creates internalLed, which the next lines read
			// through m_oLed.
			InitializeComponent();

			const ControlStyles s = ControlStyles.ContainerControl | ControlStyles.AllPaintingInWmPaint |
			                        ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw;
			SetStyle(s, true);

			m_oLed = internalLed;
			m_oLed.Size = new Size(16, 16);
			m_oLed.LedShape = XLedShape.LedElliptical;
			// This is only a starting location; OnPaint overwrites it from GetLedPos on every
			// paint.
			m_oLed.Location = new Point(ClientRectangle.Width - m_oLed.Width - 5, ClientRectangle.Height / 2 - m_oLed.Height / 2);
			m_oLed.TabStop = false;
			// These handlers all call Invalidate, so any visible change to the LED repaints the
			// whole button.
			m_oLed.Paint += m_oLed_Paint;
			m_oLed.SizeChanged += m_oLed_SizeChanged;
			m_oLed.ValueChanged += OnValueChanged;
			m_oLed.ShapeChanged += OnShapeChanged;
			m_oLed.ColorChanged += OnColorChanged;
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Overrides

		protected override void OnMouseDown (MouseEventArgs e)
		{
			// Pressing the mouse shifts the LED down one pixel, because GetLedPos adds m_iDeltaY
			// to Y; releasing the button clears the offset.
			m_iDeltaY = 1;
			base.OnMouseDown (e);
		}
		protected override void OnMouseUp (MouseEventArgs e)
		{
			m_iDeltaY = 0;
			base.OnMouseUp (e);
		}
		protected override void OnPaint (PaintEventArgs pe)
		{
			// The position is recomputed on each paint, so new sizes, margins or alignment take
			// effect on the next redraw without further bookkeeping.
			m_oLed.Location = GetLedPos();
			base.OnPaint (pe);
			// The source rectangle and the destination have the same size, so the container only
			// moves the origin to the LED's location; whatever PaintLed draws at (0,0) lands at
			// that spot.
			var container = pe.Graphics.BeginContainer (new Rectangle(m_oLed.Location, ClientSize), ClientRectangle, GraphicsUnit.Pixel);
			m_oLed.PaintLed (pe);
			// Closing the container restores the Graphics state that was in place before the LED
			// was drawn.
			pe.Graphics.EndContainer (container);
		}
		protected override void OnClick (EventArgs e)
		{
			if (m_bAutoOnOff) {
				// The value is flipped before base.OnClick, so Click handlers already see the new
				// state.
				m_oLed.Value = !m_oLed.Value;
			}
			base.OnClick (e);
		}

		#endregion

		#region Custom Private Methods

		private void InitializeComponent()
		{
			internalLed = new XLed ();
			// 
			// internalLed
			// 
			internalLed.BorderColor = SystemColors.ControlDark;
			internalLed.LedBorder = BorderStyle.Fixed3D;
			internalLed.LedShape = XLedShape.LedElliptical;
			internalLed.Location = new Point(17, 17);
			internalLed.Name = "internalLed";
			internalLed.OffColor = Color.FromArgb( 64,0,0);
			internalLed.OnColor = Color.Red;
			internalLed.Size = new Size(16, 16);
			internalLed.TabIndex = 0;
		}

		/// <summary>
		/// Works out the LED's top-left corner within the client area using integer division.
		/// Example: MiddleRight, margins 5 on every side, a 100x30 client and a 16x16 LED give X =
		/// 100-5-16 = 79 and Y = 5 + ((30-10)/2 - 8) = 7, or 8 while the mouse is pressed. An
		/// alignment value outside these cases leaves the point at (0,0) plus the press offset.
		/// </summary>
		private Point GetLedPos()
		{
			var p = new Point();
			switch (m_LedPos) {
			case ContentAlignment.TopLeft:
				p.X = m_LedMargins.Left;
				p.Y = m_LedMargins.Top;
				break;
			case ContentAlignment.TopCenter:
				p.X = m_LedMargins.Left + ((ClientRectangle.Width-(m_LedMargins.Left + m_LedMargins.Right))/2 - m_oLed.Size.Width/2);
				p.Y = m_LedMargins.Top;
				break;
			case ContentAlignment.TopRight:
				p.X = ClientRectangle.Width - m_LedMargins.Right - m_oLed.Width;
				p.Y = m_LedMargins.Top;
				break;
			case ContentAlignment.MiddleLeft:
				p.X = m_LedMargins.Left;
				p.Y = m_LedMargins.Top + ((ClientRectangle.Height - (m_LedMargins.Top + m_LedMargins.Bottom)) / 2 - m_oLed.Size.Height / 2);
				break;
			case ContentAlignment.MiddleCenter:
				p.X = m_LedMargins.Left + ((ClientRectangle.Width - (m_LedMargins.Left + m_LedMargins.Right)) / 2 - m_oLed.Size.Width / 2);
				p.Y = m_LedMargins.Top + ((ClientRectangle.Height - (m_LedMargins.Top + m_LedMargins.Bottom)) / 2 - m_oLed.Size.Height / 2);
				break;
			case ContentAlignment.MiddleRight:
				p.X = ClientRectangle.Width - m_LedMargins.Right - m_oLed.Width;
				p.Y = m_LedMargins.Top + ((ClientRectangle.Height - (m_LedMargins.Top + m_LedMargins.Bottom)) / 2 - m_oLed.Size.Height / 2);
				break;
			case ContentAlignment.BottomLeft:
				p.X = m_LedMargins.Left;
				p.Y = ClientRectangle.Height - m_oLed.Height - m_LedMargins.Bottom;
				break;
			case ContentAlignment.BottomCenter:
				p.X = m_LedMargins.Left + ((ClientRectangle.Width-(m_LedMargins.Left + m_LedMargins.Right))/2 - m_oLed.Size.Width/2);
				p.Y = ClientRectangle.Height - m_oLed.Height - m_LedMargins.Bottom;
				break;
			case ContentAlignment.BottomRight:
				p.X = ClientRectangle.Width - m_LedMargins.Right - m_oLed.Width;
				p.Y = ClientRectangle.Height - m_oLed.Height - m_LedMargins.Bottom;
				break;
			}
			p.Y += m_iDeltaY;
			return p;
		}

		#endregion

		#region Event Handlers

		private void m_oLed_Paint (object sender, PaintEventArgs e)
		{
			Invalidate ();
		}

		private void m_oLed_SizeChanged (object sender, EventArgs e)
		{
			Invalidate ();
		}
		private void OnValueChanged(object sender, EventArgs e)
		{
			Invalidate ();
		}
		private void OnShapeChanged(object sender, EventArgs e)
		{
			Invalidate ();
		}
		private void OnColorChanged(object sender, EventArgs e)
		{
			Invalidate ();
		}

		#endregion

		#region Properties

		[System.ComponentModel.DefaultValueAttribute(XLedShape.LedRectangular)]
		[System.ComponentModel.Description("Gets or sets the shape of the LED.")]
		public XLedShape LedShape {
			get { return m_oLed.LedShape; }
			set {
				// The LED is written only when the shape actually changes.
				if (value != m_oLed.LedShape) {
					m_oLed.LedShape = value;
				}
			}
		}
		[System.ComponentModel.Description("Gets or sets the color to use when the LED is turned on.")]
		public Color LedOnColor {
			get { return m_oLed.OnColor; }
			set { m_oLed.OnColor = value; }
		}
		[System.ComponentModel.Description("Gets or sets the color to use when the LED is turned off.")]
		public Color LedOffColor {
			get { return m_oLed.OffColor; }
			set { m_oLed.OffColor = value; }
		}
		[System.ComponentModel.Description("Gets or sets the size of the LED.")]
		public Size LedSize {
			get { return m_oLed.Size; }
			set { m_oLed.Size = value; }
		}
		[System.ComponentModel.Description("Turns on or off the led (true = on).")]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool LedValue {
			get { return m_oLed.Value; }
			set { m_oLed.Value = value; }
		}
		[System.ComponentModel.Description("When set to true, the LED will change its state automatically (on/off).")]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool LedAutoOnOff {
			get { return m_bAutoOnOff; }
			set {
				if (value != m_bAutoOnOff) {
					m_bAutoOnOff = value;
				}
			}
		}
		[System.ComponentModel.Description("Gets or sets the position of the LED.")]
		public ContentAlignment LedPosition {
			get { return m_LedPos; }
			set {
				if (value != m_LedPos) {
					m_LedPos = value;
					Invalidate();
				}
			}
		}
		[System.ComponentModel.Description("Gets or sets the margins to left around the control for placing the LED.")]
		public Margins LedMargins {
			get { return m_LedMargins; }
			set {
				// The check compares references, not values. Assigning a new Margins object with
				// equal values still repaints, but changing fields on the current object does not
				// repaint by itself.
				if (ReferenceEquals(value,m_LedMargins ) == false) {
					m_LedMargins = value;
					Invalidate();
				}
			}
		}

		#endregion

		#region Private

		/// <summary>
		/// This refers to the same XLed as internalLed; the constructor assigns it.
		/// </summary>
		private XLed m_oLed;
		private XLed internalLed;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the press offset: 1 while the mouse button is down, otherwise 0.
		/// </summary>
		private int m_iDeltaY;
		private bool m_bAutoOnOff;
		private ContentAlignment m_LedPos = ContentAlignment.MiddleRight;
		private Margins m_LedMargins = new Margins(5,5,5,5);

		#endregion
	}
}

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	/// <summary>
	/// Draws the custom frame of a borderless form into an offscreen bitmap and copies it to the
	/// form, and moves the form while the left button is held and a move is in progress.
	/// </summary>
	public class WindowMaker
	{
		private enum ShellColorScheme
		{
			Metallic = 0,
			BlueRay = 1,
			GreenGrow = 2,
			PurpleRule = 3,
			GoldCheer = 4,
			RedAlert = 5,
			SilverDash = 6
		}

		private int m_width;
		private int m_height;
		private Color m_backColor;
		private Color m_shellColor;
		private int m_titlePosition;	// Left Position of Title Text in Title Bar
		private const int TITLE_SPACING = 2;	// Text insetted from Title Bar boundaries by x pixels
		private const int TITLE_HEIGHT = 28;	// Height of title bar
		private int m_shellColorIndex;

		private Form m_form;
		private Font m_font;

		// Mouse tracking variable so we can move the window easily	
		private Point m_mouseOrigin;
		private bool m_moving;
		private bool m_onShell;

		/// <summary>
		/// Draws the shell border and title bar of form and lets it be moved by its title bar
		/// while no shell hosts it.
		/// </summary>
		public WindowMaker(Form form)
		{
			m_form = form;
			m_font = form.Font;
			m_width = form.Width;
			m_height = form.Height;
			m_backColor = form.BackColor;
			m_titlePosition = TITLE_HEIGHT + TITLE_SPACING;
			SetShellColor();

			m_form.Paint += new PaintEventHandler(m_form_Paint);
			m_form.MouseDown += new MouseEventHandler(m_form_MouseDown);
			m_form.MouseMove += new MouseEventHandler(m_form_MouseMove);
			m_form.MouseUp += new MouseEventHandler(m_form_MouseUp);
		}

		private void m_form_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A press on the title bar starts a move, unless a shell hosts the window.
			if (e.Button == MouseButtons.Left && e.Y < TITLE_HEIGHT && m_onShell == false)
			{
				m_mouseOrigin = new Point(e.X, e.Y);
				m_moving = true;
			}
		}

		public Size WindowSize
		{
			get
			{
				Size tmpSize = new Size(m_width, m_height);
				return tmpSize;
			}
			set
			{
				Size tmpSize = value;
				m_width = tmpSize.Width;
				m_height = tmpSize.Height;
			}
		}

		public int ShellColorIndex
		{
			get { return m_shellColorIndex; }
			set
			{
				if (m_shellColorIndex != value)
				{
					// Seven schemes, indices 0 to 6; any other value throws and leaves the current
					// colour unchanged. Setting the current index again does nothing, not even a
					// redraw.
					if (value >= 0 && value < 7)
					{
						m_shellColorIndex = value;
						SetShellColor();
						DrawBorder();

					}
					else
						throw new System.IndexOutOfRangeException();
				}
			}
		}

		public Color ShellColor
		{
			get { return m_shellColor; }
		}

		/// <summary>
		/// Maps the index to its scheme colour; every index the setter accepts has a case, so the
		/// fall-through return never changes the colour.
		/// </summary>
		private void SetShellColor()
		{
			switch (m_shellColorIndex)
			{
				case (int)ShellColorScheme.Metallic:
					m_shellColor = Color.FromArgb(117, 166, 240);
					return;
				case (int)ShellColorScheme.BlueRay:
					m_shellColor = Color.FromArgb(119, 172, 179);
					return;
				case (int)ShellColorScheme.GreenGrow:
					m_shellColor = Color.FromArgb(109, 192, 112);
					return;
				case (int)ShellColorScheme.PurpleRule:
					m_shellColor = Color.FromArgb(175, 156, 207);
					return;
				case (int)ShellColorScheme.GoldCheer:
					m_shellColor = Color.FromArgb(209, 147, 90);
					return;
				case (int)ShellColorScheme.RedAlert:
					m_shellColor = Color.FromArgb(208, 149, 149);
					return;
				case (int)ShellColorScheme.SilverDash:
					m_shellColor = Color.FromArgb(189, 188, 145);
					return;
			}

			return;
		}

		public Font Font
		{
			get { return m_font; }
			set
			{
				m_font = value;
				DrawBorder();
			}
		}

		public void DrawBorder()
		{
			//
			//	We will use a somewhat awkward GDI+ rendering method for display of the 
			//	shell.  This uses an offscreen backbuffer with its own private Graphics
			//	object and is drawn to the screen only when it is necessary.
			//
			Graphics renderGraphics = m_form.CreateGraphics();
			// The bitmap matches WindowSize, so the size must be set and non-zero before drawing,
			// or Bitmap construction throws.
			Bitmap offscreenBitmap = new Bitmap(m_width, m_height);
			Graphics offscreenGraphics = Graphics.FromImage(offscreenBitmap);

			offscreenGraphics.SmoothingMode = SmoothingMode.AntiAlias;

			offscreenGraphics.Clear(m_shellColor);

			//
			//  We declare these statements to introduce clipping to the backbuffer
			//
			GraphicsPath mainFormPath = new GraphicsPath();
			mainFormPath.StartFigure();
			mainFormPath.AddArc(2, 2, 10, 10, 180, 90);
			// The path runs clockwise: a rounded tab ending at m_titlePosition, then the title bar
			// edge at TITLE_HEIGHT, the right side, a 130 by 33 notch cut from the bottom right
			// corner, and back up the left side.
			mainFormPath.AddLine(7, 1, m_titlePosition - 5 - 2, 1);
			mainFormPath.AddArc(m_titlePosition - 2 - 10, 1, 10, 10, 270, 90);
			mainFormPath.AddLine(m_titlePosition - 2, 7, m_titlePosition - 2, TITLE_HEIGHT - 5);
			// A negative sweep turns the curve inward, so the tab joins the lower title bar edge
			// with a concave corner.
			mainFormPath.AddArc(m_titlePosition - 2, 18, 10, 10, 180, -90);
			mainFormPath.AddLine(m_titlePosition - 2 + 5, TITLE_HEIGHT, m_width - 8, TITLE_HEIGHT);
			mainFormPath.AddArc(m_width - 13, TITLE_HEIGHT, 10, 10, 270, 90);
			mainFormPath.AddLine(m_width - 3, TITLE_HEIGHT + 5, m_width - 3, m_height - 33 - 3);
			mainFormPath.AddLine(m_width - 3 , m_height - 33 - 3, m_width - 130 - 3, m_height - 33 - 3);
			mainFormPath.AddLine(m_width - 130 - 3, m_height - 33 - 3, m_width - 130 - 3, m_height - 2);
			mainFormPath.AddLine(m_width - 130 - 3, m_height - 2, 2, m_height - 2);
			mainFormPath.AddLine(2, m_height - 2, 2, 7);
			mainFormPath.CloseFigure();

			Region shellRegion = new Region(mainFormPath);
			offscreenGraphics.Clip = shellRegion;
			// Only the area inside the outline gets the back colour; outside it the shell colour
			// from Clear remains.
			using (SolidBrush backBrush = new SolidBrush(m_backColor))
				offscreenGraphics.FillRectangle(backBrush, 0, 0, m_width, m_height);


			//
			//  Turn off clipping and draw our border lines
			//
			shellRegion.Dispose();
			shellRegion = new Region(new Rectangle(0, 0, m_width, m_height));
			offscreenGraphics.Clip = shellRegion;

			// This is the main border line.
			using (Pen borderPen = new Pen(SystemBrushes.ControlDark, 1))
				offscreenGraphics.DrawPath(borderPen, mainFormPath);

			// Title text starts at m_titlePosition, right of the tab, and is centred vertically in
			// the 28 pixel title bar.
			RectangleF titleRect = new RectangleF(m_titlePosition, 0, m_width - m_titlePosition, TITLE_HEIGHT);
			StringFormat titleFormat = new StringFormat();
			titleFormat.LineAlignment = StringAlignment.Center;
			titleFormat.Alignment = StringAlignment.Near;

			using (SolidBrush titleBrush = new SolidBrush(Color.White))
				offscreenGraphics.DrawString(m_form.Text, m_font, titleBrush, titleRect, titleFormat);

			//
			// Finally draw the offscreen buffer onto the screen.
			//
			renderGraphics.DrawImageUnscaled(offscreenBitmap, 0, 0);

			//
			// Cleanup, Cleanup, Everybody Everywhere.
			//
			offscreenBitmap.Dispose();

			shellRegion.Dispose();
			mainFormPath.Dispose();
			titleFormat.Dispose();
			offscreenGraphics.Dispose();
			renderGraphics.Dispose();
		}

		void m_form_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// While the shell flag is set, releasing the button does not end a move.
			if (m_onShell == false)
				m_moving = false;
		}

		private void m_form_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && m_moving)
			{
				// e.X and e.Y are relative to the form, so the offset from the press point is
				// added to its position. Example: press at 10,10 and move to 15,12, and the form
				// moves 5 right and 2 down.
				m_form.Left += e.X - m_mouseOrigin.X;
				m_form.Top += e.Y - m_mouseOrigin.Y;
			}
		}

		private void m_form_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawBorder();
		}

		public bool IsShellPresent
		{
			get { return m_onShell; }
			set { m_onShell = value; }
		}
	}
}

/*
 * Container that draws its Text as a title, with a colored line and a one-pixel shadow line below
 * it and an optional bitmap in the top right corner that can blink. Painting goes into an
 * off-screen bitmap the size of the control, which is then copied to the screen in one step. The
 * background paint is left empty because that bitmap already covers the whole area. StartFlash and
 * StopFlash manage a timer that toggles the icon's visibility.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Ralsanex.Kernos.UI.WinForms
{
	public class XLineGroupBox : ContainerControl
	{
		private Color textColor;
		private Color lineColor;
		private Color shadowColor;
		private int titleHeight;
        private Bitmap icon;
        private bool iconDisplayed;
        Timer _flashTimer;

		public XLineGroupBox() : base()
		{
			Font = RalsanexFonts.CreateDefault();
			textColor = RalsanexColors.NormalText;
			lineColor = RalsanexColors.WorkspaceBorder;
			shadowColor = Color.White;
			titleHeight = 18;
		}

        public Bitmap Icon
        {
            get
            {
                return icon;
            }
            set
            {
                icon = value;
                // A newly assigned icon is always shown at first, even in the middle of a flash.
                iconDisplayed = true;
                Invalidate();
            }
        }

		[DefaultValue(typeof(Color), "0, 0, 0")]
		public Color TextColor
		{
			get
			{
				return textColor;
			}
			set
			{
				// No repaint is requested here, so the new color shows on the next paint; the same
				// holds for LineColor, ShadowColor and TitleHeight.
				textColor = value;
			}
		}

		[DefaultValue(typeof(Color), "129, 149, 183")]
		public Color LineColor
		{
			get
			{
				return lineColor;
			}
			set
			{
				lineColor = value;
			}
		}

		[DefaultValue(typeof(Color), "250, 250, 250")]
		public Color ShadowColor
		{
			get
			{
				return shadowColor;
			}
			set
			{
				shadowColor = value;
			}
		}

		[DefaultValue(18)]
		public int TitleHeight
		{
			get
			{
				return titleHeight;
			}
			set
			{
				titleHeight = value;
			}
		}

        public void StartFlash()
        {
            // Stopping first keeps only one timer running when StartFlash is called twice.
            StopFlash();
            _flashTimer = new Timer();
            // The icon toggles every 600 ms, giving a full on-off cycle every 1.2 seconds.
            _flashTimer.Interval = 600;
            _flashTimer.Tick += _flashTimer_Tick;
            _flashTimer.Enabled = true;
        }
        public void StopFlash()
        {
            if (_flashTimer != null)
            {
                // Stopping leaves the icon in whichever state the last tick set; assigning Icon
                // shows it again.
                _flashTimer.Enabled = false;
                _flashTimer.Dispose();
                _flashTimer = null;
            }
        }
        private void _flashTimer_Tick(object sender, EventArgs e)
        {
            // Returns without toggling if the timer has already been stopped.
            if (_flashTimer == null)
            {
                return;
            }
            if (icon == null)
            {
                return;
            }
            iconDisplayed = !iconDisplayed;
            Invalidate();
        }
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}


        protected override void OnPaint(PaintEventArgs e)
        {
            using (Bitmap bm = new Bitmap(Width, Height))
            {
                using (Graphics gx = Graphics.FromImage(bm))
                {
                    gx.Clear(BackColor);
                    SizeF textSize = gx.MeasureString(Text, Font);
                    // Centers the text vertically in the title band; with titleHeight 18 and a
                    // text height of 13, y is (18 - 13) / 2 = 2 by integer division.
                    Point point = new Point(0, (titleHeight - (int)textSize.Height)/2);

                    using (Brush brush = new SolidBrush(TextColor))
                    {
                        gx.DrawString(Text, Font, brush, point.X, point.Y);
                    }

                    // lines:
                    DrawLine(gx, titleHeight, lineColor);
                    // The shadow line sits one pixel below the main line at titleHeight.
                    DrawLine(gx, titleHeight + 1, shadowColor);

                    if (icon != null && iconDisplayed)
                    {
                        // draw the icon
                        gx.DrawBitmapImage(icon, new Rectangle(Width - icon.Width, 0, icon.Width, icon.Height));
                    }
                    // Copies the finished picture in one call, so partial drawing is never shown.
                    e.Graphics.DrawImage(bm, 0, 0);
                }
            }
        }

        private void DrawLine(Graphics gx, int y, Color color)
        {
            using (Brush brush = new SolidBrush(color))
            {
                using (Pen pen = new Pen(brush))
                {
                    gx.DrawLine(pen, 0, y, Width, y);
                }
            }
        }
    }
}

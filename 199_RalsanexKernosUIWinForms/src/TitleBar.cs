using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
	/// <summary>
	///   This control is a title bar. It shows a bold static text on a transparent background.
	/// </summary>
	public sealed class TitleBar : Control
	{
		/// <summary>
		/// The default title bar height in pixels
		/// </summary>
		public const int DefaultHeight = 24;
		private const int TextOffsetX = 3;

		/// <summary>
		///   Initializes a new instance of the <see cref="TitleBar"/> class.
		/// </summary>
		public TitleBar()
		{
			// Needed before setting BackColor to Transparent below, which throws without this
			// style.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			UpdateStyles();

			ForeColor = RalsanexColors.HighlightText;
			BackColor = Color.Transparent;

			Font = new Font("Tahoma", RalsanexFonts.TitleBarSize, FontStyle.Bold);
		}

		/// <summary>
		///   Catches the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			using (var foreBrush = new SolidBrush(ForeColor))
			{
				var s = e.Graphics.MeasureString(Text, Font);
				if (s.Width > Bounds.Width)
				{
					s.Width = Bounds.Width;
					// A line too wide for the strip is clipped to the strip width and given two
					// lines of height, so DrawString wraps it onto a second line.
					s.Height = s.Height * 2;
				}

				if (s.Height > Bounds.Height)
				{
					s.Height = Bounds.Height;
				}

				// Integer half of the height minus float half of the text: a 24 pixel strip with
				// 14 pixel text gives 12 - 7 = 5.
				var offsetY = Convert.ToInt32((Bounds.Height / 2) - (s.Height / 2));

				var targetRetangle = new Rectangle(TextOffsetX, offsetY, Bounds.Width, (int)s.Height);
				e.Graphics.DrawString(Text, Font, foreBrush, targetRetangle);
			}

			base.OnPaint(e);
		}

		/// <summary>
		///   Catches the <see cref="E:System.Windows.Forms.Control.Click"/> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.EventArgs"/> that contains the event data. </param>
		protected override void OnClick(EventArgs e)
		{
			// Clicking a title bar does not take focus by itself.
			Focus();
			base.OnClick(e);
		}
	}
}

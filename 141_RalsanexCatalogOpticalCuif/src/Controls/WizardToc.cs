/*
 * Draws a bordered vertical list of text rows, with one row marked by a filled background, an
 * arrow image and bold text. Items and Index hold the state, and their setters invalidate so that
 * OnPaint redraws. ScaleControl resets the row height and image margin that OnPaint uses for
 * layout. OnPaint draws into an off-screen bitmap and copies it to the screen in one call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Catalog.Optical.Cuif.Properties;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
	public class WizardToc : Control
	{
		private Font highlightFont;

		private Color borderColor = Color.FromArgb(105, 105, 105);

		private Color highlightBackColor = Color.FromArgb(214, 223, 231);

		private Color highlightTextColor = RalsanexColors.NormalText;

		/// <summary>
		/// Readonly, so the getter always returns this same list; the Items setter refills it
		/// rather than replacing it.
		/// </summary>
		private readonly System.Collections.Generic.List<string> items = new System.Collections.Generic.List<string>();

		private int index = -1;

		private ScaleFactor scaleFactor = new ScaleFactor(new SizeF(1f, 1f));

		private static readonly ScaledImages ArrowImages = new ScaledImages(PlatformDependantResources.TocArrow, PlatformDependantResources125.TocArrow125, PlatformDependantResources125.TocArrow125, PlatformDependantResources125.TocArrow125);

		/// <summary>
		/// Unscaled default; ScaleControl recomputes it from the constant 5, and itemHeight from
		/// 28.
		/// </summary>
		private int imageMargin = 5;

		private int itemHeight = 28;

		/// <summary>
		/// The getter returns the live list, so changes made through it neither redraw nor move
		/// Index. Assigning a list sets Index to 0, or to -1 for null or empty.
		/// </summary>
		public System.Collections.Generic.List<string> Items
		{
			get
			{
				return items;
			}
			set
			{
				// The copy is taken first because the caller may pass the list the getter
				// returned, and items.Clear() would then empty value before AddRange.
				if (value != null) { value = new System.Collections.Generic.List<string>(value); }
				items.Clear();
				if (value != null && value.Count > 0)
				{
					items.AddRange(value);
					index = 0;
				}
				else
				{
					index = -1;
				}
				Invalidate();
			}
		}

		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				if (items.Count > 0)
				{
					// Clamps the value, e.g. with 3 items 5 becomes 2 and -4 becomes 0; with no
					// items the assignment is ignored.
					index = Math.Max(0, Math.Min(value, items.Count - 1));
					Invalidate();
				}
			}
		}

		public Color BorderColor
		{
			get
			{
				return borderColor;
			}
			set
			{
				if (value != borderColor)
				{
					borderColor = value;
					Invalidate();
				}
			}
		}

		public Color HighlightBackColor
		{
			get
			{
				return highlightBackColor;
			}
			set
			{
				if (value != highlightBackColor)
				{
					highlightBackColor = value;
					Invalidate();
				}
			}
		}

		public Color HighlightTextColor
		{
			get
			{
				return highlightTextColor;
			}
			set
			{
				if (value != highlightTextColor)
				{
					highlightTextColor = value;
					Invalidate();
				}
			}
		}

		protected ScaleFactor ScaleFactor
		{
			get
			{
				return scaleFactor;
			}
		}

		public WizardToc()
		{
			base.ForeColor = RalsanexColors.NormalText;
			base.BackColor = Color.FromArgb(242, 242, 242);
			base.Font = new Font("Tahoma", 9f, FontStyle.Regular);
			highlightFont = new Font("Tahoma", 9f, FontStyle.Bold);
			base.TabStop = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				PD_Dispose();
				if (highlightFont != null)
				{
					highlightFont.Dispose();
					highlightFont = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Subclasses cannot override this, so the layout values are always recomputed; they hook
		/// in through OnScaleControl, which passes on to the base scaling.
		/// </summary>
		protected sealed override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			scaleFactor = ScaleFactor.FromRelative(factor, specified);
			imageMargin = scaleFactor.ScaleWidth(5);
			itemHeight = scaleFactor.ScaleHeight(28);
			OnScaleControl(factor, specified);
		}

		protected virtual void OnScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}

		/// <summary>
		/// Left empty because OnPaint covers the whole client area with its bitmap.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (!base.Visible)
			{
				return;
			}
			Rectangle rectangle = ClientRectangle;
			Image scaledImage = ArrowImages.GetScaledImage(scaleFactor);
			using (Bitmap bitmap = new Bitmap(base.Width, base.Height))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					Ralsanex.Kernos.UI.WinForms.GraphicHelper.Clear(graphics, base.BackColor);
					using (Pen pen = new Pen(borderColor))
					{
						// Subtracting 1 keeps the one-pixel border inside the client area.
						graphics.DrawRectangle(pen, rectangle.X, rectangle.Y, rectangle.Width - 1, rectangle.Height - 1);
					}
					// Rows start 3 pixels inside the border, and each row moves rectangle down by
					// itemHeight.
					rectangle.Inflate(-3, -3);
					rectangle.Height = itemHeight;
					using (SolidBrush textBrush = new SolidBrush(base.ForeColor))
					{
						// This text column is shared by every row. For example, with inset X 3,
						// margin 5 and an arrow 16 wide, text starts at 3+5+16+5 = 29.
						int textX = rectangle.X + imageMargin + scaledImage.Width + imageMargin;
						int plainTextOffsetY = -1;
						for (int i = 0; i < items.Count; i++)
						{
							// A null or empty item draws nothing but still occupies its row.
							if (!string.IsNullOrEmpty(items[i]))
							{
								if (i == index)
								{
									using (SolidBrush highlightBackBrush = new SolidBrush(highlightBackColor))
									{
										using (SolidBrush highlightTextBrush = new SolidBrush(highlightTextColor))
										{
											graphics.FillRectangle(highlightBackBrush, rectangle);
											int x = rectangle.X + imageMargin;
											int y = rectangle.Y + (itemHeight - scaledImage.Height) / 2;
											graphics.DrawImage(scaledImage, x, y);
											// The text is centred like the arrow, with the offset
											// floored at 0, e.g. a 28-pixel row with 14-pixel text
											// gives 7.
											int highlightTextOffsetY = Math.Max(0, (int)((itemHeight - graphics.MeasureString(items[i], highlightFont).Height) / 2f));
											graphics.DrawString(items[i], highlightFont, highlightTextBrush, textX, (float)rectangle.Y + (float)highlightTextOffsetY);
										}
									}
								}
								else
								{
									// The offset is measured once, from the first plain item, and
									// reused for all later plain rows.
									if (plainTextOffsetY == -1)
									{
										plainTextOffsetY = Math.Max(0, (int)((itemHeight - graphics.MeasureString(items[i], base.Font).Height) / 2f));
									}
									graphics.DrawString(items[i], base.Font, textBrush, textX, (float)rectangle.Y + (float)plainTextOffsetY);
								}
							}
							rectangle.Y += itemHeight;
						}
					}
					e.Graphics.DrawImage(bitmap, 0, 0);
				}
			}
			base.OnPaint(e);
		}

		private void PD_Dispose()
		{
		}
	}
}

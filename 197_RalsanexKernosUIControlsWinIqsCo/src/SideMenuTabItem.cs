using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Controls.Win.IqsControls
{
	/// <summary>
	/// Draws the face of one SideMenuTab: its theme's back color, its image and its text inside their margins.
	/// </summary>
	internal class SideMenuTabItem
	{
		public Margins TextMargins = new Margins(4, 4, 2, 2);
		public Margins ImageMargins = new Margins(4, 4, 2, 2);
		public ColorTheme ColorTheme;
		public Size Size;
		public string Text;
		public ContentAlignment TextAlignment;
		public Image Image;
		public ContentAlignment ImageAlignment;
		public Font Font;
		public Color ForeColor;
		public bool Selected;
		public bool Enabled = true;

		/// <summary>
		/// A new image of the tab at its current size and state.
		/// </summary>
		public Image TabImage
		{
			get
			{
				Bitmap bitmap = new Bitmap(System.Math.Max(Size.Width, 1), System.Math.Max(Size.Height, 1));
				using(Graphics graphics = Graphics.FromImage(bitmap))
				{
					Rectangle bounds = new Rectangle(Point.Empty, bitmap.Size);
					using(SolidBrush brush = new SolidBrush(ColorThemeColors.GetTabColor(ColorTheme, Selected)))
						graphics.FillRectangle(brush, bounds);
					if(Image != null)
					{
						Rectangle imageBounds = Inside(bounds, ImageMargins);
						graphics.DrawImage(Image, Place(imageBounds, Image.Size, ImageAlignment));
					}
					if(!string.IsNullOrEmpty(Text) && Font != null)
						TextRenderer.DrawText(graphics, Text, Font, Inside(bounds, TextMargins),
							Enabled ? ForeColor : SystemColors.GrayText, ToFlags(TextAlignment) | TextFormatFlags.EndEllipsis);
				}
				return bitmap;
			}
		}

		private static Rectangle Inside(Rectangle bounds, Margins margins)
		{
			return Rectangle.FromLTRB(bounds.Left + margins.Left, bounds.Top + margins.Top, bounds.Right - margins.Right, bounds.Bottom - margins.Bottom);
		}

		private static Rectangle Place(Rectangle bounds, Size size, ContentAlignment alignment)
		{
			int x = bounds.Left, y = bounds.Top;
			if((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
				x += (bounds.Width - size.Width) / 2;
			else if((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
				x = bounds.Right - size.Width;
			if((alignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
				y += (bounds.Height - size.Height) / 2;
			else if((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
				y = bounds.Bottom - size.Height;
			return new Rectangle(new Point(x, y), size);
		}

		private static TextFormatFlags ToFlags(ContentAlignment alignment)
		{
			TextFormatFlags flags = TextFormatFlags.VerticalCenter;
			if((alignment & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0)
				flags = TextFormatFlags.Top;
			else if((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
				flags = TextFormatFlags.Bottom;
			if((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
				flags |= TextFormatFlags.HorizontalCenter;
			else if((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
				flags |= TextFormatFlags.Right;
			return flags;
		}
	}
}

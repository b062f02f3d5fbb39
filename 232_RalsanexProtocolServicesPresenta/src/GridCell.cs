/*
 * Describes one grid cell as a span (start Location, length Size) with text, a tag and a text
 * direction, and renders that text centred into a new bitmap. GridCellsList stores these cells and
 * finds them by position from Location and Size. DrawString applies the direction through
 * SetStringFormatDirection, and for BottomToTop it also rotates the drawing by 180 degrees.
 */
using System;
using System.Drawing;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	public class GridCell
	{
		public enum TextDirection
		{
			LeftToRight,
			RightToLeft,
			TopToBottom,
			BottomToTop,
		}

		private int m_location;
		private int m_size = 0;
		private object m_tag;
		private string m_text;
		private TextDirection m_textDirection;

		public GridCell() : this(0, 0, string.Empty, null)
		{}

		public GridCell(int location, int size) : this(location, size, string.Empty, null)
		{}

		public GridCell(int location, int size, string text) : this(location, size, text, null)
		{
		}

		public GridCell(int location, int size, string text, object tag) : this(location, size, text, tag, TextDirection.LeftToRight)
		{
		}

		public GridCell(int location, int size, string text, object tag, TextDirection textDirection)
		{
			m_location = location;
			m_size = size;
			m_text = text;
			m_tag = tag;
			m_textDirection = textDirection;
		}

		/// <summary>
		/// Only clears FormatFlags bits chosen by the current direction and never sets any; a null
		/// format is ignored.
		/// </summary>
		public void SetStringFormatDirection(StringFormat stringFormat)
		{
			if (stringFormat != null)
			{
				if (m_textDirection == TextDirection.LeftToRight)
				{
					stringFormat.FormatFlags &= ~(StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical);
				}
				else if (m_textDirection == TextDirection.RightToLeft)
				{
					stringFormat.FormatFlags &= ~(StringFormatFlags.DirectionRightToLeft);
				}
				else if (m_textDirection == TextDirection.TopToBottom || m_textDirection == TextDirection.BottomToTop)
				{
					stringFormat.FormatFlags &= ~(StringFormatFlags.DirectionVertical);
				}
				else if (m_textDirection == TextDirection.BottomToTop)
				{
					stringFormat.FormatFlags &= ~(StringFormatFlags.NoClip);
				}
			}
		}

		public virtual Bitmap DrawString(Font font, SizeF cellDimension, Color textColor)
		{
			// Width and height are truncated to whole pixels, e.g. 40.7 by 19.9 gives 40 by 19; a
			// dimension below 1 makes the Bitmap constructor throw ArgumentException.
			Bitmap bmpText = new Bitmap((int)cellDimension.Width, (int)cellDimension.Height);
            Graphics graphics = Graphics.FromImage(bmpText);
			StringFormat stringStyle = new StringFormat();
			stringStyle.Alignment = StringAlignment.Center;
			stringStyle.LineAlignment = StringAlignment.Center;
			SetStringFormatDirection(stringStyle);

			graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			// Both transforms prepend, so points are first shifted by minus width and height and
			// then turned 180 degrees: in a 100 by 20 cell, (10, 5) lands at (90, 15) and the
			// centre stays put, leaving the text upside down inside the bitmap.
			if (TextOrientation == TextDirection.BottomToTop)
			{
				graphics.RotateTransform(180);
				graphics.TranslateTransform(-cellDimension.Width, -cellDimension.Height);
			}
			using (SolidBrush textBrush = new SolidBrush(textColor))
			{
				graphics.DrawString(Text, font, textBrush, cellDimension.Width/2, cellDimension.Height/2, stringStyle);
			}
			graphics.ResetTransform();
			stringStyle.Dispose();
			graphics.Dispose();
			// The caller owns the returned bitmap and must dispose it.
			return bmpText;
		}

		/// <summary>
		/// Together with Size this gives the cell's span: for Location 10 and Size 5,
		/// GridCellsList.GetSelectedCell matches positions 10 to 14, while GetCell also matches 15.
		/// </summary>
		public int Location
		{
			get { return m_location; }
			set 
			{ 
				if (m_location != value)
				{
					m_location = value; 
				}
			}
		}

		public int Size
		{
			get { return m_size; }
			set
			{
				if (m_size != value)
				{
					m_size = value;
				}
			}
		}

		public object Tag 
		{
			get { return m_tag; }
			set 
			{ 
				if (m_tag != value)
				{
					m_tag = value; 
				}
			}
		}

		public string Text 
		{ 
			get { return m_text; }
			set 
			{ 
				// The current text may be null, which is possible when null was passed to
				// the constructor.
				if (string.Equals(m_text, value) == false)
				{
					m_text = value; 
				}
			}
		}

		public TextDirection TextOrientation
		{
			get { return m_textDirection; }
			set { m_textDirection = value; }
		}
	}
}

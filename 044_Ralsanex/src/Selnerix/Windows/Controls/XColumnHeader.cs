/*
 * Holds the display state of one list-view column header: size, colors, font, text, sort order,
 * bounds and position. Setting Width, BackColor, ForeColor, Font or Text raises Invalidated, but
 * only when the value actually changes, so a listener can redraw. SortOrder, Tag, Bounds and Index
 * change without notice. Dispose releases only a font that FontBold created, never a font passed
 * in through Font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.Windows.Controls
{
	public class XColumnHeader : IDisposable
	{
		private int m_width;
		private Color m_backColor = Color.FromArgb(249, 250, 253);
		private Color m_foreColor = SystemColors.WindowText;
		private Font m_font;
		/// <summary>
		/// Holds the font that FontBold created and that this header owns. A font assigned through
		/// Font is not stored here, so it is not disposed.
		/// </summary>
		private Font m_ownedFont;
		private string m_text;
		private Rectangle m_bounds;
		private int m_index;
		private SortOrder m_sortOrder;
		private object m_tag;

		public event EventHandler Invalidated;

		public XColumnHeader() : this("")
		{
		}

		public XColumnHeader(string text)
		{
			m_font = RalsanexFont.Tahoma8Regular;
			m_text = text;
		}

		public int Width
		{
			get { return m_width; }
			set 
			{
				bool invalidate = (m_width != value);
				m_width = value;
				if (invalidate)
				{
					OnInvalidated();
				}
			}
		}

		public Color BackColor
		{
			get { return m_backColor; }
			set
			{
				bool invalidate = (m_backColor != value);
				m_backColor = value; 
				if (invalidate)
				{
					OnInvalidated();
				}
			}
		}

		public Color ForeColor
		{
			get { return m_foreColor; }
			set
			{
				bool invalidate = (m_foreColor != value);
				m_foreColor = value;
				if (invalidate)
				{
					OnInvalidated();
				}
			}
		}

		public Font Font
		{
			get { return m_font; }
			set
			{
				bool invalidate = (m_font != value);
				m_font = value; 
				if (invalidate)
				{
					OnInvalidated();
				}
			}
		}

		public bool FontBold
		{
			get
			{
				return m_font.Bold;
			}
			set
			{
				// Replacing the font here does not raise Invalidated, unlike the Font setter. The
				// previous owned font is disposed only after the new font has been built from
				// m_font, which may be that same font.
				Font previous = m_ownedFont;
				if (value == true)
				{
					m_font = new Font(m_font, FontStyle.Bold);
				}
				else
				{
					m_font = new Font(m_font, FontStyle.Regular);					
				}
				m_ownedFont = m_font;
				if (previous != null)
				{
					previous.Dispose();
				}
			}
		}

		public string Text
		{
			get { return m_text; }
			set
			{
				bool invalidate = (m_text != value);
				m_text = value; 
				if (invalidate)
				{
					OnInvalidated();
				}
			}
		}

		public SortOrder SortOrder
		{
			get { return m_sortOrder; }
			set { m_sortOrder = value; }
		}

		public object Tag
		{
			get { return m_tag; }
			set { m_tag = value; }
		}

		public Rectangle Bounds
		{
			get { return m_bounds; }
			set { m_bounds = value; }
		}

		public int Index
		{
			get { return m_index; }
			set { m_index = value; }
		}

		protected void OnInvalidated()
		{
			if (Invalidated != null)
			{
				Invalidated(this, null);
			}
		}

		public void Dispose()
		{
			if (m_ownedFont != null)
			{
				m_ownedFont.Dispose();
				m_ownedFont = null;
			}
		}
	}
}

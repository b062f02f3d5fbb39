using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	//delegate
	public delegate void HighlightEventHandler(object sender, HighLightEventArgs args);
	
	/// <summary>
	/// Event data for a highlighted row.
	/// </summary>
	public class HighLightEventArgs:EventArgs
	{
		/// <summary>
		/// Row index as reported by the row that raised the event; the table uses it to find and
		/// clear the previous highlight.
		/// </summary>
		private int m_iIndex;
		private Color m_highlightColor;

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="index">Index of the highlighted row</param>
		/// <param name="highlight">Color used for highlighting</param>
		public HighLightEventArgs(int index, Color highlight)
		{
			m_iIndex = index;
			m_highlightColor = highlight;
		}

		public int Index
		{
			set
			{
				if(value != m_iIndex)
				{
					m_iIndex = value;
				}
			}
			get
			{
				return m_iIndex;
			}
		}

		/// <summary>
		/// Color of the row at the time of the event; the table copies it into a new args object
		/// when it re-raises the event.
		/// </summary>
		public Color HighlightColor
		{
			set
			{
				if(value != m_highlightColor)
				{
					m_highlightColor = value;
				}
			}
			get
			{
				return m_highlightColor;
			}
		}
	}
}

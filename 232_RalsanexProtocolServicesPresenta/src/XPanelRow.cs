/*
 * A row of XPanel controls that lays its panels side by side from a top-left point, sized from a
 * shared column size collection, and recolours them to show highlighting. Callers set
 * NumberOfColumns, TopLeft and the style properties, then call UpdateDisplay; setters only store
 * values and change nothing on screen until then. UpdateDisplay adds or disposes panels to match
 * the column count, then places and styles each one. Clicks on panels added through Add reach a
 * handler that highlights detail rows and raises HighlightedRow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Ralsanex.Kernos.UI.Controls.Win;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	public class XPanelRow : CollectionBase, IDisposable
	{
		#region Private Fields

		private XPanelColumnSizeCollection m_sizes;
		private Point m_topLeft;
		private int m_iIndexInList;

		private int m_iNumOfColumns;
		private XPanelRowType m_rowType;
		private Control m_parent;
		private Color m_detailBorderColor;
		private ContentAlignment m_textAlign;
		private Font m_textFont;
		private Border3DStyle m_panelBorder;
		private bool m_highlightOn;
		private Color m_highlightOffColor;
		private Color m_highlightOnColor;
		private Color m_defaultColor;
		private Color m_lightFrontColor;
		private Color m_darkFrontColor;

		#endregion

		#region Highlighting Events

		public enum XPanelHighlightState
		{
			Off,
			On,
			LostFocus,
		}
		
		public enum XPanelRowType
		{
			NotSet, Header, Detail, Footer,
		}

		private event HighlightEventHandler m_highlightOnEvent;

		#endregion

		public XPanelRow(XPanelRowType rowType, XPanelColumnSizeCollection sizes, int indexInList, Control parent)
		{
			m_rowType = rowType;
			m_sizes = sizes;
			m_iIndexInList = indexInList;
			m_parent = parent;
			// The parent's back colour is read once here and becomes the colour restored when
			// highlighting is switched off.
			m_defaultColor = parent.BackColor;
			m_lightFrontColor = Color.White;
			m_darkFrontColor = Color.Black;
		}

		#region Public Properties

		public int Top
		{
			get { return m_topLeft.Y; }
			set 
			{ 
				if (value != m_topLeft.Y) 
				{ 
					m_topLeft.Y = value; 
				} 
			}
		}

		public int Bottom
		{
			// The first column's height serves as the row height, so Top 40 with a 20-high first
			// column gives a Bottom of 60.
			get { return (m_topLeft.Y + m_sizes.GetColumnSize(0).Height); }
		}

		public int Left
		{
			get { return m_topLeft.X; }
			set 
			{ 
				if (value != m_topLeft.X) 
				{ 
					m_topLeft.X = value; 
				} 
			}
		}

		public int Right
		{
			get 
			{
				if (List.Count > 0) 
				{
					// After UpdateDisplay the last panel's right edge equals Left plus the sum of
					// all column widths.
					return this[List.Count - 1].Right;
				}
				else
				{
					throw new Exception("Empty row");
				}
			}	
		}

		public int NumberOfColumns
		{
			get { return m_iNumOfColumns; }
			set 
			{ 
				if (value != m_iNumOfColumns) 
				{ 
					m_iNumOfColumns = value; 
				} 
			}
		}

		public int RowHeight
		{
			get 
			{ 
				if (m_sizes.Count > 0) 
				{
					return m_sizes[0].Height;
				}
				else
				{
					return 0;
				}
			}
		}

		public int IndexInList
		{
			get { return m_iIndexInList; } 
		}

		public Point TopLeft 
		{
			get { return m_topLeft; }
			set
			{ 
				if (!m_topLeft.Equals(value)) 
				{ 
					m_topLeft = value; 
				} 
			}
		}

		public XPanelRowType RowType
		{
			get { return m_rowType; }
			set
			{
				if (value != m_rowType)
				{
					m_rowType = value;
				}
			}
		}

		public XPanel this[int XPanelIndex]
		{
			get 
			{
				if (XPanelIndex >= List.Count || XPanelIndex < 0) 
				{
					throw new ArgumentException("No such element", "index");
				}
				else
				{
					return (XPanel)List[XPanelIndex];
				}
			}

			set
			{
				if (XPanelIndex < 0) 
				{ 
					throw new ArgumentException("Must be non-negative", "index");
				}
				else
				{
					if (value != List[XPanelIndex])
					{
						List[XPanelIndex] = value;
					}
				}
			}
		}

		public bool HighlightOn
		{
			get { return m_highlightOn ; }
			set { if (value != m_highlightOn) { m_highlightOn = value; } }
		}

		public Color HighlightOffColor
		{
			get { return m_highlightOffColor ; }
			set { if (value != m_highlightOffColor) { m_highlightOffColor = value; } }
		}

		public Color HighlightOnColor
		{
			get { return m_highlightOnColor ; }
			set { if (value != m_highlightOnColor) { m_highlightOnColor = value; } }
		}

		public Color BorderColor
		{
			get { return m_detailBorderColor; }
			set { if (value != m_detailBorderColor) { m_detailBorderColor = value; } }
		}

		public ContentAlignment TextAlign
		{
			get { return m_textAlign; }
			set { if (value != m_textAlign) { m_textAlign = value; } }
		}

		public Border3DStyle PanelBorder
		{
			get { return m_panelBorder; }
			set { if (value != m_panelBorder) { m_panelBorder = value; }
			}
		}

		public Font TextFont
		{
			get { return m_textFont; }
			set { if (value != m_textFont) { m_textFont = value; } }
		}

		public event HighlightEventHandler HighlightedRow
		{
			add { m_highlightOnEvent += value; }
			remove { m_highlightOnEvent -= value; }
		}

		#endregion

		#region Public Methods

		public void Add(XPanel value)
		{
			List.Add(value);
			// Only panels added through this method get the click handler; Insert puts a panel in
			// the list without it.
			value.Click += new EventHandler(handlesPanelClick);
		}

		public int IndexOf(XPanel value) 
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, XPanel value) 
		{
			List.Insert(index, value);
		}

		protected void RemoveRange(int start, int count) 
		{
			// Goes to InnerList directly, so CollectionBase's OnRemove and OnRemoveComplete hooks
			// are not called for these items.
			InnerList.RemoveRange(start, count);
		}

		public bool Contains(XPanel value) 
		{
			return (List.Contains(value));
		}

		/// <summary>
		/// Off and any unlisted state restore the parent's original colour with black text, On uses
		/// the highlight colour with white text, and LostFocus uses the off colour with black text.
		/// </summary>
		public void SetHighlight(XPanelHighlightState highlightState)
		{
			switch (highlightState) 
			{
				case XPanelHighlightState.Off:
					colorPanels(m_defaultColor, m_darkFrontColor);
					break;

				case XPanelHighlightState.On: 
					colorPanels(m_highlightOnColor, m_lightFrontColor);
					break;

				case XPanelHighlightState.LostFocus:
					colorPanels(m_highlightOffColor, m_darkFrontColor);
					break;

				default:
					colorPanels(m_defaultColor, m_darkFrontColor);
					break;
			}
		}
		
		#endregion

		#region Event Handling Methods

		private void handlesPanelClick(object sender, EventArgs e)
		{
			// Header, footer and unset rows ignore clicks, as do detail rows while HighlightOn is
			// false.
			if (m_highlightOn && m_rowType == XPanelRowType.Detail)
			{
				SetHighlight(XPanelHighlightState.On);
				
				if (m_highlightOnEvent != null)
				{
					// The event carries the index fixed at construction, not the panel's position,
					// together with the highlight colour.
					m_highlightOnEvent(this, 
						new HighLightEventArgs(m_iIndexInList,
						m_highlightOnColor));
				}
			}
		}

		#endregion

		#region Private Methods

		private void colorPanels(Color backColor, Color frontColor)
		{
			foreach (XPanel newPanel in List)
			{
				// Only panels whose border style matches the row's current PanelBorder are
				// recoloured; UpdateDisplay gives every panel that style.
				if (newPanel.PanelBorder == m_panelBorder)
				{
					newPanel.BackColor = backColor;
					newPanel.ForeColor = frontColor;
				}
			}
		}

		 public void UpdateDisplay()
		 {
			 int i;

			 if (InnerList.Count != m_iNumOfColumns)
			 {
				 // diff is the gap between the panel count and the wanted column count, e.g. 5
				 // panels for 3 columns gives 2.
				 int diff = Math.Abs(m_iNumOfColumns - List.Count);

				 if (InnerList.Count > m_iNumOfColumns)
				 {
					 // Surplus panels from index NumberOfColumns onward are unhooked and disposed
					 // before RemoveRange drops them from the list; with 5 panels and 3 columns
					 // that is indexes 3 and 4.
					 for (i = m_iNumOfColumns; i < InnerList.Count; i++)
					 {
						 this[i].Click -= new EventHandler(handlesPanelClick);
						 this[i].Dispose();
					 }
					 RemoveRange(m_iNumOfColumns, diff);
				 }
				 else
				 {
					 // New panels are also added to the parent's Controls so they appear; 1 panel
					 // for 4 columns adds 3.
					 for (i = 0; i < diff; i++) 
					 {
						 this.Add(new XPanel());
						 m_parent.Controls.Add(this[List.Count - 1]);
					 }
				 }
			 }

			 // Panels are laid out left to right, each starting where the previous one ends:
			 // TopLeft.X 10 with widths 50 and 80 gives lefts 10 and 60.
			 int currentLeft = m_topLeft.X;

			 for (i = 0; i < this.List.Count; i++) 
			 {
				 this[i].Size = m_sizes.GetColumnSize(i);
				 this[i].Left = currentLeft;
				 this[i].Top = m_topLeft.Y;
				 currentLeft += this[i].Size.Width;

				 // Each panel takes the row's current border, font, alignment and border colour on
				 // every call.
				 this[i].PanelBorder = m_panelBorder;
				 this[i].Font = m_textFont;
				 this[i].TextAlign = m_textAlign;
				 this[i].FlatBorderColor = m_detailBorderColor;
			 }
		 }

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// Panels are disposed without removing their click handlers; the list is then emptied,
			// so Count is 0 and Right throws afterwards.
			for (int i = 0; i < List.Count; i++)
			{
				this[i].Dispose();
			}

			List.Clear();
		}

		#endregion
	}
}

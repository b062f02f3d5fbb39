/*
 * A horizontal strip of TabItem controls with a single selected index. Tabs are added and removed
 * through the TabItemCollection. This control handles the collection's events to parent each tab,
 * lay the tabs out left to right, and keep the selection on the same tab or on an enabled
 * fallback. Each tab's bounds depend on the tab before it and on which tab is selected, so layout
 * runs from an index to the end in order. A tab selected by the user sets UserIndexChange around
 * its selection, so SelectedChangeCommitted is raised along with SelectedIndexChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage(
		"Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
	public class TabBar : UserControl
	{
		public event EventHandler SelectedIndexChanged;

		public event EventHandler SelectedChangeCommitted;

		/// <summary>
		/// The horizontal gap before the first tab. It is also the starting value of
		/// TotalItemsWidth.
		/// </summary>
		public const int LeftMargin = 4;
		/// <summary>
		/// The constructor sizes the control to this value plus 3, which is 40 pixels, and tabs
		/// take the control's full height.
		/// </summary>
		internal const int DefaultHeight = 37;
		
		private readonly TabItemCollection m_items = null;
		/// <summary>
		/// -1 means no selection; any other value is an index into m_items.
		/// </summary>
		private int m_selectedIndex = -1;
		/// <summary>
		/// This is true only while a TabItem selects itself from a mouse or key action. The
		/// SelectedIndex setter uses it to tell user changes from code changes.
		/// </summary>
		private bool m_userIndexChange = false;
		private Color m_borderColor = RalsanexColors.Border;
		private Color m_selectedForeColor = RalsanexColors.NormalText;
		private Color m_buttonBackColor = RalsanexColors.PanelBack;
		private Color m_buttonSelectedBackColor = RalsanexColors.DarkSelectedBack;
		private Color m_buttonSelectedBackColor2 = RalsanexColors.LightSelectedBack;
		private Color m_buttonHoverBackColor1 = RalsanexColors.DarkHoverBack;
		private Color m_buttonHoverBackColor2 = RalsanexColors.LightHoverBack;

		public TabBar()
		{
			m_items = new TabItemCollection(this);
			m_selectedIndex = -1;

			BackColor = RalsanexColors.PanelStripBack;
			ForeColor = RalsanexColors.HighlightText;
			Font = RalsanexFonts.CreateDefault();

			m_items.ItemAddedAt += m_items_ItemAddedAt;
			m_items.ItemRemovedAt += m_items_ItemRemovedAt;
			m_items.ItemsCleared += m_items_ItemsCleared;
			m_items.ItemsClearing += m_items_ItemsClearing;

			DoubleBuffered = true;
			Size = new Size(300, DefaultHeight + 3);

			// The transparent-back-color style has to be set and applied before BackColor becomes
			// transparent, because WinForms rejects Color.Transparent on controls without it.
			SetStyle( ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.Selectable, true);
			
			UpdateStyles();
			BackColor = Color.Transparent;
		}

		protected sealed override bool ProcessDialogKey(Keys keyData)
		{
			// Plain arrow keys are reported as unhandled, so they are not used to move focus
			// between dialog controls. Shift plus an arrow fails the match and falls to the
			// default branch, because the switch compares the full keyData.
			if((keyData & (Keys.Control | Keys.Alt)) == 0) 
			{
				switch(keyData)
				{
					case Keys.Up:
					case Keys.Down:
					case Keys.Left:
					case Keys.Right:
						return false;
					default:
						return base.ProcessDialogKey(keyData);
				}
			}
			return base.ProcessDialogKey(keyData);
		}

		protected sealed override void OnMouseDown(MouseEventArgs e)
		{
			// A click on the strip outside any tab passes focus to the selected tab, and base
			// handling is skipped.
			if(m_selectedIndex != -1)
				if(Items[m_selectedIndex] != null)
					Items[m_selectedIndex].Focus();
		}

		protected sealed override void OnResize(EventArgs e)
		{
			// Tab heights follow the control's height, so every tab is laid out again.
			RecalculateBoundsFromIndex(0);
			Invalidate();
			base.OnResize(e);
		}

		protected sealed override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);

			foreach (TabItem item in m_items)
			{
				item.Invalidate();
			}
		}

		protected sealed override void OnPaint(PaintEventArgs e)
		{
			// Draws a one-pixel line along the bottom edge, only when at least one tab exists.
			if (m_items.Count > 0)
			{
				using (Pen pen = new Pen(RalsanexColors.WorkspaceBorder))
				{
					Rectangle brd = new Rectangle(0, Height - 1,
						Width - 1, 1);
					
					e.Graphics.DrawLine(pen,
						brd.Left, brd.Top, brd.Right, brd.Top);
				}
			}
			base.OnPaint(e);
		}

		/// <summary>
		/// Moves the tabs from index onward so that each starts one pixel left of the previous
		/// tab's right edge, and the first starts at LeftMargin. Widths and heights are kept. An
		/// index past the end does nothing.
		/// </summary>
		private void RecalculateLocationFromIndex(int index)
		{
			if (index <= m_items.Count - 1)
			{
				for (int i = index; i < m_items.Count; i++)
				{
					int offsetX = LeftMargin;
					if (i > 0)
					{
						Rectangle prevBounds = m_items[i - 1].Bounds;
						if (i > 0)
							offsetX = prevBounds.Right - 1;
					}
					
					Rectangle bounds = m_items[i].Bounds;
					m_items[i].Bounds = new Rectangle(offsetX, bounds.Y,
						bounds.Width, bounds.Height);
				}
			}
		}
		
		/// <summary>
		/// Recomputes full bounds from index to the end in ascending order. The order is required
		/// because CalculateBounds reads the previous tab's bounds, which must already be updated.
		/// </summary>
		internal void RecalculateBoundsFromIndex(int index)
		{
			if (index <= m_items.Count - 1)
			{
				for (int i = index; i < m_items.Count; i++)
				{
					m_items[i].Bounds = CalculateBounds(m_items[i], i);
				}
			}
		}

		/// <summary>
		/// This override is empty and does not call base, so container auto-scaling does not resize
		/// or move the bar.
		/// </summary>
		protected sealed override void ScaleControl(SizeF factor,
			BoundsSpecified specified)
		{
		}

		/// <summary>
		/// Width is the measured text width plus 10, with a minimum of 80, and height is the bar's
		/// height. For example, text measuring 100 gives width 110, and text measuring 40 gives 80.
		/// </summary>
		private Rectangle CalculateBounds(TabItem button, int index)
		{	
			Font font = this.Font;
			SizeF sizeF;
			using (Graphics graphics = CreateGraphics())
				sizeF = graphics.MeasureString(button.Text, font);
			
			sizeF.Width += 10;
			if (sizeF.Width < 80)
				sizeF.Width = 80;
			sizeF.Height = Bounds.Height;
			
			int leftMargin = LeftMargin;
			
			int width = (int)sizeF.Width;
			int height = (int)sizeF.Height;
			
			int topMargin = 0;

			if (index > 0)
			{
				Rectangle prevRect = m_items[index - 1].Bounds;
				leftMargin = prevRect.Right;
				// A selected tab after the first starts one pixel left, over the previous tab's
				// edge, and is 2 wider and 1 taller. For example, a previous right edge of 88,
				// width 80 and height 40 give left 87, width 82 and height 41.
				if (index == m_selectedIndex)
				{
					--leftMargin;
					width += 2;
					++height;
				}
				else if (index - 1 == m_selectedIndex)
				{
					// The tab right after the selected one also starts one pixel earlier and gains
					// one pixel of width.
					--leftMargin;
					++width;
				}
			}
			else
			{
				// A selected first tab stays at LeftMargin but gains one pixel in both width and
				// height.
				if (index == m_selectedIndex)
				{
					++width;
					++height;
				}
			}		

			return new Rectangle(leftMargin, topMargin, width,
				height);
		}

		private void OnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, e);
		}

		private void OnSelectedChangeCommitted(EventArgs e)
		{
			if (SelectedChangeCommitted != null)
				SelectedChangeCommitted(this, e);
		}

		#region TabCollection Events

		private void m_items_ItemsCleared(object sender, EventArgs e)
		{
			// The collection is now empty, so the selection is cleared directly and no events are
			// raised.
			m_selectedIndex = -1;
			Invalidate();
		}
		
		void m_items_ItemsClearing(object sender, EventArgs e)
		{
			// This runs before the items are removed, while they can still be enumerated, and
			// detaches each tab from the control.
			foreach (TabItem item in Items)
			{
				item.Parent = null;
			}
		}
		
		private void m_items_ItemRemovedAt(object sender,
			Ralsanex.Kernos.AppModel.TypedCollectionBaseItemArgs<TabItem> args)
		{
			args.Item.Parent = null;
			if (m_items.Count == 0)
				m_selectedIndex = -1;
			else
			{
				// When the selected tab is removed, the index is reset to -1 first. That way the
				// setter sees a change even when the fallback is index 0 again. A selection after
				// the removed slot shifts down instead; for example, selected 3 with tab 1 removed
				// gives 2.
				if (m_selectedIndex == args.Index)
				{
					m_selectedIndex = -1;
					TrySetSafeSelectedIndex(0);
				}
				else if (m_selectedIndex > args.Index)
					TrySetSafeSelectedIndex(SelectedIndex - 1);
				
				// Tabs after the removed slot slide left into its place.
				RecalculateLocationFromIndex(args.Index);
			}
			
			// When the last tab was removed, the new last tab is repainted.
			if ((args.Index == m_items.Count) && (m_items.Count > 0))
				m_items[m_items.Count - 1].Invalidate();
			
			Invalidate();
		}
		
		private void m_items_ItemAddedAt(object sender,
			Ralsanex.Kernos.AppModel.TypedCollectionBaseItemArgs<TabItem> args)
		{
			// The new tab is placed after its predecessor's current bounds, before anything else
			// changes.
			args.Item.Bounds = CalculateBounds(args.Item, args.Index);
			
			// With no selection, index 0 is tried. Otherwise a selection at or after the insert
			// slot moves up one so it stays on the same tab; for example, selected 2 with an
			// insert at 1 gives 3.
			if (m_selectedIndex == -1)
				TrySetSafeSelectedIndex(0);
			else if (m_selectedIndex >= args.Index)
				TrySetSafeSelectedIndex(SelectedIndex + 1);

			// Tabs after a mid-list insert are pushed right.
			if (args.Index < m_items.Count - 1)
				RecalculateLocationFromIndex(args.Index + 1);

			// Setting Parent adds the tab to this control's Controls, which makes it visible on
			// the strip.
			args.Item.Parent = this;
			// Appending at the end repaints the tab before the new one.
			if ((args.Index == m_items.Count - 1) && (m_items.Count > 1))
				m_items[args.Index - 1].Invalidate();
			
			Invalidate();
		}

		#endregion
		
		public TabItemCollection Items
		{
			get { return m_items; }
		}

		public TabItem SelectedItem
		{
			get
			{
				if (m_selectedIndex >= 0)
					return m_items[m_selectedIndex];
				else
					return null;
			}
			set
			{
				// An item that is not in the collection leaves the selection unchanged.
				for (int i = 0; i < m_items.Count; i++)
					if (m_items[i] == value)
					{
						SelectedIndex = i;
						return;
					}
			}
		}

		public int SelectedViewID
		{
			get
			{
				if ((m_selectedIndex >= 0) && (m_selectedIndex < m_items.Count))
					return m_items[m_selectedIndex].ViewID;
				else
					return -1;
			}
			set
			{
				// -2 marks "not found", kept apart from -1, which would clear the selection. The
				// first tab with a matching ViewID wins, and no match throws ArgumentException.
				int index = -2;

				for (int i = 0; i < m_items.Count; i++)
				{
					if (m_items[i].ViewID == value)
					{
						index = i;
						break;
					}
				}

				if (index == -2)
				{
					throw new ArgumentException("The item does not exist.");
				}

				SelectedIndex = index;

			}
		}

		/// <summary>
		/// Accepts newIndex only if it is -1 or an enabled tab. Otherwise it falls back to the
		/// first enabled tab, and if none is enabled it clears the selection without events. For
		/// example, newIndex 5 with three tabs, tab 0 disabled and tab 1 enabled selects 1.
		/// </summary>
		private void TrySetSafeSelectedIndex(int newIndex)
		{
			if (newIndex >= m_items.Count || newIndex < -1 ||
				(newIndex != -1 && m_items[newIndex].Enabled == false))
			{
				for (int i = 0; i < m_items.Count; i++)
				{
					if (m_items[i].Enabled)
					{
						SelectedIndex = i;
						return;
					}
				}
				m_selectedIndex = -1;
				return;
			}
			SelectedIndex = newIndex;
		}

		public int SelectedIndex
		{
			get { return m_selectedIndex; }
			set
			{
				// Assigning the current value does nothing. A value out of range throws, and a
				// disabled target is silently ignored.
				if (m_selectedIndex != value)
				{
					int oldIndex = m_selectedIndex;
					if (value >= m_items.Count || value < -1)
						throw new IndexOutOfRangeException();
					else
					{
						if (value != -1 && !m_items[value].Enabled)
							return;
						m_selectedIndex = value;
						// The commit event is raised before the general change event, and only for
						// user-driven changes.
						if (m_userIndexChange)
							OnSelectedChangeCommitted(EventArgs.Empty);
						OnSelectedIndexChanged(EventArgs.Empty);
						// The selected tab and its neighbours change size, so all bounds are
						// recomputed.
						RecalculateBoundsFromIndex(0);

						if (oldIndex >= 0 && oldIndex < m_items.Count)
							m_items[oldIndex].Invalidate();

						if (m_selectedIndex > -1)
						{
							// Bringing the selected tab to the front lets its extra pixels paint
							// over the neighbours it overlaps.
							m_items[m_selectedIndex].BringToFront();
							m_items[m_selectedIndex].Invalidate();
						}
					}
				}
			}
		}

		public Color ButtonBackColor
		{
			get { return m_buttonBackColor; }
			set
			{
				// Every tab uses this color, so all of them repaint.
				if (m_buttonBackColor != value)
				{
					m_buttonBackColor = value;
					foreach (TabItem tabItem in m_items)
						tabItem.Invalidate();
				}
			}
		}
		
		public Color ButtonSelectedBackColor
		{
			get { return m_buttonSelectedBackColor; }
			set
			{
				if (m_buttonSelectedBackColor != value)
				{
					m_buttonSelectedBackColor = value;
					// Only the selected tab uses this color, so only it repaints.
					if ((m_selectedIndex >= 0) &&
						(m_selectedIndex < m_items.Count))
						m_items[m_selectedIndex].Invalidate();
				}
			}
		}
		
		public Color ButtonSelectedBackColor2
		{
			get { return m_buttonSelectedBackColor2; }
			set
			{
				if (m_buttonSelectedBackColor2 != value)
				{
					m_buttonSelectedBackColor2 = value;
					if ((m_selectedIndex >= 0) &&
						(m_selectedIndex < m_items.Count))
						m_items[m_selectedIndex].Invalidate();
				}
			}
		}
		
		public Color ButtonHoverBackColor1
		{
			// The value is stored without repainting any tab.
			get { return m_buttonHoverBackColor1; }
			set { m_buttonHoverBackColor1 = value; }
		}

		public Color ButtonHoverBackColor2
		{
			get { return m_buttonHoverBackColor2; }
			set { m_buttonHoverBackColor2 = value; }
		}

		public Color SelectedForeColor
		{
			get { return m_selectedForeColor; }
			set
			{
				if (m_selectedForeColor != value)
				{
					m_selectedForeColor = value;
					if ((m_selectedIndex >= 0) &&
						(m_selectedIndex < m_items.Count))
						m_items[m_selectedIndex].Invalidate();
				}
			}
		}
		
		public Color BorderColor
		{
			get { return m_borderColor; }
			set
			{
				if (m_borderColor != value)
				{
					m_borderColor = value;
					foreach (TabItem tabItem in m_items)
						tabItem.Invalidate();
				}
			}
		}

		public int TotalItemsWidth
		{
			get
			{
				// LeftMargin plus the sum of the tab widths; for example, two 80-pixel tabs give
				// 164. The one-pixel overlaps are not subtracted.
				int totalWidth = LeftMargin;
				foreach (TabItem item in m_items)
					totalWidth += item.Width;
				return totalWidth;
			}
		}

		/// <summary>
		/// TabItem sets this to true only around its own selection call.
		/// </summary>
		internal bool UserIndexChange
		{
			get { return m_userIndexChange; }
			set { m_userIndexChange = value; }
		}
	}
}

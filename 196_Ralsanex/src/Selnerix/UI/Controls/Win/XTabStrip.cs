/*
 * XTabStrip lays XTabButton controls out in one horizontal row and hides tabs that overflow its
 * width, showing Prev and Next buttons to scroll the row. TabCollection holds the tabs in order
 * and hooks each tab's CheckedChanged. When a tab changes, it finds the first checked tab and
 * raises its own SelectedItemChanged, which the strip stores as m_selectedIndex and raises again.
 * Adding or removing a tab, resizing the strip and clicking a scroll button all end in
 * UpdateLayout, which places the tabs and then sets the buttons through SetCtrlButtonsPos.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;

namespace Ralsanex.Selnerix.UI.Controls.Win
{
	[DesignTimeVisibleAttribute(true)]
	[Designer("Ralsanex.Selnerix.UI.Controls.Win.TabCollectionDesigner")]
	public class XTabStrip : Control
	{
		/// <summary>
		/// List position is both the layout order and the index used by SelectedIndex and
		/// SelectedItemChanged.
		/// </summary>
		private TabCollection m_tabs;
		private XButton btnPrev;
		private XButton btnNext;
				
		public virtual event SelectedItemChangedEventHandler SelectedItemChanged;	//Event to announce the selected item

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		Color m_selectedColor = SystemColors.Control;

		/// <summary>
		/// Index of the tab placed at x = 0; tabs before it get negative x and so lie off the
		/// strip.
		/// </summary>
		int m_startVisibleIndex = 0;

		/// <summary>
		/// Written by UpdateLayout and read by SetCtrlButtonsPos: any hidden tab shows both scroll
		/// buttons, a hidden first tab enables Prev and a hidden last tab enables Next.
		/// </summary>
		bool m_hiddenTabs = false;
		bool m_firstTabHidden = false;
		bool m_lastTabHidden = false;

		int m_selectedIndex = 0;
		bool enableMouseWheel = true;

		#region Constructors

		public XTabStrip()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Tab Collection
			m_tabs = new TabCollection(this);

			
			// Tab Strip
			Size = new Size(250, 28);

			// Both buttons start hidden; SetCtrlButtonsPos sizes them to 32 by Height - 2, which
			// is 26 at the default height of 28, and puts them at the right edge.
			Controls.Add(btnNext);
			Controls.Add(btnPrev);
								
			SetCtrlButtonsPos();

			m_tabs.SelectedItemChanged += new SelectedItemChangedEventHandler(m_tabs_OnSelectedItemChanged);
		}

		#endregion Constructors

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			m_tabs.SelectedItemChanged -= new SelectedItemChangedEventHandler(m_tabs_OnSelectedItemChanged);

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Control overriding

		[Description("Gets or sets the color of the currently selected tab."),
		Category("Appearance")]
		public Color SelectedTabColor
		{
			get
			{
				return m_selectedColor;
			}
			set
			{
				// Only a changed color is pushed to the current tabs; TabCollection.Add copies the
				// color to tabs added later.
				if(value != m_selectedColor)
				{
					m_selectedColor = value;

					foreach(XTabButton xtbitem in m_tabs)
					{
						xtbitem.SelectedTabColor = m_selectedColor;
					}
				}
			}
		}


		[DefaultValue(0),
		Description("Gets or sets the selected tab by its index value.")]
		public int SelectedIndex
		{
			get{return m_selectedIndex;}
			set
			{
				// Values below zero, at or past Count, or equal to the current index are ignored.
				// Checking the tab lets TabCollection's CheckedChanged handler report the new
				// index.
				if(value >= 0)
				{
					if(value < m_tabs.Count)
					{
						if(value != m_selectedIndex)
						{
							m_selectedIndex = value;
							m_tabs[value].Checked = true;
						}
					}
				}
			}

		}

		
		[Description("Indicates whether the MouseWheel event changes the selected tab or not.")]
		[DefaultValue(true)]
		[Category("Behaviour")]
		public bool EnableMouseWheel
		{
			get
			{
				return enableMouseWheel;
			}
			set
			{
				enableMouseWheel = value;
			}
		}

		protected override void OnResize(EventArgs e)
		{			
			if(DesignMode)
			{
				// In the designer a resize scrolls back so the first tab sits at the left edge.
				m_startVisibleIndex = 0;
			}

			UpdateLayout();

			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			
			using(Pen pen = new Pen(SystemColors.ControlDarkDark, 1))
			{
				e.Graphics.DrawLine(pen, 0, ClientRectangle.Height - 1, ClientRectangle.Width, ClientRectangle.Height - 1);
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if(enableMouseWheel)
			{
				// A negative Delta moves to the next tab and any other Delta to the previous one;
				// on the last tab the setter rejects Count as out of range, so the selection
				// stays.
				if(e.Delta < 0)
				{
					if(SelectedIndex < Tabs.Count)
					{
						// Selected Tab Change
						SelectedIndex = SelectedIndex + 1;
					}
				}
				else
				{
					if(SelectedIndex > 0)
					{
						SelectedIndex = SelectedIndex - 1;
					}
				}
			}

			base.OnMouseWheel (e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);

			if(Tabs.Count > 0 && SelectedIndex >= 0 && Tabs[SelectedIndex].Checked)
			{
				Tabs[SelectedIndex].Focus();
			}
		}

		#endregion Control overriding

		#region Tab items

		#region Private declarations

		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(XTabStrip));
			
			btnPrev = new XButton();
			btnNext = new XButton();
							
			// 
			// btnPrev
			// 
			this.btnPrev.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnPrev.Image = ((Image)(resources.GetObject("btnPrev.Image")));
			((XButton)this.btnPrev).ImageMargins = new Margins(0, 0, 0, 0);
			this.btnPrev.Location = new Point(17, 17);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.TabIndex = 0;
			((XButton)this.btnPrev).TextMargins = new Margins(0, 0, 0, 0);
			this.btnPrev.Visible = false;
			this.btnPrev.Click += new EventHandler(this.btnPrev_Click);
			// 
			// btnNext
			// 
			this.btnNext.Image = ((Image)(resources.GetObject("btnNext.Image")));
			((XButton)this.btnNext).ImageMargins = new Margins(0, 0, 0, 0);
			this.btnNext.Location = new Point(106, 17);
			this.btnNext.Name = "btnNext";
			this.btnNext.TabIndex = 0;
			((XButton)this.btnNext).TextMargins = new Margins(0, 0, 0, 0);
			this.btnNext.Visible = false;
			this.btnNext.Click += new EventHandler(this.btnNext_Click);
		}

		#endregion Private declarations

		#region Public declarations

		/// <summary>
		/// Content serialization makes the designer write out the tabs themselves; assigning a
		/// whole collection runs the layout again.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TabCollection Tabs
		{
			get{ return m_tabs;}
			set
			{
				m_tabs = value;

				UpdateLayout();
			}
		}

		#endregion Public declarations

		#region Internal declarations

		internal void UpdateLayout()
		{
			// With no tabs nothing is placed, and the scroll buttons keep their last state.
			if(m_tabs.Count == 0)
				return;

			try
			{
				// Clamps both indexes after a removal; e.g. with 3 tabs left and a start index of
				// 4, layout starts from tab 2.
				if(m_startVisibleIndex >= m_tabs.Count)
					m_startVisibleIndex = m_tabs.Count - 1;
				if(m_selectedIndex >= m_tabs.Count)
					m_selectedIndex = m_tabs.Count - 1;

				m_hiddenTabs = false;
				m_firstTabHidden = false;

				#region TabWhereShowingIndex

				int index = m_startVisibleIndex;
				m_tabs[index].Height = Height;
				m_tabs[index].Left = 0;
				m_tabs[index].Visible = true;
				m_tabs[index].TabIndex = index;
				m_tabs[index].TabStop = false;

				#region Tabs before
				
				if(index > 0)
				{
					m_firstTabHidden = true;
					m_hiddenTabs = true;

					// Walks left so each tab ends where its right neighbour begins; e.g. the
					// anchor at 0 and a 60-wide tab before it gives that tab x = -60.
					for(int i = index - 1; i >=0; i--)
					{
						int x = m_tabs[i + 1].Location.X - m_tabs[i].Size.Width;

						Point p = new Point(x, 0);
						m_tabs[i].Location = p;

						// If index > 0 tabs prior to index will not be visible.
						// Height Now is ClientRectangle (Button Controls Hidden)
						m_tabs[i].Height = Height;

						// TabIndex
						m_tabs[i].TabIndex = i;
						m_tabs[i].TabStop = false;
					}
				}
			
				#endregion Tabs before

				#region Tabs after

				for(int i = (index + 1); i < m_tabs.Count; i++)
				{

					// Each later tab starts at the right edge of the one before it.
					int x = m_tabs[i - 1].Location.X + m_tabs[i - 1].Size.Width;
					Point p = new Point(x, 0);
					m_tabs[i].Location = p;

					// Height Now is ClientRectangle (Button Controls Hidden)
					m_tabs[i].Height = Height;

					// TabIndex
					m_tabs[i].TabIndex = i;
					m_tabs[i].TabStop = false;

					bool hasToHide = false;
					// A tab with a successor is hidden only if it crosses the space left after the
					// buttons (2 * 32 + 2 = 66 pixels at default height). E.g. width 250, tab at x
					// 150, 50 wide, next tab 60 wide: 260 > 250 and 200 > 184, so it is hidden.
					if(i < m_tabs.Count -1)	// We need to know if the next tab could be visible or not
					{
						// If we are hiding buttons, the tabs will be enlongated. We need to know
						// whether the next tab will be visible too or not.
						if((m_tabs[i].Width + m_tabs[i+1].Width + p.X) > ClientRectangle.Width)
						{
							// Will be visible?

							if(m_tabs[i].Width + p.X > (ClientRectangle.Width - (btnPrev.Width + btnNext.Width + 2)))
							{
								// No, this could be the last visible tab...
								hasToHide = true;
							}
						}						 
						else
						{
							hasToHide = ( (p.X + m_tabs[i].Size.Width) > ClientRectangle.Width );
						}
					}
					else					// Last tab
					{
						// The last tab has no buttons to make room for, so it is hidden only when
						// it passes the right edge.
						hasToHide = ( (p.X + m_tabs[i].Size.Width) > ClientRectangle.Width );
					}

					m_hiddenTabs = (hasToHide || m_hiddenTabs);
					m_tabs[i].Visible = !hasToHide;
				}
				// A hidden last tab means more can be scrolled in, so SetCtrlButtonsPos enables
				// Next.
				m_lastTabHidden = ! m_tabs[m_tabs.Count - 1].Visible;

				#endregion Tabs after

				#endregion TabWhereShowingIndex

				SetCtrlButtonsPos();

				// Checks the selected tab after every layout, so the clamped index stays selected.
				m_tabs[m_selectedIndex].Checked = true;

				Invalidate(true);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		#endregion Internal declarations

		#endregion Tab Items

		#region Buttons

		private void btnPrev_Click(object sender, EventArgs e)
		{
			// Prev stops at the first tab, and Next stops once the last tab is the one at x = 0.
			if(m_startVisibleIndex > 0)
			{
				m_startVisibleIndex --;
				UpdateLayout();
			}			
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			if(m_startVisibleIndex < (m_tabs.Count - 1))
			{
				m_startVisibleIndex ++;
				UpdateLayout();
			}		
		}

		private void SetCtrlButtonsPos()
		{
			btnNext.Size = new Size(32, Height - 2);

			btnNext.Left = ClientRectangle.Width - btnNext.Width;
			btnNext.Top = 0;

			btnPrev.Size = new Size(32, Height - 2);

			// Prev sits 2 pixels left of Next, which gives the 66-pixel reserve UpdateLayout
			// checks against.
			btnPrev.Left = btnNext.Left - btnPrev.Width - 2;
			btnPrev.Top = 0;

			btnNext.Visible = m_hiddenTabs;
			btnPrev.Visible = m_hiddenTabs;

			// Focus goes to the other button when Prev is about to be disabled, and likewise for
			// Next below.
			if(!m_firstTabHidden)
			{
				btnNext.Focus();
			}
			btnPrev.Enabled = m_firstTabHidden;

			if(!m_lastTabHidden)
			{
				btnPrev.Focus();
			}
			btnNext.Enabled = m_lastTabHidden;
		}
		#endregion Buttons

		#region Private declarations

		protected virtual void OnSelectedItemChanged(IndexedEventArgs e)
		{
			if(SelectedItemChanged != null)
			{
				SelectedItemChanged(this,e);
			}
		}

		private void m_tabs_OnSelectedItemChanged(int Index)
		{
		}

		private void m_tabs_OnSelectedItemChanged(object sender, IndexedEventArgs e)
		{
			// Stored before forwarding, so handlers that read SelectedIndex see the new value.
			m_selectedIndex = e.Index;
			OnSelectedItemChanged(e);
		}

		#endregion Private declarations
	}

	#region Classes

	public class TabCollection : CollectionBase
	{
		public virtual event SelectedItemChangedEventHandler SelectedItemChanged;
		private XTabStrip m_tabStrip;

		internal TabCollection(XTabStrip tabStrip)
		{
			m_tabStrip = tabStrip;
		}

		#region Private declarations
		
		protected virtual void OnSelectedItemChanged(IndexedEventArgs e)
		{
		 	if(SelectedItemChanged != null)
			{
				SelectedItemChanged(this, e);
			}
		}
		#endregion Private declarations

		#region Public declarations
		
		/// <summary>
		/// Height and color are copied before the tab joins the list; setting Parent puts it in the
		/// strip's Controls, and UpdateLayout then places it.
		/// </summary>
		public void Add(XTabButton newTabItem)
		{
			// Adapt Height to the Parent
			newTabItem.Height = m_tabStrip.Height;

			// Set Color
			newTabItem.SelectedTabColor = m_tabStrip.SelectedTabColor;

			newTabItem.CheckedChanged += new EventHandler(newTabItem_CheckedChanged);
			
			List.Add(newTabItem);
			newTabItem.Parent = m_tabStrip;

			m_tabStrip.UpdateLayout();
		}

		public void Remove(XTabButton ItemToRemove)
		{
			if(List.Contains(ItemToRemove))
			{
				ItemToRemove.CheckedChanged -= new EventHandler(newTabItem_CheckedChanged);

				// The index is read before removal. A tab removed before the selection moves
				// SelectedIndex down one, so the same tab stays selected; e.g. removing tab 1
				// while 3 is selected selects 2.
				int removedIndex = List.IndexOf(ItemToRemove);
				List.Remove(ItemToRemove);
				ItemToRemove.Parent = null;
				if(removedIndex < m_tabStrip.SelectedIndex)
				{
					m_tabStrip.SelectedIndex = m_tabStrip.SelectedIndex - 1;
				}

				// Re do TabStrip Control Layout
				m_tabStrip.UpdateLayout();
			}

		}

		public int Count
		{
			get{ return List.Count;}
		}

		public void Clear()
		{
			// Removes from the end backwards so each index stays valid while the list shrinks.
			for(int i = List.Count; i > 0; i --)
			{
				Remove((XTabButton) List[i - 1]);
			}
		}

		public bool Contains(XTabButton TabItem)
		{
			return List.Contains(TabItem);
		}

		public XTabButton this[int Index]
		{
			get{ return (XTabButton) List[Index]; }			
		}

		private void newTabItem_CheckedChanged(object sender, EventArgs e)
		{
			// Reports the first checked tab in list order; if no tab is checked, no event is
			// raised.
			int index = -1;

			for(int i=0; i < List.Count; i ++)
			{
				XTabButton tb = (XTabButton) List[i];

				if(tb.Checked)
				{
					index = i;
					break;
				}
			}

			if(index >=0)
			{
				OnSelectedItemChanged(new IndexedEventArgs(index));
			}
		}

		#endregion Public declarations
	}



	#endregion Classes
}

/*
 * Hosts an XTouchDropDownListBox in a ToolStripDropDown and sizes the popup from its rows. Show
 * opens it at 1x1 with resizing locked, then unlocks and calls ResizeFromContent, which fits the
 * height either to every row or to whole rows with a scroller. If the popup ended up above the
 * requested y, Show moves it above the owner. OnOpened focuses the list and forces it into edit
 * mode. A second drop-down type closes on Return.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
	#region XTouchComboBoxDropDown

	class XTouchComboBoxDropDown : System.Windows.Forms.ToolStripDropDown
	{
		private System.Windows.Forms.ToolStripControlHost	m_host;
		private XTouchDropDownListBox						m_listBox;

		/// <summary>
		/// While this is true, ResizeFromContent returns without changing the size; Show sets it
		/// only around its own Show(x, y) call.
		/// </summary>
		private bool										m_lockedThisSize		= false;

		#region constructor
		public XTouchComboBoxDropDown()
		{
			// Control Host
			InitializeComponent();

			m_listBox					= new XTouchDropDownListBox();
			m_host						= new ToolStripControlHost(m_listBox);
			m_host.Padding				= new Padding(0);
			m_host.Margin				= new Padding(0);
			m_host.AutoSize				= false;
			AutoSize					= false;
			m_host.Control.Width		= 200;
			Size						= new Size(200, 200);
			m_listBox.Location			= new Point(0, 0);
			

			DefaultDropDownDirection	= ToolStripDropDownDirection.BelowRight;

			DoubleBuffered				= true;
			ResizeRedraw				= true;

			Items.Clear();
			Items.Add(m_host);
		}
		#endregion

		#region public properties

		public XSortableDetailedListView ListBox { get { return m_listBox.ListBox; } }
		#endregion

		#region public methods

		public void Show(Control control, int x, int y, int width, int height, int dropDownWidth, int dropDownHeight)
		{
			System.Windows.Forms.Control line	= GetHostedControl();
			if (line == null)
				return;

			// Size 1x1 to get around bug with items being added in the first pass if the height of the combo
			// is insufficient
			m_lockedThisSize					= true;
			Size								= new Size(1, 1);

			Show(x, y);

			m_lockedThisSize					= false;
			ResizeFromContent(dropDownWidth, dropDownHeight);

			// So that we correctly locate the combobox on screen
			if( y > Top )
			{
				// If the popup was placed higher than requested, its bottom is set to meet the
				// owner's top: with y 700, owner height 21 and popup height 215, Top becomes 700 -
				// 215 - 21 = 464. A height of -1 drops the owner term.
				Top								= y - Height - ((height != -1) ? height : 0);
			}
		}

		/// <summary>
		/// Sizes the popup to the given width and to either every row or as many whole rows as fit
		/// the height limit; it does nothing while resizing is locked.
		/// </summary>
		protected void ResizeFromContent(int width, int height)
		{
			if (m_lockedThisSize)
				return;

			Size									size					= Size.Empty;
			System.Windows.Forms.Control			line					= GetHostedControl();

			if (line != null)
			{
				line.Location						= new Point(1, 1);
			
 				// how many pixels to have one line high
				int itemHeight						= ListBox.ItemHeight;
 
				// our actual calculated height
				int pixelHeight						= (ListBox.Items.Count * itemHeight) + 3;
				size								= new Size(width, height);
			
				// With 30-pixel rows and a 243-pixel limit, five rows need 5 * 30 + 3 = 153
				// pixels, which fits, so all of them show without the scroller.
				if( height >= pixelHeight )
				{
					size.Height						= (ListBox.Items.Count * itemHeight) + 3;
					m_listBox.ShowScroller			= false;
					m_host.Height					= size.Height;
				}
				else
				{
					// Ten rows would need 303 > 243 pixels, so numLines = 243 / 29 - 1 = 7 and the
					// height is 7 * 30 + 3 = 213, with the scroller shown.
					int numLines					= height/(itemHeight-1) - 1;
					size.Height						= numLines * itemHeight + 3;
					m_host.Height					= size.Height;
					m_listBox.ShowScroller			= true;
				}
			
				if (width > 0 && size.Width < width)
				{
					size.Width						= width;
				}
			}
			// The bounds are 2 pixels larger each way than the computed size. The host is then 4
			// pixels shorter than the bounds, and 1 pixel narrower with the scroller or 2 without,
			// so 213 gives bounds 215 and a host 211 tall.
			size.Width								= size.Width+2;
			size.Height								= size.Height+2;
			// Set location and size
			Rectangle								rect					= this.Bounds;
			rect.Size								= size;
			Bounds									= rect;
	
			if (m_listBox.ShowScroller)
			{
				m_host.Size							= new Size(rect.Width-1, rect.Height-4);
			}
			else
			{
				m_host.Size							= new Size(rect.Width-2, rect.Height-4);
			}
			
		}

		/// <summary>
		/// Returns the hosted list control, or null when the drop-down has no items; Show then
		/// returns without showing anything.
		/// </summary>
		public System.Windows.Forms.Control GetHostedControl()
		{
			if (Items.Count > 0)
			{
				return m_host.Control;
			}
			else
				return null;
		}
		#endregion

		#region override
		protected override void OnOpened(System.EventArgs e)
		{
			base.OnOpened (e);

			// Focus
			m_listBox.ListBox.Focus();

			// Force Edit mode
			m_listBox.ListBox.EnterEditModeOnKeyDown();
			m_listBox.ListBox.EnterEditModeOnKeyUp();
		}

		#endregion

		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // XTouchComboBoxDropDown
            // 
            this.ResumeLayout(false);

		}
	}

	#endregion

	#region XComboButtonToolStripDropDown

	class XComboButtonToolStripDropDown : System.Windows.Forms.ToolStripDropDown
	{
		/// <summary>
		/// Return closes the drop-down and is consumed; other keys go to the base.
		/// </summary>
		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
		{
			if (keyData == System.Windows.Forms.Keys.Return)
			{
				Close();
				return true;
			}
			
			return base.ProcessDialogKey (keyData);
		}
	}

	#endregion
}

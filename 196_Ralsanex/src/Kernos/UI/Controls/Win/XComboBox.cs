using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	#region XComboBox
	/// <summary>
	/// Provide a definition for the common properties and stuff we need
	/// on the ComboBox control. It also includes a property to give us
	/// Control over the items height in the list of the ComboBox.
	/// </summary>
	public class XComboBox : ComboBox
	{
		#region Members
		private System.ComponentModel.Container components = null;
		private System.Drawing.StringTrimming m_textTrimMode = StringTrimming.EllipsisCharacter;
		/// <summary>
		/// Sent before the drop-down list paints. LParam carries the list window's handle, which
		/// WndProc resizes.
		/// </summary>
		private const int WM_CTLCOLORLISTBOX = 0x0134;
		private const int WM_GETMINMAXINFO = 0x0024;
		private int m_ListItemHeight = 28;

		private bool m_selChangedNoEvent = false;

		[DllImport("user32")]
		private static extern IntPtr GetParent(IntPtr hWnd);

		[DllImport("user32")]
		private static extern int MoveWindow(IntPtr hwnd, int x, int y, int nWidth, int nHeight, bool bRepaint);

		[DllImport("user32")]
		private static extern bool IsWindow(IntPtr hwnd);

		[DllImport("user32")]
		private static extern bool GetWindowRect(IntPtr hwnd, ref RECT lpRect);

		private IntPtr m_hWndDropDown = IntPtr.Zero;
		
		private struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}
		#endregion Members

		#region Constructors
		/// <summary>
		/// TrimMode is using ellipsis (...) by default
		/// </summary>
		public XComboBox() : base()
		{
			// This call is required by the designer.
			InitializeComponent();

			// Every item is drawn by OnDrawItem, and OnMeasureItem is called for each item only
			// because the draw mode is OwnerDrawVariable.
			SetStyle(ControlStyles.ResizeRedraw, true);
			// OwnerDrawVariable routes each item's height through OnMeasureItem, so ListItemHeight
			// takes effect.
			DrawMode = DrawMode.OwnerDrawVariable;
			// The drop-down height is set by hand in WndProc, so the list must not snap its height
			// to whole items.
			IntegralHeight = false;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// Gets or sets the trimming mode of the items displayed in the list.
		/// </summary>
		[
		Category("Appearance"),
		Description("Gets or sets the trimming mode of the items displayed in the list.")
		]
		public StringTrimming TextTrimMode
		{
			get
			{
				return m_textTrimMode;
			}
			set
			{
				if(value != m_textTrimMode)
				{
					m_textTrimMode = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the height of the items in the list.
		/// </summary>
		[
		Category("Appearance"),
		Description("Gets or sets the height of the items in the list.")
		]
		public int ListItemHeight
		{
			get{return m_ListItemHeight;}
			set
			{
				// Zero or negative heights are ignored silently and the previous height stays.
				if(value > 0)
				{
					m_ListItemHeight = value;
				}
			}
		}

		[
		Browsable(false),
		Description("Gets or sets the selected index of the list. Prevents from raising the SelectedIndexChanged event.")
		]
		public int SelectedIndexNoEvent
		{
			get{return this.SelectedIndex;}
			set
			{
				// The valid range is -1 to Items.Count-1, where -1 clears the selection. Anything
				// else throws.
				if(value >-2 && value < Items.Count)
				{
					// OnSelectedIndexChanged consumes this flag and skips the event once.
					m_selChangedNoEvent = (value != this.SelectedIndex);
					this.SelectedIndex = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("SelectedIndexNoEvent");
				}
			}
		}

		[
		Browsable(false)
		]
		public new bool IntegralHeight
		{
			get
			{
				return base.IntegralHeight;
			}
			set
			{
				// Behavior has to be false anyway.
				base.IntegralHeight = false;

			}
		}
		#endregion Properties

		#region Methods
		#region Overrides
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			// All items get the same height, whatever their text.
			e.ItemHeight = m_ListItemHeight;
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// The flag swallows one notification and is cleared, so later user changes raise the
			// event normally.
			if(m_selChangedNoEvent == true)
			{
				m_selChangedNoEvent = false;//reset.
				return;
			}
			base.OnSelectedIndexChanged(e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			System.Drawing.Color myback = this.BackColor;
			System.Drawing.Color myfore = this.ForeColor;

			bool focused = false;
			bool hasfocus= false;

			// The focus rectangle is drawn only when the item has focus and the focus rectangle is
			// not suppressed.
			if((e.State & DrawItemState.NoFocusRect)!= DrawItemState.NoFocusRect){
				focused = true;
			}

			if((e.State & DrawItemState.Focus)== DrawItemState.Focus){
				hasfocus = true;
			}

			if((e.State & DrawItemState.Selected) == DrawItemState.Selected){
				myback = System.Drawing.SystemColors.Highlight;
				myfore = System.Drawing.SystemColors.HighlightText;
				
			}

			if((e.State & DrawItemState.Disabled) == DrawItemState.Disabled){
				myfore = System.Drawing.SystemColors.GrayText;
			}

			using(SolidBrush backBrush = new SolidBrush(myback)) e.Graphics.FillRectangle(backBrush, e.Bounds);
			
			System.Drawing.StringFormat formater = new StringFormat();
			formater.LineAlignment = System.Drawing.StringAlignment.Center;
			formater.Alignment     = System.Drawing.StringAlignment.Near;
			formater.Trimming      = m_textTrimMode;

			// Make sure that there will not be a "wrap" with the string, since it could happen
			// if no format flags are set, because the system wants to have the possibility
			// to wrap the text to see if some part still appears, even if it has to be clipped.
			formater.FormatFlags   = StringFormatFlags.NoWrap;

			// In some cases, we must check if the item exists, because user could remove
			// some items from the control declaration which could lead to an exception. 
			if(e.Index >= 0 && Items.Count > e.Index)
			{
				using(SolidBrush foreBrush = new SolidBrush(myfore)) e.Graphics.DrawString(Items[e.Index].ToString(), this.Font, foreBrush,
					e.Bounds, formater);
			}
			else if(DesignMode)
			{
				// If we are in design mode, we could also show something if there is no
				// items defines yet (to make it more "usable" and to see what in the end 
				// the component will look like).
				e.Graphics.DrawString(this.Name, this.Font, SystemBrushes.GrayText,
					e.Bounds, formater);
			}

			formater.Dispose();

			if(hasfocus)
			{
				if(focused)
				{
					e.DrawFocusRectangle();
				}
			}
			return;
		}
		protected override void WndProc(ref Message m)
		{
			switch(m.Msg)
			{
				// Resizes and places the drop-down before the base handler runs. Assignments to
				// IntegralHeight are forced to false, so the list keeps this height.
				case WM_CTLCOLORLISTBOX:
					m_hWndDropDown = m.LParam;

					if(IsWindow(m_hWndDropDown))
					{
						int nItems = Items.Count;
						// At most MaxDropDownItems rows are shown, and the rest scroll.
						if(Items.Count > this.MaxDropDownItems)
						{
							nItems = this.MaxDropDownItems;
						}
						// Get the rect for the listbox
						RECT rUnion = new RECT();
						GetWindowRect(m_hWndDropDown, ref rUnion);
						int nTop = rUnion.top;
						// The +2 leaves room for the border. For example, 28 px times 8 items plus
						// 2 gives 226 px.
						int nListHeight = (m_ListItemHeight * nItems) + 2;
						// if the drop down goes off the bottom of the screen then 
						// show the list box on top of the combo instead of
						// on the bottom.
						RECT r = new RECT();
						GetWindowRect(this.Handle, ref r);
						// Compares the list's bottom edge with the working-area bottom. If the
						// list would pass it, the list opens above the control.
						if(r.bottom + nListHeight> Screen.FromHandle(this.Handle).WorkingArea.Bottom) 
						{ 
							nTop = r.top - nListHeight; 
						} 
						
						// Left and width are kept from the system's placement; only the top and
						// height change.
						MoveWindow( m_hWndDropDown, rUnion.left, nTop, rUnion.right-rUnion.left, nListHeight, true);
					}
				break;
			}
			base.WndProc(ref m);
		}
		#endregion Overrides

		#region Others
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion Others

		#endregion Methods
	}
	#endregion XComboBox
}

/*
 * Provides a drop-down list that draws its own items with fixed colors, font and row height, and
 * holds back selection events while the list is open. Opening the list, by mouse or by Return,
 * records the current index. Changes made while the list is open are swallowed by
 * OnSelectedIndexChanged and OnSelectionChangeCommitted, then raised once from OnDropDownClosed.
 * WndProc resizes the native list window so whole rows fit, and moves it above the box when there
 * is no room below. The back color switches between an enabled and a disabled default unless a
 * custom color was set, which is tracked through OnBackColorChanged and a guard flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;


namespace Ralsanex.Kernos.UI.WinForms {

	/// <summary>
	/// This ComboBox is designed to sync with the software style in that is does not
	/// respect OS UI settings and is always standardized.
	/// </summary>
	public class XComboBox : ComboBox {
		/// <summary>
		/// Unscaled default for m_listItemHeight; only the field is changed by scaling.
		/// </summary>
		private const int ITEMHEIGHT = 35;
		/// <summary>
		/// Set by SelectedIndexNoEvent so that the next OnSelectedIndexChanged is swallowed once
		/// and the flag is cleared.
		/// </summary>
		private bool						m_selChangedNoEvent;
		private readonly Color				m_disabledForeColor;
		// Backcolor 
		private bool						m_changingBackColor;
		/// <summary>
		/// True once BackColor was set from outside to something other than the automatic enabled
		/// or disabled default; while true, OnEnabledChanged leaves BackColor alone.
		/// </summary>
		private bool						m_customBackColorIsUsed;
        /// <summary>
        /// Index captured when the list opens; OnDropDownClosed compares the current index against
        /// it, and Escape restores it.
        /// </summary>
        private int							m_selectedIndex;
		const int WM_CTLCOLORLISTBOX = 0x0134;
		const int WM_USER = 0x0400;
		/// <summary>
		/// Private message number above WM_USER; receiving it raises SelectionChangeCommitted
		/// through the same DroppedDown check as user commits.
		/// </summary>
		const int WM_FORCESELECTIONCHANGEDCOMMITTED = WM_USER + 1;
		const int CB_SHOWDROPDOWN = 335;

		[StructLayout(LayoutKind.Sequential)]
		struct RECT
		{
		public int left;
		public int top;
		public int right;
		public int bottom;
		}
        
		// Use some native methodes to resize the listbox  to complete visible
		[DllImport("user32")]
		private static extern IntPtr GetParent(IntPtr hWnd) ;
		[DllImport("user32")]
		private static extern int MoveWindow(
				IntPtr hwnd,
				int x,
				int y,
				int nWidth,
				int nHeight,
				[In] bool bRepaint);
		[DllImport("user32")]
		private static extern bool IsWindow(IntPtr hwnd) ;
		[DllImport("user32")]
		private static extern bool GetWindowRect(IntPtr hwnd, ref RECT lpRect);

		private StringTrimming					m_textTrimMode = StringTrimming.EllipsisCharacter;
		private int								m_listItemHeight = ITEMHEIGHT;
		/// <summary>
		/// Handle of the native list window, taken from the lParam of WM_CTLCOLORLISTBOX.
		/// </summary>
		private IntPtr							m_hWndDropDown = IntPtr.Zero;
				
		/// <summary>
		/// Setting DrawMode and IntegralHeight goes through the hidden properties below, which pin
		/// them to OwnerDrawVariable and true.
		/// </summary>
		public XComboBox () {
			ForeColor = RalsanexColors.NormalText;
			Font = RalsanexFonts.CreateDefault();
			m_disabledForeColor = RalsanexColors.DisabledText;

			SetStyle(ControlStyles.ResizeRedraw, true);
			DrawMode = DrawMode.OwnerDrawVariable;
			IntegralHeight = true;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// OwnerDrawFixed or OwnerDrawVariable allowed - not tested with other types.
		/// </summary>
		[DefaultValue(DrawMode.OwnerDrawVariable)]
		new public DrawMode DrawMode {
			get { return DrawMode.OwnerDrawVariable; }
			set {
				// The assigned value is ignored; variable owner-draw mode is what makes
				// OnMeasureItem apply m_listItemHeight to each row.
				base.DrawMode = DrawMode.OwnerDrawVariable;
			}
		}

		public StringTrimming TextTrimMode {
			get { return m_textTrimMode; }
			set {
				if (value != m_textTrimMode) {
					m_textTrimMode = value;
					Invalidate();
				}
			}
		}

		public int ListItemHeight {
			get { return m_listItemHeight; }
			set {
				// Zero or negative values are ignored and the previous height stays.
				if (value <= 0) {
					// do nothing....
				} else {
					m_listItemHeight = value;
				}
			}
		}

		[DefaultValue(-1)]
		public int SelectedIndexNoEvent{
			set{
				// Accepts -1 (no selection) through Items.Count - 1; anything else throws.
				if (value > -2 && value < Items.Count){
					// The flag is raised only when the index actually changes, so it is consumed
					// by the change event this assignment triggers.
					m_selChangedNoEvent = (value != base.SelectedIndex);
					base.SelectedIndex = value;
				}
				else{
					throw new System.ArgumentOutOfRangeException("value");
				}
			}
			get{ return base.SelectedIndex; }
		}

		/// <summary>
		/// Always true
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public bool IntegralHeight {
			get { return base.IntegralHeight; }
			private set { base.IntegralHeight = value; }
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e){
			// Every row gets the same height, so WndProc can compute the list height as row count
			// times m_listItemHeight.
			e.ItemHeight = m_listItemHeight;
			base.OnMeasureItem(e);
		}

		/// <summary>
		/// See <see cref="OnScaleControl"/>
		/// </summary>
		protected sealed override void ScaleControl(SizeF factor, BoundsSpecified specified) {
			new ScaleFactor(factor);
			// Scales the stored height by the given factor, which is relative to the current
			// scale, so repeated calls do not compound.
			m_listItemHeight =  (int)Math.Round(m_listItemHeight * factor.Height);
			ItemHeight = (int)Math.Round(ItemHeight * factor.Height);
			RefreshItems();
			OnScaleControl(factor, specified);
		}

		protected override void OnSelectedIndexChanged(EventArgs e) {
			if (m_selChangedNoEvent) {
				m_selChangedNoEvent = false;
			} else {
				// While the list is open, key or mouse browsing changes the index; those changes
				// are not reported here but summarized in OnDropDownClosed.
				if (DroppedDown == false) {
					base.OnSelectedIndexChanged(e);
				}
			}
		}

		protected override void OnSelectionChangeCommitted(EventArgs e) {
			if (DroppedDown == false) {
				base.OnSelectionChangeCommitted(e);
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e) {
			Color						backColor = BackColor;
			Color						foreColor = ForeColor;
			bool						drawFocusRectangle = false;
			bool						hasFocus = false;

			// The focus rectangle is drawn only when the item has focus and the state does not
			// suppress focus cues.
			if ((e.State & DrawItemState.NoFocusRect) != DrawItemState.NoFocusRect) {
				drawFocusRectangle = true;
			}
			if ((e.State & DrawItemState.Focus) == DrawItemState.Focus) {
				hasFocus = true;
			}

			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) {
				backColor = RalsanexColors.HighlightBack;
				foreColor = RalsanexColors.HighlightText;
			}

			if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled) {
				foreColor = m_disabledForeColor;
			}

			using (SolidBrush itemBrush = new SolidBrush(foreColor)) {
				using (SolidBrush brush = new SolidBrush(SystemColors.GrayText)) {
					using (SolidBrush backColorBrush = new SolidBrush(backColor)) {
						e.Graphics.FillRectangle(backColorBrush, e.Bounds);
						StringFormat format = new StringFormat();
						format.LineAlignment = StringAlignment.Center;
						format.Alignment = StringAlignment.Near;
						format.Trimming = m_textTrimMode;
						format.FormatFlags = StringFormatFlags.NoWrap;

						// Index -1 (empty edit area) or an index past the items draws no text,
						// except in the designer, where the control name is drawn in gray.
						if (e.Index >= 0 && Items.Count > e.Index) {
							e.Graphics.DrawString(Items[e.Index].ToString(), Font, itemBrush, e.Bounds, format);
						} else if (DesignMode) {
							e.Graphics.DrawString(Name, Font, brush, e.Bounds, format);
						}
						format.Dispose();
					}
				}
			}

			if (hasFocus && drawFocusRectangle) {
				e.DrawFocusRectangle();
			}
		}
        
		protected override void OnKeyDown(KeyEventArgs e){
			switch (e.KeyCode){
				case System.Windows.Forms.Keys.Escape:
					// Escape restores the index from before opening, then closes the list and
					// commits it, so the browsed value is never reported.
					if (DroppedDown == true){
						SelectedIndex = m_selectedIndex;
						DroppedDown = false;
						OnSelectionChangeCommitted(EventArgs.Empty);
						e.Handled = true;
					}
					break;
					
				// When closed, Return opens the list and records the index, matching what
				// OnDropDown does for a mouse open.
				case System.Windows.Forms.Keys.Return:
					if (DroppedDown == false){
						m_selectedIndex = SelectedIndex;
						DroppedDown = true;
						e.Handled = true;
					}
					break;

				// With the list closed, arrow keys move focus to the next or previous tab stop
				// instead of changing the selection; this goes through Parent, so the control must
				// have one.
				case System.Windows.Forms.Keys.Right:
				case System.Windows.Forms.Keys.Down:
					if (DroppedDown == false){
						Parent.SelectNextControl(this, true, false, true, true);
						e.Handled = true;
					}
					break;

				case System.Windows.Forms.Keys.Left:
				case System.Windows.Forms.Keys.Up:
					if (DroppedDown == false){
						Parent.SelectNextControl(this, false, false, true, true);
						e.Handled = true;
					}
					break;
					
			}
					
			// The base handler still runs even when e.Handled was set above.
			base.OnKeyDown(e);
		}

		protected override void OnMouseDown(MouseEventArgs e){
			base.OnMouseDown(e);
			// Rebuilds the items so they are measured again with the current ListItemHeight before
			// the list opens.
			RefreshItems();
		}

		protected override void OnDropDownClosed(EventArgs e){
			base.OnDropDownClosed(e);
			// Raises the events held back by the DroppedDown checks, once, after the list is
			// closed, if the index differs from the one captured on opening.
			if (SelectedIndex != m_selectedIndex) {
				base.OnSelectedIndexChanged(e);
				base.OnSelectionChangeCommitted(e);
			}
		}

		protected override void OnDropDown(EventArgs e){
			// Records the index the list opened with; see m_selectedIndex.
			m_selectedIndex = SelectedIndex;
			base.OnDropDown(e);
		}
		
		protected override void WndProc (ref Message m) {
			switch (m.Msg ) {
				case CB_SHOWDROPDOWN:
					// Deferred with BeginInvoke so the items are rebuilt after the current
					// show-dropdown message has been processed.
					this.BeginInvoke(new MethodInvoker(this.RefreshItems));
					break;
				case WM_CTLCOLORLISTBOX:
					// For this message lParam is the list window handle; the window is sized again
					// each time the message arrives.
					m_hWndDropDown = m.LParam;
					if (IsWindow(m_hWndDropDown)) {
						int itemNo = Items.Count;
						if (Items.Count > MaxDropDownItems) itemNo = MaxDropDownItems;
						int height;
						RECT rect = new RECT();
						GetWindowRect(m_hWndDropDown, ref rect);
						int newY = rect.top;
						// Visible rows are capped at MaxDropDownItems. Example: 12 items,
						// MaxDropDownItems 8, row height 35 gives 35 * 8 + 2 = 282.
						height = m_listItemHeight * itemNo + 2;

						RECT comboBoxPosition = new RECT();
						GetWindowRect(this.Handle, ref comboBoxPosition);
						// If the list would reach below the working area of the box's screen, it
						// is placed directly above the box, ending at the box's top edge.
						if (comboBoxPosition.bottom + height > Screen.FromHandle(this.Handle).WorkingArea.Bottom) {
							newY = comboBoxPosition.top - height;
						}
						MoveWindow(
							m_hWndDropDown, 
							rect.left, 
							newY, 
							rect.right - rect.left, 
							height, 
							true);
					}
					break;
				case WM_FORCESELECTIONCHANGEDCOMMITTED:
					// Goes through the override, so the event is raised only while the list is
					// closed.
					OnSelectionChangeCommitted(EventArgs.Empty);
					break;
            }
			base.WndProc (ref m);
		}

		/// <summary>
		/// See <see cref="OnScaleControl"/>
		/// </summary>
		protected virtual void OnScaleControl(SizeF factor, BoundsSpecified specified) {
			base.ScaleControl(factor, specified);
		}

		protected override void OnBackColorChanged(EventArgs e) {
			base.OnBackColorChanged(e);

			// Colors assigned through SetBackColor are skipped here so they are never taken as
			// custom.
			if (m_changingBackColor == false) {
				// Custom means enabled with a color other than SystemColors.Window, or disabled
				// with a color matching neither RalsanexColors.WindowBack nor the parent's back
				// color.
				if (Enabled && BackColor != SystemColors.Window || Enabled == false && !IsBackColorSameAsParent()) {
					m_customBackColorIsUsed = true;
				} else {
					m_customBackColorIsUsed = false;
				}	
			}
		}

		/// <summary>
		/// Empty body: the base reaction to a parent back color change is skipped, so BackColor
		/// changes only through OnEnabledChanged or explicit assignment.
		/// </summary>
		protected override void OnParentBackColorChanged(EventArgs e) {
		}

		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);

			// Only automatic colors follow the enabled state: SystemColors.Window when enabled,
			// RalsanexColors.WindowBack when disabled.
			if (m_customBackColorIsUsed == false) {
				if (Enabled) {
					SetBackColor(SystemColors.Window);
				} else {
					SetBackColor(RalsanexColors.WindowBack);
				}
			}
		}

		private void SetBackColor(Color color) {
			// The flag stays set during the assignment so the OnBackColorChanged it triggers
			// leaves m_customBackColorIsUsed unchanged.
			m_changingBackColor = true;
			BackColor = color;
			m_changingBackColor = false;
		}

		private bool IsBackColorSameAsParent() {
			if (BackColor.Equals(RalsanexColors.WindowBack)) {
				return true;
			}
			return Parent != null && BackColor == Parent.BackColor;
		}

	}
}

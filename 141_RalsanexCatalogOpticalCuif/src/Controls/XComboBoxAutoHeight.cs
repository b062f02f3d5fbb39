/*
 * Owner-draws a drop-down-list combo box at a fixed row height, moves focus with the arrow keys
 * while closed, and holds back selection events while its list is open. OnDropDown and the Return
 * key record the current index. The selection overrides drop events while DroppedDown, and
 * OnDropDownClosed raises them once if the index moved; Escape restores the index instead. WndProc
 * sizes and places the list window within the screen's working area, and enabling or disabling
 * swaps the back color unless a custom one was set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
	[ToolboxItem(true)]
	public class XComboBoxAutoHeight : ComboBox
	{
		private IContainer components;

		/// <summary>
		/// Set by SetBackColor so that OnBackColorChanged can tell its own changes from a caller's.
		/// </summary>
		private bool changingBackColor;

		private readonly ComboBoxKeypadManager cboKeypadManager;

		private bool customBackColorIsUsed;

		private readonly Color disabledForeColor;

		private IntPtr hWndDropDown = IntPtr.Zero;

		private int listItemHeight = 28;

		private bool selChangedNoEvent;

		/// <summary>
		/// Index recorded when the list opens; OnDropDownClosed compares against it and Escape
		/// restores it.
		/// </summary>
		private int selectedIndex;

		private StringTrimming textTrimMode = StringTrimming.EllipsisCharacter;

		/// <summary>
		/// Always reports and enforces OwnerDrawVariable, so OnMeasureItem and OnDrawItem handle
		/// every item; assigned values are ignored.
		/// </summary>
		[DefaultValue(2)]
		public new DrawMode DrawMode
		{
			get
			{
				return System.Windows.Forms.DrawMode.OwnerDrawVariable;
			}
			set
			{
				base.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool IntegralHeight
		{
			get
			{
				return base.IntegralHeight;
			}
			private set
			{
				base.IntegralHeight = value;
			}
		}

		[Description("Gets or sets the height of the items in the list.")]
		[Category("Appearance")]
		[DefaultValue(28)]
		public int ListItemHeight
		{
			get
			{
				return listItemHeight;
			}
			set
			{
				if (value > 0)
				{
					listItemHeight = value;
				}
			}
		}

		[DefaultValue(NavigationStopCriteria.Always)]
		public NavigationStopCriteria NavigationStopCriteria
		{
			get
			{
				// Without a keypad manager (keypadManagement false), the getter reports Never and
				// the setter does nothing.
				if (cboKeypadManager == null)
				{
					return NavigationStopCriteria.Never;
				}
				return cboKeypadManager.NavigationStopCriteria;
			}
			set
			{
				if (cboKeypadManager != null)
				{
					cboKeypadManager.NavigationStopCriteria = value;
				}
			}
		}

		[Description("Gets or sets the selected index of the list. Prevents from raising the SelectedIndexChanged event.")]
		[Browsable(false)]
		[DefaultValue(-1)]
		public int SelectedIndexNoEvent
		{
			get
			{
				return base.SelectedIndex;
			}
			set
			{
				if (value >= Items.Count || value <= -2)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				// The flag is raised only when the index actually changes. OnSelectedIndexChanged
				// clears it on its next call and skips that one event.
				selChangedNoEvent = (value != base.SelectedIndex);
				base.SelectedIndex = value;
			}
		}

		[Description("Gets or sets the trimming mode of the items displayed in the list.")]
		[DefaultValue(StringTrimming.EllipsisCharacter)]
		[Category("Appearance")]
		public StringTrimming TextTrimMode
		{
			get
			{
				return textTrimMode;
			}
			set
			{
				if (value != textTrimMode)
				{
					textTrimMode = value;
					base.Invalidate();
				}
			}
		}

		public XComboBoxAutoHeight() : this(keypadManagement: true)
		{
		}

		internal XComboBoxAutoHeight(bool keypadManagement)
		{
			InitializeComponent();
			base.ForeColor = RalsanexColors.NormalText;
			disabledForeColor = RalsanexColors.DisabledText;
			SetStyle(ControlStyles.ResizeRedraw, value: true);
			base.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			base.IntegralHeight = true;
			DropDownStyle = ComboBoxStyle.DropDownList;
			if (keypadManagement)
			{
				cboKeypadManager = new ComboBoxKeypadManager(this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			if (!changingBackColor)
			{
				// A color counts as custom when it differs from the default for the current state
				// (Window when enabled, WindowBackground when disabled). Once it is custom,
				// OnEnabledChanged stops replacing it.
				customBackColorIsUsed = ((base.Enabled && BackColor != SystemColors.Window) || (!base.Enabled && BackColor != RalsanexColors.WindowBackground));
			}
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			e.ItemHeight = listItemHeight;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			Color itemBackColor = base.BackColor;
			Color itemForeColor = base.ForeColor;
			bool showFocusRect = (e.State & DrawItemState.NoFocusRect) != DrawItemState.NoFocusRect;
			bool hasFocus = (e.State & DrawItemState.Focus) == DrawItemState.Focus;
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				itemBackColor = RalsanexColors.Highlight;
				itemForeColor = RalsanexColors.HightlightText;
			}
			// This check runs after Selected, so a disabled selected item keeps the highlight
			// background but uses the disabled text color.
			if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
			{
				itemForeColor = disabledForeColor;
			}
			using (SolidBrush textBrush = new SolidBrush(itemForeColor))
			{
				using (SolidBrush grayTextBrush = new SolidBrush(SystemColors.GrayText))
				{
					using (SolidBrush backBrush = new SolidBrush(itemBackColor))
					{
						e.Graphics.FillRectangle(backBrush, e.Bounds);
						using (StringFormat stringFormat = new StringFormat())
						{
							stringFormat.LineAlignment = StringAlignment.Center;
							stringFormat.Alignment = StringAlignment.Near;
							stringFormat.Trimming = textTrimMode;
							stringFormat.FormatFlags = StringFormatFlags.NoWrap;
							// Index -1 draws only the background, except in the designer, where
							// the control's Name is drawn in gray.
							if (e.Index >= 0 && Items.Count > e.Index)
							{
								e.Graphics.DrawString(Items[e.Index].ToString(), base.Font, textBrush, e.Bounds, stringFormat);
							}
							else if (DesignMode)
							{
								e.Graphics.DrawString(base.Name, base.Font, grayTextBrush, e.Bounds, stringFormat);
							}
						}
					}
				}
			}
			if (hasFocus && showFocusRect)
			{
				e.DrawFocusRectangle();
			}
		}

		protected override void OnDropDown(EventArgs e)
		{
			selectedIndex = SelectedIndex;
			base.OnDropDown(e);
		}

		protected override void OnDropDownClosed(EventArgs e)
		{
			base.OnDropDownClosed(e);
			// Selection events are suppressed while the list is open, so they are raised here once
			// after it closes, if the index changed.
			if (SelectedIndex != selectedIndex)
			{
				base.OnSelectedIndexChanged(e);
				base.OnSelectionChangeCommitted(e);
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if (!customBackColorIsUsed)
			{
				Color color = (base.Enabled ? SystemColors.Window : RalsanexColors.WindowBackground);
				SetBackColor(color);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
			// While the list is closed, the arrow keys move focus to the next or previous control,
			// wrapping, instead of changing the selection; this relies on Parent.
			case Keys.Right:
			case Keys.Down:
				if (!DroppedDown)
				{
					Parent.SelectNextControl(this, forward: true, tabStopOnly: false, nested: true, wrap: true);
					e.Handled = true;
				}
				break;
			case Keys.Left:
			case Keys.Up:
				if (!DroppedDown)
				{
					Parent.SelectNextControl(this, forward: false, tabStopOnly: false, nested: true, wrap: true);
					e.Handled = true;
				}
				break;
			case Keys.Return:
				if (!DroppedDown)
				{
					selectedIndex = SelectedIndex;
					DroppedDown = true;
					e.Handled = true;
				}
				break;
			// Setting SelectedIndex while still open raises nothing, and on closing the index
			// equals the recorded one, so OnDropDownClosed raises nothing either. Only the
			// explicit commit then gets through, because the list is closed by that point.
			case Keys.Escape:
				if (DroppedDown)
				{
					SelectedIndex = selectedIndex;
					DroppedDown = false;
					OnSelectionChangeCommitted(EventArgs.Empty);
					e.Handled = true;
				}
				break;
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Left empty, so the base reaction to a parent's back color change is not run.
		/// </summary>
		protected override void OnParentBackColorChanged(EventArgs e)
		{
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (selChangedNoEvent)
			{
				selChangedNoEvent = false;
			}
			else if (!DroppedDown)
			{
				base.OnSelectedIndexChanged(e);
			}
		}

		protected override void OnSelectionChangeCommitted(EventArgs e)
		{
			if (!DroppedDown)
			{
				base.OnSelectionChangeCommitted(e);
			}
		}

		private void SetBackColor(Color color)
		{
			// Keeps OnBackColorChanged from marking this default color as custom.
			changingBackColor = true;
			BackColor = color;
			changingBackColor = false;
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == SafeNativeMethods.WM_CTLCOLORLISTBOX)
			{
				// For this message, LParam is the handle of the drop-down list box.
				hWndDropDown = m.LParam;
				if (SafeNativeMethods.IsWindow(hWndDropDown))
				{
					// Screen Y of the box's top edge; the space above it runs up to the top of the
					// working area of the box's screen.
					int boxTop = base.Parent.PointToScreen(base.Location).Y;
					Rectangle workingArea = Screen.FromHandle(Handle).WorkingArea;
					int spaceBelow = workingArea.Bottom - (boxTop + Height);
					int listHeight = listItemHeight * Items.Count + 2;
					int nHeight;
					int y;
					// The list goes below if it fits there in full. Failing that, it goes below at
					// the available height if there is at least as much room below as above;
					// otherwise it goes above, capped at the room there. E.g. with working area
					// 0..1000, box top 800, Height 30 and 10 items: spaceBelow is 170 and
					// listHeight 282, so it is placed above at y 518.
					if (listHeight <= spaceBelow)
					{
						nHeight = listHeight;
						y = boxTop + Height;
					}
					else if (spaceBelow >= boxTop - workingArea.Top)
					{
						nHeight = spaceBelow;
						y = boxTop + Height;
					}
					else
					{
						nHeight = Math.Min(boxTop - workingArea.Top, listHeight);
						y = boxTop - nHeight;
					}
					SafeNativeMethods.RECT lpRect = default(SafeNativeMethods.RECT);
					SafeNativeMethods.GetWindowRect(hWndDropDown, ref lpRect);
					// The left edge and width come from the list's current rectangle; only the top
					// and height change.
					SafeNativeMethods.MoveWindow(hWndDropDown, lpRect.left, y, lpRect.right - lpRect.left, nHeight, bRepaint: true);
				}
			}
			base.WndProc(ref m);
		}
	}
}

/*
 * An owner-drawn list control that paints each item (optional checkbox, icon and one or more text
 * lines) into an off-screen bitmap, then copies that bitmap onto the control inside its border. A
 * child vertical scroll bar holds the index of the top row, and every change to its Value repaints
 * all visible rows. Mouse and key handlers change the selection and redraw only the affected rows
 * through DrawItem, which copies the bitmap at once when not called from paint. The item
 * collection raises events that this control handles to move selectedIndex and repaint. A checkbox
 * toggles in two steps: a press records the item and pressed state, and the release toggles it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Forms
{
	/// <summary>
	/// Represents a Windows list box control.
	/// </summary>
	public class ListBox : System.Windows.Forms.Control
	{

		#region Declarations

		/// <summary>
		/// Left margin in pixels where the checkbox or icon column starts; DrawProperCheckBox uses
		/// it too, so a redrawn checkbox lands exactly over the one DrawItem painted.
		/// </summary>
		private const int contentXOffset = 4;

		/// <summary>
		/// Off-screen buffer that all rows are drawn into; it stays null until the first paint with
		/// at least one item, and the SelectedIndex setter relies on that null to skip drawing.
		/// </summary>
		private Bitmap bScreen;
		/// <summary>
		/// Used to centre icons vertically in a row and to reserve horizontal space before the
		/// text.
		/// </summary>
		private Size iconSize = new Size(32, 32);
		private FontStyle firstLineStyle = FontStyle.Bold;
		private FontStyle nextLineStyle;
		private System.Drawing.Color hilightColor = SystemColors.Highlight;
		private ListBoxItemCollection items;
		private VScrollBar vScroll;
		private BorderStyle borderStyle = BorderStyle.FixedSingle;
		/// <summary>
		/// Graphics over bScreen; it is disposed and recreated together with the bitmap.
		/// </summary>
		private Graphics gScr;
		private bool multiLine = true;
		private bool borderChanged = false;
		private bool selectableItems = true;
		private bool mouseDown = false;
		/// <summary>
		/// Set on mouse down: hitChk means the press landed on a checkbox and hitItem means it
		/// landed on the item body; mouse up uses them to choose between toggling and ItemClick.
		/// </summary>
		private bool hitChk = false;
		private bool hitItem = false;
		/// <summary>
		/// False between BeginUpdate and EndUpdate; OnPaint returns at once and Item_Change skips
		/// its work.
		/// </summary>
		private bool shouldRefresh = true;
		private bool checkBox = false;
		private bool drawFirstLineCentered = false;
		/// <summary>
		/// Row height in pixels and the divisor in every hit test, so it must be positive: integer
		/// division by zero throws.
		/// </summary>
		private int itemHeight = 60;
		/// <summary>
		/// Index of the selected item, or -1 for none.
		/// </summary>
		private int selectedIndex = -1;
		/// <summary>
		/// Index of the item whose checkbox was pressed, -1 otherwise; mouse up always resets it.
		/// </summary>
		private int chkIndexClicked = -1;
		/// <summary>
		/// Both fonts start as Tahoma and are rebuilt from the control's Font when Font or either
		/// style changes.
		/// </summary>
		private Font firstLineStyleFont = new Font("Tahoma", 9, FontStyle.Bold);
		private Font nextLineStyleFont = new Font("Tahoma", 9, FontStyle.Regular);
		/// <summary>
		/// Kept because the double-click EventArgs carries no pointer position.
		/// </summary>
		private Point lastMouseDown;
		/// <summary>
		/// Index of the first drawn item, copied from vScroll.Value by DrawItems; an item's screen
		/// row is its index minus topIndex.
		/// </summary>
		private int topIndex = 0;
		private MouseWheelMode mouseWheelMode = MouseWheelMode.Scroll;

		/// <summary>
		/// Occurs when the SelectedIndex property has changed.
		/// </summary>
		public event EventHandler SelectedIndexChanged;

		/// <summary>
		/// Occurs when the state of an item has been changed.
		/// </summary>
		public event EventHandler ItemCheck;

		/// <summary>
		/// Occurs when an item is clicked.
		/// </summary>
		public event EventHandler ItemClick;

		#endregion

		#region Methods and event handlers
		/// <summary>
		/// Initializes a new instance of the ListBox class.
		/// </summary>
		public ListBox()
		{
			InitializeComponent();

			// These handlers keep selectedIndex and the scroll bar in step when items are added,
			// removed, cleared, changed or checked.
			items = new ListBoxItemCollection();
			items.ItemChanged += new EventHandler(Item_Change);
			items.ItemRemovedAt += new EventHandler(Item_RemovedAt);
			items.ItemClear +=new EventHandler(Item_Clear);
			items.ItemChecked +=new EventHandler(ListBoxItemCheck);
			items.ItemAddedAt += new EventHandler(Item_AddedAt);
			BackColor = SystemColors.Window;

			// The bar starts hidden and at 0; VerifyScrollbar shows it only when more items exist
			// than full rows fit.
			vScroll = new VScrollBar();
			vScroll.Hide();
			vScroll.Value = 0;
			vScroll.ValueChanged +=new EventHandler(vScrollcroll_ValueChanged);
			vScroll.Visible = false;
			vScroll.Parent = this;
			vScroll.Width = 20;
		}

		/// <summary>
		/// Gets or sets a value indicating whether first line of an item should be drawn as centered.
		/// </summary>
		public bool DrawFirstLineCentered
		{
			get {return drawFirstLineCentered;}
			set 
			{
				drawFirstLineCentered = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the width of the vertical scroll.
		/// </summary>
		public int VerticalScrollBarWidth
		{
			get {return vScroll.Width; }
			set
			{
				vScroll.Width = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether items are selectable.
		/// </summary>
		public bool SelectableItems
		{
			get {return selectableItems;}
			set 
			{
				selectableItems = value;
				if (!value)
				{
					foreach(ListBoxItem lbi in items) 
					{
						lbi.Selected = false;
					}
					selectedIndex = -1;
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether checkboxes are displayed next to the items in the control.
		/// </summary>
		public bool CheckBox
		{
			get{return checkBox;}
			set 
			{
				checkBox = value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Gets or sets the index of the top most item.
		/// </summary>
		public int VerticalScrollValue
		{
			get {return vScroll.Value;}
			set
			{
				// Values outside 0 to Count - CompleteViewableCount, or any value while the
				// control lacks focus, are ignored silently; with 10 items and 4 full rows the
				// range is 0 to 6.
				if (value>=0 && value <= (items.Count - CompleteViewableCount) && Focused == true)
				{
					vScroll.Value = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the Icon size.
		/// </summary>
		public Size IconSize
		{
			get {return iconSize;}
			set 
			{
				iconSize = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether next lines of the items should be written or not.
		/// </summary>
		public bool Multiline
		{
			get {return multiLine;}
			set 
			{
				multiLine = value;
				Invalidate();
			}
		}	

		/// <summary>
		/// Gets or sets first line style.
		/// </summary>
		public FontStyle FirstLineStyle
		{
			get {return firstLineStyle;}
			set 
			{
				if (firstLineStyleFont != null) 
				{
					firstLineStyleFont.Dispose();
				}
				firstLineStyle = value;
				firstLineStyleFont = new Font(Font.Name, Font.Size, firstLineStyle);
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets next lines style.
		/// </summary>
		public FontStyle NextLineStyle
		{
			get {return nextLineStyle;}
			set 
			{
				if (nextLineStyleFont != null) 
				{
					nextLineStyleFont.Dispose();
				}
				nextLineStyle = value;
				nextLineStyleFont = new Font(Font.Name, Font.Size, nextLineStyle);
				Invalidate();
			}
		}

		/// <summary>
		/// Gets the items of the ListBox.
		/// </summary>
		/// <value>
		/// A ListBoxItemCollection object containing the items in the ListBox.
		/// </value>
		public ListBoxItemCollection Items 
		{
			get {return items;}
		}

		/// <summary>
		/// Gets or sets the index of the selected item.
		/// </summary> 
		public int SelectedIndex
		{
			get
			{
				return selectedIndex;
			}
			set
			{
				// Setting the index while items are not selectable is silently ignored.
				if (!selectableItems) return;
				// Only -1 (no selection) through Count - 1 are accepted.
				if(value > (items.Count - 1) || value < -1) 
				{
					throw new ArgumentOutOfRangeException();
				}

				int previouslySelectedIndex = selectedIndex;
				selectedIndex = value;
				// Before the first paint there is no buffer, so only the Selected flags change;
				// any exception from clearing the previous item is swallowed.
				if (bScreen == null && value != -1) 
				{
					items[value].Selected = true;
					try 
					{
						if (previouslySelectedIndex != -1) 
						{
							items[previouslySelectedIndex].Selected = false;
						}
					}
					catch {}
					OnSelectedIndexChanged(EventArgs.Empty);
					return;
				}

				if(items.Count >0) 
				{
					if(previouslySelectedIndex !=-1) 
					{
						items[previouslySelectedIndex].Selected = false;
						// The old row is redrawn in its own colour only when it lies in the view.
						if (itemIsVisible(previouslySelectedIndex)) DrawItem(previouslySelectedIndex, previouslySelectedIndex - topIndex, items[previouslySelectedIndex].BackColor, false);
					}
					if(value != -1) 
					{
						items[value].Selected = true;
						DrawItem(value, value - topIndex, hilightColor, false);
					}
					// Selecting the row just below the last full row scrolls by one; with 4 full
					// rows and Value 0, selecting 4 gives Value 1. Otherwise, if the item above
					// the new one lies outside the full rows, EnsureVisible scrolls the new one
					// into view.
					if(value == CompleteViewableCount + vScroll.Value) 
					{
						vScroll.Value +=1;
					}
					else if (ScrollIsNeeded(selectedIndex - 1))
					{
						EnsureVisible(selectedIndex);
					}

				}
				OnSelectedIndexChanged(EventArgs.Empty);
			}			
		}

		/// <summary>
		/// Gets or sets the border style of the ListBox.
		/// </summary>
		public BorderStyle BorderStyle 
		{
			get {return borderStyle;}
			set 
			{
				borderStyle = value;
				// Flags the buffer for rebuilding at the next paint, since its size depends on the
				// border width.
				borderChanged = true;
				VerifyScrollbar();
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the font of the ListBox.
		/// </summary>
		public override Font Font 
		{
			get {return base.Font;}
			set 
			{
				base.Font = value;
				// Both derived fonts take the new family and size but keep their own styles.
				if (firstLineStyleFont != null) 
				{
					firstLineStyleFont.Dispose();
				}
				if (nextLineStyleFont != null) 
				{
					nextLineStyleFont.Dispose();
				}
				firstLineStyleFont = new Font(Font.Name, Font.Size, firstLineStyle);
				nextLineStyleFont = new Font(Font.Name, Font.Size, nextLineStyle);
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the height of each item of the ListBox.
		/// </summary>
		public Int32 ItemHeight 
		{
			get {return itemHeight;}
			set 
			{
				itemHeight = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Raises the OnMouseUp event
		/// </summary>
		/// <param name="e">Event args</param>
    protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if (vScroll != null)
			{
				try
				{
					if (items.Count == 0 || !selectableItems) return;
					// The item under the pointer is the top index plus whole rows down; with
					// itemHeight 60, Value 3 and Y 130 this is 3 + 2 = 5.
					int selItem = vScroll.Value + (int)(e.Y/itemHeight);
					if (selItem >= items.Count) return;
					if (!items[selItem].Enabled) return;
					// hitItem came from the mouse-down on the item body, so the release raises
					// ItemClick.
					if (hitItem)
					{
						OnItemClick(EventArgs.Empty);
					}
					else if (hitChk && chkIndexClicked == selItem)
					{
						if (items[selItem].Checked)
						{
							items[selItem].Checked = false;
						}
						else
						{
							items[selItem].Checked = true;
						}
						OnItemCheck(EventArgs.Empty);
						DrawProperCheckBox(selItem);
					}
				}
				catch (ArgumentOutOfRangeException){}
				finally
				{
					chkIndexClicked = -1;
					mouseDown = false;
					base.OnMouseUp(e);
				}
			}
			else
				base.OnMouseUp(e);
		}

		/// <summary>
		/// Raises the OnMouseDown event
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Stored for OnDoubleClick, which has no position of its own.
			lastMouseDown = new Point(e.X, e.Y);
			if (!Focused) Focus();
			if (!selectableItems) { base.OnMouseDown(e); return; }
			if (items.Count == 0) { base.OnMouseDown(e); return; }
			int selItem = vScroll.Value + (int)(e.Y/itemHeight);
			if	(selItem >= items.Count) { base.OnMouseDown(e); return; }
			if (!items[selItem].Enabled) { base.OnMouseDown(e); return; }
			int iy = (int)(e.Y/itemHeight);
			if (e.Button == MouseButtons.Left)
			{
				mouseDown = true;
				// The checkbox hit box is X in (4, 24] and Y within 10 px of the row centre; with
				// itemHeight 60 and the item one row below the top, Y must be 80 to 100.
				if (e.X > 4 && e.X <= 24 && e.Y >= (itemHeight/2) - 10 + (selItem * itemHeight) - (vScroll.Value * itemHeight) && e.Y <= (itemHeight/2) + 10 + (selItem * itemHeight) - (vScroll.Value * itemHeight) && checkBox)
				{
					chkIndexClicked = selItem;
					hitChk = true; 
					hitItem = false;
					// mouseDown is still true here, so the pressed checkbox image is drawn before
					// mouseDown is cleared.
					DrawProperCheckBox(selItem);
					mouseDown = false;
				}
				else
				{
					hitChk = false;
					hitItem = true;
					// The old selection is redrawn plain before the new row is highlighted, so two
					// rows never both look selected.
					if (selectedIndex != -1 && selectedIndex != selItem)
					{
						if (itemIsVisible(selectedIndex)) DrawItem(selectedIndex, selectedIndex - topIndex, items[selectedIndex].BackColor, false);
						items[selectedIndex].Selected = false;
					}
					DrawItem(selItem, iy, hilightColor, false);
					items[selItem].Selected = true;
					selectedIndex = selItem;
					OnSelectedIndexChanged(EventArgs.Empty);
					// As in the SelectedIndex setter, clicking the partly visible row below the
					// full rows scrolls down by one.
					if (selItem == (CompleteViewableCount + vScroll.Value))
					{
						vScroll.Value += 1;
					}
				}
			}
			else
			{
				// Any button other than the left clears the press state without changing the
				// selection.
				mouseDown = false;
				hitItem = false;
			}
			base.OnMouseDown (e);
		}

		/// <summary>
		/// Raises the OnMouseMove event
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			int selItem = vScroll.Value + (int)(e.Y/itemHeight);
			if (e.Button == MouseButtons.Left)
			{
				// Dragging out of the pressed checkbox's box redraws it unpressed and clears
				// hitChk; mouseDown is set so that moving back in can show the pressed image
				// again.
				if (e.X <= 4 || e.X > 24 || e.Y < (itemHeight/2) - 10 + (chkIndexClicked * itemHeight) - (vScroll.Value * itemHeight) || e.Y >= (itemHeight/2) + 10 + (chkIndexClicked * itemHeight) - (vScroll.Value * itemHeight) && checkBox )
				{
					if (hitChk)
					{
						if (chkIndexClicked != -1) DrawProperCheckBox(chkIndexClicked);
						hitChk = false;
						mouseDown = true;
					}
				}
				else if (e.X > 4 && e.X <= 24 && e.Y >= (itemHeight/2) - 10 + (chkIndexClicked * itemHeight) - (vScroll.Value * itemHeight) && e.Y <= (itemHeight/2) + 10 + (chkIndexClicked * itemHeight) - (vScroll.Value * itemHeight) && checkBox && mouseDown)
				{
					// Back over the same item's checkbox, hitChk is restored and, with mouseDown
					// still true, the pressed image is drawn.
					if (chkIndexClicked == selItem)
					{
						hitChk = true; 
						DrawProperCheckBox(chkIndexClicked);
					}
					hitItem = false;
					mouseDown = false;
				}
			}
			base.OnMouseMove (e);
		}

		/// <summary>
		/// Raises the OnDoubleClick event
		/// </summary>
		/// <param name="e">Event args</param>
    protected override void OnDoubleClick(EventArgs e)
		{
			// A double-click below the last item is not passed to the base, so no DoubleClick
			// event is raised.
			int selItem = vScroll.Value + (int)(lastMouseDown.Y / itemHeight);
			if (selItem >= items.Count) return;
			base.OnDoubleClick (e);
		}

		/// <summary>
		/// Raises the OnKeyDown event
		/// </summary>
		/// <param name="e">Event args</param>
    protected override void OnKeyDown(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Down:
					// Keyboard moves need an existing selection; Down stops at vScroll.Maximum,
					// which VerifyScrollbar keeps at Count - 1. Each move redraws the old row
					// before the index changes, because DrawToDefault draws at the current
					// selectedIndex row.
					if (selectedIndex < vScroll.Maximum && selectedIndex != -1)
					{
						DrawToDefault(selectedIndex);
						selectedIndex++;
						DrawToSelected(selectedIndex);
						EnsureVisible(selectedIndex);
						OnSelectedIndexChanged(EventArgs.Empty);
					}
					break;
				case Keys.Up:
					if (selectedIndex > vScroll.Minimum && selectedIndex != -1)
					{
						DrawToDefault(selectedIndex);
						selectedIndex--;
						DrawToSelected(selectedIndex);
						EnsureVisible(selectedIndex);
						OnSelectedIndexChanged(EventArgs.Empty);
					}
					break;
				// Space only shows the pressed checkbox image here; the toggle happens in OnKeyUp.
				case Keys.Space:
					if (checkBox && selectedIndex != -1)
					{
						chkIndexClicked = selectedIndex;
						mouseDown = true;
						hitChk = true;
						DrawProperCheckBox(selectedIndex);
						mouseDown = false;
						hitChk = true;
					}
					break;
				case Keys.PageDown:
					if (selectedIndex == -1) break;
					DrawToDefault(selectedIndex);
					// PageDown moves by one view of full rows, capped at the last index; with 4
					// full rows and 10 items, index 2 goes to 6 and index 8 to 9.
					selectedIndex = (int)Math.Min(vScroll.Maximum, selectedIndex + CompleteViewableCount);
					DrawToSelected(selectedIndex);
					EnsureVisible(selectedIndex);
					OnSelectedIndexChanged(EventArgs.Empty);
					break;
				case Keys.PageUp:
					if (selectedIndex == -1) break;
					DrawToDefault(selectedIndex);
					selectedIndex = (int)Math.Max(vScroll.Minimum, selectedIndex - CompleteViewableCount);
					DrawToSelected(selectedIndex);
					EnsureVisible(selectedIndex);
					OnSelectedIndexChanged(EventArgs.Empty);
					break;
				case Keys.Home:
					if (selectedIndex == -1) break;
					DrawToDefault(selectedIndex);
					selectedIndex = 0;
					DrawToSelected(selectedIndex);
					EnsureVisible(selectedIndex);
					OnSelectedIndexChanged(EventArgs.Empty);
					break;
				case Keys.End:
					if (selectedIndex == -1) break;
					DrawToDefault(selectedIndex);
					selectedIndex = (items.Count-1);
					DrawToSelected(selectedIndex);
					EnsureVisible(selectedIndex);
					OnSelectedIndexChanged(EventArgs.Empty);
					break;
			}
			base.OnKeyDown (e);
		}

		/// <summary>
		/// Raises the OnResize event
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnResize(EventArgs e)
		{
			borderChanged = true;
			Invalidate();
			base.OnResize (e);
		}

		/// <summary>
		/// Draws at the row of selectedIndex using its colour, so it is only right when index
		/// equals selectedIndex and it runs before selectedIndex changes.
		/// </summary>
		private void DrawToDefault(int index)
		{
			DrawItem(index, (selectedIndex - topIndex), items[selectedIndex].BackColor, false);
			items[index].Selected = false;
		}

		/// <summary>
		/// Uses the selectedIndex row, so it must be called after selectedIndex is set to index.
		/// </summary>
		private void DrawToSelected(int index)
		{
			DrawItem(index, (selectedIndex - topIndex), hilightColor, false);
			items[index].Selected = true;
		}

		/// <summary>
		/// Raises the OnKeyUp event
		/// </summary>
		/// <param name="e">Event args</param>
    protected override void OnKeyUp(KeyEventArgs e)
		{
			// Completes the toggle begun by Space in OnKeyDown, using hitChk set there.
			if (e.KeyCode == Keys.Space && hitChk && selectedIndex != -1)
			{
				if (items[selectedIndex].Checked)
				{
					items[selectedIndex].Checked = false;
				}
				else
				{
					items[selectedIndex].Checked = true;
				}
				OnItemCheck(EventArgs.Empty);
				if (selectedIndex == chkIndexClicked) DrawProperCheckBox(selectedIndex);
			}
			base.OnKeyUp (e);
		}

		/// <summary>
		/// Raises the OnPaint event
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnPaint(PaintEventArgs e) 
		{
			// Nothing is painted while updates are suspended by BeginUpdate.
			if (!shouldRefresh) 
			{
				return;
			}
			// A GDI+ ExternalException while clearing ends this paint early.
			if (items.Count == 0) 
			{
				try 
				{
					e.Graphics.Clear(base.BackColor);
				}
				catch (System.Runtime.InteropServices.ExternalException)
				{
					return;
				}
			}

			// draws borders
			using (Pen windowFrame = new Pen(SystemColors.WindowFrame),
					   controlLightLight = new Pen(SystemColors.ControlLightLight),
					   controlDark = new Pen(SystemColors.ControlDark)) 
			{
				switch (borderStyle) 
				{
					case BorderStyle.FixedSingle:
						e.Graphics.DrawRectangle(windowFrame, 0, 0, ClientSize.Width -1, ClientSize.Height - 1);
						break;
					case BorderStyle.Fixed3D:
						e.Graphics.DrawRectangle(controlDark, 0, 0, ClientSize.Width - 2, ClientSize.Height - 2);
						e.Graphics.DrawLine(windowFrame, 1, 1, Width - 3, 1);
						e.Graphics.DrawLine(windowFrame, 1, 1, 1, Height - 3);
						e.Graphics.DrawLine(controlLightLight, 0, Height - 1, Width - 1, Height - 1);
						e.Graphics.DrawLine(controlLightLight, Width - 1, 0, Width - 1, Height - 1);
						break;
				}
			}

			if(items.Count == 0) 
			{
				// An empty list drops the selection and hides the scroll bar; the buffer is left
				// as it is.
				selectedIndex = -1;
				if (vScroll.Visible) 
				{
					vScroll.Visible = false;
				}
				base.OnPaint(e);
				return;
			}

			// The back buffer fits inside the border: 2 px smaller per axis for FixedSingle, 4 for
			// Fixed3D. It is rebuilt on first paint, after a border change or after a resize.
			if (bScreen == null || borderChanged == true) 
			{
				if (gScr != null) 
				{
					gScr.Dispose();
				}
				if (bScreen != null) 
				{
					bScreen.Dispose();
				}
				switch(borderStyle) 
				{
					case BorderStyle.None:
						bScreen = new Bitmap(this.Width, this.Height);
						break;

					case BorderStyle.FixedSingle:
						bScreen = new Bitmap(this.Width - 2, this.Height - 2);
						break;
           
					case BorderStyle.Fixed3D:
						bScreen = new Bitmap(Width - 4, Height - 4);
						break;

					default:
						bScreen = new Bitmap(this.Width, this.Height);
						break;
				}
				gScr = Graphics.FromImage(bScreen);
			}
			borderChanged = false;

			// Rows are drawn before VerifyScrollbar, and DrawItem narrows rows only when the bar
			// is already visible, so a newly shown bar affects row width from the next paint on.
			DrawItems();
			VerifyScrollbar();
			base.OnPaint(e);
		}

		/// <summary>
		/// Draws all the items of the ListBox
		/// </summary>
		private void DrawItems() 
		{
			// With no buffer yet, a paint is requested; OnPaint creates the buffer and calls back
			// here.
			if (gScr == null) 
			{
				Invalidate();
				return;
			}
			
			try 
			{
				gScr.Clear(BackColor);
			}
			catch(System.Runtime.InteropServices.ExternalException)
			{
				return;
			}

			// The top row is synced from the scroll bar on each full redraw.
			topIndex = vScroll.Value;
			int j = 0;
			// DrawableCount includes one partly visible row at the bottom; the loop stops early at
			// the end of the list.
			for(int i = topIndex; i < DrawableCount + topIndex; i++) 
			{
				if (i >= items.Count) 
				{
					break;
				}
				// selectedIndex is re-read from the item flags, so the last selected item in view
				// wins.
				if((items[i].Selected) && (selectableItems == true)) 
				{
					selectedIndex = i;
					// fromPaint is true so each row does not copy the buffer; the whole buffer is
					// copied once at the end.
					DrawItem(i, j, hilightColor,true);
				}
				else 
				{
					DrawItem(i, j, items[i].BackColor,true);
				}
				j++;
			}
			RefreshScreenBitmap();
		}

		/// <summary>
		/// itemIndex is the list index and itemCount the screen row in which it is drawn.
		/// </summary>
		private void DrawItem(int itemIndex,int itemCount, Color color, bool fromPaint) 
		{
			if (gScr == null) 
			{
				Invalidate();
				return;
			}
			int initialX = contentXOffset;

			System.Drawing.Brush i;
			// A colour equal to the item's own BackColor means a plain row; any other colour draws
			// the selected look, a fill from GraphicHelper.HlsTransform on the highlight colour
			// plus a highlight outline.
			if (color == items[itemIndex].BackColor) 
			{
				i = new SolidBrush(color);
			}
			else 
			{
				i = new SolidBrush(GraphicHelper.HlsTransform(hilightColor, 0.7f, 0f));
			}
			int BS = 0;

			switch(borderStyle) 
			{
				case BorderStyle.FixedSingle:
					BS = 1;
					break;
				case BorderStyle.Fixed3D:
					BS = 2;
					break;
			}
			int VSW = 0;
			if(vScroll.Visible) 
			{
				VSW = vScroll.Width;
			}
			// The row excludes both border edges and the scroll bar when visible; width 200,
			// Fixed3D and a 20 px bar give 200 - 20 - 4 = 176.
			Rectangle r = new Rectangle(0, itemCount*itemHeight,this.Width-VSW-(BS*2), itemHeight);
			gScr.FillRectangle(i,r);
			i.Dispose();
			if (color != items[itemIndex].BackColor) 
			{
				using (Pen p = new Pen(hilightColor)) 
				{
					r.Height -=1;
					r.Width -=1;
					gScr.DrawRectangle(p,r);
				}
			}

			if (checkBox == true)
			{
				// check box part
				CheckboxState cs;
				if (items[itemIndex].Checked)
				{
					cs = CheckboxState.CheckedNormal;
				}
				else
				{
					cs = CheckboxState.UncheckedNormal;
				}
				Bitmap cb = Ralsanex.Kernos.Windows.Forms.CheckBox.GetProperCheckbox(cs);
				// The checkbox image is centred vertically in the row, and 24 px are reserved for
				// it.
				gScr.DrawImage(cb, initialX, itemHeight/2 + (int)(itemCount * itemHeight) - (cb.Height / 2));
				initialX = initialX + 24;
			}

			if (items[itemIndex].Icon != null)
			{
				gScr.DrawIcon(items[itemIndex].Icon, initialX, itemHeight/2 + (itemCount*itemHeight) - iconSize.Height/2);
			}

			// If any item has an icon, every row shifts its text by the icon width plus 2, so text
			// lines up even in rows without an icon.
			foreach (ListBoxItem lbi in items)
			{
				if (lbi.Icon != null)
				{
					initialX+=iconSize.Width+2;
					break;
				}
			}

			// Text part
			string text = items[itemIndex].ToString();
			// All line-break forms become \n before splitting into lines.
			text = text.Replace("\r\n", "\n");
			text = text.Replace("\r", "\n");
			string[] n = text.Split(new char[]{'\n'});
			SizeF s = gScr.MeasureString(n[0], firstLineStyleFont);
			// The line count is how many first-line heights fit in the row, e.g. 60 / 14.5 gives
			// 4, capped at the number of lines, and 1 when Multiline is off.
			int numberOfItems = ((int)((float)itemHeight/s.Height));
			if (numberOfItems > n.Length) numberOfItems = n.Length;
			if (!multiLine) numberOfItems = 1;
      
			using (SolidBrush sb1 = new SolidBrush(ForeColor),
					   sb2 = new SolidBrush(SystemColors.InactiveCaption)) 
			{
				for(int ilo=0;ilo<numberOfItems;ilo++) 
				{
					// The block of lines is centred; with row height 60, line height 15 and 2
					// lines, the first line starts at 15 and the second at 30.
					float y = (itemHeight/2)-(s.Height/2);
					y -= ((s.Height/2f) * (numberOfItems-1) - (ilo * s.Height));
					float x = 3;
					RectangleF r2 = new RectangleF(x + initialX, y + (itemCount * itemHeight),  Width, Height);
					if (items[itemIndex].Enabled) 
					{
						if(ilo == 0) 
						{
							if (drawFirstLineCentered) 
							{
								// The centred first line is positioned by the control width, not
								// the row width.
								Rectangle r3 = new Rectangle((int)(Width/2) - ((int)gScr.MeasureString(n[0], firstLineStyleFont).Width/2), (int)r2.Y, (int)r2.Width, (int)r2.Height);
								gScr.DrawString(n[ilo], firstLineStyleFont, sb1, r3);
							}
							else gScr.DrawString(n[ilo], firstLineStyleFont, sb1, r2);
						}
						else 
						{
							gScr.DrawString(n[ilo], nextLineStyleFont, sb1, r2);
						}
					}
					else 
					{
						if (ilo == 0) 
						{
							gScr.DrawString(n[ilo], firstLineStyleFont, sb2, r2);
						}
						else 
						{
							gScr.DrawString(n[ilo], nextLineStyleFont, sb2, r2);
						}
					}
				}
			}
			// A single-row redraw copies the buffer to the screen at once, because no paint
			// follows it.
			if (!fromPaint) 
			{
				RefreshScreenBitmap();
			}
		}

		/// <summary>
		/// Raises the selected index changed event.
		/// </summary>
		/// <param name="e"> An EventArgs that contains the event data. </param>
		protected virtual void OnSelectedIndexChanged(EventArgs e) 
		{
			if (SelectedIndexChanged != null) 
			{
			    SelectedIndexChanged(this,e);
			}
		}

		/// <summary>
		/// Raises the item check event.
		/// </summary>
		/// <param name="e"> An EventArgs that contains the event data. </param>
		protected virtual void OnItemCheck(EventArgs e) 
		{
			if (ItemCheck != null) 
			{
				ItemCheck(this,e);
			}
		}

		/// <summary>
		/// Raises the item clicked event.
		/// </summary>
		/// <param name="e"> An EventArgs that contains the event data. </param>
		protected virtual void OnItemClick(EventArgs e) 
		{
			// Focus is taken before handlers run.
			if (!Focused) Focus();
			if (ItemClick != null) 
			{
				ItemClick(this,e);
			}
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Every scroll position change redraws all visible rows from the new top.
		/// </summary>
		private void vScrollcroll_ValueChanged(object sender, EventArgs e) 
		{
			DrawItems();
		}

		/// <summary>
		/// Removing the selected item clears the selection; removing one before it moves the index
		/// up one place.
		/// </summary>
		private void Item_RemovedAt(object sender, EventArgs e) 
		{
			if (items.RemovedAtIndex == selectedIndex) 
			{
				selectedIndex = -1;
				OnSelectedIndexChanged(EventArgs.Empty);
			}
			if(items.RemovedAtIndex < selectedIndex) 
			{
				selectedIndex -=1;
				OnSelectedIndexChanged(EventArgs.Empty);
			}
			// When scrolled, moving Value down and back up raises ValueChanged twice, and each one
			// redraws all rows from the buffer.
			if(topIndex != 0) 
			{
				vScroll.Value -=1;
				vScroll.Value +=1;
			}
			else 
			{
				Invalidate();
			}
		}

		private void Item_AddedAt(object sender, EventArgs e) 
		{
			// An insertion at or before the selection pushes the selected item down one place, so
			// the index follows it.
			if(items.AddedIndex <= selectedIndex) 
			{
				selectedIndex +=1;
				OnSelectedIndexChanged(EventArgs.Empty);
			}
			Invalidate();
		}

		private void Item_Change(object sender, EventArgs e) 
		{
			// Ignored while updates are suspended; EndUpdate repaints everything anyway.
			if (shouldRefresh) 
			{
				VerifyScrollbar();
				Invalidate();
			}
		}
		private void Item_Clear(object sender, EventArgs e) 
		{
			// Clearing resets the scroll position and the selection before repainting.
			vScroll.Visible = false;
			vScroll.Value = 0;
			selectedIndex = -1;
			Invalidate();
		}

		private void ListBoxItemCheck(object sender, EventArgs e) 
		{
			// A check change inside the collection repaints and re-raises ItemCheck from this
			// control.
			Invalidate();
			OnItemCheck(EventArgs.Empty);
		}
		#endregion

		#region Support Methods

		/// <summary>
		/// Draws only the checkbox of the item at its screen row and copies the buffer; gScr must
		/// already exist.
		/// </summary>
		private void DrawProperCheckBox(int index)
		{
			gScr.DrawImage(GetCheckBox(index), contentXOffset, itemHeight/2 + (index - topIndex)*itemHeight - (GetCheckBox(index).Height/2));
			RefreshScreenBitmap();
		}

		/// <summary>
		/// Picks the image from the item's check state, then a disabled control, then a pressed
		/// state (mouseDown and hitChk both set), then normal.
		/// </summary>
		private Bitmap GetCheckBox(int index)
		{
			Bitmap b;
			if (!items[index].Checked)
			{
				if (!Enabled)
				{
					b = Ralsanex.Kernos.Windows.Forms.CheckBox.GetProperCheckbox(CheckboxState.UncheckedDisabled);
				}
				else if (mouseDown && hitChk)
				{
					b = Ralsanex.Kernos.Windows.Forms.CheckBox.GetProperCheckbox(CheckboxState.UncheckedClicked);
				}
				else
				{
					b = Ralsanex.Kernos.Windows.Forms.CheckBox.GetProperCheckbox(CheckboxState.UncheckedNormal);
				}
			}
			else if (items[index].Checked)
			{
				if (!Enabled)
				{
					b = Ralsanex.Kernos.Windows.Forms.CheckBox.GetProperCheckbox(CheckboxState.CheckedDisabled);
				}
				else if (mouseDown && hitChk)
				{
					b = Ralsanex.Kernos.Windows.Forms.CheckBox.GetProperCheckbox(CheckboxState.CheckedClicked);
				}
				else
				{
					b = Ralsanex.Kernos.Windows.Forms.CheckBox.GetProperCheckbox(CheckboxState.CheckedNormal);
				}
			}
			else
			{
				if (!Enabled)
				{
					b = Ralsanex.Kernos.Windows.Forms.CheckBox.GetProperCheckbox(CheckboxState.UnknownDisabled);
				}
				else if (mouseDown)
				{
					b = Ralsanex.Kernos.Windows.Forms.CheckBox.GetProperCheckbox(CheckboxState.UnknownClicked);
				}
				else
				{
					b = Ralsanex.Kernos.Windows.Forms.CheckBox.GetProperCheckbox(CheckboxState.UnknownNormal);
				}
			}
			return b;
		}

		/// <summary>
		/// The buffer is drawn offset by the border width, 0, 1 or 2 px, matching the buffer sizes
		/// chosen in OnPaint.
		/// </summary>
		private void RefreshScreenBitmap() 
		{
			using (Graphics tmpGraphics = CreateGraphics()) 
			{
				if(borderStyle == BorderStyle.None) 
				{
					tmpGraphics.DrawImage(bScreen, 0, 0);
				}
				else if(borderStyle == BorderStyle.FixedSingle) 
				{
					tmpGraphics.DrawImage(bScreen, 1, 1);
				}
				else 
				{
					tmpGraphics.DrawImage(bScreen, 2, 2);
				}
			}
		}

		/// <summary>
		/// Suspends drawing until EndUpdate is called.
		/// </summary>
		public void BeginUpdate() 
		{
			shouldRefresh = false;
		}

		/// <summary>
		/// Resumes drawing of the ListBox after one or more items have changed.
		/// </summary>
		public void EndUpdate() 
		{
			shouldRefresh = true;
			// Invalidate repaints once everything changed during the suspension.
			Invalidate();
		}

		private void VerifyScrollbar()
		{
			// The bar is needed only when more items exist than full rows; LargeChange equals one
			// view, so a page click moves one screen.
			if (items.Count > CompleteViewableCount)
			{
				if (!vScroll.Visible)
				{
					vScroll.Visible = true;
				}
				if (vScroll.LargeChange != CompleteViewableCount)
				{
					vScroll.LargeChange = CompleteViewableCount;
				}
			}
			else
			{
				if (vScroll.Visible)
				{
					vScroll.Visible = false;
				}
				// Even when hidden, Maximum keeps Count - 1, which the Down and PageDown keys use
				// as their limit.
				if (vScroll.Maximum != items.Count - 1 && items.Count > 0)
				{
					vScroll.Maximum = items.Count - 1;
				}
				return;
			}
			int b = 0;
			switch (borderStyle)
			{
				case BorderStyle.FixedSingle:
					b = 1;
					break;
				case BorderStyle.Fixed3D:
					b = 2;
					break;
			}
			// The bar sits inside the right border and spans the height between the top and bottom
			// borders; the bounds are assigned only when they differ.
			if (vScroll.Bounds != new Rectangle(Width - vScroll.Width - b, b, vScroll.Width, Height - b*2))
			{
				vScroll.Bounds = new Rectangle(Width - vScroll.Width - b, b, vScroll.Width, Height - b*2);
			}
			if (vScroll.Maximum != items.Count - 1)
			{
				vScroll.Maximum = items.Count - 1;
			}
		}

		private bool itemIsVisible(int index)
		{
			// True for indexes from topIndex to topIndex + CompleteViewableCount + 1; with top 3
			// and 4 full rows, 3 to 8.
			return (!(index < topIndex) && !(index > CompleteViewableCount + 1 + topIndex));
		}

		// calculates number of items completly visible
		private int CompleteViewableCount 
		{
			get
			{
				int extra;
				switch (borderStyle)
				{
					case BorderStyle.FixedSingle:
						extra = 2;
						break;
					case BorderStyle.Fixed3D:
						extra = 4;
						break;
					default:
						extra = 0;
						break;
				}
				// Whole rows that fit inside the border, truncated; Height 250 with Fixed3D gives
				// 246 / 60 = 4.
				return (int)((Height - extra)/itemHeight);
			}
		}		 

		// calculates number of items partially or completly visible
		private int DrawableCount 
		{
			get
			{
				// One more than the whole rows in the full height, so a partial bottom row is also
				// drawn; Height 250 gives 5.
				return (int)(Height/itemHeight) + 1;
			}
		}

		private bool ScrollIsNeeded(int index)
		{
			// True when the index lies above the top or below the last full row.
			return (index < vScroll.Value || index >= vScroll.Value + CompleteViewableCount);
		}

		/// <summary>
		/// Scrolls the least amount needed; with 4 full rows and Value 0, index 6 sets Value to 3
		/// so it becomes the last full row.
		/// </summary>
		private void EnsureVisible(int index)
		{
			if (index < vScroll.Value)
			{
				if (index < 0) index = 0;
				vScroll.Value = index;
			}
			else if (index >= vScroll.Value + CompleteViewableCount)
			{
				vScroll.Value = index - CompleteViewableCount + 1;
			}
		}

		/// <summary>
		/// Gets or sets the behaviour of mouse scroll wheel.
		/// </summary>
		public MouseWheelMode MouseWheelMode
		{
			get {return mouseWheelMode;}
			set {mouseWheelMode = value;}
		}

		/// <summary>
    /// Determines wether the MouseWheelMode property needs serialization or not.
		/// </summary>
		/// <returns>Wether the MouseWheelMode property needs serialization or not.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeMouseWheelMode()
		{
      // The designer finds ShouldSerialize and Reset methods by name; the default Scroll is not
      // written out, and Reset restores it.
      return (mouseWheelMode != MouseWheelMode.Scroll);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ResetMouseWheelMode()
		{
			mouseWheelMode = MouseWheelMode.Scroll;
		}

		/// <summary>
		/// Raises the mouse wheel event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			switch (mouseWheelMode)
			{
				case MouseWheelMode.Scroll:
					// One row per wheel event in either direction, subject to
					// VerticalScrollValue's range and focus checks.
					if (e.Delta >= 0) VerticalScrollValue--; 
					else VerticalScrollValue++;
					break;
				case MouseWheelMode.ChangeSelection:
					if (Enabled && selectableItems && items.Count > 0)
					{
						if (e.Delta >= 0)
						{
							// Going through SelectedIndex redraws the rows and raises
							// SelectedIndexChanged.
							if (SelectedIndex > 0) SelectedIndex--;
						}
						else
						{
							if (SelectedIndex < items.Count - 1) SelectedIndex++;
						}
					}
					break;
				case MouseWheelMode.Mouse:
					// A page setting (negative lines) scrolls a full view; the top stops at either end.
					int lines = SystemInformation.MouseWheelScrollLines < 0 ? CompleteViewableCount : SystemInformation.MouseWheelScrollLines;
					// Each 120 units of Delta is one notch; Delta -120 with 3 lines moves Value 2
					// to 5, clamped to 0 through Count - CompleteViewableCount.
					VerticalScrollValue = Math.Max(0, Math.Min(items.Count - CompleteViewableCount, VerticalScrollValue - e.Delta * lines / 120));
					break;
			}
			base.OnMouseWheel (e);
		}

		#endregion
		
		#region Dispose & InitializeComponent
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (vScroll != null)
				{
					vScroll.Dispose ();
					// vScroll is set to null so that OnMouseUp, which checks for null, skips its
					// item handling afterwards.
					vScroll = null;
				}

				if (bScreen != null) 
				{
					bScreen.Dispose();
				}
				if (gScr != null) 
				{
					gScr.Dispose();
				}
				if (firstLineStyleFont != null) 
				{
					firstLineStyleFont.Dispose();
				}
				if (nextLineStyleFont != null) 
				{
					nextLineStyleFont.Dispose();
				}

				// components holds the container created in InitializeComponent.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required design time variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for design time support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container ();
		}
		#endregion		
	}
}

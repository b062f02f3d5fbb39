/*
 * Paints a rounded, gradient-filled button that shows an optional image, the selected item's text
 * and a small arrow. When a left-button press is released over it, it opens a drop-down form below
 * itself. The mouse handlers share m_isMouseDown and m_isPressed to track the press.
 * m_showingDropDown keeps the box painted sunken until the form's Deactivate event or a new
 * selection clears it. Handlers on the items collection shift m_selectedIndex so it keeps pointing
 * at the same item. Selection goes through SelectedIndex, which raises SelectedIndexChanged, and
 * CommitSelectedIndex also raises SelectionChangeCommitted.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Summary description for ComboButton.
	/// </summary>
	public class ComboButton : UserControl
	{
		#region Component Designer generated code

		private void InitializeComponent()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint,            true);
			SetStyle(ControlStyles.DoubleBuffer,         true);

			BackColor = RalsanexColors.WindowBackground;
			Font      = new Font("Tahoma", 8F, FontStyle.Regular);
		}

		#endregion

		public ComboButton()
		{
			InitializeComponent();

			m_dropDownForm = new ComboButtonDropDownForm(this);
			m_items        = new TypedCollectionBase<ComboButton, ComboButtonItem>(this);

			// These are attached before any item can be added, so every insert, removal and clear
			// adjusts m_selectedIndex.
			m_items.ItemAddedAt += new TypedCollectionBaseEventHandler<ComboButtonItem>(m_items_ItemAddedAt);
			m_items.ItemRemovedAt += new TypedCollectionBaseEventHandler<ComboButtonItem>(m_items_ItemRemovedAt);
			m_items.ItemClear += new EventHandler(m_items_ItemClear);
			m_items.ItemClearing += new EventHandler(m_items_ItemClearing);
		}

		public Image Image
		{
			get
			{
				return m_image;
			}
			set
			{
				if (m_image != value)
				{
					m_image = value;
					Invalidate();
				}
			}
		}

		public TypedCollectionBase<ComboButton, ComboButtonItem> Items
		{
			get { return m_items; }
		}

		public int SelectedIndex
		{
			get
			{
				return m_selectedIndex;
			}
			set
			{
				// Valid values run from -1, meaning no selection, to Count-1, and -1 is accepted
				// even when the list is empty. With 3 items, 3 is rejected and -1 clears the
				// selection.
				if (value<-1 || value>=m_items.Count)
				{
					Guard.Throw(new ArgumentException("Index doesn't exist."));
				}
				// A new index clears the sunken state, raises SelectedIndexChanged and repaints.
				// Picking the already selected index raises nothing and only clears the drop-down
				// flag.
				if (m_selectedIndex != value)
				{
					m_selectedIndex = value;
					m_showingDropDown = false;
					OnSelectedIndexChanged(EventArgs.Empty);
					Invalidate();
				}
				else if (m_showingDropDown)
				{
					m_showingDropDown = false;
					Invalidate();
				}
			}
		}

		public ComboButtonItem SelectedItem
		{
			get
			{
				// Null is returned both when nothing is selected and when the stored index lies
				// outside the collection.
				bool validIndex = m_selectedIndex!=-1 && m_selectedIndex>=0 && m_selectedIndex<m_items.Count;
				if(validIndex)
					return m_items[m_selectedIndex];
				return null;
			}
			set
			{
				// A linear search by Equals, where the first matching item is selected through
				// SelectedIndex so validation and the change event apply. If nothing matches, the
				// selection stays as it was.
				int index = 0;
				foreach(ComboButtonItem item in m_items)
				{
					if(item.Equals(value))
					{
						SelectedIndex = index;
						return;
					}
					index++;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// DrawBox clears the whole surface, so the arrow, text and image must follow it, with
			// the image drawn last.
			base.OnPaint(e);
			DrawBox(e);
			DrawArrow(e);
			DrawText(e);
			DrawImage(e);
		}

		[CoverageExcludeAttribute]
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (Visible && Enabled && e.Button == MouseButtons.Left)
			{
				m_isMouseDown = true;
				m_isPressed = true;
			}
			base.OnMouseDown(e);
		}

		[CoverageExcludeAttribute]
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (Visible && Enabled && e.Button == MouseButtons.Left)
			{
				// The press is cleared when the pointer leaves the control and restored when it
				// returns, repainting only when the state changes.
				if (m_isMouseDown && m_isPressed && !ClientRectangle.Contains(e.X, e.Y))
				{
					m_isPressed = false;
					Invalidate();
				}
				else if (m_isMouseDown && !m_isPressed && ClientRectangle.Contains(e.X, e.Y))
				{
					m_isPressed = true;
					Invalidate();
				}
			}
			base.OnMouseMove(e);
		}

		/// <summary>
		/// The base method is not called, so Click is not raised for this control. Opening the
		/// drop-down is driven by OnMouseUp instead.
		/// </summary>
		[CoverageExcludeAttribute]
		protected override void OnClick(EventArgs e)
		{
		}

		[CoverageExcludeAttribute]
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// The form opens only after a tracked press that is still inside the control
			// (OnMouseMove restores m_isPressed on re-entry) and while no drop-down is open. Both
			// flags are reset on every release.
			if (m_isPressed && m_isMouseDown && !m_showingDropDown)
			{
				ShowDropDown();
			}

			m_isPressed = false;
			m_isMouseDown = false;
			Invalidate();

			base.OnMouseUp(e);
		}

		[CoverageExcludeAttribute]
		private void DrawImage(PaintEventArgs e)
		{
			if (Image == null)
			{
				return;
			}
			
			// The image is centred horizontally with its top 6 pixels down. For a 60-pixel-wide
			// control and a 16-pixel image, x = 30 - 8 = 22.
			int x = Width / 2 - Image.Width / 2;
			e.Graphics.DrawImage(Image, x, 6);
		}

		[CoverageExcludeAttribute]
		private void DrawText(PaintEventArgs e)
		{
			ComboButtonItem item = SelectedItem;
			if(item==null)
				return;

			//Draw the text right under the image
			SizeF size = e.Graphics.MeasureString(item.Text, Font);
			// The text is centred, with its bottom 13 pixels above the control's bottom edge to
			// leave room for the arrow. With Height 50 and a text height of 13, y = 37 - 13 = 24.
			float x = (Width-1)/2f - (size.Width/2);
			float y = (float)(Height-13) - size.Height;
			using (Brush brush = new SolidBrush(System.Drawing.Color.Black))
			{
				e.Graphics.DrawString(item.Text, Font, brush, x, y);
			}
		}

		[CoverageExcludeAttribute]
		private void DrawArrow(PaintEventArgs e)
		{
			// Builds a small downward triangle whose tip is 6 pixels above the bottom. For Width
			// 61 and Height 50, cx = 30 and the points are (30,44), (32,42) and (28,42).
			int width = Width - 1;

			int cx = width / 2;
			int cy = Height - 6;

			Point p1 = new Point(cx, cy);
			Point p2 = new Point(cx + 2, cy - 2);
			Point p3 = new Point(cx - 2, cy - 2);

			Point[] points = { p1, p2, p3 };

			using (Pen blackPen = new Pen(RalsanexColors.PanelBackColor))
			using (Brush brush = new SolidBrush(RalsanexColors.PanelBackColor))
			{
				e.Graphics.FillPolygon(brush, points);
				e.Graphics.DrawPolygon(blackPen, points);
			}
		}

		[CoverageExcludeAttribute]
		private void DrawBox(PaintEventArgs e)
		{
			//
			// Calcaulate the box params
			//
			Color backColor  = BackColor;
			Color lightColor;
			Color darkColor;

			Brush fillBrush;

			// While pressed or while the drop-down is open, the gradient is inverted. It starts
			// quarter-black at the top, is fully transparent from 20% to 80%, and ends half-white
			// at the bottom.
			if (m_isPressed || m_showingDropDown)
			{
				//
				// Draw the shadow top and right, and the light lower and left
				//
				lightColor = Color.FromArgb(63, Color.Black);
				darkColor  = Color.FromArgb(127, Color.White);

				ColorBlend colorBlend = new ColorBlend(4);
				colorBlend.Colors[0] = lightColor;
				colorBlend.Colors[1] = Color.FromArgb(0, backColor);
				colorBlend.Colors[2] = Color.FromArgb(0, backColor);
				colorBlend.Colors[3] = darkColor;
				colorBlend.Positions[0] = 0.0f;
				colorBlend.Positions[1] = 0.2F;
				colorBlend.Positions[2] = 0.8F;
				colorBlend.Positions[3] = 1.0f;

				LinearGradientBrush linearGradientBrush = new LinearGradientBrush(ClientRectangle, lightColor, darkColor, LinearGradientMode.Vertical);
				linearGradientBrush.InterpolationColors = colorBlend;
				fillBrush = linearGradientBrush;
			}
			else
			{
				//
				// Draw the light top and right, and the dark lower and left
				//
				lightColor = Color.FromArgb(127, Color.White);
				darkColor  = Color.FromArgb( 63, Color.Black);

				ColorBlend colorBlend = new ColorBlend(3);
				colorBlend.Colors[0] = lightColor;
				colorBlend.Colors[1] = Color.FromArgb(  0, backColor);
				colorBlend.Colors[2] = darkColor;
				colorBlend.Positions[0] = 0.0f;
				colorBlend.Positions[1] = 0.5f;
				colorBlend.Positions[2] = 1.0f;

				LinearGradientBrush linearGradientBrush = new LinearGradientBrush(ClientRectangle, lightColor, darkColor, LinearGradientMode.Vertical);
				linearGradientBrush.InterpolationColors = colorBlend;
				fillBrush = linearGradientBrush;
			}

			Pen outlinePen = new Pen(RalsanexColors.PanelBackColor, 1);

			//
			// Draw outline and fill the rectangle(with four corners round)
			//
			e.Graphics.Clear(Parent.BackColor);
			// The surface was just cleared with the parent's back colour so the area outside the
			// rounded corners matches it, which means Parent must be set whenever the control
			// paints.
			GraphicsHelper2D xg = new GraphicsHelper2D(e.Graphics);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (outlinePen)
			using (fillBrush)
			using (Brush bgBrush = new SolidBrush(backColor))
			{
				// The solid back colour goes first so the semi-transparent gradient blends over
				// it, and the outline goes last. Width-1 and Height-1 keep the outline's right and
				// bottom edges inside the client area.
				xg.FillRoundRectangle(bgBrush,   0, 0, this.Width - 1, this.Height - 1, 3);
				xg.FillRoundRectangle(fillBrush, 0, 0, this.Width - 1, this.Height - 1, 3);
				xg.DrawRoundRectangle(outlinePen,0, 0, this.Width - 1, this.Height - 1, 3);

				SizeF textSize = e.Graphics.MeasureString(Text, Font);
			}
			e.Graphics.SmoothingMode = SmoothingMode.Default;
		}

		#region Private Members

		private Image m_image;

		/// <summary>
		/// m_isPressed means the left button is held over the control, and m_isMouseDown means the
		/// press began on it. m_showingDropDown means the drop-down is open and the box paints
		/// sunken.
		/// </summary>
		private bool m_isPressed;
		private bool m_isMouseDown;
		private bool m_showingDropDown;

		private readonly ComboButtonDropDownForm m_dropDownForm;
		private readonly TypedCollectionBase<ComboButton, ComboButtonItem> m_items;
		private int m_selectedIndex = -1;

		private EventHandler SelectedIndexChangedEvent;
		private EventHandler SelectionChangeCommittedEvent;

		#endregion

		#region Public and Internal Methods

		/// <summary>
		/// The assignment goes through SelectedIndex, so validation applies and
		/// SelectedIndexChanged fires only on a real change. SelectionChangeCommitted is then
		/// raised every time, even when the index did not change.
		/// </summary>
		internal void CommitSelectedIndex(int selectedIndex)
		{
			SelectedIndex = selectedIndex;
			OnSelectionChangeCommitted(EventArgs.Empty);
		}

		#endregion

		#region Events
		public event EventHandler SelectedIndexChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				SelectedIndexChangedEvent += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				SelectedIndexChangedEvent -= value;
			}
		}
		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedIndexChangedEvent != null)
			{
				SelectedIndexChangedEvent(this, e);
			}
		}
		public event EventHandler SelectionChangeCommitted
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				SelectionChangeCommittedEvent += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				SelectionChangeCommittedEvent -= value;
			}
		}
		protected virtual void OnSelectionChangeCommitted(EventArgs e)
		{
			if (SelectionChangeCommittedEvent != null)
			{
				SelectionChangeCommittedEvent(this, e);
			}
		}
		private void m_items_ItemClear(object sender, EventArgs e)
		{
			// Clearing resets the selection without raising SelectedIndexChanged.
			m_selectedIndex = -1;
			Invalidate();
		}
		private void m_items_ItemClearing(object sender, EventArgs e)
		{
		}
		private void m_items_ItemRemovedAt(object sender, TypedCollectionBaseItemArgs<ComboButtonItem> args)
		{
			// This keeps the index on the same item without raising SelectedIndexChanged. With
			// item 3 selected, removing index 1 makes it 2, removing index 3 sets it to -1, and
			// removing index 5 leaves it at 3.
			if (args.Index == m_selectedIndex)
			{
				m_selectedIndex = -1;
			}
			else if (args.Index < m_selectedIndex)
			{
				m_selectedIndex--;
			}
			Invalidate();
		}
		private void m_items_ItemAddedAt(object sender, TypedCollectionBaseItemArgs<ComboButtonItem> args)
		{
			// An insert at or before the selected position shifts it up, so with 2 selected,
			// inserting at 2 makes it 3, which is still the same item. With no selection, -1 never
			// passes the test and stays -1.
			if (args.Index <= m_selectedIndex)
			{
				m_selectedIndex++;
			}
			Invalidate();
		}
		#endregion

		#region Non-Public Methods
		[CoverageExcludeAttribute]
		private void ShowDropDown()
		{
			if (Parent == null)
			{
				throw new NullReferenceException("The parent of this combobox has not been specified!");
			}

			//
			// Calculate the position of the drop down
			//
			System.Drawing.Size dropDownSize = m_dropDownForm.GetDropDownSize();
			int width = dropDownSize.Width;
			int height = dropDownSize.Height;
			// The form is placed one pixel above the control's bottom edge so it overlaps the
			// outline. A control at screen point (100, 200) with height 40 opens the form at (100,
			// 239).
			System.Drawing.Point screenPoint = PointToScreen(new Point(0, 0));
			Point petPoint = new Point(screenPoint.X, screenPoint.Y+Bounds.Height-1);

			m_dropDownForm.Show();
			m_dropDownForm.Bounds = new Rectangle(petPoint.X, petPoint.Y, width, height);
			// The handler removes itself, so each opening adds one subscription that is dropped on
			// the next deactivation.
			m_dropDownForm.Deactivate += new EventHandler(m_dropDown_Deactivate);
			m_showingDropDown = true;

		}

		[CoverageExcludeAttribute]
		private void HideDropDown()
		{
			m_dropDownForm.Deactivate -= new EventHandler(m_dropDown_Deactivate);
			m_dropDownForm.Hide();
			m_showingDropDown = false;
			if (Parent == null)
			{
				throw new NullReferenceException("The parent of this combobox has not been specified!");
			}
		}

		[CoverageExcludeAttribute]
		private void m_dropDown_Deactivate(object sender, System.EventArgs e)
		{
			// This runs when the drop-down form loses activation, for example on a click
			// elsewhere. It unsubscribes itself and repaints the box raised.
			m_dropDownForm.Deactivate -= new EventHandler(m_dropDown_Deactivate);
			m_showingDropDown = false;
			Invalidate();
		}

		#endregion
	}
}

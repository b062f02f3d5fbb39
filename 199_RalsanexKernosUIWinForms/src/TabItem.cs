/*
 * A single tab in a TabBar that draws itself completely. It first paints the parent's background
 * and contents under its own area. It then draws a gradient or flat fill, a border, an optional
 * dotted focus rectangle and the text. Colors come from its TabStyle where one is specified, and
 * from the owning bar's color properties otherwise. A left click that starts and ends on the tab,
 * or Space or Enter while it has focus, selects it through the bar. Disabling the selected tab
 * clears the bar's selection. The tab must sit inside a TabBar, because painting casts Parent to
 * one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Ralsanex.Kernos.AppModel;
using System.Drawing.Printing;

namespace Ralsanex.Kernos.UI.WinForms
{
	public class TabItem : Control,
		ITypedCollectionBaseItem<TabBar>
	{
		/// <summary>
		/// The owning bar, kept in step with Parent by OnParentChanged and by the collection
		/// interface setter.
		/// </summary>
		private TabBar _tabBar;
		/// <summary>
		/// True from a left press on an enabled tab until release or leave. It drives the pressed
		/// look and gates selection on release.
		/// </summary>
		private bool _isMouseDown = false;
		private TabStyle _tabStyle;
		private int _viewID;
		private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;


        public TabItem()
		{
			BackColor = RalsanexColors.PanelBack;
			// The style has to be applied before the transparent color is assigned, because
			// WinForms rejects Color.Transparent otherwise.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			UpdateStyles();
			BackColor = Color.Transparent;
			Font = RalsanexFonts.CreateDefault();
			DoubleBuffered = true;
		}

		/// <summary>
		/// The key that TabBar.SelectedViewID uses to look up tabs.
		/// </summary>
		public int ViewID
		{
			get { return _viewID;}
			set { _viewID = value;}
		}

		public ContentAlignment TextAlign
		{
			get {return _textAlign;}
			set
			{
				if(_textAlign != value)
				{
					_textAlign = value;
					Invalidate();
				}
			}
		}

		TabBar ITypedCollectionBaseItem<TabBar>.ParentItem
		{
			get { return _tabBar; }
			set
			{
				if (_tabBar != value)
				{
					_tabBar = value;
				}
			}
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// A parent that is neither null nor a TabBar makes this cast throw.
			if (_tabBar != Parent)
				_tabBar = (TabBar)Parent;
		}

		public TabStyle TabStyle
		{
			get { return _tabStyle; }
			set
			{
				if (_tabStyle != value)
				{
					_tabStyle = value;
					Invalidate();
				}
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Without Alt, these key codes count as input keys so they reach the key handlers.
			// Masking with KeyCode means Shift or Ctrl combinations still qualify.
			if((keyData & Keys.Alt) != Keys.Alt) 
			{
				switch(keyData & Keys.KeyCode)
				{
					case Keys.LButton:
					case Keys.RButton:
					case Keys.Up:
					case Keys.Down:
						return true;
				}

			}
			return base.IsInputKey(keyData);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			// Width depends on the text, so this tab and every later one are laid out again.
			RecalculateItemsSize();
			Invalidate();
		}

		protected override void OnEnabledChanged(
			EventArgs e)
		{
			base.OnEnabledChanged (e);
			TabBar parent = (Parent as TabBar);
			// Disabling the tab that is currently selected clears the bar's selection.
			if (!Enabled && (parent != null) && (parent.SelectedItem == this))
			{
				parent.SelectedIndex = -1;
			}
		}


		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The tab is selected only if the press began on it and the release is inside it,
				// as with a button click.
				if (_isMouseDown && ClientRectangle.Contains(e.Location))
					SelectTab();
				if (_isMouseDown)
				{
					_isMouseDown = false;
					Invalidate();
				}
			}
			base.OnMouseUp(e);
		}

		private void SelectTab()
		{
			// The flag makes the bar raise SelectedChangeCommitted. It is reset right afterwards
			// so that code-driven changes do not raise it.
			_tabBar.UserIndexChange = true;
			_tabBar.SelectedItem = this;
			_tabBar.UserIndexChange = false;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Leaving cancels the press, so returning and releasing later does not select the tab.
			if (_isMouseDown)
			{
				_isMouseDown = false;
				Invalidate();
			}
			base.OnMouseLeave(e);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			DrawTabStyleTabButton(e.Graphics);
		}
		
		private void DrawParentBackground(Graphics g)
		{
			// Shifts the origin by the tab's location so the parent paints in its own coordinates,
			// which yields the strip behind this tab. The container restores the graphics state
			// afterwards.
			GraphicsContainer container = g.BeginContainer();

			Rectangle rect = Bounds;
			g.TranslateTransform(-Left, -Top);

			PaintEventArgs e = new PaintEventArgs(g, rect);
			InvokePaintBackground(Parent, e);
			InvokePaint(Parent, e);
			g.ResetTransform();

			g.EndContainer(container);
		}

		#region Tab Styles Drawing
		
		private void DrawTabStyleTabButton(Graphics g)
		{
			TabBar bar = (TabBar)Parent;
			int index = bar.Items.IndexOf(this);
			bool isSelected = (index == bar.SelectedIndex);

			DrawParentBackground(g);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			
			Color tabColor1 = Color.Transparent, tabColor2 = Color.Transparent;

			// The default blend shows the first color over the top 45% and the second color from
			// 55% down, with a short transition between them.
			Blend blend = new Blend();
			blend.Positions = TabStyle.GetSpecifiedTabColorGradientPositions(TabStyle) ??
				new[] { 0.0f, 0.45f, 0.55f, 1f };
			blend.Factors =
				TabStyle.GetSpecifiedTabColorGradientFactors(TabStyle) ??
				new[] { 0.0f, 0.0f, 1f, 1f };

			Brush brush;
			Pen borderPen;

			if (Enabled)
			{
				if (isSelected)
				{
					// For a selected tab, a style color, when present, is used for both ends,
					// which makes the fill flat. The eight-step blend below replaces any blend
					// from the style.
					tabColor1 =
						TabStyle.GetSpecifiedTabColor(TabStyle) ??
						bar.ButtonSelectedBackColor2;
					tabColor2 =
						TabStyle.GetSpecifiedTabColor(TabStyle) ??
						bar.ButtonSelectedBackColor;
					blend.Positions = new[] {
						0.0f, 0.2f, 0.4f, 0.45f, 0.55f, 0.6f, 0.8f, 1f };
					blend.Factors = new[] {
						0f, 0.2f, 0.2f, 0.3f, 0.7f, 0.8f, 0.8f, 1.0f };
				}
				else if(_isMouseDown)
				{
					// The pressed look is a flat fill of a single color.
					tabColor1 = 
						TabStyle.GetSpecifiedTabColor(TabStyle) ??
						bar.ButtonBackColor;
					tabColor2 =
						TabStyle.GetSpecifiedTabColor(TabStyle) ??
						bar.ButtonBackColor;
				}
				else
				{
					tabColor1 = 
						TabStyle.GetSpecifiedTabColor(TabStyle) ??
						bar.ButtonBackColor;						
					// The normal look darkens the second color, using 25 as the amount passed to
					// GraphicsHelper2D.
					tabColor2 =
						GraphicsHelper2D.DarkenColor(
							TabStyle.GetSpecifiedTabColor(TabStyle) ??
							bar.ButtonBackColor,
							25
						);
				}

				// The colors are swapped unless the style asks for inversion, so by default the
				// second color is drawn at the top of the vertical gradient.
				if (!TabStyle.GetInvertTabGradientColors(TabStyle))
				{
					Color temp = tabColor1;
					tabColor1 = tabColor2;
					tabColor2 = temp;
				}

				brush = new LinearGradientBrush(ClientRectangle, tabColor1,
					tabColor2, LinearGradientMode.Vertical);
				((LinearGradientBrush)brush).Blend = blend;

			}
			else
			{
				// Disabled tabs get a flat fill.
				brush = new SolidBrush(TabStyle.GetSpecifiedTabColor(TabStyle) ?? BackColor);
			}

			Color tempBorderColor;
			if (!isSelected)
				tempBorderColor =
					TabStyle.GetSpecifiedTabBorderColor(TabStyle) ??
					bar.BorderColor;
			else
				tempBorderColor =
					TabStyle.GetSpecifiedSelectedTabBorderColor(TabStyle) ??
					RalsanexColors.WorkspaceBorder;
			borderPen = new Pen(tempBorderColor);

			g.SmoothingMode = SmoothingMode.Default;

			// The fill is inset one pixel on the left, top and right, and the selected tab's fill
			// runs one pixel lower.
			Rectangle rect = new Rectangle(
				ClientRectangle.X + 1, ClientRectangle.Y + 1,
				ClientRectangle.Width - 2,
				(isSelected) ? ClientRectangle.Height - 1 : ClientRectangle.Height - 2 );

			g.FillRectangle(brush, rect);
			
			// With square corners, an open outline runs down the left, across the top and down the
			// right, leaving the bottom undrawn.
			if (TabStyle.GetDrawSquareCorners(TabStyle))
			{
				Point[] borderPoints = new Point[] {
					new Point(rect.Left - 1, rect.Bottom - 1),
					new Point(rect.Left - 1, rect.Top),
					new Point(rect.Right, rect.Top),
					new Point(rect.Right, rect.Bottom - 1) };
					
				g.DrawLines(borderPen, borderPoints);
			}
			else
			{
				// With rounded corners, the top edge and the sides stop short of the corners, and
				// two short diagonals close them.
				g.DrawLine(borderPen,
					ClientRectangle.X + 3, ClientRectangle.Y,
					ClientRectangle.Right - 4, ClientRectangle.Y);
				g.DrawLine(borderPen,
					ClientRectangle.Right - 1, ClientRectangle.Y + 3,
					ClientRectangle.Right - 1, ClientRectangle.Bottom - 1);
				g.DrawLine(borderPen,
					ClientRectangle.X, ClientRectangle.Y + 3,
					ClientRectangle.X, ClientRectangle.Bottom - 1);
					
				g.DrawLine(borderPen,
					ClientRectangle.X, ClientRectangle.Y + 2,
					ClientRectangle.X + 2, ClientRectangle.Y);
				g.DrawLine(borderPen,
					ClientRectangle.Right - 1, ClientRectangle.Y + 2,
					ClientRectangle.Right - 3, ClientRectangle.Y);
			}
				
			Rectangle focusRect = new Rectangle(
				ClientRectangle.X + 3,
				ClientRectangle.Y + 3,
				ClientRectangle.Width - 7,
				ClientRectangle.Height - 4);

			brush.Dispose();
			borderPen.Dispose();
			// The focus rectangle is dotted, drawn in the same color as the text and inset 3
			// pixels.
			if (Focused)
			{
				Color tempDashColor;
				if (!isSelected)
					tempDashColor = 
						TabStyle.GetSpecifiedTabForeColor(TabStyle) ??
						bar.ForeColor;
				else
					tempDashColor = 
						TabStyle.GetSpecifiedTabSelectedForeColor(TabStyle) ??
						bar.SelectedForeColor;

				using (Pen dashPen = new Pen(tempDashColor))
				{
					g.SmoothingMode = SmoothingMode.Default;
					dashPen.DashStyle = DashStyle.Dot;
					g.DrawRectangle(dashPen, focusRect.X, focusRect.Y,
						focusRect.Width, focusRect.Height - 1);
					g.SmoothingMode = SmoothingMode.AntiAlias;
				}
			}

			Color tempTextColor;
			if (!isSelected)
				tempTextColor =
					TabStyle.GetSpecifiedTabForeColor(TabStyle) ??
					bar.ForeColor;
			else
				tempTextColor =
					TabStyle.GetSpecifiedTabSelectedForeColor(TabStyle) ??
					bar.SelectedForeColor;
			
			Color textColor = tempTextColor;
			// The disabled text color overrides both the normal and the selected colors.
			if (!Enabled)
				textColor =
					TabStyle.GetSpecifiedTabDisabledForeColor(TabStyle) ??
					RalsanexColors.DisabledText;
				
			ControlPainter.DrawMultilineText(g, ClientRectangle,
				Text, _textAlign, Font, textColor,
				new Margins(3, 3, 3, 3));
		}

		#endregion

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only enabled tabs take a press. Focusing here lets Space or Enter select the tab
			// afterwards.
			if (Enabled && e.Button == MouseButtons.Left)
			{
				_isMouseDown = true;
				Focus();
				Invalidate();
			}
			base.OnMouseDown(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Space or Enter selects the focused tab as a user change.
			if (e.KeyCode == Keys.Space ||
				e.KeyCode == Keys.Return)
			{
				SelectTab();
			}
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}

		/// <summary>
		/// This override is empty and does not call base, so container auto-scaling does not change
		/// the tab.
		/// </summary>
		protected override void ScaleControl(SizeF factor,
			BoundsSpecified specified)
		{
		}

		private void RecalculateItemsSize()
		{
			// There is nothing to lay out until the tab belongs to a bar.
			if (_tabBar != null)
				_tabBar.RecalculateBoundsFromIndex(_tabBar.Items.IndexOf(this));
		}
	}
}

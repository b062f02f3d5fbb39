/*
 * Draws a TabControl entirely in OnPaint, with rounded, gradient-shaded tabs for Normal appearance
 * and flat rectangles for Buttons and FlatButtons. OnPaint hands off to DrawStandardTabs or
 * DrawButtonTabs, which walk every tab and pass its rectangle to DrawTab or DrawButton. Afterwards
 * OnPaint moves the native up-down scroller to the right end of the tab strip. The mouse wheel
 * drives that same up-down by sending it synthetic left-button clicks. The Left and Right arrow
 * keys move hoverSel, a highlighted tab index that only the button drawing path reads and that
 * OnLostFocus resets to -1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	public class XTab : TabControl
	{
		/// <summary>
		/// Win32 calls used to find the tab strip's up-down child window, read its size, move it
		/// and send mouse messages to it.
		/// </summary>
		[DllImport("user32", EntryPoint="MoveWindow")]
		private static extern int MoveWindow(IntPtr hwnd, int x, int y, int nWidth, int nHeight, bool bRepaint);
		
		[DllImport("user32", EntryPoint="GetParent")]
		private static extern IntPtr GetParent(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessage(IntPtr WindowHandler,int WM_USER,int data,int id);

		[DllImport("user32", EntryPoint="GetWindowRect")]
		private static extern bool GetWindowRect(IntPtr hwnd, ref RECT lpRect);
		
		/// <summary>
		/// Matches the Win32 RECT layout filled by GetWindowRect in screen coordinates, so the
		/// field order must stay left, top, right, bottom.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct RECT { 
			public int left; 
			public int top; 
			public int right; 
			public int bottom; 
		} 
		
		[DllImport("user32", EntryPoint="FindWindowEx")]
		private static extern IntPtr FindWindowEx(IntPtr hwndParent,IntPtr hwndChildAfter,string ClassName,string WindowName);


		/// <summary>
		/// Left-button message codes that OnMouseWheel sends to the up-down to fake a click.
		/// </summary>
		private const int WM_LBUTTONDOWN = 0x201;
		private const int WM_LBUTTONUP = 0x202;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Fill colour for the selected tab; the draw loops give unselected tabs
		/// SystemColors.Control.
		/// </summary>
		private Color m_SelColor = SystemColors.Control;
		private bool enableMouseWheel = true;
		/// <summary>
		/// Index of the keyboard-highlighted tab, or -1 for none. OnKeyDown sets it, OnLostFocus
		/// clears it, and it is read only when drawing button-style tabs.
		/// </summary>
		private int hoverSel = -1;
		
		public XTab()
		{
			InitializeComponent();

			// UserPaint hands all drawing to OnPaint. AllPaintingInWmPaint with DoubleBuffer
			// paints off-screen in one pass, and ResizeRedraw repaints the whole control when its
			// size changes.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// DESIGNER
		///////////
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		// DRAW	
		/////////
		protected override void OnPaint(PaintEventArgs pe)
		{
			// Buttons and FlatButtons share one drawing path; DrawButton itself checks for
			// FlatButtons to add separators.
			switch (Appearance)
			{
				case TabAppearance.Buttons:
					DrawButtonTabs(pe);
					break;
				case TabAppearance.FlatButtons:
					DrawButtonTabs(pe);
					break;
				case TabAppearance.Normal:
					DrawStandardTabs(pe);
					break;
			}
			
			//positionnement du UpDown
			IntPtr hwndUD = FindWindowEx(this.Handle, IntPtr.Zero, "msctls_updown32", "");
			
			// When the control has its own up-down child, it is repositioned on every paint.
			if(hwndUD!=IntPtr.Zero && GetParent(hwndUD)==this.Handle)
			{
				RECT rectUD = new RECT();
				RECT rectTab = new RECT();

				GetWindowRect(hwndUD, ref rectUD);
				GetWindowRect(this.Handle, ref rectTab);
				
				// API_Y is passed as the x position and API_X as the y position, so the scroller
				// sits 1 px from the top, two item-heights wide and flush right. With
				// ItemSize.Height 18 and a 300 px client width it becomes 36 x 19 at (264, 1).
				int API_X = 1;
				int API_Width = 2 * this.ItemSize.Height;
				int API_Height = this.ItemSize.Height + 1;
				int API_Y = this.ClientRectangle.Width - API_Width;

				MoveWindow(hwndUD, API_Y, API_X, API_Width, API_Height, true);
			}
		}// OnPaint
		
		/// <summary>
		/// Paints one Normal-style tab into an off-screen bitmap laid out as a top tab, then flips
		/// or rotates that bitmap for the current Alignment and copies it to TabRect. For Left and
		/// Right alignment the bitmap swaps width and height, so the 270 or 90 degree rotation fits
		/// it into the tall, narrow TabRect.
		/// </summary>
		private void DrawTab(Boolean Selected, Color TabColor, Rectangle TabRect, Graphics g, TabPage oTab)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// Unselected tabs are inset 2 px at the top and right so the selected one stands
			// taller; an 80 px wide unselected tab has its top edge at y = 2 and its right edge at
			// x = 80 - 1 - 2 = 77.
			int Shrink = Selected ? 0 : 2;
			Rectangle rc;
			if (this.Alignment == TabAlignment.Top || this.Alignment == TabAlignment.Bottom)
				rc = new Rectangle(0, 0, TabRect.Width, TabRect.Height);
			else
				rc = new Rectangle(0, 0, TabRect.Height, TabRect.Width);

			Bitmap TextImage = new Bitmap(rc.Width, rc.Height);
			Graphics bmpGraphics = Graphics.FromImage(TextImage);
			bmpGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			
			// Outline with 5 px rounded top corners (10 x 10 arcs) and a straight bottom; it
			// becomes the clip for the fills below.
			GraphicsPath shape = new GraphicsPath();
			shape.AddLine(0, rc.Height - 1, 0, 5 + Shrink);
			shape.AddArc(0, Shrink, 10, 10, 180, 90);
			shape.AddLine(6, Shrink, rc.Width - 6 - Shrink, Shrink);
			shape.AddArc(rc.Width - 11 - Shrink, Shrink, 10, 10, 270, 90);
			shape.AddLine(rc.Width - 1 - Shrink, 5 + Shrink, rc.Width - 1 - Shrink, rc.Height - 1);
			shape.AddLine(0, rc.Height - 1, rc.Width - 1 - Shrink, rc.Height - 1);
			shape.CloseFigure();
			Region rg = new Region(shape);

			bmpGraphics.Clip = rg;
			Brush b = new SolidBrush(TabColor);
			bmpGraphics.FillRectangle(b, new Rectangle(0, 0, rc.Width, rc.Height));
			
			// The gradients are added only when enabled: a white band fading out over the top 10
			// px, then a wash fading in to alpha 180 from y = 10 to the bottom.
			if (Enabled)
			{
				b.Dispose();
				b = new LinearGradientBrush(new Rectangle(0, 0, rc.Width, 11), Color.FromArgb(255, SystemColors.ControlLightLight), Color.FromArgb(0, SystemColors.ControlLightLight), 90);
				bmpGraphics.FillRectangle(b, new Rectangle(0, 1, rc.Width, 10));
				b.Dispose();
				b = new LinearGradientBrush(new Rectangle(0, 9, rc.Width, rc.Height - 9), Color.FromArgb(0, SystemColors.ControlLightLight), Color.FromArgb(180, SystemColors.ControlLightLight), 90);
				bmpGraphics.FillRectangle(b, new Rectangle(0, 10, rc.Width, rc.Height - 10));
			}
			// The clip is widened to the whole bitmap so the outline, which lies on the shape's
			// edge, is not cut off.
			using (Region clipAll = new Region(new Rectangle(0, 0, rc.Width, rc.Height)))
				bmpGraphics.Clip = clipAll;
			// The bottom row is first painted in the control colour, so a selected tab shows no
			// line there and joins its page, while unselected tabs get a dark bottom line below.
			Pen p = new Pen(SystemBrushes.Control, 1);
			bmpGraphics.DrawLine(p, 0, rc.Height - 1, rc.Width - 1, rc.Height - 1);
			p.Dispose();
			p = new Pen(SystemBrushes.ControlDarkDark, 1);
			bmpGraphics.DrawLine(p, new Point(0, rc.Height - 1), new Point(0, 5 + Shrink));
			bmpGraphics.DrawArc(p, new Rectangle(0, Shrink, 10, 10), 180, 90);
			bmpGraphics.DrawLine(p, 5, Shrink, rc.Width - 6 - Shrink, Shrink);
			bmpGraphics.DrawArc(p, new Rectangle(rc.Width - 11 - Shrink, Shrink, 10, 10), 270, 90);
			bmpGraphics.DrawLine(p, rc.Width - 1 - Shrink, 5 + Shrink, rc.Width - 1 - Shrink, rc.Height - 1);
			if (!Selected)
				bmpGraphics.DrawLine(p, 0, rc.Height - 1, rc.Width - 1, rc.Height - 1);

			// The flip for Bottom happens before the caption is drawn, so the shape is mirrored
			// but the text stays upright.
			if (this.Alignment == TabAlignment.Bottom)
				TextImage.RotateFlip(RotateFlipType.RotateNoneFlipY);

			StringFormat drawFormat = new StringFormat();
			drawFormat.Alignment = StringAlignment.Center;
			drawFormat.LineAlignment = StringAlignment.Center;
			drawFormat.FormatFlags = StringFormatFlags.NoWrap;
			RectangleF rect = new RectangleF(rc.X, rc.Y + Shrink, rc.Width - Shrink, rc.Height - Shrink);
			
			// With an image, the text rectangle starts after the image width and the image is
			// drawn 5 px from the left, centred in the shrunk height: height 20, Shrink 2 and
			// image 16 give y = (20 - 2) / 2 - 16 / 2 + 2 = 3.
			if (ImageList != null)
				if (oTab.ImageIndex >= 0)
				{
					Image tabImage = ImageList.Images[oTab.ImageIndex];
					rect = new RectangleF(rc.X + tabImage.Width, rc.Y + Shrink, rc.Width - Shrink - tabImage.Width, rc.Height - Shrink);
					bmpGraphics.DrawImageUnscaled(tabImage, 5, (rc.Height - Shrink) / 2 - tabImage.Height / 2 + Shrink);
					tabImage.Dispose();
				}

			bmpGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			b.Dispose();

			if (Enabled)
				b = new SolidBrush(oTab.ForeColor);
			else
				b = new SolidBrush(SystemColors.ControlDark);

			bmpGraphics.DrawString(oTab.Text, oTab.Font, b, rect, drawFormat);

			// Rotation happens after the caption is drawn, so on Left and Right tabs the text runs
			// along the tab.
			switch (this.Alignment)
			{
				case TabAlignment.Left:
					TextImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
					break;
				case TabAlignment.Right:
					TextImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
					break;
			}
			g.DrawImageUnscaled(TextImage, TabRect.X, TabRect.Y, TabRect.Width, TabRect.Height);
			
			//Draw FocusRectangle
			if (this.Focused && this.ShowFocusCues)
			{
				// The focus rectangle is drawn on the control's Graphics rather than the bitmap,
				// inset 3 px sideways and 4 px vertically.
				if (Selected)
				{
					Rectangle focusRectangle = new Rectangle(TabRect.X + 3, TabRect.Y + 4, TabRect.Width - 6, TabRect.Height - 8);
					ControlPaint.DrawFocusRectangle(g, focusRectangle);
				}
			}

			b.Dispose();
			drawFormat.Dispose();
			bmpGraphics.Dispose();
			p.Dispose();
			TextImage.Dispose();
			rg.Dispose();
			shape.Dispose();
		}
		
		/// <summary>
		/// Draws one button-style tab directly on the control's Graphics. Only the selected tab
		/// gets a fill, in a colour GraphicShared.HlsTransform derives from TabColor, plus a
		/// TabColor border. When HoverDraw is set, the tab is outlined in a colour derived the same
		/// way from SelectedTabColor.
		/// </summary>
		private void DrawButton(Boolean Selected, Color TabColor, Rectangle TabRect, Graphics g, TabPage oTab, Boolean HoverDraw)
		{
			Brush b = new SolidBrush(GraphicShared.HlsTransform(TabColor, 0.7f, -0.57f));
			if (Selected)
			{
				g.FillRectangle(b, TabRect);
				using (Pen border = new Pen(TabColor, 1))
					g.DrawRectangle(border, TabRect);
			}

			if (this.Appearance == TabAppearance.FlatButtons)
			{
				g.DrawLine(SystemPens.ControlDark, TabRect.X + TabRect.Width + 5, TabRect.Y, TabRect.X + TabRect.Width + 5, TabRect.Y + TabRect.Height);
				g.DrawLine(SystemPens.ControlLightLight, TabRect.X + TabRect.Width + 6, TabRect.Y, TabRect.X + TabRect.Width + 6, TabRect.Y + TabRect.Height);
			}

			StringFormat drawFormat = new StringFormat();
			drawFormat.Alignment = StringAlignment.Center;
			drawFormat.LineAlignment = StringAlignment.Center;			
			drawFormat.FormatFlags = StringFormatFlags.NoWrap;
			RectangleF rect = new RectangleF(TabRect.X, TabRect.Y, TabRect.Width, TabRect.Height);
			
			// The image sits 2 px from the left and is vertically centred, and the text rectangle
			// shifts right by the image width so the centred caption clears it.
			if (ImageList != null)
				if (oTab.ImageIndex >= 0)
				{
					Image tabImage = ImageList.Images[oTab.ImageIndex];
					rect = new RectangleF(TabRect.X + tabImage.Width, TabRect.Y, TabRect.Width - tabImage.Width, TabRect.Height);
					g.DrawImageUnscaled(tabImage, TabRect.X + 2, TabRect.Y + TabRect.Height / 2 - tabImage.Height / 2);
					tabImage.Dispose();
				}
			
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			b.Dispose();
			
			if (Enabled)
				b = new SolidBrush(oTab.ForeColor);
			else
				b = new SolidBrush(SystemColors.ControlDark);
			
			g.DrawString(oTab.Text, oTab.Font, b, rect, drawFormat);

			//Draw FocusRectangle
			if (this.Focused && this.ShowFocusCues)
			{
				if (Selected)
				{
					Rectangle focusRectangle = new Rectangle(TabRect.X + 3, TabRect.Y + 3, TabRect.Width - 6, TabRect.Height - 6);
					ControlPaint.DrawFocusRectangle(g, focusRectangle);
				}
			}

			//Hover
			if (HoverDraw)
				using (Pen hoverPen = new Pen(GraphicShared.HlsTransform(SelectedTabColor, 0.7f, -0.57f), 1))
					g.DrawRectangle(hoverPen, TabRect);
						
			drawFormat.Dispose();
			b.Dispose();
		}
		
		/// <summary>
		/// Clears the control, frames the page area, then draws every tab with DrawTab. Any
		/// exception is caught and dropped, so a failure ends that paint with the remaining tabs
		/// undrawn.
		/// </summary>
		private void DrawStandardTabs(PaintEventArgs pe)
		{
			try
			{
				pe.Graphics.Clear(SystemColors.Control);
				Rectangle DispRect = new Rectangle(this.DisplayRectangle.Location, this.DisplayRectangle.Size);
				// The frame lies 3 px outside DisplayRectangle on each side, and is 1 px shorter
				// for Bottom or 1 px narrower for Right.
				DispRect.Inflate(new Size(3, 3));
				switch (this.Alignment)
				{
					case TabAlignment.Top:
						pe.Graphics.DrawRectangle(SystemPens.ControlDarkDark, DispRect);
						break;
					case TabAlignment.Bottom:
						DispRect.Height -= 1;
						pe.Graphics.DrawRectangle(SystemPens.ControlDarkDark, DispRect);
						break;
					case TabAlignment.Left:
						pe.Graphics.DrawRectangle(SystemPens.ControlDarkDark, DispRect);
						break;
					case TabAlignment.Right:
						DispRect.Width -= 1;
						pe.Graphics.DrawRectangle(SystemPens.ControlDarkDark, DispRect);
						break;
				}
				// The count comes from Controls while pages come from TabPages, so the loop
				// expects every child control to be a tab page.
				for ( int i = 0 ; i < this.Controls.Count; i++)
				{
					Rectangle TabRect = this.GetTabRect(i);
					bool Selected = this.SelectedIndex == i ? true : false;
					Color tabColor = Selected ? m_SelColor : SystemColors.Control;
					this.DrawTab(Selected, tabColor, TabRect, pe.Graphics, this.TabPages[i]);
				}
			}
			catch (Exception) {}
		}// DrawStandardTabs
		
		/// <summary>
		/// Draws each tab through DrawButton without clearing the background first, flagging the
		/// tab whose index equals hoverSel. Exceptions are swallowed as in DrawStandardTabs.
		/// </summary>
		private void DrawButtonTabs(PaintEventArgs pe)
		{
			try
			{
				for ( int i = 0 ; i < this.Controls.Count; i++)
				{
					Rectangle TabRect = this.GetTabRect(i);
					bool Selected = this.SelectedIndex == i ? true : false;
					Color tabColor = Selected ? m_SelColor : SystemColors.Control;
					bool HoverDraw = i == this.hoverSel ? true : false;
					this.DrawButton(Selected, tabColor, TabRect, pe.Graphics, this.TabPages[i], HoverDraw);
				}
			}
			catch (Exception) {}
		}
		
		// PROPERTIES	
		/////////////////
		[Category("Appearance"), Description("Gets or sets the selected tab color. It is recommanded to use a light color.")]
		public Color SelectedTabColor		{ get{return m_SelColor;} set{m_SelColor = value; Invalidate();} }

		/// <summary>
		/// Only OnMouseWheel reads this flag, so changing it needs no repaint.
		/// </summary>
		[DefaultValue(true),Description("Indicates whether the MouseWheel event changes the selected tab or not."),Category("Behaviour")]
		public bool EnableMouseWheel		{ get{return enableMouseWheel;} set{enableMouseWheel = value;} }

		/// <summary>
		/// Does nothing while unfocused and then also skips the base handler. With wheel scrolling
		/// enabled and at least two pages, it fakes a left-button click on the tab strip's up-down
		/// and then calls the base handler.
		/// </summary>
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)	
		{
			if (!this.Focused)
				return;
			
			if(enableMouseWheel && TabPages.Count > 1)
			{
				// A negative delta clicks at client point (0, 0), the up-down's left end; a zero
				// or positive delta takes the else branch.
				if (e.Delta < 0)
				{
					IntPtr hwndUD = FindWindowEx(this.Handle, IntPtr.Zero, "msctls_updown32", "");
					if(hwndUD!=IntPtr.Zero)
					{
						SendMessage(hwndUD, WM_LBUTTONDOWN, 0, 0);
						SendMessage(hwndUD, WM_LBUTTONUP, 0, 0);
					}
				}
				else
				{
					IntPtr hwndUD = FindWindowEx(this.Handle, IntPtr.Zero, "msctls_updown32", "");
					if(hwndUD!=IntPtr.Zero)
					{
						RECT rectUD = new RECT();
						GetWindowRect(hwndUD, ref rectUD);

						// A mouse message's lParam holds x in the low word and y in the high word,
						// so this clicks at x = width - 1, y = 0; a 34 px wide up-down gives x =
						// 33.
						int test = (rectUD.right - rectUD.left - 1) & 0xffff;
						SendMessage(hwndUD, WM_LBUTTONDOWN, 0, test);
						SendMessage(hwndUD, WM_LBUTTONUP, 0, test);
					}
				}
			}
			base.OnMouseWheel(e);
		}

		/// <summary>
		/// Left and Right move hoverSel by one, starting from SelectedIndex when nothing is
		/// highlighted, clamp it to the first and last page, and repaint. With three pages and page
		/// 2 selected, Right gives 3, which is clamped back to 2. The base handler runs only when
		/// focused and with more than one page.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (!this.Focused)
				return;
			
			if(TabPages.Count > 1)
			{
				if(e.KeyCode == Keys.Right)
				{
					if(hoverSel<0)
						hoverSel = this.SelectedIndex;

					hoverSel = hoverSel + 1;
					if(hoverSel > this.TabPages.Count - 1)
						hoverSel = this.TabPages.Count - 1;
					
					Invalidate();
				}

				if(e.KeyCode == Keys.Left)
				{
					if(hoverSel<0)
						hoverSel = this.SelectedIndex;

					hoverSel = hoverSel - 1;
					if(hoverSel < 0)
						hoverSel = 0;

					Invalidate();
				}
				base.OnKeyDown(e);
			}
		}
		/// <summary>
		/// Clearing the highlight on focus loss stops an outline from staying on a button tab.
		/// </summary>
		protected override void OnLostFocus(System.EventArgs e)
		{
			hoverSel = -1;
			Invalidate();
			base.OnLostFocus(e);
		}


	}
}

/*
 * Paints a WinForms tab control itself instead of leaving it to the native control. OnPaint fills
 * the background with tabBackColor, then picks a path by Appearance. Normal tabs go through
 * DrawStandardTabs, which frames the page area and calls DrawTab for each tab. Buttons and
 * FlatButtons go through DrawButtonTabs, which calls DrawButton for each tab. The three colour
 * properties store a value and invalidate the control so it repaints, and the HLS helpers turn
 * selectedTabColor into the hover outline colour used for buttons.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Ralsanex.Kernos.MiniShell
{
  public class TabControl : System.Windows.Forms.TabControl
  {
    private System.ComponentModel.IContainer components;
    private Color tabBackColor = SystemColors.Control;
    private Color selectedTabButtonColor = SystemColors.Control;
    private Color selectedTabColor = SystemColors.Control;
    /// <summary>
    /// Index of the tab that gets a hover outline in button mode; -1 matches no tab index, so no
    /// outline is drawn.
    /// </summary>
    private int hoverSel = -1;

    public TabControl()
    {
      InitializeComponent();
      // UserPaint routes drawing through OnPaint, AllPaintingInWmPaint with DoubleBuffer paints
      // into an off-screen buffer to avoid flicker, and ResizeRedraw repaints the whole control on
      // resize because tab positions move.
      this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      this.SetStyle(ControlStyles.ResizeRedraw, true);
      this.SetStyle(ControlStyles.UserPaint, true);
      this.SetStyle(ControlStyles.DoubleBuffer, true);
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
      // DrawStandardTabs clears again with SystemColors.Control, so TabBackColor only shows
      // through in the button appearances.
      pe.Graphics.Clear(tabBackColor);

      switch (this.Appearance)
      {
        case TabAppearance.Normal:
          DrawStandardTabs(pe);
          break;
        case TabAppearance.Buttons:
        case TabAppearance.FlatButtons:
          DrawButtonTabs(pe);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Renders one tab into a bitmap laid out as a top-aligned tab and then flips or rotates it
    /// into place; for Left and Right alignment the width and height are swapped here because the
    /// later 90 or 270 degree rotation swaps them back to fit TabRect.
    /// </summary>
    private void DrawTab(bool Selected, Color TabColor, Rectangle TabRect, Graphics g, TabPage oTab)
    {
      g.SmoothingMode = SmoothingMode.AntiAlias;
      // Unselected tabs are inset by 2 pixels at the top and right so the selected tab looks
      // larger; for an 80-pixel-wide unselected tab the top edge sits at y=2 and the right edge at
      // x=77.
      int cropShadow = Selected ? 0 : 2;
      Rectangle rect;
      if (this.Alignment == TabAlignment.Top || this.Alignment == TabAlignment.Bottom)
      {
        rect = new Rectangle(0, 0, TabRect.Width, TabRect.Height);
      }
      else
      {
        rect = new Rectangle(0, 0, TabRect.Height, TabRect.Width);
      }            

      Bitmap bmp = new Bitmap(rect.Width, rect.Height);
      Graphics bitmapGraphics = Graphics.FromImage(bmp);

      bitmapGraphics.SmoothingMode = SmoothingMode.AntiAlias;

      // Outline of the tab: left edge, top-left arc in a 10x10 box, top edge, top-right arc, right
      // edge and bottom edge; it becomes the clip region so the fill keeps the rounded corners.
      GraphicsPath gp = new GraphicsPath();
      gp.AddLine(0, rect.Height - 1, 0, 5 + cropShadow);
      gp.AddArc(0, (int)cropShadow, 10, 10, 180, 90);
      gp.AddLine(6, (int)cropShadow, rect.Width - 6 - cropShadow, (int)cropShadow);
      gp.AddArc(rect.Width - 11 - cropShadow, (int)cropShadow, 10, 10, 270, 90);
      gp.AddLine(rect.Width - 1 - cropShadow, 5 + cropShadow, rect.Width - 1 - cropShadow, rect.Height - 1);
      gp.AddLine(0, rect.Height - 1, rect.Width - 1 - cropShadow, rect.Height - 1);
      gp.CloseFigure();

      Region region = new Region(gp);

      bitmapGraphics.Clip = region;
      Brush b = new SolidBrush(TabColor);
      bitmapGraphics.FillRectangle(b, new Rectangle(0, 0, rect.Width, rect.Height));

      if (this.Enabled)
      {
        b.Dispose();
        // Enabled tabs get a gloss: a vertical gradient (angle 90) from opaque to transparent over
        // the top 10 rows, then from transparent to alpha 180 from row 10 to the bottom; disabled
        // tabs keep the flat TabColor.
        b = new LinearGradientBrush(new Rectangle(0, 0, rect.Width, 11), Color.FromArgb(255, SystemColors.ControlLightLight), Color.FromArgb(0, SystemColors.ControlLightLight), 90);
        bitmapGraphics.FillRectangle(b, new Rectangle(0, 1, rect.Width, 10));

        b.Dispose();
        b = new LinearGradientBrush(new Rectangle(0, 9, rect.Width, rect.Height - 9), Color.FromArgb(0, SystemColors.ControlLightLight), Color.FromArgb(180, SystemColors.ControlLightLight), 90);
        bitmapGraphics.FillRectangle(b, new Rectangle(0, 10, rect.Width, rect.Height - 10));
      }

      // The clip is removed so the outline can be drawn on the edge pixels themselves.
      bitmapGraphics.ResetClip();

      // The bottom row is first drawn in the Control colour; only unselected tabs get it overdrawn
      // dark below, so the selected tab stays open toward the page.
      Pen p = new Pen(SystemBrushes.Control, 1);
      bitmapGraphics.DrawLine(p, 0, rect.Height - 1, rect.Width - 1, rect.Height - 1);

      p.Dispose();
      p = new Pen(SystemBrushes.ControlDarkDark, 1);
      bitmapGraphics.DrawLine(p, new Point(0, rect.Height - 1), new Point(0, 5 + cropShadow));
      bitmapGraphics.DrawArc(p, new Rectangle(0, (int)cropShadow, 10, 10), 180, 90);
      bitmapGraphics.DrawLine(p, 5, (int)cropShadow, rect.Width - 6 - cropShadow, (int)cropShadow);
      bitmapGraphics.DrawArc(p, new Rectangle(rect.Width - 11 - cropShadow, (int)cropShadow, 10, 10), 270, 90);
      bitmapGraphics.DrawLine(p, rect.Width - 1 - cropShadow, 5 + cropShadow, rect.Width - 1 - cropShadow, rect.Height - 1);

      if (!Selected)
      {
        bitmapGraphics.DrawLine(p, 0, rect.Height - 1, rect.Width - 1, rect.Height - 1);
      }

      // Rotate180FlipX amounts to a vertical flip, turning the rounded corners downward; it is
      // done before the text is drawn so the text is not mirrored.
      if (this.Alignment == TabAlignment.Bottom)
      {
        bmp.RotateFlip(RotateFlipType.Rotate180FlipX);
      }

      StringFormat sf = new StringFormat();
      sf.Alignment = StringAlignment.Center;
      sf.LineAlignment = StringAlignment.Center;
      sf.FormatFlags = StringFormatFlags.NoWrap;

      // Text area excludes the inset strip at the top and right of unselected tabs.
      RectangleF dest = new RectangleF(rect.X, rect.Y + cropShadow, rect.Width - cropShadow, rect.Height - cropShadow);

      // ImageIndex takes precedence over ImageKey; IndexOfKey gives -1 for a missing key, which
      // leaves the tab without an image.
      if (this.ImageList != null)
      {
        int imgIndex = -1;
        if (oTab.ImageIndex >= 0)
        {
          imgIndex = oTab.ImageIndex;
        }
        else if (!string.IsNullOrEmpty(oTab.ImageKey))
        {
          imgIndex = this.ImageList.Images.IndexOfKey(oTab.ImageKey);
        }

        if (imgIndex != -1)
        {
          // Text shifts right by the image width, and the image sits 5 pixels from the left,
          // centred in the inset area; with height 20, inset 2 and a 16-pixel image, y = 9 - 8 + 2
          // = 3.
          dest = new RectangleF(rect.X + this.ImageList.Images[imgIndex].Width, rect.Y + cropShadow, rect.Width - cropShadow - this.ImageList.Images[imgIndex].Width, rect.Height - cropShadow);
          bitmapGraphics.DrawImageUnscaled(this.ImageList.Images[imgIndex], 5, ((rect.Height - cropShadow) / 2) - (this.ImageList.Images[imgIndex].Height / 2) + cropShadow);
        }
      }

      bitmapGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
      b.Dispose();

      if (this.Enabled)
      {
        b = new SolidBrush(oTab.ForeColor);
      }
      else
      {
        b = new SolidBrush(SystemColors.ControlDark);
      }
      bitmapGraphics.DrawString(oTab.Text, oTab.Font, b, dest, sf);

      // Left tabs turn 270 degrees and Right tabs 90 degrees, taking the text with them.
      switch (this.Alignment)
      {
        case TabAlignment.Left:
          bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
          break;
        case TabAlignment.Right:
          bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
          break;
        default:
          break;
      }

      g.DrawImageUnscaled(bmp, TabRect.X, TabRect.Y, TabRect.Width, TabRect.Height);

      // The focus rectangle goes straight onto the control's Graphics after the bitmap, so it is
      // never rotated; it is inset 3 pixels horizontally and 4 vertically.
      if ((this.Focused) && (this.ShowFocusCues))
      {
        if (Selected)
        {
          Rectangle rectFcs = new Rectangle(TabRect.X + 3, TabRect.Y + 4, TabRect.Width - 6, TabRect.Height - 8);
          ControlPaint.DrawFocusRectangle(g, rectFcs);
        }
      }

      b.Dispose();
      sf.Dispose();
      bitmapGraphics.Dispose();
      p.Dispose();
      bmp.Dispose();
      region.Dispose();
      gp.Dispose();
    }

    /// <summary>
    /// Draws a button-style tab directly on the control's Graphics with no bitmap; only the
    /// selected button gets the TabColor fill and a SteelBlue border, while the others show just
    /// image and text.
    /// </summary>
    private void DrawButton(bool Selected, Color TabColor, Rectangle TabRect, Graphics g, TabPage oTab, bool HoverDraw)
    {
      Brush b = new SolidBrush(TabColor);

      if (Selected)
      {
        g.FillRectangle(b, TabRect); // background
        using (Pen border = new Pen(Color.SteelBlue, 1)) g.DrawRectangle(border, TabRect); // border
      }

      if (Appearance == TabAppearance.FlatButtons)
      {
        g.DrawLine(SystemPens.ControlDark, TabRect.X + TabRect.Width + 4, TabRect.Y, TabRect.X + TabRect.Width + 4, TabRect.Y + TabRect.Height);
        g.DrawLine(SystemPens.ControlLightLight, TabRect.X + TabRect.Width + 5, TabRect.Y, TabRect.X + TabRect.Width + 5, TabRect.Y + TabRect.Height);
      }

      StringFormat sf = new StringFormat();
      sf.Alignment = StringAlignment.Center;
      sf.LineAlignment = StringAlignment.Center;
      sf.FormatFlags = StringFormatFlags.NoWrap;

      RectangleF dest;
      Rectangle t = TabRect;
      dest = new RectangleF(t.X, t.Y, t.Width, t.Height);


      if (this.ImageList != null)
      {
        int imgIndex = -1;
        if (oTab.ImageIndex >= 0)
        {
          imgIndex = oTab.ImageIndex;
        }
        else if (!string.IsNullOrEmpty(oTab.ImageKey))
        {
          imgIndex = this.ImageList.Images.IndexOfKey(oTab.ImageKey);
        }

        if (imgIndex != -1)
        {
          dest = new RectangleF(t.X + this.ImageList.Images[imgIndex].Width, t.Y, t.Width - this.ImageList.Images[imgIndex].Width, t.Height);
          // The image sits 2 pixels from the button's left edge, vertically centred, and the text
          // area starts after its width.
          g.DrawImageUnscaled(this.ImageList.Images[imgIndex], t.X + 2, t.Y + (t.Height / 2) - (this.ImageList.Images[imgIndex].Height / 2));
        }
      }

      g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
      b.Dispose();
      if (this.Enabled)
      {
        b = new SolidBrush(oTab.ForeColor);
      }
      else
      {
        b = new SolidBrush(SystemColors.ControlDark);
      }
      g.DrawString(oTab.Text, oTab.Font, b, dest, sf);

      if ((this.Focused) && (this.ShowFocusCues))
      {
        if (Selected)
        {
          Rectangle rectFcs = new Rectangle(TabRect.X + 3, TabRect.Y + 3, TabRect.Width - 6, TabRect.Height - 6);
          ControlPaint.DrawFocusRectangle(g, rectFcs);
        }
      }

      // Hover outline colour is selectedTabColor with lightness moved 70% toward 1 and saturation
      // cut by 57%.
      if (HoverDraw)
      {
        using (Pen hover = new Pen(HlsTransform(selectedTabColor, 0.7f, -0.57f))) g.DrawRectangle(hover, TabRect);
      }

      sf.Dispose();
      b.Dispose();
    }

    /// <summary>
    /// Shifts lightness and saturation by factors in [-1,1]: a positive factor moves that fraction
    /// of the way toward 1, and a negative one scales toward 0. With L=0.4 and l=0.7, L becomes 0.4
    /// + 0.6*0.7 = 0.82; with S=0.5 and s=-0.57, S becomes 0.5*0.43 = 0.215. Both results stay
    /// within [0,1], so HlsToColor's range checks pass.
    /// </summary>
    private Color HlsTransform(Color c, float l, float s)
    {
      if ((l < -1) || (l > 1))
      {
        throw new ArgumentOutOfRangeException("Luminescence level");
      }
      if ((s < -1) || (s > 1))
      {
        throw new ArgumentOutOfRangeException("Saturation level");
      }

      // GetHue returns degrees from 0 to 360, and GetBrightness is the HSL lightness that
      // HlsToColor expects.
      float H = c.GetHue();
      float L = c.GetBrightness();
      float S = c.GetSaturation();

      if (l > 0)
      {
        L += ((1 - L) * l);
      }
      else if (l < 0)
      {
        L *= l + 1;
      }

      if (s > 0)
      {
        S += ((1 - S) * s);
      }
      else if (s < 0)
      {
        S *= s + 1;
      }

      Color colorf = HlsToColor(H, L, S);
      return colorf;
    }

    /// <summary>
    /// Converts hue in degrees with lightness and saturation in [0,1] to RGB; zero saturation gives
    /// a grey of L*255, and otherwise each channel is sampled by ToRGB at the hue offset by +120, 0
    /// and -120 degrees.
    /// </summary>
    public Color HlsToColor(float H, float L, float S)
    {
      if ((S > 1) || (S < 0))
      {
        throw new ArgumentOutOfRangeException("Saturation level");
      }
      if ((L > 1) || (L < 0))
      {
        throw new ArgumentOutOfRangeException("Luminescence level");
      }

      Color colorf;

      if (S == 0)
      {
        colorf = Color.FromArgb((int)(L * 255), (int)(L * 255), (int)(L * 255));
        return colorf;
      }

      float rm1;
      float rm2;

      // rm2 is the highest channel level and rm1 the lowest; for L=0.82 and S=0.215, rm2 = 0.82 +
      // 0.215 - 0.176 = 0.859 and rm1 = 1.64 - 0.859 = 0.781.
      if (L <= 0.5f)
      {
        rm2 = L + L * S;
      }
      else
      {
        rm2 = L + S - L * S;
      }

      rm1 = 2 * L - rm2;
      byte r = ToRGB(rm1, rm2, H + 120);
      byte g = ToRGB(rm1, rm2, H);
      byte b = ToRGB(rm1, rm2, H - 120);

      colorf = Color.FromArgb(r,g,b);
      return colorf;
    }

    /// <summary>
    /// Maps a hue offset to one channel level: a rising ramp from rm1 to rm2 over 0-60, rm2 up to
    /// 180, a falling ramp over 180-240, and rm1 from 240 onward.
    /// </summary>
    private byte ToRGB(float rm1, float rm2, float rh)
    {
      // The remainder keeps the sign, so -90 stays -90 and the next step turns it into 270; this
      // wraps both H+120 above 360 and H-120 below 0.
      rh = rh % 360.0f;
      if (rh < 0)
      {
        rh += 360.0f;
      }

      if (rh < 60)
      {
        rm1 = rm1 + (rm2 - rm1) * rh / 60.0f;
      }
      else if (rh < 180)
      {
        rm1 = rm2;
      }
      else if (rh < 240)
      {
        rm1 = rm1 + (rm2 - rm1) * (240 - rh) / 60.0f;
      }
      // The level lies between 0 and 1, so the truncating cast gives 0 to 255.
      return (byte)(rm1 * 255);
    }

    /// <summary>
    /// Frames the page area with a dark rectangle 3 pixels outside DisplayRectangle, then draws
    /// every tab; any exception ends the drawing for that paint and is discarded.
    /// </summary>
    private void DrawStandardTabs(PaintEventArgs pe)
    {
      try
      {
        pe.Graphics.Clear(SystemColors.Control);

        Rectangle rect = new Rectangle(this.DisplayRectangle.Location, this.DisplayRectangle.Size);
        rect.Inflate(new Size(3, 3));

        switch (this.Alignment)
        {
          case TabAlignment.Top:
            pe.Graphics.DrawRectangle(SystemPens.ControlDarkDark, rect);
            break;
          case TabAlignment.Bottom:
            // Bottom alignment takes one pixel off the frame's height, and Right alignment takes
            // one off its width.
            rect.Height = rect.Height - 1;
            pe.Graphics.DrawRectangle(SystemPens.ControlDarkDark, rect);
            break;
          case TabAlignment.Left:
            pe.Graphics.DrawRectangle(SystemPens.ControlDarkDark, rect);
            break;
          case TabAlignment.Right:
            rect.Width = rect.Width - 1;
            pe.Graphics.DrawRectangle(SystemPens.ControlDarkDark, rect);
            break;
        }

        // Controls.Count serves as the tab count, and the same index reads TabPages and
        // GetTabRect.
        for (int i = 0; i < this.Controls.Count; i++)
        {
          Rectangle r = this.GetTabRect(i);
          bool IsSelected = SelectedIndex == i ? true : false;
          Color tabColor = IsSelected ? selectedTabColor : SystemColors.Control;
          DrawTab(IsSelected, tabColor, r, pe.Graphics, TabPages[i]);

        }
      }
      catch (Exception)
      {

      }
    }

    private void DrawButtonTabs(PaintEventArgs pe)
    {
      try
      {
        for (int i = 0; i < this.Controls.Count; i++)
        {
          Rectangle r = this.GetTabRect(i);
          bool IsSelected = SelectedIndex == i ? true : false;
          // Unselected buttons are handed selectedTabColor, but DrawButton fills only the selected
          // one, so that colour shows only in the hover outline.
          Color tabColor = IsSelected ? selectedTabButtonColor : selectedTabColor;
          bool IsHover = i == hoverSel;
          DrawButton(IsSelected, tabColor, r, pe.Graphics, TabPages[i], IsHover);
        }
      }
      catch (Exception) { }
    }
    #region Properties

    /// <summary>
    /// Gets or sets the selected tab color. It is recommanded to use a light color.
    /// </summary>
    [Category("Appearance"), Description("Gets or sets the selected tab color. It is recommanded to use a light color.")]
    public Color SelectedTabColor
    {
      get
      {
        return selectedTabColor;
      }
      set
      {
        selectedTabColor = value;
        // Invalidate makes the control repaint with the new colour; TabBackColor and
        // SelectedTabButtonColor do the same.
        this.Invalidate();
      }
    }

    /// <summary>
    /// Gets or sets the tab Backcolor.
    /// </summary>
    [Category("Appearance"), Description("Gets or sets the tab Backcolor.")]
    public Color TabBackColor
    {
      get
      {
        return tabBackColor;
      }
      set
      {
        tabBackColor = value;
        this.Invalidate();
      }
    }

    [Category("Appearance"), Description("Gets or sets the color of the selected tab button.")]
    public Color SelectedTabButtonColor
    {
      get
      {
        return this.selectedTabButtonColor;
      }
      set
      {
        selectedTabButtonColor = value;
        this.Invalidate();
      }
    }

    #endregion

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The components container is disposed only when called with disposing set to true.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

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
  }
}

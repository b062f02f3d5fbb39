/*
 * Displays a read-only, vertically scrolling block of colored text lines, wrapped to the control's
 * width. Any change to text, margins, border, bullet, spacing or size runs BuildDrawLines. It
 * splits the caller's lines into pieces that fit the width, sums the content height and decides
 * whether the scroll bar is needed. ForceRedraw then drops the cached bitmap. OnPaint renders
 * every piece into that bitmap once and afterwards only copies the window chosen by scrollOffsetY,
 * so scrolling never re-renders text. Every rebuild resets the scroll position to the top.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Provides either a static, read-only scrolling list of text lines for display purposes.
    /// </summary>
    public class XScrollLabel : Control
    {
        private const int NormalScrollWidth = 16;
        /// <summary>
        /// Pixel width given to the vertical scroll bar; layout subtracts it, plus the border
        /// pixel, from the text width whenever the bar is reserved.
        /// </summary>
        private const int LargeScrollWidth = 24;

        private VScrollBar vScrollBar = null;
        /// <summary>
        /// Lines as assigned by the caller; they are never painted directly, only the wrapped
        /// pieces built from them.
        /// </summary>
        readonly List<TextLine> textLines = new List<TextLine>();
        /// <summary>
        /// Wrapped pieces built from textLines; a piece flagged GroupStart begins a source line and
        /// the pieces after it are its continuations.
        /// </summary>
        readonly List<TextLine> drawLines = new List<TextLine>();
        /// <summary>
        /// Cached rendering of the whole content, at least as tall as the control; null means
        /// OnPaint must rebuild it.
        /// </summary>
        private Image bufferImage = null;
        /// <summary>
        /// Total content height in pixels, including border and margins, as summed by the last
        /// layout pass; 0 when there is no text or no room to draw.
        /// </summary>
        private int bufferImageHeight = 0;
        /// <summary>
        /// Buffer row shown at the top of the control; follows the scroll bar Value.
        /// </summary>
        private int scrollOffsetY = 0;
        /// <summary>
        /// Tallest measured height of any source line; OnPaint uses it as the step between pieces.
        /// </summary>
        private int lineHeight = 0;
        private bool drawBorder = false; //false == no border
        private Color borderColor = RalsanexColors.Grid;
        /// <summary>
        /// 1 when a border is drawn, else 0; reserved on every side of the text area.
        /// </summary>
        private int borderOffset = 0;
        private Color warningForeColor = RalsanexColors.WarningText;
        private Color errorForeColor = RalsanexColors.Fail;
        private Color successForeColor = RalsanexColors.Pass;
        private string bullet = string.Empty;
        /// <summary>
        /// Measured pixel width of the bullet string, 0 without a bullet; continuations of a
        /// bulleted line are indented and narrowed by this amount.
        /// </summary>
        private int bulletOffset = 0;
        /// <summary>
        /// Passed to TextLineHelper.ExtractDrawLine on every split; clamped to at least -1.
        /// </summary>
        private float emptyWidthTolerance = 100.0f;
        private Margins textMargins = new Margins(2, 2, 2, 2);
        private int lineSpace = 1;
        private bool fitHeightToContent = false;


        #region public methods & constructor
        public XScrollLabel()
        {
            this.TabStop = false;
            this.Font = RalsanexFonts.CreateDefault();
            // Creates the scroll bar; every line below, and every property setter that rebuilds
            // the layout, dereferences it, so this must come first.
            PD_Initialize();

            this.vScrollBar.Hide();
            this.vScrollBar.Value = 0;
            this.vScrollBar.Visible = false;
            vScrollBar.Parent = this;
            // Scrolling only moves the copy window over the cached bitmap; see
            // VScrollBar_ValueChanged.
            vScrollBar.ValueChanged += VScrollBar_ValueChanged;
        }


        /// <summary>
        /// Releases the scroll bar and the cached bitmap, nulling each so a repeated call skips
        /// them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.vScrollBar != null)
                {
                    this.vScrollBar.Dispose();
                    this.vScrollBar = null;
                }

                if (this.bufferImage != null)
                {
                    this.bufferImage.Dispose();
                    this.bufferImage = null;
                }
            }

            base.Dispose(disposing);
        }


        public new string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value ?? string.Empty;
                // SplitLines receives the raw value while base.Text gets the null-safe copy; the
                // TextLines setter then rebuilds and repaints.
                this.TextLines = TextLine.SplitLines(value);
            }
        }


        [DefaultValue(null)]
        public TextLine[] TextLines
        {
            // Returns a new array on each call, so editing it does not change the control; assign
            // TextLines again to apply changes.
            get { return this.textLines.ToArray(); }
            set
            {
                this.textLines.Clear();
                // Empty input also clears base.Text so Text reads empty; nonempty input does not
                // touch base.Text, which keeps whatever was last assigned to it.
                if (value == null || value.Length == 0)
                {
                    base.Text = string.Empty;
                }
                else
                {
                    this.textLines.AddRange(value);
                }

                BuildDrawLines();
                ForceRedraw();
            }
        }

        [DefaultValue(false)]
        public bool DrawBorder
        {
            get { return this.drawBorder; }
            set
            {
                if (value != this.drawBorder)
                {
                    this.drawBorder = value;
                    // The border takes one pixel per side, which shrinks the text area, so the
                    // lines must be wrapped again.
                    borderOffset = drawBorder ? 1 : 0;
                    BuildDrawLines();
                    ForceRedraw();
                }
            }
        }

        public Margins TextMargins
        {
            get { return this.textMargins; }
            set
            {
                if (value != this.textMargins)
                {
                    this.textMargins = value;
                    BuildDrawLines();
                    ForceRedraw();
                }
            }
        }

        [DefaultValue(1)]
        public int LineSpace
        {
            get { return this.lineSpace; }
            set
            {
                // Negative spacing is clamped to 0.
                int val = Math.Max(0, value);
                if (val != lineSpace)
                {
                    lineSpace = val;
                    BuildDrawLines();
                    ForceRedraw();
                }
            }
        }

        public Color BorderColor
        {
            get { return this.borderColor; }
            set
            {
                if (value != this.borderColor)
                {
                    this.borderColor = value;
                    // A color change alone does not affect layout, so only a repaint is needed,
                    // and none at all while the border is hidden.
                    if (drawBorder)
                    {
                        ForceRedraw();
                    }
                }
            }
        }

        public Color WarningForeColor
        {
            get { return this.warningForeColor; }
            set
            {
                if (value != this.warningForeColor)
                {
                    this.warningForeColor = value;
                    ForceRedraw();
                }
            }
        }

        public Color ErrorForeColor
        {
            get { return this.errorForeColor; }
            set
            {
                if (value != this.errorForeColor)
                {
                    this.errorForeColor = value;
                    ForceRedraw();
                }
            }
        }

        public Color SuccessForeColor
        {
            get { return this.successForeColor; }
            set
            {
                if (value != this.successForeColor)
                {
                    this.successForeColor = value;
                    ForceRedraw();
                }
            }
        }

        public string Bullet
        {
            get { return this.bullet; }
            set
            {
                var val = value ?? string.Empty;
                if (val != this.bullet)
                {
                    this.bullet = val;
                    BuildDrawLines();
                    ForceRedraw();
                }
            }
        }

        [DefaultValue(100)]
        public float EmptyWidthTolerance
        {
            get { return this.emptyWidthTolerance; }
            set
            {
                // Only stored: the new tolerance takes effect at the next layout pass, triggered
                // by a text, property or size change.
                this.emptyWidthTolerance = Math.Max(-1, value);
            }
        }

        public int RequiredHeight
        {
            // Content height from the last layout, including border and margins; 0 when there is
            // no text or the control leaves no room for it.
            get { return this.bufferImageHeight; }
        }

        [DefaultValue(false)]
        public bool FitHeightToContent
        {
            get { return this.fitHeightToContent; }
            set
            {
                if (this.fitHeightToContent != value)
                {
                    // When on, VerifyScrollbar keeps the bar hidden, and layout never stops early
                    // or narrows for the bar, whatever the content height.
                    this.fitHeightToContent = value;
                    BuildDrawLines();
                    ForceRedraw();
                }
            }
        }
        #endregion


        #region overrides
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Must override this method to stop the default control drawing which just results
            //  in flicker.
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!this.Visible || this.Height < 1 || this.Width < 1)
            {
                return;     //not a problem
            }

            // The bitmap is rebuilt only after ForceRedraw has discarded it; scrolling reuses it.
            // Its height is the larger of Height and the content height, so the copy window always
            // has source rows.
            if (this.bufferImage == null)
            {
                this.bufferImage = new Bitmap(this.Width, Math.Max(this.Height, this.bufferImageHeight));
                using (Graphics gx = Graphics.FromImage(this.bufferImage))
                {
                    gx.Clear(this.BackColor);
                    int top = borderOffset + this.textMargins.Top;
                    int left = borderOffset + this.textMargins.Left;
                    // No spacing goes before the first piece; from the second piece on, lineSpace
                    // is added before each draw.
                    int increment = 0;
                    foreach (TextLine tl in this.drawLines)
                    {
                        // A new source line starts back at the left margin, undoing any bullet
                        // indent left over from the previous line's continuations.
                        if (tl.GroupStart)
                        {
                            left = borderOffset + this.textMargins.Left;
                        }

                        top += increment;
                        using (SolidBrush br = new SolidBrush(GetLineColor(tl.LineType)))
                        {
                            gx.DrawString(tl.Text, this.Font, br, left, top);
                        }
                        // Each piece advances by the tallest measured line height, so lines keep a
                        // fixed pitch; e.g. lineHeight 15, lineSpace 1, top margin 2 and no border
                        // put pieces at rows 2, 18 and 34.
                        top += lineHeight;
                        // After the first piece of a bulleted line, shift right by the bullet
                        // width so its continuations line up with the text after the bullet.
                        if (tl.GroupStart && this.bulletOffset > 0 && tl.Text.StartsWith(this.bullet))
                        {
                            left += bulletOffset;
                        }

                        increment = this.lineSpace; // Just set it to lineSpace here as it's used with a '+'
                    }
                }
            }

            if (drawBorder)
            {
                // With a border, the visible window is composed off-screen so that the
                // trailing-row clear happens before the rectangle is drawn, leaving the border's
                // bottom edge intact.
                using (Bitmap img = new Bitmap(this.Width, this.Height))
                {
                    using (Graphics gx = Graphics.FromImage(img))
                    {
                        gx.DrawImage(this.bufferImage, 0, 0, new Rectangle(0, scrollOffsetY, this.Width, this.Height), GraphicsUnit.Pixel);
                        ClearTrailingArtifacts(gx);
                        using (Pen p = new Pen(this.borderColor))
                        {
                            // Width-1 and Height-1 because a one-pixel pen draws on the
                            // rectangle's right and bottom edges, which would otherwise fall
                            // outside the control.
                            Rectangle rc = new Rectangle(0, 0, Width - 1, Height - 1);
                            gx.DrawRectangle(p, rc);
                        }

                        e.Graphics.DrawImage(img, 0, 0);
                    }
                }
            }
            else
            {
                // Copies buffer rows scrollOffsetY through scrollOffsetY+Height-1 onto the
                // control.
                e.Graphics.DrawImage(this.bufferImage, 0, 0, new Rectangle(0, scrollOffsetY, this.Width, this.Height), GraphicsUnit.Pixel);
                ClearTrailingArtifacts(e.Graphics);
            }

            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // A width change alters wrapping and a height change can add or remove the scroll bar,
            // so every resize lays out again and drops the cached bitmap.
            BuildDrawLines();
            ForceRedraw();
            base.OnResize(e);
        }
        #endregion


        #region private methods
        private void VScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the bitmap; Invalidate just repaints a different window of it.
            scrollOffsetY = vScrollBar.Value;
            this.Invalidate();
        }

        private Color GetLineColor(TextLineType lineType)
        {
            // Pass, Warning and Fail map to the configurable colors; any other type uses
            // ForeColor.
            switch (lineType)
            {
                case TextLineType.Pass:
                    return this.successForeColor;
                case TextLineType.Warning:
                    return this.warningForeColor;
                case TextLineType.Fail:
                    return this.errorForeColor;
                default:
                    return this.ForeColor;
            }
        }

        private void BuildDrawLines()
        {
            // Every rebuild scrolls back to the top, since an old offset may be out of range for
            // the new content.
            this.scrollOffsetY = 0;
            this.vScrollBar.Value = 0;
            this.bulletOffset = 0;

            if (this.textLines.Count > 0)
            {
                using (var gx = this.CreateGraphics())
                {
                    if (!string.IsNullOrEmpty(bullet))
                    {
                        this.bulletOffset = (int)gx.MeasureString(this.bullet, this.Font).Width;
                    }

                    // First tries the full width without a scroll bar. If the content overflows
                    // the height, it lays out again with the bar's width reserved, because
                    // narrower lines can wrap into more pieces.
                    if (!BuildDrawLines(gx, false))
                    {
                        BuildDrawLines(gx, true);
                    }
                }
            }
            else
            {
                // No text: drop all layout so RequiredHeight reads 0 and VerifyScrollbar hides the
                // bar.
                this.drawLines.Clear();
                this.bufferImageHeight = 0;
                this.scrollOffsetY = 0;
                this.lineHeight = 0;
            }

            VerifyScrollbar();
        }

        private bool BuildDrawLines(Graphics gx, bool scrollVisible)
        {
            // Vertical space taken by border and margins; e.g. a border with 2-pixel margins gives
            // 1*2+2+2 = 6.
            int requiredImageHeight = ((this.borderOffset * 2) + textMargins.Top + textMargins.Bottom);
            float displayAreaHeight = (Height - requiredImageHeight);
            // For a 200-pixel-wide control with a border and 2-pixel margins this is 194; with the
            // 24-pixel bar and its border pixel reserved it becomes 169.
            float displayAreaWidth = (Width - ((this.borderOffset * 2) + textMargins.Left + textMargins.Right));
            if (scrollVisible)
            {
                displayAreaWidth -= (this.vScrollBar.Width + this.borderOffset);
            }

            // State from any earlier pass, including an abandoned first pass, is discarded here.
            drawLines.Clear();
            bufferImageHeight = 0;
            this.lineHeight = 0;

            // With no room to draw, this returns true with no pieces and zero height, so no scroll
            // bar is shown.
            if (displayAreaWidth > 0 && displayAreaHeight > 0)
            {
                this.bufferImageHeight = requiredImageHeight;
                int increment = 0;
                foreach (TextLine tl in this.textLines)
                {
                    SizeF size = gx.MeasureString(tl.Text, this.Font);
                    if (size.Height > this.lineHeight)
                    {
                        this.lineHeight = (int)size.Height;
                    }

                    string s = tl.Text;
                    float currentDisplayAreaWidth = displayAreaWidth;
                    bool applyBulletOffset = this.bulletOffset > 0 && s.StartsWith(this.bullet);
                    bool groupStart = true;
                    do
                    {
                        // Takes the leading part of s that fits the current width; the rest is
                        // carried to the next iteration.
                        string splitVal = TextLineHelper.ExtractDrawLine(gx, this.Font, s, size.Width, currentDisplayAreaWidth, this.emptyWidthTolerance);
                        // Each piece adds its own measured height, plus lineSpace for every piece
                        // after the very first; e.g. three 15-pixel pieces, lineSpace 1 and 6
                        // pixels of border and margins give 6+15+16+16 = 53.
                        bufferImageHeight += (int)(size.Height + increment);
                        // Only the first pass, without the bar, may give up, and only once the
                        // content is taller than the control; the caller then reruns with
                        // scrollVisible true, which does not stop early.
                        if (!fitHeightToContent && !scrollVisible && bufferImageHeight > this.Height)
                        {
                            return false;
                        }

                        TextLine splitVal2 = new TextLine(splitVal, tl.LineType)
                        {
                            GroupStart = groupStart
                        };

                        drawLines.Add(splitVal2);
                        if (s.Length > splitVal.Length)
                        {
                            // The remainder is trimmed so a continuation does not start with the
                            // whitespace at the break, then measured for the next split.
                            s = s.Substring(splitVal.Length, s.Length - splitVal.Length).Trim();
                            size = gx.MeasureString(s, this.Font);
                            // Only the first break of a bulleted line narrows the width; the
                            // reduction then holds for every later continuation, matching the
                            // indent OnPaint applies.
                            if (applyBulletOffset)
                            {
                                currentDisplayAreaWidth -= this.bulletOffset;
                                applyBulletOffset = false;
                            }
                            groupStart = false; 
                        }
                        else
                        {
                            // The piece used up the whole string, which ends the loop.
                            s = null;
                        }

                        increment = this.lineSpace;
                    } while (!string.IsNullOrEmpty(s));
                }
            }

            return true;
        }

        private void ForceRedraw()
        {
            //  Must dispose of bufferImage and set it to null in order to trigger OnPaint to recreate it.
            if (this.bufferImage != null)
            {
                this.bufferImage.Dispose();
                this.bufferImage = null;
            }
            // Re-syncs the bar with the current Height and content height before the repaint is
            // queued.
            VerifyScrollbar();
            Invalidate();
        }

        private void VerifyScrollbar()
        {
            // The bar is shown only for a positive height, without FitHeightToContent, and when
            // the content is taller than the control.
            bool showScrollBar = (this.Height > 0 && !fitHeightToContent && this.bufferImageHeight > this.Height);
            if (showScrollBar)
            {
                int smallChange = this.Height / 4;
                int largeChange = this.Height / 2;
                // A scroll bar's Value can reach at most Maximum - LargeChange + 1, so adding
                // LargeChange lets the view travel to the content's end; e.g. Height 100 and
                // content 300 give SmallChange 25, LargeChange 50, Maximum 250 and a top offset of
                // up to 201.
                int maximum = this.bufferImageHeight - this.Height + largeChange;
                if (this.vScrollBar.SmallChange != smallChange)
                {
                    this.vScrollBar.SmallChange = smallChange;
                }

                if (this.vScrollBar.LargeChange != largeChange)
                {
                    this.vScrollBar.LargeChange = largeChange;
                }

                if (this.vScrollBar.Maximum != maximum)
                {
                    this.vScrollBar.Maximum = maximum;
                }

                // Places the bar against the right edge inside the border, spanning the height
                // between the top and bottom border pixels.
                Rectangle rc = new Rectangle(this.Width - (this.vScrollBar.Width + this.borderOffset), this.borderOffset, this.vScrollBar.Width, this.Height - (this.borderOffset * 2));
                if (this.vScrollBar.Bounds != rc)
                {
                    this.vScrollBar.Bounds = rc;
                }
            }
            else
            {
                // Without a bar the view must stay at the top, since nothing else could move it.
                this.scrollOffsetY = 0;
            }

            this.vScrollBar.Visible = showScrollBar;
        }

        private void ClearTrailingArtifacts(Graphics gx)
        {
            // At the last scroll position the window reaches one row past the buffer (in the
            // example above, rows 201 to 300 of a 300-row bitmap), so the bottom row is painted
            // with BackColor to cover whatever the copy left there.
            if (this.scrollOffsetY > 0 && this.scrollOffsetY == (this.vScrollBar.Maximum - vScrollBar.LargeChange + 1))
            {
                using (Pen p = new Pen(BackColor))
                {
                    int y = this.Height - 1;
                    gx.DrawLine(p, 0, y, this.Width, y);
                }
            }
        }
        #endregion


        #region private methods
        private void PD_Initialize()
        {
            this.vScrollBar = new VScrollBar();
            // The bar is created at the large width, which the layout then reserves whenever the
            // bar is shown.
            this.vScrollBar.Width = LargeScrollWidth;
        }
        #endregion
    }
}

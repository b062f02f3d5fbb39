/*
 * Paints a scrollable table of fiber test results: group labels, a wavelength column with
 * direction arrows, and one or two threshold meters per row, under an optional header with
 * direction captions and identifier/status. An optional info icon opens a diagnostics bubble when
 * clicked. Assigning FiberResults or resizing runs UpdateControl, which sets the header height,
 * picks row and group spacing through ResolveMargins, measures the content with
 * GetDetailsRequiredHeight and configures the scrollbar. OnPaint then renders into off-screen
 * bitmaps (a cached background, a details bitmap as tall as the content, a cached header) and
 * copies the scrolled window of the details under the header. scrollOffsetY ties the scrollbar,
 * the painting and the mouse hit-testing together.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.WinForms;
using Ralsanex.Kernos.UI;
using Ralsanex.Kernos.AppModel;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Oltsx;

namespace Ralsanex.Oltsx.UI.WinForms
{
    /// <summary>
    /// Relies on meterHeight, scrollOffsetY, DrawThresholdMeter, ScaleHeight, ScaleWidth and the
    /// click-info helpers, which it uses but does not declare.
    /// </summary>
    public class FiberDetails : MeterHostControl
    {
        /// <summary>
        /// Read only in the constructor, so it must be set before an instance is created; when
        /// false no glower exists and the info icon is drawn without its InfoBack24 backdrop.
        /// </summary>
        public static bool UseDiagGlower;
        /// <summary>
        /// Used in OnMouseDown only, as a margin subtracted from the owner form's client height to
        /// give the height cap passed to BubbleCreation.FillDiagnostics.
        /// </summary>
        private const int SideDiagMarginX = 20;

        /// <summary>
        /// Both margins are overwritten by ResolveMargins; groupMarginY ends up as the extra gap
        /// added on top of rowMarginY at a group change, not the whole gap between groups.
        /// </summary>
        private int rowMarginY = 1;
        private int groupMarginY = 5;
        private int groupColumnWidth;
        private int wvlColumnWidth;
        /// <summary>
        /// Zero when there is no header (ShowHeader false or no results); otherwise UpdateControl
        /// sets it to ScaleY(24) + ScaleY(4).
        /// </summary>
        private int headerHeight;
        /// <summary>
        /// Height of the details bitmap. It is never smaller than the viewport below the header, so
        /// the paint source window is covered even when the content is short.
        /// </summary>
        private int detailsHeight;

        private FiberResults fiberResults;
        private bool displayNoResultsAvailable;
        private bool showHeader = true;
        private bool showGroupText = true;
        private bool showDirection = true;
        private bool showLocation;
        private bool drawGradient;
        private bool drawReverseGradient;
        private Color gradientBackColor = Color.FromArgb(236, 240, 246);

        private const int DirectionHeight = 12;
        /// <summary>
        /// Control-sized backdrop, either a gradient or flat BackColor. OnPaint rebuilds it on a
        /// size change and OnResize discards it; both the details area and the header copy their
        /// background from it.
        /// </summary>
        private Image backgroundImage;
        /// <summary>
        /// Rebuilt only when null. UpdateControl, OnResize and a background rebuild clear it, so
        /// header content refreshes only after one of those.
        /// </summary>
        private Image headerImage;
        private DiagnosticLine[] sideDiagLines;
        /// <summary>
        /// Static caches shared by all instances, filled on first use by DrawWavelengthDirection at
        /// the DPI tier current at that moment.
        /// </summary>
        private static Bitmap bmpUpstream;
        private static Bitmap bmpDownstream;

        private bool showSideDiag;
        /// <summary>
        /// Stored in details-bitmap coordinates, without the header offset and before scrolling;
        /// OnMouseDown maps mouse points into this space.
        /// </summary>
        private Rectangle sideDiagRect;
        private ImageGlower diagGlower;
        private bool hasErrorMeasure;
        /// <summary>
        /// Carries the AB caption position from DrawHeaderDirections to
        /// DrawHeaderIdentifierAndStatus within one header rebuild, then is reset to 0.
        /// </summary>
        private int abTextX;

        private IContainer components;
        private VScrollBar VScrollBar;

        /// <summary>
        /// Column widths are read once here from DPI-scaled resources. A new control has no Parent
        /// yet, so the UpdateControl call returns early; real layout waits for results or a resize.
        /// </summary>
        public FiberDetails()
        {
            InitializeComponent();
            this.BackColor = RalsanexColors.WindowBack;
            VScrollBar.Width = 24;
            // The bar stays hidden until UpdateControl finds content taller than the viewport.
            VScrollBar.Visible = false;
            groupColumnWidth = DpiHelper.ScaleX(Properties.UCResources.DetailsGrpColWidth);
            wvlColumnWidth = DpiHelper.ScaleX(Properties.UCResources.DetailsWvlColWidth);
            if (FiberDetails.UseDiagGlower)
            {
                diagGlower = new ImageGlower(this);
                diagGlower.GlowImage = GetInfoImage();
            }
            UpdateControl();
        }

        /// <summary>
        /// The static direction bitmaps are not released here because they are shared by every
        /// instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (diagGlower != null)
                {
                    diagGlower.Dispose();
                    diagGlower = null;
                }
                if (backgroundImage != null)
                {
                    backgroundImage.Dispose();
                    backgroundImage = null;
                }
                if (headerImage != null)
                {
                    headerImage.Dispose();
                    headerImage = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        public event EventHandler VScrollValueChanged;

        /// <summary>
        /// Write-only. The scroll position is reset to the top before relayout; assigning
        /// VScrollBar.Value raises ValueChanged when the value was non-zero. Null is accepted, and
        /// UpdateControl then hides the scrollbar.
        /// </summary>
        public FiberResults FiberResults
        {
            set
            {
                this.fiberResults = value;
                this.scrollOffsetY = 0;
                this.VScrollBar.Value = 0;
                UpdateControl();
            }
        }

        /// <summary>
        /// The setter does not repaint. When true, OnPaint skips the rows and the header direction
        /// captions, and passes the flag to DrawHeaderIdentifierAndStatus.
        /// </summary>
        public bool HasErrorMeasure
        {
            get { return hasErrorMeasure; }
            set { hasErrorMeasure = value; }
        }

        /// <summary>
        /// Only stored; headerHeight follows this value at the next UpdateControl (new results or a
        /// resize), not immediately.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowHeader
        {
            get { return showHeader; }
            set
            {
                if (value != showHeader)
                {
                    showHeader = value;
                }
            }
        }

        /// <summary>
        /// Read only in OnPaint, and the setter does not invalidate.
        /// </summary>
        [DefaultValue(false)]
        public bool DisplayNoResultsAvailable
        {
            get { return displayNoResultsAvailable; }
            set
            {
                if (value != this.displayNoResultsAvailable)
                {
                    this.displayNoResultsAvailable = value;
                }

            }
        }

        /// <summary>
        /// A null or empty array hides the info icon and disables its click handling; the setter
        /// does not repaint.
        /// </summary>
        [DefaultValue(null)]
        public DiagnosticLine[] SideDiagnosticLines
        {
            get { return this.sideDiagLines; }
            set
            {
                this.sideDiagLines = value;
                this.showSideDiag = (value != null && value.Length != 0);
            }

        }

        /// <summary>
        /// Changes go through VScrollBar.Value, so VScrollBar_ValueChanged updates scrollOffsetY
        /// and raises VScrollValueChanged. Values outside Minimum..Maximum make the scrollbar throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        [DefaultValue(0)]
        public int VScrollValue
        {
            get { return VScrollBar.Value; }
            set
            {
                if (value != this.VScrollBar.Value)
                {
                    VScrollBar.Value = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(true)]
        public bool ShowGroupText
        {
            get { return showGroupText; }
            set 
            { 
                if (value != showGroupText)
                {
                    showGroupText = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(true)]
        public bool ShowDirection
        {
            get { return showDirection; }
            set 
            { 
                if (value != showDirection)
                {
                    showDirection = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(false)]
        public bool ShowLocation
        {
            get { return showLocation; }
            set
            {
                if (value != showLocation)
                {
                    showLocation = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(130)]
        public int GroupColumnWidth
        {
            get { return groupColumnWidth; }
            set
            {
                groupColumnWidth = value;
            }
        }

        /// <summary>
        /// Sets the wavelength column in OnPaint; the wavelength text is right-aligned against the
        /// column's right edge. The setter does not invalidate.
        /// </summary>
        [DefaultValue(65)]
        public int WavelengthColumnWidth
        {
            get { return wvlColumnWidth; }
            set
            {
                wvlColumnWidth = value;
            }
        }

        /// <summary>
        /// Read, like DrawReverseGradient and GradientBackColor, only when backgroundImage is
        /// rebuilt, which happens after a size change.
        /// </summary>
        [DefaultValue(false)]
        public bool DrawGradient
        {
            get { return drawGradient; }
            set { drawGradient = value; }
        }

        /// <summary>
        /// With DrawGradient on, swaps the ends so GradientBackColor is at the top and BackColor at
        /// the bottom.
        /// </summary>
        [DefaultValue(false)]
        public bool DrawReverseGradient
        {
            get { return drawReverseGradient; }
            set { drawReverseGradient = value; }
        }

        public Color GradientBackColor
        {
            get { return gradientBackColor; }
            set { gradientBackColor = value; }
        }

        /// <summary>
        /// Returns 0 without results. Otherwise it runs ResolveMargins for the given viewport,
        /// which also changes the margins the next paint uses, and adds the header height only when
        /// the details need more than one pixel.
        /// </summary>
        public int GetRequiredHeight(int viewPortHeight)
        {
            int detailsHeight = 0;
            if (fiberResults != null)
            {
                this.ResolveMargins(viewPortHeight);
                detailsHeight = this.GetDetailsRequiredHeight();
                if (detailsHeight > 1)
                {
                    detailsHeight += this.headerHeight;
                }
            }
            return detailsHeight;
        }

        /// <summary>
        /// Fits the bar into the full control height minus marginY at top and bottom, inset
        /// ScaleWidth(2) from the right edge. UpdateControl repositions it below the header
        /// whenever scrolling is needed.
        /// </summary>
        public void LayoutVScrollBar(int marginY)
        {
            int scaledMarginY = ScaleHeight(marginY);
            SuspendLayout();
            VScrollBar.Height = Height - scaledMarginY * 2;
            VScrollBar.Location = new Point(Width - (ScaleWidth(2) + VScrollBar.Width), scaledMarginY);
            ResumeLayout();
            Invalidate();
        }

        /// <summary>
        /// The details pass computes abMeterX, baMeterX and meterWidth, and the header pass reuses
        /// them, so the details pass must run first. Those values stay 0 when no details were
        /// drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Visible)
                return;

            // The cached backdrop is reused while the control size is unchanged.
            if (backgroundImage == null || backgroundImage.Size != Size)
            {
                if (backgroundImage != null)
                {
                    backgroundImage.Dispose();
                }
                // The header is a copy of the top strip of the old background, so it must be
                // rebuilt together with it.
                if (headerImage != null)
                {
                    headerImage.Dispose();
                    headerImage = null;
                }
                backgroundImage = new Bitmap(Width, Height);
                using (Graphics gx = Graphics.FromImage(backgroundImage))
                {
                    if (drawGradient)
                    {
                        Color topColor = drawReverseGradient ? this.gradientBackColor : this.BackColor;
                        Color bottomColor = drawReverseGradient ? this.BackColor : this.gradientBackColor;
                        Rectangle area = new Rectangle(0, 0, Width, Height);
                        using (LinearGradientBrush gb = new LinearGradientBrush(area, topColor, bottomColor, LinearGradientMode.Vertical))
                        {
                            gx.FillRectangle(gb, area);
                        }
                    }
                    else
                    {
                        gx.Clear(this.BackColor);
                    }
                }
            }

            int abMeterX = 0;
            int baMeterX = 0;
            int meterWidth = 0;
            // Height of the visible details window below the header; it is also the height of
            // every copy between bitmaps.
            int detailsMaxHeight = this.Height - this.headerHeight;
            Bitmap bmpResults = null;

            // Cleared on every paint, before the meters are drawn again.
            ClearMeterClickInfos();
            if (detailsHeight > 0)
            {
                bmpResults = new Bitmap(Width, detailsHeight);
                using (Graphics gx = Graphics.FromImage(bmpResults))
                {
                    // Copies the background strip below the header to the currently scrolled
                    // position inside the tall details bitmap, so that the part later shown has
                    // the proper backdrop behind rows.
                    gx.DrawImage(backgroundImage,
                        new Rectangle(0, scrollOffsetY, this.Width, detailsMaxHeight),
                        new Rectangle(0, headerHeight, this.Width, detailsMaxHeight),
                        GraphicsUnit.Pixel);

                    if (fiberResults != null && !this.hasErrorMeasure)
                    {
                        using (SolidBrush textBrush = new SolidBrush(RalsanexColors.NormalText))
                        {
                            using (Font font = RalsanexFonts.CreateDefault(9F))
                            {
                                using (Font fontBold = RalsanexFonts.CreateDefaultBold(9F))
                                {
                                    using (Font fontMeterLabel = RalsanexFonts.CreateDefault(11F))
                                    {
                                        // The group column is as wide as the widest measured group
                                        // label, not a fixed width.
                                        int maxGroupWidth = 0;
                                        foreach (FiberResultRow row in fiberResults.Rows)
                                        {
                                            SizeF size = gx.MeasureString(row.Group.GetText(), font);
                                            int groupWidth = (int)size.Width;
                                            if (groupWidth > maxGroupWidth)
                                            {
                                                maxGroupWidth = groupWidth;
                                            }
                                        }

                                        // Columns left to right: group label at 8, then 5 px, the
                                        // wavelength column whose right edge is txtX, then 5 px to
                                        // the meters. Example: maxGroupWidth 100 and wvlWidth 65
                                        // give wvlX 113, txtX 178, abMeterX 183.
                                        int groupsX = 8;
                                        int wvlWidth = wvlColumnWidth;

                                        int offset = 5;
                                        int wvlX = (groupsX + maxGroupWidth) + offset;
                                        int txtX = wvlX + wvlWidth;

                                        abMeterX = txtX + offset;
                                        int paddingTextX = 8; 
                                        meterWidth = this.Width - paddingTextX - abMeterX;
                                        // Continuing the example at Width 508: meterWidth = 508 -
                                        // 8 - 183 = 317; a visible 24 px scrollbar leaves 293 and
                                        // the side icon allowance leaves 261.
                                        if (VScrollBar.Visible)
                                        {
                                            meterWidth -= VScrollBar.Width;
                                        }
                                        if (showSideDiag)
                                        {
                                            meterWidth -= 32;
                                        }
                                        // Two equal halves with a 10 px gutter: (261 - 10) / 2 =
                                        // 125, so the BA meter starts at 183 + 125 + 10 = 318 and
                                        // ends at 443.
                                        int abMeterWidth = ((meterWidth - 10) / 2);
                                        baMeterX = abMeterX + abMeterWidth + 10;

                                        // The start offsets here (2, plus 6 without a header) are
                                        // not the same as the 6 (plus 6) used by
                                        // GetDetailsRequiredHeight.
                                        int curMeterY = 2;
                                        if (headerHeight == 0)
                                        {
                                            curMeterY += 6;
                                        }
                                        RowGroup lastRowGroup = RowGroup.None;
                                        // Centers one line of 9 pt text inside a meter row;
                                        // clamped at 0 when the text is taller than the meter.
                                        int textOffsetY = Math.Max(0, (int)((this.meterHeight - gx.MeasureString("?", font).Height) / 2F));
                                        foreach (FiberResultRow row in fiberResults.Rows)
                                        {
                                            // No gap before the first group; each later group
                                            // change adds groupMarginY on top of the rowMarginY
                                            // already added after the previous row.
                                            if (lastRowGroup != RowGroup.None && row.Group != lastRowGroup)
                                            {
                                                curMeterY += this.groupMarginY;
                                            }

                                            if (row.Group != lastRowGroup)
                                            {
                                                if (this.showGroupText)
                                                {
                                                    // Before the FiberInformation label, an extra row of
                                                    // column captions is drawn, each centered over its
                                                    // meter half. The captions are CO/Pr when
                                                    // MainUnitCloserTo is specified and A/B otherwise,
                                                    // and the row takes one meterHeight.
                                                    if (row.Group == RowGroup.FiberInformation && showLocation)
                                                    {
                                                        string colTxt = fiberResults.MainUnitCloserTo.IsSpecified() ? Properties.Resources.CO : Properties.Resources.A;
                                                        SizeF colTxtSize = gx.MeasureString(colTxt, fontBold);
                                                        gx.DrawString(colTxt, fontBold, textBrush, abMeterX + (abMeterWidth - colTxtSize.Width) / 2, curMeterY + textOffsetY);
                                                        string rowTxt = fiberResults.MainUnitCloserTo.IsSpecified() ? Properties.Resources.Pr : Properties.Resources.B;
                                                        SizeF rowTxtSize = gx.MeasureString(rowTxt, fontBold);
                                                        gx.DrawString(rowTxt, fontBold, textBrush, baMeterX + (abMeterWidth - rowTxtSize.Width) / 2, curMeterY + textOffsetY);
                                                        curMeterY += this.meterHeight;
                                                    }
                                                    gx.DrawString(string.Format(Properties.Resources.LblWithColon, row.Group.GetText()), font, textBrush, groupsX, curMeterY + textOffsetY);
                                                }
                                            }
                                            string wvlText = row.WavelengthText;
                                            // Rows with no wavelength text get neither the
                                            // direction arrow nor the text.
                                            if (!string.IsNullOrEmpty(wvlText))
                                            {
                                                DrawWavelengthDirection(row.WavelengthDirection, gx, bmpResults, wvlX, curMeterY + textOffsetY);

                                                SizeF wvlSize = gx.MeasureString(wvlText, font);
                                                int wvlTextWidth = (int)wvlSize.Width;
                                                gx.DrawString(wvlText, font, textBrush, txtX - wvlTextWidth, curMeterY + textOffsetY);
                                            }

                                            if (row.ABMeterInfo != null)
                                            {
                                                // A row without bidirectional data spans the full
                                                // meter width instead of one half.
                                                DrawThresholdMeter(gx, new Rectangle(abMeterX, curMeterY, row.HasBidir ? abMeterWidth : meterWidth, this.meterHeight), row.ABMeterInfo, fontMeterLabel, this.headerHeight);
                                            }
                                            if (row.BAMeterInfo != null)
                                            {
                                                DrawThresholdMeter(gx, new Rectangle(baMeterX, curMeterY, row.HasBidir ? abMeterWidth : meterWidth, this.meterHeight), row.BAMeterInfo, fontMeterLabel, this.headerHeight);
                                            }

                                            curMeterY += (this.rowMarginY + this.meterHeight);
                                            lastRowGroup = row.Group;
                                        }
                                        // Takes back the row gap after the last row, so curMeterY
                                        // ends at the bottom of the last meter.
                                        if (fiberResults.Rows.Count > 0)
                                        {
                                            curMeterY -= this.rowMarginY;
                                        }
                                        if (DisplayNoResultsAvailable)
                                        {
                                            LinkViewer.PaintTestFlowNoResult(gx, 0, this.Width, this.Height + 356);
                                        }
                                        // From here curMeterY is the content height used to center
                                        // the side icon vertically.
                                        curMeterY += 4;

                                        if (showSideDiag)
                                        {
                                            // Keeps a 24 px icon 10 px from the right edge,
                                            // shifted further left by the scrollbar width when the
                                            // bar is shown. The icon is centered in the content:
                                            // curMeterY 100 gives Y = (100 - 24) / 2 = 38.
                                            int diagX = this.Width - 24 - 10;
                                            if (VScrollBar.Visible)
                                            {
                                                diagX -= VScrollBar.Width;
                                            }
                                            sideDiagRect = new Rectangle(diagX, (curMeterY - 24) / 2, 24, 24);

                                            // With a glower, a backdrop image is drawn first and
                                            // the glower is started on the details bitmap at the
                                            // icon position; the Info24 icon is then drawn over
                                            // both.
                                            if (this.diagGlower != null)
                                            {
                                                DrawImage(gx, Properties.PDResources.InfoBack24, sideDiagRect.X, sideDiagRect.Y, 24);
                                                this.diagGlower.Start(bmpResults, sideDiagRect.Location);
                                            }

                                            DrawImage(gx, Properties.PDResources.Info24, sideDiagRect.X, sideDiagRect.Y, 24);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The header is rebuilt only when it was discarded; otherwise the cached image is
            // reused and its click infos are kept.
            if (headerImage == null)
            {
                ClearFiberStatusClickInfos();
                if (headerHeight > 0)
                {
                    headerImage = new Bitmap(Width, headerHeight);
                    using (Graphics gHeader = Graphics.FromImage(headerImage))
                    using (Graphics gx = Graphics.FromImage(backgroundImage))
                    {
                        Rectangle area = new Rectangle(0, 0, this.Width, headerHeight);
                        gHeader.DrawImage(backgroundImage, area, area, GraphicsUnit.Pixel);
                        // Direction captions need a bidirectional result with rows and no error
                        // measure. fiberResults cannot be null here, because headerHeight is
                        // non-zero only when results were present in UpdateControl.
                        if (!this.hasErrorMeasure &&
                            showDirection &&
                            detailsHeight > 0 &&
                            fiberResults.IsBidir &&
                            fiberResults.Rows.Count > 0)
                        {
                            DrawHeaderDirections(gHeader, abMeterX, baMeterX, meterWidth, headerHeight, fiberResults.MainUnitCloserTo);
                        }

                        // Must follow DrawHeaderDirections, which sets abTextX; the reset means a
                        // header without captions gets 0.
                        DrawHeaderIdentifierAndStatus(fiberResults, gHeader, this.Width, abTextX, 0, this.hasErrorMeasure, this.diagGlower, this.headerImage);
                        abTextX = 0;
                    }
                }
            }

            // Details and header are composed in one off-screen bitmap and drawn to the screen
            // with a single DrawImage.
            using (Bitmap bmp = new Bitmap(Width, Height))
            {
                using (Graphics gx = Graphics.FromImage(bmp))
                {
                    if (bmpResults != null)
                    {
                        // Takes the scrolled window of the details bitmap, starting at
                        // scrollOffsetY, and places it directly below the header.
                        gx.DrawImage(bmpResults,
                        new Rectangle(0, headerHeight, Width, detailsMaxHeight),
                        new Rectangle(0, scrollOffsetY, Width, detailsMaxHeight),
                        GraphicsUnit.Pixel);
                    }

                    if (headerImage != null)
                    {
                        Rectangle area = new Rectangle(0, 0, this.Width, headerHeight);
                        gx.DrawImage(headerImage, area, area, GraphicsUnit.Pixel);
                    }

                    e.Graphics.DrawImage(bmp, 0, 0);
                }
            }

            // WinForms scrollbars reach at most Maximum - LargeChange + 1, which here is one more
            // than detailsHeight minus the viewport. At that value the source window ends one row
            // below the details bitmap, and this line paints the bottom row in BackColor.
            if (scrollOffsetY > 0 && scrollOffsetY == VScrollBar.Maximum - VScrollBar.LargeChange + 1)
            {
                using (Pen p = new Pen(this.BackColor))
                {
                    int bottom = this.Height - 1;
                    e.Graphics.DrawLine(p, 1, bottom, this.Width - 2, bottom);
                }
            }
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Do nothing to prevent copying from parent background
        }

        /// <summary>
        /// Both cached images depend on the control size, so they are dropped before the layout is
        /// recomputed.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (backgroundImage != null)
            {
                backgroundImage.Dispose();
                backgroundImage = null;
            }
            if (headerImage != null)
            {
                headerImage.Dispose();
                headerImage = null;
            }
            UpdateControl();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Converts the mouse point into details-bitmap space (minus the header, plus the
            // scroll offset) before testing the icon rectangle.
            if (showSideDiag && this.sideDiagRect.Contains(new Point(e.X, e.Y - this.headerHeight + scrollOffsetY)))
            {
                Form owner = FindOwnerForm(true);
                // The bubble content is capped at ScaleX(450) wide and at the owner's client
                // height minus SideDiagMarginX tall.
                List<Bitmap> diagItmaps = BubbleCreation.FillDiagnostics(owner, this.sideDiagLines, SharedResources.ListBullet, 
                    DpiHelper.ScaleX(450), owner.ClientSize.Height - SideDiagMarginX, 0F, true);
                if (diagItmaps.Count > 0)
                {
                    // The reverse mapping: the icon center is moved back into control coordinates
                    // (plus the header, minus the scroll offset) and then onto the screen as the
                    // bubble anchor.
                    Point screen = PointToScreen(new Point(this.sideDiagRect.Width / 2 + this.sideDiagRect.X, this.sideDiagRect.Height / 2 + this.sideDiagRect.Y + this.headerHeight - scrollOffsetY));
                    using (BubbleMarginMeter margin = new BubbleMarginMeter(owner, screen, diagItmaps,
                        0, RalsanexColors.InfoBack))
                    {
                        // The owner is refreshed before the modal bubble blocks the message loop.
                        owner.Refresh();
                        margin.ShowDialog();
                    }
                    // Always removes the current last item, so i keeps pointing at the end; each
                    // bitmap is disposed once the dialog has closed.
                    for (int i=diagItmaps.Count-1; diagItmaps.Count > 0; i--)
                    {
                        Bitmap bmp = diagItmaps[i];
                        diagItmaps.Remove(bmp);
                        bmp.Dispose();
                    }
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Only the first row decides, because both branches return: false when it is in a TLA
        /// group, true otherwise, and true when there are no rows.
        /// </summary>
        private bool IsFasTestMeasure()
        {

            foreach (FiberResultRow row in this.fiberResults.Rows)
            {
                if (row.Group == RowGroup.TLAMax || row.Group == RowGroup.TLALess1 || row.Group == RowGroup.TLAMin)
                {
                    return false;
                }

                return true;
            }
            return true;
        }

        /// <summary>
        /// Recomputes header height, margins, content height and scrollbar settings, then
        /// invalidates. It does nothing until the control has a parent.
        /// </summary>
        private void UpdateControl()
        {
            if (this.Parent == null)
            {
                return;
            }
            // The glower is stopped here and restarted by the next paint at the recomputed icon
            // position.
            if (this.diagGlower != null)
            {
                this.diagGlower.Stop();
            }
            if (this.headerImage != null)
            {
                this.headerImage.Dispose();
                this.headerImage = null;
            }
            this.headerHeight = 0;
            if (this.showHeader && fiberResults != null)
            {
                this.headerHeight = DpiHelper.ScaleY(24) + DpiHelper.ScaleY(4);
            }

            int reqDetailsHeight = 0;
            int detailsMaxHeight = this.Height - this.headerHeight;
            if (fiberResults != null)
            {
                ResolveMargins(detailsMaxHeight);
                reqDetailsHeight = GetDetailsRequiredHeight();
            }
            // The details bitmap is at least the viewport height even with no results, so OnPaint
            // still fills the visible area.
            this.detailsHeight = System.Math.Max(reqDetailsHeight, this.Height - this.headerHeight);

            if (fiberResults == null || Height < 1)
            {
                scrollOffsetY = 0;
                VScrollBar.Visible = false;
            }
            else
            {
                int maxViewPortHeight = Height - this.headerHeight;
                bool scrollForDetails = this.detailsHeight > maxViewPortHeight;
                if (scrollForDetails)
                {
                    VScrollBar.Height = Height - this.headerHeight;
                    VScrollBar.Location = new Point(Width - (ScaleWidth(2) + VScrollBar.Width), this.headerHeight);
                    // Example with a 200 px viewport and 350 px of content: SmallChange 50,
                    // LargeChange 100, Maximum 250, so the highest reachable value is 151.
                    int vsbSmallChange = maxViewPortHeight / 4;
                    int vsbLargeChange = maxViewPortHeight / 2;
                    int vsbMaximum = detailsHeight - maxViewPortHeight + vsbLargeChange;

                    // Each property is assigned only when it differs from its current value.
                    if (VScrollBar.SmallChange != vsbSmallChange)
                    {
                        VScrollBar.SmallChange = vsbSmallChange;
                    }
                    if (VScrollBar.LargeChange != vsbLargeChange)
                    {
                        VScrollBar.LargeChange = vsbLargeChange;
                    }
                    if (VScrollBar.Maximum != vsbMaximum)
                    {
                        VScrollBar.Maximum = vsbMaximum;
                    }
                }
                // When everything fits, the view returns to the top; assigning Value raises
                // ValueChanged only if it was non-zero.
                if (!scrollForDetails)
                {
                    scrollOffsetY = 0;
                    VScrollBar.Value = 0;
                }
                VScrollBar.Visible = scrollForDetails;
            }

            Invalidate();
        }

        /// <summary>
        /// Measures the content with the same per-row steps as the OnPaint loop: group gaps, the
        /// location caption row, and meterHeight + rowMarginY per row, minus the final row gap.
        /// Example with a header, groups of 2 and 1 rows, meterHeight 20, rowMarginY 3,
        /// groupMarginY 5: 6 + 3 * 23 + 5 - 3 = 77.
        /// </summary>
        private int GetDetailsRequiredHeight()
        {
            int reqIfDetailsHeight = 0;
            if (fiberResults != null)
            {
                {
                    RowGroup lastRowGroup = RowGroup.None;
                    reqIfDetailsHeight = 6;
                    if (headerHeight == 0)
                    {
                        reqIfDetailsHeight += 6;
                    }
                    foreach (FiberResultRow row in fiberResults.Rows)
                    {
                        if (lastRowGroup != RowGroup.None && row.Group != lastRowGroup)
                        {
                            reqIfDetailsHeight += this.groupMarginY;
                        }
                        // A location row is counted whenever a FiberInformation group starts.
                        if (row.Group != lastRowGroup && row.Group == RowGroup.FiberInformation && showLocation)
                        {
                            reqIfDetailsHeight += this.meterHeight;
                        }
                        reqIfDetailsHeight += this.meterHeight + this.rowMarginY;
                        lastRowGroup = row.Group;
                    }
                    reqIfDetailsHeight -= this.rowMarginY;
                }
            }

            return reqIfDetailsHeight;
        }

        /// <summary>
        /// Chooses the widest spacing that still fits the viewport, testing candidates from widest
        /// to tightest. It must run before GetDetailsRequiredHeight and painting, which both read
        /// the resulting margins.
        /// </summary>
        private void ResolveMargins(int viewPortHeight)
        {
            // Index-paired candidates: row gap and full group gap for each step. Index 1 is used
            // when there are no rows or when no step fits.
            int[] coeffCandidates = new int[] { 8, 3, 2, 1, 1 };
            int[] groupCandidates = new int[] { 14, 8, 5, 6, 4 };
            int selectedIndex = 1;
            int countGroupChanges = 0;
            rowMarginY = ScaleHeight(1);
            groupMarginY = ScaleHeight(6);

            if (fiberResults != null && fiberResults.Rows.Count > 0)
            {
                int rowCount = fiberResults.Rows.Count;
                int unifiedRowCount = 0;
                bool unified = true;
                int unifiedCurRow = 0;
                RowGroup lastRowGroup = RowGroup.None;
                bool hasLocation = false;
                // Counts group changes and gaps between rows of the same group; unified stays true
                // only if every group before the last one has a single row.
                foreach (FiberResultRow row in fiberResults.Rows)
                {
                    if (lastRowGroup != RowGroup.None && row.Group != lastRowGroup)
                    {
                        if (unified && unifiedCurRow > 1)
                        {
                            unified = false;
                        }
                        countGroupChanges++;
                        unifiedCurRow = 0;
                    }
                    else
                    {
                        unifiedRowCount++;
                    }
                    if (row.Group == RowGroup.FiberInformation && showLocation)
                    {
                        hasLocation = true;
                    }
                    lastRowGroup = row.Group;
                    unifiedCurRow++;
                }
                // After this, unifiedRowCount is the number of in-group gaps. Groups of 2, 1 and 3
                // rows count 4 before it and 3 after, with 2 group changes.
                unifiedRowCount -= 1;// Last gap

                // In this case group gaps are treated as ordinary row gaps, and groupMarginY later
                // collapses to zero extra.
                if (unified)
                {
                    // Calculate like unified
                    unifiedRowCount += countGroupChanges;
                    countGroupChanges = 0;
                }

                const int DiagMargin = 6;
                // The space left for gaps is the viewport minus a 6 px margin, every meter row and
                // the optional location caption row.
                int availHeight = viewPortHeight - DiagMargin;
                availHeight -= rowCount * meterHeight;
                if (hasLocation)
                {
                    availHeight -= meterHeight;
                }

                // Example at scale 1 with 6 rows of meterHeight 20, 3 in-group gaps and 2 group
                // changes. A 200 px viewport leaves 74, and step 0 needs 3 * 8 + 2 * 14 = 52, so
                // it fits. A 150 px viewport leaves 24: step 0 needs 52, step 1 needs 25 and step
                // 2 needs 16, so step 2 is chosen.
                for (int step = 0; step < coeffCandidates.Length; step++)
                {
                    if ((unifiedRowCount * ScaleHeight(coeffCandidates[step]) + countGroupChanges * ScaleHeight(groupCandidates[step])) <= availHeight)
                    {
                        selectedIndex = step;
                        break;
                    }
                }
            }
            rowMarginY = ScaleHeight(coeffCandidates[selectedIndex]);
            groupMarginY = (countGroupChanges == 0) ? rowMarginY : ScaleHeight(groupCandidates[selectedIndex]);
            // OnPaint adds rowMarginY after every row and groupMarginY only at a group change, so
            // storing the difference makes the total gap between groups equal the group candidate.
            // In the step 2 example this stores 5 - 2 = 3.
            groupMarginY -= rowMarginY;
        }

        /// <summary>
        /// The same horizontal offset txtX is used for both captions, measured from each meter's
        /// start. The AB position is kept in abTextX for the identifier drawing that follows.
        /// </summary>
        private void DrawHeaderDirections(Graphics gx, int abMeterX, int baMeterX, int meterWidth, int headerHeight, PonUnitCloserTo mainUnitCloserTo)
        {
            using (Font fontBig = RalsanexFonts.CreateDefaultBold(9F))
            {
                using (SolidBrush textBrush = new SolidBrush(RalsanexColors.NormalText))
                {
                    string direction1 = mainUnitCloserTo.IsSpecified() ? Properties.Resources.DirectionCOToPr : Properties.Resources.DirectionAB;
                    string direction2 = mainUnitCloserTo.IsSpecified() ? Properties.Resources.DirectionPrToCO : Properties.Resources.DirectionBA;
                    SizeF sizeDir1 = gx.MeasureString(direction1, fontBig);
                    int bidirTextMargin = DpiHelper.ScaleY(24);
                    int headerContentHeight = bidirTextMargin + DpiHelper.ScaleY(4);
                    // Centered on the first caption's width minus a ScaleY(24) allowance. The
                    // vertical centering uses ScaleY(24) + ScaleY(4), the same value UpdateControl
                    // gives headerHeight.
                    int txtX = (int)((meterWidth - sizeDir1.Width - bidirTextMargin) / 2);
                    this.abTextX = abMeterX + txtX;
                    int txtY = (int)((headerContentHeight - sizeDir1.Height) / 2);
                    gx.DrawString(direction1, fontBig, textBrush, abMeterX + txtX, txtY);
                    gx.DrawString(direction2, fontBig, textBrush, baMeterX + txtX, txtY);
                }
            }
        }

        private void VScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // The only place the scrollbar position is copied into scrollOffsetY, which painting
            // and hit-testing read.
            scrollOffsetY = VScrollBar.Value;
            if (this.VScrollValueChanged != null)
            {
                this.VScrollValueChanged(this, EventArgs.Empty);
            }
            Invalidate();
        }


        /// <summary>
        /// Any direction other than upstream or downstream draws nothing. The icon is drawn at its
        /// own size, one pixel below y.
        /// </summary>
        private static void DrawWavelengthDirection(PonDirection direction, Graphics gx, Bitmap notUsedInFF, int x, int y)
        {
            Bitmap bmp = null;
            switch (direction)
            {
                case PonDirection.Upstream:
                    // DPI tiers: a ratio up to 1.0 uses the base set, up to 1.25 the 125 set, and
                    // anything larger the 150 set. The choice is cached on first use, so a later
                    // DPI change is not picked up.
                    if (FiberDetails.bmpUpstream == null)
                    {
                        float ratio = DpiHelper.RatioX;
                        if (ratio <= 1.0F)
                        {
                            FiberDetails.bmpUpstream = Properties.PDResources.Upstream;
                        }
                        else if (ratio <= 1.25F)
                        {
                            FiberDetails.bmpUpstream = Properties.PDResources125.Upstream;
                        }
                        else
                        {
                            FiberDetails.bmpUpstream = Properties.PDResources150.Upstream;
                        }
                    }
                    bmp = FiberDetails.bmpUpstream;
                    break;

                case PonDirection.Downstream:
                    {
                        if (FiberDetails.bmpDownstream == null)
                        {
                            float ratio = DpiHelper.RatioX;
                            if (ratio <= 1.0F)
                            {
                                FiberDetails.bmpDownstream = Properties.PDResources.Downstream;
                            }
                            else if (ratio <= 1.25F)
                            {
                                FiberDetails.bmpDownstream = Properties.PDResources125.Downstream;
                            }
                            else
                            {
                                FiberDetails.bmpDownstream = Properties.PDResources150.Downstream;
                            }

                        }
                        bmp = FiberDetails.bmpDownstream;
                        break;
                    }
            }
            if (bmp != null)
            {
                gx.DrawImage(bmp, new Rectangle(x, y + 1, bmp.Width, bmp.Height));
            }
        }

        /// <summary>
        /// Same DPI tiers without caching: a ratio of 1.1 returns the 125 image and 1.5 returns the
        /// 150 image.
        /// </summary>
        private static Bitmap GetInfoImage()
        {
            float ratio = DpiHelper.RatioX;
            if (ratio <= 1.0F)
            {
                return Properties.PDResources.Info24;
            }
            if (ratio <= 1.25F)
            {
                return Properties.PDResources125.Info24;
            }
            return Properties.PDResources150.Info24;
        }

        /// <summary>
        /// AutoScaleMode is None here; sizes in this class are scaled through DpiHelper and
        /// ScaleHeight/ScaleWidth. The constructor then overrides the back color and the scrollbar
        /// width.
        /// </summary>
        private void InitializeComponent()
        {
            this.VScrollBar = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // VScrollBar
            // 
            this.VScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.VScrollBar.Location = new System.Drawing.Point(483, 25);
            this.VScrollBar.Name = "VScrollBar";
            this.VScrollBar.Size = new System.Drawing.Size(25, 125);
            this.VScrollBar.TabIndex = 0;
            this.VScrollBar.ValueChanged += new System.EventHandler(this.VScrollBar_ValueChanged);
            // 
            // FiberDetails
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.VScrollBar);
            this.Name = "FiberDetails";
            this.Size = new System.Drawing.Size(508, 150);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Draws fiber result headers (pass/fail text and icon, a diagnostics icon and an identifier) and
 * threshold meters onto a Graphics, and records where each clickable item landed so a mouse press
 * can open a callout bubble. The draw methods append to two hit lists, and only the two Clear
 * methods empty them. OnMouseDown hit-tests the header rectangles first and the meter rectangles
 * second. It builds bubble bitmaps for the first hit and posts ShowBubble, which shows a modal
 * bubble and then disposes those bitmaps. Icons are static, shared by every instance and loaded
 * once at the DPI ratio seen on the first header draw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.WinForms;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Oltsx.UI.WinForms.Properties;

using ControlExtensions = Ralsanex.Selnerix.UI.WinForms.ControlExtensions;
using SharedResources = Ralsanex.Oltsx.SharedResources;

namespace Ralsanex.Oltsx.UI.WinForms {
    public class MeterHostControl : XUserControl {
        #region Fields and such

        /// <summary>
        /// Unscaled base height; the constructor adds DPI adjustments to it.
        /// </summary>
        protected int meterHeight = 19;

        protected const int HeaderItemPadding = 2;
        protected const int StatusIconSize = 24;
        protected const int MetersMarginX = 10;
        protected const int DetailsMarginX = 8;
        protected const int DetailsMarginTop = 2;
        protected const int DetailsMarginBottom = 4;
        protected const int DetailsTextPaddingRight = 5;

        protected const float NormalFontSize = 9.0f;
        protected const float ValueFontSize = 11.0f;

        /// <summary>
        /// Loaded lazily in DrawHeaderIdentifierAndStatus; a null passImage is the sign that none
        /// of the four is loaded yet.
        /// </summary>
        private static Image passImage;
        private static Image failImage;
        private static Image infoImage;
        private static Image infoBackImage;

        private readonly List<MeterClickInfo> meterClickInfos = new List<MeterClickInfo>();
        private readonly List<FiberStatusClickInfo> fiberStatusClickInfos = new List<FiberStatusClickInfo>();
        /// <summary>
        /// Meter hit rectangles are stored in unscrolled coordinates and compared with the mouse
        /// point plus this offset. Header rectangles have this offset subtracted when they are
        /// drawn and are compared with the raw mouse point.
        /// </summary>
        protected int scrollOffsetY = 0;

        private bool statusBubbleInfoEnabled = true;
        private bool useTopMostOwnerForm = true;

        #endregion

        #region Constructors and such

        public MeterHostControl() {
            // At ratio 1.5 or above the base grows from 19 to 22 before ScaleY is applied, which
            // gives meters extra room beyond plain scaling.
            if (DpiHelper.RatioY >= 1.50) {
                this.meterHeight += 3;
            }

            meterHeight = DpiHelper.ScaleY(meterHeight);
        }

        #endregion

        #region Public Properties
        [DefaultValue(true)]
        public virtual bool StatusBubbleInfoEnabled {
            get { return statusBubbleInfoEnabled; }
            set { statusBubbleInfoEnabled = value; }
        }

        [DefaultValue(true)]
        public bool UseTopMostOwnerForm {
            get { return useTopMostOwnerForm; }
            set { useTopMostOwnerForm = value; }
        }

        #endregion

        #region Protected and Private event handlers...

        /// <summary>
        /// Header hits take priority over meters. A header hit with bubbles disabled still counts
        /// as found, so it shows nothing and also blocks the meter lookup.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            bool bubbleResultFound = false;

            Form ownerForm = this.FindOwnerForm(false);
            Point mousePt = new Point(e.X, e.Y);
            Point callOutPoint = Point.Empty;
            List<Bitmap> bubbleBmpResults = new List<Bitmap>();
            Color backColor = Color.White;

            foreach (FiberStatusClickInfo fsci in fiberStatusClickInfos) {
                if (!fsci.PassFailRectangle.IsEmpty) {
                    if (fsci.PassFailRectangle.Contains(mousePt)) {
                        if (statusBubbleInfoEnabled) {
                            // The callout points about 14 scaled pixels into the rectangle, at its
                            // vertical centre, which is where the status icon sits.
                            callOutPoint = new Point(fsci.PassFailRectangle.Left + DpiHelper.ScaleX(2) + DpiHelper.ScaleX(12), fsci.PassFailRectangle.Top + fsci.PassFailRectangle.Height/2);
                            bubbleBmpResults.Add(BubbleCreation.CreatePassFailInfoImage(fsci.FiberResults.PassFailInfos, ownerForm));
                        }

                        bubbleResultFound = true;
                        break;
                    }
                }

                if (!fsci.DiagnosticRectangle.IsEmpty) {
                    if (fsci.DiagnosticRectangle.Contains(mousePt)) {
                        if (statusBubbleInfoEnabled) {
                        callOutPoint = new Point(fsci.DiagnosticRectangle.Left + 2 + 12, fsci.DiagnosticRectangle.Top + fsci.DiagnosticRectangle.Height/2);
                        // Replaces the list instead of adding to it. Diagnostic lines are laid out
                        // at most 450 scaled pixels wide and a little shorter than the owner
                        // form's client area, on the info background colour.
                        bubbleBmpResults = BubbleCreation.FillDiagnostics(ownerForm, fsci.FiberResults.DiagnosticLines.ToArray(), SharedResources.ListBullet,
                                                                          DpiHelper.ScaleX(450),
                                                                          ownerForm.ClientSize.Height - this.ScaleHeight(20), 0, true);
                        backColor = RalsanexColors.InfoBack;
                        }

                        bubbleResultFound = true;
                        break;
                    }
                }
            }

            if (!bubbleResultFound) {
                // Converts the mouse point into the unscrolled coordinates used for meter
                // rectangles. The callout below subtracts the offset again to return to client
                // coordinates.
                Point offsetPt = new Point(e.X, e.Y + scrollOffsetY);
                foreach (MeterClickInfo mci in meterClickInfos) {
                    if (mci.Rectangle.Contains(offsetPt)) {
                        callOutPoint = new Point(e.X, mci.Rectangle.Top + mci.Rectangle.Height/2 - scrollOffsetY);
                        bubbleBmpResults.Add(BubbleCreation.FillThresholdsInfo(mci.MeterInfo, ownerForm, mci.DisplayTestConfigName, mci.DisplayLimitOnly));
                        break;
                    }
                }
            }

            // Only the first bitmap is checked for null, so a builder that returned null shows no
            // bubble.
            if (bubbleBmpResults.Count > 0 && bubbleBmpResults[0] != null) {
                // Posting the call lets this handler and base.OnMouseDown finish before the modal
                // bubble blocks in ShowDialog.
                this.BeginInvoke(
                    (Action)
                    (() => {
                        ShowBubble(ownerForm, callOutPoint, bubbleBmpResults, backColor);
                    }
                ));
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        /// Blocks until the bubble dialog closes, then disposes every bitmap it was given and
        /// empties the list, so callers must not reuse them.
        /// </summary>
        private void ShowBubble(Form ownerForm, Point callOutPoint, List<Bitmap> bubbleBmpResults, Color backColor) {
            using (BubbleMarginMeter liveBubble = new BubbleMarginMeter(ownerForm, this.PointToScreen(callOutPoint), bubbleBmpResults, 0, backColor)) {
                ownerForm.Refresh();
                liveBubble.ShowDialog();
            }

            // Iterates backwards so that removing entries does not shift the items still to be
            // visited.
            for (int ix = bubbleBmpResults.Count - 1; ix >= 0; --ix) {
                Bitmap b = bubbleBmpResults[ix];
                bubbleBmpResults.Remove(b);

                b.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Lays items out right to left from headerWidth: pass/fail text, then its icon, then the
        /// diagnostics icon. The identifier is drawn from the left edge and clipped to the space
        /// that remains. Unless identifierOnly is set, each call adds one FiberStatusClickInfo,
        /// even when both of its rectangles stay empty.
        /// </summary>
        protected void DrawHeaderIdentifierAndStatus(FiberResults results, Graphics gx, int headerWidth, int dirTextX, int offsetY, bool identifierOnly,
                                                     ImageGlower diagGlower = null, Image backImage = null) {
            int rightX = headerWidth - DpiHelper.ScaleY(HeaderItemPadding);
            int imageSize = DpiHelper.ScaleY(StatusIconSize);
            int imageMargin = DpiHelper.ScaleX(HeaderItemPadding);
            // Row height is the icon plus 4 scaled pixels; text is centred vertically within it.
            int height = imageSize + DpiHelper.ScaleY(4);

            if (!identifierOnly) {
                if (passImage == null) {
                    float ratioX = DpiHelper.RatioX;
                    // Picks the resource set matching the ratio: up to 1.0, up to 1.25, or the
                    // 150% set for anything larger.
                    if (ratioX <= 1.0f) {
                        passImage = PDResources.Pass24;
                        failImage = PDResources.Fail24;
                        infoImage = PDResources.Info24;
                        infoBackImage = PDResources.InfoBack24;
                    }
                    else if (ratioX <= 1.25f) {
                        passImage = PDResources125.Pass24;
                        failImage = PDResources125.Fail24;
                        infoImage = PDResources125.Info24;
                        infoBackImage = PDResources125.InfoBack24;
                    }
                    else {
                        passImage = PDResources150.Pass24;
                        failImage = PDResources150.Fail24;
                        infoImage = PDResources150.Info24;
                        infoBackImage = PDResources150.InfoBack24;
                    }
                }

                Rectangle passFailRect = Rectangle.Empty;
                Rectangle diagRect = Rectangle.Empty;

                if (results.PassFail.IsPassOrFail()) {
                    using (Font font = CreatePassFailTextFont())
                    using (SolidBrush brush = new SolidBrush(results.PassFail == PassFail.Pass ? RalsanexColors.Pass : RalsanexColors.Fail)) {
                        string text = results.PassFail.GetText();
                        SizeF size = gx.MeasureString(text, font);
                        // Example: with the right edge at headerWidth minus 2 and text 40 wide,
                        // the text starts at headerWidth minus 42. The icon then steps a further
                        // 26 scaled pixels left.
                        rightX -= (int) size.Width;
                        gx.DrawString(text, font, brush, rightX, offsetY + (height - size.Height)/2.0f);
                        // The clickable area spans the text, the icon and 6 extra pixels, starting
                        // from the left edge set below.
                        passFailRect.Width = (int) size.Width + imageSize + DpiHelper.ScaleX(6);
                        passFailRect.Height = height;
                    }

                    rightX -= DpiHelper.ScaleX(26);
                    DrawImage(gx, (results.PassFail == PassFail.Pass ? passImage : failImage), rightX, offsetY + 2, StatusIconSize);
                    rightX -= imageMargin;
                    passFailRect.X = rightX;
                    // Stored minus the scroll offset so it matches the raw mouse point tested in
                    // OnMouseDown.
                    passFailRect.Y = offsetY - scrollOffsetY;
                }

                if (results.HasDiagnostics) {
                    rightX -= DpiHelper.ScaleX(26);
                    int y = offsetY + DpiHelper.ScaleX(2);
                    // The glow runs only when both a glower and a background image are supplied.
                    // The info back icon is drawn first, and the glower starts at the same spot.
                    if (diagGlower != null && backImage != null) {
                        DrawImage(gx, infoBackImage, rightX, y, DpiHelper.ScaleX(StatusIconSize));
                        diagGlower.Start(backImage, new Point(rightX, y));
                    }

                    DrawImage(gx, infoImage, rightX, y, DpiHelper.ScaleX(StatusIconSize));

                    rightX -= imageMargin;
                    diagRect.X = rightX;
                    diagRect.Y = offsetY - scrollOffsetY;
                    diagRect.Width = imageSize + imageMargin*2;
                    diagRect.Height = height;
                }

                fiberStatusClickInfos.Add(new FiberStatusClickInfo(passFailRect, diagRect, results));
            }

            if (!String.IsNullOrEmpty(results.Identifier)) {
                // A dirTextX of 0 means the identifier may extend up to whatever the status items
                // left free.
                rightX = (dirTextX == 0 ? rightX : dirTextX);

                float y;
                string s;
                using (Font font = CreateIdentifierFont())
                using (SolidBrush brush = new SolidBrush(RalsanexColors.NormalText)) {
                    s = results.IdentifierWithFiberTypes;
                    SizeF size = gx.MeasureString(s, font);
                    y = offsetY + (height - size.Height)/2.0f;
                    // Truncates the identifier so it fits between the left padding and the
                    // computed right limit.
                    s = ControlExtensions.FitText(s, gx, font, rightX - HeaderItemPadding, true);
                    gx.DrawString(s, font, brush, HeaderItemPadding, y);
                }
            }
        }

        /// <summary>
        /// A null MeterInfo draws nothing. Clickable meters register their rectangle shifted down
        /// by clickOffsetY, which keeps hit tests in unscrolled coordinates.
        /// </summary>
        protected void DrawThresholdMeter(Graphics gx, Rectangle rect, MeterInfo mi, Font font, int clickOffsetY = 0) {
            if (mi != null) {
                if (mi.Clickable) {
                    meterClickInfos.Add(new MeterClickInfo(new Rectangle(rect.X, rect.Y + clickOffsetY, rect.Width, rect.Height), mi));
                }

                ThresholdMeter.PaintToGraphics(gx, rect, mi.ValueText, mi.PassFail, mi.Percent, font, String.Empty, false, mi.HasMaxLimit, mi.HasMinLimit);
            }
        }

        protected void ClearMeterClickInfos() {
            this.meterClickInfos.Clear();
        }

        protected void ClearFiberStatusClickInfos() {
            this.fiberStatusClickInfos.Clear();
        }

        /// <summary>
        /// Prefers the process main window when forced or when UseTopMostOwnerForm is set, and
        /// falls back to this control's own form. The result can be null when neither exists.
        /// </summary>
        protected Form FindOwnerForm(bool forceTopMost) {
            Form ownerForm = null;

            if (forceTopMost || useTopMostOwnerForm) {
                ownerForm = Control.FromHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle) as Form;
            }

            if (ownerForm == null) {
                ownerForm = this.FindForm();
            }

            return ownerForm;
        }

        private static Font CreateIdentifierFont() {
            return RalsanexFonts.CreateDefaultBold(12.0f);
        }

        private static Font CreatePassFailTextFont() {
            return RalsanexFonts.CreateDefaultBold(12.0f);
        }

        /// <summary>
        /// Draws the image at its own pixel size with its top-left corner at (x, y).
        /// </summary>
        protected static void DrawImage(Graphics gx, Image image, int x, int y, int size) {
            gx.DrawImage(image, new Rectangle(x, y, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
        }

        #region Private helper class
        /// <summary>
        /// Hit record for one drawn meter; the bubble for it shows the meter's threshold details.
        /// </summary>
        private class MeterClickInfo {
            private Rectangle rect;
            private MeterInfo meterInfo;

            public MeterClickInfo(Rectangle rect, MeterInfo meterInfo) {
                this.rect = rect;
                this.meterInfo = meterInfo;
            }

            public Rectangle Rectangle {
                get { return rect; }
            }

            public MeterInfo MeterInfo {
                get { return meterInfo; }
            }

            public bool DisplayTestConfigName {
                // Exact complement of DisplayLimitOnly: the test config name is shown for every
                // group outside the iOLTS, Reflex and OTDR family.
                get { return (meterInfo.Group != RowGroup.iOLTS) && (meterInfo.Group != RowGroup.Reflex) && (meterInfo.Group != RowGroup.OTDR) && (meterInfo.Group != RowGroup.OTDRBack) && (meterInfo.Group != RowGroup.OTDRLength) && (meterInfo.Group != RowGroup.OTDRPairedLoss) && (meterInfo.Group != RowGroup.OTDRClosureLoss); }
            }

            public bool DisplayLimitOnly {
                get { return (meterInfo.Group == RowGroup.iOLTS) || (meterInfo.Group == RowGroup.Reflex) || (meterInfo.Group == RowGroup.OTDR) || (meterInfo.Group == RowGroup.OTDRBack) || (meterInfo.Group == RowGroup.OTDRLength) || (meterInfo.Group == RowGroup.OTDRPairedLoss) || (meterInfo.Group == RowGroup.OTDRClosureLoss); }
            }
        }

        /// <summary>
        /// Hit record for one header row. An empty rectangle means that status item was not drawn,
        /// and OnMouseDown skips it.
        /// </summary>
        private class FiberStatusClickInfo {
            private Rectangle passFailRect;
            private Rectangle diagRect;
            private FiberResults fiberResults;

            public FiberStatusClickInfo(Rectangle passFailRect, Rectangle diagRect, FiberResults fiberResults) {
                this.passFailRect = passFailRect;
                this.diagRect = diagRect;
                this.fiberResults = fiberResults;
            }

            public Rectangle PassFailRectangle {
                get { return passFailRect; }
            }

            public Rectangle DiagnosticRectangle {
                get { return diagRect; }
            }

            public FiberResults FiberResults {
                get { return fiberResults; }
            }
        }
        #endregion
    }
}

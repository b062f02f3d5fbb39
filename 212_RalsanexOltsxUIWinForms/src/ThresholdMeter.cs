/*
 * Draws a horizontal meter whose fill and text colours show a pass, fail or unknown state, and
 * whose fill length follows a percentage. All drawing goes through the static PaintToGraphics,
 * which renders into an offscreen bitmap and then copies it to the target graphics, so other code
 * can paint a meter without a control instance. The public overload packs its arguments into
 * PaintParams. The control's OnPaint passes its own Text, Percent and PassFail with no test name
 * or limits. Setting Text, Percent or PassFail invalidates the control, so the next paint reflects
 * the change.
 */
namespace Ralsanex.Oltsx.UI.WinForms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.UI.WinForms;
    using Ralsanex.Oltsx.UI.WinForms.Properties;

    /// <summary>
    /// Meter that has a threshold value.
    /// </summary>
    public sealed class ThresholdMeter : Control
    {
        private static readonly Color FailBackColor = Color.FromArgb(173, 15, 15);
        private static readonly Color FailTextColor = Color.White;
        private static readonly Color FailSeparColor = Color.FromArgb(225, 0, 0);
        private static readonly Color PassBackColor = Color.FromArgb(146, 208, 80);
        private static readonly Color PassTextColor = Color.Black;
        private static readonly Color PassSeparColor = Color.Green;
        private static readonly Color UnknownBackColor = Color.FromArgb(222, 222, 222);
        private static readonly Color UnknownTextColor = Color.Black;
        private static readonly Color UnknownSeparColor = Color.Gray;

        /// <summary>
        /// Pixel constants: a fill is never narrower than minPartWidth, marginText is the room a
        /// label needs inside the fill, marginX is the gap between the fill edge and the text, and
        /// minTextX is the default left text position.
        /// </summary>
        private const int minPartWidth = 5;
        private const int marginText = 20;
        private const int marginX = 2;
        private const int minTextX = 7;

        /// <summary>
        /// Gradient images shared by all meters, assigned once by PD_InitImages.
        /// </summary>
        private static Bitmap bmpMeterGradiantLeft;
        private static Bitmap bmpMeterGradiantRight;

        private int percent;
        private PassFail passFail = PassFail.Unknown;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ThresholdMeter()
        {
            // Loads the shared gradients; PaintToGraphics also does this because it is static and
            // can run before any meter exists.
            PD_InitImages();
            this.Font = RalsanexFonts.CreateDefault();
            this.TabStop = false;
        }

        #region Public Members

        /// <summary>
        /// Associated text.
        /// </summary>
        public override String Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Value representation in meter.
        /// </summary>
        [DefaultValue(0)]
        public int Percent
        {
            get { return this.percent; }
            // Clamped to [-100, 100], so 150 is stored as 100 and -250 as -100. Like Text,
            // setting this repaints the control.
            set { this.percent = System.Math.Min(100, System.Math.Max(-100, value)); this.Invalidate(); }
        }

        /// <summary>
        /// A pass or fail value.
        /// </summary>
        [DefaultValue(PassFail.Unknown)]
        public PassFail PassFail
        {
            get { return this.passFail; }
            set { this.passFail = value; this.Invalidate(); }
        }

        public static void PaintToGraphics(
            Graphics gx,
            Rectangle rect,
            string text,
            PassFail passFail,
            int percent,
            Font font,
            string testCfgName,
            bool displayOnlyLimit,
            bool hasMaxLimit,
            bool hasMinLimit)
        {
            // HasGlobalMinLimit and MinText are not set here, so callers of this overload get
            // false and null for them.
            var paintParams = new PaintParams
                {
                    Rect = rect,
                    Text = text,
                    PassFail = passFail,
                    Percent = percent,
                    Font = font,
                    TestCfgName = testCfgName,
                    DisplayOnlyLimit = displayOnlyLimit,
                    HasMaxLimit = hasMaxLimit,
                    HasMinLimit = hasMinLimit
                };
            PaintToGraphics(gx, paintParams);
        }

        /// <summary>
        /// Draw to graphics at position rect.
        /// </summary>
        internal static void PaintToGraphics(Graphics gx, PaintParams paintParams)
        {
            // For rectangles under 2 pixels high, nothing is drawn.
            if (paintParams.Rect.Height < 2)
            {
                return;
            }

            PD_InitImages();
            // Only the right image's width is read; it places the right gradient against the right
            // edge.
            int gradImageWidth = bmpMeterGradiantRight.Width;

            int width = paintParams.Rect.Width;
            int height = paintParams.Rect.Height;
            Rectangle rect = paintParams.Rect;
            using (var bmp = new Bitmap(width, height))
            {
                using (Graphics gxBmp = Graphics.FromImage(bmp))
                {
                    using (Font limitFont = RalsanexFonts.CreateDefault())
                    {
                        SizeF textSize;
                        // Text is measured when present, otherwise the test name; textSize then
                        // drives the text positions below.
                        if (String.IsNullOrEmpty(paintParams.Text))
                        {
                            textSize = gxBmp.MeasureString(paintParams.TestCfgName, paintParams.Font);
                        }
                        else
                        {
                            textSize = gxBmp.MeasureString(paintParams.Text, paintParams.Font);
                        }

                        float xTextBase = minTextX;
                        // Text is centred vertically, but never placed above the top edge when it
                        // is taller than the rectangle.
                        float yTextBase = Math.Max(0, ((float)paintParams.Rect.Height - textSize.Height) / 2F);

                        // The unknown colour is the base. For PassFail.Unknown, or any value the
                        // switch does not handle, the meter stays this grey, with dark text at
                        // minTextX.
                        gxBmp.Clear(UnknownBackColor);

                        // default value is unknown
                        Color textColor = UnknownTextColor;

                        int greenLength = 0;
                        int greenLengthMaxVal = paintParams.Rect.Width;
                        switch (paintParams.PassFail)
                        {
                            #region Pass
                            case PassFail.Pass:
                                using (Brush backBrush = new SolidBrush(PassBackColor))
                                {
                                    gxBmp.FillRectangle(backBrush, new Rectangle(0, 0, paintParams.Rect.Width, paintParams.Rect.Height));
                                }

                                // draw left gradient if min limit present
                                if (paintParams.HasMinLimit)
                                {
                                    gxBmp.DrawImage(bmpMeterGradiantLeft, 0, 0);
                                }

                                // draw right gradient if max limit present
                                if (paintParams.HasMaxLimit)
                                {
                                    gxBmp.DrawImage(bmpMeterGradiantRight, paintParams.Rect.Width - gradImageWidth, 0);
                                }

                                // The fill is Percent of the width, clamped to [minPartWidth,
                                // width]. For width 200, a percent of 40 gives 80, and -30 gives
                                // -60, which is raised to 5.
                                greenLength = Math.Max(minPartWidth, Math.Min(greenLengthMaxVal, (int)(greenLengthMaxVal * ((double)paintParams.Percent / 100))));

                                using (Brush backBrush = new SolidBrush(UnknownBackColor))
                                {
                                    // Painting the unknown colour to the right of the fill also
                                    // covers any part of the right gradient that lies beyond the
                                    // fill.
                                    gxBmp.FillRectangle(backBrush, new Rectangle(greenLength, 0, paintParams.Rect.Width - greenLength, paintParams.Rect.Height));
                                }

                                float greenLen = (float)greenLength;
                                float fGreenLengthMaxVal = (float)greenLengthMaxVal;

                                // Text fits inside the fill when it is narrower than the fill
                                // minus marginText. It is then right-aligned within the fill in
                                // the pass text colour; for example, a fill of 80 and text of 50
                                // give x = 80 - 52 = 28.
                                if (textSize.Width < greenLen - (marginText))
                                {
                                    xTextBase = (greenLen - (textSize.Width + marginX));
                                    textColor = PassTextColor;
                                }
                                else
                                {
                                    // Otherwise the text starts just right of the fill in the
                                    // default dark colour, and falls back to minTextX when it
                                    // would run past the right edge.
                                    xTextBase = (greenLength + marginX);
                                    if (xTextBase + (textSize.Width + marginX) > fGreenLengthMaxVal)
                                    {
                                        xTextBase = minTextX;
                                    }
                                }

                                break;
                            #endregion
                            #region Fail
                            case PassFail.Fail:
                                // A non-negative percent fills the whole width red, with white
                                // text right-aligned. A negative percent leaves a 5-pixel red stub
                                // and keeps dark text at minTextX.
                                if (paintParams.Percent >= 0)
                                {
                                    // normal case
                                    greenLength = greenLengthMaxVal;
                                    xTextBase = (paintParams.Rect.Width - textSize.Width) - marginX;
                                    textColor = FailTextColor;
                                }
                                else
                                {
                                    // under min limit case
                                    greenLength = minPartWidth;
                                }

                                using (Brush backBrush = new SolidBrush(UnknownBackColor))
                                {
                                    gxBmp.FillRectangle(backBrush, new Rectangle(0, 0, paintParams.Rect.Width, paintParams.Rect.Height));
                                }

                                using (Brush backBrush = new SolidBrush(FailBackColor))
                                {
                                    gxBmp.FillRectangle(backBrush, new Rectangle(0, 0, greenLength, paintParams.Rect.Height));
                                }

                                break;
                            #endregion
                        }

                        using (Brush textBrush = new SolidBrush(textColor))
                        {
                            // Plain text is drawn only when neither limit-only mode nor a test
                            // name is set; OnPaint always takes this path.
                            if (!paintParams.DisplayOnlyLimit && String.IsNullOrEmpty(paintParams.TestCfgName))
                            {
                                gxBmp.DrawString(paintParams.Text, paintParams.Font, textBrush, xTextBase, yTextBase);
                            }
                            else
                            {
                                if (!paintParams.DisplayOnlyLimit)
                                {
                                    int minLimitsOffset = 0;
                                    // calcolate the available width for the string in case of min limit is reported
                                    SizeF testCfgSizeF = gxBmp.MeasureString(paintParams.TestCfgName, limitFont);
                                    SizeF limitSizeF = gxBmp.MeasureString(paintParams.Text, paintParams.Font);
                                    if (paintParams.HasGlobalMinLimit)
                                    {
                                        minLimitsOffset = DpiHelper.ScaleX(80);
                                    }

                                    float availableStringWidth = paintParams.Rect.Width - limitSizeF.Width - minTextX - minLimitsOffset;

                                    // string need to be fitted in the available area (ThreePoints needed)
                                    if (testCfgSizeF.Width > availableStringWidth)
                                    {
                                        // When the name does not fit, the ellipsis resource's
                                        // width is also subtracted, and FitText receives that
                                        // width with ThreePoints as the suffix. The shortened name
                                        // is stored back into paintParams, so the object the
                                        // caller passed in keeps it.
                                        float testCfgSizeFAvailable = paintParams.Rect.Width - (limitSizeF.Width + minTextX + minLimitsOffset) - gx.MeasureString(Resources.ThreePoints, limitFont).Width;
                                        paintParams.TestCfgName = paintParams.TestCfgName.FitText(gxBmp, limitFont, (int)testCfgSizeFAvailable, true, Resources.ThreePoints);
                                    }

                                    // The name is drawn after the global min offset and centred
                                    // vertically, using its size as measured before any
                                    // shortening.
                                    gxBmp.DrawString(paintParams.TestCfgName, limitFont, textBrush, (float)(marginX + minLimitsOffset), Math.Max(0F, ((float)paintParams.Rect.Height - testCfgSizeF.Height) / 2F));
                                }

                                // Min limit text is drawn near the left edge, preferring MinText
                                // and falling back to Text. Max limit text is right-aligned 5
                                // pixels from the edge, using textSize.
                                if (paintParams.HasMinLimit)
                                {
                                    if (!String.IsNullOrEmpty(paintParams.MinText))
                                    {
                                        gxBmp.DrawString(paintParams.MinText, paintParams.Font, textBrush, 6F, yTextBase);
                                    }
                                    else
                                    {
                                        gxBmp.DrawString(paintParams.Text, paintParams.Font, textBrush, 6F, yTextBase);
                                    }
                                }

                                if (paintParams.HasMaxLimit)
                                {
                                    gxBmp.DrawString(paintParams.Text, paintParams.Font, textBrush, (paintParams.Rect.Width - textSize.Width) - 5F, yTextBase);
                                }
                            }
                        }
                    }
                }

                // The offscreen bitmap is copied to the target in one call, at the rectangle's
                // position.
                gx.DrawImage(bmp, paintParams.Rect.X, paintParams.Rect.Y);
            }
        }

        #endregion

        #region Overrides and event handlers

        /// <summary>
        /// Do not erase background in order to avoid flickering..
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// Draw meter using double buffering..
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Passes an empty test name and false flags, so the control shows only its own Text,
            // with no gradients or limit texts.
            PaintToGraphics(e.Graphics, new Rectangle(0, 0, this.Width, this.Height), this.Text, this.passFail, this.percent, this.Font, String.Empty, false, false, false);
            base.OnPaint(e);
        }
        #endregion

        private static void PD_InitImages()
        {
            // Both images are assigned together, so checking the left one is enough.
            if (bmpMeterGradiantLeft == null)
            {
                bmpMeterGradiantLeft = WinForms.Properties.PDResources.MeterGradLeft;
                bmpMeterGradiantRight = WinForms.Properties.PDResources.MeterGradRight;
            }
        }

        /// <summary>
        /// Carries every drawing input for PaintToGraphics. The constructor sets Text and
        /// TestCfgName to empty strings; MinText starts as null, and Font has no default.
        /// </summary>
        internal class PaintParams
        {
            public PaintParams()
            {
                this.Text = String.Empty;
                this.TestCfgName = String.Empty;
            }

            public String Text { get; set; }
            public String TestCfgName { get; set; }
            public PassFail PassFail { get; set; }
            public int Percent { get; set; }
            public Font Font { get; set; }
            public bool DisplayOnlyLimit { get; set; }
            public Rectangle Rect { get; set; }
            public bool HasMaxLimit { get; set; }
            public bool HasGlobalMinLimit { get; set; }
            public bool HasMinLimit { get; set; }
            public String MinText { get; set; }
        }
    }
}

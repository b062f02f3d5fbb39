/*
 * Static colour and text-layout helpers for the control drawing code. RGBtoHSL turns a colour into
 * hue in degrees, with saturation and lightness in 0..1. HlsTransform shifts the lightness and
 * saturation of a colour by a signed fraction and converts back through HlsToColor, which uses
 * _toRGB for each channel. MeasureAndFormatString wraps text into lines that fit a rectangle and
 * drops the lines beyond its height. GetTextLocation places a block of measured size inside bounds
 * according to a ContentAlignment.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace Ralsanex.Kernos.Windows.Controls
{
    public static class GraphicHelper
    {
        /// <summary>
        /// Create a System.Drawing.Color structure specified by an HLS.
        /// </summary>
        /// <param name="h">Hue</param>
        /// <param name="l">Lightness</param>
        /// <param name="s">Saturation</param>
        /// <returns>The equivalent System.Drawing.Color structure.</returns>
        public static Color HlsToColor(float h, float l, float s)
        {
            // Lightness and saturation must be in 0..1. Hue is not checked, because _toRGB wraps
            // it into 0..360.
            if (l > 1.0f || l < 0.0f)
                throw new ArgumentOutOfRangeException("l");

            if (s > 1.0f || s < 0.0f)
                throw new ArgumentOutOfRangeException("s");

            // achromatic (gray)
            if (s == 0.0f)
                return Color.FromArgb((int)(l * 255.0f), (int)(l * 255.0f), (int)(l * 255.0f));

            // chromatic (color)
            float rm1, rm2;

            // Example: h=0, l=0.5, s=1 gives rm2=1 and rm1=0. Red samples hue 120 and gets 255,
            // green samples 0 and gets 0, and blue samples -120, which wraps to 240 and gets 0, so
            // the result is pure red.
            if (l <= 0.5f)
                rm2 = l + l * s;
            else
                rm2 = l + s - l * s;

            rm1 = 2.0f * l - rm2;

            byte r = _toRGB(rm1, rm2, h + 120.0f);
            byte g = _toRGB(rm1, rm2, h);
            byte b = _toRGB(rm1, rm2, h - 120.0f);

            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Piecewise ramp over hue: it rises from rm1 to rm2 across 0..60, holds rm2 until 180,
        /// falls back to rm1 across 180..240 and stays at rm1 from 240 up. The result is scaled to
        /// 0..255 and truncated.
        /// </summary>
        static private byte _toRGB(float rm1, float rm2, float rh)
        {
            // The % operator keeps the sign of the dividend, so a negative hue needs the extra
            // 360.
            rh %= 360.0f;
            if (rh < 0) rh += 360.0f;

            if (rh < 60.0f)
                rm1 = rm1 + (rm2 - rm1) * rh / 60.0f;
            else if (rh < 180.0f)
                rm1 = rm2;
            else if (rh < 240.0f)
                rm1 = rm1 + (rm2 - rm1) * (240.0f - rh) / 60.0f;
            return (byte)(rm1 * 255.0f);
        }


        public static System.Drawing.Color HlsTransform(
            Color c, float l, float s)
        {

            if (l < -1.0f || l > 1.0f)
                throw new ArgumentOutOfRangeException("l");

            if (s < -1.0f || s > 1.0f)
                throw new ArgumentOutOfRangeException("s");

            // RGBtoHSL writes hue, saturation and lightness in that order, so here hh holds the
            // hue, ss the saturation and h the lightness.
            double h, hh, ss;
            RGBtoHSL(c, out hh, out ss, out h);

            // A positive l moves lightness that fraction of the way to 1, and a negative l scales
            // it towards 0. Example: lightness 0.4 with l=0.5 becomes 0.7, and with l=-0.5 becomes
            // 0.2. Saturation below follows the same rule.
            if (l > 0.0f)
                h = h + (1.0 - h) * l;
            else if (l < 0.0f)
                h = h * (1.0f + l);

            if (s > 0.0f)
                ss = ss + (1.0 - ss) * s;
            else if (s < 0.0f)
                ss = ss * (1.0f + s);

            return
                HlsToColor((float)hh, (float)h, (float)ss);
        }

        /// <summary>
        /// Hue comes back in degrees, saturation and lightness in 0..1. Black (lightness 0) and
        /// greys (largest channel equal to smallest) return early with hue and saturation left at
        /// 0.
        /// </summary>
        public static void RGBtoHSL(Color rgb,
            out double h, out double s, out double l)
        {
            double r = rgb.R / 255.0;
            double g = rgb.G / 255.0;
            double b = rgb.B / 255.0;
            h = 0.0;
            s = 0.0;
            l = 0.0;
            double v;
            double m;
            double vm;
            double r2;
            double g2;
            double b2;

            v = Math.Max(r, g);
            v = Math.Max(v, b);
            m = Math.Min(r, g);
            m = Math.Min(m, b);

            l = (m + v) / 2.0;

            if (l <= 0.0) return;
            vm = v - m;
            s = vm;

            if (s > 0.0) s = s / (l <= 0.5 ? (v + m) : (2.0 - v - m));
            else return;

            // Each channel's distance from the maximum, divided by the spread, sets the position
            // inside the sextant chosen below.
            r2 = (v - r) / vm;
            g2 = (v - g) / vm;
            b2 = (v - b) / vm;
            // Example: pure red gives v=1, m=0, lightness 0.5, saturation 1 and g2=b2=1. Red is
            // the largest and green the smallest, so h=5+1=6, which becomes 360 degrees rather
            // than 0. HlsToColor wraps 360 back to 0, so the round trip still gives red.
            if (r == v)
                h = (g == m ? 5.0 + b2 : 1.0 - g2);
            else if (g == v)
                h = (b == m ? 1.0 + r2 : 3.0 - b2);
            else h = (r == m ? 3.0 + g2 : 5.0 - r2);
            h = h / 6.0;
            h = 360.0 * h;
        }

        /// <summary>
        /// Rewrites text in place to the wrapped and truncated form, with lines joined by '\n', and
        /// returns the measured size of that form. Null or empty text returns zero size and leaves
        /// text as it was.
        /// </summary>
        public static SizeF MeasureAndFormatString(Graphics g, Rectangle bounds, ref string text, Font font)
        {
            if (string.IsNullOrEmpty(text)) return new SizeF(0, 0);
            text = text.Replace("\r", String.Empty);

            SizeF result;

            string[] textToProcess = text.Split(new Char[] { '\n' });
            StringBuilder res = new StringBuilder();
            String[] words = { };
            // Number of lines that fit, based on the height of one "W". Example: a bounds height
            // of 50 and a 15-pixel line give 3. If not even one line fits, text becomes empty.
            int lineHeightMax = bounds.Height / (int)g.MeasureString("W", font).Height;

            if (lineHeightMax <= 0)
            {
                text = String.Empty;
                return new SizeF(0, 0);
            }

            foreach (String s in textToProcess)
            {
                // Соберем слова из каждой строки
            	words = s.Split(new Char[] { ' ' });
                // Words are interleaved with single-space tokens, so a line can break at a space
                // and the space can be dropped there. The trailing space token is removed again.
                List<string> wordsWithBreaks = new List<string>();
				foreach (var item in words)
				{
					wordsWithBreaks.Add(item);
					wordsWithBreaks.Add(" ");
				}
                wordsWithBreaks.RemoveAt(wordsWithBreaks.Count - 1);
                StringBuilder sb = new StringBuilder();
                foreach (String ss in wordsWithBreaks)
                {
                    string newStr = sb + ss;
                    SizeF measurer = g.MeasureString(newStr, font);
                    // The candidate line no longer fits. Either the token alone is too wide and
                    // gets cut into pieces, or the line built so far is emitted and the token
                    // starts the next one.
                    if ((int)measurer.Width >= bounds.Width)
                    {
                        measurer = g.MeasureString(ss, font);
                        if ((int)measurer.Width >= bounds.Width)
                        {
                            sb = new System.Text.StringBuilder();
                            // Rough number of characters per piece, estimated from the bounds
                            // width, the length of the pending text and the width of the oversized
                            // token. Each piece is then shortened one character at a time until it
                            // is narrower than bounds.Width - 1.
                            int count = bounds.Width * newStr.Length / (int)measurer.Width - 1;
                            if (count < 0)
                            {
                                text = string.Empty;
                                return new SizeF(0, 0);
                            }
                            while (newStr.Length > 0)
                            {
                                int lngth = (newStr.Length > count) ? count : newStr.Length;
                                string resStr = newStr.Substring(0, lngth);
                                SizeF size = g.MeasureString(resStr, font);
                                while ((int)size.Width >= bounds.Width - 1)
                                {
                                    lngth--;
                                    resStr = newStr.Substring(0, lngth);
                                    size = g.MeasureString(resStr, font);
                                }

                                newStr = newStr.Remove(0, lngth);
                                res.Append(resStr + "\n");

                                // Each emitted line uses one line of the budget. Once the budget
                                // goes negative, the line just added is taken back out and
                                // splitting stops.
                                lineHeightMax--;
                                if (lineHeightMax < 0)
                                {
                                    res.Remove(res.ToString().LastIndexOf(resStr + "\n"), (resStr + "\n").Length);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (sb.ToString().Substring(sb.Length - 1, 1) == " ") // if last symbol is ' ' remove it
                            {
                                sb.Remove(sb.Length - 1, 1);
                            }
                            res.Append(sb + "\n");
                            lineHeightMax--;
                            if (lineHeightMax < 0)
                            {
                                res.Remove(res.ToString().LastIndexOf(sb + "\n"), (sb + "\n").Length);
                                break;
                            }
                            sb = new System.Text.StringBuilder();
                            // A space token that caused the break is not carried to the start of
                            // the next line.
                            if (ss != " ")
                            {
                                sb.Append(ss);
                            }
                        }
                    }
                    else
                    {
                        sb.Append(ss);
                    }
                }
                res.Append(sb);
                // Ends the paragraph with a newline unless the text already ends with one, and
                // always for an empty paragraph. Blank lines in the input are therefore kept and
                // count against the budget.
                if (s.Length == 0 || (res.ToString().LastIndexOf("\n")) != res.Length - 1)
                {
                    res.Append("\n");
                    lineHeightMax--;
                    if (lineHeightMax < 0)
                    {
                        res.Remove(res.ToString().LastIndexOf(sb + "\n"), (sb + "\n").Length);
                        break;
                    }
                }
            }
            text = res.ToString();
            // Removes the last character, which is the newline that closes the last paragraph.
            if (text.Length > 0)
                text = text.Remove(text.Length - 1, 1);
                
            result = g.MeasureString(text, font);
                    
            return result;
        }

        /// <summary>
        /// Computes the top-left point for text of size sz inside bounds. On each edge the text is
        /// aligned to, it moves inward by ControlTextMargin plus borderOffset; centred axes get no
        /// margin. Example: bounds (0,0,100,40), size 30x10 and MiddleCenter give x=50-15=35 and
        /// y=20-5=15. bounds.Width / 2 is integer division, so a width of 101 also centres on 50.
        /// </summary>
        public static void GetTextLocation(SizeF sz, ContentAlignment textAlign, Rectangle bounds, out float x, out float y, int borderOffset, bool verticalAlignment)
        {

            x = bounds.X;
            y = bounds.Y;
            int fakeMarginOffset = RalsanexWindowsControlAttributes.ControlTextMargin + borderOffset;
            switch (textAlign)
            {
                case ContentAlignment.BottomCenter:
                    x += bounds.Width / 2 - sz.Width / 2F;
                    y += bounds.Height - sz.Height;
                    y -= fakeMarginOffset;
                    break;
                case ContentAlignment.BottomLeft:
                    y += bounds.Height - sz.Height;
                    x += fakeMarginOffset;
                    y -= fakeMarginOffset;
                    break;
                case ContentAlignment.BottomRight:
                    x += bounds.Width - sz.Width;
                    y += bounds.Height - sz.Height;
                    x -= fakeMarginOffset;
                    y -= fakeMarginOffset;
                    break;
                case ContentAlignment.MiddleCenter:
                    x += bounds.Width / 2 - sz.Width / 2F;
                    y += bounds.Height / 2 - sz.Height / 2F;
                    break;
                case ContentAlignment.MiddleLeft:
                    y += bounds.Height / 2 - sz.Height / 2F;
                    x += fakeMarginOffset;
                    break;
                case ContentAlignment.MiddleRight:
                    x += bounds.Width - sz.Width;
                    y += bounds.Height / 2 - sz.Height / 2F;
                    x -= fakeMarginOffset;
                    break;
                case ContentAlignment.TopCenter:
                    x += bounds.Width / 2 - sz.Width / 2F;
                    y += fakeMarginOffset;
                    break;
                case ContentAlignment.TopRight:
                    x += bounds.Width - sz.Width;
                    x -= fakeMarginOffset;
                    y += fakeMarginOffset;
                    break;
                case ContentAlignment.TopLeft:
                    x += fakeMarginOffset;
                    y += fakeMarginOffset;
                    break;
            }
            // With verticalAlignment false, the vertical result of the switch is replaced: the
            // text is centred vertically with no margin, whatever the alignment.
            if (!verticalAlignment)
                y = bounds.Y + bounds.Height / 2 - sz.Height / 2F;
        }
    }
}

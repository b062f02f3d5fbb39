using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	/// <summary>
	/// Shared graphic utility methods and structures
	/// </summary>
	public class GraphicShared
	{
		/// <summary>
		/// Prevent instantiation of this class.
		/// </summary>

		private GraphicShared()
		{
		}

		/// <summary>
		/// Produce an instance of Color from hue, lightness, and saturation.
		/// </summary>
		/// <param name="H">Hue is in the range 0 to 360.</param>
		/// <param name="L">Lightness is in the range 0.0 to 1.0.</param>
		/// <param name="S">Saturation is in the range 0.0 to 1.0.</param>
		/// <returns>A Color structure.</returns>
		public static Color HlsToColor(float H, float L, float S)
		{
			// H is used unchecked; _toRGB wraps any hue into 0..360.
			Color result;

			if (S > 1f || S < 0.0f)
			{
				string EvangColorException = ResourceHelper.GetString("Exception.ValueOutOfRange0_1");
				throw new ArgumentOutOfRangeException("S", EvangColorException);
			}

			if (L > 1f || L < 0.0f)
			{
				string EvangColorException = ResourceHelper.GetString("Exception.ValueOutOfRange0_1");
				throw new ArgumentOutOfRangeException("L", EvangColorException);
			}

			// With zero saturation all three channels equal the lightness. For example, L 0.5
			// gives (127,127,127) because the conversion truncates.
			if (S == 0)
			{
				// achromatic. (Shade of gray.)
				result =  Color.FromArgb((int)(L*255.0f),
					(int)(L*255.0f),
					(int)(L*255.0f));
				return result;
			}

			float temp2;

			/* calculate Temporaries */
			if (L <= 0.5f)
			{
				// Example: L 0.25 and S 0.5 give temp2 0.375 and temp1 0.125. The channels are
				// spread 120 degrees apart in hue.
				temp2 =L + L * S;
			}
			else
			{
				temp2 = L + S - L * S;
			}

			float temp1 = 2f * L - temp2;

			byte r,g,b;

			r = _toRGB(temp1, temp2, H + 120);
			g = _toRGB(temp1, temp2, H);
			b = _toRGB(temp1, temp2, H - 120);
			result = Color.FromArgb((int)r, (int)g, (int)b);
			return result;
		}

		/// <summary>
		/// This helper function helps make the color.
		/// </summary>
		/// <param name="rm1">First temporary value</param>
		/// <param name="rm2">Second temporary value</param>
		/// <param name="rh">Hue</param>
		/// <returns>The color component</returns>
		private static byte _toRGB(float rm1, float rm2, float rh)
		{
			/* normalize hue */
			rh = rh % 360f;

			// The C# % keeps the sign of the dividend, so negative hues such as H - 120 must be
			// shifted back into 0..360.
			if (rh < 0)
			{
				rh = rh + 360;
			}

			/* calculate the RGB */

			if (rh < 60)
			{
				rm1 = rm1 + (rm2 - rm1) * rh / 60;
			}
			else if (rh < 180)
			{
				rm1 = rm2;
			}
			else if (rh < 240)
			{
				rm1 = rm1 + (rm2 - rm1) * (240 - rh) / 60;
			}

			// Hues from 240 to 360 leave rm1 unchanged at the low value. The result is truncated,
			// not rounded.
			return (byte)(rm1 *255.0f);
		}

		/// <summary>
		/// Performs a luminence and saturation transformation on a base color.
		/// </summary>
		/// <param name="c">Base color.</param>
		/// <param name="l">Luminence Transformation. Must be between -1.0 and 1.0</param>
		/// <param name="s">Saturation Transformation. Mustr be between -1.0 and 1.0</param>
		/// <returns>Transformed color.</returns>
		public static Color HlsTransform(Color c, float l, float s)
		{
			if(l<-1f || l>1f)
			{
				string EvangColorException = ResourceHelper.GetString("Exception.ValueOutOfRangeMinus1_1");
				throw new ArgumentOutOfRangeException("l", EvangColorException);
			}
			if(s<-1f || s>1f)
			{
				string EvangColorException = ResourceHelper.GetString("Exception.ValueOutOfRangeMinus1_1");
				throw new ArgumentOutOfRangeException("s", EvangColorException);
			}

			// GetBrightness and GetSaturation use the HSL model, so their values fit HlsToColor's
			// inputs directly.
			float h = c.GetHue();
			float fl = c.GetBrightness();
			float fs = c.GetSaturation();

			// A positive amount moves brightness toward 1 by that fraction, and a negative amount
			// scales it toward 0. For example, 0.4 with l 0.5 gives 0.7.
			if(l>0)
				fl = fl + ((1f-fl)*l);
			else if (l<0)
				fl = fl * (1f+l);

			if(s>0)
				fs = fs + ((1f-fs)*s);
			else if (s<0)
				fs = fs * (1f+s);

			return HlsToColor(h,fl,fs);
		}		

		#region rounding  functions

		/// <summary>
		/// Builds a path describing a rectangle with rounded corners.
		/// </summary>
		/// <param name="baseRect">The rectangle to round.</param>
		/// <param name="cornerRadius">Radius of the corners; below 1 a plain rectangle is returned.</param>
		/// <returns>The path.</returns>
		internal static GraphicsPath GetRoundedRectPath(Rectangle baseRect, int cornerRadius)
		{
			GraphicsPath path = new GraphicsPath();

			if(cornerRadius < 1)
			{
				path.AddRectangle(baseRect);
				return path;
			}

			// Each arc sits in a square with the diameter as its side. A radius above half the
			// rectangle's width or height makes the corners overlap.
			float curveSize = cornerRadius * 2f;

			RectangleF arcRect = new RectangleF(baseRect.Location, new SizeF(curveSize, curveSize));

			path.StartFigure();

			// The corners are added clockwise from top-left, each a 90-degree sweep, and
			// CloseFigure joins the edges between them.
			path.AddArc(arcRect, 180f, 90f);

			arcRect.X = baseRect.Right - curveSize;
			path.AddArc(arcRect, 270, 90);

			arcRect.Y = baseRect.Bottom - curveSize;
			path.AddArc(arcRect, 0, 90);

			arcRect.X = baseRect.Left;
			path.AddArc(arcRect, 90, 90);	

			path.CloseFigure();

			return path;
		}
		#endregion
	}
}

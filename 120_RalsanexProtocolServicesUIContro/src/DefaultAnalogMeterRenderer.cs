using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ralsanex.Protocol.Services.UI.Controls
{
	/// <summary>
	/// Draws an AnalogMeter as a circular dial: a 270 degree scale from its minimum (bottom left) to its maximum
	/// (bottom right) with its divisions labelled, the needle at the value in the verdict's colour, the value's text
	/// under the centre and a light glass reflection.
	/// </summary>
	public class DefaultAnalogMeterRenderer : IAnalogMeterRenderer
	{
		/// <summary>
		/// The measurement a meter shows.
		/// </summary>
		public enum NameType
		{
			Throughput,
			Jitter,
			Latency
		}

		private const float StartAngle = 135f;
		private const float SweepAngle = 270f;

		private NameType m_gaugeName;

		public AnalogMeter AnalogMeter { get; set; }

		public NameType GaugeName
		{
			set { m_gaugeName = value; }
		}

		private static RectangleF Dial(RectangleF rc)
		{
			float size = Math.Min(rc.Width, rc.Height);
			return new RectangleF(rc.X + (rc.Width - size) / 2, rc.Y + (rc.Height - size) / 2, size, size);
		}

		private static PointF OnCircle(RectangleF dial, float radius, double angle)
		{
			double rad = angle * Math.PI / 180;
			return new PointF(dial.X + dial.Width / 2 + (float)(radius * Math.Cos(rad)), dial.Y + dial.Height / 2 + (float)(radius * Math.Sin(rad)));
		}

		public bool DrawBackground(Graphics gr, RectangleF rc)
		{
			using (Brush brush = new SolidBrush(AnalogMeter.BackColor))
			{
				gr.FillRectangle(brush, rc);
			}
			return true;
		}

		public bool DrawBody(Graphics gr, RectangleF rc)
		{
			RectangleF dial = Dial(rc);
			Color body = AnalogMeter.Enabled ? AnalogMeter.BodyColor : Color.Gray;
			using (Brush brush = new SolidBrush(body))
			using (Pen pen = new Pen(AnalogMeter.ScaleColor, 2))
			{
				gr.FillEllipse(brush, dial);
				gr.DrawEllipse(pen, dial.X + 1, dial.Y + 1, dial.Width - 2, dial.Height - 2);
			}
			return true;
		}

		public bool DrawDivisions(Graphics gr, RectangleF rc)
		{
			RectangleF dial = Dial(rc);
			float radius = dial.Width / 2 - 6;
			int divisions = Math.Max(1, AnalogMeter.ScaleDivisions);
			int subDivisions = Math.Max(divisions, AnalogMeter.ScaleSubDivisions);
			using (Pen pen = new Pen(AnalogMeter.ScaleColor, 1))
			using (Pen thick = new Pen(AnalogMeter.ScaleColor, 2))
			using (Brush brush = new SolidBrush(AnalogMeter.ScaleColor))
			using (Font font = new Font(AnalogMeter.Font.FontFamily, Math.Max(6f, dial.Width / 22)))
			{
				for (int i = 0; i <= subDivisions; i++)
				{
					double angle = StartAngle + SweepAngle * i / subDivisions;
					bool major = i * divisions % subDivisions == 0;
					gr.DrawLine(major ? thick : pen, OnCircle(dial, radius - (major ? 10 : 5), angle), OnCircle(dial, radius, angle));
					if (major)
					{
						double value = AnalogMeter.MinValue + (AnalogMeter.MaxValue - AnalogMeter.MinValue) * i / subDivisions;
						string text = value.ToString("0.##");
						SizeF size = gr.MeasureString(text, font);
						PointF at = OnCircle(dial, radius - 22, angle);
						gr.DrawString(text, font, brush, at.X - size.Width / 2, at.Y - size.Height / 2);
					}
				}
			}
			return true;
		}

		public bool DrawValue(Graphics gr, RectangleF rc)
		{
			if (!AnalogMeter.ValueSign && AnalogMeter.HasValue)
			{
				return false;
			}
			RectangleF dial = Dial(rc);
			string text = AnalogMeter.HasValue ? AnalogMeter.Value.ToString("0.###") : "--";
			using (Brush brush = new SolidBrush(AnalogMeter.ForeColor))
			{
				SizeF size = gr.MeasureString(text, AnalogMeter.Font);
				gr.DrawString(text, AnalogMeter.Font, brush, dial.X + (dial.Width - size.Width) / 2, dial.Y + dial.Height * 0.7f);
			}
			return true;
		}

		public bool DrawNeedle(Graphics gr, RectangleF rc)
		{
			if (!AnalogMeter.HasValue)
			{
				return false;
			}
			RectangleF dial = Dial(rc);
			Color color = AnalogMeter.DisableVerdict ? AnalogMeter.NeedleColor
				: AnalogMeter.IsOverThreshold ? AnalogMeter.GaugeColorOverThreshold : AnalogMeter.GaugeColorUnderThreshold;
			double angle = StartAngle + SweepAngle * AnalogMeter.Ratio;
			using (Pen pen = new Pen(color, 3))
			{
				pen.EndCap = LineCap.Triangle;
				gr.DrawLine(pen, OnCircle(dial, 0, angle), OnCircle(dial, dial.Width / 2 - 14, angle));
			}
			return true;
		}

		public bool DrawNeedleCover(Graphics gr, RectangleF rc)
		{
			RectangleF dial = Dial(rc);
			float r = Math.Max(3, dial.Width / 16);
			using (Brush brush = new SolidBrush(AnalogMeter.ScaleColor))
			{
				gr.FillEllipse(brush, dial.X + dial.Width / 2 - r, dial.Y + dial.Height / 2 - r, 2 * r, 2 * r);
			}
			return true;
		}

		public bool DrawGlass(Graphics gr, RectangleF rc)
		{
			RectangleF dial = Dial(rc);
			using (Brush brush = new SolidBrush(Color.FromArgb(40, Color.White)))
			{
				gr.FillEllipse(brush, dial.X + dial.Width * 0.15f, dial.Y + dial.Height * 0.05f, dial.Width * 0.7f, dial.Height * 0.45f);
			}
			return true;
		}
	}
}

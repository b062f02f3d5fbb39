using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Services.UI.Controls
{
	/// <summary>
	/// Analog gauge of the traffic generation results (throughput, jitter, latency): a dial from MinValue to MaxValue
	/// with its scale, the value's needle and text. Between LowWarnValue and HighWarnValue the value is under the
	/// threshold, outside it over; the needle takes the matching colour unless the verdict is disabled. A negative
	/// value is no value yet ("--"). The drawing is done by the Renderer, by default a DefaultAnalogMeterRenderer.
	/// </summary>
	public class AnalogMeter : Control
	{
		/// <summary>
		/// The dial's shape.
		/// </summary>
		public enum AnalogMeterStyle
		{
			Circular
		}

		private readonly DefaultAnalogMeterRenderer m_defaultRenderer = new DefaultAnalogMeterRenderer();
		private IAnalogMeterRenderer m_renderer;
		private DefaultAnalogMeterRenderer.NameType m_meterName;
		private DisplayState m_displayState = DisplayState.Editable;
		private double m_value;
		private double m_minValue;
		private double m_maxValue = 100;

		public AnalogMeter()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			m_defaultRenderer.AnalogMeter = this;
			BodyColor = Color.FromArgb(16, 54, 123);
			NeedleColor = Color.Yellow;
			ScaleColor = Color.White;
			GaugeColorUnderThreshold = Color.Lime;
			GaugeColorOverThreshold = Color.OrangeRed;
			ScaleDivisions = 5;
			ScaleSubDivisions = 25;
			HighWarnValue = 80;
		}

		public AnalogMeterStyle MeterStyle { get; set; }

		public DefaultAnalogMeterRenderer.NameType MeterName
		{
			get { return m_meterName; }
			set
			{
				m_meterName = value;
				(m_renderer ?? m_defaultRenderer).GaugeName = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The renderer that draws the meter; null draws it with the default renderer.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IAnalogMeterRenderer Renderer
		{
			get { return m_renderer; }
			set
			{
				m_renderer = value;
				if (m_renderer != null)
				{
					m_renderer.AnalogMeter = this;
					m_renderer.GaugeName = m_meterName;
				}
				Invalidate();
			}
		}

		public Color BodyColor { get; set; }
		public Color NeedleColor { get; set; }
		public Color ScaleColor { get; set; }
		public Color GaugeColorUnderThreshold { get; set; }
		public Color GaugeColorOverThreshold { get; set; }
		public int ScaleDivisions { get; set; }
		public int ScaleSubDivisions { get; set; }
		public bool ViewGlass { get; set; }

		/// <summary>
		/// Whether the value's text is shown under the needle.
		/// </summary>
		public bool ValueSign { get; set; }

		/// <summary>
		/// With the verdict disabled the needle keeps its own colour, whatever the thresholds.
		/// </summary>
		public bool DisableVerdict { get; set; }

		public double LowWarnValue { get; set; }
		public double HighWarnValue { get; set; }

		public double MinValue
		{
			get { return m_minValue; }
			set { m_minValue = value; Invalidate(); }
		}

		public double MaxValue
		{
			get { return m_maxValue; }
			set { m_maxValue = value; Invalidate(); }
		}

		public double Value
		{
			get { return m_value; }
			set { m_value = value; Invalidate(); }
		}

		/// <summary>
		/// Whether the meter holds a value (a negative one is none yet).
		/// </summary>
		[Browsable(false)]
		public bool HasValue
		{
			get { return m_value >= 0 && m_displayState != DisplayState.Pending; }
		}

		/// <summary>
		/// Whether the value is outside LowWarnValue..HighWarnValue.
		/// </summary>
		[Browsable(false)]
		public bool IsOverThreshold
		{
			get { return HasValue && (m_value > HighWarnValue || m_value < LowWarnValue); }
		}

		/// <summary>
		/// The value's position on the scale, from 0 (MinValue) to 1 (MaxValue).
		/// </summary>
		[Browsable(false)]
		public double Ratio
		{
			get
			{
				if (!HasValue || m_maxValue <= m_minValue) return 0;
				return Math.Max(0, Math.Min(1, (m_value - m_minValue) / (m_maxValue - m_minValue)));
			}
		}

		/// <summary>
		/// Unsupported hides the meter and Unapplicable greys it; Pending shows "--".
		/// </summary>
		[Browsable(false)]
		public DisplayState DisplayState
		{
			get { return m_displayState; }
			set
			{
				m_displayState = value;
				Visible = value != DisplayState.Unsupported;
				Enabled = value != DisplayState.Unapplicable;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			IAnalogMeterRenderer renderer = m_renderer ?? m_defaultRenderer;
			RectangleF rc = new RectangleF(0, 0, Width - 1, Height - 1);
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			renderer.DrawBackground(e.Graphics, rc);
			renderer.DrawBody(e.Graphics, rc);
			renderer.DrawDivisions(e.Graphics, rc);
			renderer.DrawValue(e.Graphics, rc);
			renderer.DrawNeedle(e.Graphics, rc);
			renderer.DrawNeedleCover(e.Graphics, rc);
			if (ViewGlass)
			{
				renderer.DrawGlass(e.Graphics, rc);
			}
		}
	}
}

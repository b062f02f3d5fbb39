using System;

namespace Ralsanex.FastReporter.OtdrPlug
{
	/// <summary>
	/// Contains ValueRanges for AnalysisOowp and Otdr plugin.
	/// </summary>
	public static class ValueRange
	{
		#region Global Constants

		/// <summary>
		/// SPLICE_LOSS_MIN_FAIL_VALUE
		/// </summary>
		private const double SPLICE_LOSS_MIN_FAIL_VALUE = 0.015d;
		/// <summary>
		/// SPLICE_LOSS_MAX_FAIL_VALUE
		/// </summary>
		private const double SPLICE_LOSS_MAX_FAIL_VALUE = 5d;
		/// <summary>
		/// SPLICE_LOSS_MIN_WARNING_VALUE
		/// </summary>
		private const double SPLICE_LOSS_MIN_WARNING_VALUE = 0.015d;
		/// <summary>
		/// SPLICE_LOSS_MAX_WARNING_VALUE
		/// </summary>
		private const double SPLICE_LOSS_MAX_WARNING_VALUE = 5d;

		/// <summary>
		/// BIDIR_SPLICE_LOSS_MIN_FAIL_VALUE
		/// </summary>
		private const double BIDIR_SPLICE_LOSS_MIN_FAIL_VALUE = 0.015d;
		/// <summary>
		/// BIDIR_SPLICE_LOSS_MAX_FAIL_VALUE
		/// </summary>
		private const double BIDIR_SPLICE_LOSS_MAX_FAIL_VALUE = 5d;
		/// <summary>
		/// BIDIR_SPLICE_LOSS_MIN_WARNING_VALUE
		/// </summary>
		private const double BIDIR_SPLICE_LOSS_MIN_WARNING_VALUE = 0.015d;
		/// <summary>
		/// BIDIR_SPLICE_LOSS_MAX_WARNING_VALUE
		/// </summary>
		private const double BIDIR_SPLICE_LOSS_MAX_WARNING_VALUE = 5d;

		/// <summary>
		/// CONNECTOR_LOSS_MIN_FAIL_VALUE
		/// </summary>
		private const double CONNECTOR_LOSS_MIN_FAIL_VALUE = 0.015d;
		/// <summary>
		/// CONNECTOR_LOSS_MAX_FAIL_VALUE
		/// </summary>
		private const double CONNECTOR_LOSS_MAX_FAIL_VALUE = 5d;
		/// <summary>
		/// CONNECTOR_LOSS_MIN_WARNING_VALUE
		/// </summary>
		private const double CONNECTOR_LOSS_MIN_WARNING_VALUE = 0.015d;
		/// <summary>
		/// CONNECTOR_LOSS_MAX_WARNING_VALUE
		/// </summary>
		private const double CONNECTOR_LOSS_MAX_WARNING_VALUE = 5d;

		/// <summary>
		/// SPLITTER_LOSS_MIN_FAIL_VALUE
		/// </summary>
		private const double SPLITTER_LOSS_MIN_FAIL_VALUE = 0.5d;
		/// <summary>
		/// SPLITTER_LOSS_MAX_FAIL_VALUE
		/// </summary>
		private const double SPLITTER_LOSS_MAX_FAIL_VALUE = 26d;
		/// <summary>
		/// SPLITTER_LOSS_MIN_WARNING_VALUE
		/// </summary>
		private const double SPLITTER_LOSS_MIN_WARNING_VALUE = 0.5d;
		/// <summary>
		/// SPLITTER_LOSS_MAX_WARNING_VALUE
		/// </summary>
		private const double SPLITTER_LOSS_MAX_WARNING_VALUE = 26d;


		/// <summary>
		/// REFLECTANCE_MIN_FAIL_VALUE
		/// </summary>
		private const double REFLECTANCE_MIN_FAIL_VALUE = -80d;
		/// <summary>
		/// REFLECTANCE_MAX_FAIL_VALUE
		/// </summary>
		private const double REFLECTANCE_MAX_FAIL_VALUE = 0d;
		/// <summary>
		/// REFLECTANCE_MIN_WARNING_VALUE
		/// </summary>
		private const double REFLECTANCE_MIN_WARNING_VALUE = -80d;
		/// <summary>
		/// REFLECTANCE_MAX_WARNING_VALUE
		/// </summary>
		private const double REFLECTANCE_MAX_WARNING_VALUE = 0d;

		/// <summary>
		/// FIBER_SECTION_ATTENUATION_MIN_FAIL_VALUE
		/// </summary>
		private const double FIBER_SECTION_ATTENUATION_MIN_FAIL_VALUE = 0d;
		/// <summary>
		/// FIBER_SECTION_ATTENUATION_MAX_FAIL_VALUE
		/// </summary>
		private const double FIBER_SECTION_ATTENUATION_MAX_FAIL_VALUE = 5d;
		/// <summary>
		/// FIBER_SECTION_ATTENUATION_MIN_WARNING_VALUE
		/// </summary>
		private const double FIBER_SECTION_ATTENUATION_MIN_WARNING_VALUE = 0d;
		/// <summary>
		/// FIBER_SECTION_ATTENUATION_MAX_WARNING_VALUE
		/// </summary>
		private const double FIBER_SECTION_ATTENUATION_MAX_WARNING_VALUE = 5d;

		/// <summary>
		/// FIBER_SECTION_LENGTH_MIN_FAIL_VALUE
		/// </summary>
		private const double FIBER_SECTION_LENGTH_MIN_FAIL_VALUE = 0d;
		/// <summary>
		/// FIBER_SECTION_LENGTH_MAX_FAIL_VALUE
		/// </summary>
		private const double FIBER_SECTION_LENGTH_MAX_FAIL_VALUE = 10d;
		/// <summary>
		/// FIBER_SECTION_LENGTH_MIN_WARNING_VALUE
		/// </summary>
		private const double FIBER_SECTION_LENGTH_MIN_WARNING_VALUE = 0d;
		/// <summary>
		/// FIBER_SECTION_LENGTH_MAX_WARNING_VALUE
		/// </summary>
		private const double FIBER_SECTION_LENGTH_MAX_WARNING_VALUE = 10d;

		/// <summary>
		/// SPAN_LOSS_MIN_FAIL_VALUE
		/// </summary>
		private const double SPAN_LOSS_MIN_FAIL_VALUE = 0d;
		/// <summary>
		/// SPAN_LOSS_MAX_FAIL_VALUE
		/// </summary>
		private const double SPAN_LOSS_MAX_FAIL_VALUE = 45d;
		/// <summary>
		/// SPAN_LOSS_MIN_WARNING_VALUE
		/// </summary>
		private const double SPAN_LOSS_MIN_WARNING_VALUE = 0d;
		/// <summary>
		/// SPAN_LOSS_MAX_WARNING_VALUE
		/// </summary>
		private const double SPAN_LOSS_MAX_WARNING_VALUE = 45d;

		/// <summary>
		/// SPAN_LENGTH_MIN_FAIL_VALUE
		/// </summary>
		private const double SPAN_LENGTH_MIN_FAIL_VALUE = 0d;
		/// <summary>
		/// SPAN_LENGTH_MAX_FAIL_VALUE
		/// </summary>
		private const double SPAN_LENGTH_MAX_FAIL_VALUE = 300d;
		/// <summary>
		/// SPAN_LENGTH_MIN_WARNING_VALUE
		/// </summary>
		private const double SPAN_LENGTH_MIN_WARNING_VALUE = 0d;
		/// <summary>
		/// SPAN_LENGTH_MAX_WARNING_VALUE
		/// </summary>
		private const double SPAN_LENGTH_MAX_WARNING_VALUE = 300d;

		/// <summary>
		/// SPAN_ORL_MIN_FAIL_VALUE
		/// </summary>
		private const double SPAN_ORL_MIN_FAIL_VALUE = 15d;

		/// <summary>
		/// SPAN_ORL_MAX_FAIL_VALUE
		/// </summary>
		private const double SPAN_ORL_MAX_FAIL_VALUE = 70d;
		/// <summary>
		/// SPAN_ORL_MIN_WARNING_VALUE
		/// </summary>
		private const double SPAN_ORL_MIN_WARNING_VALUE = 15d;

		/// <summary>
		/// SPAN_ORL_MAX_WARNING_VALUE
		/// </summary>
		private const double SPAN_ORL_MAX_WARNING_VALUE = 70d;

		/// <summary>
		/// Minimum event attenuation in EventResult
		/// </summary>
		private const double MINIMUM_EVENT_ATTENUATION = -99.999;

		/// <summary>
		/// Maximum event attenuation in EventResult
		/// </summary>
		private const double MAXIMUM_EVENT_ATTENUATION = 99.999;

		/// <summary>
		/// Maximum allowed value for Macrobend variables
		/// </summary>
		public static double MaxMacrobendTolerance { get; } = 20;

		/// <summary>
		/// Minimum allowed value for Macrobend variables
		/// </summary>
		public static double MinMacrobendTolerance { get; set; }

		#endregion

		#region Threshold Values

		#region Settings for threshold derivation

		/// <summary>
		/// Contains end of fiber threshold range.
		/// </summary>
		internal static Range EndOfFiberThreshold { get; } = new Range(1, 25);

		/// <summary>
		/// Public, unlike the other derivation ranges, so it is visible outside this assembly.
		/// </summary>
		public static Range SplitterDetectionThreshold { get; } = new Range(0.5, 24);

		/// <summary>
		/// Reflectance bounds are negative. -78 is the lower bound and -14 the upper bound.
		/// </summary>
		internal static Range ReflectanceThreshold { get; } = new Range(-78, -14);

		internal static Range SpliceLossThreshold { get; } = new Range(0.01, 5);

		internal static Range HelixFactor { get; } = new Range(0, 10);

		/// <summary>
		/// Backscatter bounds are negative. The lower bound is -89.45 and the upper bound is
		/// -71.87.
		/// </summary>
		internal static Range BackScatter { get; } = new Range(-89.45, -71.87);

		internal static Range Ior { get; } = new Range(1, 2);
		#endregion
		#region Threshold items used by AnalysisOowp

		/// <summary>
		/// Contains the range for splice loss
		/// </summary>
		internal static Range SpliceLossRange { get; } = new Range(SPLICE_LOSS_MIN_FAIL_VALUE, SPLICE_LOSS_MAX_FAIL_VALUE, SPLICE_LOSS_MIN_WARNING_VALUE, SPLICE_LOSS_MAX_WARNING_VALUE);

		/// <summary>
		/// Contains the range for bidirectional splice loss
		/// </summary>
		internal static Range BidirSpliceLossRange { get; } = new Range(BIDIR_SPLICE_LOSS_MIN_FAIL_VALUE, BIDIR_SPLICE_LOSS_MAX_FAIL_VALUE, BIDIR_SPLICE_LOSS_MIN_WARNING_VALUE, BIDIR_SPLICE_LOSS_MAX_WARNING_VALUE);
		
		/// <summary>
		/// Contains the range for connector loss
		/// </summary>
		internal static Range ConnectorLossRange { get; } = new Range(CONNECTOR_LOSS_MIN_FAIL_VALUE, CONNECTOR_LOSS_MAX_FAIL_VALUE, CONNECTOR_LOSS_MIN_WARNING_VALUE, CONNECTOR_LOSS_MAX_WARNING_VALUE);

		/// <summary>
		/// Contains the range for splitter loss
		/// </summary>
		internal static Range SplitterLossRange { get; } = new Range(SPLITTER_LOSS_MIN_FAIL_VALUE, SPLITTER_LOSS_MAX_FAIL_VALUE, SPLITTER_LOSS_MIN_WARNING_VALUE, SPLITTER_LOSS_MAX_WARNING_VALUE);

		/// <summary>
		/// Contains the range for reflectance
		/// </summary>
		internal static Range ReflectanceRange { get; } = new Range(REFLECTANCE_MIN_FAIL_VALUE, REFLECTANCE_MAX_FAIL_VALUE, REFLECTANCE_MIN_WARNING_VALUE, REFLECTANCE_MAX_WARNING_VALUE);

		/// <summary>
		/// Contains the range for fiber section attenuation
		/// </summary>
		internal static Range FiberSectionAttenuationRange { get; } = new Range(FIBER_SECTION_ATTENUATION_MIN_FAIL_VALUE, FIBER_SECTION_ATTENUATION_MAX_FAIL_VALUE, FIBER_SECTION_ATTENUATION_MIN_WARNING_VALUE, FIBER_SECTION_ATTENUATION_MAX_WARNING_VALUE);

		/// <summary>
		/// Contains the range for fiber section minimum length
		/// </summary>
		internal static Range MinimumFiberSectionLengthRange { get; } = new Range(FIBER_SECTION_LENGTH_MIN_FAIL_VALUE, FIBER_SECTION_LENGTH_MAX_FAIL_VALUE, FIBER_SECTION_LENGTH_MIN_WARNING_VALUE, FIBER_SECTION_LENGTH_MAX_WARNING_VALUE);

		/// <summary>
		/// Contains the range for span loss
		/// </summary>
		internal static Range SpanLossRange { get; } = new Range(SPAN_LOSS_MIN_FAIL_VALUE, SPAN_LOSS_MAX_FAIL_VALUE, SPAN_LOSS_MIN_WARNING_VALUE, SPAN_LOSS_MAX_WARNING_VALUE);

		/// <summary>
		/// Contains the range for span length
		/// </summary>
		internal static Range SpanLengthRange { get; } = new Range(SPAN_LENGTH_MIN_FAIL_VALUE, SPAN_LENGTH_MAX_FAIL_VALUE, SPAN_LENGTH_MIN_WARNING_VALUE, SPAN_LENGTH_MAX_WARNING_VALUE);

		/// <summary>
		/// Contains the range for span ORL
		/// </summary>
		internal static Range SpanOrlRange { get; } = new Range(SPAN_ORL_MIN_FAIL_VALUE, SPAN_ORL_MAX_FAIL_VALUE, SPAN_ORL_MIN_WARNING_VALUE, SPAN_ORL_MAX_WARNING_VALUE);

		#endregion

		#region Threshold items used by BasicBellcore

		/// <summary>
		/// Contains the range for Event Attenuation
		/// </summary>
		public static Range EventAttenuationRange { get; } = new Range(MINIMUM_EVENT_ATTENUATION, MAXIMUM_EVENT_ATTENUATION);

		/// <summary>
		/// Configures the Minimum pulse in us
		/// </summary>
		public static double MinimumPulseUs { get; } = 1;

		/// <summary>
		/// Configures the Maximum pulse in us
		/// </summary>
		public static double MaximumPulseUs { get; } = 1000;

		/// <summary>
		/// Configures the Minimum pulse in ns
		/// </summary>
		public static double MinimumPulseNs { get; } = 1;

		/// <summary>
		/// Configures the Maximum pulse in ns
		/// </summary>
		public static double MaximumPulseNs { get; } = 999.9;

		/// <summary>
		/// Configures tolerance level for events
		/// </summary>
		public static double DefaultEventTolerance { get; } = 20;

		/// <summary>
		/// Configures tolerance level for marcrobends
		/// </summary>
		public static double DefaultMacrobendTolerance { get; } = 0.5;

		/// <summary>
		/// Configures MaximumWavelength
		/// </summary>
		public static double MaximumWavelength { get; } = 2000;

		/// <summary>
		/// Configures MinimumWavelength
		/// </summary>
		public static double MinimumWavelength { get; } = 600;

		/// <summary>
		/// Minimum value that can be used as event match tolerance
		/// </summary>
		public static double MinEventMatchTolerance { get; } = 20;

		/// <summary>
		/// Maximum value that can be used as event match tolerance
		/// </summary>
		public static double MaxEventMatchTolerance { get; } = 10000;

		#endregion

		#endregion
	}

	/// <summary>
	/// Holds either a plain allowed range or a set of fail and warning limits, depending on the
	/// constructor used. The fields of the other form stay 0.
	/// </summary>
	public struct Range
	{
		/// <summary>
		/// Contains the upper bound (maximum) value without Min Warning, Max Warning, Min Fail and Max Fail values
		/// </summary>
		public double MaxAllowedValue { get; }
		/// <summary>
		/// Contains the lower bound (minimum) value without Min Warning, Max Warning, Min Fail and Max Fail values
		/// </summary>
		public double MinAllowedValue { get; }
		/// <summary>
		/// Contains the  default minimum fail value
		/// </summary>
		public double MinimumFailValue { get; }
		/// <summary>
		/// Contains the default maximum fail value
		/// </summary>
		public double MaximumFailValue { get; }
		/// <summary>
		/// Contains the default minimum warning value
		/// </summary>
		public double MinimumWarningValue { get; }
		/// <summary>
		/// Contains the default maximum warning value
		/// </summary>
		public double MaximumWarningValue { get; }

		/// <summary>
		/// Used for plain bounds. For example, Range(1, 25) gives MinAllowedValue 1 and
		/// MaxAllowedValue 25, with all fail and warning limits at 0.
		/// </summary>
		public Range(double minValue, double maxValue)
		{
			MinAllowedValue = minValue;
			MaxAllowedValue = maxValue;
			MinimumFailValue = default;
			MaximumFailValue = default;
			MinimumWarningValue = default;
			MaximumWarningValue = default;
		}

		/// <summary>
		/// The argument order is min fail, max fail, min warning, max warning. It is not min/max
		/// pairs, so swapping them silently mixes up the limits.
		/// </summary>
		public Range(double minFailValue,double maxFailValue, double minWarningValue, double maxWarningValue) 
		{
		    MinimumFailValue = minFailValue;
		    MaximumFailValue = maxFailValue;
		    MinimumWarningValue = minWarningValue;
		    MaximumWarningValue = maxWarningValue;
		    MaxAllowedValue = default;
		    MinAllowedValue = default;
		}
	}
}

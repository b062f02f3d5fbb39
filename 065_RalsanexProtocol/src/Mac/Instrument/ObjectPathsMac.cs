namespace Ralsanex.Protocol.Mac.Instrument
{
	/// <summary>
	/// The paths used to access the different nodes in the XML corresponding to the Mac objects.
	/// </summary>
	public class ObjectPathsMac
	{
		/// <summary>
		/// MacConfiguration object path.
		/// </summary>
		public const string MacConfiguration	             = "MacConfiguration";
		/// <summary>
		/// MacInjection object path.
		/// </summary>
		public const string MacInjection                     = "MacInjection";
		/// <summary>
		/// MacStatistic object path.
		/// </summary>
		public const string MacStatistic                     = "MacStatistic";
		/// <summary>
		/// MacInMacStatistic object path.
		/// </summary>
		public const string MacInMacStatistic                = "MacInMacStatistic";
		/// <summary>
		/// MacThresholdInjection object path.
		/// </summary>
		public const string MacThresholdInjection            = "MacThresholdInjection";
		/// <summary>
		/// MacThresholdStatistic object path.
		/// </summary>
		public const string MacThresholdStatistic            = "MacThresholdStatistic";

		/// <summary>
		/// PauseTime object path.
		/// </summary>
		public const string PauseTime                        = "PauseTime";
		/// <summary>
		/// Second object path.
		/// </summary>
		public const string Second                           = "Second";
		/// <summary>
		/// Quanta object path.
		/// </summary>
		public const string Quanta                           = "Quanta";
		/// <summary>
		/// Percentage object path.
		/// </summary>
		public const string Percentage                       = "Percentage";
		/// <summary>
		/// MacRateRecord object path.
		/// </summary>
		public const string MacRateRecord                    = "MacRateRecord";
		/// <summary>
		/// MonitoredValue object path.
		/// </summary>
		public const string MonitoredValue                   = "MonitoredValue";
		/// <summary>
		/// Identifier object path.
		/// </summary>
		public const string Identifier                       = "Identifier";
		/// <summary>
		/// Time object path.
		/// </summary>
		public const string Time                             = "Time";
		/// <summary>
		/// MacRateRecordList object path.
		/// </summary>
		public const string MacRateRecordList                = "MacRateRecordList";
		/// <summary>
		/// UtilizationSamples object path.
		/// </summary>
		public const string UtilizationSamples               = "UtilizationSamples";
		/// <summary>
		/// MacUtilizationSamplesStatistic object path.
		/// </summary>
		public const string MacUtilizationSamplesStatistic   = "MacUtilizationSamplesStatistic";
	}
}

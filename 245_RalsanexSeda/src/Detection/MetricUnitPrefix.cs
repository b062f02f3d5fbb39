namespace Ralsanex.Seda.Detection
{
	/// <summary>
	/// Factors of the metric prefixes, to turn a value in a prefixed unit into the base unit
	/// (1550 nm is 1550 * Nano meters).
	/// </summary>
	internal static class MetricUnitPrefix
	{
		public const double Nano = 1E-9;
	}
}

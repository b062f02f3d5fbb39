/*
 * Holds total and new measurement counts; Empty has both at zero.
 */
namespace Ralsanex.Ppm.Data
{
	public struct MeasurementStats
	{
		public static readonly MeasurementStats Empty = new MeasurementStats();

		public ushort MeasurementCount { get; set; }

		public ushort NewMeasurementCount { get; set; }
	}
}

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>
	/// The thresholds a measure is checked against: the name of the standard, fail and warning limits, and whether the
	/// minimum and maximum limits apply.
	/// </summary>
	public class MeasureThreshold
	{
		public string Name { get; set; }

		public bool ActiveMinPower { get; set; }

		public bool ActiveMaxPower { get; set; }

		public double FailMinPower { get; set; }

		public double FailMaxPower { get; set; }

		public double WarningMinPower { get; set; }

		public double WarningMaxPower { get; set; }
	}
}

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>The verdict of a measure against its thresholds; Unused when the measure is not taken.</summary>
	public enum MeasureStatus
	{
		None,
		Pass,
		Warning,
		Fail,
		Unused,
		Unknown
	}
}

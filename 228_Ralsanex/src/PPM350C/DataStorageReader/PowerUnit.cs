namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>The unit of a power reading: absolute (dBm) or relative to the reference (dB).</summary>
	public enum PowerUnit
	{
		dBm,
		dB
	}
}

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>The unit of a power reading: absolute (dBm) or relative to the reference (dB).</summary>
	public enum PowerUnit
	{
		dBm,
		dB,
		// Other spellings the reporting program (154) uses.
		DBm = dBm,
		Dbm = dBm,
		Db = dB,
		Dblo = dB
	}
}

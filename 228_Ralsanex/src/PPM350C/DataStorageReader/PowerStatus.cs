namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>Whether a power reading is within the meter's range (Normal), below it (LowPower) or above it (HighPower).</summary>
	public enum PowerStatus
	{
		Normal,
		LowPower,
		HighPower,
		// The names the reporting program (154) also gives the in-range status.
		Ok = Normal,
		OK = Normal,
		// B: the meter's code for a reading it could not take.
		B
	}
}

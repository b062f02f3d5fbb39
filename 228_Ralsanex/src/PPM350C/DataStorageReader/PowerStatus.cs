namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>Whether a power reading is within the meter's range (Normal), below it (LowPower) or above it (HighPower).</summary>
	public enum PowerStatus
	{
		Normal,
		LowPower,
		HighPower,
		// B: the meter's code for a reading it could not take.
		B
	}
}

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>The meter a test was taken with.</summary>
	public class MeterUnit
	{
		public string Model { get; set; }

		public string SerialNumber { get; set; }
	}
}

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>
	/// One measure of a test.
	/// </summary>
	public class Measure
	{
		/// <summary>Wavelength in nanometers.</summary>
		public double Wavelength { get; set; }
	}
}

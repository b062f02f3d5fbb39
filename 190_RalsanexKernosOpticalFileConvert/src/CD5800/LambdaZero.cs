namespace Ralsanex.CD.CD5800
{
	/// <summary>
	/// A zero dispersion wavelength and the dispersion slope there.
	/// </summary>
	public class LambdaZero
	{
		public double LamdbaZero { get; set; }

		public double DispersionSlopeAtLambdaZero { get; set; }
	}
}

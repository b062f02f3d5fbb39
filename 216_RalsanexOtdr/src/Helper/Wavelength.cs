namespace Ralsanex.Otdr.Helper
{
	/// <summary>
	/// Helper class to handle tolerance for wavelength comparisons.
	/// </summary>
	public class Wavelength
	{
		/// <summary>
		/// 1e-10 m is 0.1 nm, the tolerance for Equals(double, double).
		/// </summary>
		private const double WAVELENGTH_EPSILON = 1e-10d;
		/// <summary>
		/// Each multimode band is a window of ±0.1 nm, here 849.9 to 850.1 nm and below 1299.9 to
		/// 1300.1 nm.
		/// </summary>
		private const double LOWER_MULTIMODE_WAVELENGTH = 0.8499e-6d;
		private const double UPPER_MULTIMODE_WAVELENGTH = 0.8501e-6d;
		private const double LOWER_SINGLEMODE_WAVELENGTH = 1.2999e-6d;
		private const double UPPER_SINGLEMODE_WAVELENGTH = 1.3001e-6d;

		
		/// <summary>
		/// Indicates if a specific wavelength is single or multimode.
		/// </summary>
		/// <param name="wavelength">The wavelength (in meters).</param>
		/// <returns>a boolean</returns>
		public static bool IsSingleMode(double wavelength)
		{
			// The input is in meters. The result is false only inside the two windows, edges
			// included: exactly 0.8499e-6 counts as multimode. Any other wavelength, including 0
			// or a value in nm by mistake, counts as single mode.
			return wavelength < LOWER_MULTIMODE_WAVELENGTH || wavelength > UPPER_SINGLEMODE_WAVELENGTH || wavelength > UPPER_MULTIMODE_WAVELENGTH && wavelength < LOWER_SINGLEMODE_WAVELENGTH;
		}

        

        /// <summary>
		/// Indicates if a specific wavelength is single or multimode.
		/// </summary>
		/// <param name="wavelengthString">The wavelength (in nm).</param>
		/// <returns>a boolean</returns>
		public static bool IsSingleMode(string wavelengthString)
		{
			// The string is read as an integer in nm. int.Parse throws on null, on a decimal such
			// as "1310.5", and on non-numeric text.
			return IsSingleMode(int.Parse(wavelengthString));
		}

        /// <summary>
        /// Indicates if a specific wavelength is single or multimode.
        /// </summary>
        /// <param name="wavelength">The wavelength (in nm)</param>
        /// <returns>a boolean</returns>
        public static bool IsSingleMode(int wavelength)
		{
			// Integer nm are matched exactly, so 849 and 851 are single mode, unlike in the meter
			// overload.
			return wavelength != 850 && wavelength != 1300;
		}

        /// <summary>
        /// Compares 2 wavelength using an epsilon precision
        /// </summary>
        /// <param name="wavelength1">The first wavelength</param>
        /// <param name="wavelength2">The second wavelength</param>
        /// <returns>Wether or not both wavelength are equals</returns>
		public static bool Equals(double wavelength1, double wavelength2)
		{
			// Both differences are strict, so values exactly 0.1 nm apart are not equal. NaN on
			// either side gives false.
			return (wavelength2 - wavelength1 < WAVELENGTH_EPSILON) && (wavelength1 - wavelength2 < WAVELENGTH_EPSILON);
		}

        /// <summary>
        /// Compares 2 wavelength using an epsilon precision
        /// </summary>
        /// <param name="wavelength1">The first wavelength (in nm)</param>
        /// <param name="wavelength2">The second wavelength (in nm)</param>
        /// <returns>Wether or not both wavelength are equals</returns>
		public static bool Equals(int wavelength1, int wavelength2)
		{
            // The nm values are scaled to meters. Distinct integers differ by at least 1 nm, far
            // above the tolerance, so this is exact integer equality.
            return Equals(wavelength1 * 1e-9, wavelength2 * 1e-9);
		}
	}
}

namespace Ralsanex.Seda.Helper
{
	/// <summary>
	/// Provides helpers to tell singlemode wavelengths from multimode ones.
	/// </summary>
	public class Wavelength
	{
		private const double WAVELENGTH_EPSILON = 1e-10;

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Wavelength()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Determines whether a wavelength, in meters, is a singlemode wavelength.
		/// </summary>
		/// <param name="wavelength">The wavelength, in meters.</param>
		/// <returns>False for the 850 nm and 1300 nm multimode wavelengths, true otherwise.</returns>
		public static bool IsSingleMode(double wavelength)
		{
			// A window of ±0.1 nm around 850 nm and 1300 nm counts as multimode. For example,
			// 1310e-9 and 1550e-9 are singlemode.
			return wavelength < 849.9e-9 || wavelength > 1300.1e-9 || (wavelength > 850.1e-9 && wavelength < 1299.9e-9);
		}

		/// <summary>
		/// Determines whether a wavelength, given as a string in nanometers, is a singlemode wavelength.
		/// </summary>
		/// <param name="wavelengthString">The wavelength, in nanometers.</param>
		/// <returns>False for the 850 nm and 1300 nm multimode wavelengths, true otherwise.</returns>
		public static bool IsSingleMode(string wavelengthString)
		{
			// int.Parse throws on null, on non-integer text such as "1310.5", and on out-of-range
			// values.
			return IsSingleMode(int.Parse(wavelengthString));
		}

		/// <summary>
		/// Determines whether a wavelength, in nanometers, is a singlemode wavelength.
		/// </summary>
		/// <param name="wavelength">The wavelength, in nanometers.</param>
		/// <returns>False for the 850 nm and 1300 nm multimode wavelengths, true otherwise.</returns>
		public static bool IsSingleMode(int wavelength)
		{
			// Only exact 850 and 1300 are multimode, so 1310 is treated as singlemode.
			return wavelength != 850 && wavelength != 1300;
		}

		#endregion
	}
}

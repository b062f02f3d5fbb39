using System;

namespace Ralsanex.Olm.Instrument
{
	/// <summary>
	/// A wavelength selection that covers a continuous range (a tunable source): any wavelength
	/// from Minimum to Maximum, bounds included. Its wavelengths are the two bounds.
	/// </summary>
	[Serializable]
	public class WavelengthSelectionRange : WavelengthSelection
		{
		/// <summary>
		/// Create a range selection.
		/// </summary>
		/// <param name="minimum">The lowest wavelength [m].</param>
		/// <param name="maximum">The highest wavelength [m].</param>
		public WavelengthSelectionRange(double minimum, double maximum) : base(new double[] { minimum, maximum })
			{
			Minimum = minimum;
			Maximum = maximum;
			}

		/// <summary>Gets the lowest wavelength [m] of the range.</summary>
		public double Minimum { get; private set; }

		/// <summary>Gets the highest wavelength [m] of the range.</summary>
		public double Maximum { get; private set; }
		}
}

using System;
using System.Globalization;

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>
	/// The wavelength of a measure in nanometers, as the meter stores it: read as its number (1310, Nanometers) by the
	/// sorting of the tests and as its text ("1310") by the reporting program (154), which compares it with its lists
	/// of upstream, downstream and video wavelengths and parses it (Convert.ToInt32). Set from a number or a text;
	/// reads implicitly as its text only (an implicit double as well would make Convert.ToInt32 ambiguous). Text that
	/// is not a number (with or without " nm") reads as 0.
	/// </summary>
	public struct MeasureWavelength : IComparable<MeasureWavelength>, IEquatable<MeasureWavelength>
	{
		private readonly double nanometers;

		public MeasureWavelength(double nanometers)
		{
			this.nanometers = nanometers;
		}

		/// <summary>The wavelength in nanometers.</summary>
		public double Nanometers
		{
			get { return nanometers; }
		}

		public static explicit operator double(MeasureWavelength wavelength)
		{
			return wavelength.nanometers;
		}

		public static implicit operator MeasureWavelength(double nanometers)
		{
			return new MeasureWavelength(nanometers);
		}

		public static implicit operator string(MeasureWavelength wavelength)
		{
			return wavelength.ToString();
		}

		public static implicit operator MeasureWavelength(string text)
		{
			return Parse(text);
		}

		/// <summary>"1310", "1310 nm" or " 1550nm " in nanometers; anything else gives 0.</summary>
		public static MeasureWavelength Parse(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				return new MeasureWavelength(0);
			}

			string number = text.Trim();
			if (number.EndsWith("nm", StringComparison.OrdinalIgnoreCase))
			{
				number = number.Substring(0, number.Length - 2).Trim();
			}

			double value;
			return double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
				? new MeasureWavelength(value)
				: new MeasureWavelength(0);
		}

		public int CompareTo(MeasureWavelength other)
		{
			return nanometers.CompareTo(other.nanometers);
		}

		public bool Equals(MeasureWavelength other)
		{
			return nanometers.Equals(other.nanometers);
		}

		public override bool Equals(object obj)
		{
			return obj is MeasureWavelength && Equals((MeasureWavelength)obj);
		}

		public override int GetHashCode()
		{
			return nanometers.GetHashCode();
		}

		/// <summary>The nanometers without unit: 1310 gives "1310", 1310.5 gives "1310.5".</summary>
		public override string ToString()
		{
			return nanometers.ToString("0.###", CultureInfo.InvariantCulture);
		}
	}
}

using System;

namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// Conversion of a number between bases 2, 10 and 16, for the overhead bytes and bit fields the SUI shows.
	/// </summary>
	public class SuiConversion
	{
		public const int BaseBinary = 2;
		public const int BaseDecimal = 10;
		public const int BaseHexadecimal = 16;

		/// <summary>
		/// The value (a number, or its text in fromBase) written in toBase with at least length digits,
		/// left-padded with zeros, hexadecimal digits in upper case: 5 from base 10 to base 2 on 8 digits
		/// gives "00000101".
		/// </summary>
		public static string ConvertBase(object value, int fromBase, int toBase, int length)
		{
			string text = value as string;
			long number = text != null ? Convert.ToInt64(text.Trim(), fromBase) : Convert.ToInt64(value);
			return Convert.ToString(number, toBase).ToUpperInvariant().PadLeft(length, '0');
		}
	}
}

using System;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// Masks, lengths and formats of the strings that the SUI shows and lets the user type, and the
	/// helpers that build them.
	/// </summary>
	public class StringManipulations
	{
		/// <summary>
		/// Mask of a software option key: no mask, the key is typed as it is given (its length is bounded by
		/// the text box).
		/// </summary>
		public const string SoftwareOptionKeyMask = "";

		// Number of digits a field is shown with, once converted (SuiConversion.ConvertBase).
		public const int Binary1Length = 1;
		public const int Binary3Length = 3;
		public const int Binary4Length = 4;
		public const int Binary4x2Length = 8;
		public const int Binary8Length = 8;
		public const int Hexadecimal2Length = 2;
		public const int Hexadecimal4Length = 4;

		// Formats of rates (double.ToString), e.g. 1.25E-06, and of percentages, e.g. 99.50.
		public const string ExponentialFormatRx = "0.00E+00";
		public const string ExponentialFormatRxGfp = "0.00E+00";
		public const string ExponentialFormatTx = "0.0E+00";
		public const string PercentageFormat = "0.00";

		/// <summary>
		/// The translation of prefix + "." + the name of the enum value; the value itself, as a number, when
		/// the enum has no such value.
		/// </summary>
		public static string GetStringFromEnumValue(Type enumType, long value, Translator translator, string prefix)
		{
			string name = Enum.GetName(enumType, Enum.ToObject(enumType, value));
			if (name == null)
			{
				return value.ToString();
			}
			return translator.GetString(prefix + "." + name);
		}

		/// <summary>The characters of text in reverse order: "0011" gives "1100".</summary>
		public static string InvertString(string text)
		{
			char[] chars = text.ToCharArray();
			Array.Reverse(chars);
			return new string(chars);
		}
	}
}

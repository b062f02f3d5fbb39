/*
 * Converts Unix seconds, hundredth-scaled shorts and watts into DateTime, doubles, dBm and display
 * strings with SI prefixes, and parses hex strings into bytes. In the short formats,
 * short.MinValue is reserved as the marker for NaN or null.
 */
using System;

namespace Ralsanex.Common.Conversion
{
    public static class ConversionHelper
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1);

        /// <summary>
        /// Index 8 is the empty prefix with no scaling, and each step to either side is a factor of
        /// 1000.
        /// </summary>
        private static readonly string[] Symbols =
        {
            "y", "z", "a", "f", "p", "n", "u", "m",
            "", "k", "M", "G", "T", "P", "E", "Z", "Y"
        };

        /// <summary>
        /// DoubleToShort throws rather than let a real value round onto this marker.
        /// </summary>
        private const short ShortNaN = short.MinValue;

        public static DateTime ToDateTimeFromUnixTime(uint unixTime) => Epoch.AddSeconds(unixTime);

        public static uint ToUnixTime(DateTime dateTime) => Convert.ToUInt32((dateTime - Epoch).TotalSeconds);

        /// <summary>
        /// e.g. 1234 becomes 12.34.
        /// </summary>
        public static double ShortToDouble(short value) => value == ShortNaN ? double.NaN : value / 100d;

        /// <summary>
        /// Scales by 100 and rounds; e.g. 400.0 gives 40000, which is out of short range, so
        /// Convert.ToInt16 throws OverflowException.
        /// </summary>
        public static short DoubleToShort(double value) => double.IsNaN(value) ? ShortNaN : Math.Round(value * 100) == ShortNaN ? throw new OverflowException() : Convert.ToInt16(Math.Round(value * 100));

        public static double? ShortToNullableDouble(short value) => value == ShortNaN ? (double?)null : value / 100d;

        public static short NullableDoubleToShort(double? value) => value?.Equals(null) ?? true ? ShortNaN : Convert.ToInt16(Math.Round(value.Value * 100));

        /// <summary>
        /// e.g. 0.001 W gives 10·log10(1) = 0 dBm; zero or negative power has no dBm value and
        /// gives NaN.
        /// </summary>
        public static double WattToDbm(float watt) => watt <= 0 ? double.NaN : 10d * Math.Log10(watt * 1e3);

        /// <summary>
        /// The resolution builds a format such as {0:F2}; NaN is shown as dashes.
        /// </summary>
        public static string GetDisplayDbm(double dbm, byte resolution) => !double.IsNaN(dbm) ? string.Format(string.Format("{{0:F{0}}}", resolution), dbm) : "----";

        public static string GetDisplayWatt(double value, byte significants)
        {
            // Trace for 0.0025 with 2 significants: the first loop gives 2.5 with magnitude 7 (m),
            // the exponent loop gives 0.25 with exponent 1, the value is rounded back to 2.5, and
            // format F1 prints "2.5 mW".
            var magnitude = 8;
            while (value != 0 && Math.Abs(value) < 1) {
                if (Math.Abs(value) > 0) {
                    value *= 1e3;
                    magnitude -= 1;
                } else {
                    break;
                }
            }
            // Stops at the last symbol, so very large values keep more than three integer digits.
            while (Math.Abs(value) >= 1e3 && magnitude < Symbols.Length - 1) {
                value /= 1e3;
                magnitude += 1;
            }
            var exponent = 0;
            while (Math.Round(Math.Abs(value)) >= 1) {
                value /= 10;
                exponent += 1;
            }
            // The value is rounded while it is scaled below 1, so significants counts significant
            // digits rather than decimals; exponent then restores the scale.
            value = Math.Round(value, significants) * Math.Pow(10, exponent);
            return string.Format(string.Format("{{0:F{0}}}", exponent > significants ? 0 : significants - exponent), value) + " " + Symbols[magnitude] + "W";
        }

        public static byte[] HexStringToBytes(string hex)
        {
            // Two hex digits make one byte, so an odd length is rejected.
            if (hex.Length % 2 == 1) throw new Exception("The binary key cannot have an odd number of digits");
            var arr = new byte[hex.Length >> 1];
            // Each byte takes its high nibble from the even index and its low nibble from the
            // next; e.g. "1F" gives 0x1F = 31.
            for (int i = 0; i < hex.Length >> 1; ++i) arr[i] = (byte)((GetHexVal(hex[i << 1]) << 4) + GetHexVal(hex[(i << 1) + 1]));
            return arr;
        }

        private static int GetHexVal(char hex)
        {
            var val = (int)hex;
            // ASCII arithmetic: digits subtract 48, uppercase letters subtract 55 ('A', 65, gives
            // 10) and lowercase letters subtract 87 ('a', 97, gives 10).
            return val - (val < 58 ? 48 : val < 97 ? 55 : 87);
        }
    }
}

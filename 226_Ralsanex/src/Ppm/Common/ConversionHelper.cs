/*
 * Converts between the units and encodings the rest of the code exchanges: Unix seconds and
 * DateTime, hundredth-scaled shorts and doubles, watts and dBm, and hex text and bytes. It also
 * formats power readings for display. The helpers keep no state that changes; they share only the
 * fixed epoch, the NaN sentinel and the metric prefix table.
 */
using System;

namespace Ralsanex.Ppm.Common
{
    public static class ConversionHelper
    {
        /// <summary>
        /// Unix time zero, used as the base for both time conversions.
        /// </summary>
        private readonly static DateTime _epoch = new DateTime(1970,1,1);

        /// <summary>
        /// Reserved short value that stands for NaN in the hundredths encoding.
        /// </summary>
        private readonly static short _shortNaN = -32768;

        /// <summary>
        /// Metric prefixes from 10^-24 to 10^24; index 8 is the empty prefix for plain watts, and
        /// each step is a factor of 1000.
        /// </summary>
        private static string[] symbols = new string[] { "y", "z", "a", "f", "p", "n", "u", "m", "", "k", "M", "G", "T", "P", "E", "Z", "Y" };

        public static DateTime ToDateTimeFromUnixTime(UInt32 unixTime)
        {
            return _epoch.AddSeconds(unixTime);
        }

        /// <summary>
        /// Dates before the epoch give negative seconds, which Convert.ToUInt32 rejects with an
        /// OverflowException.
        /// </summary>
        public static UInt32 ToUnixTime(DateTime dateTime)
        {
            return Convert.ToUInt32((dateTime - _epoch).TotalSeconds);
        }

        /// <summary>
        /// Stored values are hundredths, so -1234 reads as -12.34.
        /// </summary>
        public static double ShortToDouble(short value)
        {
            return value == _shortNaN ? Double.NaN : ((double)value) / 100;
        }

        /// <summary>
        /// The value is scaled by 100 and rounded half to even, so 12.345 becomes 1234.5 and then
        /// 1234.
        /// </summary>
        public static short DoubleToShort(double value)
        {
            return value.Equals(Double.NaN) ? _shortNaN : Convert.ToInt16(Math.Round(value * 100));
        }

        /// <summary>
        /// 0.001 W gives 10 * log10(1) = 0 dBm. Zero or negative power has no logarithm and yields
        /// NaN.
        /// </summary>
        public static double WattToDbm(float watt)
        {
            //P(dBm) = 10 * log10 ( P(W) / 0.001W )
            //       = 10 * log10 ( P(W) * 1000 ) 
            if (watt > 0) return 10 * Math.Log10( (double)watt*1000);
            return double.NaN;
        }

        public static string GetDisplayDbm(double dbm, byte resolution)
        {
            // The inner Format builds a pattern such as "{0:F2}" for a resolution of 2, and the
            // outer Format applies it.
            return double.IsNaN(dbm) ? "----" : String.Format(String.Format("{{0:F{0}}}", resolution), dbm);
        }

        public static string GetDisplayWatt(double value, byte significants)
        {
            // Starts at the empty-prefix index and moves one prefix for each factor of 1000.
            var pw = 8;

            // Adjust value to the nearest appropriate symbol value and update pw accordingly
            while (Math.Abs(value) != 0 && Math.Abs(value) < 1 && Math.Abs(value) > 0)
            {
                value = value * 1000;
                --pw;
            }

            while (Math.Abs(value) >= 1000 && pw < symbols.Length - 1)
            {
                value = value / 1000;
                ++pw;
            }

            // For display purpose, find how much value is left out of displayed significants
            var i = 0;
            // Counts the integer digits left after the rounded value is divided down below one.
            while (Math.Round(Math.Abs(value)) >= 1)
            {
                value = value / 10;
                ++i;
            }

            // Round the value and restore it to its magnitude
            value = Math.Round(value, significants) * Math.Pow(10, i);
            return String.Format("{0} {1}W", 
                String.Format(String.Format("{{0:F{0}}}", i > significants ? 0 : significants - i), value),
                symbols[pw]
            );
        }

        /// <summary>
        /// Two characters make one byte, high nibble first, so "1A" gives 26.
        /// </summary>
        public static byte[] HexStringToBytes(string hex)
        {
            if (hex.Length % 2 == 1)
                throw new Exception("The binary key cannot have an odd number of digits");

            var result = new byte[hex.Length >> 1];

            for (int i = 0; i < hex.Length >> 1; ++i)
            {
                result[i] = (byte)((GetHexVal(hex[i << 1]) << 4) + (GetHexVal(hex[(i << 1) + 1])));
            }

            return result;
        }

        private static int GetHexVal(char hex)
        {
            var val = (int)hex;

            // Subtracts the ASCII offset of '0', 'A'-10 or 'a'-10, so '7', 'B' and 'b' give 7, 11
            // and 11.
            return val - (val < 58 ? 48 : (val < 97 ? 55 : 87));
        }
    }
}

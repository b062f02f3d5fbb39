using System;

namespace Com.Dorlerex.Models.SedaX.Converters
{
    /// <summary>
    /// Encodes a series of values as Base64 text: the 8 bytes of each double, in the machine's
    /// byte order (little-endian on x86), one value after the other.
    /// </summary>
    internal static class Base64Encoder
    {
        internal static string ToBase64(double[] values)
        {
            byte[] bytes = new byte[values.Length * sizeof(double)];
            Buffer.BlockCopy(values, 0, bytes, 0, bytes.Length);
            return System.Convert.ToBase64String(bytes);
        }
    }
}

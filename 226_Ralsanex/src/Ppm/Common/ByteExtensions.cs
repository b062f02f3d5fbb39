using System;

namespace Ralsanex.Ppm.Common
{
    /// <summary>
    /// Extension methods for the byte type.
    /// </summary>
    public static class ByteExtensions
    {
        /// <summary>
        /// Gets a bool at the zero based position in the byte.
        /// </summary>
        /// <param name="source">Byte to examine.</param>
        /// <param name="index">The bit position to look at.</param>
        /// <returns>
        /// A bool.
        /// </returns>
        public static bool GetBool(this byte source, int index)
        {
            return Convert.ToBoolean(source.GetBit(index));
        }

        /// <summary>
        /// Gets a single bit at the zero based position in the byte.
        /// </summary>
        /// <param name="source">Byte to examine.</param>
        /// <param name="index">The bit position to look at.</param>
        /// <returns>
        /// A byte.
        /// </returns>
        public static byte GetBit(this byte source, int index)
        {
            return source.GetBits(index, 1);
        }

        /// <summary>
        /// Gets a set of bits at the zero based position in the byte.
        /// </summary>
        /// <param name="source">Byte to examine.</param>
        /// <param name="index">The starting bit to look at.</param>
        /// <param name="size">The size to retrieve.</param>
        /// <returns>
        /// A byte.
        /// </returns>
        public static byte GetBits(this byte source, int index, int size)
        {
            byte mask = 0;

            for (int i = 0; i < size; i++)
            {
                // Index plus size must stay within 0 to 7; higher bits are lost in the byte cast.
                mask |= (byte) (1 << (index + i));
            }

            // The result is shifted down so the field reads as a number from 0, e.g. bits 2-3 of
            // 0x0C give 3.
            return (byte) ((source & mask) >> index);
        }

        /// <summary>
        /// Creates a new byte based upon the base byte and replaces the bit value at the supplied index.
        /// </summary>
        /// <param name="source">Byte to base the new byte upon.</param>
        /// <param name="index">The index of the bit value to replace.</param>
        /// <param name="value">The value to use when replacing the value stored at the selected index.</param>
        /// <returns>
        /// A New Byte.
        /// </returns>
        public static byte AddBool(this byte source, int index, bool value)
        {
            return ((byte) (source & ~(1 << index))).AddBits(index, Convert.ToByte(value));
        }

        /// <summary>
        /// Creates a new byte based upon the base byte and replaces the bit values starting at the supplied index.
        /// </summary>
        /// <param name="source">Byte to base the new byte upon.</param>
        /// <param name="index">The starting index of the bits to replace.</param>
        /// <param name="value">The value to use when replacing the value stored at the selected index.</param>
        /// <returns>
        /// A New Byte.
        /// </returns>
        public static byte AddBits(this byte source, int index, byte value)
        {
            // Bits are only ORed in; a bit already set stays set, so this cannot clear a value.
            return (byte) (source | (value << index));
        }

        /// <summary>
        /// Fills this byte[] array with a the provided value.
        /// </summary>
        /// <param name="source">byte[] array to fill.</param>
        /// <param name="fillValue">Value to fill the array with.</param>
        /// <returns>Passed in byte[] array.</returns>
        public static byte[] Fill(this byte[] source, byte fillValue)
        {
            for (int i = 0; i < source.Length; i++)
            {
                source[i] = fillValue;
            }

            return source;
        }
    }
}

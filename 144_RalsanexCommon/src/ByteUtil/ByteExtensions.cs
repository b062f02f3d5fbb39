/*
 * Bit-field helpers that read and set flags and small values inside a single byte, plus an
 * in-place array fill.
 */
using System;

namespace Ralsanex.Common.ByteUtil
{
    public static class ByteExtensions
    {
        public static bool GetBool(this byte source, int index) => Convert.ToBoolean(source.GetBit(index));
        public static byte GetBit(this byte source, int index) => source.GetBits(index, 1);
        public static byte GetBits(this byte source, int index, int size)
        {
            byte mask = 0;
            // The mask covers size bits starting at index; e.g. index 2 and size 3 give
            // 0b00011100, so source 0b10110100 yields 0b101 = 5.
            for (int i = 0; i < size; i++) mask |= (byte)(1 << index + i);
            return (byte)((source & mask) >> index);
        }

        public static byte AddBool(this byte source, int index, bool value) => source.AddBits(index, Convert.ToByte(value));
        /// <summary>
        /// ORs the shifted value in without clearing the target bits first, so bits already set
        /// stay set; AddBool with false returns the byte unchanged.
        /// </summary>
        public static byte AddBits(this byte source, int index, byte value) => (byte)(source | (byte)(value << index));

        public static byte[] Fill(this byte[] source, byte fillValue)
        {
            // Mutates the given array and returns that same array, which allows chaining.
            for (int i = 0; i < source.Length; i++) source[i] = fillValue;
            return source;
        }
    }
}

/*
 * Writes fixed-width string fields padded with 0xFF bytes, as the counterpart of the reader's
 * fixed-size ReadString.
 */
using System.IO;
using Ralsanex.Common.ByteUtil;

namespace Ralsanex.Ppm.Serialization
{
    internal static class BinaryWriterExtensions
    {
        public static void Write(this BinaryWriter source, string value, int size)
        {
            // With size 5, "ABCDEFG" writes "ABCD" plus a terminator. "AB" writes three bytes and
            // two of padding. Through a MyBinaryWriter, either case fills exactly size bytes.
            var writeSize = value.Length < size - 1 ? value.Length : size - 1;

            source.Write(value.Substring(0, writeSize));
            var padSize = size - 1 - writeSize;

            Pad(source, padSize);
        }

        public static void Pad(this BinaryWriter source)
        {
            Pad(source, 1);
        }

        public static void Pad(this BinaryWriter source, int size)
        {
            var bytePaddingBuffer = new byte[size].Fill(0xFF);
            source.Write(bytePaddingBuffer);
        }
    }
}

/*
 * Reads fixed-width NUL-terminated ASCII fields, and peeks ahead in a seekable stream by reading
 * and then seeking back.
 */
using System;
using System.IO;
using System.Text;

namespace Ralsanex.Ppm.Serialization
{
    internal static class BinaryReaderExtensions
    {
        /// <summary>
        /// Consumes size bytes. With size 5 and bytes 'A','B',0,x,y, it reads three, returns "AB"
        /// and skips the remaining two. The field's last byte is read but never kept, so at most
        /// size - 1 characters come back, matching the writer's terminator slot.
        /// </summary>
        public static string ReadString(this BinaryReader source, Int32 size)
        {
            string s = null;
            var readCount = 0;

            using (var byteBuffer = new MemoryStream())
            {
                var currentByte = source.BaseStream.ReadByte();
                readCount++;

                while (currentByte != 0 && readCount < size)
                {
                    byteBuffer.WriteByte((byte)currentByte);
                    currentByte = source.BaseStream.ReadByte();
                    readCount++;
                }

                s = Encoding.ASCII.GetString(byteBuffer.ToArray());
            }

            source.ReadBytes(size - readCount);

            return s;
        }

        public static byte PeekByte(this BinaryReader source)
        {
            return source.PeekBytes(1)[0];
        }

        public static byte[] PeekBytes(this BinaryReader source, int count)
        {
            var readBytes = source.ReadBytes(count);

            var resetSeekToAfterPeak = 0 - count;
            source.BaseStream.Seek(resetSeekToAfterPeak, SeekOrigin.Current);

            return readBytes;
        }
    }
}

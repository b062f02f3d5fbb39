/*
 * Copies everything from the stream's current position to its end into a new byte array, leaving
 * the input stream open.
 */
using System.IO;

namespace Ralsanex.Common.Streams
{
    public static class StreamExtensions
    {
        public static byte[] ReadFully(this Stream input)
        {
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                // Reads in chunks of up to 16 KiB until Read returns 0. For example, a 40,000-byte
                // stream can arrive as 16,384 + 16,384 + 7,232 bytes.
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }
    }
}

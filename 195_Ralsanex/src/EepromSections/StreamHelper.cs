/*
 * Copies bytes from one stream to another in 32 KB chunks until the input ends or maxByteCount
 * bytes have been copied, since the read size then drops to zero.
 */
using System;
using System.IO;

namespace Ralsanex.EepromSections
{
    class StreamHelper
    {
        public static void CopyStream(Stream input, Stream output, Int32 maxByteCount)
        {
            byte[] buffer = new byte[32768];
            int read;

            // To avoid buffer overflow
            while ((read = input.Read(buffer, 0, Math.Min(buffer.Length, maxByteCount))) > 0)
            {
                output.Write(buffer, 0, read);

                maxByteCount -= read;
            }
        }
    }
}

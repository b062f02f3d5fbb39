using System;
using System.IO;

#pragma warning disable 1591

namespace Ralsanex.EepromSections
{
  internal class StreamHelper
  {
    public StreamHelper()
    {
    }

    /// <summary>
    /// Copy data from input stream to output stream, but stop copying when total maxByteCount is reached.
    /// </summary>
    /// <param name="input">Input.</param>
    /// <param name="output">Output.</param>
    /// <param name="maxByteCount">Max byte to write on output.</param>
    public static void CopyStream(Stream input, Stream output, int maxByteCount)
    {
      // Each read is capped by the remaining budget, so no more than maxByteCount bytes reach the
      // output in total.
      const int bufferSize = 0x8000;
      byte[] buffer = new byte[bufferSize];
      int read = 0;

      do
      {
        // Is only a part needed. 
        read = input.Read(buffer, 0, Math.Min(bufferSize, maxByteCount));
        // Stops at end of input or once the budget reaches zero, since a zero-length request
        // returns 0.
        if (read <= 0)
        {
          break;
        }

        // There is no need to only slice things as it would seem. If na input
        // has too much bytes left, the argument exception of Stream will be surfaced
        // with the expected strange message.
        output.Write(buffer, 0, read);

        // Keep count of bytes copied
        maxByteCount -= read;
      }
      while (true);
    }
  }
}

using System.IO;
using Ralsanex.Compression;

namespace Ralsanex.Kernos
{
    static class HugeListCompression
    {
        // A memory stream can be used like a FileStream, but it has to be sought
        // back to the beginning after writing and before reading data from it.

        internal static void Compress(MemoryStream pSource, MemoryStream pDestination)
        {
            pSource.Seek(0, SeekOrigin.Begin);
            Lzma.Compress(pSource, pDestination);
            pDestination.Flush();
            pDestination.Seek(0, SeekOrigin.Begin);
        }

        internal static void Decompress(MemoryStream pSource, MemoryStream pDestination)
        {
            pSource.Seek(0, SeekOrigin.Begin);
            Lzma.Decompress(pSource, pDestination);
            pDestination.Flush();
            pDestination.Seek(0, SeekOrigin.Begin);
        }
    }
}

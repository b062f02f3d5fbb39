/*
 * Zip archive open modes and compression levels; Read and Optimal are the zero defaults.
 */
using System.Diagnostics.Contracts;

namespace System.IO.Compression
{
    internal enum ZipArchiveMode
    {
        Read,
        Create,
        Update,
    }

    internal enum CompressionLevel
    {
        Optimal,
        Fastest,
        NoCompression
    }
}

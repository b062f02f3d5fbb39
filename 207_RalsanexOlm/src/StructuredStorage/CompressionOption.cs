/*
 * Compression levels from None (-1) up to Maximum (3), with SuperFast as zero.
 */
namespace Ralsanex.Olm.StructuredStorage
{
    internal enum CompressionOption
    {
        None = -1,
        SuperFast = 0,
        Fast = 1,
        Normal = 2,
        Maximum = 3,
    }
}

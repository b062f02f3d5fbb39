/*
 * Deflate-compresses a whole byte array in memory and returns the compressed bytes; the two
 * methods differ only in an explicit Flush before Close.
 */
using System.IO;
using xslfo.zip;

/// <summary> Compresses data with the deflate algorithm.</summary>
class FlateCompression
{
	public static byte[] Compress(byte[] data)
	{
		MemoryStream output = new MemoryStream();
		DeflaterOutputStream deflater = new DeflaterOutputStream(output);
		deflater.Write(data, 0, data.Length);
		// Close comes before ToArray so output still held by the deflater is written first.
		deflater.Close();
		return output.ToArray();
	}

	public static byte[] CompressAndFlush(byte[] data)
	{
		MemoryStream output = new MemoryStream();
		DeflaterOutputStream deflater = new DeflaterOutputStream(output);
		deflater.Write(data, 0, data.Length);
		deflater.Flush();
		deflater.Close();
		return output.ToArray();
	}
}

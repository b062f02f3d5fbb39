using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// Writes data compressed in the zlib format (RFC 1950) that PDF's FlateDecode reads: a two-byte
/// header, the deflated data and the Adler-32 checksum of the uncompressed data.
/// </summary>
internal class DeflaterOutputStream : Stream
{
    private readonly Stream output;
    private readonly DeflateStream deflater;
    private uint adlerA = 1;
    private uint adlerB = 0;
    private bool closed;

    public DeflaterOutputStream(Stream output)
    {
        this.output = output;
        output.WriteByte(0x78);
        output.WriteByte(0x9C);
        deflater = new DeflateStream(output, CompressionMode.Compress, true);
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        for (int i = offset; i < offset + count; i++)
        {
            adlerA = (adlerA + buffer[i]) % 65521;
            adlerB = (adlerB + adlerA) % 65521;
        }
        deflater.Write(buffer, offset, count);
    }

    public override void Flush()
    {
        deflater.Flush();
    }

    /// <summary>
    /// Finishes the compressed data and writes the checksum; the underlying stream stays open.
    /// </summary>
    public override void Close()
    {
        if (closed)
        {
            return;
        }
        closed = true;
        deflater.Close();
        uint adler = (adlerB << 16) | adlerA;
        output.WriteByte((byte)(adler >> 24));
        output.WriteByte((byte)(adler >> 16));
        output.WriteByte((byte)(adler >> 8));
        output.WriteByte((byte)adler);
        base.Close();
    }

    public override bool CanRead { get { return false; } }
    public override bool CanSeek { get { return false; } }
    public override bool CanWrite { get { return true; } }
    public override long Length { get { throw new NotSupportedException(); } }
    public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
    public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
    public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
    public override void SetLength(long value) { throw new NotSupportedException(); }
}

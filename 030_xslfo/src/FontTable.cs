/*
 * Base class for font tables. It defines the byte sizes of the field types read from the font
 * file, requires each table to compute a checksum over a byte range, and provides a shallow copy
 * that wraps any failure in a TORBERAException.
 */
using System;

internal abstract class FontTable : System.ICloneable
{
	protected static readonly int TagSize = 6;

	public static readonly int Uint32Size = 4;

	public static readonly int Fixed32Size = 4;

	public static readonly int Uint16Size = 2;

	public static readonly int LongDateSize = 8;

	public static readonly int Int16Size = 2;

	public static readonly int PairSize = 2;

	public static readonly int CountSize = 2;

	public static readonly int ByteSize = 1;

	public static readonly int CharSize = 1;

	public static readonly int FlagSize = 2;

    public abstract long calculateChecksum(int start, int len);

    public object Clone()
    {
        try
        {
            return MemberwiseClone();
        }
        catch (Exception e)
        {
            throw new torbera.exceptions.TORBERAException(e);
        }
    }
}

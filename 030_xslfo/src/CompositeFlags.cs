/// <summary>
/// Single-bit flag values from 1 to 128, meant to be combined in a byte.
/// </summary>
internal class CompositeFlags
{
	public static readonly int Flag1 = 1;

	public static readonly int Flag2 = 2;

	public static readonly int Flag4 = 4;

	public static readonly int Flag8 = 8;

	public static readonly int Flag16 = 16;

	public static readonly int Flag32 = 32;

	public static readonly int Flag64 = 64;

	public static readonly int Flag128 = 128;
}

/// <summary>
/// Names eight single-bit values, 1 through 128, so several can be OR-ed into one int and each
/// tested with a bitwise AND.
/// </summary>
internal class CompositeFlags
{
	public static readonly int Arg1And2AreWords = 1;

	public static readonly int Flag2 = 2;

	public static readonly int Flag4 = 4;

	public static readonly int WeHaveAScale = 8;

	public static readonly int Flag16 = 16;

	public static readonly int MoreComponents = 32;

	public static readonly int WeHaveAnXAndYScale = 64;

	public static readonly int WeHaveATwoByTwo = 128;
}

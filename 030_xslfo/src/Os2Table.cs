/// <summary>
/// Holds width, height and a packed byte; IsSpanned is true when its top bit is set, e.g. Packed
/// 0x80.
/// </summary>
internal class Os2Table
{
	public int Width;

	public int Height;

	public byte Packed;

	public bool IsSpanned()
	{
		int num = Packed >> 6;
		if ((num & 2) != 0)
		{
			return true;
		}
		return false;
	}

	public Os2Table()
	{
	}
}

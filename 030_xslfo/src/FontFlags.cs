/// <summary>
/// Flag values of a font descriptor.
/// </summary>
class FontFlags
{
	// flag field settings.
	// must add together the values of the settings that apply, then
	// use the resultant value as the value of the flags entry

	public static readonly int FixedPitch = 1;
	/// <summary>
	/// Each value is a separate bit, so adding them equals OR-ing them. For example, a serif italic
	/// text font gives 2 + 32 + 64 = 98.
	/// </summary>
	public static readonly int Serif = 2;
	public static readonly int Symbolic = 4;
	public static readonly int Script = 8;
	public static readonly int Nonsymbolic = 32;
	public static readonly int Italic = 64;
	public static readonly int SmallCap = 131072;
	public static readonly int ForceBold = 262144;
	public static readonly int CombinedFlags = 424288;

	public FontFlags()
	{
	}
}

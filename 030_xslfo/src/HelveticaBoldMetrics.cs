using System.Text;

/// <summary>
/// Built-in metrics for the bold sans-serif base font, in thousandths of the em. Latin-1 letters
/// with marks are as wide as their base letter; other codes above 126 take the regular face's
/// width.
/// </summary>
class HelveticaBoldMetrics : BuiltInFont
{
	private static readonly int[] widths = new int[256];
	private static readonly HelveticaMetrics regular = new HelveticaMetrics();

	public HelveticaBoldMetrics()
	{
		setUniqueName("HeBo");
	}

	static HelveticaBoldMetrics()
	{
		widths[32] = 278;
		widths[33] = 333;
		widths[34] = 474;
		widths[35] = 556;
		widths[36] = 556;
		widths[37] = 889;
		widths[38] = 722;
		widths[39] = 238;
		widths[40] = 333;
		widths[41] = 333;
		widths[42] = 389;
		widths[43] = 584;
		widths[44] = 278;
		widths[45] = 333;
		widths[46] = 278;
		widths[47] = 278;
		widths[48] = 556;
		widths[49] = 556;
		widths[50] = 556;
		widths[51] = 556;
		widths[52] = 556;
		widths[53] = 556;
		widths[54] = 556;
		widths[55] = 556;
		widths[56] = 556;
		widths[57] = 556;
		widths[58] = 333;
		widths[59] = 333;
		widths[60] = 584;
		widths[61] = 584;
		widths[62] = 584;
		widths[63] = 611;
		widths[64] = 975;
		widths[65] = 722;
		widths[66] = 722;
		widths[67] = 722;
		widths[68] = 722;
		widths[69] = 667;
		widths[70] = 611;
		widths[71] = 778;
		widths[72] = 722;
		widths[73] = 278;
		widths[74] = 556;
		widths[75] = 722;
		widths[76] = 611;
		widths[77] = 833;
		widths[78] = 722;
		widths[79] = 778;
		widths[80] = 667;
		widths[81] = 778;
		widths[82] = 722;
		widths[83] = 667;
		widths[84] = 611;
		widths[85] = 722;
		widths[86] = 667;
		widths[87] = 944;
		widths[88] = 667;
		widths[89] = 667;
		widths[90] = 611;
		widths[91] = 333;
		widths[92] = 278;
		widths[93] = 333;
		widths[94] = 584;
		widths[95] = 556;
		widths[96] = 333;
		widths[97] = 556;
		widths[98] = 611;
		widths[99] = 556;
		widths[100] = 611;
		widths[101] = 556;
		widths[102] = 333;
		widths[103] = 611;
		widths[104] = 611;
		widths[105] = 278;
		widths[106] = 278;
		widths[107] = 556;
		widths[108] = 278;
		widths[109] = 889;
		widths[110] = 611;
		widths[111] = 611;
		widths[112] = 611;
		widths[113] = 611;
		widths[114] = 389;
		widths[115] = 556;
		widths[116] = 333;
		widths[117] = 611;
		widths[118] = 556;
		widths[119] = 778;
		widths[120] = 556;
		widths[121] = 556;
		widths[122] = 500;
		widths[123] = 389;
		widths[124] = 280;
		widths[125] = 389;
		widths[126] = 584;
		widths[145] = 278;
		widths[146] = 278;
		for (int c = 160; c < 256; c++)
		{
			string decomposed = ((char)c).ToString().Normalize(NormalizationForm.FormD);
			char letter = decomposed[0];
			if (decomposed.Length > 1 && letter < 127 && widths[letter] != 0)
			{
				widths[c] = widths[letter];
			}
		}
	}

	public override int getAscender() { return 718; }
	public override int getDescender() { return -207; }

	public override int getWidthOf(char ch, float size)
	{
		if (ch < 32 || ch > 255)
		{
			return 0;
		}
		if (widths[ch] == 0)
		{
			return regular.getWidthOf(ch, size);
		}
		return (int)(widths[ch] * size);
	}

	public override string getBaseFont()
	{
		return "Helvetica-Bold";
	}

	public override string getWindowsName()
	{
		return "helvetica";
	}
}

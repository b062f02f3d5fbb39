/// <summary>
/// Classifies characters by script.
/// </summary>
internal class CharacterClassifier
{
	/// <summary>
	/// Returns true if the character lies in one of the CJK blocks.
	/// </summary>
	public bool IsCjkCharacter(char c)
	{
		// Tests ten fixed BMP ranges, all with inclusive bounds. A char is at most U+FFFF, so a
		// supplementary ideograph arrives as surrogate halves and returns false.
		return (c >= '\u2E80' && c <= '\u2EFF')
			|| (c >= '\u2F00' && c <= '\u2FDF')
			|| (c >= '\u3000' && c <= '\u303F')
			|| (c >= '\u31C0' && c <= '\u31EF')
			|| (c >= '\u3200' && c <= '\u32FF')
			|| (c >= '\u3300' && c <= '\u33FF')
			|| (c >= '\u3400' && c <= '\u4DBF')
			|| (c >= '\u4E00' && c <= '\u9FFF')
			|| (c >= '\uF900' && c <= '\uFAFF')
			|| (c >= '\uFE30' && c <= '\uFE4F');
	}

	/// <summary>
	/// The Unicode bidirectional type (UAX #9) of a BMP character, from the Unicode ranges of
	/// the Hebrew, Arabic and other right-to-left scripts, the digit, separator, terminator,
	/// white space and control characters, and the general category for marks and punctuation.
	/// Everything else is L.
	/// </summary>
	public BidiClass GetBidiClass(char c)
	{
		// Explicit single characters are matched first, so they win over the range and category
		// tests below. For example, '+' is a MathSymbol and would become ON in the final switch,
		// but here it yields ES.
		switch (c)
		{
			case '\u000A': case '\u000D': case '\u001C': case '\u001D': case '\u001E': case '\u0085': case '\u2029':
				return BidiClass.B;
			case '\u0009': case '\u000B': case '\u001F':
				return BidiClass.S;
			case '\u000C': case ' ': case '\u1680': case '\u2028': case '\u205F': case '\u3000':
				return BidiClass.WS;
			case '+': case '-': case '\u207A': case '\u207B': case '\u208A': case '\u208B': case '\u2212': case '\uFB29': case '\uFE62': case '\uFE63': case '\uFF0B': case '\uFF0D':
				return BidiClass.ES;
			case '#': case '$': case '%': case '\u00A2': case '\u00A3': case '\u00A4': case '\u00A5': case '\u00B0': case '\u00B1': case '\u0609': case '\u060A': case '\u066A': case '\u2030': case '\u2031': case '\u2032': case '\u2033': case '\u2034': case '\u212E': case '\u2213': case '\uFE5F': case '\uFE69': case '\uFE6A': case '\uFF03': case '\uFF04': case '\uFF05': case '\uFFE0': case '\uFFE1': case '\uFFE5': case '\uFFE6':
				return BidiClass.ET;
			case ',': case '.': case '/': case ':': case '\u00A0': case '\u060C': case '\u202F': case '\u2044': case '\uFE50': case '\uFE52': case '\uFE55': case '\uFF0C': case '\uFF0E': case '\uFF0F': case '\uFF1A':
				return BidiClass.CS;
			case '\u00B2': case '\u00B3': case '\u00B9':
				return BidiClass.EN;
			case '\u00AD': case '\u180E': case '\u200B': case '\u200C': case '\u200D': case '\uFEFF':
				return BidiClass.BN;
			// The directional marks and the embedding, override and isolate controls each map to a
			// class of their own.
			case '\u200E': return BidiClass.L;
			case '\u200F': return BidiClass.R;
			case '\u061C': return BidiClass.AL;
			case '\u202A': return BidiClass.LRE;
			case '\u202B': return BidiClass.RLE;
			case '\u202C': return BidiClass.PDF;
			case '\u202D': return BidiClass.LRO;
			case '\u202E': return BidiClass.RLO;
			case '\u2066': return BidiClass.LRI;
			case '\u2067': return BidiClass.RLI;
			case '\u2068': return BidiClass.FSI;
			case '\u2069': return BidiClass.PDI;
		}
		// ASCII digits, and the other digit ranges on the next test, give EN; the AN ranges after
		// them do not overlap these.
		if (c >= '0' && c <= '9') return BidiClass.EN;
		if ((c >= '\u06F0' && c <= '\u06F9') || (c >= '\u2070' && c <= '\u2079') || (c >= '\u2080' && c <= '\u2089') || (c >= '\uFF10' && c <= '\uFF19') || (c >= '\u2488' && c <= '\u249B'))
			return BidiClass.EN;
		// U+0600–0605 is tested here, ahead of the AL range further down that also covers it, so
		// these characters come out as AN.
		if ((c >= '\u0660' && c <= '\u0669') || (c >= '\u066B' && c <= '\u066C') || (c >= '\u0600' && c <= '\u0605') || c == '\u06DD')
			return BidiClass.AN;
		// The remaining C0 and C1 controls and U+2060–206F become BN. Tab, line feed and the other
		// controls listed in the switch never reach this test.
		if (c <= '\u0008' || (c >= '\u000E' && c <= '\u001B') || (c >= '\u007F' && c <= '\u009F') || (c >= '\u2060' && c <= '\u206F'))
			return BidiClass.BN;
		if ((c >= '\u2000' && c <= '\u200A'))
			return BidiClass.WS;
		if ((c >= '\u20A0' && c <= '\u20CF'))
			return BidiClass.ET;
		// The category is computed once and used both for the mark test here and for the fallback
		// switch below.
		System.Globalization.UnicodeCategory category = char.GetUnicodeCategory(c);
		// Marks are tested before the script ranges, so a combining mark inside a Hebrew or Arabic
		// block gets NSM rather than R or AL.
		if (category == System.Globalization.UnicodeCategory.NonSpacingMark || category == System.Globalization.UnicodeCategory.EnclosingMark)
			return BidiClass.NSM;
		// Right-to-left scripts: Hebrew, NKo and Samaritan and later blocks up to 08FF, Hebrew
		// presentation forms; Arabic, Syriac, Thaana and Arabic presentation forms.
		if ((c >= '\u0590' && c <= '\u05FF') || (c >= '\u07C0' && c <= '\u089F') || (c >= '\uFB1D' && c <= '\uFB4F'))
			return BidiClass.R;
		// R stops at 089F and this AL range resumes at 08A0, so every BMP character from 0590 to
		// 08FF not caught earlier gets a strong right-to-left class.
		if ((c >= '\u0600' && c <= '\u07BF') || (c >= '\u08A0' && c <= '\u08FF') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFE'))
			return BidiClass.AL;
		// Only characters that missed every earlier test reach this switch. For example, '!' is
		// OtherPunctuation and gives ON, while 'A' matches no case and falls through.
		switch (category)
		{
			case System.Globalization.UnicodeCategory.SpaceSeparator:
				return BidiClass.WS;
			case System.Globalization.UnicodeCategory.Format:
			case System.Globalization.UnicodeCategory.Control:
				return BidiClass.BN;
			case System.Globalization.UnicodeCategory.OtherPunctuation:
			case System.Globalization.UnicodeCategory.MathSymbol:
			case System.Globalization.UnicodeCategory.ModifierSymbol:
			case System.Globalization.UnicodeCategory.OtherSymbol:
			case System.Globalization.UnicodeCategory.OpenPunctuation:
			case System.Globalization.UnicodeCategory.ClosePunctuation:
			case System.Globalization.UnicodeCategory.InitialQuotePunctuation:
			case System.Globalization.UnicodeCategory.FinalQuotePunctuation:
			case System.Globalization.UnicodeCategory.DashPunctuation:
			case System.Globalization.UnicodeCategory.ConnectorPunctuation:
				return BidiClass.ON;
			case System.Globalization.UnicodeCategory.CurrencySymbol:
				return BidiClass.ET;
		}
		// Letters, spacing marks, digits outside the ranges above, private-use and surrogate
		// chars, and unassigned code points all end here as L.
		return BidiClass.L;
	}
}	// class //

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
		// The check covers only these BMP ranges, such as the radicals, CJK punctuation, Unified
		// Ideographs with Extension A, compatibility ideographs and forms. It excludes kana and
		// Hangul, and because it takes a char it can never match a surrogate-pair ideograph.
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
}	// class //

/*
 * Keeps a fixed table of Latin glyph names, each paired with four integer codes, and answers three
 * lookups by scanning it from the start: whether a code appears in the Ansi field, whether a name
 * is present, and which code a name has in one of two selectable code sets. All three walk the
 * shared static Entries array in order and stop at the first match, so an earlier entry hides a
 * later one with the same key. GetCodeByName picks its code set with PrimaryCodeSet or
 * SecondaryCodeSet and throws for any other selector once a name matches. Absence is reported as
 * false or as -1.
 */
using System;

/// <summary>
/// Has only static members and no per-instance state, so every call anywhere reads the same Entries
/// array.
/// </summary>
internal class AdobeStandardLatinCharacterSet {
	/// <summary>
	/// Answers whether any entry's Ansi field equals code. Only that one field is compared, so a
	/// value that occurs only in an entry's other codes gives false. The scan is linear over the
	/// whole table on every call, with no index or cache.
	/// </summary>
	public static bool ContainsCode(int code) {
		for (int i = 0; i < AdobeStandardLatinCharacterSet.Entries.Length; i++) {
			GlyphEncodingEntry entry = AdobeStandardLatinCharacterSet.Entries[i];
			// Plain integer equality; the first entry whose Ansi equals code ends the loop with
			// true, so repeated values in that field make no difference here.
			if (entry.Ansi == code) {
				return true;
			}
		}
		// Reached only after every entry has been checked; negative or very large codes simply
		// fall through to false and never throw.
		return false;
	}
	/// <summary>
	/// Answers whether any entry carries exactly this name. The table holds separate entries for
	/// forms that differ only in case, such as "A" and "a", "AE" and "ae", or "Eth" and "eth", so
	/// callers must pass the name with its exact casing.
	/// </summary>
	public static bool ContainsName(string name) {
		for (int i = 0; i < AdobeStandardLatinCharacterSet.Entries.Length; i++) {
			GlyphEncodingEntry entry = AdobeStandardLatinCharacterSet.Entries[i];
			// The null check skips entries without a name before Equals is called on them, so such
			// entries can never match and never throw.
			if (entry.Name != null && entry.Name.Equals(name)) {
				return true;
			}
		}
		// Also reached for a name that is not in the table.
		return false;
	}
	/// <summary>
	/// Finds the first entry with this name and returns one of its codes, chosen by codeSet:
	/// SecondaryCodeSet (2) yields Roman and PrimaryCodeSet (1) yields Ansi. codeSet is examined
	/// only after a name matches, so an unknown name gives -1 whatever codeSet is. For example,
	/// GetCodeByName("nosuch", 7) returns -1, while GetCodeByName("A", 7) throws. No table value is
	/// negative, so -1 cannot be mistaken for a real code.
	/// </summary>
	public static int GetCodeByName(string name, int codeSet) {
		for (int i = 0; i < AdobeStandardLatinCharacterSet.Entries.Length; i++) {
			GlyphEncodingEntry entry = AdobeStandardLatinCharacterSet.Entries[i];
			// Same null-guarded match as ContainsName, so any name that ContainsName reports as
			// missing returns -1 here.
			if (entry.Name != null && entry.Name.Equals(name)) {
				// The two checks test different values, 2 and 1, so their order does not change
				// which branch runs.
				if (codeSet == SecondaryCodeSet) {
					return entry.Roman;
				}
				if (codeSet == AdobeStandardLatinCharacterSet.PrimaryCodeSet) {
					return entry.Ansi;
				}
				// Raised for any codeSet other than 1 or 2, but only when the name exists in the
				// table.
				throw new torbera.exceptions.TORBERAException("unknown encoding used in AdobeStandardLatinCharacterSet.getCodeForName");
			}
		}
		// Not-found sentinel; callers must test for -1 before they use the result as a code, for
		// instance as an array index.
		return -1;
	}
	/// <summary>
	/// Declared static readonly rather than const, so the value is read at run time and cannot be
	/// used as a case label in a switch over codeSet.
	/// </summary>
	public static readonly int PrimaryCodeSet = 1;
	public static readonly int SecondaryCodeSet = 2;
	/// <summary>
	/// Public, static and not readonly, so any code can replace the array or overwrite an element,
	/// and every lookup above sees the change at once. Each entry gives a glyph name followed by
	/// four codes. If a name appeared twice, only its first entry could be reached through the name
	/// lookups.
	/// </summary>
	public static GlyphEncodingEntry[] Entries = new GlyphEncodingEntry[] {
		new GlyphEncodingEntry("A", 65, 65, 65, 65),
		new GlyphEncodingEntry("AE", 225, 174, 198, 198),
		new GlyphEncodingEntry("Aacute", 0, 231, 193, 193),
		new GlyphEncodingEntry("Acircumflex", 0, 229, 194, 194),
		new GlyphEncodingEntry("Adieresis", 0, 128, 196, 196),
		new GlyphEncodingEntry("Agrave", 0, 203, 192, 192),
		new GlyphEncodingEntry("Aring", 0, 129, 197, 197),
		new GlyphEncodingEntry("Atilde", 0, 204, 195, 195),
		new GlyphEncodingEntry("B", 66, 66, 66, 66),
		new GlyphEncodingEntry("C", 67, 67, 67, 67),
		new GlyphEncodingEntry("Ccedilla", 0, 130, 199, 199),
		new GlyphEncodingEntry("D", 68, 68, 68, 68),
		new GlyphEncodingEntry("E", 69, 69, 69, 69),
		new GlyphEncodingEntry("Eacute", 0, 131, 201, 201),
		new GlyphEncodingEntry("Ecircumflex", 0, 230, 202, 202),
		new GlyphEncodingEntry("Edieresis", 0, 232, 203, 203),
		new GlyphEncodingEntry("Egrave", 0, 233, 200, 200),
		new GlyphEncodingEntry("Eth", 0, 0, 208, 208),
		new GlyphEncodingEntry("Euro", 0, 0, 128, 160),
		new GlyphEncodingEntry("F", 70, 70, 70, 70),
		new GlyphEncodingEntry("G", 71, 71, 71, 71),
		new GlyphEncodingEntry("H", 72, 72, 72, 72),
		new GlyphEncodingEntry("I", 73, 73, 73, 73),
		new GlyphEncodingEntry("Iacute", 0, 234, 205, 205),
		new GlyphEncodingEntry("Icircumflex", 0, 235, 206, 206),
		new GlyphEncodingEntry("Idieresis", 0, 236, 207, 207),
		new GlyphEncodingEntry("Igrave", 0, 237, 204, 204),
		new GlyphEncodingEntry("J", 74, 74, 74, 74),
		new GlyphEncodingEntry("K", 75, 75, 75, 75),
		new GlyphEncodingEntry("L", 76, 76, 76, 76),
		new GlyphEncodingEntry("Lslash", 232, 0, 0, 149),
		new GlyphEncodingEntry("M", 77, 77, 77, 77),
		new GlyphEncodingEntry("N", 78, 78, 78, 78),
		new GlyphEncodingEntry("Ntilde", 0, 132, 209, 209),
		new GlyphEncodingEntry("O", 79, 79, 79, 79),
		new GlyphEncodingEntry("OE", 234, 206, 140, 150),
		new GlyphEncodingEntry("Oacute", 0, 238, 211, 211),
		new GlyphEncodingEntry("Ocircumflex", 0, 239, 212, 212),
		new GlyphEncodingEntry("Odieresis", 0, 133, 214, 214),
		new GlyphEncodingEntry("Ograve", 0, 241, 210, 210),
		new GlyphEncodingEntry("Oslash", 233, 175, 216, 216),
		new GlyphEncodingEntry("Otilde", 0, 205, 213, 213),
		new GlyphEncodingEntry("P", 80, 80, 80, 80),
		new GlyphEncodingEntry("Q", 81, 81, 81, 81),
		new GlyphEncodingEntry("R", 82, 82, 82, 82),
		new GlyphEncodingEntry("S", 83, 83, 83, 83),
		new GlyphEncodingEntry("Scaron", 0, 0, 138, 151),
		new GlyphEncodingEntry("T", 84, 84, 84, 84),
		new GlyphEncodingEntry("Thorn", 0, 0, 222, 222),
		new GlyphEncodingEntry("U", 85, 85, 85, 85),
		new GlyphEncodingEntry("Uacute", 0, 242, 218, 218),
		new GlyphEncodingEntry("Ucircumflex", 0, 243, 219, 219),
		new GlyphEncodingEntry("Udieresis", 0, 134, 220, 220),
		new GlyphEncodingEntry("Ugrave", 0, 244, 217, 217),
		new GlyphEncodingEntry("V", 86, 86, 86, 86),
		new GlyphEncodingEntry("W", 87, 87, 87, 87),
		new GlyphEncodingEntry("X", 88, 88, 88, 88),
		new GlyphEncodingEntry("Y", 89, 89, 89, 89),
		new GlyphEncodingEntry("Yacute", 0, 0, 221, 221),
		new GlyphEncodingEntry("Ydieresis", 0, 217, 159, 152),
		new GlyphEncodingEntry("Z", 90, 90, 90, 90),
		new GlyphEncodingEntry("Zcaron", 0, 0, 142, 153),
		new GlyphEncodingEntry("a", 97, 97, 97, 97),
		new GlyphEncodingEntry("aacute", 0, 135, 225, 225),
		new GlyphEncodingEntry("acircumflex", 0, 137, 226, 226),
		new GlyphEncodingEntry("acute", 194, 171, 180, 180),
		new GlyphEncodingEntry("adieresis", 0, 138, 228, 228),
		new GlyphEncodingEntry("ae", 241, 190, 230, 230),
		new GlyphEncodingEntry("agrave", 0, 136, 224, 224),
		new GlyphEncodingEntry("ampersand", 38, 38, 38, 38),
		new GlyphEncodingEntry("aring", 0, 140, 229, 229),
		new GlyphEncodingEntry("asciicircum", 94, 94, 94, 94),
		new GlyphEncodingEntry("asciitilde", 126, 126, 126, 126),
		new GlyphEncodingEntry("asterisk", 42, 42, 42, 42),
		new GlyphEncodingEntry("at", 64, 64, 64, 64),
		new GlyphEncodingEntry("atilde", 0, 139, 227, 227),
		new GlyphEncodingEntry("b", 98, 98, 98, 98),
		new GlyphEncodingEntry("backslash", 92, 92, 92, 92),
		new GlyphEncodingEntry("bar", 124, 124, 124, 124),
		new GlyphEncodingEntry("braceleft", 123, 123, 123, 123),
		new GlyphEncodingEntry("braceright", 125, 125, 125, 125),
		new GlyphEncodingEntry("bracketleft", 91, 91, 91, 91),
		new GlyphEncodingEntry("bracketright", 93, 93, 93, 93),
		new GlyphEncodingEntry("breve", 198, 249, 0, 24),
		new GlyphEncodingEntry("brokenbar", 0, 0, 166, 166),
		new GlyphEncodingEntry("bullet", 183, 165, 149, 128),
		new GlyphEncodingEntry("c", 99, 99, 99, 99),
		new GlyphEncodingEntry("caron", 207, 255, 0, 25),
		new GlyphEncodingEntry("ccedilla", 0, 141, 231, 231),
		new GlyphEncodingEntry("cedilla", 203, 252, 184, 184),
		new GlyphEncodingEntry("cent", 162, 162, 162, 162),
		new GlyphEncodingEntry("circumflex", 195, 246, 136, 26),
		new GlyphEncodingEntry("colon", 58, 58, 58, 58),
		new GlyphEncodingEntry("comma", 44, 44, 44, 44),
		new GlyphEncodingEntry("copyright", 0, 169, 169, 169),
		new GlyphEncodingEntry("currency", 168, 219, 164, 164),
		new GlyphEncodingEntry("d", 100, 100, 100, 100),
		new GlyphEncodingEntry("dagger", 178, 160, 134, 129),
		new GlyphEncodingEntry("daggerdbl", 179, 224, 135, 130),
		new GlyphEncodingEntry("degree", 0, 161, 176, 176),
		new GlyphEncodingEntry("dieresis", 200, 172, 168, 168),
		new GlyphEncodingEntry("divide", 0, 214, 247, 247),
		new GlyphEncodingEntry("dollar", 36, 36, 36, 36),
		new GlyphEncodingEntry("dotaccent", 199, 250, 0, 27),
		new GlyphEncodingEntry("dotlessi", 245, 245, 0, 154),
		new GlyphEncodingEntry("e", 101, 101, 101, 101),
		new GlyphEncodingEntry("eacute", 0, 142, 233, 233),
		new GlyphEncodingEntry("ecircumflex", 0, 144, 234, 234),
		new GlyphEncodingEntry("edieresis", 0, 145, 235, 235),
		new GlyphEncodingEntry("egrave", 0, 143, 232, 232),
		new GlyphEncodingEntry("eight", 56, 56, 56, 56),
		new GlyphEncodingEntry("ellipsis", 188, 201, 133, 131),
		new GlyphEncodingEntry("emdash", 208, 209, 151, 132),
		new GlyphEncodingEntry("endash", 177, 208, 150, 133),
		new GlyphEncodingEntry("equal", 61, 61, 61, 61),
		new GlyphEncodingEntry("eth", 0, 0, 240, 240),
		new GlyphEncodingEntry("exclam", 33, 33, 33, 33),
		new GlyphEncodingEntry("exclamdown", 161, 193, 161, 161),
		new GlyphEncodingEntry("f", 102, 102, 102, 102),
		new GlyphEncodingEntry("fi", 174, 222, 0, 147),
		new GlyphEncodingEntry("five", 53, 53, 53, 53),
		new GlyphEncodingEntry("fl", 175, 223, 0, 148),
		new GlyphEncodingEntry("florin", 166, 196, 131, 134),
		new GlyphEncodingEntry("four", 52, 52, 52, 52),
		new GlyphEncodingEntry("fraction", 164, 218, 0, 135),
		new GlyphEncodingEntry("g", 103, 103, 103, 103),
		new GlyphEncodingEntry("germandbls", 251, 167, 223, 223),
		new GlyphEncodingEntry("grave", 193, 96, 96, 96),
		new GlyphEncodingEntry("greater", 62, 62, 62, 62),
		new GlyphEncodingEntry("guillemotleft", 171, 199, 171, 171),
		new GlyphEncodingEntry("guillemotright", 187, 200, 187, 187),
		new GlyphEncodingEntry("guilsinglleft", 172, 220, 139, 136),
		new GlyphEncodingEntry("guilsinglright", 173, 221, 155, 137),
		new GlyphEncodingEntry("h", 104, 104, 104, 104),
		new GlyphEncodingEntry("hungarumlaut", 205, 253, 0, 28),
		new GlyphEncodingEntry("hyphen", 45, 45, 45, 45),
		new GlyphEncodingEntry("i", 105, 105, 105, 105),
		new GlyphEncodingEntry("iacute", 0, 146, 237, 237),
		new GlyphEncodingEntry("icircumflex", 0, 148, 238, 238),
		new GlyphEncodingEntry("idieresis", 0, 149, 239, 239),
		new GlyphEncodingEntry("igrave", 0, 147, 236, 236),
		new GlyphEncodingEntry("j", 106, 106, 106, 106),
		new GlyphEncodingEntry("k", 107, 107, 107, 107),
		new GlyphEncodingEntry("l", 108, 108, 108, 108),
		new GlyphEncodingEntry("less", 60, 60, 60, 60),
		new GlyphEncodingEntry("logicalnot", 0, 194, 172, 172),
		new GlyphEncodingEntry("lslash", 248, 0, 0, 155),
		new GlyphEncodingEntry("m", 109, 109, 109, 109),
		new GlyphEncodingEntry("macron", 197, 248, 175, 175),
		new GlyphEncodingEntry("minus", 0, 0, 0, 138),
		new GlyphEncodingEntry("mu", 0, 181, 181, 181),
		new GlyphEncodingEntry("multiply", 0, 0, 215, 215),
		new GlyphEncodingEntry("n", 110, 110, 110, 110),
		new GlyphEncodingEntry("nine", 57, 57, 57, 57),
		new GlyphEncodingEntry("ntilde", 0, 150, 241, 241),
		new GlyphEncodingEntry("numbersign", 35, 35, 35, 35),
		new GlyphEncodingEntry("o", 111, 111, 111, 111),
		new GlyphEncodingEntry("oacute", 0, 151, 243, 243),
		new GlyphEncodingEntry("ocircumflex", 0, 153, 244, 244),
		new GlyphEncodingEntry("odieresis", 0, 154, 246, 246),
		new GlyphEncodingEntry("oe", 250, 207, 156, 156),
		new GlyphEncodingEntry("ogonek", 206, 254, 0, 29),
		new GlyphEncodingEntry("ograve", 0, 152, 242, 242),
		new GlyphEncodingEntry("one", 49, 49, 49, 49),
		new GlyphEncodingEntry("onehalf", 0, 0, 189, 189),
		new GlyphEncodingEntry("onequarter", 0, 0, 188, 188),
		new GlyphEncodingEntry("onesuperior", 0, 0, 185, 185),
		new GlyphEncodingEntry("ordfeminine", 227, 187, 170, 170),
		new GlyphEncodingEntry("ordmasculine", 235, 188, 186, 186),
		new GlyphEncodingEntry("oslash", 249, 191, 248, 248),
		new GlyphEncodingEntry("otilde", 0, 155, 245, 245),
		new GlyphEncodingEntry("p", 112, 112, 112, 112),
		new GlyphEncodingEntry("paragraph", 182, 166, 182, 182),
		new GlyphEncodingEntry("parenleft", 40, 40, 40, 40),
		new GlyphEncodingEntry("parenright", 41, 41, 41, 41),
		new GlyphEncodingEntry("percent", 37, 37, 37, 37),
		new GlyphEncodingEntry("period", 46, 46, 46, 46),
		new GlyphEncodingEntry("periodcentered", 180, 225, 183, 183),
		new GlyphEncodingEntry("perthousand", 189, 228, 137, 139),
		new GlyphEncodingEntry("plus", 43, 43, 43, 43),
		new GlyphEncodingEntry("plusminus", 0, 177, 177, 177),
		new GlyphEncodingEntry("q", 113, 113, 113, 113),
		new GlyphEncodingEntry("question", 63, 63, 63, 63),
		new GlyphEncodingEntry("questiondown", 191, 192, 191, 191),
		new GlyphEncodingEntry("quotedbl", 34, 34, 34, 34),
		new GlyphEncodingEntry("quotedblbase", 185, 227, 132, 140),
		new GlyphEncodingEntry("quotedblleft", 170, 210, 147, 141),
		new GlyphEncodingEntry("quotedblright", 186, 211, 148, 142),
		new GlyphEncodingEntry("quoteleft", 96, 212, 145, 143),
		new GlyphEncodingEntry("quoteright", 39, 213, 146, 144),
		new GlyphEncodingEntry("quotesinglbase", 184, 226, 130, 145),
		new GlyphEncodingEntry("quotesingle", 169, 39, 39, 39),
		new GlyphEncodingEntry("r", 114, 114, 114, 114),
		new GlyphEncodingEntry("registered", 0, 168, 174, 174),
		new GlyphEncodingEntry("ring", 202, 251, 176, 30),
		new GlyphEncodingEntry("s", 115, 115, 115, 115),
		new GlyphEncodingEntry("scaron", 0, 0, 154, 157),
		new GlyphEncodingEntry("section", 167, 164, 167, 167),
		new GlyphEncodingEntry("semicolon", 59, 59, 59, 59),
		new GlyphEncodingEntry("seven", 55, 55, 55, 55),
		new GlyphEncodingEntry("six", 54, 54, 54, 54),
		new GlyphEncodingEntry("slash", 47, 47, 47, 47),
		new GlyphEncodingEntry("space", 32, 32, 32, 32),
		new GlyphEncodingEntry("sterling", 163, 163, 163, 163),
		new GlyphEncodingEntry("t", 116, 116, 116, 116),
		new GlyphEncodingEntry("thorn", 0, 0, 254, 254),
		new GlyphEncodingEntry("three", 51, 51, 51, 51),
		new GlyphEncodingEntry("threequarters", 0, 0, 190, 190),
		new GlyphEncodingEntry("threesuperior", 0, 0, 179, 179),
		new GlyphEncodingEntry("tilde", 196, 247, 152, 31),
		new GlyphEncodingEntry("trademark", 0, 170, 153, 146),
		new GlyphEncodingEntry("two", 50, 50, 50, 50),
		new GlyphEncodingEntry("twosuperior", 0, 0, 178, 178),
		new GlyphEncodingEntry("u", 117, 117, 117, 117),
		new GlyphEncodingEntry("uacute", 0, 156, 250, 250),
		new GlyphEncodingEntry("ucircumflex", 0, 158, 251, 251),
		new GlyphEncodingEntry("udieresis", 0, 159, 252, 252),
		new GlyphEncodingEntry("ugrave", 0, 157, 249, 249),
		new GlyphEncodingEntry("underscore", 95, 95, 95, 95),
		new GlyphEncodingEntry("v", 118, 118, 118, 118),
		new GlyphEncodingEntry("w", 119, 119, 119, 119),
		new GlyphEncodingEntry("x", 120, 120, 120, 120),
		new GlyphEncodingEntry("y", 121, 121, 121, 121),
		new GlyphEncodingEntry("yacute", 0, 0, 253, 253),
		new GlyphEncodingEntry("ydieresis", 0, 216, 255, 255),
		new GlyphEncodingEntry("yen", 165, 180, 165, 165),
		new GlyphEncodingEntry("z", 122, 122, 122, 122),
		new GlyphEncodingEntry("zcaron", 0, 0, 158, 158),
		new GlyphEncodingEntry("zero", 48, 48, 48, 48)
	};
}

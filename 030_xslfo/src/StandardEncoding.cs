/*
 * Holds a fixed 256-slot table, filled once by the static constructor, pairing each single-byte
 * code with a glyph name and a Unicode character. Callers read it by code through the static
 * accessors, and nothing in this class changes it afterwards. Codes 0 to 31 share the notdef
 * entry, 32 to 126 and 160 to 255 map to the same numeric Unicode value, and 127 to 159 map to
 * characters above U+00FF.
 */
using xslfo.datatypes;
using xslfo.expr;
using xl = torbera.logging;
using xe = torbera.exceptions;
using xslfo.collections;
using xralms = torbera.rm.sequences;

using torbera.pool;
using torbera;
using xslfo;
using xslfo.texts;


/// <summary> Glyph Name to unicode index:
/// see http://partners.adobe.com/public/developer/opentype/index_glyph.html
/// </summary>
internal class StandardEncoding : FontEncoding
{
	
	private static GlyphEntry2[] glyphs = new GlyphEntry2[256];
	
	/// <summary>
	/// Runs once before the first use of the class, so the accessors never see a partly filled
	/// table.
	/// </summary>
	static StandardEncoding()
	{
          // A struct, so its two fields are copied into each slot below rather than shared.
          GlyphEntry2 notDefined = new GlyphEntry2();
          notDefined.glyphName = "notdef";
          notDefined.unicodeValue = '\u0000';

          // Codes 0 through 31 all get the name notdef and value 0, so GetUnicodeValue(5) returns
          // 0 and GetGlyphName(5) returns notdef.
          for (int index = 0; index < 32; index++) 
                {
                             // glyphs[index] is an array element, so assigning its fields writes
                             // into the stored struct; the same holds for the Set calls below,
                             // which would act on a copy if the table were a List.
                             glyphs[index].glyphName = notDefined.glyphName;
                             glyphs[index].unicodeValue = notDefined.unicodeValue;
                }

          // From here each code has its own line in ascending order up to 255; for 32 to 126 the
          // value equals the code, e.g. GetUnicodeValue(65) is 65 with name A.
          glyphs[32].Set("space", (char) 32);
          glyphs[33].Set("exclam", (char) 33);
          glyphs[34].Set("quotedbl", (char) 34);
          glyphs[35].Set("numbersign", (char) 35);
          glyphs[36].Set("dollar", (char) 36);
          glyphs[37].Set("percent", (char) 37);
          glyphs[38].Set("ampersand", (char) 38);
          glyphs[39].Set("quotesingle", (char) 39);
          glyphs[40].Set("parenleft", (char) 40);
          glyphs[41].Set("parenright", (char) 41);
          glyphs[42].Set("asterisk", (char) 42);
          glyphs[43].Set("plus", (char) 43);
          glyphs[44].Set("comma", (char) 44);
          glyphs[45].Set("hyphen", (char) 45);
          glyphs[46].Set("period", (char) 46);
          glyphs[47].Set("slash", (char) 47);
          // Digits occupy 48 to 57 in order, so a digit's value minus 48 gives its numeric value.
          glyphs[48].Set("zero", (char) 48);
          glyphs[49].Set("one", (char) 49);
          glyphs[50].Set("two", (char) 50);
          glyphs[51].Set("three", (char) 51);
          glyphs[52].Set("four", (char) 52);
          glyphs[53].Set("five", (char) 53);
          glyphs[54].Set("six", (char) 54);
          glyphs[55].Set("seven", (char) 55);
          glyphs[56].Set("eight", (char) 56);
          glyphs[57].Set("nine", (char) 57);
          glyphs[58].Set("colon", (char) 58);
          glyphs[59].Set("semicolon", (char) 59);
          glyphs[60].Set("less", (char) 60);
          glyphs[61].Set("equal", (char) 61);
          glyphs[62].Set("greater", (char) 62);
          glyphs[63].Set("question", (char) 63);
          glyphs[64].Set("at", (char) 64);
          // Uppercase A to Z at 65 to 90 and lowercase a to z at 97 to 122 are 32 apart, matching
          // their Unicode values.
          glyphs[65].Set("A", (char) 65);
          glyphs[66].Set("B", (char) 66);
          glyphs[67].Set("C", (char) 67);
          glyphs[68].Set("D", (char) 68);
          glyphs[69].Set("E", (char) 69);
          glyphs[70].Set("F", (char) 70);
          glyphs[71].Set("G", (char) 71);
          glyphs[72].Set("H", (char) 72);
          glyphs[73].Set("I", (char) 73);
          glyphs[74].Set("J", (char) 74);
          glyphs[75].Set("K", (char) 75);
          glyphs[76].Set("L", (char) 76);
          glyphs[77].Set("M", (char) 77);
          glyphs[78].Set("N", (char) 78);
          glyphs[79].Set("O", (char) 79);
          glyphs[80].Set("P", (char) 80);
          glyphs[81].Set("Q", (char) 81);
          glyphs[82].Set("R", (char) 82);
          glyphs[83].Set("S", (char) 83);
          glyphs[84].Set("T", (char) 84);
          glyphs[85].Set("U", (char) 85);
          glyphs[86].Set("V", (char) 86);
          glyphs[87].Set("W", (char) 87);
          glyphs[88].Set("X", (char) 88);
          glyphs[89].Set("Y", (char) 89);
          glyphs[90].Set("Z", (char) 90);
          // Punctuation fills 91 to 96 and 123 to 126 between the letter runs, again with value
          // equal to code.
          glyphs[91].Set("bracketleft", (char) 91);
          glyphs[92].Set("backslash", (char) 92);
          glyphs[93].Set("bracketright", (char) 93);
          glyphs[94].Set("asciicircum", (char) 94);
          glyphs[95].Set("underscore", (char) 95);
          glyphs[96].Set("grave", (char) 96);
          glyphs[97].Set("a", (char) 97);
          glyphs[98].Set("b", (char) 98);
          glyphs[99].Set("c", (char) 99);
          glyphs[100].Set("d", (char) 100);
          glyphs[101].Set("e", (char) 101);
          glyphs[102].Set("f", (char) 102);
          glyphs[103].Set("g", (char) 103);
          glyphs[104].Set("h", (char) 104);
          glyphs[105].Set("i", (char) 105);
          glyphs[106].Set("j", (char) 106);
          glyphs[107].Set("k", (char) 107);
          glyphs[108].Set("l", (char) 108);
          glyphs[109].Set("m", (char) 109);
          glyphs[110].Set("n", (char) 110);
          glyphs[111].Set("o", (char) 111);
          glyphs[112].Set("p", (char) 112);
          glyphs[113].Set("q", (char) 113);
          glyphs[114].Set("r", (char) 114);
          glyphs[115].Set("s", (char) 115);
          glyphs[116].Set("t", (char) 116);
          glyphs[117].Set("u", (char) 117);
          glyphs[118].Set("v", (char) 118);
          glyphs[119].Set("w", (char) 119);
          glyphs[120].Set("x", (char) 120);
          glyphs[121].Set("y", (char) 121);
          glyphs[122].Set("z", (char) 122);
          glyphs[123].Set("braceleft", (char) 123);
          glyphs[124].Set("bar", (char) 124);
          glyphs[125].Set("braceright", (char) 125);
          glyphs[126].Set("asciitilde", (char) 126);
          // From 127 the value no longer equals the code: 127, 129, 141, 143, 144, 149 and 157 all
          // map to bullet, U+2022, so looking up a code from a Unicode value is not unique here.
          glyphs[127].Set("bullet", (char) 8226);
          // Example: GetUnicodeValue(128) returns 8364 and GetGlyphName(128) returns Euro; every
          // value from 127 to 159 is above 255, so storing one in a byte would truncate it.
          glyphs[128].Set("Euro", (char) 8364);
          glyphs[129].Set("bullet", (char) 8226);
          glyphs[130].Set("quotesinglbase", (char) 8218);
          glyphs[131].Set("florin", (char) 402);
          glyphs[132].Set("quotedblbase", (char) 8222);
          glyphs[133].Set("ellipsis", (char) 8230);
          glyphs[134].Set("dagger", (char) 8224);
          glyphs[135].Set("daggerdbl", (char) 8225);
          glyphs[136].Set("circumflex", (char) 710);
          glyphs[137].Set("perthousand", (char) 8240);
          glyphs[138].Set("Scaron", (char) 352);
          glyphs[139].Set("guilsinglleft", (char) 8249);
          // Caron and ligature letter pairs sit at 138/154, 140/156 and 142/158, each upper and
          // lower form 16 apart, with Ydieresis at 159.
          glyphs[140].Set("OE", (char) 338);
          glyphs[141].Set("bullet", (char) 8226);
          glyphs[142].Set("Zcaron", (char) 381);
          glyphs[143].Set("bullet", (char) 8226);
          glyphs[144].Set("bullet", (char) 8226);
          glyphs[145].Set("quoteleft", (char) 8216);
          glyphs[146].Set("quoteright", (char) 8217);
          glyphs[147].Set("quotedblleft", (char) 8220);
          glyphs[148].Set("quotedblright", (char) 8221);
          glyphs[149].Set("bullet", (char) 8226);
          glyphs[150].Set("endash", (char) 8211);
          glyphs[151].Set("emdash", (char) 8212);
          glyphs[152].Set("tilde", (char) 732);
          glyphs[153].Set("trademark", (char) 8482);
          glyphs[154].Set("scaron", (char) 353);
          glyphs[155].Set("guilsinglright", (char) 8250);
          glyphs[156].Set("oe", (char) 339);
          glyphs[157].Set("bullet", (char) 8226);
          glyphs[158].Set("zcaron", (char) 382);
          glyphs[159].Set("Ydieresis", (char) 376);
          // From 160 to 255 the value again equals the code; 160 reuses the name space, so a
          // name-to-code search would find 32 before 160.
          glyphs[160].Set("space", (char) 160);
          glyphs[161].Set("exclamdown", (char) 161);
          glyphs[162].Set("cent", (char) 162);
          glyphs[163].Set("sterling", (char) 163);
          glyphs[164].Set("currency", (char) 164);
          glyphs[165].Set("yen", (char) 165);
          glyphs[166].Set("brokenbar", (char) 166);
          glyphs[167].Set("section", (char) 167);
          glyphs[168].Set("dieresis", (char) 168);
          glyphs[169].Set("copyright", (char) 169);
          glyphs[170].Set("ordfeminine", (char) 170);
          glyphs[171].Set("guillemotleft", (char) 171);
          glyphs[172].Set("logicalnot", (char) 172);
          // 173 reuses hyphen, the name given to 45, but keeps value 173 rather than 45.
          glyphs[173].Set("hyphen", (char) 173);
          glyphs[174].Set("registered", (char) 174);
          glyphs[175].Set("macron", (char) 175);
          glyphs[176].Set("degree", (char) 176);
          glyphs[177].Set("plusminus", (char) 177);
          glyphs[178].Set("twosuperior", (char) 178);
          glyphs[179].Set("threesuperior", (char) 179);
          glyphs[180].Set("acute", (char) 180);
          glyphs[181].Set("mu", (char) 181);
          glyphs[182].Set("paragraph", (char) 182);
          glyphs[183].Set("periodcentered", (char) 183);
          glyphs[184].Set("cedilla", (char) 184);
          glyphs[185].Set("onesuperior", (char) 185);
          glyphs[186].Set("ordmasculine", (char) 186);
          glyphs[187].Set("guillemotright", (char) 187);
          glyphs[188].Set("onequarter", (char) 188);
          glyphs[189].Set("onehalf", (char) 189);
          glyphs[190].Set("threequarters", (char) 190);
          glyphs[191].Set("questiondown", (char) 191);
          // 192 to 255 hold accented letters, with multiply at 215 and divide at 247 breaking the
          // run.
          glyphs[192].Set("Agrave", (char) 192);
          glyphs[193].Set("Aacute", (char) 193);
          glyphs[194].Set("Acircumflex", (char) 194);
          glyphs[195].Set("Atilde", (char) 195);
          glyphs[196].Set("Adieresis", (char) 196);
          glyphs[197].Set("Aring", (char) 197);
          glyphs[198].Set("AE", (char) 198);
          glyphs[199].Set("Ccedilla", (char) 199);
          glyphs[200].Set("Egrave", (char) 200);
          glyphs[201].Set("Eacute", (char) 201);
          glyphs[202].Set("Ecircumflex", (char) 202);
          glyphs[203].Set("Edieresis", (char) 203);
          glyphs[204].Set("Igrave", (char) 204);
          glyphs[205].Set("Iacute", (char) 205);
          glyphs[206].Set("Icircumflex", (char) 206);
          glyphs[207].Set("Idieresis", (char) 207);
          glyphs[208].Set("Eth", (char) 208);
          glyphs[209].Set("Ntilde", (char) 209);
          glyphs[210].Set("Ograve", (char) 210);
          glyphs[211].Set("Oacute", (char) 211);
          glyphs[212].Set("Ocircumflex", (char) 212);
          glyphs[213].Set("Otilde", (char) 213);
          glyphs[214].Set("Odieresis", (char) 214);
          glyphs[215].Set("multiply", (char) 215);
          glyphs[216].Set("Oslash", (char) 216);
          glyphs[217].Set("Ugrave", (char) 217);
          glyphs[218].Set("Uacute", (char) 218);
          glyphs[219].Set("Ucircumflex", (char) 219);
          glyphs[220].Set("Udieresis", (char) 220);
          glyphs[221].Set("Yacute", (char) 221);
          glyphs[222].Set("Thorn", (char) 222);
          glyphs[223].Set("germandbls", (char) 223);
          glyphs[224].Set("agrave", (char) 224);
          glyphs[225].Set("aacute", (char) 225);
          glyphs[226].Set("acircumflex", (char) 226);
          glyphs[227].Set("atilde", (char) 227);
          glyphs[228].Set("adieresis", (char) 228);
          glyphs[229].Set("aring", (char) 229);
          glyphs[230].Set("ae", (char) 230);
          glyphs[231].Set("ccedilla", (char) 231);
          glyphs[232].Set("egrave", (char) 232);
          glyphs[233].Set("eacute", (char) 233);
          glyphs[234].Set("ecircumflex", (char) 234);
          glyphs[235].Set("edieresis", (char) 235);
          glyphs[236].Set("igrave", (char) 236);
          glyphs[237].Set("iacute", (char) 237);
          glyphs[238].Set("icircumflex", (char) 238);
          glyphs[239].Set("idieresis", (char) 239);
          glyphs[240].Set("eth", (char) 240);
          glyphs[241].Set("ntilde", (char) 241);
          glyphs[242].Set("ograve", (char) 242);
          glyphs[243].Set("oacute", (char) 243);
          glyphs[244].Set("ocircumflex", (char) 244);
          glyphs[245].Set("otilde", (char) 245);
          glyphs[246].Set("odieresis", (char) 246);
          glyphs[247].Set("divide", (char) 247);
          glyphs[248].Set("oslash", (char) 248);
          glyphs[249].Set("ugrave", (char) 249);
          glyphs[250].Set("uacute", (char) 250);
          glyphs[251].Set("ucircumflex", (char) 251);
          glyphs[252].Set("udieresis", (char) 252);
          glyphs[253].Set("yacute", (char) 253);
          glyphs[254].Set("thorn", (char) 254);
          // Last slot; GetCount reports the array length, 256, rather than how many slots were
          // set.
          glyphs[255].Set("ydieresis", (char) 255);
		
	}
	
	/// <summary>
	/// The stored char widens to int, so this yields 0 to 65535; an index outside 0 to 255 throws
	/// IndexOutOfRangeException instead of returning a default.
	/// </summary>
	public static int GetUnicodeValue(int index)
	{
		return glyphs[index].unicodeValue;
	}
	
	/// <summary>
	/// Always 256, so valid indexes for the other accessors run from 0 to GetCount() - 1.
	/// </summary>
	public static int GetCount()
	{
		return glyphs.Length;
	}
	
	/// <summary>
	/// Returns the name as stored, e.g. notdef for 0 to 31, Euro for 128 and space for both 32 and
	/// 160; out-of-range indexes throw as in GetUnicodeValue.
	/// </summary>
	public static string GetGlyphName(int index)
	{
		return glyphs[index].glyphName;
	}
}

/*
 * Builds a Type1 font dictionary for a built-in font, with Type, Subtype, BaseFont and Name
 * entries.
 */
using System;

class Type1DictionaryBuilder : FontDictionaryBuilder
{
	public PdfFontBase BuildType1Dictionary(BuiltInFont tf)
	{
		PdfFontBase f = new Type1Dictionary(tf);
		f.addEntry(PdfNames.Type, PdfNames.Font);
		f.addEntry(PdfNames.Subtype, PdfNames.Type1);
		f.addEntry(PdfNames.BaseFont, new PdfName(tf.getBaseFont()));
		f.addEntry(PdfNames.Name, new PdfName(tf.getUniqueName()));
		// The base font is read back and lower-cased; a null value, ZapfDingbats or Symbol gets no
		// Encoding entry.
		String baseFont = f.getBaseFont();
		if (baseFont != null) {
			baseFont = baseFont.ToLower();
			if (!StandardFontNames.ZapfDingbats.Equals(baseFont) && !StandardFontNames.Symbol.Equals(baseFont)) {
				f.addEntry(PdfNames.Encoding, PdfNames.WinAnsiEncodingAlt);
			}
		}
		return f;
	}
}

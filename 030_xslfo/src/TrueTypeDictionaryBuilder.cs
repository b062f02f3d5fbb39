/*
 * Builds the PDF font objects for a cached TrueType font. A PdfFont wraps a CidFontType2 that
 * takes its base font, CID system info and width overrides from the font definition. Its
 * descriptor is filled from the reader's hhea, head, post and PCLT tables, with each metric passed
 * through MapCharCode.
 */
using xslfo;
using System;

class TrueTypeDictionaryBuilder : FontDictionaryBuilder
{

	public PdfFontBase BuildTrueTypeDictionary(CachedFontRecord f) 
	{
		PdfFont font = new PdfFont(f);
		font.addEntry(PdfNames.Name, new PdfName(f.getUniqueName()));

		TtfFontReader t = f.GetReader();
		font.SetSubsetInfo(t);
		String fullName = t.GetNameTable().Value;
		if (fullName == null) {
			// Without a name-table value, the font name falls back to the current millisecond, a
			// number from 0 to 999, so it can differ between runs.
			fullName = Convert.ToString(DateTime.Now.Millisecond);
		}
		PdfName baseName = new PdfName(fullName);

		FontDefinition ft0 = f.GetDefinition();
		CidFontType2 ft0obj = font.GetLogicalFont();
		ft0obj.addEntry(PdfNames.Name, new PdfName(f.getUniqueName()));
		ft0obj.setBaseFont(ft0.getBaseFont());
		ft0obj.SetCidSystemInfo(ft0.GetCidSystemInfo());

		ft0obj.SetWidthOverrides(ft0.GetUnicodeMap());

		FontDescriptor desc = ((PdfTypeFont) ft0obj).GetLogicalFont();

		GlyphTableEntry bbox = t.GetHheaTable();
		desc.SetAscent(t.MapCharCode((int) bbox.leftBearing));
		desc.SetDescent(t.MapCharCode((int) bbox.rightBearing));
		desc.SetFontName(baseName);

		Os2Table panose = t.GetPcltTable();
		if (panose != null) {
			desc.SetCapHeight(t.MapCharCode(panose.Height));
		} else {
			desc.SetCapHeight(715);
		}
		FontMetrics2 pos = t.GetHeadTable();
		int[] fontBBox = new int[4];
		// The bounding box is filled in the order left, right, bottom, top.
		fontBBox[0] = t.MapCharCode((int) pos.BoundingBoxLeft);
		fontBBox[1] = t.MapCharCode((int) pos.BoundingBoxRight);
		fontBBox[2] = t.MapCharCode((int) pos.BoundingBoxBottom);
		fontBBox[3] = t.MapCharCode((int) pos.BoundingBoxTop);
		desc.SetFontBBox(fontBBox);

		NumericHolder p = t.GetPostTable();
		desc.SetItalicAngle((float) p.Value);

		// Example: a loaded reader with a nonzero post value, no raw bits and no PCLT table gives
		// Nonsymbolic 32 | Italic 64 = 96.
		int flags = 0;
		if (!t.IsLoaded()) 
		{
			flags |= FontFlags.Symbolic;
		}
		else
		{
			flags |= FontFlags.Nonsymbolic;
		}
		if (p.HasRawBits()) 
		{
			flags |= FontFlags.FixedPitch;
		}
		if (p.Value != 0.0) 
		{
			flags |= FontFlags.Italic;
		}
		if (panose != null && panose.IsSpanned()) 
		{
			flags |= FontFlags.Serif;
		}
		desc.SetStemV(flags);


		desc.SetMissingWidth(0);

		return font;
	}

}

/*
 * Loads a TrueType font file and turns its tables into a CachedFontRecord. Load reads the tables
 * in a fixed order, because later reads consume earlier results: hmtx needs the glyph count from
 * maxp and the hhea data, loca needs the glyphs and head, and cmap fills the maps that
 * BuildEncodingMap created. CreateFont must run after Load. It copies names, maps and scaled
 * metrics into the record, then expands kern pairs from glyph indices into character-code pairs
 * using codesByUnicode.
 */
using xslfo;
using System;
using xslfo.collections;

internal class FontLoader
{
    /// <summary>
    /// Maps a Unicode value to the list of standard-encoding codes that produce it; one Unicode
    /// value may have several codes.
    /// </summary>
    private GenericMap codesByUnicode;

    private int[] codeToGlyph;

    private GenericMap unicodeMap = new GenericMap();

    private GenericMap codeMap = new GenericMap();

    private TtfFontReader reader;

    private Os2Table pclt;

    private CellPosition cmapPosition;

    private NumericHolder post;

    private FontMetrics2 head;

    public TtfTableDirectory FontTables;

    private HorizontalMetrics os2;

    private StringHolder fontName;

    private CMapHeader cmapHeader;

    private bool embeddingRequired;

    private KernTable kern;

    private HeadTable maxp;

    private GlyphTableEntry hhea;

    private NamedRecord[] glyphs;

    /// <summary>* Constructs a new instance
	/// 
	/// @param mapFilename
	/// @throws Exception
	/// </summary>
	public void Load(string mapFilename, bool embeddingRequired)
	{
		// Any failure, including one from the table reads, comes out wrapped in a
		// TORBERAException.
		try
		{
			this.embeddingRequired = embeddingRequired;
			reader = new TtfFontReader();
			reader.Load(mapFilename);
			FontTables = reader.ReadTableDirectory();
			head = reader.ReadHead();
			maxp = reader.ReadMaxp();
			hhea = reader.ReadHhea();
			glyphs = reader.ReadHmtx(maxp.GlyphCount, hhea);
			// This must follow ReadHmtx, because it reads glyphs[0], and precede ReadCmap, which
			// receives the two maps it creates.
			this.BuildEncodingMap();
			os2 = reader.ReadOs2();
			reader.ReadLoca(glyphs, maxp.GlyphCount, head);
            try
            {
                // The pclt table is optional: a TypeNotFoundException leaves pclt null and loading
                // goes on.
                this.pclt = this.reader.ReadPclt();
            }
            catch (TypeNotFoundException)
            {
            }
            fontName = reader.ReadName();
			cmapPosition = new CellPosition();
			try
			{
				// kern is read only when the directory lists it, and a TypeNotFoundException is
				// ignored; in both cases kern stays null and ApplyKerning does nothing.
				if (FontTables.HasTable("kern"))
				{
					kern = reader.ReadKern();
				}
			}
			catch (TypeNotFoundException)
			{
			}
			cmapHeader = reader.ReadCmap(glyphs, unicodeMap, this.codeMap, cmapPosition, codeToGlyph, codesByUnicode);
			post = reader.ReadPost(glyphs);
            reader.SetLoaded(this.CheckStandardEncoding());
        }
		catch (Exception e)
		{
			throw new torbera.exceptions.TORBERAException(e);
		}
	}

	private void BuildEncodingMap()
	{
		codeToGlyph = new int[256];
		codesByUnicode = new GenericMap();
		for (int code = 0; code < 256; code++)
		{
			// Every one of the 256 codes starts out pointing at the first index of glyph 0, so a
			// code that the cmap never assigns still has a glyph.
			codeToGlyph[code] = glyphs[0].GetFirstIndex();
		}
		// Codes below 32 are skipped. For each code from 32 to the end of StandardEncoding, the
		// code is appended to the list for its Unicode value.
		for (int standardCode = 32; standardCode < StandardEncoding.GetCount(); standardCode++)
		{
			int unicode = StandardEncoding.GetUnicodeValue(standardCode);
			VisitableList codes = (VisitableList)codesByUnicode.getObject(unicode);
			if (codes == null)
			{
				codes = new VisitableList();
				codesByUnicode.setObject(unicode, codes);
			}
			codes.Add(standardCode);
		}
	}

    /// <summary>
    /// Converts font units with head.ToThousandths when a head table was read; without one, the
    /// value is returned unchanged.
    /// </summary>
    private int ScaleUnits(int code)
    {
        if (this.head != null)
        {
            return this.head.ToThousandths(code);
        }
        return code;
    }

	/// <summary>
	/// Returns false if any glyph name in codes 1 to 255, other than null or "notdef", is missing
	/// from AdobeStandardLatinCharacterSet; each missing name is also written to the console.
	/// </summary>
	private bool CheckStandardEncoding()
	{
		bool result = true;
		for (int i = 1; i < 256; i++)
		{
			string text = StandardEncoding.GetGlyphName(i);
			if (text != null && !text.Equals("notdef") && !AdobeStandardLatinCharacterSet.ContainsName(text))
			{
				Console.WriteLine("AdobeStandardLatinCharacterSet does not have name " + text);
				result = false;
			}
		}
		return result;
	}

	/// <summary>
	/// Collects the character codes of a glyph: each non-null value of the glyph is used as a key
	/// into codesByUnicode. An index outside the glyph array gives an empty list.
	/// </summary>
	private VisitableList GetCodesForGlyph(int code)
	{
		VisitableList result = new VisitableList();
		if (code >= 0 && code < glyphs.Length)
		{
			for (int index = 0; index < glyphs[code].values.Count; index++)
			{
				object value = glyphs[code].values[index];
				if (value == null)
				{
					continue;
				}
				int key = IntConverter.ToInt(glyphs[code].values[index]);
				VisitableList codes = (VisitableList)codesByUnicode.getObject(key);
				if (codes != null)
				{
					foreach (object item in codes)
					{
						result.Add(item);
					}
				}
			}
		}
		return result;
	}

	private void ApplyKerning(CachedFontRecord font)
	{
		if (kern == null)
		{
			return;
		}
		// Pairs is a flat array of triples: pair j keeps its left glyph at j*3, its right glyph at
		// j*3+1 and its kerning at j*3+2. For example, j = 2 reads indices 6, 7 and 8.
		for (int i = 0; i < kern.Subtables.Length; i++)
		{
			KernSubtable subtable = kern.Subtables[i];
			for (int j = 0; j < subtable.PairCount; j++)
			{
				int leftGlyph = subtable.Pairs[j * 3];
				int rightGlyph = subtable.Pairs[j * 3 + 1];
				int kerning = subtable.Pairs[j * 3 + 2];
				// Pairs that involve glyph 0 or have zero kerning are skipped.
				if (leftGlyph != 0 && rightGlyph != 0 && kerning != 0)
				{
					VisitableList leftCodes = GetCodesForGlyph(leftGlyph);
					VisitableList rightCodes = GetCodesForGlyph(rightGlyph);
					// Every left code is paired with every right code. Two left codes and three
					// right codes, for example, give six SetKerningPair calls, all with the same
					// scaled kerning value.
					for (int k = 0; k < leftCodes.Count; k++)
					{
						for (int m = 0; m < rightCodes.Count; m++)
						{
							int leftKey = IntConverter.ToInt(leftCodes[k]);
							int rightKey = IntConverter.ToInt(rightCodes[m]);
							font.SetKerningPair((char)leftKey, (char)rightKey, this.ScaleUnits(kerning));
						}
					}
				}
			}
		}
	}

	public CachedFontRecord CreateFont()
	{
		CachedFontRecord font = new CachedFontRecord();
		font.SetReader(reader);
		string text = fontName.Value;
		if (text == null)
		{
			// If the font has no name, the current millisecond (0 to 999) serves as the base font
			// name, so two such fonts can end up with the same name.
			text = System.Convert.ToString(DateTime.Now.Millisecond);
		}
		FontDefinition definition = font.GetDefinition();
		definition.setBaseFont(text);
		definition.SetCodeMaps(this.unicodeMap, codeMap);
		definition.SetGlyphs(glyphs);
		// The hhea fields leftBearing and rightBearing become the ascender and descender, scaled
		// to thousandths.
		font.SetAscender(this.ScaleUnits((int)hhea.leftBearing));
		font.SetDescender(this.ScaleUnits((int)hhea.rightBearing));
		if (post != null)
		{
			font.SetUnderlineMetrics(this.ScaleUnits((int)post.LeadingBits), this.ScaleUnits((int)post.TrailingBits));
			// The overline thickness uses the same post field as the second underline metric.
			font.SetOverlineThickness(this.ScaleUnits((int)post.TrailingBits));
		}
		if (os2 != null)
		{
			font.SetStrikeoutMetrics(this.ScaleUnits(os2.Span), this.ScaleUnits(os2.StartColumn));
			font.SetSubSuperscriptOffsets(this.ScaleUnits(os2.EndColumn), this.ScaleUnits(os2.Offset));
		}
		this.ApplyKerning(font);
		return font;
	}

    public GenericMap GetUnicodeMap()
    {
        return this.unicodeMap;
    }

	public string DescribeGlyph(int code)
	{
		if (code >= 0 && code < glyphs.Length)
		{
			return glyphs[code].GetName();
		}
		return "out of range";
	}
}

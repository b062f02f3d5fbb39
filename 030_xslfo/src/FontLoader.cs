using xslfo;
using System;
using xslfo.collections;

internal class FontLoader
{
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
			this.BuildEncodingMap();
			os2 = reader.ReadOs2();
			reader.ReadLoca(glyphs, maxp.GlyphCount, head);
            try
            {
                this.pclt = this.reader.ReadPclt();
            }
            catch (TypeNotFoundException)
            {
            }
            fontName = reader.ReadName();
			cmapPosition = new CellPosition();
			try
			{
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
		for (int num = 0; num < 256; num++)
		{
			codeToGlyph[num] = glyphs[0].GetFirstIndex();
		}
		for (int num2 = 32; num2 < StandardEncoding.GetCount(); num2++)
		{
			int num3 = StandardEncoding.GetUnicodeValue(num2);
			VisitableList codes = (VisitableList)codesByUnicode.getObject(num3);
			if (codes == null)
			{
				codes = new VisitableList();
				codesByUnicode.setObject(num3, codes);
			}
			codes.Add(num2);
		}
	}

    private int ScaleUnits(int code)
    {
        if (this.head != null)
        {
            return this.head.ToThousandths(code);
        }
        return code;
    }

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

	private VisitableList GetCodesForGlyph(int code)
	{
		VisitableList result = new VisitableList();
		if (code >= 0 && code < glyphs.Length)
		{
			for (int num = 0; num < glyphs[code].values.Count; num++)
			{
				object obj = glyphs[code].values[num];
				if (obj == null)
				{
					continue;
				}
				int key = IntConverter.ToInt(glyphs[code].values[num]);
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
		for (int i = 0; i < kern.Subtables.Length; i++)
		{
			KernSubtable subtable = kern.Subtables[i];
			for (int j = 0; j < subtable.PairCount; j++)
			{
				int num = subtable.Pairs[j * 3];
				int num2 = subtable.Pairs[j * 3 + 1];
				int num3 = subtable.Pairs[j * 3 + 2];
				if (num != 0 && num2 != 0 && num3 != 0)
				{
					VisitableList leftCodes = GetCodesForGlyph(num);
					VisitableList rightCodes = GetCodesForGlyph(num2);
					for (int k = 0; k < leftCodes.Count; k++)
					{
						for (int num4 = 0; num4 < rightCodes.Count; num4++)
						{
							int key = IntConverter.ToInt(leftCodes[k]);
							int key2 = IntConverter.ToInt(rightCodes[num4]);
							font.SetKerningPair((char)key, (char)key2, this.ScaleUnits(num3));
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
			text = System.Convert.ToString(DateTime.Now.Millisecond);
		}
		FontDefinition definition = font.GetDefinition();
		definition.setBaseFont(text);
		definition.SetCodeMaps(this.unicodeMap, codeMap);
		definition.SetGlyphs(glyphs);
		font.SetAscender(this.ScaleUnits((int)hhea.leftBearing));
		font.SetDescender(this.ScaleUnits((int)hhea.rightBearing));
		if (post != null)
		{
			font.SetUnderlineMetrics(this.ScaleUnits((int)post.LeadingBits), this.ScaleUnits((int)post.TrailingBits));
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

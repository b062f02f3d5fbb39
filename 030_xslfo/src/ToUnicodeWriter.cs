/*
 * Writes a CMap program, of the kind used for a PDF ToUnicode stream, into a PdfStream. WriteCMap
 * emits the fixed header, a two-byte codespace and the CIDSystemInfo from its arguments. It then
 * streams the glyph map's entries in bfchar blocks of at most 100 and closes the CMap and its
 * dictionaries.
 */
using System;
using System.Collections;
using System.Text;
using xslfo.collections;

internal class ToUnicodeWriter : PdfStream, System.ICloneable
{
    public ToUnicodeWriter()
        : base(0)
    {
    }

    /// <summary>
    /// This hides the base WriteText, so calls made through this type end each piece of text with
    /// PdfTokens.SpaceNewline and each piece becomes a line.
    /// </summary>
    public new void WriteText(string a)
    {
        base.WriteText(a);
        base.WriteBytes(PdfTokens.SpaceNewline);
    }

    public void WriteLine(StringBuilder a)
    {
        base.WriteText(a.ToString());
        base.WriteBytes(PdfTokens.SpaceNewline);
    }

    public void WriteCMap(GlyphMap a, CidSystemInfo b)
    {
        // EnsureStream is called before the first write.
        EnsureStream();
        this.WriteText("/CIDInit /ProcSet findresource begin");
        this.WriteText("12 dict begin");
        this.WriteText("begincmap");
        this.WriteText("/CIDSystemInfo");
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("<< /Registry (").Append(CidSystemInfo.Registry).Append(") /Ordering (")
            .Append(b.GetOrdering())
            .Append(") /Supplement ")
            .Append(b.Supplement)
            .Append(" >> def");
        this.WriteLine(stringBuilder);
        stringBuilder.Length = 0;
        stringBuilder.Append("/CMapName /").Append(b.ToCidSystemInfoString()).Append(" def");
        this.WriteLine(stringBuilder);
        this.WriteText("/CMapType 2 def");
        this.WriteText("1 begincodespacerange");
        this.WriteText("<0000> <FFFF>");
        this.WriteText("endcodespacerange");
        System.Collections.IEnumerator enumerator = a.GetKeys();
        VisitableList entries = new VisitableList(100);
        while (enumerator.MoveNext())
        {
            GlyphEntry entry = a.GetEntry(IntConverter.ToInt(enumerator.Current));
            entries.Add(entry);
            // Entries are written in blocks of 100: 250 entries give blocks of 100, 100 and 50.
            // The remainder is flushed after the loop.
            if (entries.Count >= 100)
            {
                this.WriteBfChars(entries);
                entries.Clear();
            }
        }
        if (entries.Count > 0)
        {
            this.WriteBfChars(entries);
        }
        this.WriteText("endcmap");
        this.WriteText("CMapName currentdict /CMap defineresource pop");
        this.WriteText("end");
        this.WriteText("end");
    }

    protected void WriteBfChars(VisitableList a)
    {
        if (a == null || a.Count == 0)
        {
            return;
        }
        int count = a.Count;
        StringBuilder stringBuilder = new StringBuilder();
        // The block header states how many entries follow, so it is built from the list's count
        // before any entry is written.
        stringBuilder.Append(count).Append(" beginbfchar");
        this.WriteLine(stringBuilder);
        for (int i = 0; i < count; i++)
        {
            GlyphEntry entry = (GlyphEntry)a[i];
            stringBuilder.Length = 0;
            // Each line maps a glyph index to a character code, both written as hex words inside
            // angle brackets.
            stringBuilder.Append("<").Append(HexEncoder.ToHexWord(entry.GlyphIndex)).Append("> <")
                .Append(HexEncoder.ToHexWord(entry.CharCode))
                .Append(">");
            this.WriteLine(stringBuilder);
        }
        this.WriteText("endbfchar");
    }

    public override object Clone()
    {
        return base.Clone();
    }
}

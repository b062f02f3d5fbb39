/*
 * Builds a TrueType font that holds only the glyphs in a GlyphMap, by copying tables from a source
 * reader into a target reader. WriteFont drives the run. It first widens the map with every
 * component that composite glyphs reach, then sizes the output buffer with ComputeFontSize and
 * writes the offset-table header. It then writes each table in a fixed order and finally patches
 * the head checksum adjustment. The Write methods share the target's write position, and
 * glyphOffsets carries the new glyph positions from WriteGlyfTable to WriteLocaTable, so glyf must
 * be written before loca. In these table records the Length field carries a file position and the
 * Offset field a byte count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using xslfo.collections;

class FontSubsetter
{
    protected TtfFontReader sourceFont; // font
    protected TtfFontReader targetFont; // target
    protected GlyphMap glyphMap; // subset
    /// <summary>
    /// Holds the start of each written glyph relative to the start of the new glyf table, plus one
    /// closing entry for the end of the last glyph. WriteGlyfTable fills it and WriteLocaTable
    /// writes it out as 32-bit loca entries.
    /// </summary>
    protected int[] glyphOffsets; // new offsets
    private TtfTable headTable; // head
    private TtfTable hheaTable; // hhea
    private TtfTable locaTable; // loca
    private TtfTable maxpTable; // maxp
    private TtfTable cvtTable; // cvt
    private TtfTable prepTable; // prep
    private TtfTable glyfTable; // glyf
    private TtfTable hmtxTable; // hmtx
    private TtfTable fpgmTable; // fpgm
    /// <summary>
    /// Absolute target position of the head table's checksum adjustment field, eight bytes after
    /// the table start. WriteHeadTable sets it and FixChecksum patches the field.
    /// </summary>
    protected int headChecksumOffset; // seekpoint
    /// <summary>
    /// Final write position after all tables are written; it is the byte count for the whole-font
    /// checksum and the value WriteFont returns.
    /// </summary>
    protected int fontLength;
    /// <summary>
    /// Copies the source head table as the first table after the directory, so unlike the other
    /// writers it does not pad first. SetLength stores the start position, and at the end SetOffset
    /// stores the bytes written, which is the current position minus that start. If the source has
    /// no head table, the record ends with a zero byte count.
    /// </summary>
    protected void WriteHeadTable(TtfTable table)
    {
        table.SetLength((long)targetFont.GetPosition());
        headChecksumOffset = targetFont.GetPosition() + 8;
        TtfTable source = sourceFont.FindTable("head");
        if (source != null)
        {
            table.SetOffset((long)source.GetOffset());
            targetFont.CopyFrom(sourceFont, source.GetLength(), table.GetOffset());
            // Bytes 50 and 51 of head hold indexToLocFormat. Setting it to 1 declares 32-bit loca
            // offsets, which matches the UInt32 entries WriteLocaTable writes.
            targetFont.WriteByteAt(table.GetLength() + 50, (byte)0);
            targetFont.WriteByteAt(table.GetLength() + 51, (byte)1);
            // The checksum adjustment is zeroed before the table and font checksums are summed.
            targetFont.WriteUInt32At(headChecksumOffset, 0);
        }
        table.SetOffset((long)(targetFont.GetPosition() - table.GetLength()));
    }

    /// <summary>
    /// Pads to a four-byte boundary, copies the source hhea table, then overwrites the last two
    /// bytes copied with the new glyph count.
    /// </summary>
    protected void WriteHheaTable(TtfTable table)
    {
        targetFont.PadTo4();
        table.SetLength((long)targetFont.GetPosition());
        TtfTable source = sourceFont.FindTable("hhea");
        if (source != null)
        {
            table.SetOffset((long)source.GetOffset());
            targetFont.CopyFrom(sourceFont, source.GetLength(), table.GetOffset());
            // In a standard 36-byte hhea the last field is numberOfHMetrics. Setting it to the
            // glyph count matches WriteHmtxTable, which writes one full metric pair per glyph.
            targetFont.WriteUInt16At(targetFont.GetPosition() - 2, glyphMap.GetCount());
        }
        table.SetOffset((long)(targetFont.GetPosition() - table.GetLength()));
    }

    protected void WriteMaxpTable(TtfTable table)
    {
        targetFont.PadTo4();
        table.SetLength((long)targetFont.GetPosition());
        TtfTable source = sourceFont.FindTable("maxp");
        if (source != null)
        {
            table.SetOffset((long)source.GetOffset());
            targetFont.CopyFrom(sourceFont, source.GetLength(), table.GetOffset());
            // numGlyphs is the 16-bit field four bytes into maxp; it is replaced with the subset's
            // glyph count.
            targetFont.WriteUInt16At(table.GetLength() + 4, glyphMap.GetCount());
        }
        table.SetOffset((long)(targetFont.GetPosition() - table.GetLength()));
    }

    /// <summary>
    /// Writes glyphOffsets as 32-bit entries, so WriteGlyfTable must have run first. For N glyphs
    /// it writes N + 1 entries, which is 4 * (N + 1) bytes.
    /// </summary>
    protected void WriteLocaTable(TtfTable table)
    {
        targetFont.PadTo4();
        table.SetLength((long)targetFont.GetPosition());
        for (int i = 0; i < glyphOffsets.Length; i++)
        {
            targetFont.WriteUInt32(glyphOffsets[i]);
        }
        table.SetOffset((long)(targetFont.GetPosition() - table.GetLength()));
    }

    /// <summary>
    /// Copies a source table unchanged; WriteFont uses it for prep, fpgm and cvt. A table the
    /// source lacks still yields a record, with a zero byte count.
    /// </summary>
    protected void WriteNamedTable(TtfTable table, string name)
    {
        targetFont.PadTo4();
        table.SetLength((long)targetFont.GetPosition());
        TtfTable rec = sourceFont.FindTable(name);
        if (rec != null)
        {
            table.SetOffset((long)rec.GetOffset());
            targetFont.CopyFrom(sourceFont, rec.GetLength(), table.GetOffset());
        }
        table.SetOffset((long)(targetFont.GetPosition() - table.GetLength()));
    }

    /// <summary>
    /// Rebuilds hmtx by writing, in glyphMap order, the two 16-bit values the reader keeps for each
    /// original glyph, 4 bytes per glyph. If the source has no hmtx, nothing is written.
    /// </summary>
    protected void WriteHmtxTable(TtfTable table)
    {
        targetFont.PadTo4();
        table.SetLength((long)targetFont.GetPosition());

        TtfTable rec = sourceFont.FindTable("hmtx");
        if (rec != null)
        {
            IEnumerator i = glyphMap.GetIndexes();
            while (i.MoveNext())
            {
                // q is the source glyph index and indexes the metrics array, so the output rows
                // follow the new glyph order.
                int q = glyphMap.GetOriginalGlyph(IntConverter.ToInt(i.Current));
                targetFont.WriteUInt16(sourceFont.GetGlyphMetrics()[q].GetFirstIndex());
                targetFont.WriteUInt16(sourceFont.GetGlyphMetrics()[q].GetSecondIndex());
            }
        }
        table.SetOffset((long)(targetFont.GetPosition() - table.GetLength()));
    }

    /// <summary>
    /// Copies each mapped glyph's outline bytes into the new glyf table back to back, with no
    /// padding between glyphs. It records where each glyph starts for loca and rewrites the
    /// component indices inside composite glyphs.
    /// </summary>
    protected void WriteGlyfTable(TtfTable table)
    {
        targetFont.PadTo4();
        table.SetLength((long)targetFont.GetPosition());

        TtfTable glyf = sourceFont.FindTable("glyf");
        if (glyf != null)
        {
            glyphOffsets = new int[glyphMap.GetCount() + 1];

            // rl serves as the end offset of the last source glyph, which has no following metrics
            // entry to bound it.
            var rl = sourceFont.GetLocaTable().getValue();
            int fl = glyphMap.GetCount();
            int idx = 0;
            IEnumerator i = glyphMap.GetIndexes();
            while (i.MoveNext())
            {
                int q = IntConverter.ToInt(i.Current);
                GlyphEntry entry = glyphMap.GetEntry(q);
                int nextOffset = 0;
                // A glyph's bytes run from its own offset to the next glyph's offset. Example:
                // offset 120 for glyph 5 and 200 for glyph 6 give an 80-byte glyph; if it is the
                // first one written, its new offset is 0 and the next glyph starts at 80.
                int nextIndex = entry.Override + 1;
                if (entry.Override + 1 >= sourceFont.GetGlyphMetrics().Length)
                {
                    nextOffset = rl;
                }
                else
                {
                    nextOffset = sourceFont.GetGlyphMetrics()[nextIndex].GetWeight();
                }
                int offset = sourceFont.GetGlyphMetrics()[entry.Override].GetWeight();
                int glyphLength = nextOffset - offset;
                glyphOffsets[idx] = targetFont.GetPosition() - table.GetLength();
                // On the last glyph the closing entry is set to that glyph's end, so loca can
                // bound the final glyph. This relies on GetIndexes yielding exactly GetCount
                // entries.
                if (idx + 1 == fl)
                {
                    glyphOffsets[fl] = glyphOffsets[idx] + glyphLength;
                }
                // glyphStart keeps the absolute position of the copy so RelocateGlyph can edit
                // those bytes in place afterwards.
                int glyphStart = targetFont.GetPosition();

                // The source position is the glyf table's start plus the glyph's offset within it.
                targetFont.CopyFrom(sourceFont, glyf.GetLength() + offset, glyphLength);

                // Remap the glyph indices of composite glyph components
                this.RelocateGlyph(glyphStart);
                idx++;
            }
        }
        table.SetOffset((long)(targetFont.GetPosition() - table.GetLength()));
    }

    /// <summary>
    /// Runs after every table is written and fontLength is set, because it sums the whole file from
    /// byte 0.
    /// </summary>
    protected void FixChecksum()
    {
        long checksum = targetFont.ComputeChecksum(0, fontLength);
        // This is the checksum adjustment: the constant minus the checksum of the whole font,
        // truncated to 32 bits. WriteHeadTable zeroed the field, so the sum leaves it out.
        targetFont.WriteUInt32At(headChecksumOffset, (int)(2981146554L - checksum));
    }

    /**
     * Method to create subset of font. 
     *
     * @param font The font to subset
     * @param output The output for the subset
     * @param subset The glyph subset to use.
     * @return The size of the file written
     */
    public int WriteFont(TtfFontReader font, TtfFontReader output, GlyphMap subset)
    {
        sourceFont = font;
        targetFont = output;
        glyphMap = subset;

        // head, hhea, loca, maxp, glyf and hmtx records are always created here; cvt, prep and
        // fpgm are created only when the source font has them, so six to nine records result.
        headTable = targetFont.GetOrCreateTable("head");
        hheaTable = targetFont.GetOrCreateTable("hhea");
        locaTable = targetFont.GetOrCreateTable("loca");
        maxpTable = targetFont.GetOrCreateTable("maxp");
        cvtTable = null;
        if (sourceFont.FindTable("cvt ") != null)
            cvtTable = targetFont.GetOrCreateTable("cvt ");

        prepTable = null;
        if (sourceFont.FindTable("prep") != null)
            prepTable = targetFont.GetOrCreateTable("prep");

        this.glyfTable = targetFont.GetOrCreateTable("glyf");
        this.hmtxTable = targetFont.GetOrCreateTable("hmtx");
        this.fpgmTable = null;
        if (sourceFont.FindTable("fpgm") != null)
            this.fpgmTable = targetFont.GetOrCreateTable("fpgm");

        // Component glyphs must join glyphMap before sizing, because ComputeFontSize and the
        // glyph-count fields all read the widened map.
        this.CollectCompositeGlyphs();
        targetFont.AllocateData(ComputeFontSize());
        targetFont.SeekTo(0);
        targetFont.WriteVersion();

        short n = (short)targetFont.GetTableCount();
        targetFont.WriteUInt16((int)n);
        // These header fields are derived from the table count: searchRange is the largest power
        // of two not above n, times 16, and rangeShift = n*16 - searchRange.
        short entrySelector = 0;
        while ((1 << (entrySelector + 1)) <= n) entrySelector++;
        // Example: n = 9 gives entrySelector 3, searchRange 8 * 16 = 128 and rangeShift 144 - 128
        // = 16. n = 6 gives 2, 64 and 32.
        short searchRange = (short)((1 << entrySelector) * 16);
        targetFont.WriteUInt16((int)searchRange);
        short selector = entrySelector;
        targetFont.WriteUInt16((int)selector);
        short rangeShift = (short)(n * 16 - searchRange);
        targetFont.WriteUInt16((int)rangeShift);

        // Table data starts after the directory. The writes below follow the order ComputeFontSize
        // used when adding up sizes, and loca comes after glyf because it writes the offsets glyf
        // records.
        targetFont.SeekAfterDirectory();
        this.WriteHeadTable(headTable);
        this.WriteHheaTable(hheaTable);
        this.WriteHmtxTable(this.hmtxTable);
        this.WriteMaxpTable(maxpTable);
        if (prepTable != null)
        {
            this.WriteNamedTable(prepTable, "prep");
        }
        if (this.fpgmTable != null)
        {
            this.WriteNamedTable(this.fpgmTable, "fpgm");
        }
        if (cvtTable != null)
        {
            this.WriteNamedTable(cvtTable, "cvt ");
        }
        this.WriteGlyfTable(this.glyfTable);
        this.WriteLocaTable(locaTable);
        targetFont.Register();

        // do last so that it is already in the file cache                        
        targetFont.Unregister();
        // loca is the last table written, so the position here is the end of the font.
        fontLength = targetFont.GetPosition();
        this.FixChecksum();
        return fontLength;
    }

    /// <summary>
    /// Finds every glyph reachable through composite glyphs from the mapped glyphs and adds the
    /// ones not yet mapped. They are gathered in a separate map and added only after the walk over
    /// glyphMap's indexes has finished, so the map is not changed while it is being enumerated.
    /// Without a source glyf table it does nothing.
    /// </summary>
    protected void CollectCompositeGlyphs()
    {
        TtfTable glyf = sourceFont.FindTable("glyf");
        if (glyf != null)
        {
            NamedRecord[] loca = sourceFont.GetGlyphMetrics();
            GenericMap ucs2ToGls = new GenericMap() ; 
            IEnumerator i = glyphMap.GetIndexes();
            while (i.MoveNext())
            {
                int q = IntConverter.ToInt(i.Current);                    
                GlyphEntry entry = glyphMap.GetEntry(q);
                if (entry != null)
                {
                    this.CollectComponents(glyf, loca, entry.Override, ucs2ToGls);
                }
            }

            IEnumerator j = ((IEnumerable)(ucs2ToGls.Keys)).GetEnumerator() ;
            while (j.MoveNext())
            {
                int gs = IntConverter.ToInt(j.Current);
                if(!glyphMap.ContainsGlyph(gs))
                {
                    glyphMap.AddMapping(gs, 0);
                }
            }

        }
    }

    /// <summary>
    /// Returns the position just past one component's arguments and optional transform, judged from
    /// its flags. The arguments take 4 bytes as words or 2 as bytes. Then a single scale adds 2,
    /// separate x and y scales add 4, and a two-by-two matrix adds 8, checked in that order.
    /// Example: words plus x and y scales advance 8 bytes.
    /// </summary>
    protected int SkipCompositeArguments(int flags, int position)
    {
        if ((flags & CompositeFlags.Arg1And2AreWords) != 0)
        {
            position += 2;
            position += 2;
        }
        else
        {
            position += 2;
        }
        if ((flags & CompositeFlags.WeHaveAScale) != 0)
        {
            position += 2;
        }
        else if ((flags & CompositeFlags.WeHaveAnXAndYScale) != 0)
        {
            position += 2;
            position += 2;
        }
        else if ((flags & CompositeFlags.WeHaveATwoByTwo) != 0)
        {
            position += 2;
            position += 2;
            position += 2;
            position += 2;
        }
        return position;
    }

    /// <summary>
    /// Walks the component tree of one glyph with an explicit stack instead of recursion, recording
    /// each newly found component index in components. A glyph already mapped or already recorded
    /// is never pushed again, so shared components are visited once and a cycle cannot loop
    /// forever. Indices outside the metrics array are skipped.
    /// </summary>
    protected void CollectComponents(TtfTable glyf, NamedRecord[] loca, int glyphIndex, GenericMap components)
    {
        Stack<int> pending = new Stack<int>();
        pending.Push(glyphIndex);
        while (pending.Count > 0)
        {
            int current = pending.Pop();
            if (current < 0 || current >= loca.Length)
            {
                continue;
            }

            bool more = true;
            int fileOffset = glyf.GetLength() + loca[current].GetWeight();
            // The first 16-bit value of a glyph is its contour count. Only a negative count marks
            // a composite glyph, so simple glyphs stop here.
            int offset = sourceFont.ReadInt16At(fileOffset);
            if (offset >= 0)
            {
                continue;
            }

            // skip header             
            fileOffset += 10;
            // The 10 skipped bytes are the contour count and four 16-bit bounding-box values. Each
            // component record then starts with its flags and its glyph index.
            while (more)
            {
                UInt16 flags = (UInt16)sourceFont.ReadUInt16At(fileOffset);
                fileOffset += 2;
                UInt16 componentIndex = (UInt16)sourceFont.ReadUInt16At(fileOffset);
                fileOffset += 2;

                int component = (int)componentIndex;
                if (component < loca.Length && !glyphMap.ContainsGlyph(component) && !components.Contains(component))
                {
                    components[component] = component;
                    pending.Push(component);
                }
                fileOffset = this.SkipCompositeArguments((int)flags, fileOffset);
                // The MoreComponents flag of the current record decides whether another record
                // follows.
                more = !((flags & CompositeFlags.MoreComponents) == 0);
            }
        }
    }

    /**
     * Remap the component glyph indices of a composite glyph
     * @param glyphOffset The location of the glyph
     */
    protected void RelocateGlyph(int glyphOffset)
    {
        // Works on bytes already copied into the target, so it must run after CopyFrom; simple
        // glyphs are left as they are. Indices the map does not know are kept unchanged.
        bool more = true;
        int fileOffset = glyphOffset;
        int offset = targetFont.ReadInt16At(fileOffset);
        if (offset >= 0)
        {
            return;
        }

        // skip header                
        fileOffset += 10;
        while (more)
        {
            int flags = targetFont.ReadUInt16At(fileOffset);
            fileOffset += 2;
            int glyphIndex = targetFont.ReadUInt16At(fileOffset);
            int newIndex = glyphMap.GetNewIndex(glyphIndex);
            if (newIndex != GlyphMap.NotFound)
            {
                targetFont.WriteUInt16At(fileOffset, newIndex);
            }
            fileOffset += 2;
            fileOffset = this.SkipCompositeArguments(flags, fileOffset);
            more = !((flags & CompositeFlags.MoreComponents) == 0);
        }
    }

    /// <summary>
    /// Rounds up to a multiple of four, matching the PadTo4 before each table: 13 becomes 16, and
    /// 16 stays 16.
    /// </summary>
    private int PadLength(int length)
    {
        int remainder = length % 4;
        return remainder == 0 ? length : length + (4 - remainder);
    }

    /// <summary>
    /// Sums the same per-glyph byte ranges that WriteGlyfTable copies, with no padding between
    /// glyphs. Both methods must compute a glyph's length the same way, or the allocated buffer
    /// will not match what is written.
    /// </summary>
    protected int ComputeGlyfLength(TtfTable table)
    {
        int total = 0;
        TtfTable glyf = sourceFont.FindTable("glyf");
        if (glyf != null)
        {
            var rl = sourceFont.GetLocaTable().getValue();
            int fl = glyphMap.GetCount();
            int idx = 0;
            IEnumerator e = glyphMap.GetIndexes();
            while (e.MoveNext())
            {
                int q = IntConverter.ToInt(e.Current);
                GlyphEntry entry = glyphMap.GetEntry(q);
                int nextOffset = 0;
                int pos = entry.Override + 1;
                if (entry.Override + 1 >= sourceFont.GetGlyphMetrics().Length)
                {
                    nextOffset = rl;
                }
                else
                {
                    nextOffset = sourceFont.GetGlyphMetrics()[pos].GetWeight();
                }
                int offset = sourceFont.GetGlyphMetrics()[entry.Override].GetWeight();
                int glyphLength = nextOffset - offset;
                total += glyphLength;
                idx++;
            }
        }
        return total;
    }

    /// <summary>
    /// Predicts the output size in the order WriteFont writes: a 12-byte header, 16 bytes per
    /// directory record, then each table padded to four bytes. Copied tables use the source byte
    /// counts; hmtx takes 4 bytes per glyph, glyf the summed glyph lengths and loca 4 * (N + 1).
    /// </summary>
    private int ComputeFontSize()
    {
        int size = 0;
        // TAG 12                                             
        size = 12;

        // 16* numTables                   
        int tableCount = 0;
        // The three counts here and the two at the end stand for head, hhea, loca, glyf and hmtx.
        // Example: six tables give 12 + 96 = 108 bytes before any table data.
        tableCount++;
        tableCount++;
        tableCount++;
        if (maxpTable != null)
        {
            tableCount++;
        }
        if (prepTable != null)
        {
            tableCount++;
        }
        if (this.fpgmTable != null)
        {
            tableCount++;
        }
        if (cvtTable != null)
        {
            tableCount++;
        }
        tableCount ++;
        tableCount ++;
        size += tableCount * 16;
        var head = sourceFont.FindTable("head");
        if (head != null)
        {
            size += head.GetOffset();
        }
        head = sourceFont.FindTable("hhea");
        if (head != null)
        {
            size = PadLength(size);
            size += head.GetOffset();
        }
        size = PadLength(size);
        // Reserves 4 bytes per glyph for hmtx, which is written right after hhea.
        size += glyphMap.GetCount() * 4;
        head = sourceFont.FindTable("maxp");
        if (head != null)
        {
            size = PadLength(size);
            size += head.GetOffset();
        }
        head = sourceFont.FindTable("prep");
        if (head != null)
        {
            size = PadLength(size);
            size += head.GetOffset();
        }
        head = sourceFont.FindTable("fpgm");
        if (head != null)
        {
            size = PadLength(size);
            size += head.GetOffset();
        }
        head = sourceFont.FindTable("cvt ");
        if (head != null)
        {
            size = PadLength(size);
            size += head.GetOffset();
        }
        size = PadLength(size);
        size = size + ComputeGlyfLength(this.glyfTable);
        size = PadLength(size);
        size = size + (glyphMap.GetCount() + 1) * 4;
        return size;
    }
}

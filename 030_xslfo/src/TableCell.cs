/*
 * Holds one table cell's column index, its column and row spans, a byte of flags, and extra
 * block-progression size added on top of the base size. Spans are read from properties on first
 * use and cached, and 0 means not yet read. ExpandToFitBpd and SetExtraBpdBefore store extra size,
 * which recalcOwnBPDAfterLockCheck adds back each time the size is recomputed. getBorders paints
 * borders whole, or once per covered column when the border set is suppressed.
 */
using System;

using torbera;

internal class TableCell : ReferenceAreaBlock, System.ICloneable, IPositioned, IWriterProvider
{

    /// <summary>
    /// Added to blockSize and blockEndPosition on each recalculation when the orientation matches
    /// the parent's.
    /// </summary>
    private int extraBpdBefore;

    /// <summary>
    /// Bit 1 is written by SetFlagOne and read by getAncestorRegion. Bit 2 is written by
    /// setBorderSuppressed and read by getAncestorSpan. Bit 4 is written by SetAtPageTop and read
    /// by IsAtPageTop. Bits 8 and 16 have setters but no getter in this class.
    /// </summary>
    private byte flags;

    /// <summary>
    /// Growth recorded by ExpandToFitBpd; ResetExtraBpdExpansion sets it back to 0.
    /// </summary>
    private int extraBpdExpansion;

    /// <summary>
    /// 0 means the span has not yet been read from properties; rowSpan follows the same rule.
    /// </summary>
    private short columnSpan;

    private short rowSpan;

    private short columnIndex;

    public TableCell(PdfWriter rc) : base(rc)
    {
    }

    public override Object Clone()
    {
        return (TableCell)base.Clone();
    }

    /// <summary>
    /// Copies flags, spans and column index but not the extra sizes; a null argument is ignored.
    /// </summary>
    public void CopyCellFlags(TableCell tc)
    {
        if (null == tc)
        {
            return;
        }
        this.flags = tc.flags;
        this.columnSpan = tc.columnSpan;
        this.rowSpan = tc.rowSpan;
        this.columnIndex = tc.columnIndex;
    }

    public bool IsAtPageTop()
    {
        return ((this.flags & 4) != 0);
    }

    public bool getAncestorSpan()
    {
        return ((this.flags & 2) != 0);
    }

    /// <summary>
    /// Sets a bit with OR. It clears with XOR only when the bit is set, because XOR on a clear bit
    /// would set it. Example: flags 6 cleared with mask 2 gives 4.
    /// </summary>
    private void SetFlag(byte mask, bool a)
    {
        if (a)
        {
            this.flags = (byte)(this.flags | mask);
            return;
        }
        if ((this.flags & mask) != 0)
        {
            this.flags = (byte)(this.flags ^ mask);
        }
    }

    public bool getAncestorRegion()
    {
        return ((this.flags & 1) != 0);
    }

    public void setBorderSuppressed(bool ec)
    {
        this.SetFlag(2, ec);
    }

    public void SetAtPageTop(bool to)
    {
        this.SetFlag(4, to);
    }

    public void SetFlagOne(bool ec)
    {
        this.SetFlag(1, ec);
    }

    public void SetFlagEight(bool ar)
    {
        this.SetFlag(8, ar);
    }

    public void SetFlagSixteen(bool ls)
    {
        this.SetFlag(16, ls);
    }

    /// <summary>
    /// Grows the cell up to limit, along blockSize when the orientation matches op and along
    /// startOffset otherwise. Example: blockSize 40 and limit 55 add 15 to blockSize and
    /// blockEndPosition and record 15. A limit at or below the current size changes nothing and
    /// keeps the earlier extraBpdExpansion. Cells with a space or width override are never
    /// expanded.
    /// </summary>
    public void ExpandToFitBpd(Orientation op, int limit)
    {
        if (hasSpaceOrWidthOverride())
        {
            return;
        }
        if (!ReferenceOrientationHelper.AreOrientationsDifferent(op, this.absoluteOrientation))
        {
            int d = limit - this.blockSize;
            if (d > 0)
            {
                this.extraBpdExpansion = d;
                this.blockSize += d;
                this.blockEndPosition += d;
            }
        }
        else
        {
            int d = limit - this.startOffset;
            if (d > 0)
            {
                this.extraBpdExpansion = d;
                this.startOffset += d;
                this.inlineEndPosition += d;
            }
        }
    }

    /// <summary>
    /// Reads property 207 on the first call and raises it to at least 1, so 0 or a negative value
    /// becomes 1. Because the cached value is then non-zero, the property is not read again.
    /// </summary>
    public short GetColumnSpan()
    {
        if (this.columnSpan == 0)
        {
            this.columnSpan = this.getProperty(207).getShort();
            this.columnSpan = System.Math.Max((short)1, this.columnSpan);
        }
        return this.columnSpan;
    }

    /// <summary>
    /// From a TableCell source it copies extraBpdBefore, flags, spans and index, and gives the head
    /// a cloned border set; extraBpdExpansion is not copied.
    /// </summary>
    protected override void initialiseHead(FormattingObject source)
    {
        base.initialiseHead(source);
        if (source is TableCell)
        {
            TableCell other = (TableCell)source;
            this.extraBpdBefore = other.extraBpdBefore;
            this.flags = other.flags;
            this.columnSpan = other.columnSpan;
            this.columnIndex = other.columnIndex;
            this.rowSpan = other.rowSpan;
            if (null != other.borderSet)
            {
                this.borderSet = (ConditionalBorder)other.borderSet.Clone();
            }
        }
    }

    /// <summary>
    /// Same caching as GetColumnSpan, using property 209.
    /// </summary>
    public short GetRowSpan()
    {
        if (this.rowSpan == 0)
        {
            this.rowSpan = this.getProperty(209).getShort();
            this.rowSpan = System.Math.Max((short)1, this.rowSpan);
        }
        return this.rowSpan;
    }

    /// <summary>
    /// Sets 1, not 0, so GetRowSpan does not read the property again and UpdateRowSpans no longer
    /// treats the cell as spanning.
    /// </summary>
    public void ClearRowSpan()
    {
        this.rowSpan = 1;
    }

    public override bool isReferenceArea()
    {
        return true;
    }

    public short GetColumnIndex()
    {
        return this.columnIndex;
    }

    public void SetColumnIndex(short value)
    {
        this.columnIndex = value;
    }

    /// <summary>
    /// When there is no parent, or the orientation matches the parent's, it recomputes the base
    /// size and adds both extras to blockSize and blockEndPosition. For example, base 30 with
    /// before 5 and expansion 10 gives 45. Otherwise the size is left as it was. PrepareRows runs
    /// in both cases.
    /// </summary>
    public override void recalcOwnBPDAfterLockCheck(PdfWriter rc)
    {
        bool ro = true;
        FormattingObject ol = this.getParent();
        if (ol != null)
        {
            if (ReferenceOrientationHelper.AreOrientationsDifferent(ol.absoluteOrientation, this.absoluteOrientation))
            {
                ro = false;
            }
        }
        if (ro)
        {
            base.recalcOwnBPDAfterLockCheck(rc);
            this.blockSize += this.extraBpdBefore;
            this.blockEndPosition += this.extraBpdBefore;
            this.blockSize += this.extraBpdExpansion;
            this.blockEndPosition += this.extraBpdExpansion;
        }
        PrepareRows(rc);
    }

    public override String getBlockDescriptionForErrorMessages()
    {
        return "table-cell";
    }

    /// <summary>
    /// Inclusive: index 2 with span 3 gives 4.
    /// </summary>
    public short GetLastColumnIndex()
    {
        return (short)(this.columnIndex + this.GetColumnSpan() - 1);
    }

    /// <summary>
    /// Inclusive range test over the columns from columnIndex to GetLastColumnIndex.
    /// </summary>
    public bool CoversColumn(int rij)
    {
        int minrij = this.columnIndex;
        int maxrij = this.GetLastColumnIndex();
        return rij >= minrij && rij <= maxrij;
    }

    public void SetExtraBpdBefore(int b)
    {
        this.extraBpdBefore = b;
    }

    public int GetExtraBpdBefore()
    {
        return this.extraBpdBefore;
    }

    public override void initialiseBorderSet()
    {
        this.borderSet = new BorderCollection();
    }

    /// <summary>
    /// Paints whole borders unless the border set is suppressed. When suppressed, it paints once
    /// per covered column and marks the first and last of them. The background is painted in every
    /// case, and nothing is painted for borders when the set has none.
    /// </summary>
    public override void getBorders(PdfWriter rc, LayoutBlock quiv, VisitableList putBackgroundImagesHere, bool backgroundOnly)
    {
        BorderPainter bc = rc.PaintPath(this, this, this.layoutTraits, quiv);
        BackgroundPainter b = rc.PaintShape(this, this, this.layoutTraits, quiv, putBackgroundImagesHere);
        if (this.borderSet.hasAny())
        {
            if (!this.borderSet.IsSuppressed())
            {
                bc.PaintBorders(rc, this, backgroundOnly);
            }
            else
            {
                int band = this.GetColumnIndex();
                int last = this.GetLastColumnIndex();
                bool first = false;
                bool lst = false;
                for (int c = band; c <= last; ++c)
                {
                    first = (c == band);
                    lst = (c == last);
                    bc.PaintBorders(rc, this, backgroundOnly, c, first, lst);
                }
            }
        }
        b.paintBackground(rc, this, backgroundOnly);
    }

    /// <summary>
    /// Unsuppresses the border set and then applies it again.
    /// </summary>
    public void ClearBorderState()
    {
        this.borderSet.SetSuppressed(false);
        this.applyBorderSet();
    }

    public override IObjectWriter getWriter()
    {
        return ColorInheritWriter.Instance();
    }

    public void ResetExtraBpdExpansion()
    {
        this.extraBpdExpansion = 0;
    }
}

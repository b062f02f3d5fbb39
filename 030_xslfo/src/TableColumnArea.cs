/*
 * Stores one table column's index and width and paints its borders and background. When the
 * column's colour property 27 is transparent and its parent is a TableBlock with a non-transparent
 * value, that value is copied onto the column before painting.
 */
using System;

using torbera;

internal class TableColumnArea : FormattingObject, System.ICloneable, IBordered
{

    private int columnWidth;

    private int columnIndex;

    public TableColumnArea(PdfWriter rc) : base(rc)
    {
    }

    public override Object Clone()
    {
        return base.Clone();
    }

    public int GetColumnIndex()
    {
        return this.columnIndex;
    }

    public void SetColumnIndex(int b)
    {
        this.columnIndex = b;
    }

    /// <summary>
    /// A column's block size is not recalculated here.
    /// </summary>
    public override void recalcOwnBPDAfterLockCheck(PdfWriter rc)
    {
    }

    public override bool isReferenceArea()
    {
        return true;
    }

    public void getBorders(PdfWriter rc, LayoutBlock quiv, VisitableList putBackgroundImagesHere, bool backgroundOnly)
    {
        ColorValue b = this.getProperty(27).getColor(this);
        if (b.IsTransparent())
        {
            FormattingObject rem = (FormattingObject)this.getParent();
            if (rem is TableBlock)
            {
                TableBlock ltm = (TableBlock)rem;
                b = ltm.getProperty(27).getColor(ltm);
                if (!b.IsTransparent())
                {
                    this.setColorProperty(27, b);
                }
            }
        }
        BorderPainter bc = rc.PaintPath(this, this, this.layoutTraits, quiv);
        BackgroundPainter pag = rc.PaintShape(this, this, this.layoutTraits, quiv, putBackgroundImagesHere);
        // Borders are always painted with the background-only argument true, whatever the caller
        // passed.
        bc.PaintBorders(rc, this, true);
        pag.paintBackground(rc, this, backgroundOnly);
    }

    public override void dumpPosition()
    {
    }

    public void SetColumnWidth(int b)
    {
        this.columnWidth = b;
    }

    public int GetColumnWidth()
    {
        return this.columnWidth;
    }
}

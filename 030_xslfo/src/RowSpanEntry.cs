/*
 * Describes one cell whose row span reaches later rows: its column range and how many rows remain.
 */
using System;

using torbera;

internal class RowSpanEntry : System.ICloneable
{

    public TableCell Cell;

    public short firstColumn;

    public short lastColumn;

    public short remainingRows;

    public Object Clone()
    {
        return base.MemberwiseClone();
    }
}

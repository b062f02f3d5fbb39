/*
 * Table header section; all of its behaviour comes from TableHeaderOrFooter.
 */
using System;

using torbera;

internal class TableHeader : TableHeaderOrFooter, System.ICloneable
{
    public TableHeader(PdfWriter rc) : base(rc)
    {
    }
}

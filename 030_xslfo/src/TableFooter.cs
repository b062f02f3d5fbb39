/*
 * Table footer section; all of its behaviour comes from TableHeaderOrFooter.
 */
using System;

using torbera;

internal class TableFooter : TableHeaderOrFooter, System.ICloneable
{
    public TableFooter(PdfWriter rc) : base(rc)
    {
    }
}

/*
 * Composite block for a table caption; it only adds the name that error messages use.
 */
using System;

class TableCaptionBlock : CompositeBlock
{
    public TableCaptionBlock(PdfWriter rc):base(rc)
    {
    }
    public override String getBlockDescriptionForErrorMessages()
    {
        return "table-caption";
    }
}

/*
 * A TextRun that always reports it must be rendered and is never white space, while taking its
 * writer unchanged from TextRun.
 */
using xslfo.datatypes;
using xslfo.texts;
using xslfo.expr;

using qc = torbera.rm.sequences;
using xl = torbera.logging;
using xe = torbera.exceptions;

using xp = torbera.pool;

// used to wrap inlines that are not breakable
internal class DynamicInlineBox : TextRun, IWriterProvider
{
    public DynamicInlineBox(PdfWriter rc, float fs, Page page) : base(rc, fs, page)
    {
    }
    public override bool mustBeRendered()
    {
        return true;
    }
    public override IObjectWriter getWriter()
    {
        return base.getWriter();
    }
    public override bool isWhiteSpace()
    {
        return false;
    }
}

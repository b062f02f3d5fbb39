using xslfo.datatypes;
using xslfo.texts;
using xslfo.expr;
using xconv = xslfo.conversion;
using xralms = torbera.rm.sequences;
using xc = xslfo.collections;
using xl = torbera.logging;
using xe = torbera.exceptions;

using xp = torbera.pool;
using xslfo;

//=============================================================
// basically used for footnotes as this is a portion the page that
// is not supposed to be re-flowed.
//

internal class InstreamArea : TextRun, IWriterProvider
{
    private int footnoteNumber;
    public InstreamArea(PdfWriter rc, float fs, Page page, int footnoteNumber) : base(rc, fs, page)
    {
        this.footnoteNumber = footnoteNumber;
    }
    public override bool isWhiteSpace()
    {
        return false;
    }
    /// <summary>
    /// Returns the footnote number given at construction.
    /// </summary>
    public int GetFootnoteNumber()
    {
        return footnoteNumber;
    }
    public override bool mustBeRendered()
    {
        return true;
    }
    /// <summary>
    /// With no characters, the block writer is used instead of whatever the base class supplies.
    /// </summary>
    public override IObjectWriter getWriter()
    {
        if (GetCharacterCount() == 0)
        {
            return BlockWriterProvider.Instance();
        }
        return base.getWriter();
    }
}

/// <summary>
/// Which inline formatter breaks a block's text into lines: right-to-left text goes through the
/// one that reorders bidirectional runs, unless the user agent turns that off.
/// </summary>
internal partial class PdfWriter
{
    public IInlineFormattable GetInlineFormatter(FormattingObject block)
    {
        if (block != null && block.isRightToLeft && !GetUserAgent().DisableBIDI)
        {
            return inlineFormatter;
        }
        return inlineBuilder;
    }
}

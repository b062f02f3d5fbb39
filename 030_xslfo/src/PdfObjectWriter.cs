/// <summary>
/// Base of the writers that a PdfWriter keeps for each kind of PDF object; each is bound to the
/// writer that owns it.
/// </summary>
internal abstract class PdfObjectWriter
{
    private readonly PdfWriter writer;

    protected PdfObjectWriter(PdfWriter writer)
    {
        this.writer = writer;
    }

    public PdfWriter GetWriter()
    {
        return writer;
    }
}

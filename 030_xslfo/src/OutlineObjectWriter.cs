/// <summary>
/// The writer of a document's outline (bookmark) entries.
/// </summary>
internal class OutlineObjectWriter : PdfObjectWriter
{
    public OutlineObjectWriter(PdfWriter writer) : base(writer)
    {
    }
}

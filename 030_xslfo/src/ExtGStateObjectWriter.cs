/// <summary>
/// The writer of a document's graphics state parameter dictionaries.
/// </summary>
internal class ExtGStateObjectWriter : PdfObjectWriter
{
    public ExtGStateObjectWriter(PdfWriter writer) : base(writer)
    {
    }
}

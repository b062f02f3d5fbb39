/// <summary>
/// The writer of a document's link annotations.
/// </summary>
internal class LinkObjectWriter : PdfObjectWriter
{
    public LinkObjectWriter(PdfWriter writer) : base(writer)
    {
    }
}

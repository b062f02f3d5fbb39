/// <summary>
/// The writer of a document's page objects.
/// </summary>
internal class PageObjectWriter : PdfObjectWriter
{
    public PageObjectWriter(PdfWriter writer) : base(writer)
    {
    }
}

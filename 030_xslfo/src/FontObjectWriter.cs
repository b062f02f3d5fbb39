/// <summary>
/// The writer of a document's font dictionaries.
/// </summary>
internal class FontObjectWriter : PdfObjectWriter
{
    public FontObjectWriter(PdfWriter writer) : base(writer)
    {
    }
}

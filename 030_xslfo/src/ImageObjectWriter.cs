/// <summary>
/// The writer of a document's image XObjects.
/// </summary>
internal class ImageObjectWriter : PdfObjectWriter
{
    public ImageObjectWriter(PdfWriter writer) : base(writer)
    {
    }
}

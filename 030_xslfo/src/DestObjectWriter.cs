/// <summary>
/// The writer of a document's named destinations.
/// </summary>
internal class DestObjectWriter : PdfObjectWriter
{
    public DestObjectWriter(PdfWriter writer) : base(writer)
    {
    }
}

/// <summary>
/// The writer of a document's colour spaces.
/// </summary>
internal class ColorObjectWriter : PdfObjectWriter
{
    public ColorObjectWriter(PdfWriter writer) : base(writer)
    {
    }
}

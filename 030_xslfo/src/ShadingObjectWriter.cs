/// <summary>
/// The writer of a document's shadings.
/// </summary>
internal class ShadingObjectWriter : PdfObjectWriter
{
    public ShadingObjectWriter(PdfWriter writer) : base(writer)
    {
    }
}

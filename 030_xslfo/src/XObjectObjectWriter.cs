/// <summary>
/// The writer of a document's form XObjects.
/// </summary>
internal class XObjectObjectWriter : PdfObjectWriter
{
    public XObjectObjectWriter(PdfWriter writer) : base(writer)
    {
    }
}

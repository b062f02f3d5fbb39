/// <summary>
/// The writer of a document's annotations.
/// </summary>
internal class AnnotObjectWriter : PdfObjectWriter
{
    public AnnotObjectWriter(PdfWriter writer) : base(writer)
    {
    }
}

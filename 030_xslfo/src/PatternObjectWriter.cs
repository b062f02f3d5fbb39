/// <summary>
/// The writer of a document's patterns.
/// </summary>
internal class PatternObjectWriter : PdfObjectWriter
{
    public PatternObjectWriter(PdfWriter writer) : base(writer)
    {
    }
}

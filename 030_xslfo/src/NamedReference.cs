/// <summary>
/// Writes a reference to a fixed name into a PDF content stream at a settable x/y offset, by
/// passing a PdfName of that name to WriteDocumentContent.
/// </summary>
internal class NamedReference : IPdfStreamWritable {
    private string referenceName;
    private int offsetX;
    private int offsetY;
    public NamedReference(string name) {
        referenceName = name;
    }
    public void SetOffsetX(int a) {
        offsetX = a;
    }
    public void SetOffsetY(int a) {
        offsetY = a;
    }
    public void writeAsPDF(PdfWriter rc, PdfContentWriter pts) {
        pts.WriteDocumentContent(rc, new PdfName(referenceName), offsetX, offsetY);
    }
    public string GetReferenceName() {
        return referenceName;
    }
}

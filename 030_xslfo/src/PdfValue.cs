/// <summary>
/// Abstract base for values that write themselves as PDF, optionally remembering the indirect
/// object that contains them.
/// </summary>
internal abstract class PdfValue : IPdfWritable {
    private PdfIndirectObject container;
    public abstract void writeAsPDF(PdfWriter rc);
    protected PdfValue() {
    }
    protected PdfValue(PdfIndirectObject container) {
        this.container = container;
    }
    protected PdfIndirectObject GetContainer() {
        return container;
    }
}

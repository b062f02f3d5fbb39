/// <summary>
/// Writes a PDF indirect reference as the number followed by 0 R. The number is copied at
/// construction, so a null object gives 0 and later renumbering is not seen.
/// </summary>
internal class PdfObjectReference : PdfValue {

    private int objectNumber;

    public PdfObjectReference(PdfIndirectObject obj){
        if (obj != null) {
            this.objectNumber = obj.getNumber();
        }
    }
    public PdfObjectReference(int objectNumber) {
        this.objectNumber = objectNumber;
    }

    public override void writeAsPDF(PdfWriter rc){
        rc.WriteInt(this.objectNumber);
        rc.WriteString(" 0 R");
    }
}

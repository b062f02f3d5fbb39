/// <summary>
/// Writes the held object by asking it for its reference through getReference; a null object writes
/// nothing.
/// </summary>
internal class PdfIndirectRef : PdfValue {

    private IReferenceable contained;

    public PdfIndirectRef(IReferenceable contained) {
        this.contained = contained;
    }

    public override void writeAsPDF(PdfWriter rc) {
        if (this.contained != null) {
           this.contained.getReference(rc);
        }
    }
}

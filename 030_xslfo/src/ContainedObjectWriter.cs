/*
 * Writes a held PdfObjectHolder in place by calling its WriteObject; with a null holder nothing is
 * written.
 */
using torbera.font;
using xslfo.collections;

internal class ContainedObjectWriter : PdfValue {

    private PdfObjectHolder contained;

    public ContainedObjectWriter(PdfObjectHolder contained) {
        this.contained = contained;
    }

    public override void writeAsPDF(PdfWriter rc) {
        if (this.contained != null) {
            this.contained.WriteObject(rc);
        }
    }
}

/// <summary>
/// A text run that always reports itself as a line break.
/// </summary>
internal class JustifiableSpace : TextRun {
    public JustifiableSpace(PdfWriter rc, float fontSize, Page page) :
        base(rc, fontSize, page) {
    }

    public override bool isLineBreak() {
        return true;
    }
}

/// <summary>
/// A formatting object that adds nothing to its base beyond passing the PDF writer to it.
/// </summary>
internal class DestinationElement : FormattingObject {
    public DestinationElement(PdfWriter rc) : base(rc) {
    }
}

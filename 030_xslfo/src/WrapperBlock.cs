/// <summary>
/// A PlaceholderTextNode subclass adding only a constructor that forwards the writer.
/// </summary>
internal class WrapperBlock : PlaceholderTextNode {
    public WrapperBlock(PdfWriter rc)
        : base(rc) {
    }
}

/// <summary>
/// Block area for a list item body, not accepting text directly.
/// </summary>
internal class ListItemBodyArea : NonTextCompositeBlock {
  public ListItemBodyArea(PdfWriter rc) : base(rc) {
  }

  public override bool isTextDestination() {
    return false;
  }
}

/// <summary>
/// Block area for a list item label, not accepting text directly.
/// </summary>
internal class ListItemLabelArea : NonTextCompositeBlock {
  public ListItemLabelArea(PdfWriter rc) : base(rc) {
  }

  public override bool isTextDestination() {
    return false;
  }
}

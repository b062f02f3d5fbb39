/// <summary>
/// Builds a TableCaptionBlock and hands it to the nearest TableAndCaption ancestor as its caption,
/// returning false when there is none.
/// </summary>
internal class TableCaptionElement : BlockElementHandler {
  protected override BlockBox makeBlock(XmlContext context) {
    return new TableCaptionBlock(context.Renderer);
  }

  public override bool attachChildObjectToParent(XmlContext context, BlockBox block) {
    for(FormattingObject parent = block.getParent(); parent != null; parent = parent.getParent()) {
      if(parent is TableAndCaption) {
        ((TableAndCaption) parent).SetCaption((TableCaptionBlock) block);
        return true;
      }
    }
    return false;
  }
}

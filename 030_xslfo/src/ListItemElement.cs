/// <summary>
/// Builds a ListItem and adds it to the nearest BlockArea ancestor, returning false when there is
/// none.
/// </summary>
internal class ListItemElement : BlockElementHandler {
  protected override BlockBox makeBlock(XmlContext context) {
    return new ListItem(context.Renderer);
  }

  public override bool attachChildObjectToParent(XmlContext context, BlockBox block) {
    for(FormattingObject parent = block.getParent(); parent != null; parent = parent.getParent()) {
      if(parent is BlockArea) {
        ((BlockArea) parent).AddChild((ListItem) block);
        return true;
      }
    }
    return false;
  }
}

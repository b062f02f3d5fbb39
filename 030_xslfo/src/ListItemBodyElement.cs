/*
 * Handles list-item-body elements: creates a ListItemBodyArea, warns when property 86 is not
 * specified, and attaches the body to its nearest ListItem ancestor. A warning is logged when that
 * item has no label yet, but the body is still attached.
 */
using torbera.logging;

internal class ListItemBodyElement : BlockElementHandler {
  protected override void checkAttributesAndConfigure(BlockBox block) {
    if(!((FormattingObject) block).isPropertySpecified(86)) {
      Logger.getLogger().warning("fo:list-item-body at " + block.getSourceLocation() + " has no start-indent attribute, will overlap fo:list-item-label, usually start-indent='body-start()'");
    }
  }

  protected override BlockBox makeBlock(XmlContext context) {
    return new ListItemBodyArea(context.Renderer);
  }

  public override bool attachChildObjectToParent(XmlContext context, BlockBox block) {
    // Walks up from the parent; returns false when no ListItem ancestor exists, leaving the block
    // unattached.
    for(FormattingObject parent = block.getParent(); parent != null; parent = parent.getParent()) {
      if(parent is ListItem) {
        ListItem item = (ListItem) parent;
        if(item.GetLabel() == null) {
          Logger.getLogger().warning(context.GetLocationInfo() + " an fo:list-block should contain an fo:list-item-label before the fo:list-item-body, this is a warning only, output will still be correct");
        }
        item.SetBody((ListItemBodyArea) block);
        return true;
      }
    }
    return false;
  }
}

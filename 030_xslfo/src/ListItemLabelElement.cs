/*
 * Handles list-item-label elements: creates a ListItemLabelArea, warns when property 87 is not
 * specified, and attaches the label to its nearest ListItem ancestor.
 */
using torbera.logging;

internal class ListItemLabelElement : BlockElementHandler {
  protected override void checkAttributesAndConfigure(BlockBox block) {
    if(!((FormattingObject) block).isPropertySpecified(87)) {
      Logger.getLogger().warning("fo:list-item-label at " + block.getSourceLocation() + " has no end-indent attribute, will overlap fo:list-item-body, usually end-indent='label-end()'");
    }
  }

  protected override BlockBox makeBlock(XmlContext context) {
    return new ListItemLabelArea(context.Renderer);
  }

  public override bool attachChildObjectToParent(XmlContext context, BlockBox block) {
    FormattingObject parent = block.getParent();
    while(parent != null) {
      if(parent is ListItem) {
        ((ListItem) parent).SetLabel((ListItemLabelArea) block);
        return true;
      }
      // Passing a body area on the way up only warns; the search still continues to the ListItem
      // above it.
      if(parent is ListItemBodyArea) {
        Logger.getLogger().warning(context.GetLocationInfo() + " found an fo:list-item-label contained in an fo:list-item-body, fo:list-item-label should be child of fo:list-item");
      }
      parent = parent.getParent();
    }
    // No ListItem ancestor was found, so the label stays unattached.
    return false;
  }
}

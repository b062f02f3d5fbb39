/// <summary>
/// Builds a BlockArea for each list-block element.
/// </summary>
internal class ListBlockElement : BlockElementHandler {
  protected override BlockBox makeBlock(XmlContext context) {
    return new BlockArea(context.Renderer);
  }
}

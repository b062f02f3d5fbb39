/// <summary>
/// Builds a TableAndCaption block for each table-and-caption element.
/// </summary>
internal class TableAndCaptionElement : BlockElementHandler {
  protected override BlockBox makeBlock(XmlContext context) {
    return new TableAndCaption(context.Renderer);
  }
}

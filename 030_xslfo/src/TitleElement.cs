/*
 * Skips a title element by reading its whole subtree and marking the handler finished.
 */
using System.Xml;
using xslfo.collections;

internal class TitleElement : FoElementHandler {
  public override void start(XmlContext context, GenericMap attrs) {
    XmlReader reader = context.Reader;
    // The markup returned is discarded; reading it moves the reader past the element.
    reader.ReadOuterXml();
    context.Finished = true;
  }
}

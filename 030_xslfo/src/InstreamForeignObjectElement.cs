/*
 * Handles an fo:instream-foreign-object element whose single child is an svg element. start builds
 * an image area from the attributes, reads the svg subtree as text from the shared XmlReader and
 * loads it as an image through the writer under a generated name. Only when loading returns an
 * image is the area bound to it and appended as an inline. end looks at the current flow area and
 * calls GetPendingArea when that area is an image area.
 */
using System;
using System.Text;
using System.Xml;
using xslfo.collections;
using torbera.logging;

internal class InstreamForeignObjectElement : FoElementHandler {
  /// <summary>
  /// Shared by all instances and incremented once per element, so each inline image gets a distinct
  /// name within the process.
  /// </summary>
  private static long svgCounter;

  /// <summary>
  /// Advances past the element start and any whitespace; an svg child is read whole as outer XML,
  /// any other element is logged and nothing is read.
  /// </summary>
  private string readSvg(XmlReader reader) {
    StringBuilder svg = new StringBuilder();
    reader.Read();
    reader.MoveToContent();
    if(reader.NodeType == XmlNodeType.Element) {
      if("svg".Equals(reader.LocalName)) {
        svg.Append(reader.ReadOuterXml());
      } else {
        Logger.getLogger().severe("expected fo:instream-foreign-Object to contain <svg> as only child node");
      }
    }
    return svg.ToString();
  }

  public override void start(XmlContext context, GenericMap attrs) {
    ImageReferenceArea area = new ImageReferenceArea(context.Renderer);
    area.initialiseFromSource(attrs, context);
    FormattingObject block = context.SaxImpl.FindAncestorOfType(typeof(CompositeBlock));
    // Only a warning; the image is still processed.
    if(block == null) {
      Logger.getLogger().warning("found an fo:instream-foreign-Object not inside an fo:block");
    }
    // Stays -1 when the property is absent or getInteger throws.
    int propertyValue = -1;
    if(area.isPropertySpecified(268)) {
      try {
        propertyValue = area.getProperty(268).getInteger();
      } catch(Exception) {
      }
    }
    XmlReader reader = context.Reader;
    string svg = this.readSvg(reader);
    StringBuilder name = new StringBuilder();
    name.Append("inline-svg-").Append(svgCounter++);
    PdfWriter rc = context.PageHandler.getRC();
    string imageName = name.ToString();
    // The same generated name is used as the image's source name and key.
    LoadedImage image = rc.LoadImageFromData(imageName, svg, propertyValue);
    if(image != null) {
      area.SetImageSource(image);
      image.setSourceName(imageName);
      image.SetKey(imageName);
      context.SaxImpl.AppendInline((TextNode) area);
    }
  }

  public override void end(XmlContext context) {
    if(context.GetFlowArea() is ImageReferenceArea) {
      context.GetPendingArea();
    }
  }
}

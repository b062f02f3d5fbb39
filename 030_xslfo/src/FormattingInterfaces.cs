/*
 * Declares contracts that formatting, rendering and font code implement: PDF page and image
 * writers, a font provider that maps a formatting object to a font, visitors and visitable nodes,
 * child-block access used for space resolution and keeps, renderers, and a checksum accumulator.
 * Only signatures live here, so the interfaces share no state and set no call order of their own.
 */
using xslfo;
internal interface IPositioningHook {
    void beforePositioningChildBlocks(PdfWriter pc);
}
internal interface IInlineFormattable {
    void formatToInlineProgressionDimension(PdfWriter rc, int inlineProgressionDimension, BlockBox2 container);
}
internal interface IFontProvider {
    IFont getFont(FormattingObject source);
    void makeTTFont(string name, string filename, bool embed, bool unicode, string windowsName);
}
internal interface ISubPrioritized {
    int getSubPriority();
    int getSubSubPriority();
}
internal interface IMarkerContainer {
    void updateContainedMarkers(int logicalPageNo);
}
internal interface IPageWriter {
    void write(PdfPage page, TextRun obj);
}
internal interface IImageBlockWriter {
    void write(PdfPage page, LoadedImage image, InlineWordArea block);
}
/// <summary>
/// Callback set fed with element starts (attributes arrive as a GenericMap), character data,
/// element ends and a closing endDocument, each given the XmlContext of the running parse.
/// </summary>
internal interface IFoEventHandler {
    void startElement(XmlContext context, string localname, xslfo.collections.GenericMap attrs);
    void endElement(XmlContext context, string localname);
    void characters(XmlContext context, string chars);
    void endDocument();
}
internal interface ISizeMaker {
    TextRun CreateText(float fontSize, PdfWriter rc);
}
internal interface IBordered {
    /// <summary>
    /// The list argument collects background images separately from the layout block, and
    /// backgroundOnly asks for backgrounds without borders.
    /// </summary>
    void getBorders(PdfWriter rc, LayoutBlock append, VisitableList putBackgroundImagesHere, bool backgroundOnly);
    string getId();
}
internal interface IWriterProvider {
    IObjectWriter getWriter();
}
internal interface IVisitable {
    void accept(IVisitor visitor);
}
internal interface IObjectWriter {
    void write(PdfPage page, object obj);
}
internal interface ISpaceResolvable {
    BlockBox getLastChildForSpaceResolution();
    BlockBox getFirstChildForSpaceResolution();
    bool isYourFirstChild(BlockBox b);
}
internal interface IChildContainer {
    BlockBox getLastChild();
    BlockBox getFirstChild();
    BlockBox tearOffLastChildren();
    bool onlyOneChild();
    bool allChildrenHaveKeepWithNext();
    xslfo.properties.Property getProperty(short id);
}
internal interface IRenderer {
    RenderingWindow Window {
        get;
        set;
    }
    GraphicsNode GetRenderingNode(System.Xml.XmlElement node);
    IRenderer GetRenderer();
    void Render(DrawingNode node);
    System.IO.MemoryStream Render(RenderSource node);
    System.Drawing.Color getNextColor(GraphicsNode grNode);
}
internal interface IChildList {
    void AddChild(BlockBox block);
    BlockBox getLastChild();
    BlockBox getFirstChild();
}
/// <summary>
/// Running checksum: Update takes one value, a whole buffer, or len bytes starting at off; Reset
/// starts over and Value reads the current total.
/// </summary>
internal interface IChecksum {
    long Value {
        get;
    }
    void Reset();
    void Update(int bval);
    void Update(byte[] buffer);
    void Update(byte[] buf, int off, int len);
}
internal interface IHasChildren {
    bool hasAnyChildren();
}

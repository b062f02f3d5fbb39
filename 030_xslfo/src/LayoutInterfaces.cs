/// <summary>
/// Declares layout-side contracts: laying out into an XmlContext with a list that receives extra
/// output, marker page numbering, inline containers that add text and line feeds under whitespace
/// and linefeed treatment settings, dynamic content refresh, source-word geometry, and block-level
/// nodes that report sizes, keeps and whether they can split. It also holds a six-number transform
/// struct and a class of three shared hashtables.
/// </summary>
internal interface ILayoutable {
    void layout(XmlContext context, VisitableList extrasGoHere);
}
internal interface ILogicalPageMarkable {
    void setLogicalPageOnWhichMarkerOccurs(int pageNo);
}
internal interface IHorizontalContainer {
    VisitableList getHorizontalChildren();
}
/// <summary>
/// Six float components of a 2D affine transform; the struct has no methods, so callers apply it
/// themselves.
/// </summary>
internal struct AffineMatrix {
    public float ScaleX;
    public float SkewY;
    public float SkewX;
    public float ScaleY;
    public float OffsetX;
    public float OffsetY;
}
internal interface IInlineContainer {
    void prepend(TextNode inline);
    void append(TextNode inline);
    void addLineFeed(FormattingObject parent, char ch);
    void addText(TextNode inline, FormattingObject parent);
    bool getWhitespaceCollapse();
    bool isEmpty();
    WhitespaceTreatment getWhitespaceTreatment();
    LinefeedTreatment getLinefeedTreatment();
}
internal interface IDynamicContent {
    void setHasDynamicContent(bool arg);
    void updateDynamicContent(PdfWriter rc);
}
internal interface ISourceWord {
    float getSourceWordX();
    float getSourceWordY();
    float getSourceAreaWidthMps();
    float getSourceAreaHeightMps();
    float getCachedFontSize();
    float getBaselineShift();
    void disconnectSourceWordsFromParentPages();
}
/// <summary>
/// The fields have no initializer, so each stays null until some code assigns it; being static,
/// every caller shares the same tables.
/// </summary>
internal class StaticCaches {
    internal static System.Collections.Hashtable FontTable;
    internal static System.Collections.Hashtable ImageTable;
    internal static System.Collections.Hashtable TextTable;
}
internal interface IRenderable {
    string getUniqueName();
    void setNumber(int n);
    int getNumber();
    VisitableList render(PdfWriter rc);
    string getBaseFont();
}
internal interface INamed {
    string getName();
}
internal interface IDepthEstimable {
    int getEstimatedDepth();
}
/// <summary>
/// Block-level nodes also report an estimated depth through the inherited IDepthEstimable.
/// </summary>
internal interface IBlockLevelNode : IDepthEstimable {
    int getImpliedIPD();
    void getLengthOfLongestLineForTableAutoFormat(TextLengthInfo mc);
    int getBlockProgressionDimension();
    void setParent(FormattingObject parent);
    xslfo.properties.Property getProperty(short id);
    bool isAbsolutelyPositioned();
    bool keepWithNextOnPageOrColumn();
    bool keepWithNextWithinPage();
    bool canBeSplit(PageLayoutState context);
    void dumpPosition();
    void calculateTraitsRecursively(PdfWriter rc, Orientation orientationOfParent);
}

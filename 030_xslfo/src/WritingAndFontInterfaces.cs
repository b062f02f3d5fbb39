/// <summary>
/// Declares writing, font and paging contracts: objects that write themselves as PDF, directly or
/// into a content stream, font metrics with widths, kerning, ascender, descender and line
/// decoration sizes, a writable font with unique and Windows names, font subsetting, a
/// page-sequence renderer that starts, fills, saves and ends pages, and file-backed objects that
/// can free memory once written. It also defines an integer start and end pair.
/// </summary>
internal interface IPdfWritable {
    void writeAsPDF(PdfWriter rc);
}
internal interface ISplittable {
    bool canBeSplit(PageLayoutState context);
}
internal interface IFontSubset {
    int translate(int charCode);
    void subset(SequenceCounter on);
}
internal interface IReferenceable {
    void getReference(PdfWriter rc);
}
internal interface IWidthReducible {
    void reduceWidthTo(int mps, bool force);
}
/// <summary>
/// Two public ints with no checks, so nothing keeps Start at or below End.
/// </summary>
internal struct IntRange {
    public int Start;
    public int End;
}
internal interface IPositioned {
    int getX();
}
internal interface IFontMetrics {
    string getSourceFileName();
    bool getWritten();
    int getAscender();
    int getDescender();
    bool isBuiltIn();
    int getWidthOf(char ch, float size);
    string getUniqueName();
    int getKerningX(char c1, char c2);
    string getBaseFont();
    bool isUnicode();
    string getWindowsName();
    int getUnderlineThickness();
    int getUnderlinePosition();
    int getOverlineThickness();
    int getStrikeoutSize();
    int getStrikeoutPosition();
    int getSuperscriptOffset();
    int getSubscriptOffset();
    bool implementsSubscriptAndSuperscript();
}
/// <summary>
/// Adds the setters FontManager uses on a freshly loaded TrueType font to the read-only metrics.
/// </summary>
internal interface IFont : IFontMetrics {
    void setUniqueName(string s);
    void setWritten(bool b);
    void setWindowsName(string name);
}
internal interface ISourced {
    FormattingObject getSource();
}
internal interface IVisitor {
    void visit(FormattingObject target);
}
/// <summary>
/// initialise and terminate take the PdfWriter, while page-level calls take the XmlContext of the
/// parse.
/// </summary>
internal interface IPageSequenceRenderer {
    bool renderIfPageIsFull(XmlContext context);
    void saveCurrentPage(XmlContext context);
    void initialiseNewPage(XmlContext context, object obj);
    void addBlock(XmlContext context, BlockBox block, bool addingPendingContent);
    void initialise(PdfWriter rc);
    void terminate(PdfWriter rc);
    void setCurrentRegionName(string name);
    PdfWriter getRC();
    void endOfPageSequence(XmlContext context, string forcePageCount, string initialPageNumberOfNextPageSequence);
    void outputStaticsOnPageWithNoFlows(XmlContext context);
    void setSAXImpl(AreaFactory fo);
    void setCurrentPageSequence(PageSequence ps);
    int getCurrentPageNumber();
    PageSequence getCurrentPageSequence();
    XmlContext getXMLContext();
}
internal interface IRenderingSession {
    void setBaseURI_XML(string value);
    void setBaseURI_XSL(string value);
    int getPageCount();
    xslfo.DocumentUserAgent getUserAgent();
    void ForcePDFVersion(string value);
}
internal interface IFontMaker {
    TextRun make(float fontSize, PdfWriter rc);
}
internal interface IPdfStreamWritable {
    void writeAsPDF(PdfWriter rc, PdfContentWriter s);
}
internal interface IPrioritized {
    int getPriority();
}
internal interface IImageObjectProvider {
    ImageXObject getImageXObject();
}
internal interface IImageFormProvider {
    PdfPageObject3 getImageFormXObject();
}
internal interface IFontCollector {
    void getFonts(PdfWriter rc, xslfo.collections.GenericMap putHere);
}
/// <summary>
/// freeSpace pairs with the written flag, letting an object release memory once its content has
/// gone to the file.
/// </summary>
internal interface IFileBacked {
    bool hasBeenWrittenToFile();
    void setWrittenToFile(bool b);
    void freeSpace();
}
/// <summary>
/// setPlaceHolder takes a PdfObjectHolder, whose WriteObject emits an object-number reference.
/// </summary>
internal interface IPlaceholder {
    string getName();
    bool isEmpty();
    void setPlaceHolder(PdfObjectHolder obj);
}
internal interface ICommittable {
    void finalCommit();
}

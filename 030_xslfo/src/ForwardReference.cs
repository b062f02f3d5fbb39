/// <summary>
/// Writes a document reference into a PDF content stream at a stored x/y offset. It passes the name
/// when no placeholder is attached, and the placeholder's content once one is. isEmpty reports
/// whether that placeholder is still missing.
/// </summary>
internal class ForwardReference : IPrioritized, IPdfStreamWritable, IPlaceholder {
    private int priority;
    private PdfObjectHolder placeholder;
    private string name;
    private FormattingObject target;
    private int offsetX;
    private int offsetY;
    public ForwardReference() {
    }
    public ForwardReference(string name) {
        this.name = name;
    }
    public void SetOffsetX(int a) {
        offsetX = a;
    }
    public void SetOffsetY(int a) {
        offsetY = a;
    }
    public void writeAsPDF(PdfWriter rc, PdfContentWriter pts) {
        PdfName a = new PdfName(name);
        if (placeholder != null) {
            a = placeholder.GetContent();
        }
        pts.WriteDocumentContent(rc, a, offsetX, offsetY);
    }
    public void SetTarget(FormattingObject a) {
        target = a;
    }
    public string getName() {
        // The name field is not used here: the method logs a warning and returns an empty string.
        torbera.logging.Logger.getLogger().warning("Forward reference Object has no name");
        return "";
    }
    public bool isEmpty() {
        return placeholder == null;
    }
    public void setPlaceHolder(PdfObjectHolder obj) {
        placeholder = obj;
    }
    public PdfObjectHolder GetPlaceholder() {
        return placeholder;
    }
    public int getPriority() {
        // An unset priority of 0 is reported as 100, so SetPriority(0) also yields 100.
        if (priority == 0) {
            return 100;
        }
        return priority;
    }
    public void SetPriority(int a) {
        priority = a;
    }
}

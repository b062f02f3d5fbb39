/// <summary>
/// Carries the parse state shared during formatting: the current XmlReader, a stack of suspended
/// readers, and links to the area factory, page handler, writer and event sink, plus page offset,
/// depth and a finished flag. Most flow and inline calls go straight to SaxImpl, which must be set
/// before they are used. Readers nest: PushReader or PushReaderFromString suspends the current
/// reader and PopReader resumes it, so calls must pair up. The same file declares the exceptions
/// raised by formatting, image decoding and property access.
/// </summary>
internal class XmlContext {
    public int PageOffset;
    public int Depth;
    /// <summary>
    /// Built once in the constructor with the "fo" prefix bound, and reused for every fragment
    /// parsed from a string.
    /// </summary>
    private System.Xml.XmlParserContext parserContext;
    public System.Xml.XmlReader Reader;
    public AreaFactory SaxImpl;
    public IPageSequenceRenderer PageHandler;
    public PdfWriter Renderer;
    public AreaBuilder FoEventSink;
    public bool Finished;
    public XslDocumentRenderer Ancestors;
    /// <summary>
    /// Holds suspended readers; a null Reader is pushed like any other value.
    /// </summary>
    private System.Collections.Stack readerStack = new System.Collections.Stack();
    private System.Xml.NameTable nameTable = new System.Xml.NameTable();
    public XmlContext() {
        System.Xml.XmlNamespaceManager namespaces = new System.Xml.XmlNamespaceManager(nameTable);
        namespaces.AddNamespace("fo", "http://www.w3.org/1999/XSL/Format");
        parserContext = new System.Xml.XmlParserContext(nameTable, namespaces, null, System.Xml.XmlSpace.None);
    }
    public System.Xml.XmlParserContext GetParserContext() {
        return parserContext;
    }
    public IFoEventHandler GetSaxImpl() {
        return SaxImpl;
    }
    public FormattingObject GetFlowArea() {
        return SaxImpl.GetFlowArea();
    }
    public void SetFlowArea(FormattingObject area) {
        SaxImpl.SetFlowArea(area);
    }
    public FormattingObject GetPendingArea() {
        return SaxImpl.GetPendingArea();
    }
    public void SetInlineContainer(IInlineContainer container) {
        SaxImpl.SetInlineContainer(container);
    }
    public void ClearCurrent() {
        SaxImpl.ClearCurrent();
    }
    public IInlineContainer GetInlineContainer() {
        return SaxImpl.GetInlineContainer();
    }
    public string GetLocationInfo() {
        System.Text.StringBuilder location = new System.Text.StringBuilder();
        if (Reader != null && Reader is System.Xml.IXmlLineInfo) {
            System.Xml.IXmlLineInfo lineInfo = Reader as System.Xml.IXmlLineInfo;
            if (lineInfo.HasLineInfo()) {
                location.Append("line ").Append(lineInfo.LineNumber).Append(" pos ").Append(lineInfo.LinePosition);
            }
        }
        return location.ToString();
    }
    /// <summary>
    /// Adds PageOffset to the factory's own offset, so 40 plus an offset of 3 gives 43.
    /// </summary>
    public int GetCurrentOffset() {
        return SaxImpl.GetCurrentOffset() + PageOffset;
    }
    public string GetLocalName() {
        return Reader.LocalName;
    }
    public void SkipCurrent() {
        Reader.Skip();
    }
    /// <summary>
    /// The old reader, even a null one, is saved so PopReader can restore it.
    /// </summary>
    public void PushReader(System.Xml.XmlReader reader) {
        readerStack.Push(Reader);
        Reader = reader;
    }
    public void PushReaderFromString(string xml) {
        // The string is read as element content in the shared parser context, so fo: prefixes
        // resolve without a declaration; a null resolver keeps external references from being
        // fetched.
        System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(xml, System.Xml.XmlNodeType.Element, parserContext);
        reader.XmlResolver = null;
        this.PushReader(reader);
    }
    /// <summary>
    /// Does nothing on an empty stack, leaving the current reader in place.
    /// </summary>
    public void PopReader() {
        if (readerStack.Count > 0) {
            Reader = (System.Xml.XmlReader)readerStack.Pop();
        }
    }
}

namespace torbera.exceptions {
    [System.Serializable]
    public class TORBERAException : System.Exception {
        private System.Exception child;
        /// <summary>
        /// The message joins the wrapped exception's type name and message, such as "IOException
        /// disk full"; a null child raises NullReferenceException while building it.
        /// </summary>
        public TORBERAException(System.Exception child) : base(string.Concat(child.GetType().Name, " ", child.Message)) {
            this.child = child;
        }
        public TORBERAException(string s) : base(s) {
        }
        /// <summary>
        /// Virtual, and returns the same wrapped exception as getChild; the string constructor
        /// leaves it null.
        /// </summary>
        public virtual System.Exception getException() {
            return this.child;
        }
        public bool hasChild() {
            return this.child != null;
        }
        public System.Exception getChild() {
            return this.child;
        }
        /// <summary>
        /// Subclasses override this method, not Message, so Message keeps the plain text.
        /// </summary>
        public virtual string getMessage() {
            return base.Message;
        }
    }
    [System.Serializable]
    public class EvaluationExpiredException : System.Exception {
        public EvaluationExpiredException() {
        }
    }
    [System.Serializable]
    public class UpgradeRequiredException : System.Exception {
        public UpgradeRequiredException(string msg) : base(msg) {
        }
    }
    [System.Serializable]
    public class PaginationException : TORBERAException {
        public PaginationException(System.Exception child) : base(child) {
        }
        public PaginationException(string s) : base(s) {
        }
    }
    [System.Serializable]
    public class ImageFormatException : TORBERAException {
        private string fileName;
        public ImageFormatException(string fileName, string s) : base(s) {
            this.fileName = fileName;
        }
        /// <summary>
        /// The "File:" prefix appears only through this method and only when a file name was given.
        /// </summary>
        public override string getMessage() {
            if (this.fileName != null) {
                return "File:" + this.fileName + " " + base.getMessage();
            }
            return base.getMessage();
        }
    }
    [System.Serializable]
    public class PNGFormatException : ImageFormatException {
        public PNGFormatException(string fileName, string s) : base(fileName, s) {
        }
    }
    [System.Serializable]
    public class GIFFormatException : ImageFormatException {
        public GIFFormatException(string fileName, string s) : base(fileName, s) {
        }
        /// <summary>
        /// Passes a null file name, so getMessage adds no prefix.
        /// </summary>
        public GIFFormatException(string error) : base(null, error) {
        }
    }
    [System.Serializable]
    public class JPEGFormatException : ImageFormatException {
        public JPEGFormatException(string fileName, string s) : base(fileName, s) {
        }
        /// <summary>
        /// Passes a null file name, so getMessage adds no prefix.
        /// </summary>
        public JPEGFormatException(string error) : base(null, error) {
        }
    }
    [System.Serializable]
    public class BadPropertyAccessException : System.Exception {
        private System.Type calledOn;
        public BadPropertyAccessException(System.Type calledOn) : base("") {
            this.calledOn = calledOn;
        }
        /// <summary>
        /// Built on each read, ignoring the empty string given to the base; the type name is quoted
        /// only when calledOn is not null.
        /// </summary>
        public override string Message {
            get {
                System.Text.StringBuilder message = new System.Text.StringBuilder();
                message.Append("attempted to access sub-property of non-compound type ");
                if (this.calledOn != null) {
                    message.Append("\"").Append(this.calledOn.Name).Append("\"");
                }
                return message.ToString();
            }
        }
    }
}

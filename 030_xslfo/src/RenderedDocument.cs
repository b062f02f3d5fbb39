/*
 * Carries one XSL-FO document from input streams to PDF output. RenderedDocument holds the
 * per-document state: base URIs, the image cache, named objects, encryption and page-mode options,
 * the PDF version and the PdfWriter context built in its constructor. XslDocumentRenderer feeds
 * XML, or XSLT output, into an AreaBuilder, and the layout is emitted through that context.
 * BaseUriResolver resolves relative references against the collected XML base URIs first and the
 * XSL base second. The writer classes then walk the area tree: containers, rows and tables pass
 * their children on through ObjectWriters, and image writers add shared XObject placements to a
 * PdfPage.
 */
using xslfo;
/// <summary>
/// Base document that owns all shared rendering state. The writing context is created once in the
/// constructor, so a subclass's render and initialiseRenderer run against a context that already
/// has its page assembler and page sink.
/// </summary>
internal abstract class RenderedDocument : FormattingObject {
    private string pdfVersion;
    private xslfo.collections.GenericMap documentInfo;
    private xslfo.DocumentUserAgent userAgent;
    private int pageCount;
    private string outputFileName;
    private RenderingManager renderingManager;
    /// <summary>
    /// Ordered search list of base URIs. ResolveUri in BaseUriResolver tries them in insertion
    /// order, so entries added in the constructor take precedence over later ones.
    /// </summary>
    private VisitableList baseUris;
    private string baseUriXsl;
    /// <summary>
    /// Set by any explicit SetBaseUriXsl call. Once true, later non-explicit calls can no longer
    /// replace baseUriXsl.
    /// </summary>
    private bool baseUriXslFixed;
    private RenderStage renderStage;
    /// <summary>
    /// Keyed by BuildImageCacheKey, so the same image at two resolutions occupies two entries.
    /// </summary>
    private xslfo.collections.GenericMap imageCache;
    /// <summary>
    /// Maps a lowercased name back to the spelling it was registered with.
    /// </summary>
    private xslfo.collections.GenericMap lowerCaseNames;
    private FontResourceMap sessionState;
    private PageSize pageSize;
    private xslfo.collections.GenericMap namedObjects;
    private xslfo.collections.GenericMap annotations;
    private bool rendering;
    private xslfo.collections.GenericMap renderOptions;
    private IFontProvider resourcePool;
    private PageModeValue pageMode;
    public abstract void render();
    public IFontProvider GetResourcePool() {
        return resourcePool;
    }
    /// <summary>
    /// The parent is passed as null, so this object is the root of the formatting-object tree. The
    /// fields are filled first, and only then is a null manager rejected; pool is stored unchecked.
    /// </summary>
    public RenderedDocument(IFontProvider pool, RenderingManager manager) : base(null) {
        this.pdfVersion = "1.3";
        this.documentInfo = new xslfo.collections.GenericMap();
        this.userAgent = new xslfo.DocumentUserAgent();
        this.baseUris = new VisitableList();
        this.renderStage = RenderStage.Initial;
        this.imageCache = new xslfo.collections.GenericMap();
        this.lowerCaseNames = new xslfo.collections.GenericMap();
        this.sessionState = new FontResourceMap();
        this.pageSize = PageSize.A4;
        this.namedObjects = new xslfo.collections.GenericMap();
        if (manager == null) {
            throw new torbera.exceptions.TORBERAException("The designation manager cannot be null");
        }
        this.resourcePool = pool;
        // Must precede every following line, because they all reach the page assembler, user agent
        // and sink through context.
        this.context = manager.createAppropriateRenderingContext(this);
        this.renderingManager = manager;
        // Seeds property 64 from the user agent's default font family, so descendants have a value
        // to inherit.
        this.setSpecifiedProperty((short)64, this.context.GetUserAgent().DefaultFontFamily);
        // The assembler is initialised before the sink is attached. The sink is obtained from the
        // manager for this exact context.
        this.context.GetPageAssembler().initialise(this.context);
        this.context.SetPageSink(this.renderingManager.getDestination(this.context));
        xslfo.DocumentUserAgent agent = this.context.GetUserAgent();
        // The XML base from the user agent is added only when non-empty. It then sits ahead of the
        // current directory, which is always appended as the final fallback.
        if (!StringUtil.IsNullOrEmpty(agent.BaseURI_XML)) {
            this.baseUris.AddItem((object)agent.BaseURI_XML);
        }
        this.baseUris.AddItem((object)UriHelper.GetCurrentDirectoryPath());
        this.baseUriXsl = agent.BaseURI_XSL;
    }
    public PdfWriter GetRenderingContext() {
        return this.context;
    }
    public ResourceWriter GetPdfRenderingContext() {
        // Throws InvalidCastException if the context was created as a PdfWriter that is not a
        // ResourceWriter.
        return (ResourceWriter)this.context;
    }
    public void TerminateRenderer() {
        this.context.GetPageAssembler().terminate(this.context);
    }
    /// <summary>
    /// Lowercases the name so lookups ignore case. For example, ("Logo.PNG", 300) yields
    /// "logo.png-300dpi".
    /// </summary>
    private string BuildImageCacheKey(string name, int resolution) {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(name.ToLower()).Append("-").Append(resolution).Append("dpi");
        return stringBuilder.ToString();
    }
    public void CacheImage(LoadedImage image, int resolution) {
        // The key is built even when caching is disabled. In that case nothing is stored, so later
        // GetCachedImage calls do not find this image.
        string key = this.BuildImageCacheKey(image.GetKey(), resolution);
        if (!xslfo.RenderingDefaults.DisableImageCaching) {
            this.imageCache[(object)key] = (object)image;
        }
    }
    public LoadedImage GetCachedImage(string name, int resolution) {
        // Goes through the same key builder as CacheImage, so any capitalisation of the name finds
        // the same entry.
        return (LoadedImage)this.imageCache[(object)this.BuildImageCacheKey(name, resolution)];
    }
    public SequenceCounter GetPageSource() {
        return this.context.GetRenderOptions();
    }
    public void SetRenderOptions(xslfo.collections.GenericMap options) {
        this.renderOptions = options;
    }
    public xslfo.collections.GenericMap GetRenderOptions() {
        return this.renderOptions;
    }
    public void SetRendering(bool value) {
        this.rendering = value;
    }
    public bool IsRendering() {
        return this.rendering;
    }
    /// <summary>
    /// Any one trigger is enough: a deny option equal to exactly "true" (case-sensitive), or the
    /// mere presence of either password key. For example, {"deny-print":"TRUE"} alone does not
    /// encrypt.
    /// </summary>
    public void ApplyEncryption(xslfo.collections.GenericMap options) {
        bool encrypt = false;
        if ("true".Equals((object)options.getString("deny-print")))
            encrypt = true;
        else if ("true".Equals((object)options.getString("deny-extract")))
            encrypt = true;
        else if ("true".Equals((object)options.getString("deny-modify")))
            encrypt = true;
        else if (options.Contains((object)"user-password"))
            encrypt = true;
        else if (options.Contains((object)"owner-password"))
            encrypt = true;
        // With no trigger, the writer's encryption is left as it was. IsEncrypted then reflects
        // only an earlier ApplyEncryption call, if there was one.
        if (!encrypt)
            return;
        this.context.SetEncryption(new PdfEncryption(this, options));
    }
    public bool IsEncrypted() {
        return this.context.GetEncryption() != null;
    }
    public PdfEncryption GetEncryptionHandler() {
        return this.context.GetEncryption();
    }
    public void SetContext(PdfWriter writer) {
        this.context = writer;
    }
    public PdfWriter GetContext() {
        return this.context;
    }
    public xslfo.collections.GenericMap GetAnnotations() {
        // Created lazily, so a document that never asks for annotations has no map.
        if (this.annotations == null)
            this.annotations = new xslfo.collections.GenericMap();
        return this.annotations;
    }
    public void AddNamedObject(string name, object value) {
        // Empty and null names both throw. A null value is silently ignored, leaving any earlier
        // entry for that name in place.
        if (name == null || name.Length == 0)
            throw new torbera.exceptions.TORBERAException("addNamedObject: Object name cannot be null");
        if (value == null)
            return;
        this.namedObjects[(object)name] = value;
    }
    public xslfo.collections.GenericMap GetNamedObjects() {
        return this.namedObjects;
    }
    public FontResourceMap GetSessionState() {
        return this.sessionState;
    }
    public xslfo.collections.GenericMap GetLowerCaseNames() {
        return this.lowerCaseNames;
    }
    public void RegisterLowerCaseName(string name) {
        // Throws if name is null. Two names differing only in case share one key, and the later
        // spelling is the one kept.
        this.lowerCaseNames[(object)name.ToLower()] = (object)name;
    }
    public int GetPageCount() {
        return this.pageCount;
    }
    public void IncrementPageCount() {
        this.pageCount = this.pageCount + 1;
    }
    protected void SetResourcePool(IFontProvider pool) {
        this.resourcePool = pool;
    }
    public virtual void initialiseRenderer() {
    }
    public RenderStage GetRenderStage() {
        return this.renderStage;
    }
    /// <summary>
    /// The stage only moves forward from Initial to Complete here; nothing in this class moves it
    /// back.
    /// </summary>
    public void MarkRenderStageComplete() {
        this.renderStage = RenderStage.Complete;
    }
    public VisitableList GetBaseUris() {
        return this.baseUris;
    }
    public string GetBaseUriXsl() {
        return this.baseUriXsl;
    }
    public void SetOutputFileName(string fileName) {
        this.outputFileName = fileName;
    }
    public string GetOutputFileName() {
        return this.outputFileName;
    }
    /// <summary>
    /// Matching is exact and case-sensitive. An unrecognised or missing value leaves pageMode as it
    /// was, so {"page-mode":"Thumbs"} changes nothing.
    /// </summary>
    public void ApplyPageMode(xslfo.collections.GenericMap options) {
        string x = options.getString("page-mode");
        if ("none".Equals((object)x))
            this.pageMode = PageModeValue.None;
        else if ("bookmarks".Equals((object)x))
            this.pageMode = PageModeValue.Bookmarks;
        else if ("thumbs".Equals((object)x))
            this.pageMode = PageModeValue.Thumbs;
        else {
            if (!"fullscreen".Equals((object)x))
                return;
            this.pageMode = PageModeValue.FullScreen;
        }
    }
    public PageModeValue GetPageMode() {
        return this.pageMode;
    }
    public void AddDocumentInfo(string key, string value) {
        this.documentInfo.Add((object)key, (object)value);
    }
    public xslfo.collections.GenericMap GetDocumentInfoEntries() {
        return this.documentInfo;
    }
    /// <summary>
    /// An absolute path or URL is stored as given. A relative path is resolved and only its
    /// directory is stored, so "in/doc.xml" adds the directory that holds doc.xml.
    /// </summary>
    public void AddBaseUri(string uri) {
        if (uri == null)
            return;
        if (UriHelper.IsAbsoluteOrUrl(uri))
            this.AddBaseUriEntry(uri, true);
        else {
            string x = UriHelper.ResolvePath(uri);
            this.AddBaseUriEntry(UriHelper.GetDirectoryOf(x), true);
        }
    }
    /// <summary>
    /// Only absolute paths or URLs are accepted; a relative value is dropped without notice.
    /// Passing true marks the XSL base as fixed.
    /// </summary>
    public void AddBaseUriXsl(string uri) {
        if (uri == null)
            return;
        if (UriHelper.IsAbsoluteOrUrl(uri))
            this.SetBaseUriXsl(uri, true);
    }
    public void setBaseURI_XML(string value) {
        this.AddBaseUriEntry(value, true);
    }
    public void setBaseURI_XSL(string value) {
        this.SetBaseUriXsl(value, true);
    }
    public void AddBaseUriEntry(string uri, bool explicitlySet) {
        this.baseUris.AddItem((object)uri);
    }
    /// <summary>
    /// An explicit call sets the fixed flag even when uri is null. A later non-explicit call is
    /// then ignored, while explicit calls always overwrite.
    /// </summary>
    public void SetBaseUriXsl(string uri, bool explicitlySet) {
        if (explicitlySet)
            this.baseUriXslFixed = true;
        if (!explicitlySet && this.baseUriXslFixed || uri == null)
            return;
        // Relative paths are resolved first, and only the containing directory is kept. So an
        // explicit "xsl/main.xsl" stores the resolved directory of main.xsl.
        if (!UriHelper.IsAbsoluteOrUrl(uri))
            uri = UriHelper.ResolvePath(uri);
        this.baseUriXsl = UriHelper.GetDirectoryOf(uri);
    }
    public xslfo.DocumentUserAgent getUserAgent() {
        return this.userAgent;
    }
    /// <summary>
    /// Only the four listed strings are accepted. Anything else, such as "1.7", is logged as severe
    /// and the previous version, initially "1.3", is kept.
    /// </summary>
    public virtual void ForcePDFVersion(string value) {
        if ("1.3".Equals(value))
            this.pdfVersion = "1.3";
        else if ("1.4".Equals(value))
            this.pdfVersion = "1.4";
        else if ("1.5".Equals(value))
            this.pdfVersion = "1.5";
        else if ("1.6".Equals(value))
            this.pdfVersion = "1.6";
        else
            torbera.logging.Logger.getLogger().severe("cannot set PDF version to " + value);
    }
    public string GetPdfVersion() {
        return this.pdfVersion;
    }
}
/// <summary>
/// Concrete renderer that pulls XML or XSLT output through an AreaBuilder into the PdfWriter. It
/// also keeps page masters, attachments and named image bytes that the layout looks up during
/// rendering.
/// </summary>
internal class XslDocumentRenderer : RenderedDocument, IRenderingSession {
    private xslfo.collections.GenericMap namedImages = new xslfo.collections.GenericMap();
    private VisitableList attachments = new VisitableList();
    /// <summary>
    /// Written to by initialiseRenderer (BeginDocument) and render (endPDFFile), so those two calls
    /// bracket the document.
    /// </summary>
    protected PdfDocumentWriter pdfFile = new PdfDocumentWriter();
    private xslfo.collections.GenericMap pageMasters = new xslfo.collections.GenericMap();
    public XslDocumentRenderer()
        : base((IFontProvider)new FontManager(), (RenderingManager)new DefaultRenderingManager()) {
    }
    /// <summary>
    /// Called for an fo:color-profile named "cmyk": from then on the document is in its
    /// Complete render stage, in which page content is written with the CMYK colour operators.
    /// </summary>
    public void EnableCmyk() {
        MarkRenderStageComplete();
    }
    public XslDocumentRenderer(RenderingManager manager)
        : base((IFontProvider)new FontManager(), manager) {
    }
    /// <summary>
    /// A FileStream contributes its full file name, not the directory. Any other stream falls back
    /// to the "xml-file-name" string on the writer, whose directory is added instead. With neither,
    /// nothing is added.
    /// </summary>
    private void SetBaseUriFromXmlStream(System.IO.Stream xmlStream) {
        if (xmlStream == null)
            return;
        bool unnamedStream = true;
        if (xmlStream is System.IO.FileStream) {
            base.AddBaseUriEntry(((System.IO.FileStream)xmlStream).Name, false);
            unnamedStream = false;
        }
        if (!unnamedStream)
            return;
        PdfWriter writer = this.GetRenderingContext();
        if (writer == null)
            return;
        string fileName = writer.GetStringValue("xml-file-name");
        if (fileName == null)
            return;
        if (!UriHelper.IsAbsoluteOrUrl(fileName))
            fileName = UriHelper.ResolvePath(fileName);
        this.AddBaseUriEntry(UriHelper.GetDirectoryOf(fileName), false);
    }
    private void SetBaseUriXslFromStream(System.IO.Stream xslStream) {
        // Only FileStreams can supply a name. The call is non-explicit, so it loses to any base
        // already fixed through an explicit SetBaseUriXsl.
        if (xslStream == null || !(xslStream is System.IO.FileStream))
            return;
        this.SetBaseUriXsl(((System.IO.FileStream)xslStream).Name, false);
    }
    private void RenderXmlToStream(System.IO.Stream xmlStream, System.IO.Stream pdfStream, bool closeOutput) {
        this.SetBaseUriFromXmlStream(xmlStream);
        this.RenderInternal(xmlStream, (System.IO.Stream)null, pdfStream, closeOutput, (System.Collections.Hashtable)null);
    }
    /// <summary>
    /// Records the XML file name on the writer before rendering, so SetBaseUriFromXmlStream can use
    /// it. The using blocks dispose both files even when rendering throws.
    /// </summary>
    public void setCompoundProperty(string xmlFileName, string pdfFileName) {
        PdfWriter writer = this.GetRenderingContext();
        if (writer != null)
            writer.AddStringValue("xml-file-name", xmlFileName);
        this.AddBaseUri(xmlFileName);
        using (System.IO.Stream xmlStream = (System.IO.Stream)new System.IO.FileStream(xmlFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
            using (System.IO.Stream pdfStream = (System.IO.Stream)new System.IO.FileStream(pdfFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                this.RenderXmlToStream(xmlStream, pdfStream, true);
        }
    }
    public void RenderStreamsOnly(System.IO.Stream xmlStream, System.IO.Stream pdfStream, bool closeOutput) {
        this.RenderXmlToStream(xmlStream, pdfStream, closeOutput);
    }
    public void RenderToStreams(System.IO.Stream xmlStream, System.IO.Stream xslStream, System.IO.Stream pdfStream, bool closeOutput) {
        this.RenderInternal(xmlStream, xslStream, pdfStream, closeOutput, (System.Collections.Hashtable)null);
    }
    public void RenderToStreamsWithParams(System.IO.Stream xmlStream, System.IO.Stream xslStream, System.IO.Stream pdfStream, bool closeOutput, System.Collections.Hashtable parameters) {
        this.RenderInternal(xmlStream, xslStream, pdfStream, closeOutput, parameters);
    }
    internal void AddPageMaster(SimplePageMaster master) {
        // Simple masters and sequence masters share one name table. A duplicate name here throws,
        // while AddPageMasterBase only logs and keeps the first.
        if (this.pageMasters[(object)((PageMasterReferenceBase)master).GetMasterName()] != null)
            throw new torbera.exceptions.TORBERAException("attempted to add two Page Masters with same name");
        this.pageMasters[(object)((PageMasterReferenceBase)master).GetMasterName()] = (object)master;
    }
    internal void AddPageMasterBase(PageSequenceMaster master) {
        if (this.pageMasters[(object)master.GetMasterName()] != null) {
            torbera.logging.Logger.getLogger().severe("attempted to add two Page Masters with same name '" + master.GetMasterName() + "'");
        } else {
            this.pageMasters[(object)master.GetMasterName()] = (object)master;
        }
    }
    public override void render() {
        this.pdfFile.endPDFFile();
    }
    public override void initialiseRenderer() {
        this.pdfFile.BeginDocument(this.GetRenderingContext());
    }
    /// <summary>
    /// Hides the inherited GetResourcePool, which returns a different type. A call through a
    /// RenderedDocument reference still returns the IFontProvider, not pdfFile.
    /// </summary>
    public PdfDocumentWriter GetResourcePool() {
        return this.pdfFile;
    }
    public xslfo.collections.GenericMap GetPageMasters() {
        return this.pageMasters;
    }
    public void OutputStatics(XmlContext xmlContext) {
        this.GetRenderingContext().GetPageAssembler().outputStaticsOnPageWithNoFlows(xmlContext);
    }
    public void SetStaticPageLayout(XmlContext xmlContext, BlockBox block) {
        // A null block is ignored. Otherwise the block is queued and the queue is drained at once
        // against the given XML context.
        if (block == null)
            return;
        PdfWriter writer = this.GetRenderingContext();
        writer.EnqueueBlock(block);
        writer.RenderQueuedBlocks(xmlContext);
    }
    /// <summary>
    /// Resolves the base addresses first, then builds the area tree from the raw XML or from the
    /// XSLT output, runs the layout and terminates the writer. A failed transform is logged, the
    /// output stream is closed if requested, and the exception is rethrown to the caller.
    /// </summary>
    private void RenderInternal(System.IO.Stream xmlStream, System.IO.Stream xslStream, System.IO.Stream pdfStream, bool closeOutput, System.Collections.Hashtable parameters) {
        PdfWriter writer = this.GetRenderingContext();
        // The destination is attached before anything is built, so the writer has a target for all
        // output.
        writer.setDestinationStream(pdfStream);
        xslfo.DocumentUserAgent userAgent = writer.GetUserAgent();
        // Stream-derived bases are used only when the user agent supplied none. This keeps
        // explicitly configured bases ahead of file names.
        if (StringUtil.IsNullOrEmpty(userAgent.BaseURI_XML))
            this.SetBaseUriFromXmlStream(xmlStream);
        if (StringUtil.IsNullOrEmpty(userAgent.BaseURI_XSL))
            this.SetBaseUriXslFromStream(xslStream);
        AreaBuilder builder;
        if (xslStream == null) {
            builder = new AreaBuilder(this, xmlStream);
        } else {
            torbera.logging.Logger.getLogger().info("doing XSLT transform");
            try {
                System.Xml.XmlDocument xslDocument = new System.Xml.XmlDocument();
                System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                // With a null XmlResolver, neither document resolves external DTDs or entities
                // during Load.
                xslDocument.XmlResolver = null;
                xmlDocument.XmlResolver = null;
                System.Xml.Xsl.XslTransform xslTransform = new System.Xml.Xsl.XslTransform();
                System.Xml.Xsl.XsltArgumentList xsltArgumentList = new System.Xml.Xsl.XsltArgumentList();
                if (parameters != null && parameters.Count > 0) {
                    foreach (System.Collections.DictionaryEntry dictionaryEntry in parameters) {
                        torbera.logging.Logger.getLogger().info("[" + dictionaryEntry.Key + "]=[" + dictionaryEntry.Value + "]");
                        // Every parameter is added in the empty namespace. A key or value that is
                        // not a string throws InvalidCastException, which the catch below logs and
                        // rethrows.
                        xsltArgumentList.AddParam((string)dictionaryEntry.Key, "", (object)(string)dictionaryEntry.Value);
                    }
                }
                xslDocument.Load(xslStream);
                xmlDocument.Load(xmlStream);
                xslTransform.Load((System.Xml.XPath.IXPathNavigable)xslDocument);
                System.IO.Stream stm = (System.IO.Stream)new System.IO.MemoryStream();
                // The transform result is kept in memory and handed to the AreaBuilder in place of
                // the original XML stream.
                xslTransform.Transform((System.Xml.XPath.IXPathNavigable)xmlDocument, xsltArgumentList, stm);
                builder = new AreaBuilder(this, stm);
                torbera.logging.Logger.getLogger().info("XSLT transform completed");
            } catch (System.Exception ex) {
                torbera.logging.Logger.getLogger().severe("XSLT Transformation failed(1).", ex);
                if (closeOutput) {
                    try {
                        // A failure while closing is swallowed so that the original transform
                        // exception is the one the caller sees.
                        pdfStream.Close();
                    } catch (System.Exception) {
                    }
                }
                throw;
            }
        }
        // The tree builder must be attached to the page assembler before ReadDocument, because
        // reading drives it.
        this.GetPdfRenderingContext().GetPageAssembler().setSAXImpl(builder.GetTreeBuilder());
        builder.ReadDocument();
        // Terminating the writer completes the output before the optional close below. Errors from
        // that close are ignored.
        writer.terminate();
        if (!closeOutput)
            return;
        try {
            pdfStream.Close();
        } catch (System.Exception ex) {
        }
    }
    public void AddAttachment(AreaContainer attachment) {
        this.attachments.Add((object)attachment);
    }
    public VisitableList GetAttachments() {
        return this.attachments;
    }
    public void AddNamedImage(string name, System.IO.Stream stream) {
        // A null name or stream is logged and ignored; nothing is thrown.
        if (name == null || stream == null) {
            torbera.logging.Logger.getLogger().severe("cannot call addNamedImage with null key or stream");
            return;
        }
        byte[] bytes = (byte[])null;
        // MemoryStream.ToArray returns the whole buffer regardless of the current Position. Other
        // streams are read from their current position until Read returns 0, in 65536-byte chunks.
        if (stream is System.IO.MemoryStream) {
            bytes = ((System.IO.MemoryStream)stream).ToArray();
        } else {
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            int count = 65536;
            byte[] buffer = new byte[count];
            int read = stream.Read(buffer, 0, count);
            while (read > 0) {
                memoryStream.Write(buffer, 0, read);
                read = stream.Read(buffer, 0, count);
            }
            bytes = memoryStream.ToArray();
        }
        // Empty content is not stored, so a zero-length stream leaves any earlier entry for the
        // name unchanged.
        if (bytes == null || bytes.Length <= 0)
            return;
        this.namedImages[(object)name.ToLower()] = (object)bytes;
    }
    public void AddNamedImageBytes(string name, byte[] bytes) {
        if (name == null || bytes == null) {
            torbera.logging.Logger.getLogger().severe("cannot call addNamedImage with null key or stream");
            return;
        }
        // Unlike AddNamedImage, an empty array is stored here. Keys are lowercased in both, so
        // GetNamedImageBytes ignores case.
        this.namedImages[(object)name.ToLower()] = (object)bytes;
    }
    internal byte[] GetNamedImageBytes(string name) {
        if (name == null)
            return (byte[])null;
        return (byte[])this.namedImages[(object)name.ToLower()];
    }
    public int getPageCount() {
        return this.GetPageCount();
    }
    public override void ForcePDFVersion(string value) {
        base.ForcePDFVersion(value);
    }
    public void SetDocumentInfo(string first, string second, string third, string fourth) {
        PdfWriter writer = this.GetRenderingContext();
        if (writer == null)
            return;
        writer.AddCredentials(first, second, third, fourth);
    }
}
/// <summary>
/// XmlUrlResolver that looks for relative references first under each XML base URI in list order,
/// then under the XSL base. A candidate is accepted only if it can actually be opened.
/// </summary>
internal class BaseUriResolver : System.Xml.XmlUrlResolver {
    private VisitableList baseUrisXml;
    private System.Uri baseUriXsl;
    public BaseUriResolver(VisitableList baseUri_XML, string baseUri_XSL) {
        this.baseUrisXml = baseUri_XML;
        this.baseUriXsl = this.CreateBaseUri(baseUri_XSL, "xsl");
    }
    /// <summary>
    /// Turns a path into a directory URI ending in "/", so relative resolution keeps its last
    /// segment. An empty path yields the current directory, and a path ending ".xml" is reduced to
    /// its directory first.
    /// </summary>
    private System.Uri CreateBaseUri(string path, string kind) {
        System.Uri uri = (System.Uri)null;
        if (StringUtil.IsNullOrEmpty(path)) {
            uri = new System.Uri(UriHelper.GetCurrentDirectoryPath());
        } else {
            if (path.EndsWith(".xml"))
                path = UriHelper.GetDirectoryOf(path);
            path = path.Replace("\\", "/");
            if (!path.EndsWith("/"))
                path += "/";
            try {
                uri = new System.Uri(path);
            } catch (System.UriFormatException ex) {
                if (path.StartsWith("\\") || path.StartsWith("/")) {
                    string uriString = "file:///" + UriHelper.GetDrivePrefix() + path;
                    torbera.logging.Logger.getLogger().info("trying to use " + uriString + " as base URI for " + kind);
                    uri = new System.Uri(uriString);
                    torbera.logging.Logger.getLogger().info("absolute path is now " + uri.AbsolutePath);
                } else if (path.Length > 1 && path[1] == ':') {
                    string uriString = "file:///" + path;
                    torbera.logging.Logger.getLogger().info("trying to use " + uriString + " as base URI for " + kind);
                    uri = new System.Uri(uriString);
                    torbera.logging.Logger.getLogger().info("absolute path is now " + uri.AbsolutePath);
                } else {
                    string str = "file:///" + UriHelper.GetCurrentDirectoryPath();
                    if (!str.EndsWith("/"))
                        str += "/";
                    string uriString = (str + path).Replace("\\", "/");
                    torbera.logging.Logger.getLogger().info("trying to use " + uriString + " as base URI for " + kind);
                    uri = new System.Uri(uriString);
                    torbera.logging.Logger.getLogger().info("absolute path is now " + uri.AbsolutePath);
                }
            }
        }
        return uri;
    }
    public override object GetEntity(System.Uri absoluteUri, string role, System.Type ofObjectToReturn) {
        return base.GetEntity(absoluteUri, role, ofObjectToReturn);
    }
    public override System.Uri ResolveUri(System.Uri incomingBaseUri, string relativeUri) {
        // Without any bases there is nothing to add, so default resolution applies. Default
        // resolution also applies when the caller supplies a base and no XSL base exists.
        if (this.baseUrisXml == null && this.baseUriXsl == null)
            return base.ResolveUri(incomingBaseUri, relativeUri);
        if (incomingBaseUri != null && this.baseUriXsl == null)
            return base.ResolveUri(incomingBaseUri, relativeUri);
        if (relativeUri != null) {
            string str = relativeUri.ToString();
            // Absolute references and URLs ignore every configured base.
            if (UriHelper.IsAbsoluteOrUrl(str))
                return (System.Uri)base.ResolveUri((System.Uri)null, relativeUri);
            foreach (string baseUri in this.baseUrisXml) {
                try {
                    System.Uri uri = this.CreateBaseUri(baseUri, "xml");
                    object resolved = base.ResolveUri(uri, relativeUri);
                    if (resolved != null && resolved is System.Uri) {
                        bool exists = true;
                        try {
                            // Opening the entity is the existence test. The stream is disposed at
                            // once, and any failure moves on to the next base.
                            System.IDisposable entity = base.GetEntity((System.Uri)resolved, (string)null, (System.Type)null) as System.IDisposable;
                            if (entity != null)
                                entity.Dispose();
                        } catch (System.Exception ex) {
                            exists = false;
                        }
                        if (exists)
                            return (System.Uri)resolved;
                    }
                } catch (System.Exception ex) {
                }
            }
            // The XSL base is consulted only after every XML base has failed to produce an
            // openable target.
            if (this.baseUriXsl != null) {
                object resolved = base.ResolveUri(this.baseUriXsl, relativeUri);
                if (resolved != null && resolved is System.Uri) {
                    bool exists = true;
                    try {
                        System.IDisposable entity = base.GetEntity((System.Uri)resolved, (string)null, (System.Type)null) as System.IDisposable;
                        if (entity != null)
                            entity.Dispose();
                    } catch (System.Exception ex) {
                        exists = false;
                    }
                    if (exists)
                        return (System.Uri)resolved;
                }
            }
        }
        // Reached when relativeUri is null or no base produced an openable target. Resolution then
        // falls back to the incoming base, exactly as the default resolver would.
        return base.ResolveUri(incomingBaseUri, relativeUri);
    }
}
/// <summary>
/// Collects logical pages into one PdfPageObject, which the constructor also registers as the
/// writer's resource catalog.
/// </summary>
internal class LogicalPageProcessor : LogicalPageCollector {
    private PdfPageObject pageObject;
    public LogicalPageProcessor(PdfWriter rc)
        : base(rc) {
        this.pageObject = new PdfPageObject(rc);
        rc.SetResourceCatalog(this.pageObject);
    }
    public override void addLogicalPageImpl(Page logicalPage) {
        this.pageObject.AddPage(this.GetRenderingContext(), logicalPage);
    }
}
/// <summary>
/// Shared singleton writer for composite blocks. It emits annotations, then borders (with the
/// collapse flag false), then each child through ObjectWriters, so children paint over the borders.
/// The constructor is protected so that ColorInheritWriter can extend it.
/// </summary>
internal class ContainerWriter : AnnotationWriterBase, IObjectWriter {
    private static ContainerWriter instance = new ContainerWriter();
    protected ContainerWriter() {
    }
    public static ContainerWriter Instance() {
        return ContainerWriter.instance;
    }
    public virtual void write(PdfPage page, object obj) {
        // A direct cast: an object of another type throws InvalidCastException, and only null is
        // skipped.
        CompositeBlock block = (CompositeBlock)obj;
        if (block == null)
            return;
        this.WriteAnnotations(page, (FormattingObject)block);
        BlockRenderer.WriteBorders(page, (FormattingObject)block, false);
        ObjectWriters.WriteAll(page, (System.Collections.ICollection)block.getChildList());
    }
}
internal class ColorInheritWriter : ContainerWriter {
    private static ColorInheritWriter instance = new ColorInheritWriter();
    protected ColorInheritWriter()
        : base() {
    }
    public static ColorInheritWriter Instance() {
        return ColorInheritWriter.instance;
    }
    /// <summary>
    /// Fills a transparent colour in property 27 from the first non-transparent ancestor. The
    /// search goes row, then body, then the column at the cell's index, then the table. For
    /// example, if the row and body are transparent and column 2 is red, a cell in column 2 takes
    /// red and the table is never checked.
    /// </summary>
    public override void write(PdfPage page, object obj) {
        TableCell cell = obj as TableCell;
        // Objects that are not TableCells are skipped entirely, including the base write.
        if (cell == null)
            return;
        xslfo.properties.Property property = cell.getProperty(27);
        ColorValue color = property.getColor((FormattingObject)cell);
        // A null colour on the cell counts as not transparent, so nothing is inherited for it.
        if (color != null && color.IsTransparent()) {
            bool inherited = false;
            TableRow row = (TableRow)cell.getParent();
            if (row != null) {
                color = row.getProperty(27).getColor((FormattingObject)row);
                if (!color.IsTransparent()) {
                    cell.setColorProperty((short)27, color);
                    inherited = true;
                } else {
                    TableBody body = (TableBody)row.getParent();
                    if (body != null) {
                        color = body.getProperty(27).getColor((FormattingObject)body);
                        if (!color.IsTransparent()) {
                            cell.setColorProperty((short)27, color);
                            inherited = true;
                        } else {
                            int columnIndex = cell.GetColumnIndex();
                            VisitableList columns = body.GetOwningTableRows();
                            if (columns != null) {
                                // A column is consulted only when the list is long enough for the
                                // cell's index; otherwise the search goes on to the table.
                                if (columns.Count > columnIndex) {
                                    TableColumnArea column = (TableColumnArea)columns[columnIndex];
                                    color = column.getProperty(27).getColor((FormattingObject)column);
                                    if (!color.IsTransparent()) {
                                        cell.setColorProperty((short)27, color);
                                        inherited = true;
                                    }
                                }
                            }
                            if (!inherited) {
                                TableBlock table = (TableBlock)body.getParent();
                                if (table != null) {
                                    color = table.getProperty(27).getColor((FormattingObject)table);
                                    if (!color.IsTransparent()) {
                                        cell.setColorProperty((short)27, color);
                                        inherited = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Captured only when a colour was copied onto the cell, so cells that already had
            // their own colour are not captured.
            if (inherited)
                cell.captureBackgroundColor();
        }
        base.write(page, obj);
    }
}
internal class EmptyBlockWriter : AnnotationWriter {
    public EmptyBlockWriter() {
    }
}
internal class RuleWriter : AnnotationWriter {
    /// <summary>
    /// Writes in this order: destination first, then the image area's word content, then any
    /// annotation.
    /// </summary>
    public override void write(PdfPage page, object obj) {
        if (obj == null)
            return;
        InlineImageArea area = (InlineImageArea)obj;
        this.WriteDestination(page, area);
        InlineWordArea word = area.CreateImageArea();
        if (word != null)
            word.writeTo(page);
        this.WriteAnnotationIfNeeded(page, area);
    }
}
/// <summary>
/// Singleton writer for table rows: annotations, borders, then every cell through ObjectWriters.
/// </summary>
internal class TableRowBlockWriter : AnnotationWriterBase, IObjectWriter {
    private static TableRowBlockWriter instance = new TableRowBlockWriter();
    private TableRowBlockWriter() {
    }
    public static TableRowBlockWriter Instance() {
        return TableRowBlockWriter.instance;
    }
    public void write(PdfPage page, object obj) {
        TableRow row = obj as TableRow;
        if (row == null)
            return;
        this.WriteAnnotations(page, (FormattingObject)row);
        // For a TableRow, BorderCollapseHelper always returns true, so row borders are always
        // written in collapsing mode.
        BlockRenderer.WriteBorders(page, (FormattingObject)row, BorderCollapseHelper.AllowsBorderCollapse((FormattingObject)row));
        ObjectWriters.WriteAll(page, (System.Collections.ICollection)row.GetCells());
    }
}
internal class TableCellWriter : AnnotationWriterBase, IObjectWriter {
    public void write(PdfPage page, object obj) {
        // Despite the class name, it only accepts TableBody objects; anything else is ignored.
        TableBody body = obj as TableBody;
        if (body == null)
            return;
        this.WriteAnnotations(page, (FormattingObject)body);
        BlockRenderer.WriteBorders(page, (FormattingObject)body, BorderCollapseHelper.AllowsBorderCollapse((FormattingObject)body));
        ObjectWriters.WriteAll(page, (System.Collections.ICollection)body.GetRowList().ToObjectList());
    }
}
internal class BorderCollapseHelper {
    private BorderCollapseHelper() {
    }
    /// <summary>
    /// A null object or anything that is neither a cell nor a table counts as collapsing. Cells
    /// never collapse, and a table collapses unless its property 197 reads exactly "separate".
    /// </summary>
    public static bool AllowsBorderCollapse(FormattingObject fo) {
        if (fo == null)
            return true;
        if (fo is TableCell)
            return false;
        if (fo is TableBlock) {
            string @string = fo.getProperty((short)197).getString(fo);
            if ("separate".Equals((object)@string))
                return false;
        }
        return true;
    }
}
internal class TableBodyWriter : AnnotationWriterBase, IObjectWriter {
    public void write(PdfPage page, object obj) {
        // Paints the table borders first, then the header, the footer, and each body in GetRows
        // order, so the bodies are drawn last.
        TableBlock table = (TableBlock)obj;
        if (table == null)
            return;
        this.WriteAnnotations(page, (FormattingObject)table);
        BlockRenderer.WriteBorders(page, (FormattingObject)table, BorderCollapseHelper.AllowsBorderCollapse((FormattingObject)table));
        TableHeader header = table.GetHeader();
        if (header != null)
            header.writeTo(page);
        TableFooter footer = table.GetFooter();
        if (footer != null)
            footer.writeTo(page);
        foreach (TableBody body in table.GetRows())
            body.writeTo(page);
    }
}
internal class FootnoteWriter : AnnotationWriterBase, IObjectWriter {
    public void write(PdfPage page, object obj) {
        // Accepts only a TableAndCaption, which is cast directly. The caption is written before
        // the table, and a missing table ends the write after the caption.
        TableAndCaption tableAndCaption = (TableAndCaption)obj;
        if (tableAndCaption == null)
            return;
        this.WriteAnnotations(page, (FormattingObject)tableAndCaption);
        TableCaptionBlock caption = tableAndCaption.getCaption();
        TableBlock table = tableAndCaption.GetTable();
        if (caption != null)
            ((FormattingObject)caption).writeTo(page);
        if (table == null)
            return;
        table.writeTo(page);
    }
}
internal class BlockAreaWriter : AnnotationWriterBase, IObjectWriter {
    public void write(PdfPage page, object obj) {
        InlineWordArea area = obj as InlineWordArea;
        if (area == null)
            return;
        this.WriteAnnotations(page, (FormattingObject)area);
        LoadedImage image = area.GetObjectId();
        if (image == null)
            return;
        // The clip rectangle has to be on the image before the writer runs, because both image
        // writers copy it from image.getClipRect.
        image.setClipRect(area.GetClipRect());
        IImageBlockWriter writer = ObjectWriters.CreateWriterFor(image);
        // A missing writer for the image type is fatal. The exception names the runtime type.
        if (writer == null)
            throw new torbera.exceptions.TORBERAException("Cannot find a PDF writer for Object of type '" + image.GetType().Name + "'");
        writer.write(page, image, area);
    }
}
internal class ImageBlockWriter : IImageBlockWriter {
    public void write(PdfPage page, LoadedImage image, InlineWordArea block) {
        PdfWriter writer = page.GetRenderContext();
        // Fetches the shared resource for this image, creating it only on first use, so repeated
        // images reuse one XObject. The placement then carries the per-occurrence rotation,
        // position, size and clip.
        ImageXObject xObject = (ImageXObject)((ResourceWriter)writer).GetOrCreateResource(image);
        ImageXObjectPlacement placement = new ImageXObjectPlacement(xObject);
        placement.SetRotation(block.GetWriterKind());
        placement.SetOwner((FormattingObject)block);
        placement.SetPositionX(block.xPosition);
        placement.SetPositionY(block.yPosition);
        ((ImagePlacement)placement).SetSize(block.GetWidthAdjustment(), block.GetHeightAdjustment());
        placement.SetClipRect(image.getClipRect());
        page.AddItem((object)placement);
    }
}
internal class InlineImageWriter : ImageBlockWriter {
}
internal class ExternalImageWriter : ImageBlockWriter {
}
internal class ReplacedImageWriter : ImageBlockWriter {
}
internal class ScaledImageWriter : IImageBlockWriter {
    public void write(PdfPage page, LoadedImage image, InlineWordArea block) {
        PdfWriter writer = page.GetRenderContext();
        // Same flow as ImageBlockWriter, but the resource is a form object and the placement also
        // receives the block's X and Y scale.
        PdfPageObject3 form = (PdfPageObject3)((ResourceWriter)writer).GetOrCreateResource(image);
        FormXObjectPlacement placement = new FormXObjectPlacement(form);
        placement.SetRotation(block.GetWriterKind());
        placement.SetOwner((FormattingObject)block);
        placement.SetPositionX(block.xPosition);
        placement.SetPositionY(block.yPosition);
        ((ImagePlacement)placement).SetSize(block.GetWidthAdjustment(), block.GetHeightAdjustment());
        placement.SetScale(block.GetScaleX(), block.GetScaleY());
        placement.SetClipRect(image.getClipRect());
        page.AddItem((object)placement);
    }
}
internal class LineListWriter {
    public void WriteRows(PdfPage page, VisitableList lines) {
        // Null or empty lists are a no-op. Otherwise each line writes itself in list order.
        if (lines == null || lines.Count == 0)
            return;
        foreach (BlockArea2 line in lines)
            line.writeTo(page);
    }
}
/// <summary>
/// Singleton writer for the lines of a BlockBox2. Most lines are written directly; lines holding
/// special areas become link destinations while the writer is still unfinished.
/// </summary>
internal class TableRowsWriter : IObjectWriter {
    private static TableRowsWriter instance = new TableRowsWriter();
    private TableRowsWriter() {
    }
    public static TableRowsWriter Instance() {
        return TableRowsWriter.instance;
    }
    public void write(PdfPage page, object obj) {
        BlockBox2 box = obj as BlockBox2;
        if (box == null)
            return;
        PdfWriter writer = page.GetRenderContext();
        foreach (BlockArea2 area in box.getLines()) {
            bool special = false;
            // Once the writer reports finished, every line takes the plain write path, special
            // areas or not.
            if (!writer.IsFinished() && area.ContainsSpecialArea())
                special = true;
            if (!special) {
                area.writeTo(page);
            } else {
                // Uses the parent's start offset, and recomputes the inline width only when that
                // offset is 0.
                int width = area.getParent().startOffset;
                if (width == 0)
                    width = area.RecalculateInlineWidth();
                int pageNumber = page.GetPageSource().GetLogicalPageNumber();
                LinkDestination destination = new LinkDestination(area, pageNumber, width);
                area.inheritPropertiesFrom(area.getNearestBlockArea());
                // The destination index comes from the writer's version value, set before the link
                // is written.
                destination.SetIndex(page.GetRenderContext().GetVersion());
                LinkAnnotationWriter linkWriter = new LinkAnnotationWriter();
                linkWriter.WriteLink(page, destination);
                foreach (TextRun run in area.GetInlineAreas()) {
                    if (run.KeepTextObjects()) {
                        WordArea word = new WordArea(12f, FontManager.GetDefaultFont(), run.pageBase);
                        word.SetSource(writer, (FormattingObject)run);
                        // Zero offsets and sizes are replaced: a 0 start offset becomes 100000,
                        // and a 0 block size is copied from the run's parent.
                        if (run.startOffset == 0)
                            run.startOffset = 100000;
                        if (run.blockSize == 0 && run.getParent() != null)
                            run.blockSize = run.getParent().blockSize;
                        // Coordinates are divided by 1000. For example, xEnd 72000 gives x 72.0,
                        // and innerOffset 5000 with SpaceBefore 2000 gives y 5 + 2 = 7, since a
                        // non-zero innerOffset replaces yEnd.
                        float x = (float)run.xEnd * 0.001f;
                        float y = (float)run.yEnd * 0.001f;
                        if (run.innerOffset != 0)
                            y = (float)run.innerOffset / 1000f;
                        y += (float)run.SpaceBefore * 0.001f;
                        word.SetSourcePosition(x, y);
                        run.AddTextObject((ISourceWord)word);
                        AnnotationWriter.AddAnnotation(page, run);
                    }
                    if (run is IDynamicResult)
                        ((FormattingObject)run).copyPageSequenceProperty();
                }
                // The line is cut loose from its ancestors only after all its runs are processed.
                // The detach needs the parent chain that the loop above still reads.
                area.detachAncestorChain();
                area.setParent(null);
            }
        }
    }
}
internal class RowWriter : AnnotationWriterBase, IObjectWriter {
    private static RowWriter instance = new RowWriter();
    private RowWriter() {
    }
    public static RowWriter Instance() {
        return RowWriter.instance;
    }
    public void write(PdfPage page, object obj) {
        // Only BlockArea2 objects are written, as their inline areas passed to ObjectWriters;
        // anything else is ignored.
        if (!(obj is BlockArea2))
            return;
        ObjectWriters.WriteAll(page, (System.Collections.ICollection)((BlockArea2)obj).GetInlineAreas());
    }
}
/// <summary>
/// Names dictionary that maps destination names to PDF destinations. Each destination is kept as
/// its own dictionary, and the Names array is filled only when the object is written.
/// </summary>
internal class NamedDestinationWriter : PdfDictionary2 {
    private xslfo.collections.GenericMap destinations;
    private PdfObjectList namesArray;
    private RenderedDocument document;
    public NamedDestinationWriter(RenderedDocument doc)
        : base(0) {
        this.document = doc;
    }
    public void AddDestinations(PdfWriter writer, VisitableList entries) {
        // Each stored destination is numbered from the writer's render options and listed before
        // this dictionary. The dictionary is always appended last, even with no destinations.
        if (this.destinations != null) {
            System.Collections.IDictionaryEnumerator enumerator = this.destinations.GetEnumerator();
            while (enumerator.MoveNext()) {
                System.Collections.DictionaryEntry current = (System.Collections.DictionaryEntry)enumerator.Current;
                PdfIndirectObject @value = (PdfIndirectObject)current.Value;
                @value.SetNumberFromReference(writer.GetRenderOptions());
                entries.Add((object)new PdfObjectEntry(writer, @value));
            }
        }
        entries.Add((object)new PdfObjectEntry(writer, (PdfIndirectObject)this));
    }
    public void AddDestination(string name, PdfObjectList destination) {
        if (this.destinations == null)
            this.destinations = new xslfo.collections.GenericMap();
        // The array is wrapped under DestinationRef in a fresh dictionary. Assigning again to the
        // same name replaces the earlier dictionary.
        PdfDictionary2 dictionary = new PdfDictionary2();
        dictionary.addEntry(PdfNames.DestinationRef, (PdfValue)destination);
        this.destinations[(object)name] = (object)dictionary;
    }
    public override void writeAsPDF(PdfWriter rc) {
        // Without destinations, no Names entry is added and only the base dictionary is written.
        if (this.destinations != null) {
            if (this.namesArray == null)
                this.namesArray = new PdfObjectList();
            this.addEntry(PdfNames.Names, (PdfValue)this.namesArray);
            System.Collections.IDictionaryEnumerator enumerator = this.destinations.GetEnumerator();
            while (enumerator.MoveNext()) {
                System.Collections.DictionaryEntry current = (System.Collections.DictionaryEntry)enumerator.Current;
                string key = (string)current.Key;
                PdfDictionary2 dictionary = (PdfDictionary2)current.Value;
                // Adds pairs in map enumeration order, as a text key followed by an indirect
                // reference, giving a flat [name, ref, name, ref] array.
                this.namesArray.AddItem((IPdfWritable)PdfObjectFactory.CreateTextObject(key, this.document, (PdfIndirectObject)this));
                this.namesArray.AddItem((IPdfWritable)new PdfIndirectRef(dictionary));
            }
        }
        base.writeAsPDF(rc);
    }
}

/*
 * Holds the state of one PDF output pass: the output stream with a running count of bytes written
 * through its Write helpers, plus registries filled during layout for citation page numbers,
 * markers, index ranges, named destinations, custom counters and url credentials. The constructor
 * builds these registries and, unless the writer is intermediate, its own painters and object
 * writers. CreateSubWriter makes an intermediate ResourceWriter over an empty stream that shares
 * the object-number sequence, painters, object writers and font cache with this one. String
 * writers choose a literal or an encrypted hex form depending on whether encryption is set. Pages
 * queued with EnqueueForDisposal reach the page sink only when DisposeQueuedPages runs.
 */
using xslfo;
using System;
using System.Collections;
using System.IO;
using System.Text;
using torbera.logging;
using xslfo.collections;
using xslfo.utils.security;

internal partial class PdfWriter
{
    private PropertyFactory propertyFactory;
    private LayoutBlock pageResources;
    private VisitableList scratchList;
    private VisitableList writtenBlocks;
    /// <summary>
    /// Url prefix to Credentials; stays null until AddCredentials first stores an entry, which
    /// FindCredentials checks for.
    /// </summary>
    private GenericMap credentials;
    private GenericMap stringValues;
    /// <summary>
    /// Counter name to ParseState, created on first use by GetOrCreateCustomCounter.
    /// </summary>
    private GenericMap customCounters;
    private int depth;
    protected GenericMap resourceCache;
    protected GenericMap fontCache;
    /// <summary>
    /// Index key name to its list of PageRange entries, in the order they were started.
    /// </summary>
    private GenericMap indexRanges;
    private VisitableList indexStarts;
    private VisitableList openRanges;
    private TableBorderResolver borderResolver;
    private TableBorderResolver2 layoutMetrics;
    private SpacingState spacingState;
    private TextLineAligner lineAligner;
    private BoxAlignmentAdjuster alignmentAdjuster;
    private TextBlockAligner blockAligner;
    private bool fontSubsetting;
    private ColorProfileSettings colorProfile;
    private OperatorTable operatorTable;
    private PdfObjectWriter linkWriter;
    private PdfObjectWriter destWriter;
    private PdfObjectWriter outlineWriter;
    private PdfObjectWriter pageWriter;
    private PdfObjectWriter colorWriter;
    private PdfObjectWriter xObjectWriter;
    private PdfObjectWriter extGStateWriter;
    private PdfObjectWriter shadingWriter;
    private PdfObjectWriter annotWriter;
    private PdfObjectWriter imageWriter;
    private PdfObjectWriter fontWriter;
    private PdfObjectWriter patternWriter;
    private PageSetup pageSetup;
    private IInlineFormattable inlineFormatter;
    private IInlineFormattable inlineBuilder;
    private BorderPainter borderPainter;
    private BackgroundPainter backgroundPainter;
    private FontShorthandParser fontShorthandParser;
    private CharacterClassifier characterClassifier;
    private GenericMap namedDestinations;
    /// <summary>
    /// Separate from objectNumbers: NextObjectNumber returns it and then increments it, starting at
    /// 0.
    /// </summary>
    private int objectCounter;
    /// <summary>
    /// Marker class name to the list of markers registered for it, in registration order;
    /// FindBoundaryMarker walks that order.
    /// </summary>
    private GenericMap boundaryMarkers;
    /// <summary>
    /// Both queues are wrapped by Queue.Synchronized, so each single Enqueue, Dequeue or Count call
    /// takes the queue's lock.
    /// </summary>
    private Queue disposalQueue;
    private Queue blockQueue;
    private bool finished;
    private Page currentPage;
    /// <summary>
    /// pageNumbers and pageIds are keyed by element id and pageRefNames by page id, so
    /// GetPageRefName resolves id to page id to name.
    /// </summary>
    private GenericMap pageNumbers;
    private GenericMap pageIds;
    private GenericMap pageRefNames;
    private IFontProvider fontProvider;
    /// <summary>
    /// Shared by all writers; each constructor copies its current value into instanceId before
    /// incrementing it.
    /// </summary>
    private static long instanceCounter;
    private long bytesWritten;
    private Stream output;
    private PdfEncryption encryption;
    /// <summary>
    /// Object-number sequence handed on unchanged to sub-writers, so they all draw from one
    /// counter.
    /// </summary>
    private SequenceCounter objectNumbers;
    private RenderedDocument document;
    private PdfPageObject resourceCatalog;
    private IPageSequenceRenderer pageAssembler;
    private LogicalPageCollector pageSink;
    private long instanceId;
    private AcroFormDictionary acroForm;
    /// <summary>
    /// Lazily resolved; GetAcroForm also assigns it, replacing any value GetDefaultFont cached
    /// before.
    /// </summary>
    private IFontMetrics defaultFont;

    /// <summary>
    /// An intermediate writer skips CreateDefaultWriters and so has null painters and object
    /// writers until SetPainters and SetWriters supply them, which is how CreateSubWriter sets one
    /// up.
    /// </summary>
    public PdfWriter(SequenceCounter on, RenderedDocument doc, PdfEncryption enc, PdfPageObject cat, IPageSequenceRenderer assembler, IFontProvider fontfact, bool isIntermediate)
    {
        scratchList = new VisitableList();
        writtenBlocks = new VisitableList();
        stringValues = new GenericMap();
        resourceCache = new GenericMap();
        fontCache = new GenericMap();
        indexRanges = new GenericMap();
        indexStarts = new VisitableList();
        openRanges = new VisitableList();
        borderResolver = new TableBorderResolver();
        layoutMetrics = new TableBorderResolver2();
        spacingState = new SpacingState();
        lineAligner = new TextLineAligner();
        alignmentAdjuster = new BoxAlignmentAdjuster();
        blockAligner = new TextBlockAligner();
        fontSubsetting = false;
        colorProfile = new ColorProfileSettings();
        operatorTable = new OperatorTable();
        pageSetup = new PageSetup();
        inlineFormatter = new InlineLayoutFormatter();
        inlineBuilder = new InlineLayoutBuilder();
        fontShorthandParser = new FontShorthandParser();
        characterClassifier = new CharacterClassifier();
        namedDestinations = new GenericMap();
        objectCounter = 0;
        boundaryMarkers = new GenericMap();
        disposalQueue = Queue.Synchronized(new Queue());
        blockQueue = Queue.Synchronized(new Queue());
        pageNumbers = new GenericMap();
        pageIds = new GenericMap();
        pageRefNames = new GenericMap();
        // The first writer created gets instanceId 0, the next 1, and so on.
        instanceId = instanceCounter++;
        SetObjectNumbers(on);
        SetEncryption(enc);
        pageAssembler = assembler;
        document = doc;
        resourceCatalog = cat;
        fontProvider = fontfact;
        propertyFactory = new PropertyFactory(this);
        pageResources = new LayoutBlock(this);
        if (!isIntermediate)
        {
            CreateDefaultWriters();
        }
    }

    /// <summary>
    /// Builds one of each painter and object writer, every one bound to this writer.
    /// </summary>
    private void CreateDefaultWriters()
    {
        borderPainter = new BorderPainter(this);
        backgroundPainter = new BackgroundPainter(this);
        linkWriter = new LinkObjectWriter(this);
        destWriter = new DestObjectWriter(this);
        outlineWriter = new OutlineObjectWriter(this);
        pageWriter = new PageObjectWriter(this);
        annotWriter = new AnnotObjectWriter(this);
        imageWriter = new ImageObjectWriter(this);
        fontWriter = new FontObjectWriter(this);
        patternWriter = new PatternObjectWriter(this);
        colorWriter = new ColorObjectWriter(this);
        xObjectWriter = new XObjectObjectWriter(this);
        extGStateWriter = new ExtGStateObjectWriter(this);
        shadingWriter = new ShadingObjectWriter(this);
    }

    public void SetPainters(BorderPainter borders, BackgroundPainter background)
    {
        borderPainter = borders;
        backgroundPainter = background;
    }

    public void SetOutput(Stream stream)
    {
        output = stream;
    }

    /// <summary>
    /// Replaces all twelve object writers at once; the parameter order differs from the field
    /// declarations, so pass arguments in this signature's order.
    /// </summary>
    public void SetWriters(PdfObjectWriter link, PdfObjectWriter dest, PdfObjectWriter outline, PdfObjectWriter page, PdfObjectWriter color, PdfObjectWriter xObject, PdfObjectWriter extGState, PdfObjectWriter shading, PdfObjectWriter annot, PdfObjectWriter image, PdfObjectWriter font, PdfObjectWriter pattern)
    {
        linkWriter = link;
        destWriter = dest;
        outlineWriter = outline;
        pageWriter = page;
        colorWriter = color;
        xObjectWriter = xObject;
        extGStateWriter = extGState;
        shadingWriter = shading;
        annotWriter = annot;
        imageWriter = image;
        fontWriter = font;
        patternWriter = pattern;
    }

    /// <summary>
    /// Creates an intermediate ResourceWriter that shares this writer's object-number sequence,
    /// document, encryption, catalog, page assembler and font provider. It then reuses this
    /// writer's painters and object writers and targets the given stream.
    /// </summary>
    public PdfWriter CreateSubWriter(Stream stream)
    {
        ResourceWriter writer = new ResourceWriter(objectNumbers, document, encryption, resourceCatalog, pageAssembler, fontProvider, true);
        writer.SetPainters(borderPainter, backgroundPainter);
        writer.SetWriters(linkWriter, destWriter, outlineWriter, pageWriter, colorWriter, xObjectWriter, extGStateWriter, shadingWriter, annotWriter, imageWriter, fontWriter, patternWriter);
        writer.SetOutput(stream);
        // The stream must be empty; a non-empty one throws, and the writer built above is dropped.
        if (stream.Length != 0L)
        {
            throw new Exception("internal error, stream length is not zero");
        }
        // SetLength requires a stream that can both seek and be written; a new MemoryStream can.
        writer.output.SetLength(0L);
        // The sub-writer drops its own empty font cache for this writer's map, so fonts cached
        // through either are visible to both; the resource cache stays separate.
        writer.fontCache = fontCache;
        return writer;
    }

    /// <summary>
    /// A new MemoryStream starts at length 0, so it always passes the emptiness check, and
    /// GetBufferedBytes on the sub-writer can later return what it wrote.
    /// </summary>
    public PdfWriter CreateMemorySubWriter()
    {
        return CreateSubWriter(new MemoryStream());
    }

    /// <summary>
    /// Returns the shared object-number sequence, which ResourceWriter uses to number new resource
    /// streams.
    /// </summary>
    public SequenceCounter GetRenderOptions()
    {
        return objectNumbers;
    }

    /// <summary>
    /// Re-initialises the document's renderer on the new stream; bytesWritten keeps counting from
    /// its old value.
    /// </summary>
    public virtual void setDestinationStream(Stream s)
    {
        output = s;
        GetRenderer().initialiseRenderer();
    }

    public void SetPageSink(LogicalPageCollector sink)
    {
        pageSink = sink;
    }

    /// <summary>
    /// Passing null makes the string writers emit plain literal strings instead of encrypted hex
    /// strings.
    /// </summary>
    public PdfEncryption SetEncryption(PdfEncryption enc)
    {
        encryption = enc;
        return encryption;
    }

    private void SetObjectNumbers(SequenceCounter counter)
    {
        objectNumbers = counter;
    }

    /// <summary>
    /// Every Write helper adds what it wrote to bytesWritten; here that is the length of the
    /// converted byte array.
    /// </summary>
    public PdfWriter WriteText(StringBuilder text)
    {
        byte[] bytes = PdfStreamWriter.GetAsciiBytes(text.ToString());
        output.Write(bytes, 0, bytes.Length);
        bytesWritten += bytes.Length;
        return this;
    }

    /// <summary>
    /// PdfStreamWriter.WriteInt returns the number of bytes it wrote, and that number is added to
    /// the running total; WriteLong and WriteFloat work the same way.
    /// </summary>
    public PdfWriter WriteInt(int value)
    {
        bytesWritten += PdfStreamWriter.WriteInt(output, value);
        return this;
    }

    public PdfWriter WriteString(string text)
    {
        byte[] bytes = PdfStreamWriter.GetAsciiBytes(text);
        output.Write(bytes, 0, bytes.Length);
        bytesWritten += bytes.Length;
        return this;
    }

    public PdfWriter WriteBytes(byte[] bytes)
    {
        output.Write(bytes, 0, bytes.Length);
        bytesWritten += bytes.Length;
        return this;
    }

    public PdfWriter WriteLong(long value)
    {
        bytesWritten += PdfStreamWriter.WriteLong(output, value);
        return this;
    }

    public PdfWriter WriteFloat(float value)
    {
        bytesWritten += PdfStreamWriter.WriteFloat(output, value);
        return this;
    }

    /// <summary>
    /// Rounds to digits decimal places through the double overload of Math.Round, which rounds
    /// exact midpoints to even. For example, 12.34567 with digits 2 is written as 12.35. digits
    /// must be between 0 and 15 or Math.Round throws.
    /// </summary>
    public PdfWriter WriteRoundedFloat(float value, int digits)
    {
        value = (float)Math.Round(value, digits);
        bytesWritten += PdfStreamWriter.WriteFloat(output, value);
        return this;
    }

    public void WriteSpace()
    {
        output.Write(PdfOperators.SpaceBytes, 0, PdfOperators.SpaceBytes.Length);
        bytesWritten += PdfOperators.SpaceBytes.Length;
    }

    /// <summary>
    /// Writes the space-plus-newline token and counts its length like the other helpers.
    /// </summary>
    public void WriteTrailerBytes()
    {
        output.Write(PdfTokens.SpaceNewline, 0, PdfTokens.SpaceNewline.Length);
        bytesWritten += PdfTokens.SpaceNewline.Length;
    }

    /// <summary>
    /// Only a MemoryStream output gives back its contents, as a copy from ToArray; any other
    /// stream, such as the buffered file stream from OpenFileStream, gives an empty array.
    /// </summary>
    public byte[] GetBufferedBytes()
    {
        MemoryStream memory = output as MemoryStream;
        if (memory != null)
        {
            return memory.ToArray();
        }
        return new byte[0];
    }

    /// <summary>
    /// FileMode.Create replaces an existing file; output goes through a 4096-byte buffer, so it
    /// reaches the file as the buffer fills and on Flush.
    /// </summary>
    public void OpenFileStream(string fileName)
    {
        output = new BufferedStream(new FileStream(fileName, FileMode.Create, FileAccess.Write), 4096);
        document.initialiseRenderer();
    }

    /// <summary>
    /// Renders the document first so its output lands in the stream, then flushes; the stream is
    /// not closed here.
    /// </summary>
    public virtual void terminate()
    {
        document.render();
        output.Flush();
    }

    /// <summary>
    /// Each byte becomes exactly two uppercase hex digits, with a leading 0 for values under 16:
    /// {0x0A, 0xFF} gives "0AFF", and an empty array gives an empty string.
    /// </summary>
    public static string ToHexString(byte[] bytes)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < bytes.Length; i++)
        {
            string hex = Convert.ToString(bytes[i], 16);
            if (hex.Length < 2)
            {
                sb.Append("0");
            }
            sb.Append(hex.ToUpper());
        }
        return sb.ToString();
    }

    public void WriteEncryptedText(PdfIndirectObject owner, StringBuilder text)
    {
        WriteEncryptedString(owner, text.ToString());
    }

    /// <summary>
    /// With encryption set, the bytes are encrypted for their owning object and written as a
    /// &lt;hex&gt; string, since the result can hold any byte value; without it, they are written
    /// between parentheses exactly as converted.
    /// </summary>
    public void WriteEncryptedString(PdfIndirectObject owner, string text)
    {
        byte[] bytes = PdfStreamWriter.GetAsciiBytes(text);
        if (encryption != null)
        {
            bytes = encryption.EncryptObjectData(owner, bytes);
            WriteBytes(PdfTokens.LessThan);
            WriteString(ToHexString(bytes));
            WriteBytes(PdfTokens.GreaterThan);
            return;
        }
        WriteBytes(PdfTokens.OpenParen);
        output.Write(bytes, 0, bytes.Length);
        bytesWritten += bytes.Length;
        WriteBytes(PdfTokens.CloseParen);
    }

    public RenderedDocument GetRenderer()
    {
        return document;
    }

    /// <summary>
    /// Calls Next on the shared sequence each time rather than returning a stored value.
    /// </summary>
    public int GetVersion()
    {
        return objectNumbers.Next();
    }

    public PdfPageObject GetResourceCatalog()
    {
        return resourceCatalog;
    }

    public void SetResourceCatalog(PdfPageObject catalog)
    {
        resourceCatalog = catalog;
    }

    public PdfEncryption GetEncryption()
    {
        return encryption;
    }

    /// <summary>
    /// Writes no delimiters and no hex: the bytes, encrypted for owner when encryption is set, go
    /// straight to the output.
    /// </summary>
    public void WriteEncryptedBytes(PdfIndirectObject owner, byte[] bytes)
    {
        if (encryption != null)
        {
            bytes = encryption.EncryptObjectData(owner, bytes);
        }
        output.Write(bytes, 0, bytes.Length);
        bytesWritten += bytes.Length;
    }

    /// <summary>
    /// Stream data goes between this call and WriteEndStreamKeyword; both keywords carry the
    /// newline that separates them from the data.
    /// </summary>
    public void WriteStreamKeyword()
    {
        WriteString("stream\n");
    }

    public void WriteEndStreamKeyword()
    {
        WriteString("\nendstream\n");
    }

    public void WriteObjectStart(int number)
    {
        WriteObjectHeader(number, 0);
    }

    /// <summary>
    /// Generation 0 gives for example "12 0 obj\n", and generation 3 gives "12 3 obj\n"; both
    /// branches produce the same form.
    /// </summary>
    public void WriteObjectHeader(int number, int generation)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(number);
        if (generation == 0)
        {
            sb.Append(" 0 obj\n");
        }
        else
        {
            sb.Append(" ").Append(generation).Append(" obj\n");
        }
        WriteText(sb);
    }

    public void WriteEndObject()
    {
        WriteString("endobj\n");
    }

    /// <summary>
    /// Writes the dictionary-open token; WriteAltSeparator writes the matching close.
    /// </summary>
    public void WriteSeparator()
    {
        WriteBytes(PdfTokens.DictionaryStart);
    }

    public void WriteAltSeparator()
    {
        WriteBytes(PdfTokens.DictionaryEnd);
    }

    /// <summary>
    /// Writes the opening bracket token and counts it; WriteSuffixBytes writes the closing one.
    /// </summary>
    public void WritePrefixBytes()
    {
        output.Write(PdfTokens.OpenBracket, 0, PdfTokens.OpenBracket.Length);
        bytesWritten += PdfTokens.OpenBracket.Length;
    }

    public void WriteSuffixBytes()
    {
        output.Write(PdfTokens.CloseBracket, 0, PdfTokens.CloseBracket.Length);
        bytesWritten += PdfTokens.CloseBracket.Length;
    }

    public IPageSequenceRenderer GetPageAssembler()
    {
        return pageAssembler;
    }

    public long GetBytesWritten()
    {
        return bytesWritten;
    }

    /// <summary>
    /// The document cache is checked by url and dpi, so the same url at another dpi is loaded
    /// again; a null url or a failed load gives null and caches nothing.
    /// </summary>
    public LoadedImage LoadImage(string url, int dpi, GenericMap attributes)
    {
        if (url == null)
        {
            return null;
        }
        LoadedImage image = document.GetCachedImage(url, dpi);
        if (image == null)
        {
            ImageConstants loader = new ImageConstants(100f, dpi, attributes);
            image = loader.LoadImage(this, url);
            if (image != null)
            {
                image.setPath(url);
                image.setSourceName(url);
                // Only the exact value "false" turns anti-aliasing off, and only for a fresh load;
                // an image taken from the cache keeps whatever setting it had.
                if (attributes != null && attributes.Contains("ibex:anti-alias"))
                {
                    string antiAlias = attributes.getString("ibex:anti-alias");
                    if ("false".Equals(antiAlias))
                    {
                        image.SetAntiAlias(false);
                    }
                }
                document.CacheImage(image, dpi);
            }
        }
        return image;
    }

    /// <summary>
    /// Skips the cache lookup and always loads, then caches the result under its url; no anti-alias
    /// attribute is applied.
    /// </summary>
    public LoadedImage LoadImageFromData(string url, string data, int dpi)
    {
        ImageConstants loader = new ImageConstants(100f, dpi, null);
        LoadedImage image = loader.LoadImageFromStream(this, url, data);
        if (image != null)
        {
            image.setPath(url);
            image.setSourceName(url);
            document.CacheImage(image, dpi);
        }
        return image;
    }

    public RenderStage GetDocumentState()
    {
        if (document == null)
        {
            return RenderStage.Initial;
        }
        return document.GetRenderStage();
    }

    public IFontProvider GetFontFactory()
    {
        return fontProvider;
    }

    /// <summary>
    /// First registration wins: a repeated id keeps its original page number and page id.
    /// </summary>
    public void RegisterPageNumber(string id, int pageNumber, long pageId)
    {
        if (pageNumbers.ContainsKey(id))
        {
            return;
        }
        pageNumbers[id] = pageNumber;
        pageIds[id] = pageId;
    }

    /// <summary>
    /// Likewise keeps the first name recorded for a page id.
    /// </summary>
    public void RegisterPageId(long pageId, string name)
    {
        if (pageRefNames.ContainsKey(pageId))
        {
            return;
        }
        pageRefNames[pageId] = name;
    }

    /// <summary>
    /// Goes from element id to page id through pageIds, then from page id to name through
    /// pageRefNames; an id with no page id gives null.
    /// </summary>
    public string GetPageRefName(string id)
    {
        string name = null;
        if (pageIds.ContainsKey(id))
        {
            long pageId = pageIds.getLong(id);
            name = pageRefNames.getString(pageId);
        }
        return name;
    }

    /// <summary>
    /// An unknown id logs a warning and gives 0 instead of throwing, so callers must treat 0 as not
    /// found.
    /// </summary>
    public int GetPageNumberForRef(string id)
    {
        if (pageNumbers.ContainsKey(id))
        {
            return IntConverter.ToInt(pageNumbers[id]);
        }
        Logger.getLogger().warning("Cannot find a page number for fo:page-number-citation with ref-id = '" + id + "'");
        return 0;
    }

    public bool IsFinished()
    {
        return finished;
    }

    public void SetFinished(bool value)
    {
        finished = value;
    }

    /// <summary>
    /// Returns the one shared LayoutBlock after clearing it, so each call wipes what the previous
    /// caller added; its contents hold only until the next call.
    /// </summary>
    public LayoutBlock GetPageResources()
    {
        pageResources.ClearElements();
        return pageResources;
    }

    /// <summary>
    /// Same reuse rule as GetPageResources: the shared list is emptied on every call.
    /// </summary>
    public VisitableList GetScratchList()
    {
        scratchList.Clear();
        return scratchList;
    }

    public void SetCurrentPage(Page page)
    {
        currentPage = page;
    }

    public Page GetCurrentPage()
    {
        return currentPage;
    }

    public void EnqueueForDisposal(Page page)
    {
        disposalQueue.Enqueue(page);
    }

    /// <summary>
    /// Drains pages in queue order, passing each to the page sink before disposing it; SetPageSink
    /// must have been called, or the first page throws NullReferenceException.
    /// </summary>
    public void DisposeQueuedPages()
    {
        while (disposalQueue.Count > 0)
        {
            Page page = (Page)disposalQueue.Dequeue();
            pageSink.AddLogicalPage(page);
            disposePage(page);
        }
    }

    /// <summary>
    /// Called for each page after AddLogicalPage; a subclass can override it to change what
    /// disposal does.
    /// </summary>
    protected virtual void disposePage(Page page)
    {
        page.Dispose();
    }

    public void EnqueueBlock(BlockBox block)
    {
        blockQueue.Enqueue(block);
    }

    /// <summary>
    /// Adds each queued block to the page assembler, then calls renderIfPageIsFull until it returns
    /// false, at most 10 times per block; the loop body is empty because the call in the condition
    /// does the work.
    /// </summary>
    public void RenderQueuedBlocks(XmlContext context)
    {
        while (blockQueue.Count > 0)
        {
            BlockBox block = (BlockBox)blockQueue.Dequeue();
            pageAssembler.addBlock(context, block, false);
            for (int tries = 10; tries > 0 && pageAssembler.renderIfPageIsFull(context); tries--)
            {
            }
        }
    }

    /// <summary>
    /// Creates the list for a class name on its first marker; later markers are appended to it.
    /// </summary>
    public void AddBoundaryMarker(string className, Marker marker)
    {
        VisitableList markers = (VisitableList)boundaryMarkers[className];
        if (markers == null)
        {
            markers = new VisitableList();
            boundaryMarkers[className] = markers;
        }
        markers.Add(marker);
    }

    /// <summary>
    /// Collects the initialized markers of className that fit the boundary, then picks one by
    /// position. An empty result, or a position other than the four handled, gives null.
    /// </summary>
    public Marker FindBoundaryMarker(string className, string position, int pageNumber, string boundary, long sequenceKey)
    {
        VisitableList markers = (VisitableList)boundaryMarkers[className];
        if (markers == null || markers.Count == 0)
        {
            return null;
        }
        Marker best = null;
        VisitableList candidates = new VisitableList();
        // An unknown boundary is logged and treated as page.
        if (!"page-sequence".Equals(boundary) && !"page".Equals(boundary) && !"document".Equals(boundary))
        {
            Logger.getLogger().warning("unknown value [" + boundary + "] for retrieve-boundary, using page");
            boundary = "page";
        }
        foreach (Marker marker in markers)
        {
            if (!marker.IsInitialized())
            {
                continue;
            }
            // The document boundary takes every marker, page takes those for which
            // Spans(pageNumber) holds, and page-sequence takes those whose key equals sequenceKey.
            if ("document".Equals(boundary))
            {
                candidates.AddItem(marker);
            }
            else if ("page".Equals(boundary) && marker.Spans(pageNumber))
            {
                candidates.AddItem(marker);
            }
            else if ("page-sequence".Equals(boundary) && sequenceKey == marker.GetKey())
            {
                candidates.AddItem(marker);
            }
        }
        // A candidate with ContainsOnly(pageNumber) replaces a best that StartsBefore the page, or
        // else one with a larger serial for first-* and a smaller serial for last-*. Any other
        // candidate replaces only a best without ContainsOnly, and only with a larger serial. For
        // example, first-* with A (serial 3, StartsBefore true) then B (serial 5, ContainsOnly
        // true): A is taken first, then B replaces it.
        foreach (Marker candidate in candidates)
        {
            // first-including-carryover is treated exactly like first-starting-within-page.
            if ("first-starting-within-page".Equals(position) || "first-including-carryover".Equals(position))
            {
                bool replace = false;
                if (best == null)
                {
                    replace = true;
                }
                else if (candidate.ContainsOnly(pageNumber))
                {
                    if (best.StartsBefore(pageNumber))
                    {
                        replace = true;
                    }
                    else if (candidate.getSerial() < best.getSerial())
                    {
                        replace = true;
                    }
                }
                else if (!best.ContainsOnly(pageNumber) && candidate.getSerial() > best.getSerial())
                {
                    replace = true;
                }
                if (replace)
                {
                    best = candidate;
                }
            }
            else if ("last-ending-within-page".Equals(position) || "last-starting-within-page".Equals(position))
            {
                // last-ending-within-page and last-starting-within-page share this branch.
                bool replace = false;
                if (best == null)
                {
                    replace = true;
                }
                else if (candidate.ContainsOnly(pageNumber))
                {
                    if (best.StartsBefore(pageNumber))
                    {
                        replace = true;
                    }
                    else if (candidate.getSerial() > best.getSerial())
                    {
                        replace = true;
                    }
                }
                else if (!best.ContainsOnly(pageNumber) && candidate.getSerial() > best.getSerial())
                {
                    replace = true;
                }
                if (replace)
                {
                    best = candidate;
                }
            }
        }
        return best;
    }

    /// <summary>
    /// Returns then increments, so the first call on a writer gives 0.
    /// </summary>
    public int NextObjectNumber()
    {
        return objectCounter++;
    }

    /// <summary>
    /// Null or empty names and null destinations are ignored.
    /// </summary>
    public void AddNamedDestination(string name, NamedDestination destination)
    {
        if (name == null || name.Length == 0 || destination == null)
        {
            return;
        }
        namedDestinations[name] = destination;
    }

    public LogicalPageCollector GetPageSink()
    {
        return pageSink;
    }

    public OperatorHandler GetPageDefinition(int code)
    {
        return operatorTable.GetOperator(code);
    }

    public CharacterClassifier GetRenderContext()
    {
        return characterClassifier;
    }

    public FontShorthandParser GetGraphicsCache()
    {
        return fontShorthandParser;
    }

    /// <summary>
    /// Reconfigures the one shared BorderPainter and returns it, so a later call also changes the
    /// painter an earlier caller still holds.
    /// </summary>
    public BorderPainter PaintPath(FormattingObject area, FormattingObject source, CellBorders borders, LayoutBlock block)
    {
        borderPainter.Configure(area, source, borders, block);
        return borderPainter;
    }

    /// <summary>
    /// Same sharing as PaintPath, for the background painter.
    /// </summary>
    public BackgroundPainter PaintShape(FormattingObject area, FormattingObject source, CellBorders borders, LayoutBlock block, VisitableList layers)
    {
        backgroundPainter.configure(area, source, borders, block, layers);
        return backgroundPainter;
    }

    public PageSetup GetPageSetup()
    {
        return pageSetup;
    }

    public PdfObjectWriter GetLinkWriter()
    {
        return linkWriter;
    }

    public PdfObjectWriter GetDestWriter()
    {
        return destWriter;
    }

    public PdfObjectWriter GetOutlineWriter()
    {
        return outlineWriter;
    }

    public PdfObjectWriter GetPageWriter()
    {
        return pageWriter;
    }

    public PdfObjectWriter GetAnnotWriter()
    {
        return annotWriter;
    }

    public PdfObjectWriter GetImageWriter()
    {
        return imageWriter;
    }

    public PdfObjectWriter GetFontWriter()
    {
        return fontWriter;
    }

    public PdfObjectWriter GetPatternWriter()
    {
        return patternWriter;
    }

    public PdfObjectWriter GetColorWriter()
    {
        return colorWriter;
    }

    public PdfObjectWriter GetXObjectWriter()
    {
        return xObjectWriter;
    }

    public PdfObjectWriter GetExtGStateWriter()
    {
        return extGStateWriter;
    }

    public PdfObjectWriter GetShadingWriter()
    {
        return shadingWriter;
    }

    /// <summary>
    /// Resolved once through the renderer's resource pool from a temporary CompositeBlock whose
    /// properties 64, 66, 71 and 69 are given helvetica, 12pt, normal and normal; later calls
    /// return the cached metrics.
    /// </summary>
    public IFontMetrics GetDefaultFont()
    {
        if (defaultFont == null)
        {
            IFontProvider provider = GetRenderer().GetResourcePool();
            FormattingObject fo = new CompositeBlock(this);
            fo.setProperty((short)64, propertyFactory.GetSpecifiedProperty(64, "helvetica"));
            fo.setProperty((short)66, propertyFactory.GetSpecifiedProperty(66, "12pt"));
            fo.setProperty((short)71, propertyFactory.GetSpecifiedProperty(71, "normal"));
            fo.setProperty((short)69, propertyFactory.GetSpecifiedProperty(69, "normal"));
            defaultFont = provider.getFont(fo);
        }
        return defaultFont;
    }

    /// <summary>
    /// On the first call, resolves the same font as GetDefaultFont, overwriting defaultFont, wraps
    /// it in the dictionary and numbers that dictionary from this writer; later calls return the
    /// same object.
    /// </summary>
    public AcroFormDictionary GetAcroForm()
    {
        if (acroForm == null)
        {
            IFontProvider provider = GetRenderer().GetResourcePool();
            FormattingObject fo = new CompositeBlock(this);
            fo.setProperty((short)64, propertyFactory.GetSpecifiedProperty(64, "helvetica"));
            fo.setProperty((short)66, propertyFactory.GetSpecifiedProperty(66, "12pt"));
            fo.setProperty((short)71, propertyFactory.GetSpecifiedProperty(71, "normal"));
            fo.setProperty((short)69, propertyFactory.GetSpecifiedProperty(69, "normal"));
            defaultFont = provider.getFont(fo);
            acroForm = new AcroFormDictionary(this, defaultFont);
            ((PdfIndirectObject)acroForm).SetNumberFromWriter(this);
        }
        return acroForm;
    }

    public bool IsFontSubsetting()
    {
        return fontSubsetting;
    }

    public void SetFontSubsetting(bool value)
    {
        fontSubsetting = value;
    }

    public ColorProfileSettings GetOutlineBuilder()
    {
        return colorProfile;
    }

    public TextLineAligner GetStyleMapper(CompositeBlock block)
    {
        return lineAligner;
    }

    public BoxAlignmentAdjuster GetPageFormatter(CompositeBlock block)
    {
        return alignmentAdjuster;
    }

    public TextBlockAligner GetMetadataWriter(BlockBox2 block)
    {
        return blockAligner;
    }

    public SpacingState GetImageRegistry()
    {
        return spacingState;
    }

    public TableBorderResolver GetStateManager()
    {
        return borderResolver;
    }

    public TableBorderResolver2 GetLayoutMetrics()
    {
        return layoutMetrics;
    }

    public VisitableList GetOpenRanges()
    {
        return openRanges;
    }

    public VisitableList GetIndexStarts()
    {
        return indexStarts;
    }

    /// <summary>
    /// Looks up without creating, unlike GetOrCreateIndexRange.
    /// </summary>
    public VisitableList GetIndexRange(string name)
    {
        return (VisitableList)indexRanges.getObject(name);
    }

    private VisitableList GetOrCreateIndexRange(string name)
    {
        VisitableList ranges = (VisitableList)indexRanges.getObject(name);
        if (ranges == null)
        {
            ranges = new VisitableList();
            indexRanges.Add(name, ranges);
        }
        return ranges;
    }

    /// <summary>
    /// Null or empty names are ignored. A start appends an open-ended range; an end updates every
    /// range of that name still open-ended, newest first. For example, starts on pages 2 and 5
    /// followed by an end on page 7 pass 7 to both ranges.
    /// </summary>
    public void UpdateIndexRanges(string name, int page, bool isStart)
    {
        if (name == null || name.Length == 0)
        {
            return;
        }
        if (isStart)
        {
            AddIndexRange(name, page);
            return;
        }
        VisitableList ranges = GetOrCreateIndexRange(name);
        // Walks a reversed copy, so the stored list keeps its start order.
        VisitableList reversed = new VisitableList(ranges);
        reversed.Reverse();
        foreach (PageRange range in reversed)
        {
            if (range.isOpenEnded())
            {
                range.update(page);
            }
        }
    }

    private void AddIndexRange(string name, int page)
    {
        if (name == null || name.Length == 0)
        {
            return;
        }
        VisitableList ranges = GetOrCreateIndexRange(name);
        PageRange range = new OpenPageRange(page);
        ranges.AddItem(range);
    }

    /// <summary>
    /// A range started with an id is matched later by EndIndexRange with the same id.
    /// </summary>
    public void AddIndexRangeStart(string name, string id, int page)
    {
        if (name == null || name.Length == 0)
        {
            return;
        }
        VisitableList ranges = GetOrCreateIndexRange(name);
        PageRange range = new IdPageRange(id, page);
        ranges.AddItem(range);
    }

    /// <summary>
    /// Updates only the first range, in start order, for which isRangeForId(id) holds; with no
    /// match it logs a warning and changes nothing.
    /// </summary>
    public void EndIndexRange(string name, string id, int page)
    {
        if (name == null || name.Length == 0)
        {
            return;
        }
        VisitableList ranges = GetOrCreateIndexRange(name);
        bool found = false;
        foreach (PageRange range in ranges)
        {
            if (range.isRangeForId(id))
            {
                range.update(page);
                found = true;
                break;
            }
        }
        if (!found)
        {
            Logger.getLogger().warning("error processing fo:end-index-range with id \"" + id + "\" cannot find matching fo:begin-index-range");
        }
    }

    /// <summary>
    /// Gives null when no resource catalog is set.
    /// </summary>
    public GraphicsStateResource CreateResourceEntry(EntryGroupBuilder builder, int index, bool flag)
    {
        if (resourceCatalog != null)
        {
            return resourceCatalog.CreateRuleObject(this, builder, index, flag);
        }
        return null;
    }

    public PdfPattern CreateLinkedResource(EntryGroupBuilder builder, bool flag, VisitableList colors, VisitableList stops, VisitableList coords)
    {
        return resourceCatalog.CreateGradient(builder, flag, colors, stops, coords);
    }

    public void SetDepth(int value)
    {
        depth = value;
    }

    public int GetDepth()
    {
        return depth;
    }

    /// <summary>
    /// A counter is created once per name, taken from property 271, and reused after that.
    /// Properties 274, 272 and 273 are read only at creation, so later elements with the same name
    /// get the existing counter unchanged. A null element or a missing name gives null.
    /// </summary>
    public ParseState GetOrCreateCustomCounter(FormattingObject fo)
    {
        if (fo == null)
        {
            return null;
        }
        if (!fo.isPropertySpecified((short)271))
        {
            Logger.getLogger().warning("ibex:custom-counter element is missing the counter-name attribute");
            return null;
        }
        if (customCounters == null)
        {
            customCounters = new GenericMap();
        }
        string name = fo.getProperty(271).getString(fo);
        ParseState counter = (ParseState)customCounters.getObject(name);
        if (counter == null)
        {
            Logger.getLogger().info("creating custom number " + name);
            counter = new ParseState();
            customCounters.Add(name, counter);
            // The counter is stored before these reads, so if one throws, the error is logged and
            // the counter keeps whatever was set so far.
            try
            {
                if (fo.isPropertySpecified((short)274))
                {
                    int initial = fo.getProperty(274).getInteger();
                    counter.Depth = initial;
                }
                if (fo.isPropertySpecified((short)272))
                {
                    string root = fo.getProperty(272).getString(fo);
                    // Only the exact string "true" sets the flag; any other value leaves it as it
                    // was.
                    if ("true".Equals(root))
                    {
                        counter.IsRoot = true;
                    }
                }
                if (fo.isPropertySpecified((short)273))
                {
                    string open = fo.getProperty(273).getString(fo);
                    if ("true".Equals(open))
                    {
                        counter.IsOpen = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getLogger().warning(ex);
            }
        }
        return counter;
    }

    public void AddStringValue(string key, string value)
    {
        stringValues.Add(key, value);
    }

    public string GetStringValue(string key)
    {
        return (string)stringValues.getObject(key);
    }

    /// <summary>
    /// Flushes pending objects only when the document is an XslDocumentRenderer with a resource
    /// pool; otherwise it does nothing.
    /// </summary>
    public void FinishRendering()
    {
        XslDocumentRenderer renderer = document as XslDocumentRenderer;
        if (renderer != null)
        {
            PdfDocumentWriter writer = renderer.GetResourcePool();
            if (writer != null)
            {
                writer.FlushPendingObjects();
            }
        }
    }

    /// <summary>
    /// A null or empty url is rejected with a warning; the map is created on the first accepted
    /// entry.
    /// </summary>
    public void AddCredentials(string url, string userName, string password, string domain)
    {
        if (StringUtil.IsNullOrEmpty(url))
        {
            Logger.getLogger().warning("cannot add credentials for empty or null url");
            return;
        }
        Credentials entry = new Credentials();
        entry.userName = userName;
        entry.password = password;
        entry.domain = domain;
        if (credentials == null)
        {
            credentials = new GenericMap();
        }
        credentials.Add(url, entry);
    }

    /// <summary>
    /// Returns the first registered url that is a prefix of the given url; a prefix that ends in the
    /// host name must end where the host name does. Enumeration order decides which one wins when
    /// several prefixes match.
    /// </summary>
    public Credentials FindCredentials(string url)
    {
        if (credentials == null || url == null)
        {
            return null;
        }
        IDictionaryEnumerator e = credentials.GetEnumerator();
        while (e.MoveNext())
        {
            string prefix = (string)e.Key;
            if (prefix != null && url.StartsWith(prefix) && IsPrefixBoundary(url, prefix))
            {
                return (Credentials)e.Value;
            }
        }
        return null;
    }

    private static bool IsPrefixBoundary(string url, string prefix)
    {
        int host = prefix.IndexOf("://");
        if (url.Length == prefix.Length || prefix.EndsWith("/") || (host >= 0 && prefix.IndexOf('/', host + 3) >= 0))
        {
            return true;
        }
        // The url is longer than the prefix here, since it starts with the prefix and the lengths
        // differ, so this index is in range.
        char next = url[prefix.Length];
        return next == '/' || next == '?' || next == '#';
    }

    public void WriteUtf16Text(PdfIndirectObject owner, StringBuilder text)
    {
        WriteUtf16String(owner, text.ToString());
    }

    /// <summary>
    /// Prepends the bytes 254, 255 (FE FF, the UTF-16BE byte order mark that PDF uses for Unicode
    /// text strings) before any encryption, so the mark is encrypted along with the text. Output
    /// then takes the same hex or literal form as WriteEncryptedString.
    /// </summary>
    public void WriteUtf16String(PdfIndirectObject owner, string text)
    {
        byte[] bytes = PdfStreamWriter.GetBigEndianBytes(text);
        byte[] withMark = new byte[bytes.Length + 2];
        Array.Copy(bytes, 0, withMark, 2, bytes.Length);
        withMark[0] = 254;
        withMark[1] = 255;
        bytes = withMark;
        if (encryption != null)
        {
            bytes = encryption.EncryptObjectData(owner, bytes);
            WriteBytes(PdfTokens.LessThan);
            WriteString(ToHexString(bytes));
            WriteBytes(PdfTokens.GreaterThan);
            return;
        }
        WriteBytes(PdfTokens.OpenParen);
        output.Write(bytes, 0, bytes.Length);
        bytesWritten += bytes.Length;
        WriteBytes(PdfTokens.CloseParen);
    }

    public bool IsBlockWritten(BlockBox block)
    {
        return writtenBlocks != null && writtenBlocks.Contains(block);
    }

    public void MarkBlockWritten(BlockBox block)
    {
        writtenBlocks.AddItem(block);
    }

    public PropertyFactory GetFontValueFactory()
    {
        return propertyFactory;
    }

    /// <summary>
    /// Without a document, each call returns a new default user agent rather than a shared one.
    /// </summary>
    public xslfo.DocumentUserAgent GetUserAgent()
    {
        if (document == null)
        {
            return new xslfo.DocumentUserAgent();
        }
        return document.getUserAgent();
    }
}

/*
 * Turns XSL-FO page elements into layout objects and PDF structures. Handlers read
 * fo:page-sequence, fo:page-sequence-master and fo:page-number-citation attributes and make the
 * resulting object the current flow area. Page-number runs get their digits or Roman numerals only
 * when dynamic content is updated, once page numbers are known. Footnote layout runs after the
 * body region is laid out and tries a fixed order of page-break strategies before placing the
 * footnotes and their separator. On the PDF side, the code builds the bookmark outline from dotted
 * paths, a page tree whose child nodes hold at most 33 pages until it is closed, and recorded
 * drawing operations that are replayed onto a content writer.
 */
using System;
using System.Collections;
using System.Text;
using torbera.exceptions;
using torbera.logging;
using GenericMap = xslfo.collections.GenericMap;

/// <summary>
/// Top level of the document outline (bookmarks).
/// </summary>
internal class OutlineRoot : PdfDictionary2 {
    private PdfWriter writer;
    /// <summary>
    /// Top-level outline items only, in insertion order; nested items hang off their parent through
    /// AddChild.
    /// </summary>
    private VisitableList items = new VisitableList();
    /// <summary>
    /// Maps a joined path such as "a.b." to its item, so a later entry can find its parent and
    /// repeated paths are detected.
    /// </summary>
    private GenericMap itemsByPath = new GenericMap();
    public OutlineRoot(PdfWriter rc) : base(rc.GetVersion()) {
        writer = rc;
    }
    /// <summary>
    /// Entries must arrive parent before child: a child is attached only if its parent's path is
    /// already registered, and it is dropped silently otherwise. An entry without a refid is
    /// ignored.
    /// </summary>
    public void AddEntry(VisitableList idSplit, String id, String refid, bool newWindow, String uri, bool nodest, bool isinternal) {
        if (refid == null) {
            return;
        }
        StringBuilder sbFull = new StringBuilder();
        String tokenFull = null;
        // After the loop, sbFull holds every segment and tokenFull holds all but the last. For
        // ["a","b","c"] this gives full "a.b.c." and tokenFull "a.b.", which is the parent's key.
        for (int i = 0;i < idSplit.Count;++i) {
            tokenFull = sbFull.ToString();
            sbFull.Append(idSplit[i]).Append(".");
        }
        String full = sbFull.ToString();
        // The first entry for a path wins; any later entry with the same path is discarded.
        bool hasToken = (itemsByPath[full] != null);
        if (hasToken) {
            return;
        }
        int count = idSplit.Count;
        OutlineItem link = new DestinationOutlineItem(id, refid, newWindow, uri, nodest, isinternal);
        // A single-segment path is a top-level bookmark, so it goes into items rather than under a
        // parent.
        if (count == 1) {
            link.SetNumberFromReference(writer.GetRenderOptions());
            items.Add(link);
            itemsByPath[full] = link;
            return;
        }
        // The parent is found by the prefix path. If no parent was registered, the entry is
        // dropped.
        OutlineItem tok = (OutlineItem)itemsByPath[tokenFull];
        if (tok == null) {
            return;
        }
        link.SetNumberFromReference(writer.GetRenderOptions());
        tok.AddChild(link);
        itemsByPath[full] = link;
    }
    /// <summary>
    /// The root dictionary is appended to v before its items, so it comes first in the output list.
    /// Each item then writes itself with links to its previous and next sibling.
    /// </summary>
    public void MakeObjects(PdfWriter rc, VisitableList v, PdfPageObject catalog) {
        if (items.Count > 0) {
            // Count here is the number of top-level items only, not the total of all nested items.
            addEntry(PdfNames.Count, (PdfValue)new PdfInteger(items.Count));
            addEntry(PdfNames.First, new PdfIndirectRef((PdfIndirectObject)items[0]));
            addEntry(PdfNames.Last, new PdfIndirectRef((PdfIndirectObject)items[items.Count - 1]));
        }
        v.Add(new PdfObjectEntry(rc, (PdfIndirectObject)this));
        if (items.Count > 0) {
            PdfIndirectObject previous = null;
            PdfIndirectObject next = null;
            OutlineItem[] all = (OutlineItem[])items.ToArray(typeof(OutlineItem));
            // Each item gets its neighbours at the same level. With three items, item 0 gets
            // previous null and next item 1, item 1 gets items 0 and 2, and item 2 gets item 1 and
            // next null.
            for (int i = 0;i < all.Length;++i) {
                if (i == 0) {
                    previous = null;
                } else {
                    previous = all[i - 1];
                }
                if (i + 1 == all.Length) {
                    next = null;
                } else {
                    next = all[i + 1];
                }
                all[i].makePDFObjects(rc, v, this, next, previous);
            }
        }
    }
    public bool IsEmpty() {
        return items.Count == 0;
    }
}

/// <summary>
/// Lays out the regions of a page, including its footnotes.
/// </summary>
internal class FootnoteLayouter {
    /// <summary>
    /// Lays out the body region with a manager chosen by its column count, then lays out footnotes
    /// when the body has any. If footnotes were laid out, every block in blocks has its border
    /// suppressed.
    /// </summary>
    public void LayoutFootnotes(XmlContext context, Page page, VisitableList pending, VisitableList blocks) {
        PdfWriter writer = page.GetWriter();
        RegionArea body = page.GetBodyRegion();
        if (body == null) {
            return;
        }
        // The footnote region is only checked when the body has no blocks. A body that is empty
        // except for footnotes still goes on to layout.
        bool empty = body.IsBlockListEmpty();
        FootnoteRegion footnoteRegion;
        if (empty) {
            footnoteRegion = body.getFootnoteRegion();
            if (footnoteRegion != null) {
                empty = footnoteRegion.IsBlockListEmpty();
            }
        }
        if (empty) {
            return;
        }
        ILayoutable manager = null;
        // Only an AreaRegion with more than one column uses the block manager; a single column or
        // any other region type uses the region manager.
        if (body is AreaRegion && body.getColumnCount() > 1) {
            manager = new BlockLayoutManager(body, writer);
        } else {
            manager = new RegionLayoutManager(body, writer);
        }
        manager.layout(context, pending);
        body.ApplyPostLayoutAlignment();
        if (body.hasFootnotes()) {
            this.LayoutFootnoteArea(page, body, manager, pending, blocks);
            foreach (SequencedBlock block in blocks) {
                block.setBorderSuppressed(true);
            }
        }
    }
    /// <summary>
    /// Lays out every non-empty region of the page except the body, with no context and no pending
    /// list. Unlike the body, any AreaRegion here gets the block manager whatever its column count.
    /// </summary>
    public void LayoutPendingFootnotes(Page page) {
        RegionArea body = page.GetBodyRegion();
        PdfWriter writer = page.GetWriter();
        VisitableList regions = page.GetRegions();
        ILayoutable manager;
        foreach (RegionArea region in regions) {
            if (!region.IsBlockListEmpty()) {
                if (body == null || !object.ReferenceEquals(region, body)) {
                    manager = null;
                    if (region is AreaRegion) {
                        manager = new BlockLayoutManager(region, writer);
                    } else {
                        manager = new RegionLayoutManager(region, writer);
                    }
                    manager.layout(null, null);
                    region.ApplyPostLayoutAlignment();
                }
            }
        }
    }
    /// <summary>
    /// Fills a shared BlockBuildState and hands it to each page-break strategy in turn. depth
    /// carries the total footnote height, and blockIndex carries the separator height when a
    /// separator is laid out.
    /// </summary>
    private void LayoutFootnoteArea(Page page, RegionArea body, ILayoutable manager, VisitableList pending, VisitableList blocks) {
        BlockBuildState state = new BlockBuildState();
        state.resultObjects = blocks;
        state.pendingObjects = pending;
        state.owner = manager;
        state.currentFont = body;
        state.context = page.GetWriter();
        body.layoutFootnotes();
        state.depth = body.getHeightOfFootnotes();
        // A zero footnote height means there is nothing to place, so no separator or strategy work
        // is done.
        if (state.depth > 0) {
            IPageSequenceRenderer renderer = state.context.GetPageAssembler();
            PageSequence sequence = renderer.getCurrentPageSequence();
            if (sequence != null) {
                StaticContentNode separator = sequence.FindStaticContent(RegionNames.FootnoteSeparator);
                RegionArea separatorRegion = body.getFootnoteSeparatorRegion();
                // The separator is laid out only when the page sequence defines footnote-separator
                // static content and the body provides a region for it. Without both, blockIndex
                // keeps its default.
                if (separator != null && separatorRegion != null) {
                    separator.LayoutStaticContent(separatorRegion, renderer.getXMLContext());
                    body.layoutSeparator();
                    state.blockIndex = body.getHeightOfFootnoteSeparator();
                    Logger.getLogger().debug("heightOfSeparator = " + state.blockIndex);
                }
                bool done = false;
                VisitableList strategies = new VisitableList();
                strategies.AddItem(new SpaceCheckStrategy());
                strategies.AddItem(new KeepWithNextFootnoteStrategy());
                strategies.AddItem(new SingleBlockFootnoteStrategy());
                strategies.AddItem(new SplitBlockStrategy());
                // Order matters: the first strategy whose layout returns true ends the search, so
                // later strategies run only when earlier ones fail.
                foreach (PageBreakStrategy strategy in strategies) {
                    done = strategy.layout(state);
                    if (done) {
                        break;
                    }
                }
                // When every strategy fails, the footnotes are left unpositioned and only an info
                // message is logged.
                if (!done) {
                    Logger.getLogger().info("unable to layout footnotes");
                    return;
                }
                // Footnotes are first trimmed to those on this page, then positioned, then the
                // separator is placed.
                body.limitFootnotesToWhatIsOnPage();
                body.positionFootnotes();
                body.positionFootnoteSeparatorRegion();
            }
        }
    }
}

internal class UrlPatterns {
    public static string HttpOrFilePattern = "^http://|^file://";
    public static string AnyWebOrFilePattern = "^http://|^https://|^file://";
    public static string HttpPattern = "^http://";
    public static string HttpsPattern = "^https://";
    public static string FilePattern = "^file://";
}

internal class PageNumberCitationFactory : PlaceholderTextNode, ISizeMaker {
    /// <summary>
    /// Marks the node as dynamic, so its text is filled in later by the value run it creates.
    /// </summary>
    public PageNumberCitationFactory(PdfWriter rc) : base(rc) {
        setHasDynamicContent(true);
    }
    /// <summary>
    /// Each call creates a new value run tied to the writer's page at that moment.
    /// </summary>
    public TextRun CreateText(float fontSize, PdfWriter rc) {
        return new PageNumberCitationValue(rc, fontSize, rc.GetCurrentPage());
    }
}

internal class PageNumberCitationValue : TextRun, IDynamicMarker, IDynamicContent {
    /// <summary>
    /// Starts with the text "[id]" and dynamic content turned off. updateDynamicContent replaces
    /// the text with the cited page number.
    /// </summary>
    internal PageNumberCitationValue(PdfWriter rc, float fontSize, Page page) : base(rc, fontSize, page) {
        setHasDynamicContent(false);
        String numstr = "[id]";
        ClearCharacters();
        for (int i = 0;i < numstr.Length;++i) {
            AddCharacter(numstr[i]);
        }
    }
    public override bool isWhiteSpace() {
        return false;
    }
    /// <summary>
    /// The format comes from the writer's page reference name for val and is "1" when there is no
    /// writer. "i" and "I" select Roman numerals, with "i" lowercasing the result: if ToRoman
    /// returns "XIV" for 14, the text becomes "xiv". Any other format gives plain decimal digits.
    /// </summary>
    private void SetFormattedNumber(PdfWriter rc, String val, int pageNumber) {
        String format = "1";
        if (rc != null) {
            format = rc.GetPageRefName(val);
        }
        String numString = "";
        if ("i".Equals(format) || "I".Equals(format)) {
            numString = RomanNumeralConverter.ToRoman(pageNumber);
            if (numString != null && "i".Equals(format)) {
                numString = numString.ToLower();
            }
        } else {
            StringBuilder sb = new StringBuilder();
            sb.Append(pageNumber);
            numString = sb.ToString();
        }
        ClearCharacters();
        for (int i = 0;i < numString.Length;++i) {
            AddCharacter(numString[i]);
        }
    }
    public override void updateDynamicContent(PdfWriter rc) {
        // Reads property 226, the same property PageNumberCitationHandler checks before warning
        // about a missing ref-id. With no value, the current text is left as it is.
        String val = getProperty(226).getString(this);
        if (val == null) {
            return;
        }
        int pageNumber = rc.GetPageNumberForRef(val);
        SetFormattedNumber(rc, val, pageNumber);
    }
    /// <summary>
    /// Walks up the parent chain and returns the nearest CompositeBlock ancestor, or null when
    /// there is none.
    /// </summary>
    internal CompositeBlock getAncestorCompositeBlock() {
        FormattingObject parent = getParent();
        while (parent != null && !(parent is CompositeBlock)) {
            parent = parent.getParent();
        }
        return (CompositeBlock)parent;
    }
}

internal class PageNumberFactory2 : PlaceholderTextNode, ISizeMaker {
    /// <summary>
    /// Marks the node as dynamic, so the page number is filled in after layout.
    /// </summary>
    internal PageNumberFactory2(PdfWriter rc) : base(rc) {
        setHasDynamicContent(true);
    }
    public TextRun CreateText(float fontSize, PdfWriter rc) {
        return new PageNumberValue(rc, fontSize, rc.GetCurrentPage());
    }
}

internal abstract class PageNumberBase : TextRun, IDynamicResult {
    /// <summary>
    /// Number runs start as dynamic, so their text is set during dynamic-content updates or by
    /// ExpandAll.
    /// </summary>
    public PageNumberBase(PdfWriter rc, float fontSize, Page page) : base(rc, fontSize, page) {
        setHasDynamicContent(true);
    }
    public override bool isWhiteSpace() {
        return false;
    }
    /// <summary>
    /// Property 174 gives the number format. The run's own value is used when it is specified,
    /// otherwise the enclosing page sequence's value, otherwise "1". "i" and "I" give Roman
    /// numerals as in PageNumberCitationValue, and anything else gives decimal digits.
    /// </summary>
    protected void setPageNumberText(int pageNumber) {
        String format = "1";
        if (isPropertySpecified(174)) {
            xslfo.properties.Property property = getProperty(174);
            format = property.getString(this);
        } else {
            PageSequence sequence = getPageSequence();
            if (sequence != null) {
                xslfo.properties.Property property = sequence.getProperty(174);
                format = property.getString(sequence);
            }
        }
        String numString = "";
        if ("i".Equals(format) || "I".Equals(format)) {
            numString = RomanNumeralConverter.ToRoman(pageNumber);
            if (numString != null && "i".Equals(format)) {
                numString = numString.ToLower();
            }
        } else {
            StringBuilder sb = new StringBuilder();
            sb.Append(pageNumber);
            numString = sb.ToString();
        }
        ClearCharacters();
        for (int i = 0;i < numString.Length;++i) {
            base.AddCharacter(numString[i]);
        }
    }
    /// <summary>
    /// Sets the text to a known number and then clears the dynamic-content flag.
    /// </summary>
    public void ExpandAll(int pageNumber) {
        this.setPageNumberText(pageNumber);
        setHasDynamicContent(false);
    }
    public override void dumpPosition() {
    }
}

internal class PageNumberValue : PageNumberBase {
    public PageNumberValue(PdfWriter rc, float fontSize, Page page) : base(rc, fontSize, page) {
    }
    /// <summary>
    /// The number comes from the nearest enclosing Page. If no Page ancestor exists, a warning is
    /// logged and the text stays unchanged.
    /// </summary>
    public override void updateDynamicContent(PdfWriter rc) {
        FormattingObject parent = this;
        while (parent != null && !(parent is Page)) {
            parent = parent.getParent();
        }
        if (parent == null) {
            Logger.getLogger().warning("Cannot find parent page to get page number");
            return;
        }
        Page parentPage = (Page)parent;
        if (parentPage != null) {
            this.setPageNumberText(parentPage.GetPageNumber());
        }
    }
}

internal class PageCounterFactory : PlaceholderTextNode, ISizeMaker {
    /// <summary>
    /// Marks the node as dynamic, so the counter value is filled in after layout.
    /// </summary>
    internal PageCounterFactory(PdfWriter rc) : base(rc) {
        setHasDynamicContent(true);
    }
    public TextRun CreateText(float fontSize, PdfWriter rc) {
        return new PageCounterValue(rc, fontSize, rc.GetCurrentPage());
    }
}

internal class PageTotalFactory : PlaceholderTextNode, ISizeMaker {
    /// <summary>
    /// Marks the node as dynamic, so the total is filled in after layout.
    /// </summary>
    internal PageTotalFactory(PdfWriter rc) : base(rc) {
        setHasDynamicContent(true);
    }
    public TextRun CreateText(float fontSize, PdfWriter rc) {
        return new PageTotalValue(rc, fontSize, rc.GetCurrentPage());
    }
}

internal class PageCounterValue : PageNumberBase {
    public PageCounterValue(PdfWriter rc, float fontSize, Page page) : base(rc, fontSize, page) {
    }
    /// <summary>
    /// The counter object comes from the writer and is shared, so the order in which runs are
    /// updated decides the numbers. Index records the value shown, which PageTotalValue later
    /// reads.
    /// </summary>
    public override void updateDynamicContent(PdfWriter rc) {
        ParseState counter = rc.GetOrCreateCustomCounter(this);
        if (counter == null) {
            return;
        }
        // An open counter is advanced before display. With Depth 3 and IsOpen true, the run shows
        // 4 and Index becomes 4.
        if (counter.IsOpen) {
            counter.Depth++;
        }
        this.setPageNumberText(counter.Depth);
        counter.Index = counter.Depth;
        // A root counter is advanced after display. With Depth 3, IsOpen false and IsRoot true,
        // the run shows 3, Index becomes 3 and Depth becomes 4.
        if (counter.IsRoot) {
            counter.Depth++;
        }
    }
}

internal class PageTotalValue : PageNumberBase, IDynamicMarker, IDynamicContent {
    /// <summary>
    /// Starts with the text "[id]" and dynamic content turned off, like the citation value.
    /// </summary>
    public PageTotalValue(PdfWriter rc, float fontSize, Page page) : base(rc, fontSize, page) {
        setHasDynamicContent(false);
        String numstr = "[id]";
        ClearCharacters();
        for (int i = 0;i < numstr.Length;++i) {
            AddCharacter(numstr[i]);
        }
    }
    /// <summary>
    /// Shows the counter's Index, which is the last value stored by a PageCounterValue updated with
    /// the same counter before this run.
    /// </summary>
    public override void updateDynamicContent(PdfWriter rc) {
        ParseState counter = rc.GetOrCreateCustomCounter(this);
        if (counter == null) {
            return;
        }
        this.setPageNumberText(counter.Index);
    }
}

internal class PageSequence : FormattingObject {
    /// <summary>
    /// Incremented by IncrementPageCount; it is never reset here.
    /// </summary>
    private int pageCount;
    /// <summary>
    /// Master set through SetPageMaster. It is only used by GetMasterName, and only when it is a
    /// PageSequenceMaster.
    /// </summary>
    private PageMasterReferenceBase pageMaster;
    private int sequenceNumber;
    /// <summary>
    /// Master chosen by PageSequenceHandler from the master-reference attribute.
    /// </summary>
    private PageMasterReferenceBase currentPageMaster;
    private bool forcePageCount;
    private bool flowing;
    /// <summary>
    /// Static-content nodes in the order added. FindStaticContent returns the first one whose name
    /// matches.
    /// </summary>
    private VisitableList staticContents = new VisitableList();
    public PageSequence(PdfWriter rc) : base(rc) {
    }
    public void setFlowing(bool b) {
        flowing = b;
    }
    public bool IsFlowing() {
        return flowing;
    }
    /// <summary>
    /// This returns the force-page-count flag.
    /// </summary>
    public bool IsForcePageCount() {
        return forcePageCount;
    }
    public void SetForcePageCount(bool b) {
        forcePageCount = b;
    }
    public bool HasStaticContent() {
        return staticContents.Count > 0;
    }
    public int SequenceNumber() {
        return sequenceNumber;
    }
    public void IncrementSequenceNumber() {
        sequenceNumber++;
    }
    public VisitableList GetStaticContents() {
        return staticContents;
    }
    public void AddStaticContent(StaticContentNode content) {
        staticContents.Add(content);
    }
    internal void SetCurrentPageMaster(PageMasterReferenceBase master) {
        currentPageMaster = master;
    }
    internal PageMasterReferenceBase GetCurrentPageMaster() {
        return currentPageMaster;
    }
    public void SetPageMaster(PageMasterReferenceBase master) {
        pageMaster = master;
    }
    /// <summary>
    /// Returns null unless the page master is a PageSequenceMaster. Otherwise the sequence master
    /// decides the name, based on first.
    /// </summary>
    public String GetMasterName(bool first) {
        if (pageMaster == null) {
            return null;
        }
        if (!(pageMaster is PageSequenceMaster)) {
            return null;
        }
        PageSequenceMaster sequenceMaster = (PageSequenceMaster)pageMaster;
        return sequenceMaster.findLastMasterName(first);
    }
    /// <summary>
    /// Compares name with each node's property 182 string. This is how the footnote layout finds
    /// the footnote-separator content. A null name gives null.
    /// </summary>
    public StaticContentNode FindStaticContent(String name) {
        if (staticContents == null || name == null) {
            return null;
        }
        String token;
        foreach (StaticContentNode next in staticContents) {
            token = next.getProperty(182).getString(next);
            if (name.Equals(token)) {
                return next;
            }
        }
        return null;
    }
    public int PageCount() {
        return pageCount;
    }
    public void IncrementPageCount() {
        pageCount++;
    }
}

internal class PageSequenceMasterHandler : FoElementHandler {
    /// <summary>
    /// A page-sequence-master is accepted only where the SAX handler reports the top flow, and it
    /// must have a master-name. It is then registered and becomes the current flow area for its
    /// child elements.
    /// </summary>
    public override void start(XmlContext context, GenericMap attrs) {
        if (!context.SaxImpl.IsTopFlow()) {
            throw new TORBERAException("found fo:page-sequence-master element not inside fo:layout-master-set element ");
        }
        String masterName = attrs.getString("master-name");
        if (masterName == null) {
            throw new TORBERAException(context.GetLocationInfo() + " fo:page-sequence-master is missing master-name");
        }
        PageSequenceMaster master = new PageSequenceMaster(context.Renderer, masterName);
        master.applyAttributes(context, attrs);
        context.SaxImpl.AddPageSequenceMaster(master);
        context.SetFlowArea(master);
    }
}

internal class PageSequenceHandler : FoElementHandler {
    /// <summary>
    /// The copy is taken first and passed to StartPageSequence, while attrs itself goes to
    /// EndPageSequence.
    /// </summary>
    public override void start(XmlContext context, GenericMap attrs) {
        GenericMap clone = (GenericMap)attrs.Clone();
        EndPageSequence(context, attrs);
        this.StartPageSequence(context, clone);
    }
    /// <summary>
    /// master-reference is preferred; master-name is accepted with a warning, and having neither is
    /// an error. The name must exist among the renderer's page masters. That master is reset before
    /// the new sequence starts using it.
    /// </summary>
    private void StartPageSequence(XmlContext rc, GenericMap attrs) {
        String masterName = attrs.getString("master-reference");
        if (masterName == null) {
            masterName = attrs.getString("master-name");
            if (masterName == null) {
                throw new TORBERAException("fo:page-sequence has no master-reference attribute");
            }
            Logger.getLogger().warning("fo:page-sequence has no master-reference attribute, using master-name");
        }
        XslDocumentRenderer renderer = rc.Ancestors;
        renderer.GetPageMasters();
        GenericMap masters = renderer.GetPageMasters();
        PageMasterReferenceBase layoutMaster = (PageMasterReferenceBase)masters[masterName];
        if (layoutMaster == null) {
            throw new Exception(rc.GetLocationInfo() + " fo:page-sequence has master-reference attribute '" + masterName + "' which does not exist");
        }
        layoutMaster.reset();
        PageSequence seq = new PageSequence(rc.Renderer);
        seq.initialiseFromSource(attrs, rc);
        seq.SetCurrentPageMaster(layoutMaster);
        // The new sequence becomes both the current flow area and the SAX handler's page sequence,
        // so content that follows is attached to it.
        rc.SetFlowArea(seq);
        rc.SaxImpl.SetPageSequence(seq);
    }
    /// <summary>
    /// Checks that the flow area is still a PageSequence when the element closes; anything else
    /// logs a severe message and throws.
    /// </summary>
    public override void end(XmlContext context) {
        Object fo = context.GetFlowArea();
        if (!(fo is PageSequence)) {
            if (fo is FormattingObject) {
                FormattingObject formattingObject = (FormattingObject)fo;
                formattingObject.getSourceLocation();
            }
            String debugmessage = "error in XML, expected a PageSequence but did not find one, cannot continue";
            Logger.getLogger().severe(debugmessage);
            throw new TORBERAException(debugmessage);
        }
    }
}

internal class PageNumberCitationHandler : FoElementHandler {
    /// <summary>
    /// A citation without a ref-id only triggers a warning; it is still appended inline and made
    /// the current flow area.
    /// </summary>
    public override void start(XmlContext context, GenericMap attrs) {
        TextNode citation = new PageNumberCitationFactory(context.Renderer);
        citation.initialiseFromSource(attrs, context);
        if (!citation.isPropertySpecified(226)) {
            Logger.getLogger().warning("a fo:page-number-citation does not have a ref-id attribute");
        }
        context.SaxImpl.AppendInline(citation);
        context.SetFlowArea(citation);
    }
}

/// <summary>
/// Named page sizes, values are in millipoints.
/// </summary>
internal class PageSize {
    public int widthMps;
    public int heightMps;
    public static readonly PageSize A3;
    public static readonly PageSize A4;
    public static readonly PageSize A5;
    public static readonly PageSize Legal;
    public static readonly PageSize Tabloid;
    public static readonly PageSize Letter;
    public static readonly PageSize Executive;
    public static GenericMap namedSizes;
    public PageSize(int xMps, int yMps) {
        this.widthMps = xMps;
        this.heightMps = yMps;
    }
    /// <summary>
    /// Each size is created width first, height second, so every named size is portrait. The
    /// numbers go through UnitConverter.ConvertToMillipoints; A4, for example, is 210 by 297.
    /// </summary>
    static PageSize() {
        A3 = new PageSize(UnitConverter.ConvertToMillipoints(297), UnitConverter.ConvertToMillipoints(420));
        A4 = new PageSize(UnitConverter.ConvertToMillipoints(210), UnitConverter.ConvertToMillipoints(297));
        A5 = new PageSize(UnitConverter.ConvertToMillipoints(148), UnitConverter.ConvertToMillipoints(210));
        Legal = new PageSize(UnitConverter.ConvertToMillipoints(216), UnitConverter.ConvertToMillipoints(356));
        Tabloid = new PageSize(UnitConverter.ConvertToMillipoints(279), UnitConverter.ConvertToMillipoints(432));
        Letter = new PageSize(UnitConverter.ConvertToMillipoints(216), UnitConverter.ConvertToMillipoints(279));
        Executive = new PageSize(UnitConverter.ConvertToMillipoints(190), UnitConverter.ConvertToMillipoints(254));
        namedSizes = new GenericMap();
        namedSizes["a3"] = A3;
        namedSizes["a4"] = A4;
        namedSizes["legal"] = Legal;
        namedSizes["tabloid"] = Tabloid;
        namedSizes["letter"] = Letter;
        namedSizes["executive"] = Executive;
        namedSizes["a5"] = A5;
    }
    /// <summary>
    /// Lookup ignores case, so "Letter" finds the "letter" entry. Both a null and an unknown name
    /// log a warning and fall back to A4.
    /// </summary>
    public static PageSize FromName(String size) {
        if (size == null) {
            Logger.getLogger().warning("page size is null defaulting to A4");
            return A4;
        }
        PageSize page = (PageSize)namedSizes[size.ToLower()];
        if (page != null) {
            return page;
        }
        Logger.getLogger().warning("page size is null defaulting to A4");
        return A4;
    }
}

/// <summary>
/// Node of the PDF page tree, split into child nodes when it grows too large.
/// </summary>
internal class PageSegment : PdfDictionary2 {
    private bool closed;
    /// <summary>
    /// Child node receiving pages while the segment is open; set to null each time it is flushed.
    /// </summary>
    private PageSegment current;
    /// <summary>
    /// Child node created by Split that receives every page added after Close.
    /// </summary>
    private PageSegment overflow;
    private VisitableList renderedObjects = new VisitableList();
    private EntryList kids = new EntryList();
    /// <summary>
    /// Counts every page added, whichever child it went into.
    /// </summary>
    private int count = 0;
    public PageSegment(int number) : base(number) {
        addEntry(PdfNames.Type, (PdfValue)PdfNames.Pages);
    }
    /// <summary>
    /// Open segments fill current until it holds MaxKids pages, then flush it and start a new one;
    /// with 33 as the limit, the 34th page opens a second child. After Close, pages go to overflow,
    /// so Split must have run first.
    /// </summary>
    public void AddContent(PdfWriter writer, PdfPage page) {
        if (!closed) {
            if (current == null) {
                current = new PageSegment(writer.GetVersion());
            }
            if (current.kids.GetEntryCount() >= MaxKids) {
                FlushCurrent(writer);
            }
            // FlushCurrent sets current to null, so a fresh child is needed after a flush.
            if (current == null) {
                current = new PageSegment(writer.GetVersion());
            }
            current.kids.add(new PdfObjectReference((PdfIndirectObject)page));
            page.WriteContent(writer, renderedObjects, current);
        } else {
            overflow.kids.add(new PdfObjectReference((PdfIndirectObject)page));
            page.WriteContent(writer, renderedObjects, overflow);
        }
        count++;
        ResourceWriter resources = (ResourceWriter)writer;
        GenericMap cache = resources.GetResourceCache();
        VisitableList output = writer.GetResourceCatalog().GetOutputObjects();
        PdfStream stream;
        IFileBacked fileBacked;
        // Renders every cached resource stream into the catalog's output. File-backed streams
        // already written are skipped, and newly written ones are marked and freed so each is
        // emitted once. Streams that are not file-backed are rendered again on each call.
        foreach (DictionaryEntry next in cache) {
            stream = (PdfStream)next.Value;
            if (stream != null) {
                fileBacked = null;
                if (stream is IFileBacked) {
                    fileBacked = (IFileBacked)stream;
                    if (fileBacked.hasBeenWrittenToFile()) {
                        continue;
                    }
                }
                output.AddRange(stream.getRenderedObjects(writer));
                if (fileBacked != null) {
                    fileBacked.setWrittenToFile(true);
                    fileBacked.freeSpace();
                }
            }
        }
    }
    /// <summary>
    /// Hands over the collected objects and starts a new list, so the same objects are not returned
    /// twice.
    /// </summary>
    public VisitableList TakeRenderedObjects() {
        VisitableList result = renderedObjects;
        renderedObjects = new VisitableList();
        return result;
    }
    /// <summary>
    /// Finishes the tree: pending children are flushed first, then this node's Count (all pages
    /// added) and Kids are set, and the node itself is added last to the returned list.
    /// </summary>
    public VisitableList SetNumberFromWriter(PdfWriter writer) {
        FlushCurrent(writer);
        this.FlushOverflow(writer);
        addEntry(PdfNames.Count, (PdfValue)new PdfInteger(count));
        addEntry(PdfNames.Kids, (PdfValue)kids);
        renderedObjects.Add(new PdfObjectEntry(writer, (PdfIndirectObject)this));
        return renderedObjects;
    }
    public int GetSegmentCount() {
        return count;
    }
    public int GetNextIndex() {
        // One past the number of pages added: after 5 pages it returns 6.
        return GetSegmentCount() + 1;
    }
    /// <summary>
    /// Gives the child its own Count and Kids plus a Parent link to this node. It then emits the
    /// child and references it from this node's kids. Clearing current makes the next AddContent
    /// start a new child.
    /// </summary>
    private void FlushCurrent(PdfWriter writer) {
        if (current == null) {
            return;
        }
        current.addEntry(PdfNames.Count, (PdfValue)new PdfInteger(current.kids.GetEntryCount()));
        current.addEntry(PdfNames.Kids, (PdfValue)current.kids);
        current.addEntry(PdfNames.Parent, new PdfIndirectRef(this));
        renderedObjects.Add(new PdfObjectEntry(writer, (PdfIndirectObject)current));
        kids.add(new PdfObjectReference((PdfIndirectObject)current));
        current = null;
    }
    /// <summary>
    /// Unlike FlushCurrent, this does not add the overflow to kids, because Split already
    /// referenced it when creating it.
    /// </summary>
    private void FlushOverflow(PdfWriter writer) {
        if (overflow == null) {
            return;
        }
        overflow.addEntry(PdfNames.Count, (PdfValue)new PdfInteger(overflow.kids.GetEntryCount()));
        overflow.addEntry(PdfNames.Kids, (PdfValue)overflow.kids);
        overflow.addEntry(PdfNames.Parent, new PdfIndirectRef(this));
        renderedObjects.Add(new PdfObjectEntry(writer, (PdfIndirectObject)overflow));
    }
    /// <summary>
    /// Adding pages after Close relies on overflow existing, which only Split creates.
    /// </summary>
    public void Close(PdfWriter writer) {
        closed = true;
        FlushCurrent(writer);
    }
    /// <summary>
    /// The overflow child is created once and referenced in kids right away, so it sits after every
    /// child flushed so far.
    /// </summary>
    public void Split(PdfWriter writer) {
        FlushCurrent(writer);
        if (overflow == null) {
            overflow = new PageSegment(writer.GetVersion());
            kids.add(new PdfObjectReference((PdfIndirectObject)overflow));
        }
    }
    /// <summary>
    /// Largest number of pages a child node takes while the segment is open.
    /// </summary>
    private static int MaxKids = 33;
}

/// <summary>
/// A recorded drawing operation, replayed onto a content writer.
/// </summary>
internal abstract class PdfOperation {
    public abstract void execute(PdfWriter rc, PdfContentWriter ts);
}

internal class StrokeColorOperation : PdfOperation {
    private ColorValue color;
    public StrokeColorOperation(ColorValue color) {
        this.color = color;
    }
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        ts.SetStrokingColor(rc, this.color);
    }
}

internal class FillColorOperation : PdfOperation {
    private ColorValue color;
    public FillColorOperation(ColorValue color) {
        this.color = color;
    }
    public ColorValue GetColor() {
        return color;
    }
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        ts.SetNonStrokingColor(rc, color);
    }
}

internal class LineWidthOperation : PdfOperation {
    private int width;
    public LineWidthOperation(int width) {
        this.width = width;
    }
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        ts.SetRenderMode(rc, this.width);
    }
}

internal class DashThreeOperation : PdfOperation {
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        // Writes the PDF dash operator directly: a dash array of [3] with phase 0 gives dashes and
        // gaps of 3 units each.
        rc.WriteString("[3] 0 d");
    }
}

internal class DashOneOperation : PdfOperation {
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        // Dash array [1] with phase 1 gives 1-unit dashes and gaps, with the pattern starting one
        // unit in.
        rc.WriteString("[1] 1 d");
    }
}

internal class RectangleOperation : PdfOperation {
    public int Top;
    public int Left;
    public int Width;
    public int Height;
    public RectangleOperation(int top, int left, int width, int height) {
        this.Top = top;
        this.Left = left;
        this.Width = width;
        this.Height = height;
    }
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        // Left is passed as x and Top as y. The height is negated, so the rectangle extends down
        // from Top when y grows upward.
        ts.DrawRectangle(rc, this.Left, this.Top, this.Width, -this.Height);
    }
}

internal class MoveToOperation : PdfOperation {
    private int x;
    private int y;
    public MoveToOperation(int x, int y) {
        this.x = x;
        this.y = y;
    }
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        ts.MoveTo(rc, this.x, this.y);
    }
}

internal class ResetLineWidthOperation : PdfOperation {
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        // Passes 0 to SetRenderMode before starting a new path.
        ts.SetRenderMode(rc, 0);
        ts.MarkPathStart(rc);
    }
}

internal class FlushOperation : PdfOperation {
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        ts.EndTextBlock(rc);
    }
}

internal class PointOperation : PdfOperation {
    private int x;
    private int y;
    public PointOperation(int x, int y) {
        this.x = x;
        this.y = y;
    }
    public int X() {
        return x;
    }
    public int Y() {
        return y;
    }
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        ts.SetTextOffset(rc, x, y);
    }
}

internal class BeginOperation : PdfOperation {
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        ts.MarkClipStart(rc);
    }
}

internal class EndOperation : PdfOperation {
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        ts.FlushText(rc);
    }
}

internal class FillOperation : PdfOperation {
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        ts.MarkFillEnd(rc);
    }
}

internal class StrokeOperation : PdfOperation {
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
        ts.MarkShapeEnd(rc);
    }
}

internal class NoOperation : PdfOperation {
    public override void execute(PdfWriter rc, PdfContentWriter ts) {
    }
}

internal class OffsetBlockArea : PositionedArea {
    private int lineWidth;
    /// <summary>
    /// widthMps is stored in startOffset and heightMps in blockSize; x and y are kept as offsets
    /// applied when the area is positioned.
    /// </summary>
    public OffsetBlockArea(PdfWriter rc, int x, int y, int widthMps, int heightMps, int lineWidthMps) : base(rc) {
        startOffset = widthMps;
        blockSize = heightMps;
        lineWidth = lineWidthMps;
        offsetX = x;
        offsetY = y;
    }
    /// <summary>
    /// blockSize becomes the absolute value of the larger of offsetY and blockSize. offsetY 5000
    /// with blockSize 3000 gives 5000; offsetY -8000 with blockSize -2000 gives 2000.
    /// </summary>
    public override void recalcOwnBPDAfterLockCheck(PdfWriter rc) {
        blockSize = Math.Abs(Math.Max(offsetY, blockSize));
    }
    /// <summary>
    /// The offset is added on top of the position already assigned. Because offsetY is subtracted,
    /// a positive offsetY lowers yPosition.
    /// </summary>
    public override void positionObjectsOnPage(Page page) {
        xPosition += offsetX;
        yPosition -= offsetY;
    }
    public int GetLineWidth() {
        return lineWidth;
    }
}

internal class PdfObjectArray : PdfValue {
    private object[] values;
    public PdfObjectArray(object[] values) {
        this.values = values;
    }
    /// <summary>
    /// Writes the array's opening and closing bytes around its elements. Elements that are not
    /// IPdfWritable are skipped without output.
    /// </summary>
    public override void writeAsPDF(PdfWriter rc) {
        rc.WritePrefixBytes();
        for (int i = 0;i < this.values.Length;++i) {
            if (this.values[i] is IPdfWritable) {
                ((IPdfWritable)this.values[i]).writeAsPDF(rc);
            }
        }
        rc.WriteSuffixBytes();
    }
}

internal class PdfIndirectArray : PdfIndirectObject {
    private PdfObjectList items;
    /// <summary>
    /// Constructed with object number 0; the number written is whatever getNumber returns when
    /// writeAsPDF runs.
    /// </summary>
    public PdfIndirectArray() : base(0) {
    }
    /// <summary>
    /// Null items are ignored, and the list is created on the first non-null item.
    /// </summary>
    public void AddItem(IPdfWritable item) {
        if (item == null) {
            return;
        }
        if (items == null) {
            items = new PdfObjectList();
        }
        items.AddItem(item);
    }
    public override void writeAsPDF(PdfWriter rc) {
        rc.WriteObjectStart(getNumber());
        // With no items, only the opening and closing bytes are written, which gives an empty
        // array.
        if (items == null) {
            rc.WritePrefixBytes();
            rc.WriteSuffixBytes();
        } else {
            items.writeAsPDF(rc);
        }
        rc.WriteTrailerBytes();
        rc.WriteEndObject();
    }
}

internal class NoOpPageWriter : AnnotationWriter {
    /// <summary>
    /// Writes nothing for any page or object.
    /// </summary>
    public override void write(PdfPage page, object obj) {
    }
}

/// <summary>
/// Destination of an internal link, placed at a line.
/// </summary>
internal class LinkDestination {
    private int logicalPageNumber;
    private int index;
    private string name;
    private int x;
    private int y;
    private int width;
    private BlockArea2 line;
    /// <summary>
    /// Marks the line as spanning all columns and takes its current position as the destination
    /// position. The generated name is "DL" followed by a hex counter that all instances share. It
    /// starts at 100, so the first name is "DL64" and the next "DL65".
    /// </summary>
    public LinkDestination(BlockArea2 line, int logicalPageNumber, int widthMps) {
        this.line = line;
        if (this.line != null) {
            this.line.SetSpansAllColumns(true);
        }
        this.logicalPageNumber = logicalPageNumber;
        width = widthMps;
        x = line.xPosition;
        y = line.yPosition;
        StringBuilder sb = new StringBuilder();
        sb.Append("DL");
        sb.Append(Convert.ToString(nextId++, 16));
        name = sb.ToString();
    }
    public int GetWidth() {
        return width;
    }
    /// <summary>
    /// Always 0.
    /// </summary>
    public int GetDepth() {
        return 0;
    }
    public int GetLogicalPageNumber() {
        return logicalPageNumber;
    }
    public void SetIndex(int index) {
        this.index = index;
    }
    public int GetIndex() {
        return index;
    }
    public void SetPosition(int x, int y) {
        this.x = x;
        this.y = y;
    }
    public int GetX() {
        return x;
    }
    public int GetY() {
        return y;
    }
    public string GetName() {
        return name;
    }
    public BlockArea2 GetLine() {
        return line;
    }
    private static long nextId = 100L;
}

/// <summary>
/// Links a page to a destination: a forward reference named after the destination is placed at the
/// line's position. The same name is mapped to object number GetIndex in the page's resource
/// dictionary, so SetIndex must be called before this. The destination is also registered with the
/// resource catalog.
/// </summary>
internal class LinkAnnotationWriter {
    public void WriteLink(PdfPage page, LinkDestination destination) {
        BlockArea2 line = destination.GetLine();
        ForwardReference reference = new ForwardReference(destination.GetName());
        reference.SetPriority(line.pageBase);
        reference.SetTarget(line);
        if (line != null) {
            // Line positions are copied to its runs before the offsets are read.
            line.copyPositionToRuns();
        }
        reference.SetOffsetX(line.xPosition);
        reference.SetOffsetY(line.yPosition);
        page.AddItem(reference);
        PdfDictionary images = page.GetImageResources();
        images.SetEntry(new PdfName(destination.GetName()), (PdfValue)new PdfObjectReference(destination.GetIndex()));
        PdfPageObject catalog = page.GetRenderContext().GetResourceCatalog();
        catalog.AddBorder(destination);
    }
}

internal class LineDestinationObject : PdfContentObject, IFontCollector {
    private int logicalPageNumber;
    private BlockArea2 line;
    private int parentHeight;
    /// <summary>
    /// parentHeight is the parent's startOffset, or 0 when the line has no parent.
    /// </summary>
    public LineDestinationObject(int logical, int objnumber, BlockArea2 line) : base(objnumber) {
        logicalPageNumber = logical;
        this.line = line;
        if (line.getParent() != null) {
            parentHeight = line.getParent().startOffset;
        }
    }
    /// <summary>
    /// Reports that fonts are used, but getFonts adds nothing to the map.
    /// </summary>
    protected override bool usesFonts() {
        return true;
    }
    public void getFonts(PdfWriter rc, GenericMap putHere) {
    }
    public BlockArea2 GetLine() {
        return line;
    }
    public int GetLogicalPageNumber() {
        return logicalPageNumber;
    }
    public int GetBaseOffset() {
        return 0;
    }
    public int GetParentHeight() {
        return parentHeight;
    }
}

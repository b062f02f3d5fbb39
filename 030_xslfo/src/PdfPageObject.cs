/// <summary>
/// Acts as the PDF document catalog and collects everything written after the pages. The
/// constructor numbers the catalog and creates the page tree and outline root that it refers to.
/// AddPage records each logical page number's object number for GetPageObjectNumber and the link
/// methods. Fonts, renderables, borders and named destinations are gathered along the way, and
/// gradient and transparency objects are numbered into registeredObjects. WriteCatalog renders what
/// has been gathered into outputObjects, so fonts, renderables and destinations added after it are
/// not included.
/// </summary>
internal class PdfPageObject : PdfDictionary2 {
    private VisitableList renderables;
    private NamedDestinationWriter namedDestinations;
    /// <summary>
    /// Keyed by the font object itself, so adding the same instance twice keeps one entry; the map
    /// is created on the first AddFont.
    /// </summary>
    private xslfo.collections.GenericMap fonts;
    private PageSegment pages;
    private OutlineRoot outlines;
    private PdfWriter writer;
    /// <summary>
    /// Names that already have a destination, recorded only when LinkToFirstPageOfIDBlockNotLast is
    /// set; the map is created on the first registration.
    /// </summary>
    private xslfo.collections.GenericMap registeredTargets;
    /// <summary>
    /// Maps each logical page number to its page object number; AddPage fills it.
    /// </summary>
    private xslfo.collections.GenericMap pageNumbers = new xslfo.collections.GenericMap();
    /// <summary>
    /// Shading functions, shadings, patterns and transparency states, each numbered through
    /// RegisterObject.
    /// </summary>
    private VisitableList registeredObjects = new VisitableList();
    private VisitableList borders = new VisitableList();
    private VisitableList outputObjects = new VisitableList();
    private VisitableList extraObjects = new VisitableList();
    public PdfPageObject(PdfWriter rc) {
        writer = rc;
        setNumber(rc.GetVersion());
        pages = new PageSegment(writer.GetVersion());
        outlines = new OutlineRoot(writer);
        addEntry(PdfNames.Type, (PdfValue)PdfNames.Catalog);
        addEntry(PdfNames.Pages, new PdfIndirectRef(pages));
        addEntry(PdfNames.Outlines, new PdfIndirectRef(outlines));
    }
    /// <summary>
    /// A PdfFont is subset before it is rendered into outputObjects. Fonts that share a unique name
    /// are all still rendered. Only a warning is logged, naming both object numbers, and the first
    /// font seen with that name stays the one that later duplicates are compared against.
    /// </summary>
    private void RenderFonts(PdfWriter output) {
        if (fonts == null) {
            return;
        }
        xslfo.collections.GenericMap seen = new xslfo.collections.GenericMap();
        foreach (System.Collections.DictionaryEntry entry in fonts) {
            IRenderable font = (IRenderable)entry.Value;
            if (font is PdfFont) {
                ((PdfFont)font).subset(output.GetRenderOptions());
            }
            object previous = seen[font.getUniqueName()];
            if (previous != null) {
                int previousNumber = IntConverter.ToInt(previous);
                torbera.logging.Logger.getLogger().warning("font " + font.getUniqueName() + " is duplicated, with object numbers " + font.getNumber() + " and " + previousNumber);
            } else {
                seen[font.getUniqueName()] = font.getNumber();
            }
            outputObjects.AddRange(font.render(output));
        }
    }
    public void AddBorder(LinkDestination border) {
        borders.Add(border);
    }
    public bool HasOutlines() {
        return !outlines.IsEmpty();
    }
    public void WriteContentStream() {
        pages.Close(writer);
    }
    /// <summary>
    /// The page is numbered before its number is stored, so from here on GetPageObjectNumber and
    /// AddLinkToPage can resolve this logical page.
    /// </summary>
    public void AddPage(PdfWriter output, Page pageArea) {
        PdfPage page = new PdfPage(pageArea, output);
        page.SetNumberFromWriter(output);
        pageNumbers[pageArea.GetLogicalPageNumber()] = page.getNumber();
        pages.AddContent(output, page);
        output.FinishRendering();
    }
    public VisitableList GetOutputObjects() {
        return outputObjects;
    }
    public VisitableList GetExtraObjects() {
        return extraObjects;
    }
    public void CollectContents(PdfWriter output) {
        VisitableList rendered = pages.TakeRenderedObjects();
        outputObjects.AddRange(rendered);
    }
    public PageSegment GetPages() {
        return pages;
    }
    public VisitableList CreateEmptyList(PdfWriter output) {
        return new VisitableList();
    }
    /// <summary>
    /// Marks the writer finished, then finds the highest logical page number among the borders (−1
    /// when there are none) and hands it to a new BorderRenderer for each border.
    /// </summary>
    public void LayoutBorders(PdfWriter output) {
        output.SetFinished(true);
        if (borders == null) {
            return;
        }
        int lastPage = -1;
        foreach (LinkDestination border in borders) {
            lastPage = System.Math.Max(lastPage, border.GetLogicalPageNumber());
        }
        foreach (LinkDestination border in borders) {
            BorderRenderer renderer = new BorderRenderer();
            renderer.AddBlockArea(output, lastPage, border);
        }
    }
    public void AddFont(IRenderable font) {
        if (fonts == null) {
            fonts = new xslfo.collections.GenericMap();
        }
        fonts[font] = font;
    }
    public void AddLink(string name, PdfPage page, float x, float y) {
        AddInternalLink(name, page.getNumber(), x, y);
    }
    /// <summary>
    /// When the logical page was never added through AddPage, this logs at severe level and returns
    /// 0 instead of throwing.
    /// </summary>
    public int GetPageObjectNumber(int logicalPageNumber) {
        if (!pageNumbers.Contains(logicalPageNumber)) {
            torbera.logging.Logger.getLogger().severe("no page object found for logical page number " + logicalPageNumber);
            return 0;
        }
        return pageNumbers.getInt(logicalPageNumber);
    }
    /// <summary>
    /// Unlike GetPageObjectNumber, an unknown logical page is skipped silently and no destination
    /// is made.
    /// </summary>
    public void AddLinkToPage(string name, int logicalPageNumber, float x, float y) {
        if (pageNumbers.Contains(logicalPageNumber)) {
            int objectNumber = pageNumbers.getInt(logicalPageNumber);
            AddInternalLink(name, objectNumber, x, y);
        }
    }
    /// <summary>
    /// A null name is ignored. When LinkToFirstPageOfIDBlockNotLast is set, the first registered
    /// destination for a name wins and later calls return early. A name is registered only when
    /// both x and y are nonzero, so a destination made at (0, y) or (x, 0) can be replaced by a
    /// later call.
    /// </summary>
    public void AddInternalLink(string name, int pageObjectNumber, float x, float y) {
        if (name == null) {
            return;
        }
        if (namedDestinations == null) {
            namedDestinations = new NamedDestinationWriter(writer.GetRenderer());
        }
        if (xslfo.RenderingDefaults.LinkToFirstPageOfIDBlockNotLast && IsLinkTargetRegistered(name)) {
            return;
        }
        // The destination is [page-ref /XYZ x y+50 null], which targets a point 50 units above y
        // (y = 700 gives a top of 750); the null zoom leaves the viewer's zoom unchanged.
        PdfObjectList destination = new PdfObjectList();
        destination.AddItem(new IndirectReference(pageObjectNumber));
        destination.AddItem(PdfNames.XYZ);
        destination.AddItem(new PdfInteger(x));
        destination.AddItem(new PdfInteger(y + 50f));
        destination.AddItem(PdfNull.Instance);
        namedDestinations.AddDestination(name, destination);
        if (xslfo.RenderingDefaults.LinkToFirstPageOfIDBlockNotLast && x != 0f && y != 0f) {
            if (registeredTargets == null) {
                registeredTargets = new xslfo.collections.GenericMap();
            }
            registeredTargets.Add(name, name);
        }
    }
    public bool IsLinkTargetRegistered(string name) {
        if (registeredTargets == null) {
            return false;
        }
        return registeredTargets.Contains(name);
    }
    public RenderedDocument GetDocumentInfo() {
        return writer.GetRenderer();
    }
    public void FlushContents() {
        pages.Split(writer);
    }
    /// <summary>
    /// Attachments come from the renderer cast to XslDocumentRenderer; when there is no renderer or
    /// no attachment, the outline is left as it is.
    /// </summary>
    private void AddAttachmentOutlines() {
        XslDocumentRenderer renderer = (XslDocumentRenderer)(object)writer.GetRenderer();
        if (renderer == null) {
            return;
        }
        VisitableList attachments = renderer.GetAttachments();
        if (attachments == null || attachments.Size() == 0) {
            return;
        }
        VisitableList path = new VisitableList();
        AddOutlineEntries(path, attachments);
    }
    /// <summary>
    /// Walks the container tree depth-first, with path holding the 1-based positions from the root,
    /// so the second child of the first entry is added with path [1, 2]. Each entry defaults to
    /// black, not bold, not italic and closed, and only a specified property overrides a default.
    /// The pushed index is removed after the children, which puts path back in the caller's state
    /// before the next sibling.
    /// </summary>
    private void AddOutlineEntries(VisitableList path, VisitableList containers) {
        int index = 1;
        foreach (AreaContainer container in containers) {
            path.Add(index);
            string title = container.getProperty(161).getString(container);
            string destination = container.getProperty(265).getString(container);
            bool bold = false;
            bool italic = false;
            string color = "black";
            bool open = false;
            if (container.isPropertySpecified(131)) {
                color = container.getProperty(131).getString(container);
            }
            if (container.isPropertySpecified(71)) {
                string weight = container.getProperty(71).getString(container);
                // Only the exact value "bold" sets the flag; any other weight leaves it off, and
                // likewise only "italic" sets the italic flag.
                if ("bold".Equals(weight)) {
                    bold = true;
                }
            }
            if (container.isPropertySpecified(69)) {
                string style = container.getProperty(69).getString(container);
                if ("italic".Equals(style)) {
                    italic = true;
                }
            }
            if (container.isPropertySpecified(269) && container.getProperty(269).getBool()) {
                open = true;
            }
            outlines.AddEntry(path, title, destination, open, color, bold, italic);
            AddOutlineEntries(path, container.GetChildren());
            path.RemoveAt(path.Count - 1);
            index++;
        }
    }
    /// <summary>
    /// The state is numbered from output.GetVersion() and then passed to RegisterObject, which
    /// numbers it again from the writer and keeps it.
    /// </summary>
    public GraphicsStateResource CreateRuleObject(PdfWriter output, EntryGroupBuilder entries, int alpha, bool forStroke) {
        int number = output.GetVersion();
        TransparencyGraphicsState state = new TransparencyGraphicsState(number, alpha, forStroke);
        state.setNumber(number);
        RegisterObject(state);
        return state;
    }
    /// <summary>
    /// Builds one linear (exponent 1) exponential function for each adjacent pair of colours, so n
    /// colours give n−1 functions, joined by a stitching function over bounds. Every function, the
    /// shading and the pattern are registered. The shading and the pattern are also added to
    /// entries under "Shading" and "Pattern".
    /// </summary>
    public PdfPattern CreateGradient(EntryGroupBuilder entries, bool radial, VisitableList colors, VisitableList bounds, VisitableList coords) {
        ShadingBase shading;
        PdfFunction stitching;
        double exponent = 1d;
        int segmentCount = colors.Size() - 1;
        VisitableList functions = new VisitableList();
        for (int i = 0; i < segmentCount; i++) {
            ColorValue from = (ColorValue)colors.GetAt(i);
            ColorValue to = (ColorValue)colors.GetAt(i + 1);
            VisitableList fromComponents = ColorWriter.GetComponents(writer, from);
            VisitableList toComponents = ColorWriter.GetComponents(writer, to);
            PdfFunction function = new PdfExponentialFunction(null, null, fromComponents, toComponents, exponent);
            RegisterObject(function);
            functions.Add(function);
        }
        stitching = new PdfStitchingFunction(null, null, functions, bounds, null);
        RegisterObject(stitching);
        // Six coordinates are used as two circles, just as given. Otherwise the first three are
        // read as centre and radius and become a zero-radius circle at the centre plus the full
        // circle, so (100, 200, 50) becomes (100, 200, 0, 100, 200, 50).
        if (radial) {
            if (coords.Size() == 6) {
                shading = new RadialShading(null, null, false, coords, null, stitching, null);
            } else {
                VisitableList circles = new VisitableList();
                circles.AddItem(coords.GetAt(0));
                circles.AddItem(coords.GetAt(1));
                circles.AddItem(0f);
                circles.AddItem(coords.GetAt(0));
                circles.AddItem(coords.GetAt(1));
                circles.AddItem(coords.GetAt(2));
                shading = new RadialShading(null, null, false, circles, null, stitching, null);
            }
        } else {
            shading = new AxialShading(null, null, false, coords, null, stitching, null);
            shading.SetOwner(writer.GetDocumentState());
        }
        RegisterObject(shading);
        entries.AddEntry("Shading", (INamed)shading);
        PdfPattern pattern = new ShadingPattern(shading, null, null, null);
        entries.AddEntry("Pattern", (INamed)pattern);
        RegisterObject(pattern);
        return pattern;
    }
    /// <summary>
    /// Null objects are ignored; anything else is numbered from the writer and kept for
    /// GetRegisteredObjects.
    /// </summary>
    private void RegisterObject(PdfIndirectObject obj) {
        if (obj != null) {
            obj.SetNumberFromWriter(writer);
            registeredObjects.Add(obj);
        }
    }
    public VisitableList GetRegisteredObjects() {
        return registeredObjects;
    }
    public void AddRenderable(PdfPageObject2 renderable) {
        if (renderables == null) {
            renderables = new VisitableList();
        }
        renderable.DisconnectSourceWords();
        renderables.AddItem(renderable);
    }
    /// <summary>
    /// Each renderable adds its PDF objects straight into outputObjects.
    /// </summary>
    private void RenderRenderables(PdfWriter output) {
        if (renderables == null) {
            return;
        }
        foreach (PdfPageObject2 renderable in renderables) {
            renderable.makePDFObjects(output, outputObjects);
        }
    }
    /// <summary>
    /// Finishes the document catalog and queues it with everything it refers to: forward
    /// references are laid out now that the page count is known, the page tree is closed, the fonts (each
    /// subset first), the page-level renderables, the outline tree (attachments get outline
    /// entries too), the named destinations behind a /Names dictionary, and the page mode. The
    /// catalog is queued last, after all its entries are set, because an entry is serialised
    /// when it is queued.
    /// </summary>
    public void WriteCatalog(PdfWriter output) {
        LayoutBorders(output);
        outputObjects.AddRange(pages.SetNumberFromWriter(output));
        RenderFonts(output);
        RenderRenderables(output);
        AddAttachmentOutlines();
        outlines.MakeObjects(output, outputObjects, this);
        if (namedDestinations != null) {
            // The destinations object gets its number before the /Names dictionary takes a
            // reference to it, and the /Names entry is on the catalog before the catalog is
            // queued.
            namedDestinations.setNumber(output.GetVersion());
            PdfDictionary2 names = new PdfDictionary2(output.GetVersion());
            names.addEntry(PdfNames.Destinations, new PdfIndirectRef(namedDestinations));
            addEntry(PdfNames.Names, new PdfIndirectRef(names));
            namedDestinations.AddDestinations(output, outputObjects);
            outputObjects.Add(new PdfObjectEntry(output, names));
        }
        RenderedDocument document = output.GetRenderer();
        // A missing renderer counts as no page mode. In that case, as for any mode not listed,
        // /UseOutlines is set only when the outline tree is not empty.
        PageModeValue mode = document != null ? document.GetPageMode() : PageModeValue.None;
        switch (mode) {
            case PageModeValue.Bookmarks:
                addEntry(PdfNames.PageMode, (PdfValue)PdfNames.UseOutlines);
                break;
            case PageModeValue.Thumbs:
                addEntry(PdfNames.PageMode, (PdfValue)PdfNames.UseThumbs);
                break;
            case PageModeValue.FullScreen:
                addEntry(PdfNames.PageMode, (PdfValue)PdfNames.FullScreen);
                break;
            default:
                if (HasOutlines()) {
                    addEntry(PdfNames.PageMode, (PdfValue)PdfNames.UseOutlines);
                }
                break;
        }
        outputObjects.Add(new PdfObjectEntry(output, this));
    }
}

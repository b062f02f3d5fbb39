/*
 * Lays out a page sequence page by page on a PdfWriter. Blocks arrive through addBlock, which
 * opens a page on demand through initialiseNewPage. Page breaks run saveCurrentPage and then
 * initialiseNewPage, guarded against re-entry by startingNewPage. initialiseNewPage picks the
 * simple page master, applies the initial page number once, and re-adds blocks and footnotes left
 * pending by the previous page. saveCurrentPage places floats, footnotes, markers and static
 * content, then commits and disposes of the page, and terminate saves the last page and outputs
 * resource streams not yet written.
 */
using System;
using System.Collections;
using System.Xml;
using torbera.exceptions;
using torbera.logging;
using xslfo;
using xslfo.collections;
internal partial class PageRenderer : IPageSequenceRenderer {
/// <summary>
/// When true, initialiseNewPage leaves pendingBlocks queued instead of adding them to the new page;
/// renderWatermark sets it around a forced page.
/// </summary>
private bool suppressPendingBlocks;
private XmlContext xmlContext;
/// <summary>
/// Holds the result of GetLogicalPageNumber() for the last page that was saved.
/// </summary>
private int lastPageType;
/// <summary>
/// Numbers for the next page to be created. initialiseNewPage uses them and then sets each to the
/// used value plus one; only currentPageNumber is changed by the initial page number.
/// </summary>
private int currentPageNumber = 1;
private int currentPageNumberInDocument = 1;
private int currentPageXOffset;
private int currentPageYOffset;
private Page currentPage;
private bool firstPage = true;
/// <summary>
/// Re-entrancy guard for checkPageStarted(context, block), set only while that method runs.
/// </summary>
private bool checkingPageStarted;
private string currentRegionName;
/// <summary>
/// Both lists are passed to LayoutFootnotes in saveCurrentPage and are drained into the next page
/// by initialiseNewPage.
/// </summary>
private VisitableList pendingBlocks = new VisitableList();
private VisitableList pendingFootnotes = new VisitableList();
private PageSequence currentPageSequence;
/// <summary>
/// Set while checkPageStarted(context) runs; nested calls to it and to ensurePageStarted return at
/// once.
/// </summary>
private bool startingNewPage;
private DateTime creationTime = DateTime.Now;
private AreaFactory saxImpl;
private PdfWriter renderContext;
public virtual void initialise( PdfWriter rc ) {
renderContext = rc;
}
/// <summary>
/// The last page is saved with a null context, so the float threshold keeps its default of 50.
/// Resource streams are output only when the writer has a resource catalog.
/// </summary>
public virtual void terminate( PdfWriter rc ) {
renderContext = rc;
saveCurrentPage( null );
PdfPageObject resourceCatalog = renderContext.GetResourceCatalog();
if (resourceCatalog != null) {
renderVirtualCache( );
}
}
private Page getCurrentPage() {
return currentPage;
}
private void setCurrentPageNumber( int pageno ) {
currentPageNumber = pageno;
}
private int getCurrentPageNo() {
return currentPageNumber;
}
private int getCurrentPageNumberInDocument() {
return currentPageNumberInDocument;
}
private void setCurrentPageNumberInDocument( int pageno ) {
	currentPageNumberInDocument = pageno;
}
private void setCurrentPageXOffset( int pageno ) {
currentPageXOffset = pageno;
}
private void setCurrentPageYOffset( int pageno ) {
currentPageYOffset = pageno;
}
private int getCurrentPageYOffset() {
return currentPageYOffset;
}
public XmlContext getXMLContext() {
return xmlContext;
}
public virtual void initialiseNewPage( XmlContext context, Object nextPageNumberOrNull  ) {
PdfWriter rc = this.getRC();
xmlContext = context;
int pageno = getCurrentPageNo();
int docpageno = getCurrentPageNumberInDocument();
_ = (XslDocumentRenderer)rc.GetRenderer();
PageMasterReferenceBase fo = saxImpl.GetPageSequenceModel();
// The master is chosen by the sequence-local page number. It must exist among the renderer's page
// masters and be a SimplePageMaster, otherwise a TORBERAException reports the source location.
String pmname = fo.getCurrentSimplePageMasterName( pageno );
XslDocumentRenderer sf = (XslDocumentRenderer)getRC().GetRenderer();
GenericMap sfgm = sf.GetPageMasters();
if (pmname == null) {
throw new TORBERAException( fo.getSourceLocation() + " a fo:page-sequence uses " + PropertyNames.Names[186] + " '" + pmname + "' which was not found" );
}
Object pmo = sfgm[pmname];
if (pmo == null) {
throw new TORBERAException( fo.getSourceLocation() + " a fo:page-sequence uses " + ((short)186) + " '" + pmname + "' which was not found" );
}
if (!(pmo is SimplePageMaster)) {
throw new TORBERAException( fo.getSourceLocation() + " the master-reference '" + pmname + "' should refer to a simple page master but refers to a complex one" );
}
SimplePageMaster pm = (SimplePageMaster)pmo;
// The initial page number rule runs only when IsForcePageCount() is false. The sequence is then
// told to force its page count.
if (currentPageSequence.IsForcePageCount() == false) {
// Property 184 is read as a string. auto keeps the number, auto-odd turns an even number such as 4
// into 5, auto-even turns 3 into 4, and any other text is parsed with Convert.ToInt32, which
// throws on non-numeric input.
String initpn = currentPageSequence.getProperty( 184 ).getString( currentPageSequence );
if (initpn != null) {
	if (initpn.Equals( "auto" )) {
	}
	else if (initpn.Equals( "auto-odd" )) {
		if ((pageno % 2) == 0) {
		pageno = getCurrentPageNo() + 1;
		setCurrentPageNumber( pageno );
		}
	}
	else if (initpn.Equals( "auto-even" )) {
		if ((pageno % 2) != 0) {
		pageno = getCurrentPageNo() + 1;
		setCurrentPageNumber( pageno );
		}
	}
	else {
		pageno = Convert.ToInt32( initpn );
		setCurrentPageNumber( pageno );
	}
}
currentPageSequence.SetForcePageCount( true );
}
	currentPage = new Page(rc, pageno, docpageno);
	if (currentPageSequence != null)	{
	    currentPageSequence.IncrementPageCount();
	}
	rc.SetCurrentPage( currentPage );
	if ( xslfo.RenderingDefaults.SecurityEnableDigitalSigning )
			currentPage.EnableFormFields();
	currentPage.copyAllProperties( (FormattingObject)pm );
	String pageSequenceId = currentPageSequence.getProperty( 174 ).getString( currentPageSequence );
	rc.RegisterPageId( currentPageSequence.getSerial(), pageSequenceId );
	currentPage.setParent( sf );
	if (currentPageSequence != null) {
		currentPageSequence.setParent( currentPage );
		currentPageSequence.SetPageMaster( fo );
	}
	currentPage.SetPageMaster( pm );
	currentPage.CreateRegions();
	currentPage.LayoutRegions();
	setCurrentPageXOffset( currentPage.blockSize - currentPage.layoutTraits.TopWidth - currentPage.layoutTraits.RightWidth );
	setCurrentPageYOffset( currentPage.blockSize - currentPage.layoutTraits.TopWidth - currentPage.layoutTraits.RightWidth );
	rc.GetRenderer().IncrementPageCount();
	RegionArea bodyRegion;
	bodyRegion = currentPage.GetBodyRegion();
	if (bodyRegion != null) {
		// Pending footnotes go to the body region's footnote region, and the list is cleared
		// afterwards whether or not one was found. With no body region, both pending lists stay
		// queued.
		if (pendingFootnotes!= null && pendingFootnotes.Size() > 0) {
			foreach ( SequencedBlock footnote in pendingFootnotes ){
				FootnoteRegion footnoteRegion;
				footnoteRegion = bodyRegion.getFootnoteRegion();
				if (footnoteRegion != null) {
					footnoteRegion.AddFootnote( footnote );
				}
			}
			pendingFootnotes.Clear();
		}
	if (!suppressPendingBlocks) {
		// Each block is removed from the queue before addBlock runs with addingPendingBlocks set
		// to true.
		while (!( pendingBlocks.Count == 0 )) {
			this.addBlock( context, (BlockBox)pendingBlocks.RemoveFirst(), true );
		}
		pendingBlocks.Clear();
	}
	}
	setCurrentPageNumber( pageno + 1 );
	setCurrentPageNumberInDocument( docpageno + 1 );
}
private void addLicenceToPage( PdfWriter rc, Page page ) {
    // Adds a fixed notice block to the body region, rotated by 90 and positioned against a scratch
    // region the size of the page master. It does nothing unless the page, writer, resource
    // catalog, renderer and body region all exist.
    if (page == null
	|| renderContext == null
	|| renderContext.GetResourceCatalog() == null
	|| renderContext.GetRenderer() == null) {
	return;
    }
    String licence = "created with an evaluation copy of Ibex PDF Creator from http://www.pdf-tools.example/ibex.html";
    CompositeBlock block = new CompositeBlock( renderContext );
    RegionArea pageRegionFlow = page.GetBodyRegion();
    if (pageRegionFlow != null) {
	TextNode markupText = new TextNode( rc, licence );
	block.addText( markupText, block );
	block.FlushPendingInlines();
	block.setSpecifiedProperty( (short) 64, "Helvetica" );
	block.setSpecifiedProperty( (short) 66, "10pt" );
	block.setSpecifiedProperty( (short) 131, "blue" );
	block.setSpecifiedProperty((short)116, "center" );
	block.setSpecifiedProperty((short)111, "14pt" );
	block.setSpecifiedProperty( (short) 82, "1cm" );
	block.setSpecifiedProperty( (short) 83, "1cm" );
	((FormattingObject) block).isPropertyDefined( 0 );
	block.setParent( pageRegionFlow );
	pageRegionFlow.AddBlock( block );
	block.xEnd = block.xPosition = 5000;
	block.yEnd = block.yPosition = 0;
	block.absoluteOrientation = 90;

	RegionArea pageRegion = new RegionArea(renderContext, currentPage, "dummy", 4);
	pageRegion.xPosition = pageRegion.xEnd = 0;
	pageRegion.yPosition = pageRegion.yEnd = ((PageMasterContainer)currentPage).PageMaster.End;
	pageRegion.blockSize = pageRegion.blockEndPosition = ((PageMasterContainer)currentPage).PageMaster.End;
	pageRegion.startOffset = pageRegion.inlineEndPosition = ((PageMasterContainer)currentPage).PageMaster.Start;
	block.yPosition = block.yEnd = pageRegion.yEnd;
	block.startOffset = block.inlineEndPosition = pageRegion.blockEndPosition;
	LayoutState pa = new LayoutState(rc);
	block.positionChildBlocks( pa, pageRegion, int.MaxValue, false, new SpaceResolver() );
    }
}
private void renderVirtualCache() {
	ResourceWriter writer = (ResourceWriter) renderContext;
	GenericMap cache = writer.GetResourceCache();
	VisitableList rendered = renderContext.GetResourceCatalog().GetOutputObjects();
	// Each non-null cached stream adds its rendered objects to the catalog output. A file-backed
	// stream is skipped once written and marked as written afterwards, so it is output at most
	// once; the writer must be a ResourceWriter, or the cast throws.
	foreach (DictionaryEntry entry in cache){
		PdfStream _virtual_ = (PdfStream) entry.Value;
		if (_virtual_ != null) {
			IFileBacked fileBacked = null;

			if ((_virtual_ is IFileBacked)) {
				fileBacked = (IFileBacked)_virtual_;
				if (fileBacked.hasBeenWrittenToFile())
					continue;
			}
			rendered.AddRange(_virtual_.getRenderedObjects(renderContext));
			if (fileBacked != null)
				fileBacked.setWrittenToFile(true);
		}
	}
}

public virtual void setRenderContext( PdfWriter rc ) {
renderContext = rc;
}
/// <summary>
/// Finishes the current page in a fixed order: floats, footnotes, an optional page-master change,
/// markers, static content, pending footnotes, then commit and disposal. With no current page it
/// does nothing.
/// </summary>
public virtual void saveCurrentPage( XmlContext context ) {
if (currentPage == null) {
return;
}
currentPage.SetPageSequence(currentPageSequence );
FootnoteLayouter stb = new FootnoteLayouter();
bool hasFloats = false;
RegionArea flowRegion = currentPage.GetBodyRegion();
// Float share threshold in percent: 50 unless the context's renderer supplies a user-agent value.
// A value of 0 or less turns float handling off.
float _percentToSaveFloats = 50f;
if (context != null && context.Renderer != null) {
	DocumentUserAgent userAgent = context.Renderer.GetUserAgent();
	_percentToSaveFloats = userAgent.MaxPercentageOfPageUsedByFloats;
}
if (flowRegion != null && _percentToSaveFloats > 0f) {
    VisitableList flowBlocks = flowRegion.getTopLevelBlocks();
    if (flowBlocks != null) {
	    foreach ( BlockBox block in flowBlocks ){
		    if (block is AttachableBlock) {
			    hasFloats = true;
			    break;
		    }
	    }
	    if (hasFloats) {
	        VisitableList saveFirst = new VisitableList();
	        VisitableList saveLater = new VisitableList();
		int regionSize = flowRegion.blockSize;
		/*
		if floats have been positioned, calculate how far they extend over a page and sort out which can
		be put on the page and which must be left for the next
		*/
		int accumulatedSize = 0;
		int used = 0;
		bool spill = false;
		// Floats stay on this page until one would push the fill past the threshold. From then on
		// every remaining block, float or not, goes to saveLater, as it also does once the summed
		// block sizes exceed the region. Non-float blocks always go to saveLater and keep their
		// order.
		foreach ( BlockBox block in flowBlocks ){
			if (spill) {
				saveLater.Add( block );
				continue;
			} 
			block.inlineEndPosition = flowRegion.inlineEndPosition;
			block.startOffset = flowRegion.startOffset;
			LayoutState visitor = new LayoutState(renderContext);
			block.positionChildBlocksUnbounded( visitor, flowRegion, new SpaceResolver() );
			if (block is AttachableBlock) {
				// With a region size of 0 the percentage test is skipped and the float is kept.
				if (regionSize!=0) {
					int withBlock = used + block.blockSize;
					// Integer percentage of the region filled, counting this float. For example,
					// used 300 plus block 400 in a region of 1000 gives 70, which is more than 50,
					// so the float is deferred.
					int fillpercentage = (100*withBlock)/ regionSize;
					if (fillpercentage > _percentToSaveFloats) {
						saveLater.Add( block );
						spill = true;
						continue;
					}
				}			
				saveFirst.Add( block );
				// used grows by the float's estimated depth, while the percentage test adds its
				// blockSize.
				used += block.getEstimatedDepth();
			} else {
				saveLater.Add( block );
			}
			accumulatedSize += block.blockSize;
			if (accumulatedSize > regionSize) {
				spill = true;
			}
		}
		// The kept floats are rendered with the before-float separator, and the body's block list
		// is rebuilt with them ahead of all other blocks.
		if (saveFirst.Size() > 0) {
			renderFloats( saveFirst, context, currentPageSequence );
		}
		
		// build a new list with the floats in preceeding said list			
		flowBlocks.Clear();
		flowBlocks.AddRange(saveFirst);
		flowBlocks.AddRange(saveLater);
	    }
    }
}

stb.LayoutFootnotes( context, currentPage, pendingBlocks, pendingFootnotes );

	if (pendingBlocks == null
				|| pendingBlocks.Size() == 0) {
bool hasEmbeddedFlow = false;
	if (currentPage != null && currentPage.GetLogicalPageNumber() == 1) {
		hasEmbeddedFlow = true;
	}
	
	// GetMasterName receives true on logical page 1. A non-null name swaps the page master; the
	// old body blocks move into the new body region only if its region name matches, and footnotes
	// are then laid out again.
	String masterName = currentPageSequence.GetMasterName( hasEmbeddedFlow );
	if (masterName != null) {
		RegionArea oldRegion = currentPage.GetBodyRegion();
		VisitableList oldBlocks = oldRegion.getTopLevelBlocks();
		FormattingObject oldParent = oldRegion.getParent();
		currentPage.ChangePageMaster( masterName );
		RegionArea newRegion = currentPage.GetBodyRegion();
		newRegion.setParent( oldParent );
		String newRegionName = newRegion.GetRegionName();
		if ( newRegionName != null && newRegionName.Equals( oldRegion.GetRegionName() ) ) {
			newRegion.addBlocks(oldBlocks );
			bool o = true;
			FlowNode parentHandler = null;
			// Every block is re-parented to the first non-null findParentFlow() seen. Blocks before that one
			// get null.
			foreach ( BlockBox rblock in oldBlocks ){
				if (o) {
					parentHandler = rblock.findParentFlow();
					if ( parentHandler != null )
						o = false;
				}
				rblock.setParent( parentHandler );
				rblock.calculateTraitsRecursively( renderContext, newRegion.absoluteOrientation );
			}
		}
		stb.LayoutFootnotes( context, currentPage, pendingBlocks, pendingFootnotes );
	
	}
}
if (currentPage != null) {
	IVisitor markerVisitor;
	// Markers are updated for this page's logical number: the whole page under the XSL 1.1
	// default, otherwise the body region, and in both cases the flow that owns the first body
	// block.
	markerVisitor = new MarkerUpdateVisitor( currentPage.GetLogicalPageNumber() );
	RegionArea bodyRegion;
	bodyRegion = currentPage.GetBodyRegion();
	if (xslfo.RenderingDefaults.UseXSL1_1) 
		currentPage.accept( markerVisitor );
	else if (bodyRegion != null)
		bodyRegion.accept( markerVisitor );
	if (bodyRegion != null) {
	VisitableList blocks = bodyRegion.getTopLevelBlocks();
	if (blocks.Size() > 0) {
		BlockBox first = (BlockBox)blocks.PeekFirst();
		FlowNode flow = first.findParentFlow();
		if (flow != null) {
			flow.accept( markerVisitor );
		}
	}
	}
}
renderStatics( context, currentPageSequence );
stb.LayoutPendingFootnotes( currentPage );
{
PdfWriter rc = getRC();
if (DocumentIdGenerator.CheckEvaluationLicense()) {
	addLicenceToPage( rc, currentPage );
}
// After the final commit the page goes to the writer for disposal and its logical number is kept
// in lastPageType. currentPage is then cleared, so the next addBlock or page break opens a new
// page.
currentPage.accept( new FinalCommitVisitor() );


rc.EnqueueForDisposal( currentPage );
rc.DisposeQueuedPages();
if (currentPage != null)
	lastPageType = currentPage.GetLogicalPageNumber();
currentPage = null;
rc.SetCurrentPage( (Page)null );
}
}

public virtual PdfWriter getRC() {
return renderContext;
}

/// <summary>
/// Opens a page first if none exists. When the named region is missing on this page, the block is
/// dropped without a message.
/// </summary>
public virtual void addBlock( XmlContext context, BlockBox block, bool addingPendingBlocks ) {
checkPageStarted( context, block );
BlockBox fr = block;
RegionArea rf = currentPage.GetRegion(currentRegionName, false );
if ( rf == null ) return;
rf.setParent( currentPageSequence );
rf = currentPage.GetRegion( currentRegionName, false );
rf.setParent( currentPageSequence );

// When isFlagOne() is true, the block is taken out of the region first so that it is not held twice.
if (fr.isFlagOne()) {
	if (  rf.ContainsBlock( fr)) {
		rf.RemoveBlock( fr );
	}
}
	AbstractFoNode wrappingRegion = fr.findParentNode();
	fr.setParent( wrappingRegion );
	// Unless property 147 is all, a block in an AreaRegion is placed under the column parent from
	// GetColumnParent; otherwise it goes directly under the region.
	bool isLinear = false;
	String clearFloats = fr.getProperty( 147 ).getString( fr );
	if ("all".Equals( clearFloats )) {
		isLinear = true;
	}
	if (rf is AreaRegion && (! isLinear)) {
	AreaRegion rft = (AreaRegion)rf;
	RegionArea _visual = rft.GetColumnParent(renderContext, rf );
	wrappingRegion.setParent( _visual );
	} else {
	wrappingRegion.setParent( rf );
	}

FormattingObject parent = wrappingRegion.getParent();
if (parent != null) {
	wrappingRegion.absoluteOrientation = parent.absoluteOrientation;
}
// Traits are computed after the wrapper's parent and absoluteOrientation are set, because they depend on them.
block.calculateTraitsRecursively( renderContext, rf.absoluteOrientation );
	rf.AddBlock( block );

}

/// <summary>
/// When the current region overflows, saves the page, starts a new one and returns true. It returns
/// false when there is no such region or the content fits, and whenever the region exists the
/// writer's depth is set from its per-column depth.
/// </summary>
public virtual bool renderIfPageIsFull( XmlContext context ) {
RegionArea rflow = currentPage.GetRegion(currentRegionName, false );
if ( rflow == null ) return false;
rflow.setParent( currentPageSequence );
bool pageEmpty = false;
bool r = rflow.IsOverflowing();
if (r) {
	rflow.getTopLevelBlocks().Size();
	pageEmpty = true;
	checkPageStarted( context );
}
renderContext.SetDepth( rflow.GetDepthPerColumn() );
return pageEmpty;
}

/// <summary>
/// Forces out an extra page: the current page is saved and a fresh one is started without pending
/// blocks, then saved at once, and pending blocks stay queued for the following page.
/// </summary>
private void renderWatermark( XmlContext context ) {
	suppressPendingBlocks = true;
	checkPageStarted( context );
	saveCurrentPage( context );
	suppressPendingBlocks = false;
}

/// <summary>
/// For a negative odd n the remainder is -1, so the result is false.
/// </summary>
private bool isOdd( int n ) {
	return n % 2 == 1;
}

/// <summary>
/// Each static content that has a flow name, and whose region (named by property 182) is a static
/// region on this page, has its stored source parsed again. Its blocks are added to that region
/// through addBlock, and currentRegionName is switched for each item and restored at the end.
/// </summary>
private void renderStatics( XmlContext context, PageSequence ps ) {

if (ps.HasStaticContent()) {
String origName = currentRegionName;
VisitableList statics = ps.GetStaticContents();
foreach ( StaticContentNode staticContent in statics ){
	if (!staticContent.HasFlowName()) continue;
	currentRegionName = staticContent.getProperty( 182 ).getString( staticContent );

	RegionArea region = currentPage.GetRegion(currentRegionName, false );
	// Static content for a region that is not a static region on this page's master is skipped.
	if (region == null || !( region is StaticRegionArea ) ) {
		// skip content for regions not on the current page master
		continue;
	}
	// The children are cleared first so that only blocks from this parse are added to the page.
	staticContent.GetChildBlocks().Clear();
	String src = staticContent.GetFlowName();
	AreaBuilder xmlGobbler = context.FoEventSink;		
	if (src != null && xmlGobbler != null) {
		bool bAttached = false;
		try {
			
		context.PushReaderFromString(src );
		bAttached = true;
		FormattingObject before = context.GetFlowArea();
		if (before != null) before = before.getPageSequence();
		staticContent.setParent( before );
		context.SetFlowArea((FormattingObject)staticContent );

		// When a handler sets context.Finished, the flag is reset and the current node is handled
		// again without reading further. The static-content start tag is skipped, and whitespace,
		// comments and the XML declaration are ignored.
		while ( context.Finished || context.Reader.Read() ) {
			if ( context.Finished ) {
				context.Finished = false;
			}	
			if ((context.Reader.NodeType != XmlNodeType.Whitespace && context.Reader.NodeType != XmlNodeType.Comment) && context.Reader.NodeType != XmlNodeType.XmlDeclaration) {
				if ((context.Reader.NodeType == XmlNodeType.Element) && ( "static-content".Equals( context.Reader.LocalName ) )) {
					continue;
				}
				// at the end of the static-content, add its blocks to the page
				if ((context.Reader.NodeType == XmlNodeType.EndElement ) && ( "static-content".Equals( context.Reader.LocalName ) )) {
					foreach ( BlockBox currChild in staticContent.GetChildBlocks() ) {
						addBlock( context, currChild, false );
					}
					continue;
				}
				xmlGobbler.ProcessNode( context, (IFoEventHandler)context.SaxImpl );
				
			}
		}
		} catch (Exception e) {
			Logger.getLogger().warning( "Exception creating static content from fo:static-content at " + staticContent.getSourceLocation(), e );
		} finally {
			if (bAttached) context.PopReader();
			if (context.GetFlowArea() is StaticContentNode)
				context.GetPendingArea();
		}
	}
}
currentRegionName = origName;
}
}

/// <summary>
/// Parses the before-float separator static content the same way as renderStatics, but appends its
/// blocks to h, after the floats already there, through addStaticBlockToList. Unlike renderStatics,
/// the separator is parented to the current flow area itself.
/// </summary>
private void renderFloats( VisitableList h, XmlContext context, PageSequence ps ) {

	if (ps.HasStaticContent()) {
String origName = currentRegionName;
StaticContentNode sblock = ps.FindStaticContent(RegionNames.BeforeFloatSeparator);
if (sblock != null && sblock.HasFlowName()) {
		sblock.GetChildBlocks().Clear();
		String src = sblock.GetFlowName();
		AreaBuilder xmlGobbler = context.FoEventSink;		
		if (src != null && xmlGobbler != null) {
			bool bAttached = false;
			try {
			
			context.PushReaderFromString(src );
			bAttached = true;
			FormattingObject before = context.GetFlowArea();
			sblock.setParent( before );
			context.SetFlowArea((FormattingObject)sblock );
			
			while ( context.Finished || context.Reader.Read() ) {
				if ( context.Finished ) {
					context.Finished = false;
				}	
				if ((context.Reader.NodeType != XmlNodeType.Whitespace && context.Reader.NodeType != XmlNodeType.Comment) && context.Reader.NodeType != XmlNodeType.XmlDeclaration) {
					if ((context.Reader.NodeType == XmlNodeType.Element) && ( "static-content".Equals( context.Reader.LocalName ) )) {
						continue;
					}
					// at the end of the static-content, add its blocks to the float list
					if ((context.Reader.NodeType == XmlNodeType.EndElement ) && ( "static-content".Equals( context.Reader.LocalName ) )) {
						foreach ( BlockBox currChild in sblock.GetChildBlocks() ) {
							addStaticBlockToList( h, context, currChild );
						}
						continue;
					}
					xmlGobbler.ProcessNode( context, (IFoEventHandler)context.SaxImpl );
					
				}
			}
			} catch (Exception e) {
				Logger.getLogger().warning( "Exception creating static content from fo:static-content at " + sblock.getSourceLocation(), (Exception)e );
			} finally {
				if (bAttached) context.PopReader();
				if (context.GetFlowArea() is StaticContentNode)
					context.GetPendingArea();
			}
		}
}
currentRegionName = origName;
}
}

/// <summary>
/// Opens the first page only once. Later calls, and calls made during a page change, do nothing.
/// </summary>
public virtual void ensurePageStarted( XmlContext context, BlockBox block ) {
if (startingNewPage) return;
if (firstPage) {
firstPage = false;
initialiseNewPage( context, null );
}
}
/// <summary>
/// Opens a page only when none is open, and throws a TORBERAException for a block outside any page
/// sequence.
/// </summary>
private void checkPageStarted( XmlContext context, BlockBox block ) {
if (checkingPageStarted) {
return;
}
try {
	checkingPageStarted = true;
	if (currentPageSequence == null) {
		throw new TORBERAException( block.getSourceLocation() + " found a block level element not in a fo:page-sequence" );
	}
	if (currentPage == null) {
	initialiseNewPage( context, null );
}
} finally {
	checkingPageStarted = false;
}

}

public virtual void setSAXImpl( AreaFactory fo ) {
saxImpl = fo;
}
public virtual void setCurrentPageSequence( PageSequence ps ) {
currentPageSequence = ps;
}
public virtual void setCurrentRegionName( String regionName ) {
currentRegionName = regionName;
}
public void outputStaticsOnPageWithNoFlows( XmlContext context ) {
checkPageStarted( context );
}
/// <summary>
/// Always ends the current page and starts the next. Any exception is rethrown as a plain Exception
/// that carries only its message.
/// </summary>
private void checkPageStarted( XmlContext context ) {
if (startingNewPage) {
return;
}
try {
	startingNewPage = true;
	saveCurrentPage( context );
	initialiseNewPage( context, null );
} catch ( Exception e ) {
    throw new Exception( e.Message );
} finally {
	startingNewPage = false;
}
}
public int getCurrentPageNumber(){
return currentPageNumber;
}

public PageSequence getCurrentPageSequence() {
return currentPageSequence;
}

/// <summary>
/// Prepares a block as addBlock does, but always against the body region. It stores the region name
/// in property 194 and appends the block to the given list rather than to the region, so a current
/// page with a body region is required.
/// </summary>
public  void addStaticBlockToList( VisitableList blocks, XmlContext context, BlockBox block ) {
BlockBox fr = block;
RegionArea rf = currentPage.GetBodyRegion();
AbstractFoNode wrappingRegion = fr.findParentNode();
fr.setParent( wrappingRegion );
bool isLinear = false;
String clearFloats = fr.getProperty( 147 ).getString( fr );
	if ("all".Equals( clearFloats )) {
		isLinear = true;
	}
if (rf is AreaRegion && (! isLinear)) {
AreaRegion rft = (AreaRegion)rf;
RegionArea _visual = rft.GetColumnParent(renderContext, rf );
wrappingRegion.setParent( _visual );
} else {
wrappingRegion.setParent( rf );
}

FormattingObject parent = wrappingRegion.getParent();
if (parent != null) {
wrappingRegion.absoluteOrientation = parent.absoluteOrientation;
}
			block.calculateTraitsRecursively( renderContext, rf.absoluteOrientation );
			block.setSpecifiedProperty( (short)194, rf.GetRegionName() );
			blocks.Add( block );
}
}

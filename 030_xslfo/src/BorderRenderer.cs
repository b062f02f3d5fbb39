/*
 * Turns one destination's line into a finished PDF page object. AddBlockArea gets the line and the
 * logical page number from the LinkDestination, makes a new Page the writer's current page, and
 * then calls the two steps in order. BuildRegionBody refreshes the line's inline content, re-lays
 * it out and wraps it in a new composite block. AddBlockEntries writes that block to a PdfPage,
 * builds the page's resources and content stream, and appends the result to the resource catalog's
 * output objects.
 */
using System;
using System.Collections;
using xslfo.collections;
using xslfo.content;
using xslfo.content.markers;
using xslfo.properties;
class BorderRenderer
{
	public void  AddBlockArea(PdfWriter rc, int sequenceID, LinkDestination ps)
	{
		// A null destination, or one with no line, returns before any page is created or made
		// current.
		if (ps == null)
			return ;
		
		BlockArea2 document = ps.GetLine();
		
		if (document == null)
			return ;
		
		// The same logical page number drives three things: the Page, page-number expansion in
		// BuildRegionBody, and the page object number looked up in AddBlockEntries, where it
		// arrives as sequenceID.
		int pageNumberCorrected = ps.GetLogicalPageNumber();
		Page logicalPage = new Page(rc, pageNumberCorrected, ps.GetDepth());
		rc.SetCurrentPage(logicalPage);
		
		BlockBox rg = this.BuildRegionBody(rc, logicalPage, sequenceID, ps, document);
		
		AddBlockEntries(rc, logicalPage, pageNumberCorrected, rg, document, ps);
	}
	
	private BlockBox BuildRegionBody(PdfWriter rc, Page lp, int sequenceID, LinkDestination ps, BlockArea2 doc)
	{
		// The destination's width is used twice: as the argument to FinishLine, and later as the
		// line's start offset when the text is not sideways.
		int hackHeight = ps.GetWidth();

		VisitableList markerList = doc.GetInlineAreas();
		// A leading PdfTextLine is removed before the inline areas are walked, so only what
		// follows it is measured and placed.
		if (markerList != null && markerList.Count > 0)
		{
			System.Object tmp = markerList[0];
			if (tmp is PdfTextLine)
				markerList.RemoveAt(0);
		}
		
		VisitableList children = doc.GetInlineAreas();
		// The foreach casts every inline area to TextRun, so an element of any other type throws
		// InvalidCastException here.
		foreach (TextRun child in children)
		{
			// Dynamic content is flagged and refreshed against the writer, and page-number values
			// are expanded to this page's logical number. Each child is then re-measured, so the
			// line's widths match the text that was just substituted.
			if (child is IDynamicContent)
			{
				IDynamicContent dynamicContent = (IDynamicContent) child;
				dynamicContent.setHasDynamicContent(true);
				dynamicContent.updateDynamicContent(rc);
			}
			else if (child is PageNumberValue)
			{
				PageNumberValue pageNumber = child as PageNumberValue;
				pageNumber.ExpandAll(ps.GetLogicalPageNumber());
			}
			child.calculateWidth(rc, null);
		}
		// The start offset must hold the recomputed inline width before FinishLine runs.
		doc.startOffset = doc.RecalculateInlineWidth();
		doc.FinishLine(rc, hackHeight);
		
		FormattingObject parent = doc.getParent();
		// When the line sits inside a BlockBox2, the new area is built on that box's parent
		// instead. That parent must be a BlockBox, or the cast below throws.
		if (parent is BlockBox2)
		{
			parent = ((BlockBox2) parent).getParent();
		}
		BlockBox2 regionBodyArea = new BlockBox2(rc, (BlockBox) parent);
		
		// The parent is captured before addLine, so the composite block is given the parent the
		// line had before it was added to the new area.
		FormattingObject oldParent = doc.getParent();
		regionBodyArea.addLine(doc);
		BlockBox regionBody = new CompositeBlock(rc, regionBodyArea);
		regionBody.setParent(oldParent);
		// The alignment offset is taken from xEnd and then xEnd is cleared, so the same amount is
		// not applied a second time.
		doc.ApplyAlignmentOffset(doc.xEnd);
		doc.xEnd = 0;
		LinePositioner ld = LinePositionerFactory.create(rc, regionBodyArea, doc.absoluteOrientation);
		// to set the top position
		ld.positionWords(doc);
		// Positions are reset and, for text that is not sideways, the start offset is set to the
		// destination width. positionWords then runs a second time on these values. The first call
		// only sets the top position.
		doc.yPosition = 0;
		doc.xPosition = 0;
		
		if (!(ReferenceOrientationHelper.IsSideways(doc)))
		{
			doc.startOffset = hackHeight;
		}
		
		ld.positionWords(doc);
		
		return regionBody;
	}
	
	public void  AddBlockEntries(PdfWriter rc, Page lp, int sequenceID, BlockBox regionBody, BlockArea2 doc, LinkDestination ps)
	{
		
		// The page dictionary records the logical page number, the destination index and the line.
		LineDestinationObject region = new LineDestinationObject(ps.GetLogicalPageNumber(), ps.GetIndex(), doc);
		
		PdfPage pa = new PdfPage(lp, rc);
		
		PdfPageObject pc = rc.GetResourceCatalog();

		// The catalog maps the given number to the PDF object number that this page dictionary
		// will carry.
		int pageNumber = pc.GetPageObjectNumber(sequenceID);
		pa.setNumber(pageNumber);
		regionBody.writeTo(pa);
		region.EnsureStream();
		
		FontResourceMap referencedObjectIDs = new FontResourceMap();
		NamedDictionary pageForm = pa.GetResources();
		
		PdfStandardList resourceRef = pageForm.GetNames();
		// The page state is written first, because it fills the names list and the font map that
		// the stream and fragment writers then use.
		pa.WritePageState(rc, resourceRef, referencedObjectIDs);
		
		RenderedDocument wfmItem = rc.GetRenderer();
		RenderStage refArea = wfmItem.GetRenderStage();
		
		pa.WriteStream(rc, region, resourceRef, refArea, true);
		pa.EmitFragments(rc, referencedObjectIDs);
		
		// ProcSet is only added when names were collected, and Resources only when the dictionary
		// is not empty, so an empty page gets neither key.
		if (!resourceRef.IsEmpty())
		{
			pageForm.SetEntry(PdfNames.ProcSet, resourceRef);
		}
		if (!((PdfDictionary) pageForm).IsEmpty())
		{
			region.addEntry(PdfNames.Resources, pageForm);
		}
		
		// The page entry is appended to the catalog's output list.
		IList pages = pc.GetOutputObjects();
		PdfObjectEntry item = new PdfObjectEntry(rc, region);
		pages.Add(item);
	}
}

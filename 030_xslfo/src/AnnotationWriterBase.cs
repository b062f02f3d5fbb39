/*
 * Registers a formatting object's anchor and index entry on the current page before its content is
 * written. WriteAnnotations runs WriteDestination, which records the page number for the id string
 * and adds a named anchor at most once per id on a page, then WriteUriAction, which passes the
 * index string to the writer's index ranges.
 */
using xslfo.properties;
using xslfo.properties.apply;
using torbera;
using torbera.util;
using torbera.structures;
using torbera.visitor;

class AnnotationWriterBase
{
		protected void WriteAnnotations(PdfPage page, FormattingObject dim)
		{
				WriteDestination(page, dim);
				WriteUriAction(page, dim);
		}

		protected void WriteUriAction(PdfPage page, FormattingObject dim)
		{
				if (dim.isPropertySpecified((short) 222))
				{
						string destString=dim.getProperty(222).getString(dim);
						if (destString!=null && destString.Length>0)
						{
								int pageNumber=page.GetPageSource().GetLogicalPageNumber();
								// An object split across pages, either continuing an earlier part
								// or continued by a later one, is reported with the flag true.
								if (dim.isContinuation() || dim.hasContinuation())
								{
										page.GetRenderContext().UpdateIndexRanges(destString, pageNumber, true);
								}else{
										page.GetRenderContext().UpdateIndexRanges(destString, pageNumber, false);
								}
						}
				}
		}

		protected void WriteDestination(PdfPage page, FormattingObject dim)
		{//make id a local destination, if required
        if (dim.isPropertySpecified((short)221))
        {
            string idString = dim.getProperty(221).getString(dim);
            if (idString != null && idString.Length > 0)
            {
                Page pageN = page.GetPageSource();
                if (pageN != null)
                {
                    int pageNumber = pageN.GetLogicalPageNumber();
                    PdfWriter rc = page.GetRenderContext();
                    // Stays 0 when the page has no page sequence; otherwise the sequence's serial
                    // is registered together with the page number.
                    long position = 0;
                    PageSequence op = pageN.GetPageSequence();
                    if (op != null)
                    {
                        position = op.getSerial();
                    }
                    rc.RegisterPageNumber(idString, pageNumber, position);
                    bool used = page.HasNamedEntry(idString);
                    if (!used)
                    {//we only get here if nothing else used this anchor
                        WordArea nameDest = makeNamedAnchor(rc);
                        // Positions are divided by 1000 for sourceX and sourceY, so an xPosition
                        // of 72000 gives 72.
                        nameDest.sourceX = dim.xPosition / 1000f;
                        nameDest.sourceY = dim.yPosition / 1000f;
                        nameDest.SetOffsets(dim.xPosition, dim.yPosition);
                        nameDest.SetSourceWithMetrics(rc, dim);
                        page.AddNamedEntry(idString, nameDest);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds an anchor with font size 12, the default font and page value 1; WriteDestination then
    /// overwrites its offsets and metrics from the real object.
    /// </summary>
    private WordArea makeNamedAnchor(PdfWriter rc)
    {
        int pageN = 1;
        WordArea nameDest = new WordArea(12, rc.GetDefaultFont(), pageN);
        nameDest.SetSourceWithMetrics(rc, null);
        return nameDest;
    }

}

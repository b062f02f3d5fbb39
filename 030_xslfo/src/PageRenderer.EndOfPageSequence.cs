using torbera.exceptions;

/// <summary>
/// The end of a page sequence: the rest of its content is paginated, then force-page-count adds
/// a blank page when the sequence must end on an even or odd page.
/// </summary>
internal partial class PageRenderer
{
	// A sequence whose pending content never fits would otherwise add pages without end.
	private const int MaxPagesToFlush = 100000;

	/// <summary>
	/// Saves the open page and keeps opening pages while blocks or footnotes are left over, so
	/// everything the sequence holds is laid out. Then applies force-page-count (property 183):
	/// "even" and "odd" fix the parity of the sequence's page count, "end-on-even" and
	/// "end-on-odd" that of its last page number, and "auto" takes the parity the next sequence's
	/// initial-page-number asks for (auto-odd or an odd number: end on even; auto-even or an even
	/// number: end on odd). "no-force" and an empty value add nothing. A blank page is a page of
	/// the sequence with only its static content.
	/// </summary>
	public void endOfPageSequence(XmlContext context, string forcePageCount, string initialPageNumberOfNextPageSequence)
	{
		if (currentPageSequence == null)
		{
			return;
		}
		int flushed = 0;
		while (currentPage != null)
		{
			saveCurrentPage(context);
			if ((pendingBlocks != null && pendingBlocks.Size() > 0) || (pendingFootnotes != null && pendingFootnotes.Size() > 0))
			{
				if (++flushed > MaxPagesToFlush)
				{
					throw new TORBERAException("content of the page sequence at " + currentPageSequence.getSourceLocation() + " does not fit on any page");
				}
				initialiseNewPage(context, null);
			}
		}
		int pagesInSequence = currentPageSequence.PageCount();
		if (pagesInSequence == 0)
		{
			return;
		}
		// The counter already points at the page after the last one.
		int lastPageNumber = getCurrentPageNo() - 1;
		bool addBlankPage = false;
		switch (forcePageCount == null ? "" : forcePageCount.Trim())
		{
			case "even":
				addBlankPage = isOdd(pagesInSequence);
				break;
			case "odd":
				addBlankPage = !isOdd(pagesInSequence);
				break;
			case "end-on-even":
				addBlankPage = isOdd(lastPageNumber);
				break;
			case "end-on-odd":
				addBlankPage = !isOdd(lastPageNumber);
				break;
			case "auto":
				string next = initialPageNumberOfNextPageSequence == null ? "auto" : initialPageNumberOfNextPageSequence.Trim();
				int nextNumber;
				if ("auto-odd".Equals(next))
				{
					addBlankPage = isOdd(lastPageNumber);
				}
				else if ("auto-even".Equals(next))
				{
					addBlankPage = !isOdd(lastPageNumber);
				}
				else if (int.TryParse(next, out nextNumber))
				{
					// The next sequence starts at nextNumber, so this one ends on the page of the
					// other parity.
					addBlankPage = isOdd(lastPageNumber) == isOdd(nextNumber);
				}
				break;
		}
		if (addBlankPage)
		{
			initialiseNewPage(context, null);
			saveCurrentPage(context);
		}
	}
}

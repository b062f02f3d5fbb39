/*
 * Holds a citation string, a numeric key, a target page number and a page range built up by
 * Include. The first Include sets both ends of the range; later calls can only raise the last
 * page, so Include(5) followed by Include(3) leaves the range at 5 to 5. Every range query returns
 * false until Include has run once.
 */
using System;

/// Class to hold information about footnotes on a page or further down
/// the chain.  
internal class Marker : CompositeBlock, IWriterProvider {
    /// <summary>
    /// Until this is set, firstPage and lastPage carry no meaning.
    /// </summary>
    private bool initialized = false;
    private int firstPage = 0;
    private int lastPage = 0;
    private long key = 0;
    private int pageNumber = 0; // the page number this footnote will end up on.

    private string citation = null; // the citation (usually a letter or numeral
                      // something like 'a' or '15')

    public Marker(PdfWriter rc)
      : base(rc) {
    }

    public void SetLabel(string label) {
        this.citation = label;
    }

    public string getCitation() {
        return citation;
    }

    public string recalcBpdIfUnlocked(PdfWriter rc) {
        return citation;
    }

    public override IObjectWriter getWriter() {
        return BlockWriterProvider.Instance();
    }

    public void SetPageNumber(int number) {
        this.pageNumber = number;
    }

    /// <summary>
    /// Returns the number set by SetPageNumber.
    /// </summary>
    public int GetPriority() {
        return this.pageNumber;
    }

    public bool IsInitialized() {
        return this.initialized;
    }

    public void Include(int page) {
        if (!this.initialized) {
            this.lastPage = page;
            this.firstPage = page;
            this.initialized = true;
        } else {
            this.lastPage = System.Math.Max(this.lastPage, page);
        }
    }

    /// <summary>
    /// Checks only the first page: after Include(5) and Include(8), ContainsOnly(5) is still true.
    /// </summary>
    public bool ContainsOnly(int page) {
        if (this.initialized && this.firstPage == page) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Inclusive on both ends: a range of 5 to 8 spans 5, 6, 7 and 8.
    /// </summary>
    public bool Spans(int page) {
        if (this.initialized && this.firstPage <= page && this.lastPage >= page) {
            return true;
        }
        return false;
    }

    public bool ReachesMax(int page) {
        if (this.initialized && this.lastPage == page) {
            return true;
        }
        return false;

    }

    public bool StartsAtOrBefore(int page) {
        if (this.initialized && this.firstPage <= page) {
            return true;
        }
        return false;
    }

    public bool StartsBefore(int page) {
        if (this.initialized && this.firstPage < page) {
            return true;
        }
        return false;

    }
    public void SetKey(long value) {
        key = value;
    }

    public long GetKey() {
        return key;
    }

}

/*
 * Models page-number ranges and renders them as text such as 3 or 3–5. OpenPageRange starts at a
 * first page, grows through update, and is clamped by close. IdPageRange is tied to an id that
 * isRangeForId compares. PageRangeFilter walks a list of ranges and keeps only those that add at
 * least one page not already covered by an earlier kept range.
 */
using System;
using System.Text;

using torbera.logging;
using xslfo.collections;
using xslfo.fo;

internal abstract class PageRange {
    protected int FirstPage;
    protected int LastPage;

    public virtual bool isRangeForId(string id) { 
        return false; 
    }
    public virtual bool isOpenEnded() { 
        return false; 
    }
    public virtual void update(int pageno) {}
    public int GetFirstPage() {
        return this.FirstPage;
    }
    public int GetLastPage() {
        return LastPage;
    }
    public virtual void getText(System.Text.StringBuilder buff, string indexRangeSeparator) {
        // A last page below a non-zero first page is raised to it, so first 7 with last 0 prints
        // just 7. N0 formatting adds the culture's group separators, for example 1234 becomes
        // 1,234 under en-US.
        if( 0 != FirstPage && LastPage < FirstPage)
            LastPage = FirstPage;
        if(FirstPage == LastPage) {
            buff.AppendFormat("{0:N0}",FirstPage);
        }else
            buff.AppendFormat("{0:N0}", FirstPage).Append(indexRangeSeparator).AppendFormat("{0:N0}", LastPage);
     }
    public virtual void close() {}
    protected PageRange() {}
}

internal class OpenPageRange : PageRange {
    public OpenPageRange(int arg) {
        this.FirstPage = arg;
    }
    public override bool isOpenEnded() { 
        return true;
    }
    public override void update(int arg) {
        this.LastPage = arg;
    }
    public override void close() {
        // Uses the same clamp as getText, so a range closed before any update covers only its
        // first page.
        if (0 != this.FirstPage && LastPage < FirstPage)
            LastPage = FirstPage;
    }
}

internal class IdPageRange : PageRange {
    private String rangeId;

    public IdPageRange(String id, int pageno) {
        this.rangeId = id; 
        this.FirstPage = pageno; 
    }

    public override bool isRangeForId(String id) { 
        if (id != null && id.Equals(rangeId))
            return true;
        return false; 
    }
    public override void update(int pageno) {
        this.LastPage = pageno; 
    }

    public void SetFirstPage(int arg) {
        this.FirstPage = arg;
    }

    public void SetLastPage(int arg) {
        this.LastPage = arg;
    }

}

internal class PageRangeFilter {

    private PageRangeFilter() {}

    public static VisitableList FilterRanges(VisitableList a){
        // A null or empty list is returned as the same object.
        if ((a == null) || (a.Size() == 0)) {
            return (a);
        }
        GenericMap pagenumberIndex = new GenericMap();
        VisitableList output = new VisitableList();
        foreach (PageRange currentIndexRange in a){
            // Open-ended ranges are closed first so that their last page is set before coverage is
            // checked.
            if (currentIndexRange.isOpenEnded()){
                currentIndexRange.close();
            }
            bool canSquash = true;
            // A range is dropped when every page in it is already mapped; for example, after 1–5,
            // a range 2–3 is dropped, but 4–7 is kept and pages 4 to 7 are remapped to it.
            for (int i = currentIndexRange.GetFirstPage();i <= currentIndexRange.GetLastPage();i++){
                if (!pagenumberIndex.Contains(i)){
                    canSquash = false;
                    break;
                }
            }
            if (!canSquash){
                for (int i = currentIndexRange.GetFirstPage();i <= currentIndexRange.GetLastPage();i++){
                    pagenumberIndex.setObject(i,currentIndexRange);
                }
                output.AddItem(currentIndexRange);
            }
        }
        return (output);
    }
}

/// <summary>
/// Mutable record of page layout state (writer, page count, start page and flags). The second
/// constructor copies every field from another instance.
/// </summary>
internal class PageLayoutState {

public bool IsRestricted = false;
public PdfWriter RenderContext;

public int PageCount;

public bool IsComplete;

public int StartPage;

public bool IsSuppressed;

public bool IsFixed;

public PageLayoutState() {}
public PageLayoutState(PageLayoutState other) {
RenderContext = other.RenderContext;
this.PageCount = other.PageCount;
this.IsComplete = other.IsComplete;
this.StartPage = other.StartPage;
this.IsSuppressed = other.IsSuppressed;
this.IsFixed = other.IsFixed;
this.IsRestricted = other.IsRestricted;
}
}

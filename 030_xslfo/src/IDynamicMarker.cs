/// <summary>
/// Marks inline content that refers to a page number not yet known (citations, page totals).
/// </summary>
internal interface IDynamicMarker {
}

/// <summary>
/// Mutable record of an area, an index and a pending flag.
/// </summary>
internal class PendingState {
    public PdfBlankElement Area;
    public int Index;
    public bool IsPending;
}

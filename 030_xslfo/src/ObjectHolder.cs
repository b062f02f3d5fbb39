/// <summary>
/// Mutable holder for one VisitableList; TableBlock clones share one holder by reference.
/// </summary>
internal class ObjectHolder {
    public VisitableList Items;
    public ObjectHolder() {
    }
}

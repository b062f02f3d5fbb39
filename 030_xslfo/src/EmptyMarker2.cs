/// <summary>
/// Holds no state; only the static LayoutBlocks call is used from here.
/// </summary>
partial class EmptyMarker2 {
    public EmptyMarker2() {
    }
}

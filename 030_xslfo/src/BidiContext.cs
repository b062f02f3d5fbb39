/// <summary>
/// Marks text whose direction is taken from its parent in bidirectional reordering.
/// </summary>
internal interface BidiContext {
}

/// <summary>
/// Declares an internal class with no members, so it holds no state and has no behaviour.
/// </summary>
internal class EmptyPlaceholder2 {
}

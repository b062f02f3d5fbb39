/// <summary>
/// Marks a node that takes its writing direction from its parent.
/// </summary>
internal interface DelegatingNode {
}

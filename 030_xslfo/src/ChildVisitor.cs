/// <summary>
/// Marks a visitor that also visits the inline areas of a line.
/// </summary>
internal interface ChildVisitor {
}

/// <summary>
/// Marks a visitor that collects blocks itself, so a composite block does not hand it its children.
/// </summary>
internal interface ICollector {
}

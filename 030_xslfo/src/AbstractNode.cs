/// <summary>
/// Empty abstract base class with no members of its own.
/// </summary>
internal abstract class AbstractNode {}

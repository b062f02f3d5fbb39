/// <summary>
/// Declares an internal class with no fields, methods or base type, so it carries no behavior.
/// </summary>
internal class EmptyLayoutHelper {
}

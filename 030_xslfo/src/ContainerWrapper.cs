/// <summary>
/// Marks an area that only wraps its children, so percentages of width refer through it to its parent.
/// </summary>
internal interface ContainerWrapper {
}

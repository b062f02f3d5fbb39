/// <summary>
/// Marks text whose content is known only once pages are numbered (page numbers and counts).
/// </summary>
internal interface IDynamicResult {
}

/// <summary>
/// Kind of an image's data.
/// </summary>
internal enum _799 {
}

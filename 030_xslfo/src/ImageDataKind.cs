/// <summary>
/// Kind of an image's data.
/// </summary>
internal enum ImageDataKind {
}

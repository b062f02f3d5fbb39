/// <summary>
/// Where an inline area takes its height from: its font (the default), its image, or a size
/// already resolved for it (a text line set up by the page-number machinery).
/// </summary>
internal enum HeightSource {
    FONT,
    IMAGE,
    RESOLVED
}

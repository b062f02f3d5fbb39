/// <summary>
/// Page mode the PDF viewer opens with.
/// </summary>
internal enum PageModeValue {
    None,
    Bookmarks,
    Thumbs,
    FullScreen
}

partial class LoadedImage {
    private ImageDataKind imageType;
    private ImageDataFilter filterType;
}

/// <summary>
/// The key the image is cached under, and whether it is drawn smoothed.
/// </summary>
partial class LoadedImage {
    private string key;
    private bool antiAlias = true;

    public void SetKey(string value) {
        key = value;
    }

    /// <summary>
    /// The key given, or else the path the image was loaded from.
    /// </summary>
    public string GetKey() {
        return key != null ? key : GetPath();
    }

    public void SetAntiAlias(bool value) {
        antiAlias = value;
    }

    public bool IsAntiAlias() {
        return antiAlias;
    }
}

/// <summary>
/// Filter that an image's data is encoded with: 2 is Flate (zlib) data, 3 raw samples; 0 means
/// none was set, which is also written unfiltered.
/// </summary>
internal enum ImageDataFilter {
    None = 0,
    Flate = 2,
    Raw = 3
}

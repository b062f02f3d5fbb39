/// <summary>
/// A loader that can render its image at a chosen resolution, in dots per inch (0 for none).
/// </summary>
internal interface ImageSizing
{
    void SetDpi(int dpi);
    int GetDpi();
}

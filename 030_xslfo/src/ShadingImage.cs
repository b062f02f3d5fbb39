/// <summary>
/// An image kept in the compressed form it was read in, which a PDF reader decodes itself.
/// </summary>
internal class ShadingImage : LoadedImage
{
    private int components = 3;

    /// <summary>
    /// Colour components per sample: 1 grey, 3 RGB, 4 CMYK.
    /// </summary>
    public void SetComponents(int value)
    {
        components = value;
    }

    public int GetComponents()
    {
        return components;
    }
}

using System.IO;

/// <summary>
/// An SVG image turned into PDF drawing operations: the content stream, the fonts it uses and the
/// scale from SVG user units to points. Its size is that of the SVG viewport.
/// </summary>
internal class SvgImageResult : LoadedImage
{
    private byte[] content;
    private FontResourceMap fontResources;
    private float scale = 1f;

    public void SetContent(MemoryStream stream)
    {
        content = stream.ToArray();
    }

    public void SetFontResources(FontResourceMap resources)
    {
        fontResources = resources;
    }

    /// <summary>
    /// Width and height in points; the image's size is kept in millipoints.
    /// </summary>
    public void SetSize(float width, float height)
    {
        setWidth((int)(width * 1000));
        setHeight((int)(height * 1000));
    }

    public byte[] GetContent()
    {
        return content;
    }

    public FontResourceMap GetFontResources()
    {
        return fontResources;
    }

    public void SetScale(float value)
    {
        scale = value;
    }

    public float GetScale()
    {
        return scale;
    }
}

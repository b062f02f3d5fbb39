using System.Drawing.Imaging;

/// <summary>
/// A BMP image decoded to 8-bit RGB samples.
/// </summary>
internal class BitmapImageData : EmbeddedImage, PalettedImage
{
    private byte[] palette;
    private bool color;

    public void SetHeight(int pixels, float dpi)
    {
        setSourceHeight(pixels, dpi);
    }

    public void SetWidth(int pixels, float dpi)
    {
        setSourceWidth(pixels, dpi);
    }

    public int GetHeight()
    {
        return getSourceHeight();
    }

    public int GetWidth()
    {
        return getSourceWidth();
    }

    /// <summary>
    /// Keeps the palette as RGB triples.
    /// </summary>
    public void SetPalette(ColorPalette value)
    {
        if (value == null || value.Entries.Length == 0)
        {
            palette = null;
            return;
        }
        palette = new byte[value.Entries.Length * 3];
        for (int i = 0; i < value.Entries.Length; i++)
        {
            palette[i * 3] = value.Entries[i].R;
            palette[i * 3 + 1] = value.Entries[i].G;
            palette[i * 3 + 2] = value.Entries[i].B;
        }
    }

    public int GetPaletteSize()
    {
        return palette == null ? 0 : palette.Length / 3;
    }

    byte[] PalettedImage.GetPaletteBytes()
    {
        return palette;
    }

    public void SetPixelFormat(PixelFormat format)
    {
        setPixelFormat(format);
    }

    public void SetData(byte[] data)
    {
        setData(data);
        setCompressed(true);
    }

    public void SetFilterType(int type)
    {
        setFilterType((ImageDataFilter)type);
    }

    /// <summary>
    /// Colour samples are three per pixel; without colour the image is grey.
    /// </summary>
    public void SetColor(bool value)
    {
        color = value;
        setForceImageData(value);
    }

    public void SetIndexed(bool value)
    {
        setIndexed(value);
    }

    public bool IsIndexed()
    {
        return isIndexed();
    }

    public override int getBitsPerComponent()
    {
        return 8;
    }
}

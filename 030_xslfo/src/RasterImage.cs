using System.Drawing.Imaging;

/// <summary>
/// A GIF image decoded to 8-bit RGB samples by the system's imaging library.
/// </summary>
internal class RasterImage : LoadedImage, PalettedImage
{
    private byte[] palette;
    private bool alpha;
    private bool grey;

    /// <summary>Height in pixels at the given resolution.</summary>
    public void SetHeightAtResolution(int pixels, float dpi) { setSourceHeight(pixels, dpi); }
    /// <summary>Width in pixels at the given resolution.</summary>
    public void SetWidthAtResolution(int pixels, float dpi) { setSourceWidth(pixels, dpi); }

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

    /// <summary>Height in pixels.</summary>
    public int GetPixelHeight() { return getSourceHeight(); }
    /// <summary>Width in pixels.</summary>
    public int GetPixelWidth() { return getSourceWidth(); }
    /// <summary>Whether the image has a palette.</summary>
    public bool HasPalette() { return palette != null; }
    /// <summary>Whether the image has an alpha channel.</summary>
    public bool HasAlpha() { return alpha; }
    /// <summary>Whether the samples are colour.</summary>
    public void SetColour(bool value) { setForceImageData(value); }
    /// <summary>Whether the samples are palette indexes.</summary>
    public void SetIndexed(bool value) { setIndexed(value); }
    /// <summary>Whether the samples are grey.</summary>
    public void SetGrey(bool value) { grey = value; }
    public bool IsGrey() { return grey; }

    public int GetPaletteSize()
    {
        return palette == null ? 0 : palette.Length / 3;
    }

    byte[] PalettedImage.GetPaletteBytes()
    {
        return palette;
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

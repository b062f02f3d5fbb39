/// <summary>
/// A PNG image: its IHDR facts and PLTE palette, and its IDAT data kept compressed as it is, since
/// PDF's FlateDecode with the PNG predictor reads it directly.
/// </summary>
internal class PngInfo : LoadedImage, PalettedImage
{
    private int width;
    private int height;
    private bool palette;
    private bool alpha;
    private bool grey;
    private int paletteLength;
    private byte[] paletteBytes;

    /// <summary>Width in pixels.</summary>
    public void SetPixelWidth(int value) { width = value; }
    public int GetPixelWidth() { return width; }
    /// <summary>Height in pixels.</summary>
    public void SetPixelHeight(int value) { height = value; }
    public int GetPixelHeight() { return height; }
    /// <summary>Bits per sample.</summary>
    public void SetBitDepth(int value) { setBitsPerComponent(value); }
    /// <summary>Whether the colour type says the samples index the palette.</summary>
    public void SetPalette(bool value) { palette = value; }
    public bool HasPalette() { return palette; }
    /// <summary>Whether the colour type has an alpha channel.</summary>
    public void SetAlpha(bool value) { alpha = value; }
    public bool HasAlpha() { return alpha; }
    /// <summary>Height in pixels at the given resolution (0 for 72 dpi).</summary>
    public void SetHeightAtResolution(int pixels, float dpi) { setSourceHeight(pixels, dpi); }
    /// <summary>Width in pixels at the given resolution (0 for 72 dpi).</summary>
    public void SetWidthAtResolution(int pixels, float dpi) { setSourceWidth(pixels, dpi); }
    /// <summary>Whether the samples are colour.</summary>
    public void SetColour(bool value) { setForceImageData(value); }
    /// <summary>Whether the samples are palette indexes.</summary>
    public void SetIndexed(bool value) { setIndexed(value); }
    /// <summary>Whether the samples are grey.</summary>
    public void SetGrey(bool value) { grey = value; }
    public bool IsGrey() { return grey; }
    /// <summary>Length of the palette in bytes (three per entry).</summary>
    public void SetPaletteLength(int length) { paletteLength = length; }
    public void SetPaletteBytes(byte[] bytes) { paletteBytes = bytes; }

    public int GetColumns()
    {
        return width;
    }

    public byte[] GetPalette()
    {
        return paletteBytes;
    }

    byte[] PalettedImage.GetPaletteBytes()
    {
        return paletteBytes;
    }

    public int GetPaletteLength()
    {
        return paletteLength;
    }

    public bool IsIndexed()
    {
        return isIndexed();
    }
}

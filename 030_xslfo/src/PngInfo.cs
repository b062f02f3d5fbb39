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
    public void _4(int value) { width = value; }
    public int dlv() { return width; }
    /// <summary>Height in pixels.</summary>
    public void _5(int value) { height = value; }
    public int _6() { return height; }
    /// <summary>Bits per sample.</summary>
    public void _3(int value) { setBitsPerComponent(value); }
    /// <summary>Whether the colour type says the samples index the palette.</summary>
    public void _1(bool value) { palette = value; }
    public bool _1() { return palette; }
    /// <summary>Whether the colour type has an alpha channel.</summary>
    public void _2(bool value) { alpha = value; }
    public bool _2() { return alpha; }
    /// <summary>Height in pixels at the given resolution (0 for 72 dpi).</summary>
    public void _1(int pixels, float dpi) { setSourceHeight(pixels, dpi); }
    /// <summary>Width in pixels at the given resolution (0 for 72 dpi).</summary>
    public void _2(int pixels, float dpi) { setSourceWidth(pixels, dpi); }
    /// <summary>Whether the samples are colour.</summary>
    public void _4(bool value) { setForceImageData(value); }
    /// <summary>Whether the samples are palette indexes.</summary>
    public void _5(bool value) { setIndexed(value); }
    /// <summary>Whether the samples are grey.</summary>
    public void _3(bool value) { grey = value; }
    public bool IsGrey() { return grey; }
    /// <summary>Length of the palette in bytes (three per entry).</summary>
    public void _1(int length) { paletteLength = length; }
    public void _1(byte[] bytes) { paletteBytes = bytes; }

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

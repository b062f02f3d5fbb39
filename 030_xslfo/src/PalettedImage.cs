/// <summary>
/// An image whose samples index a colour palette.
/// </summary>
internal interface PalettedImage
{
    byte[] GetPaletteBytes();
}

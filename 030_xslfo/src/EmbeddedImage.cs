/// <summary>
/// An image decoded to RGB samples by the system's imaging library and stored Flate compressed.
/// </summary>
internal class EmbeddedImage : LoadedImage
{
}

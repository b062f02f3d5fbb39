/// <summary>
/// A JPEG image, written into the PDF as it is with the DCTDecode filter.
/// </summary>
internal class EncodedImage : ShadingImage
{
}

/*
 * Static helpers around page output. WriteAll passes each item of a collection to its own writeTo,
 * CreateWriterFor chooses an image writer from the runtime type of a loaded image, and four shared
 * writer instances are kept in static fields.
 */
using System.Collections;

internal class ObjectWriters
{
    private ObjectWriters()
    {
    }

    public static void WriteAll(PdfPage page, ICollection items)
    {
        if (items == null || items.Count == 0)
        {
            return;
        }
        // Each element is cast to FormattingObject, so any other element type throws
        // InvalidCastException.
        foreach (FormattingObject item in items)
        {
            item.writeTo(page);
        }
    }

    public static IImageBlockWriter CreateWriterFor(LoadedImage image)
    {
        // The first matching check decides, which matters if one image type derives from another;
        // unlisted image types get null.
        if (image is EncodedImage)
        {
            return new ImageBlockWriter();
        }
        if (image is PngInfo)
        {
            return new InlineImageWriter();
        }
        if (image is RasterImage)
        {
            return new ExternalImageWriter();
        }
        if (image is SvgImageResult)
        {
            return new ScaledImageWriter();
        }
        if (image is EmbeddedImage)
        {
            return new ReplacedImageWriter();
        }
        return null;
    }

    public static readonly IObjectWriter PlainWriter = new AnnotationWriter();
    public static readonly IObjectWriter TextWriter = new TextObjectWriter();
    public static readonly IObjectWriter ImageWriter = new PageNumberWriter();
    public static readonly IObjectWriter PatternWriter = new PageCountWriter();
}

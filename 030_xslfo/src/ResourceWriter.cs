/*
 * A PdfWriter, created by CreateSubWriter as an intermediate writer, that caches one PDF stream
 * per loaded image and one font dictionary per font. Repeated requests for the same image or font
 * return the entry created first.
 */
using xslfo.collections;

internal class ResourceWriter : PdfWriter
{
    public ResourceWriter(SequenceCounter on, RenderedDocument doc, PdfEncryption enc, PdfPageObject cat, IPageSequenceRenderer assembler, IFontProvider fontfact, bool isIntermediate)
        : base(on, doc, enc, cat, assembler, fontfact, isIntermediate)
    {
    }

    public GenericMap GetResourceCache()
    {
        return resourceCache;
    }

    /// <summary>
    /// Returns the font cache.
    /// </summary>
    public GenericMap GetFontCache()
    {
        return fontCache;
    }

    /// <summary>
    /// On a miss, builds the stream, numbers it from the shared object sequence, clears the image's
    /// data and caches the stream keyed by the image object.
    /// </summary>
    public PdfStream GetOrCreateResource(LoadedImage image)
    {
        PdfStream stream = (PdfStream)resourceCache.getObject(image);
        if (stream != null)
        {
            return stream;
        }
        stream = ShadingObjectFactory.Create(this, image);
        stream.SetNumberFromReference(GetRenderOptions());
        image.setData(null);
        resourceCache.setObject(image, stream);
        return stream;
    }

    /// <summary>
    /// Font dictionaries are cached but not numbered here; the cache map may be shared with the
    /// parent writer.
    /// </summary>
    public IRenderable GetOrCreateFontEntry(IFontMetrics font)
    {
        IRenderable entry = (IRenderable)fontCache.getObject(font);
        if (entry != null)
        {
            return entry;
        }
        entry = FontDictionaryFactory.CreateFontDictionary(font);
        fontCache.setObject(font, entry);
        return entry;
    }
}

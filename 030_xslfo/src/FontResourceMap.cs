/*
 * Gathers fonts into one map keyed by the font object itself, so a font added twice is stored
 * once. Items implementing IFontCollector add theirs through getFonts; BuildFontList turns the
 * keys into a PDF resource dictionary, and ApplyResolvedFonts registers each entry with the
 * writer's resource catalog.
 */
using System.Collections;
using xc = xslfo.collections;

internal class FontResourceMap
{
    private xc.GenericMap fonts = new xc.GenericMap();
    public FontResourceMap()
    {
    }
    public void ApplyFontsToList(PdfWriter writer, VisitableList items)
    {
        // Null or empty lists add nothing; items that are not IFontCollector are skipped.
        if (items == null || items.Count == 0)
        {
            return;
        }
        foreach (object item in items)
        {
            this.ApplyFontToItem(writer, item);
        }
    }
    public void ApplyFontToItem(PdfWriter writer, object item)
    {
        if (item == null)
        {
            return;
        }
        if (item is IFontCollector)
        {
            IFontCollector collector = (IFontCollector)item;
            collector.getFonts(writer, fonts);
        }
    }
    public bool IsEmpty()
    {
        return fonts.Count == 0;
    }
    public PdfDictionary BuildFontList(PdfWriter writer)
    {
        VisitableList keys = new VisitableList();
        foreach (DictionaryEntry entry in fonts)
        {
            keys.Add(entry.Key);
        }
        return ResourceMapBuilder.BuildResources(keys, writer);
    }
    public void ApplyResolvedFonts(PdfWriter writer)
    {
        foreach (DictionaryEntry entry in fonts)
        {
            IFont font = (IFont)entry.Value;
            // Requires the writer to be a ResourceWriter and each value an IFont, or the cast
            // throws InvalidCastException.
            ResourceWriter resourceWriter = (ResourceWriter)writer;
            IRenderable resource = resourceWriter.GetOrCreateFontEntry((IFontMetrics)font);
            writer.GetResourceCatalog().AddFont(resource);
        }
    }
    public int GetCount()
    {
        return fonts.Count;
    }
    public void AddEntry(IFont font)
    {
        fonts[font] = font;
    }
    public void AddEntry(IFontMetrics metrics)
    {
        fonts[metrics] = metrics;
    }
    /// <summary>
    /// Returns the live map, so changes made through it change this object.
    /// </summary>
    public xc.GenericMap GetEntries()
    {
        return fonts;
    }
}

/// <summary>
/// Builds the dictionary of one signature form field drawn as a widget annotation. The title,
/// flags, rectangle and an empty appearance-characteristics dictionary are fixed. The default
/// appearance selects the given font by its unique name at size 0, in black.
/// </summary>
internal class AcroFormDictionary : PdfDictionary2
{
    public AcroFormDictionary(PdfWriter rc, IFontMetrics defaultFont)
    {
        addEntry(PdfNames.AnnotationFlags, new PdfInteger(4));
        addEntry(PdfNames.Type, PdfNames.Annotation);
        addEntry(PdfNames.FieldType, PdfNames.Signature);
        addEntry(PdfNames.Subtype, PdfNames.Widget);
        addEntry(PdfNames.TitleKey, new PdfString(this, "sig-field-name"));
        string fontName = defaultFont.getUniqueName();
        addEntry(PdfNames.DefaultAppearance, new PdfString(this, "/" + fontName + " 0 Tf 0 g"));
        addEntry(PdfNames.AppearanceCharacteristics, new PdfDictionary());
        float[] rect = new float[] { 175.15521f, 682.51935f, 290.68314f, 708.6063f };
        addEntry(PdfNames.Rect, new PdfFloatArray(rect));
    }
}

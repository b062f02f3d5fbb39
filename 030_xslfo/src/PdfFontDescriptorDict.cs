/// <summary>
/// A plain PDF dictionary type, used for a CID font's system info entries.
/// </summary>
internal class PdfFontDescriptorDict : PdfDictionary {
    public PdfFontDescriptorDict() {
    }
}

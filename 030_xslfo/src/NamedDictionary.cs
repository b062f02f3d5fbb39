/// <summary>
/// A PdfDictionary that also owns a names list, created empty for each instance.
/// </summary>
internal class NamedDictionary : PdfDictionary {
    private PdfStandardList names = new PdfStandardList();
    public PdfStandardList GetNames() {
        return names;
    }
}

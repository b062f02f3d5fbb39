/// <summary>
/// Keeps PDF dictionary entries in a map from name to writable value and serialises them. All three
/// SetEntry overloads ignore a null key or value and replace any existing entry for that key.
/// writeAsPDF puts the entries between the writer's separator and its alternate separator. Each
/// entry is written as key, space, value, space, in the map's enumeration order.
/// </summary>
internal class PdfDictionary : PdfValue {
    public void SetEntry(PdfName key, PdfIndirectObject value) {
        if (key != null && value != null) {
            entries[key] = value;
        }
    }
    public bool HasKey(PdfName key) {
        return entries.ContainsKey(key);
    }
    public void SetEntry(PdfName key, PdfValue value) {
        if (key != null && value != null) {
            entries[key] = value;
        }
    }
    public void SetEntry(PdfName key, PdfIndirectRef value) {
        if (key != null && value != null) {
            entries[key] = value;
        }
    }
    protected void WriteEntries(PdfWriter writer) {
        WriteEntries(writer, entries);
    }
    private void WriteEntries(PdfWriter writer, xslfo.collections.GenericMap map) {
        if (map == null) {
            return;
        }
        foreach (System.Collections.DictionaryEntry entry in map) {
            IPdfWritable key = (PdfName)entry.Key;
            IPdfWritable value = (IPdfWritable)entry.Value;
            key.writeAsPDF(writer);
            writer.WriteSpace();
            value.writeAsPDF(writer);
            writer.WriteSpace();
        }
    }
    public override void writeAsPDF(PdfWriter rc) {
        rc.WriteSeparator();
        WriteEntries(rc, entries);
        rc.WriteAltSeparator();
    }
    public bool IsEmpty() {
        return entries.Count == 0;
    }
    /// <summary>
    /// Created together with the object, so HasKey, IsEmpty and SetEntry never meet a null map.
    /// </summary>
    private xslfo.collections.GenericMap entries = new xslfo.collections.GenericMap();
    public PdfDictionary() {
    }
}
